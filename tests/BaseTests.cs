// Crafting, talents, science, the base city, quests, achievements, driven the
// way Unity would: the player's buttons, a talk point (M_Can_Talk) in the loaded map, time passing.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game through the GameTest helpers: entering, talking, clicking, giving
/// items and restarting. It then checks results on the live player object P and in what SaveUtil
/// returns. Many checks are repeated after Restart and EnterGame, so a value is shown to be saved
/// and not only held in memory.
/// </summary>
public class BaseTests : GameTest
{
    /// <summary>
    /// Returns the stack count of an item key in the player's item list. A key that is absent reads
    /// as 0 rather than null, so asserts can follow an item down to nothing, as with book1 after it
    /// is read.
    /// </summary>
    static int Count(string key) { CollectObj c = P.itemListObj.getItem(key); return c == null ? 0 : (int)c.count; }

    /// <summary>A timed work is left to run while the game is off: its saved end time has passed on the next start.</summary>
    static void TimePassesOffline(System.Action saveEndInThePast) { saveEndInThePast(); RestartAndEnter(); GameHost.Wait(2f); }

    /// <summary>
    /// Returns the first component of type T that FindObjectsOfType finds and the predicate
    /// accepts. First throws if no row matches, so a missing row fails the test here instead of at
    /// a later click. Only active objects are searched, so the window that holds the rows must
    /// already be open.
    /// </summary>
    static T Row<T>(System.Func<T, bool> which) where T : Component { return Object.FindObjectsOfType<T>().First(which); }

    /// <summary>
    /// Three material2 cover one craft of make1 and leave one. That single leftover must then be
    /// refused twice: once as a disabled use button, and once as a click that the listener does not
    /// take.
    /// </summary>
    [Fact]
    public void CraftTakesTheMaterialsAndIsRefusedWithout()
    {
        // The make system is marked open in the save before EnterGame, so the game starts with the
        // craft button available.
        SaveUtil.SetOneSysIsOpen(System_Name_All.make, 1);
        EnterGame();
        Give("material2", 3);
        // GameHost.Click returns whether a button of that name was found and clicked. Asserting
        // its result makes a missing or hidden button fail at this line.
        Assert.True(GameHost.Click("btnM"));
        Click(Row<UI_MakeItem>(r => r.makeItemBase.Key == "make1").gameObject); // 2 cloth -> 1 bandage
        Click(Ui.makeUseBtn.gameObject);
        Assert.Equal(1, Count("hp1"));
        Assert.Equal(1, Count("material2"));
        GameHost.Wait(3f); // the craft cooldown
        Click(Row<UI_MakeItem>(r => r.makeItemBase.Key == "make1").gameObject);
        Assert.False(Ui.makeUseBtn.isEnabled); // one cloth is too few: the button is off
        // UIEventListener.Click is called directly, and its false result shows the disabled button
        // did not take the click.
        Assert.False(UIEventListener.Click(Ui.makeUseBtn.gameObject));
        // Still one bandage: the refused click crafted nothing.
        Assert.Equal(1, Count("hp1"));
    }

    /// <summary>
    /// Four material2 and one material6 are all spent when npcMake101 starts. The saved end time is
    /// then moved into the past and the game restarted, so the work finishes during load: the saved
    /// work is cleared and the hp2 result arrives by mail.
    /// </summary>
    [Fact]
    public void NpcMakerTakesTheMaterialsAndMailsTheItemWhenDone()
    {
        EnterMap(999);
        Give("material2", 4); Give("material6", 1);
        Talk(m_can_talk_type.system_use, System_Name_All.npc_maker);
        Assert.True(Ui.uiNpcMakerMain.activeSelf);
        Click(Row<UI_NpcMakerItem>(r => r.makeItemBase.Key == "npcMake101").gameObject);
        Click(Ui.npcMakerUseBtn);
        Assert.True(Ui.is_npc_maker_working);
        Assert.Equal(0, Count("material2"));
        Assert.Equal(0, Count("material6"));
        // The running work's end time is overwritten with a moment one second ago.
        // TimePassesOffline then restarts the game and waits two seconds for it to notice.
        TimePassesOffline(() => SaveUtil.saveWorkNpcMaker("npcMake101", System.DateTime.Now.AddSeconds(-1)));
        Assert.False(Ui.is_npc_maker_working);
        // An empty string means no maker work is saved.
        Assert.Equal("", SaveUtil.getWorkNpcMaker());
        // All mail is joined with semicolons, so a single Contains can find the item key in any
        // message.
        Assert.Contains("hp2", string.Join(";", SaveUtil.loadAllMail()));
    }

    /// <summary>
    /// Traced counts of material3: 25 less 5 for the science repair leaves 20, and less 8 for the
    /// motorbike repair leaves 12. The level-2 attempt changes neither the level nor the count,
    /// because the shelter is not raised in this test.
    /// </summary>
    [Fact]
    public void RepairOpensAFacilityAndTheMotorbikeUpgradesUpToTheShelterLevel()
    {
        EnterMap(999);
        Give("material3", 25); Give("material6", 2); Give("material4", 10);
        // The same talk type, system_repair, serves both facilities; the System_Name_All value
        // chooses which facility the repair window is for.
        Talk(m_can_talk_type.system_repair, System_Name_All.science);
        Assert.True(Ui.makeSysMain.activeSelf);
        Click(Ui.makeSysUseBtn);
        Assert.True(SaveUtil.GetOneSysIsOpen(System_Name_All.science));
        Assert.Equal(20, Count("material3"));
        Talk(m_can_talk_type.system_repair, System_Name_All.motor);
        Click(Ui.makeSysUseBtn);
        Assert.Equal(1, SaveUtil.GetOneSysLevel(System_Name_All.motor));
        Assert.Equal(12, Count("material3"));
        // Once the motorbike is repaired, its system_use talk point is the way to the level-up
        // button.
        Talk(m_can_talk_type.system_use, System_Name_All.motor);
        Click(Ui.motorLevelUpBtn);
        Click(Ui.makeSysUseBtn); // level 2 needs a level 2 shelter
        Assert.Equal(1, SaveUtil.GetOneSysLevel(System_Name_All.motor));
        Assert.Equal(12, Count("material3"));
    }

    /// <summary>
    /// Ten level grants leave seven free points. Five levels of talent_1_1_1 and one of a type-12
    /// talent spend six of them. After a restart, the spent points and the talent's level are still
    /// there. Reading book1 then refunds all seven, clears the bonus, restores attack, uses up the
    /// book and saves the refund.
    /// </summary>
    [Fact]
    public void TalentPointsAreSpentKeptAcrossRestartsAndGivenBackByTheBook()
    {
        EnterGame();
        for (int i = 0; i < 10; i++) P.getExp(1000000); // level 11: a point for each level from 5
        Assert.Equal(7, (int)P.talentListObj.freeTalentPoint);
        // This is the attack before any talent is taken. It is compared again after the book is
        // read, to show the refund undoes every stat change.
        int atk = P.curAtk;
        Click(Ui.UI_TALENT_BTN_N);
        UI_TalentItem first = Row<UI_TalentItem>(r => r.talentObj_a.baseData.Key == "talent_1_1_1");
        Click(first.gameObject);
        // Every talent level asks for confirmation, so each up click is paired with a click on
        // twiceOkBtn.
        for (int i = 0; i < 5; i++) { Click(Ui.talent_up_btn); Click(Ui.twiceOkBtn); }
        // Picks the row that holds a single talent of type 12. Its one level is the source of the
        // powerUpAddMingZhong bonus asserted next.
        Click(Row<UI_TalentItem>(r => r.talentObj_b == null && r.talentObj_a.baseData.type == 12).gameObject);
        Click(Ui.talent_up_btn); Click(Ui.twiceOkBtn);
        Assert.Equal(0.1f, (float)P.talentListObj.powerUpAddMingZhong, 4); // value1 x level
        Restart();
        EnterGame();
        Assert.Equal(1, (int)P.talentListObj.freeTalentPoint); // 7 - 6, no extra point on load
        // The first talent's five levels survive the restart.
        Assert.Equal(5, (int)P.talentListObj.col_1_arr["row_0"][0].curLevel);
        Give("book1", 1);
        Assert.True(GameHost.Click("UI_B"));
        // A short wait lets the bag's rows appear before Row searches for them.
        GameHost.Wait(0.3f);
        Click(Row<UI_BagItem>(r => r.collectObj.data_key == "book1").gameObject);
        Click(Ui.itemInfoUseBtn);
        Click(Ui.twiceOkBtn);
        Assert.Equal(7, (int)P.talentListObj.freeTalentPoint);
        Assert.Equal(0f, (float)P.talentListObj.powerUpAddMingZhong); // the bonuses go with the levels
        Assert.Equal(atk, (int)P.curAtk);
        Assert.Equal(0, Count("book1"));
        // The refunded seven points are in the save as well, not only on the live talent list.
        Assert.Equal("7", SaveUtil.getTalentFreePoint().ToString());
    }

    /// <summary>The timer item's row in the speed-up window that the button opened: one use.</summary>
    static void SpeedUp(GameObject btn, int uses = 1)
    {
        // The button opens a speed-up window. The shown timer row then has use_one_btn clicked
        // once per use, and two seconds pass so the work can tick past its shortened end before
        // the caller asserts.
        Click(btn);
        for (int i = 0; i < uses; i++) Click(Row<UI_TimerItem>(r => r.gameObject.activeInHierarchy).use_one_btn);
        GameHost.Wait(2f);
    }

    /// <summary>
    /// Two material1 and one material3 pay for the first col2 research, and other8 is the timer
    /// spent to finish it. After finishing, the level is 1 and the time-rate bonus is added once.
    /// After a restart, the level stays at 1 and no running work is saved.
    /// </summary>
    [Fact]
    public void ScienceIsResearchedWithItsMaterialsSpedUpByATimerAndCountedOnce()
    {
        EnterMap(999);
        // Science is marked open in the save inside the map, before its talk point is used.
        SaveUtil.SetOneSysIsOpen(System_Name_All.science, 1);
        Give("material1", 2); Give("material3", 1); Give("other8", 1);
        Talk(m_can_talk_type.system_use, System_Name_All.science);
        Assert.True(Ui.scienceMain.activeSelf);
        Click(P.scienceListObj.col_arr["col2"][0].scienceItemJs.gameObject); // 高效实验: research time -0.02 a level
        Click(Ui.science_up_btn);
        Assert.True(Ui.is_science_working);
        // Both materials are gone as soon as the research starts; their counts are summed into one
        // assert.
        Assert.Equal(0, Count("material1") + Count("material3"));
        SpeedUp(Ui.science_spped_up_btn); // an hour off a 5 minute research
        Assert.False(Ui.is_science_working);
        Assert.Equal(1, (int)P.scienceListObj.col_arr["col2"][0].curLevel);
        Assert.Equal(0.02f, (float)P.curDownScienceWorkTimeRate, 4); // its bonus once
        Restart();
        EnterGame();
        Assert.Equal(1, (int)P.scienceListObj.col_arr["col2"][0].curLevel);
        // An empty string means no research is saved as running.
        Assert.Equal("", SaveUtil.getWorkScience());
    }

    /// <summary>A supply window: on each of its two tabs, every row whose item is in the bag gets its batch
    /// button clicked five times (more than any need here takes); then the window is closed.</summary>
    static void HandIn(System_Name_All window, int otherTab)
    {
        // Opens the supply window of the given group through its talk point.
        Talk(m_can_talk_type.system_use, window);
        for (int tab = 0; tab < 2; tab++)
        {
            // Rows are searched again on each tab. Only rows whose item is still held are clicked,
            // so items the player lacks are skipped.
            foreach (UI_SupplyItem row in Object.FindObjectsOfType<UI_SupplyItem>().Where(r => Count(r.itemBase.Key) > 0))
                for (int i = 0; i < 5; i++) Click(row.supply_5_Btn, 0.1f);
            // The other tab is selected only after the first pass, so the second pass of the loop
            // works on that tab.
            if (tab == 0) Click(Ui.SUPPLY_TAB_ARR[otherTab], 0.1f);
        }
        Click(Ui.supply_close_btn);
    }

    /// <summary>
    /// The sequence runs as follows. Supply group 1 is filled, and a level-up is refused while
    /// group 2 is still empty. Group 2 is then filled and the upgrade starts. It is still running
    /// after a restart, and an other9 timer finishes it. Level 2 then holds, group 1's progress is
    /// back at 0, and a second restart still shows level 2 with no upgrade running.
    /// </summary>
    [Fact]
    public void ShelterUpgradeStartsWhenSuppliedGoesOnAfterARestartAndEnds()
    {
        EnterMap(999);
        // A saved name lets the shelter window open directly; without a name, the rename window
        // comes first.
        P.playerName = "Tester"; SaveUtil.saveName();
        // level 1 needs 200 food, 200 water, 50 of each ammo; 150 medicine, 10 wood, 5 iron, 2 parts
        Give("food1", 8); Give("water1", 8); Give("bullet1", 50); Give("bullet2", 50);
        Give("hp1", 8); Give("material1", 10); Give("material3", 5); Give("material4", 2);
        HandIn(System_Name_All.supply_group_1, 3); // food and water, then the ammo tab
        // getSupplyGroupPro returns one progress value per need, in window order. Here these
        // values equal group 1's needs exactly.
        Assert.Equal(new[] { 200, 200, 50, 50 }, SaveUtil.getSupplyGroupPro(1));
        Talk(m_can_talk_type.system_use, System_Name_All.baseCiryInfo);
        Assert.True(Ui.baseCityInfoMain.activeSelf);
        Click(Ui.baseCityInfoUpBtn);
        Click(Ui.baseCityLevelUpBtn); // the medicine and materials are not in yet
        Assert.False(Ui.is_baseCity_levelUp_ing);
        Click(Ui.baseCityLevelUpCloseBtn); Click(Ui.baseCityInfoCloseBtn);
        HandIn(System_Name_All.supply_group_2, 1); // medicine, then the materials tab
        Assert.Equal(new[] { 150, 10, 5, 2 }, SaveUtil.getSupplyGroupPro(2));
        // Count is passed to Sum as a method group. A total of zero shows every handed-in ammo and
        // material stack was taken completely.
        Assert.Equal(0, new[] { "bullet1", "bullet2", "material1", "material3", "material4" }.Sum(Count));
        Talk(m_can_talk_type.system_use, System_Name_All.baseCiryInfo);
        Click(Ui.baseCityInfoUpBtn);
        Click(Ui.baseCityLevelUpBtn);
        Assert.True(Ui.is_baseCity_levelUp_ing);
        Restart();
        EnterGame();
        Give("other9", 1);
        Talk(m_can_talk_type.system_use, System_Name_All.baseCiryInfo);
        Assert.True(Ui.baseCityInfoUpingBg.activeSelf); // the upgrade goes on after the restart
        SpeedUp(Ui.baseCityInfoSpeedUpBtn); // an hour off half an hour
        Assert.Equal(2, (int)MyGameGolbal.sysObj.curBaseCityLevel);
        // Finishing the upgrade sets group 1's supply progress back to zero.
        Assert.Equal(0, SaveUtil.getSupplyGroupPro(1)[0]);
        Restart();
        EnterGame();
        Assert.Equal(2, (int)MyGameGolbal.sysObj.curBaseCityLevel);
        Assert.False(Ui.is_baseCity_levelUp_ing);
    }

    /// <summary>
    /// Kits are handed in one at a time against the medicine need. A material1 click with none in
    /// the bag leaves the materials progress at 0.
    /// </summary>
    [Fact]
    public void SuppliesAreHandedInFromTheBagAndTheLastItemIsTakenWhole()
    {
        EnterMap(999);
        Give("hp2", 4); // 急救包, 45 points each; the medicine need is 150
        Talk(m_can_talk_type.system_use, System_Name_All.supply_group_2);
        Assert.True(Ui.uiSupplyMain.activeSelf);
        UI_SupplyItem kit = Row<UI_SupplyItem>(r => r.itemBase.Key == "hp2");
        for (int i = 0; i < 3; i++) Click(kit.supply_1_Btn);
        // Three kits give 3 x 45 = 135, which is still below 150, so each click took one whole
        // kit.
        Assert.Equal(135, SaveUtil.getSupplyGroupPro(2)[0]);
        Assert.Equal(1, Count("hp2"));
        Click(kit.supply_1_Btn); // 15 points fill the need: the kit is used
        Assert.Equal(150, SaveUtil.getSupplyGroupPro(2)[0]);
        Assert.Equal(0, Count("hp2"));
        // The row's count label is refreshed to the new count of zero.
        Assert.Equal("拥有: 0", kit.item_count.text);
        Click(Ui.SUPPLY_TAB_ARR[1], 0.1f);
        Click(Row<UI_SupplyItem>(r => r.itemBase.Key == "material1").supply_1_Btn); // none in the bag
        Assert.Equal(0, SaveUtil.getSupplyGroupPro(2)[1]);
    }

    [Fact]
    public void SurvivorMissionRunsIsClaimedAndLeavesNoRewardMark()
    {
        EnterGame();
        // Five survivors are written into the saved shelter info before the game is entered.
        MyGameGolbal.sysObj.curBaseCitySurvivorCount = 5; SaveUtil.saveBaseCityInfo();
        SaveUtil.SetOneSysIsOpen(System_Name_All.survior_quest, 1);
        EnterMap(999);
        Give("other9", 24);
        Talk(m_can_talk_type.system_use, System_Name_All.survior_quest);
        Assert.True(Ui.surviorQuestMain.activeSelf);
        // Picks a mission that has not started yet; this one is run to the end.
        UI_SurviorQuestItem row = Row<UI_SurviorQuestItem>(r => r.surviorQuestObj.doing_type == SurviorQuestDoingType.NewStart);
        // Picks a second, different mission that has not started yet. Only its reward data is
        // changed, to test the reward icon.
        UI_SurviorQuestItem other = Row<UI_SurviorQuestItem>(r => r != row && r.surviorQuestObj.doing_type == SurviorQuestDoingType.NewStart);
        other.surviorQuestObj.baseData.reward_2 = "equip"; // an equipment reward shows the image its count names
        other.surviorQuestObj.baseData.reward_count_2 = 7;
        Click(other.gameObject);
        // The second reward icon takes its sprite name from the count 7.
        Assert.Equal("item_7", Ui.surviorQuestRewardIconArr[1].nextSprite.name);
        Click(row.goBtn);
        Assert.Equal(SurviorQuestDoingType.IsDoing, (int)row.surviorQuestObj.doing_type);
        // value2 sets how many timer uses are spent; the 24 other9 given earlier pay for them.
        SpeedUp(row.speedUpBtn, (int)row.surviorQuestObj.baseData.value2);
        Assert.Equal(SurviorQuestDoingType.HasFinished, (int)row.surviorQuestObj.doing_type);
        // This is the number of item stacks before claiming. A larger number afterwards shows the
        // reward added at least one new stack.
        int before = P.itemListObj.itemList.Count;
        Click(row.gameObject);
        Click(Ui.survior_quest_info_get_reward_btn);
        Assert.True(P.itemListObj.itemList.Count > before);
        Assert.Equal(SurviorQuestDoingType.HasGot, (int)row.surviorQuestObj.doing_type);
        Assert.False(MyGameGolbal.Survior_Quest_has_new_over_one); // claimed: no reward waiting
    }

    /// <summary>
    /// Starting a research makes quest_2 claimable, and its reward shows as two material3.
    /// Selecting quest_1 afterwards must clear the second reward slot left by quest_2. After a
    /// restart, quest_2 cannot be claimed again.
    /// </summary>
    [Fact]
    public void DailyQuestProgressesByPlayAndPaysOnce()
    {
        EnterMap(999);
        SaveUtil.SetOneSysIsOpen(System_Name_All.quest, 1);
        SaveUtil.SetOneSysIsOpen(System_Name_All.science, 1);
        Talk(m_can_talk_type.system_use, System_Name_All.quest);
        Assert.True(Ui.questMain.activeSelf);
        Click(Ui.quest_close_btn);
        Give("material1", 2); Give("material3", 1);
        Talk(m_can_talk_type.system_use, System_Name_All.science);
        Click(Ui.science_up_btn); // quest_2: start a research
        Click(Ui.science_close_btn);
        Talk(m_can_talk_type.system_use, System_Name_All.quest);
        Click(Row<UI_QuestItem>(r => r.questObj != null && r.questObj.baseData.Key == "quest_2").gameObject);
        Click(Ui.quest_info_get_reward_btn);
        Assert.Equal(2, Count("material3"));
        Click(Row<UI_QuestItem>(r => r.questObj != null && r.questObj.baseData.Key == "quest_1").gameObject);
        // The reward-count label is checked to be empty, and the icon to have no sprite.
        Assert.Equal("", Ui.questRewardCountArr[1].text); // one reward: quest_2's second is not left shown
        Assert.Null(Ui.questRewardIconArr[1].nextSprite);
        Restart();
        EnterGame();
        Assert.False(P.questListObj.allQuestList.First(q => q.baseData.Key == "quest_2").canGetReward());
    }

    /// <summary>
    /// At level 5 the type-104 achievement is earned, but claiming it pays nothing. At level 8 the
    /// same button pays 50 other3. After a restart, the claimed state read back for achieve104_1 is
    /// checked to be something other than 2.
    /// </summary>
    [Fact]
    public void AchievementIsEarnedAndClaimedFromLevel8()
    {
        EnterGame();
        for (int i = 0; i < 4; i++) P.getExp(1000000); // level 5: achieve104_1
        Click(Ui.UI_ACHIEVE_BTN_J);
        Click(Ui.ACHIEVE_TAB_ARR[1]); // the earned ones
        Click(Row<UI_AchieveItem>(r => r.achieveObj != null && r.achieveObj.baseData.type == 104).gameObject);
        Click(Ui.achieve_info_get_reward_btn); // below level 8
        Assert.Equal(0, Count("other3"));
        // Three more level grants bring the player from 5 to 8.
        for (int i = 0; i < 3; i++) P.getExp(1000000);
        Click(Ui.achieve_info_get_reward_btn);
        // The same button, clicked again at level 8, now pays.
        Assert.Equal(50, Count("other3"));
        Restart();
        EnterGame();
        Assert.NotEqual(2, P.achieveListObj.getAchieveCurInfoByType(104).getRewardType(new GameDataEditor.GDEAchieveRootData("achieve104_1")));
    }

    [Fact]
    public void DiaryPickupCountsForTheDiaryAchievement()
    {
        EnterGame();
        // Any loaded chapter scene can host the talk point made here.
        string map = GameHost.scenes.Keys.First(k => k.StartsWith("chapter_"));
        GameObject go = GameHost.Make(map, "diary", typeof(CircleCollider2D), typeof(M_Can_Talk));
        M_Can_Talk talk = go.GetComponent<M_Can_Talk>();
        // story_id 7 is the value the diary list must read back as the text 7.
        talk.talkType = m_can_talk_type.get_diary_book; talk.story_id = 7; talk.lifeCanShowOnceKey = "null";
        GameHost.Open(go);
        GameHost.Wait(0.1f);
        // SendMessage calls the trigger handler directly with the player's box, as an overlap in
        // play would.
        go.SendMessage("OnTriggerEnter2D", PlayerBox);
        Assert.Equal("7", SaveUtil.loadCdDiaryAbout()); // the diary list, not the pet list
        Assert.Equal("", SaveUtil.loadAchievePetAbout());
    }
}
