// The menus of V_Gameing_UI_Root.ChapterShelterMenus.cs (chapters, quick explore, the deep hole, the shelter,
// rename, mp3, charge, active quests), each opened from its button or
// talk point and driven through its own buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test opens a menu through its button or talk point and drives it with its own buttons.
/// Results are read from the UI fields, the error or alert text, the player's health and the save,
/// often again after a restart.
/// </summary>
public class MenuTests : GameTest
{
    [Fact]
    public void ChapterSelectEntersTheChosenChapterForTenHealth()
    {
        EnterMap(999);
        int heal = (int)MyGameGolbal.cur_player_heal;
        Talk(m_can_talk_type.system_use, System_Name_All.chapter_select, false);
        Assert.True(Ui.uiChapterMain.activeSelf);
        // The first chapter row is already selected, so Enter goes to chapter_1_1 without a row
        // click.
        Assert.Equal("chapter_1_1", MyGameGolbal.last_click_chapter_item_js.chapterBase.Key);
        UIEventListener.Click(Ui.chapterEnterBtn);
        GameHost.Wait(3f);
        Assert.False(Ui.uiChapterMain.activeSelf);
        // Entering a chapter costs ten health.
        Assert.Equal(heal - 10, (int)MyGameGolbal.cur_player_heal);
        Assert.Equal(1, MyGameGolbal.playerObj.getCurMapId());
        Assert.True(GameHost.scenes.ContainsKey("chapter_1"));
    }

    [Fact]
    public void QuickExploreIsRefusedUntilTheChapterIsCleared()
    {
        // The motorbike is marked open in the save through the callback passed to EnterMap.
        EnterMap(999, () => SaveUtil.SetOneSysIsOpen(System_Name_All.motor, 1));
        Talk(m_can_talk_type.system_use, System_Name_All.motor);
        Assert.True(Ui.uiChapterMain.activeSelf);
        Assert.True(Ui.chapterRushBtn.activeSelf);
        Assert.Equal("通关该章节后才可快速探索", Ui.chapterInfoTip.text);
        UIEventListener.Click(Ui.chapterRushBtn);
        // The error repeats the tip, and no confirmation dialog opens.
        Assert.Equal("通关该章节后才可快速探索", Err);
        Assert.False(Ui.twiceOkBg.activeSelf);
    }

    [Fact]
    public void QuickExplorePaysTwentyHealthFillsTheBagAndWaitsItsCooldown()
    {
        // Unity's random seed is fixed, so the random draws in this run repeat on every run.
        UnityEngine.Random.InitState(7);
        // Saving chapter progress 2 makes chapter 1 count as cleared, so quick explore is offered
        // for it.
        EnterMap(999, () => { SaveUtil.SetOneSysIsOpen(System_Name_All.motor, 1); P.setChapterProcessId(2); SaveUtil.saveDifMapAreaProcesId(); });
        Talk(m_can_talk_type.system_use, System_Name_All.motor);
        UIEventListener.Click(Object.FindObjectsOfType<UI_ChapterItem>().Single(r => r.chapterBase.Key == "chapter_1_1").gameObject);
        Assert.Equal("快速探索消耗20点健康值", Ui.chapterInfoTip.text);
        List<string> gained = RushAndRead(Ui.chapterRushBtn, "快速探索报告");
        Assert.Contains(gained, k => new GameDataEditor.GDEItemRootData(k).pb_key == null); // rarity-derived keys (pants_3_2, shose_2_2) are named too
        Click(Ui.chapter_close_btn);

        // These calls unlock the deep hole and set the floor progress that its rush tip, asserted
        // below, reports.
        P.setCurDifficultProcessId(2, true);
        P.setCurDeepHole1000ProcessId();
        Talk(m_can_talk_type.system_use, System_Name_All.deep_hole_1000, false);
        Assert.Equal("快速探索1至1层 (消耗20点健康值)", Ui.deepHole1000RushTip.text);
        RushAndRead(Ui.deepHole1000RushBtn, "无尽深渊探索报告");
    }

    // rush, confirm, the server's answer: 20 health paid, every reported item in the bag, all lines shown; then the cooldown refuses
    static List<string> RushAndRead(GameObject rushBtn, string title)
    {
        int heal = (int)MyGameGolbal.cur_player_heal;
        // Totals every entry of a key, because equipment takes one entry per piece.
        Func<string, int> count = k => Bag.itemList.Where(i => i.data_key == k).Sum(i => (int)i.count); // equipment is not stacked
        // Takes a per-key snapshot of the held counts before the rush. Keys missing from the
        // snapshot count as 0 later.
        var before = Bag.itemList.Select(i => (string)i.data_key).Distinct().ToDictionary(k => k, count);
        UIEventListener.Click(rushBtn);
        Assert.True(Ui.twiceOkBg.activeSelf);
        UIEventListener.Click(Ui.twiceOkBtn);
        GameHost.Wait(2f);
        Assert.Equal(heal - 20, (int)MyGameGolbal.cur_player_heal);
        Assert.True(Ui.uiRushChapterResultMain.activeSelf);
        Assert.Equal(title, Ui.uiRushResulTitleLabel.text);
        string text = Ui.uiRushChapterResultLabel.text;
        Assert.Contains("消耗健康值: 20", text);
        // A key is gained if its total grew. For example, 2 food1 before and 5 after is a gain of
        // 3.
        var gained = Bag.itemList.Select(i => (string)i.data_key).Distinct().Where(k => count(k) > (before.TryGetValue(k, out int n) ? n : 0)).ToList();
        Assert.NotEmpty(gained);
        foreach (string k in gained)
        {
            string name = LangUtil.getTrue(Bag.getItem(k).baseData, 1); // as the bag names it (clothes_1_2: 上衣)
            Assert.NotEmpty(name);
            // Each gain must appear as a line made of the rarity colour, the bag's name for the
            // item, x and the gained count, closed by [-].
            Assert.Contains("获得: " + Util.getColorByRarity(Bag.getItem(k).baseData.rarity) + name + " x" + (count(k) - (before.TryGetValue(k, out int n) ? n : 0)) + "[-]", text);
        }
        // The number of item lines equals the number of gained keys, so the report names nothing
        // that did not reach the bag.
        Assert.Equal(gained.Count, text.Split('\n').Count(l => l.StartsWith("获得: ")));
        UIEventListener.Click(Ui.rush_chapter_result_close_btn);
        // A second rush straight away is refused with the cooldown error and costs no more health.
        UIEventListener.Click(rushBtn);
        Assert.EndsWith("后才可再次快速探索", Err);
        Assert.Equal(heal - 20, (int)MyGameGolbal.cur_player_heal);
        return gained;
    }

    [Fact]
    public void DeepHoleIsLockedBeforeChapterTenThenEntersItsFloor()
    {
        EnterMap(999);
        Talk(m_can_talk_type.system_use, System_Name_All.deep_hole_1000, false);
        // Before the unlock, only an alert is shown and the window stays closed.
        Assert.Equal("通过第10章后解锁无尽深渊", Alert);
        Assert.False(Ui.uiDeepHole1000Main.activeSelf);

        // Difficulty progress 2 unlocks the deep hole.
        MyGameGolbal.playerObj.setCurDifficultProcessId(2, true);
        Talk(m_can_talk_type.system_use, System_Name_All.deep_hole_1000, false);
        Assert.True(Ui.uiDeepHole1000Main.activeSelf);
        Assert.Equal("通过第1层后可快速探索", Ui.deepHole1000RushTip.text);
        UIEventListener.Click(Ui.deepHole1000EnterBtn);
        GameHost.Wait(3f);
        Assert.Equal(1000, MyGameGolbal.playerObj.getCurMapId());
        Assert.True(GameHost.scenes.ContainsKey("chapter_1000"));

        // the way down leads to the next floor: one of the floor's other areas
        GameObject[] areas = MyGameGolbal.curVMapService_Main.reliveArea;
        // Every area's relive point is moved to a different x (10, 20, 30 and so on), so the
        // player's x after the descent shows which area he reached.
        for (int i = 0; i < areas.Length; i++) areas[i].transform.Find("relivePoint").position = new Vector3(10f * (i + 1), 0f, 0f);
        int floor = P.getCurDeepHole1000ProcessId();
        GameObject down = GameHost.Make(MyGameGolbal.TMP_CUR_MAP_SCENE, "way_down", typeof(BoxCollider2D), typeof(M_goto_map_point));
        down.GetComponent<M_goto_map_point>().goToType = 2;
        GameHost.Open(down);
        down.SendMessage("OnTriggerEnter2D", PlayerBox);
        GameHost.Wait(4f);
        // The floor counter goes up by exactly one.
        Assert.Equal(floor + 1, P.getCurDeepHole1000ProcessId());
        Assert.Contains(areas, a => a.transform.Find("relivePoint").position.x == MyGameGolbal.playerView.transform.position.x);
    }

    [Fact]
    public void ShelterAsksForANameFirstThenItsLevelUpWantsSupplies()
    {
        EnterMap(999);
        Talk(m_can_talk_type.system_use, System_Name_All.baseCiryInfo);
        Assert.True(Ui.renameMain.activeSelf);
        // A two-letter name is refused with the rule's error, while the four-letter Hero passes.
        Ui.renameInput.value = "ab";
        UIEventListener.Click(Ui.renameOkBtn);
        Assert.Equal("名字需要3至12个字，且不能含有特殊字符", Err);
        Ui.renameInput.value = "Hero";
        UIEventListener.Click(Ui.renameOkBtn);
        GameHost.Wait(0.2f);
        Assert.False(Ui.renameMain.activeSelf);
        Assert.True(Ui.baseCityInfoMain.activeSelf);
        // The shelter label is built from the saved name.
        Assert.Equal("Hero的避难所", Ui.baseCityInfoNameLabel.text);

        UIEventListener.Click(Ui.baseCityInfoUpBtn);
        Assert.True(Ui.baseCityLevelUpMain.activeSelf);
        // With no supplies handed in, the level-up is refused and nothing starts.
        UIEventListener.Click(Ui.baseCityLevelUpBtn);
        Assert.Equal("物资不足，请先到补给站上缴物资", Err);
        Assert.False(Ui.is_baseCity_levelUp_ing);
        Restart();
        EnterGame();
        // The restart shows the name was saved.
        Assert.Equal("Hero", MyGameGolbal.playerObj.playerName);
    }

    [Fact]
    public void Mp3PlayerTakesTheDiscsPlaysThemAndKeepsThem()
    {
        EnterMap(998);
        Give("cd1", 1);
        Talk(m_can_talk_type.system_use, System_Name_All.mp3_player);
        // Holding a disc, the player is first asked to hand it in; confirming takes it out of the
        // bag.
        Assert.True(Ui.twiceOkBg.activeSelf);
        UIEventListener.Click(Ui.twiceOkBtn);
        Assert.Equal(0, Bag.getItemCount("cd1"));
        Assert.True(Ui.uiMp3Main.activeSelf);
        // Exactly one row, for the one disc handed in.
        UI_Mp3_Item row = Object.FindObjectsOfType<UI_Mp3_Item>().Single();
        UIEventListener.Click(row.okBtn);
        Assert.StartsWith("music_", AudioController.currentMusic);

        Restart();
        EnterGame();
        Talk(m_can_talk_type.system_use, System_Name_All.mp3_player);
        Assert.True(Ui.uiMp3Main.activeSelf);
        // After the restart the disc's row is still there, although the bag no longer holds it.
        Assert.Single(Object.FindObjectsOfType<UI_Mp3_Item>());
    }

    [Fact]
    public void ChargeStaysClosed()
    {
        // the build keeps the charge closed (Build_Set.is_open_charge): no button in the camp, no window
        EnterMap(998);
        // Charge rows exist, including inactive ones, so the checks below concern the hidden
        // button and window, not an empty list.
        Assert.NotEmpty(Ui.uiChargeGrid.GetComponentsInChildren<UI_ChargeItem>(true));
        Assert.False(Ui.btnCharge.activeSelf);
        Assert.False(GameHost.Click("btnCharge"));
        Assert.False(Ui.uiChargeMain.activeSelf);
    }

    [Fact]
    public void ActiveQuestsNeedLevelFifteenAndKeepTheirTries()
    {
        EnterMap(999);
        Talk(m_can_talk_type.system_use, System_Name_All.active_quest, false);
        Assert.Equal("15级开启特殊任务", Alert);
        Assert.False(Ui.uiActiveQuestMain.activeSelf);

        // The level is set directly to the threshold of 15.
        MyGameGolbal.playerObj.curLevel = 15;
        Talk(m_can_talk_type.system_use, System_Name_All.active_quest, false);
        Assert.True(Ui.uiActiveQuestMain.activeSelf);
        // list_idx 0 picks the first quest row.
        UI_ActiveQuestItem open = Object.FindObjectsOfType<UI_ActiveQuestItem>().First(q => q.list_idx == 0);
        int heal = (int)MyGameGolbal.cur_player_heal;
        UIEventListener.Click(open.goBtn);
        GameHost.Wait(3f);
        Assert.Equal(heal - 15, (int)MyGameGolbal.cur_player_heal);
        // The quest's type names the chapter scene that is loaded.
        Assert.True(GameHost.scenes.ContainsKey("chapter_" + open.activeQuestBase.type));
        // The first quest's count reads 1 after one go, and the restart shows that count was
        // saved.
        Assert.Equal(1, Ui.activeQuestOverArr[0]);

        Restart();
        EnterGame();
        Assert.Equal(1, Ui.activeQuestOverArr[0]);
    }

    [Fact]
    public void WayArrowPointsAtItsTargetUntilTheClosingPoint()
    {
        EnterGame();
        string map = GameHost.scenes.Keys.First(k => k.StartsWith("chapter_"));
        GameObject target = Blank.Create("target", null);
        // The target is placed five units straight above the player.
        target.transform.position = MyGameGolbal.playerViewJs.transform.position + new Vector3(0, 5, 0);
        GameObject point = GameHost.Make(map, "way_point", typeof(BoxCollider2D), typeof(M_Way_Arrow_Point));
        point.GetComponent<M_Way_Arrow_Point>().tarPoint = target.transform;
        GameHost.Open(point);
        point.SendMessage("OnTriggerEnter2D", PlayerBox);
        GameHost.Wait(0.1f);
        Assert.True(Ui.way_arrow_img.gameObject.activeSelf);
        // Pointing straight up is 90 degrees about z, checked to one decimal place.
        Assert.Equal(90f, Ui.way_arrow_img.localEulerAngles.z, 1);

        GameObject end = GameHost.Make(map, "way_end", typeof(BoxCollider2D), typeof(M_Way_Arrow_Point));
        // A point with isClose set hides the arrow instead of aiming it.
        end.GetComponent<M_Way_Arrow_Point>().isClose = true;
        GameHost.Open(end);
        end.SendMessage("OnTriggerEnter2D", PlayerBox);
        GameHost.Wait(0.1f);
        Assert.False(Ui.way_arrow_img.gameObject.activeSelf);
    }
}
