// The session, saving and maps, driven as the host joins the game's classes.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SessionTests : GameTest
{
    /// <summary>
    /// Returns the text of the last UILabel found with this name. When several labels share the
    /// name, only that last one counts. Last throws if no label has the name, so a missing label
    /// fails the test.
    /// </summary>
    static string Label(string name)
    {
        return Object.FindObjectsOfType<UILabel>().Last(l => l.name == name).text;
    }

    /// <summary>An object of the loaded chapter, as its scene would hold it.</summary>
    static GameObject InChapter(string name, params Type[] types)
    {
        // The object is made in the scene named by MyGameGolbal.TMP_CUR_MAP_SCENE and then
        // parented under the main map service, so it sits in the loaded chapter's hierarchy.
        GameObject go = GameHost.Make(MyGameGolbal.TMP_CUR_MAP_SCENE, name, types);
        go.transform.SetParent(MyGameGolbal.curVMapService_Main.transform);
        return go;
    }

    /// <summary>The player walks into the object's trigger.</summary>
    static void Touch(GameObject go)
    {
        // Reuses the player's BoxCollider2D or adds one. It hands that collider to the target's
        // OnTriggerEnter2D, then waits one frame so the game can react.
        Collider2D box = MyGameGolbal.playerView.GetComponent<BoxCollider2D>() ?? MyGameGolbal.playerView.AddComponent<BoxCollider2D>();
        go.SendMessage("OnTriggerEnter2D", box);
        GameHost.Wait(GameHost.FrameTime);
    }

    /// <summary>A button of the pause menu, opened first if it is closed.</summary>
    static bool Pause(string button)
    {
        // The pause menu is opened only while it is closed, and a refused pause click fails the
        // test at once. The chosen button's result is returned for the caller to assert.
        if (!Ui.uiPauseMain.activeSelf) Assert.True(GameHost.Click("UI_PAUSE"));
        return GameHost.Click(button);
    }

    static void Go(string scene, int wait = 3)
    {
        // After waiting (three units by default), it checks that the named scene is loaded and
        // that exactly two scenes are open. A chapter left loaded after a move makes the count
        // fail.
        GameHost.Wait(wait);
        Assert.True(GameHost.scenes.ContainsKey(scene), scene);
        Assert.Equal(2, GameHost.scenes.Count);
    }

    [Fact]
    public void ActivationCodeIsRefused()
    {
        StartTitle();
        MainGame_1 title = Object.FindObjectOfType<MainGame_1>();
        // An arbitrary code and the test key must both be refused with the same text. Afterwards
        // the test flag stays off, the code panel stays open and no key is stored.
        foreach (string code in new[] { "abc", Consts.test_cd_key })
        {
            title.code_input.value = code;
            Assert.True(GameHost.Click("code_ok_btn"));
            Assert.Equal("连接失败,请稍后再试.", title.loadingTxt.text);
        }
        Assert.False(MyGameGolbal.isTestCdKey);
        Assert.True(title.code_main.activeSelf);
        Assert.False(PlayerPrefs.HasKey(Consts.const_localstorge_key + "Input_cd_key"));
    }

    [Fact]
    public void NextMapOrShelterCostsHealth()
    {
        EnterGame();
        Ui.goToMap(999); // the first visit opens the shelter; from then on chapters cost health
        Go("chapter_999");
        Assert.True(P.isOpenBaseCity);
        GameObject gate = InChapter("goNext", typeof(V_Go_Next_Map));
        gate.GetComponent<V_Go_Next_Map>().go_map_id = 2;
        GameHost.Open(gate);
        Touch(gate);
        Assert.True(Ui.chooseBg.activeSelf);
        // Nine is one below the ten the error asks for, so the move is refused and the choice
        // stays open.
        MyGameGolbal.cur_player_heal = 9;
        Assert.True(GameHost.Click("chooseBtn1"));
        Assert.Equal("健康值不足，需要至少10点，请等待恢复.", Label("errTxt"));
        Assert.True(Ui.chooseBg.activeSelf);
        // With 100 health the move goes through and costs 10, leaving the 90 checked below.
        MyGameGolbal.cur_player_heal = 100;
        Assert.True(GameHost.Click("chooseBtn1"));
        Go("chapter_2");
        Assert.Equal(90, (int)MyGameGolbal.cur_player_heal);
        Assert.Equal(2, P.getCurMapId());
        Restart(); // a chapter loaded at start costs 10 too
        EnterGame();
        // The 90 saved before the restart, minus the 10 charged for loading the chapter at start,
        // gives 80.
        Assert.Equal(80, (int)MyGameGolbal.cur_player_heal);
        gate = InChapter("goNext", typeof(V_Go_Next_Map));
        gate.GetComponent<V_Go_Next_Map>().go_map_id = 3;
        GameHost.Open(gate);
        Touch(gate);
        // The second choice leads to the shelter, chapter_999, even though the gate's go_map_id is
        // 3.
        Assert.True(GameHost.Click("chooseBtn2"));
        Go("chapter_999");
        // The saved string is split on '|'. The first field is skipped, and the next three must
        // hold the map id, the area and the save point.
        Assert.Equal(new[] { "999", "area0", "0" }, SaveUtil.getDifMapAreaProcesId().Split('|').Skip(1).Take(3));
    }

    [Fact]
    public void AreaEntryAndSavePointAreSaved()
    {
        EnterGame();
        Touch(MyGameGolbal.curVMapService_Main.reliveArea[2]);
        Assert.Equal(Player_in_area_id.area2, P.getCurAreaId());
        GameObject point = InChapter("savePoint", typeof(BoxCollider2D), typeof(SavePoint));
        point.GetComponent<SavePoint>().save_point_id = 4;
        GameHost.Open(point);
        Touch(point);
        Assert.Equal("进度已保存", Label("alertTxt"));
        // The last two fields are the area reached and the save point id set just above.
        Assert.Equal(new[] { "1", "1", "area2", "4" }, SaveUtil.loadLastChapterProgress());
        Restart();
        EnterGame();
        Assert.Equal(Player_in_area_id.area2, P.getCurAreaId());
        Assert.Equal(4, P.getCurAreaSavePointId());
        // After the restart the same chapter reloads with the saved area and save point.
        Assert.True(GameHost.scenes.ContainsKey("chapter_1"));
    }

    [Fact]
    public void PauseMenuRestartsGoesToShelterOrCampAndExits()
    {
        EnterGame();
        Touch(MyGameGolbal.curVMapService_Main.reliveArea[3]);
        Assert.True(Pause("uiPauseGoToBaseCityBtn"));
        // The shelter is refused until it has been opened, and the refusal shows in alertTxt.
        Assert.Equal("你还未抵达避难所，无法前往(通过第7章抵达)。", Label("alertTxt"));
        Assert.True(Pause("uiPauseRestartChapterBtn2"));
        Assert.True(GameHost.Click("twiceOkBtn"));
        Go("chapter_1");
        Assert.Equal(Player_in_area_id.area2, P.getCurAreaId());
        Assert.Equal(290, (int)MyGameGolbal.cur_player_heal);
        Ui.goToMap(998); // opens the camp
        Go("chapter_998");
        Ui.goToMap(999); // opens the shelter
        Go("chapter_999");
        // Each move between the camp and the shelter takes effect only after twiceOkBtn confirms
        // it.
        Assert.True(Pause("uiPauseGoToCampBtn"));
        Assert.True(GameHost.Click("twiceOkBtn"));
        Go("chapter_998");
        Assert.True(Pause("uiPauseGoToBaseCityBtn"));
        Assert.True(GameHost.Click("twiceOkBtn"));
        Go("chapter_999");
        Assert.Equal(999, P.getCurMapId());
        // Exit also asks first, so quit stays false until the confirmation is clicked.
        Assert.True(Pause("uiPauseExitGameBtn"));
        Assert.False(GameHost.quit);
        Assert.True(GameHost.Click("twiceOkBtn"));
        Assert.True(GameHost.quit);
    }

    [Fact]
    public void StarvingToDeathRevivesAtTheAreaReached()
    {
        EnterGame();
        Touch(MyGameGolbal.curVMapService_Main.reliveArea[2]);
        GameObject area2 = MyGameGolbal.curVMapService_Main.reliveArea[2];
        // The relive point is moved to x = 40 so the position after revival can be checked; the
        // assignment also yields the vector.
        Vector3 relive = area2.transform.Find("relivePoint").position = new Vector3(40f, -12f, 0f);
        // changeHp(1 - curHp) leaves exactly 1 HP; for example, at 100 HP it calls changeHp(-99).
        // changeFood(-curFood) empties the food.
        P.changeHp(1 - (int)P.curHp);
        P.changeFood(-(int)P.curFood);
        // Waiting one second past the food-loss interval lets starvation take the last point.
        GameHost.Wait(Consts.const_player_lost_food_speed + 1f);
        Assert.True(MyGameGolbal.isGameOver);
        Assert.Equal(0, (int)P.curHp);
        // After 4.5 s the player must be back at full HP, standing at the moved relive point's x.
        GameHost.Wait(4.5f);
        Assert.Equal((int)P.maxHp, (int)P.curHp);
        Assert.Equal(relive.x, MyGameGolbal.playerView.transform.position.x);
        Assert.True(MyGameGolbal.curVMapService_Main.reliveArea[1] == null); // the areas behind are gone
    }
}
