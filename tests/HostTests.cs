// The start: what the host builds for a player, from the title to the scene parts the jobs draw on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests : GameTest
{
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
        Assert.Equal(new[] { "UI_ACHIEVE_BTN_J", "UI_B", "UI_MINI_Achieve", "UI_MINI_N", "UI_PAUSE", "UI_TALENT_BTN_N", "btnBarOpen", "btnReload", "playerInfoOpenBtn" },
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
        Assert.NotSame(map, MyGameGolbal.curVMapService_Main);
        Assert.Equal(Player_in_area_id.area1, P.getCurAreaId());
    }
}
