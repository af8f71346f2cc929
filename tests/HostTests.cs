// The start: what the host builds for a player, from the title to the scene parts the jobs draw on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class HostTests : GameTest
{
    [Fact]
    public void NewPlayerEntersArmedSeesTheHudOnlyAndRestartsTheChapter()
    {
        StartTitle();
        Assert.Contains(GameHost.Buttons(), g => g.name == "enter_btn");
        Assert.True(GameHost.Click("enter_btn"));
        GameHost.Wait(4f);
        Assert.True(GameHost.scenes.ContainsKey("chapter_1"));
        Assert.Equal("near1_1_1", (string)P.weaponListObj.curWeaponObj.itemObj.data_key); // the club the tutorial's end leaves him
        Assert.Equal(80, (int)P.curHp);
        Assert.Equal(new[] { "UI_ACHIEVE_BTN_J", "UI_B", "UI_MINI_Achieve", "UI_MINI_N", "UI_PAUSE", "UI_TALENT_BTN_N", "btnBarOpen", "btnReload", "playerInfoOpenBtn" },
            GameHost.Buttons().Select(g => g.name).OrderBy(n => n, StringComparer.Ordinal));
        Assert.Equal("白", Ui.uiBagDelAllRarityTxt.text); // dismantle-all's filters as the scene holds them
        Assert.Equal("关", Ui.uiBagDelAllLevelTxt.text);

        // the bag opens and closes; the pause menu turns the music off and starts the chapter over
        Assert.True(GameHost.Click("UI_B"));
        Assert.True(Ui.uiBagObj.activeSelf);
        Assert.True(GameHost.Click("bag_close_btn"));
        Assert.False(GameHost.Click("uiPauseMusicCloseBtn"));
        GameHost.Wait(0.3f);
        Assert.True(GameHost.Click("UI_PAUSE"));
        Assert.True(GameHost.Click("uiPauseMusicCloseBtn"));
        int health = (int)MyGameGolbal.cur_player_heal;
        V_MapService_Main map = MyGameGolbal.curVMapService_Main;
        Assert.True(GameHost.Click("uiPauseRestartChapterBtn"));
        Assert.True(GameHost.Click("twiceOkBtn"));
        GameHost.Wait(4f);
        Assert.Equal(health - 10, (int)MyGameGolbal.cur_player_heal);
        Assert.NotSame(map, MyGameGolbal.curVMapService_Main);
        Assert.Equal(Player_in_area_id.area1, P.getCurAreaId());

        // the second run finds the setting the first one saved
        RestartAndEnter();
        Assert.True(GameHost.Click("UI_PAUSE"));
        Assert.False(GameHost.Click("uiPauseMusicCloseBtn"));
        Assert.Contains(GameHost.Buttons(), g => g.name == "uiPauseMusicOpenBtn");
    }

    [Fact]
    public void ShelterRaidSendsItsRaiders()
    {
        EnterMap(999, () => SaveUtil.saveMonsterWaveInfo(DateTime.Now.AddHours(1), DateTime.Now.AddHours(1), 4, 0));
        GameHost.Wait(1f);
        Assert.True(MyGameGolbal.map_999_monster_wave.is_battle_ing);
        V_Monster[] raiders = Object.FindObjectsOfType<V_Monster>().Where(m => m.waveTargetFor999 != null).ToArray();
        Assert.NotEmpty(raiders);
        Assert.All(raiders, m => Assert.Contains(m.prefab_Name.ToString(), new[] { "normal", "worker" }));
    }

    [Fact]
    public void DeepHolesWayDownGoesToTheNextFloor()
    {
        EnterMap(999, () => P.setCurDifficultProcessId(2, true));
        Talk(m_can_talk_type.system_use, System_Name_All.deep_hole_1000, false);
        Assert.True(GameHost.Click("deepHole1000EnterBtn"));
        GameHost.Wait(4f);
        Assert.True(GameHost.scenes.ContainsKey("chapter_1000"));
        GameObject[] areas = MyGameGolbal.curVMapService_Main.reliveArea;
        for (int i = 0; i < areas.Length; i++) areas[i].transform.Find("relivePoint").position = new Vector3(10f * (i + 1), 0f, 0f);
        int floor = P.getCurDeepHole1000ProcessId();
        GameObject down = GameHost.Make(MyGameGolbal.TMP_CUR_MAP_SCENE, "way_down", typeof(BoxCollider2D), typeof(M_goto_map_point));
        down.GetComponent<M_goto_map_point>().goToType = 2;
        GameHost.Open(down);
        down.SendMessage("OnTriggerEnter2D", PlayerBox);
        GameHost.Wait(4f);
        Assert.Equal(floor + 1, P.getCurDeepHole1000ProcessId());
        Assert.Contains(areas, a => a.transform.Find("relivePoint").position.x == MyGameGolbal.playerView.transform.position.x);
    }
}
