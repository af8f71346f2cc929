// More services: the camp's trip shop and plots, the health timer, stories and
// notes, the tutorial, analytics and notifications; driven as the host joins them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class ServicesMoreTests : GameTest
{
    [Fact]
    public void TripShopRestocksWhenItsHourIsUpAndSellsEachRowOnce()
    {
        // The fixed seed keeps the rolled stock the same on each run, so the silver and gold rows
        // searched for below are found every time.
        Random.InitState(2);
        EnterMap(998, () =>
        {
            // The deadline is 5400 s in the past with the trailing flag at 0. On a one-hour grid
            // it steps from -5400 to -1800 and then to +1800, which the 1790 to 1800 s range below
            // allows for.
            SaveUtil.saveTripShopTime(DateTime.Now.AddSeconds(-5400), DateTime.UtcNow.AddSeconds(-5400), "0");
            Give("other3", 1000);
        });
        GameHost.Wait(1f);
        // The restock fills the trip shop with eight rows.
        Assert.Equal(8, MyGameGolbal.sysObj.tripShopService.curTripShopList.Count);
        Assert.EndsWith("|1", SaveUtil.getTripShopTime()); // this period restocked; next deadline on the hour grid
        Assert.InRange((ClacUtil.strToTime(SaveUtil.getTripShopTime().Split('|')[0]) - DateTime.Now).TotalSeconds, 1790, 1800);

        Talk(m_can_talk_type.system_use, System_Name_All.trip_shop);
        Assert.True(Ui.uiTripShopMain.activeSelf);
        // priceType 2 rows are paid in silver, as the silver count checked below shows.
        UI_TripShopItem row = Object.FindObjectsOfType<UI_TripShopItem>().First(r => r.shopItemObj.priceType == 2);
        int had = Bag.getItemCount(row.shopItemObj.keyStr);
        // A bought row hides its buy button and shows its bought label, so each row sells once.
        UIEventListener.Click(row.buyBtn);
        Assert.Equal(had + row.shopItemObj.count, Bag.getItemCount(row.shopItemObj.keyStr));
        Assert.Equal(1000 - row.shopItemObj.price, (int)Bag.silverCount);
        Assert.Equal((1000 - row.shopItemObj.price) + "硬币", Ui.tripShopSilverCountLbl.text);
        Assert.True(row.hasBuyLbl.activeSelf);
        Assert.False(row.buyBtn.activeSelf);

        // priceType 1 rows are paid in gold, which is counted by goldCount.
        UI_TripShopItem goldRow = Object.FindObjectsOfType<UI_TripShopItem>().First(r => r.shopItemObj.priceType == 1);
        had = Bag.getItemCount(goldRow.shopItemObj.keyStr);
        // The purse is exactly two gold short of the price, so the refusal is tested at its edge
        // and not with an empty purse.
        Give("other2", goldRow.shopItemObj.price - 2);
        UIEventListener.Click(goldRow.buyBtn); // 2 gold short: refused, nothing changes
        Assert.Equal(goldRow.shopItemObj.price - 2, (int)Bag.goldCount);
        Assert.Equal(had, Bag.getItemCount(goldRow.shopItemObj.keyStr));
        Assert.False(goldRow.shopItemObj.hasBuy);
        Assert.True(goldRow.buyBtn.activeSelf);
    }

    [Fact]
    public void CampPlotsAreHarvestedWateredAndClearedAndHealthGrowsWithTime()
    {
        Random.InitState(2); // the food plot needs bug clearing, the heal plot water
        EnterMap(998, () =>
        {
            // food and heal plots sown 3 hours ago (need water or bug clearing); 2000 s past the health deadline
            MyGameGolbal.gb_server_time = DateTime.UtcNow.AddHours(-3);
            SaveUtil.saveCampFoodInfo(1, 0, 0);
            SaveUtil.saveCampFoodInfo(3, 0, 0);
            // Health starts at 100 and is saved before its timer, so the 130 checked after entry
            // comes only from the overdue ticks.
            MyGameGolbal.cur_player_heal = 100;
            SaveUtil.savePlayerHeal();
            SaveUtil.savePlayerHealTime(DateTime.Now.AddSeconds(-2000), DateTime.UtcNow.AddSeconds(-2000));
        });
        // health: 2000 s = two full periods past the deadline, +3 x 10; the next tick at the next period mark
        Assert.Equal(130, (int)MyGameGolbal.cur_player_heal);
        Assert.Equal("健康值: 130", Ui.UI_HEAL.heal_val_txt.text);
        // The 690 to 700 s window fits a 900 s period. Ticks at 2000, 1100 and 200 s ago give the
        // three steps of 10, and the next one falls 700 s ahead, less the time spent entering the
        // map.
        Assert.InRange((ClacUtil.strToTime(SaveUtil.getPlayerHealTime().Split('|')[0]) - DateTime.Now).TotalSeconds, 690, 700);

        // Sorting by food_type fixes the order, so plots[1] is the full water plot and plots[0]
        // and plots[2] are the sown ones.
        camp_one_food[] plots = Object.FindObjectsOfType<camp_one_food>().OrderBy(p => p.food_type).ToArray();
        // saved(i) reads the i-th '|' field of the camp save, and the value after that field's
        // last comma is the flag the checks below read.
        Func<int, string> saved = i => SaveUtil.getCampFoodInfo().Split('|')[i];
        // the full water plot: searched for 3 rain water
        plots[1].SendMessage("OnTriggerEnter2D", PlayerBox);
        Assert.Equal("已集满", Alert);
        Assert.True(GameHost.Click("btnSearch"));
        GameHost.Wait(0.2f);
        // Three rain water go into the bag, and watering a plot below uses one of them, leaving 2.
        Assert.Equal(3, Bag.getItemCount("water3"));
        Assert.False(Ui.btnSearch.activeSelf);
        // Once the water plot is searched, the flag in field 11 is reset to 0.
        Assert.EndsWith(",0", saved(11));
        // the sown plots: one needs water, the other bug clearing (which lets its pests out)
        foreach (camp_one_food plot in new[] { plots[0], plots[2] })
        {
            plot.SendMessage("OnTriggerEnter2D", PlayerBox);
            // The seeded roll decides which sown plot wants water and which wants bug clearing, so
            // the loop accepts either order.
            if (Alert == "需浇水")
            {
                Assert.True(GameHost.Click("btnGrowWater"));
                GameHost.Wait(0.2f);
                Assert.Equal("浇水完成,作物继续生长", Alert);
                Assert.Equal(2, Bag.getItemCount("water3"));
            }
            else
            {
                Assert.Equal("需除虫", Alert);
                // The live pool count is taken first, so a rise after clearing shows that the
                // pests were spawned.
                int live = UltimatePooling.PoolUtil.allLiveList.Count;
                Assert.True(GameHost.Click("btnGrowBug"));
                GameHost.Wait(0.2f);
                Assert.Equal("除虫完成,作物继续生长", Alert);
                Assert.True(UltimatePooling.PoolUtil.allLiveList.Count > live);
            }
            // A tended plot's flag goes to 1, in field 0 for food type 1 and in field 14 for the
            // other plot.
            Assert.EndsWith(",1", saved(plot.food_type == 1 ? 0 : 14));
        }
        // With both plots tended, neither grow button stays visible.
        Assert.False(Ui.btnGrowWater.activeSelf);
        Assert.False(Ui.btnGrowBug.activeSelf);
    }

    [Fact]
    public void StoryChoiceDeclinedGivesNothingAcceptedGivesTheDiaryAndANoteIsReadAndClosed()
    {
        EnterGame();
        // The same setup is used for both talks, so each one opens story 21.
        Action<M_Can_Talk> diary = t => t.story_id = 21;
        Talk(m_can_talk_type.story_talk, System_Name_All.diary, true, diary);
        Assert.True(Ui.storyUiObj.activeSelf);
        // An open story sets isGuide to 1, and closing the story puts it back to -1.
        Assert.Equal(1, (int)MyGameGolbal.isGuide);
        Assert.Equal("我:  地上有一本旧日记。", Ui.storyUiTxt.text);
        UIEventListener.Click(Ui.storyUiGoOnBtn);
        Assert.True(Ui.storyUiOkBtn.activeSelf);
        // Cancel closes the story without unlocking any diary.
        UIEventListener.Click(Ui.storyUiCancelBtn);
        Assert.False(Ui.storyUiObj.activeSelf);
        Assert.Equal(-1, (int)MyGameGolbal.isGuide);
        Assert.Equal(string.Empty, SaveUtil.getUnlockDiary());

        // This time the story is accepted: diary 101 unlocks, the diary system opens, its window
        // shows and the talk point is hidden.
        M_Can_Talk npc = Talk(m_can_talk_type.story_talk, System_Name_All.diary, true, diary);
        UIEventListener.Click(Ui.storyUiGoOnBtn);
        UIEventListener.Click(Ui.storyUiOkBtn);
        Assert.False(Ui.storyUiObj.activeSelf);
        Assert.Equal("101", SaveUtil.getUnlockDiary());
        Assert.True(SaveUtil.GetOneSysIsOpen(System_Name_All.diary));
        Assert.True(Ui.uiDiaryMain.activeSelf);
        Assert.False(npc.gameObject.activeSelf);
        UIEventListener.Click(Ui.diary_close_btn);
        GameHost.Wait(0.5f);

        Talk(m_can_talk_type.msg_paper, System_Name_All.diary, true, t =>
        {
            M_Paper_Msg paper = t.gameObject.AddComponent<M_Paper_Msg>();
            // In the note text, '@#' becomes a line break and a tab, as the label check below
            // shows.
            paper.msg = "安娜:@#我们去了避难所";
            paper.sayMsg = "她们还活着!";
        });
        Assert.True(Ui.UI_PAPER_MSG.activeSelf);
        Assert.Equal("安娜:\n\t我们去了避难所", Ui.paperMsgTxt.text);
        UIEventListener.Click(Ui.UI_PAPER_CLOSE_BTN);
        GameHost.Wait(0.2f);
        Assert.False(Ui.UI_PAPER_MSG.activeSelf);
        Assert.False(Ui.isOpenAnyWindow);
        // Once the note closes, its sayMsg appears in the story label and no window stays open.
        Assert.Equal("她们还活着!", Ui.storyTxt.GetComponent<UILabel>().text);
    }

    [Fact]
    public void TutorialWalksFightsPlaysTheMovieAndHandsOverThenItsHints()
    {
        Random.InitState(4);
        EnterGame();
        // Events logged while entering the game are cleared, so the step list checked at the end
        // holds only what the guide records.
        TalkingDataGA.events.Clear();
        V_Monster zombie = CombatTests.Monster(), early = CombatTests.Monster();
        // chapter_1's opening as its scene holds it; loadMainMap has begun the guide
        GameObject go = GameHost.Make("chapter_1", "guide_first", typeof(PolygonCollider2D), typeof(GuideFirst));
        GuideFirst guide = go.GetComponent<GuideFirst>();
        // Both monsters make up the guide's first wave and the second wave is empty, so the fight
        // is over once zombie falls.
        guide.firstMonsterArr = new[] { early.gameObject, zombie.gameObject };
        guide.secondMonsterArr = new GameObject[0];
        MyGameGolbal.isGuide = 1;
        GameHost.Open(go);
        GameHost.Wait(1f);
        // The player has no weapon yet, so stepping in only gives the pick-up alert.
        Assert.Null(MyGameGolbal.playerObj.weaponListObj.curWeaponObj);
        go.SendMessage("OnTriggerEnter2D", PlayerBox);
        Assert.Equal("请先拾取物品", Alert);

        GameHost.Wait(23f); // the scripted walk to the club
        CombatTests.PickUp("near1_1_1");
        // Picking up the club moves isGuide to 2.
        Assert.Equal(2, (int)MyGameGolbal.isGuide);
        Hit(early.gameObject, () => early.isDead);    // one zombie felled before the fight begins
        go.SendMessage("OnTriggerEnter2D", PlayerBox);
        // Stepping in armed starts the fight: isGuide goes back to 1 and the trigger collider is
        // switched off, so the trigger cannot fire again.
        Assert.Equal(1, (int)MyGameGolbal.isGuide);
        Assert.False(go.GetComponent<PolygonCollider2D>().enabled);
        GameHost.Wait(8.5f);
        // After 8.5 s, control returns (isGuide 2) together with the attack hint.
        Assert.Equal(2, (int)MyGameGolbal.isGuide);
        Assert.Equal("点击屏幕右侧[02D014]攻击键[-]进行攻击", Alert);
        Hit(zombie.gameObject, () => zombie.isDead);
        GameHost.Wait(17f); // the last words, then the movie
        Assert.True(guide.blackMain.activeSelf);
        GameHost.Wait(54f);
        Assert.Equal(-1, (int)MyGameGolbal.isGuide);
        Assert.False(guide.blackMain.activeSelf);
        Assert.True(guide.end_open.activeSelf);
        // The end of the tutorial leaves hp at 80% of max, rounded up.
        Assert.Equal(Mathf.CeilToInt(MyGameGolbal.playerObj.maxHp * 0.8f), (int)MyGameGolbal.playerObj.curHp);
        // The five guide steps must be logged once each and in this order.
        Assert.Equal(new[] { "启动", "可操作捡取棍棒", "杀引导怪", "播放序幕动画", "引导结束" },
            TalkingDataGA.events.Where(e => e.StartsWith("mission begin: 新手引导-")).Select(e => e.Substring("mission begin: 新手引导-".Length)));

        // the first wooden box broken: the hint to use a health item, once
        GameObject wood = GameHost.Make("chapter_1", "woodBox_guide", typeof(BoxCollider2D), typeof(V_Destroy), typeof(GuideUseQ));
        V_Destroy box = wood.GetComponent<V_Destroy>();
        // The box is set up as a wooden box with its destroy key before it is opened.
        box.prefab_Name = Destroy_All_Pb.woodBox;
        box.destroyKey = "woodBox_a";
        GameHost.Open(wood);
        GameHost.Wait(0.1f);
        Hit(wood, () => box.isDead);
        Assert.Equal("点击屏幕右边的[02D014]药品键[-],恢复生命", Alert);
        // A false result here shows that the health hint for this key was already shown, so it
        // will not be shown again.
        Assert.False(Util.getLifeOnceTip("guide_hp_box", 1, false));

        // a camera view: the guide holds the controls while the camera looks, then hands them back
        GameObject view = GameHost.Make("chapter_1", "camera_about_1", typeof(PolygonCollider2D), typeof(M_Camera_View));
        M_Camera_View cam = view.GetComponent<M_Camera_View>();
        // Move, hold and back each take 1 s, so the 3.2 s wait below covers the whole view.
        cam.moveTime = cam.holdTime = cam.backTime = 1f;
        GameHost.Open(view);
        GameHost.Wait(0.1f);
        view.SendMessage("OnTriggerEnter2D", PlayerBox);
        Assert.Equal(1, (int)MyGameGolbal.isGuide);
        Assert.True(cam.moveSeeCamera.activeSelf);
        GameHost.Wait(3.2f);
        Assert.Equal(-1, (int)MyGameGolbal.isGuide);
    }

    [Fact]
    public void AnalyticsFollowLoginLevelAndAreasAndTimersScheduleANotification()
    {
        // Both recorders are cleared before entry, so the login event and the single notification
        // come from this test.
        TalkingDataGA.events.Clear();
        UTNotifications.Manager.Instance.scheduled.Clear();
        EnterGame();
        string id = TalkingDataGA.GetDeviceId();
        Assert.Contains("account: " + id, TalkingDataGA.events);
        // A million exp is enough to level up, and the level-up logs the account level event with
        // the new level.
        MyGameGolbal.playerObj.getExp(1000000);
        Assert.Contains("account level: " + id + " " + (int)MyGameGolbal.playerObj.curLevel, TalkingDataGA.events);
        for (int i = 0; i < 2; i++) // the player walks through area 0 into area 1
        {
            // Entering reliveArea 0 and then 1 ends each previous area mission and begins the next
            // one.
            MyGameGolbal.curVMapService_Main.reliveArea[i].SendMessage("OnTriggerEnter2D", PlayerBox);
            GameHost.Wait(0.1f);
        }
        Assert.Equal(new[] { "mission completed: 新手引导-引导结束", "mission begin: 地图1的区域area0", "mission completed: 地图1的区域area0", "mission begin: 地图1的区域area1" },
            TalkingDataGA.events.Where(e => e.StartsWith("mission")));

        // the shelter's monster wave times its next raid and tells the phone
        EnterMap(999);
        // Single asserts that entering the shelter scheduled exactly one notification.
        UTNotifications.ScheduledNotification n = UTNotifications.Manager.Instance.scheduled.Single();
        Assert.Equal("尸潮前来入侵!", n.text);
        Assert.Equal("末日希望", n.title);
        double due = Consts.const_monster_wave_time_long + Consts.const_monster_wave_battle_long + 5; // 5 s after the raid is due
        // The range allows 10 s below the due time for the time that entry took.
        Assert.InRange((n.triggerAt - DateTime.UtcNow).TotalSeconds, due - 10, due);
    }
}
