// The start: what the host builds for a player, from the title to the scene parts the jobs draw on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Both tests check what the host builds for a player: one from the title screen and one from a
/// saved game. They use buttons found by name and typed commands.
/// </summary>
public class HostTests : GameTest
{
    /// <summary>
    /// enter_btn loads chapter_1 with the knife and 80 hp. The HUD must show exactly the listed
    /// buttons. Restarting from the pause menu then costs 10 health, loads a new map object and
    /// puts the player in area1.
    /// </summary>
    [Fact]
    public void NewPlayerEntersArmedSeesTheHudOnlyAndStartsTheChapterOver()
    {
        StartTitle();
        Assert.Contains(GameHost.Buttons(), g => g.name == "enter_btn");
        Assert.True(GameHost.Click("enter_btn"));
        GameHost.Wait(4f);
        Assert.True(GameHost.scenes.ContainsKey("chapter_1"));
        Assert.Equal("near1_1_1", (string)P.weaponListObj.curWeaponObj.itemObj.data_key); // the knife the tutorial's end leaves him
        Assert.Equal(80, (int)P.curHp);
        // An ordinal sort makes the expected order independent of culture, which puts the
        // upper-case names before the lower-case ones.
        Assert.Equal(new[] { "UI_ACHIEVE_BTN_J", "UI_B", "UI_HEAL", "UI_MINI_Achieve", "UI_MINI_N", "UI_PAUSE", "UI_TALENT_BTN_N", "btnBarOpen", "btnReload", "playerInfoOpenBtn", "weapon_0_OBJ" },
            GameHost.Buttons().Select(g => g.name).OrderBy(n => n, StringComparer.Ordinal));
        Assert.Equal("白", Ui.uiBagDelAllRarityTxt.text); // dismantle-all's filters as the scene holds them
        Assert.Equal("关", Ui.uiBagDelAllLevelTxt.text);

        // the pause menu starts the chapter over
        Assert.False(GameHost.Click("uiPauseRestartChapterBtn"));
        Assert.True(GameHost.Click("UI_PAUSE"));
        int health = (int)MyGameGolbal.cur_player_heal;
        V_MapService_Main map = MyGameGolbal.curVMapService_Main;
        Assert.True(GameHost.Click("uiPauseRestartChapterBtn"));
        Assert.True(GameHost.Click("twiceOkBtn"));
        GameHost.Wait(4f);
        Assert.Equal(health - 10, (int)MyGameGolbal.cur_player_heal);
        // A different map service object shows the chapter was loaded again.
        Assert.NotSame(map, MyGameGolbal.curVMapService_Main);
        Assert.Equal(Player_in_area_id.area1, P.getCurAreaId());
    }

    [Fact]
    public void TypedClicksReachTheBagsRowsThePanelsUseButtonAndTheQuickKeys()
    {
        EnterGame();
        P.setCurAreaId(Player_in_area_id.area1);                  // past the tutorial's area, whose entry unarms him
        Bag.pickItem(new CollectObj("food1", 1), false, true);   // picked up, as a pickup brings them
        Bag.pickItem(new CollectObj("usp1_1_1", 1), false, true);
        // After the restart, the picked-up items come from the save.
        RestartAndEnter();
        // Thirty seconds lower food below 100, so eating has room to raise it.
        GameHost.Command("wait 30");
        int food = P.curFood;
        Assert.True(food < 100);
        GameHost.Command("click UI_B");
        List<GameObject> rows = GameHost.Buttons().Where(g => g.name == "bagItemPb(Clone)").ToList();
        int bread = rows.FindIndex(g => g.GetComponent<UI_BagItem>().collectObj.data_key == "food1");
        Assert.True(bread >= 0);
        Assert.DoesNotContain(GameHost.Buttons(), g => g.name == "itemInfoUseBtn");
        // A name followed by #i clicks the i-th button of that name; here i is the index of the
        // food1 row.
        GameHost.Command("click bagItemPb(Clone)#" + bread);
        Assert.Contains(GameHost.Buttons(), g => g.name == "itemInfoUseBtn");
        GameHost.Command("click itemInfoUseBtn");
        Assert.True(P.curFood > food);
        // The only food1 was eaten, so no stack of it remains.
        Assert.DoesNotContain(Bag.itemList, c => c.data_key == "food1");

        GameHost.Command("click bag_close_btn");
        GameHost.Command("click weapon_1_OBJ");                          // quick key 2
        Assert.Equal("usp1_1_1", (string)P.weaponListObj.curWeaponObj.itemObj.data_key);
        GameHost.Command("wait 2");                                      // the switch's cooldown
        GameHost.Command("click weapon_0_OBJ");                          // quick key 1
        Assert.Equal("near1_1_1", (string)P.weaponListObj.curWeaponObj.itemObj.data_key);
    }
}
