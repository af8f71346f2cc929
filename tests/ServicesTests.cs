// The services the player reaches in the shelter and the camp, driven the
// way Unity would: a talk point (M_Can_Talk) in the loaded map, the player walking in, the talk button.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ServicesTests : GameTest
{
    [Fact]
    public void ShopSellsOnceForSilverKeepsThatAndRefreshesWhenItsTimeIsUp()
    {
        // Map 999 is the shelter, and its shop is reached through a talk point there.
        EnterMap(999);
        Talk(m_can_talk_type.system_use, System_Name_All.shop);
        Assert.True(Ui.uiShopMain.activeSelf);
        // priceType 2 marks a silver-priced row, as the silverCount checks show.
        UI_ShopItem row = Object.FindObjectsOfType<UI_ShopItem>().First(r => r.shopItemObj.priceType == 2);
        string key = row.shopItemObj.keyStr;
        int had = Bag.getItemCount(key);
        // The purse is five short of the price, and the refusal must leave silver, stock and the
        // bought flag as they were.
        Give("other3", row.shopItemObj.price - 5);
        UIEventListener.Click(row.buyBtn); // 5 short: refused, nothing changes
        Assert.Equal(row.shopItemObj.price - 5, (int)Bag.silverCount);
        Assert.Equal(had, Bag.getItemCount(key));
        Assert.False(row.shopItemObj.hasBuy);
        Assert.NotEqual("购买成功", Alert);
        // This tops silver up to exactly 1000, since (price - 5) + (1005 - price) = 1000, so 1000
        // - price is left after one purchase.
        Give("other3", 1005 - row.shopItemObj.price);
        UIEventListener.Click(row.buyBtn);
        UIEventListener.Click(row.buyBtn); // the second tap is refused: bought already
        Assert.Equal(1000 - row.shopItemObj.price, (int)Bag.silverCount);
        // Only one purchase went through, so the item count rose by one row's count.
        Assert.Equal(had + row.shopItemObj.count, Bag.getItemCount(key));

        Restart();
        EnterGame();
        // After a restart, the bought flag of that row is loaded back with the list.
        Assert.Contains(MyGameGolbal.sysObj.shopService.curShopList, s => s.keyStr == key && s.hasBuy);
        // the refresh time passed: the next check (Update, every 0.5 s) makes a new list
        MyGameGolbal.sysObj.shopService.saveRefreshTime(DateTime.Now.AddSeconds(-1), DateTime.Now.AddSeconds(-1));
        Restart();
        EnterGame();
        Assert.NotEmpty(MyGameGolbal.sysObj.shopService.curShopList);
        // A new list is made once the refresh time is past, and none of its rows carry the bought
        // flag.
        Assert.DoesNotContain(MyGameGolbal.sysObj.shopService.curShopList, s => s.hasBuy);
    }

    [Fact]
    public void StoneBenchSlotChoosesTheGemItsListPreselects()
    {
        EnterMap(999);
        Give("stone1_0_1", 1);
        Talk(m_can_talk_type.system_use, System_Name_All.stone_level_up);
        Assert.True(Ui.stone_level_up_Main.activeSelf);
        Click(Ui.stone_level_up_rarity_arr[0].gameObject, 0.1f); // the empty first slot opens the gem list
        Assert.True(Ui.stoneListMain.activeSelf);
        // Opened from an empty slot, the list button reads as a choose button.
        Assert.Equal("选择", Ui.stoneBtnTxt.text);
        Click(Ui.stoneBtn, 0.1f);
        // Choosing fills slot 0 with the gem's name and icon and closes the list.
        Assert.Equal("攻击配件", Ui.stone_level_up_name_arr[0].text);
        Assert.True(Ui.stone_level_up_icon_arr[0].gameObject.activeSelf);
        Assert.False(Ui.stoneListMain.activeSelf);
    }

    [Fact]
    public void DailyLettersCycleTheSecondWeekAndMailGivesItsReward()
    {
        // day 21 of the letters: the second week's last template (mail_reward_14: hp1 x3, other3 x100)
        EnterMap(999, () =>
        {
            // The quest system is opened and the last letter time is set a day back at day 21, so
            // talking to the quest point sends that day's mails.
            SaveUtil.SetOneSysIsOpen(System_Name_All.quest, 1);
            SaveUtil.saveEveryDayMailRewardTime(DateTime.Now.AddDays(-1), 21);
        });
        Talk(m_can_talk_type.system_use, System_Name_All.quest);
        // Each mail is a '#' string whose fields 2 and 3 hold the item key and count, and these
        // are checked for the first two mails.
        Assert.Equal(new[] { "hp1#3", "other3#100" }, SaveUtil.loadAllMail().Take(2).Select(m => string.Join("#", m.Split('#').Skip(2).Take(2))));
        UIEventListener.Click(Ui.quest_close_btn);
        GameHost.Wait(0.5f);
        // Closing the quest panel moves the saved day counter from 21 to 22.
        Assert.EndsWith("|22", SaveUtil.loadEveryDayMailRewardTime());

        Talk(m_can_talk_type.system_use, System_Name_All.mail);
        Assert.True(Ui.uiMailMain.activeSelf);
        UI_MailItem first = Object.FindObjectsOfType<UI_MailItem>().First(m => m.idx == 0);
        // Taking the first mail's reward adds hp1 x3 and removes that mail, leaving two mails both
        // saved and shown.
        UIEventListener.Click(first.getRewardBtn.gameObject);
        Assert.Equal(3, Bag.getItemCount("hp1"));
        Assert.Equal(2, SaveUtil.loadAllMail().Length);
        Assert.Equal(2, Object.FindObjectsOfType<UI_MailItem>().Length);
    }

    [Fact]
    public void DiaryFoundOnTheWayIsReadPageByPage()
    {
        EnterGame();
        // The diary system is opened and the game restarted, so the flag is loaded at entry.
        SaveUtil.SetOneSysIsOpen(System_Name_All.diary, 1); // the diary that story 21 gave
        RestartAndEnter();
        // The talk point carries story 101 and a once-only key, and walking in unlocks diary 101.
        Talk(m_can_talk_type.get_diary_book, System_Name_All.diary, false, t => { t.story_id = 101; t.lifeCanShowOnceKey = "diary_101"; });
        Assert.Equal("101", SaveUtil.getUnlockDiary());
        Assert.True(UIEventListener.Click(Ui.btnDiary));
        Assert.True(Ui.uiDiaryMain.activeSelf);
        Assert.Equal("9-1", Ui.diary_papes_txt.text);
        string page1 = Ui.diary_txt.text;
        // The next button changes both the page label and the text.
        UIEventListener.Click(Ui.diaryNextBtn);
        Assert.Equal("9-2", Ui.diary_papes_txt.text);
        Assert.NotEqual(page1, Ui.diary_txt.text);
    }

    [Fact]
    public void ShelterRaidSendsItsRaiders()
    {
        // The raid deadline is an hour away and the last field, the count of rewards waiting, is
        // 0.
        EnterMap(999, () => SaveUtil.saveMonsterWaveInfo(DateTime.Now.AddHours(1), DateTime.Now.AddHours(1), 4, 0));
        GameHost.Wait(1f); // an hour of the raid is left
        Assert.True(MyGameGolbal.map_999_monster_wave.is_battle_ing);
        // Raiders are the monsters that have a shelter wave target, and every one of them must be
        // a normal or worker prefab.
        V_Monster[] raiders = Object.FindObjectsOfType<V_Monster>().Where(m => m.waveTargetFor999 != null).ToArray();
        Assert.NotEmpty(raiders);
        Assert.All(raiders, m => Assert.Contains(m.prefab_Name.ToString(), new[] { "normal", "worker" }));
        Map_999_monster_wave wave = MyGameGolbal.map_999_monster_wave;
        // With both deadlines in the past, the next check ends the battle even though raiders are
        // alive, and it counts as one defended raid.
        wave.nextWaveTime = wave.nextWaveTimeServer = DateTime.Now.AddSeconds(-1); // the hour runs out, the raiders still up
        GameHost.Wait(1f);
        Assert.False(wave.is_battle_ing);
        Assert.Equal(1, (int)wave.canGetRewardCount);
    }

    [Fact]
    public void MonsterWaveRewardIsTakenOnce()
    {
        // Here two rewards are waiting, which the tip shows.
        EnterMap(999, () => SaveUtil.saveMonsterWaveInfo(DateTime.Now.AddHours(3), DateTime.Now.AddHours(3), 4, 2));
        Talk(m_can_talk_type.system_use, System_Name_All.monster_wave);
        Assert.True(Ui.uiMonsterWaveMain.activeSelf);
        Assert.Equal("抵御入侵次数: 2", Ui.monsterWaveCanGetRewardTip.text);
        // Exp is combined with level times 100000, so a level-up during the reward still compares
        // as a gain.
        int exp = (int)MyGameGolbal.playerObj.curExp + (int)MyGameGolbal.playerObj.curLevel * 100000;
        UIEventListener.Click(Ui.monsterWaveRewardBtn);
        GameHost.Wait(1f);
        Assert.True(Ui.uiRushChapterResultMain.activeSelf);
        Assert.Contains("消灭丧尸 x8", Ui.uiRushChapterResultLabel.text);
        Assert.True((int)MyGameGolbal.playerObj.curExp + (int)MyGameGolbal.playerObj.curLevel * 100000 > exp);
        // The saved count of waiting rewards drops to 0, so a second tap finds nothing to take.
        Assert.EndsWith("|0", SaveUtil.getMonsterWaveInfo());
        UIEventListener.Click(Ui.monsterWaveRewardBtn);
        Assert.Equal("暂未抵御过丧尸潮", Err);
    }

    [Fact]
    public void RankListsTheShelterLevelsAndShowsAnotherPlayersShelter()
    {
        // another player on the server: his shelter as updateMyData uploads it
        // (name|shelter lv|lv|achieve|diff,chapter|science|guide id|abyss floor|survivors)
        var server = new PlayFab.PlayFabClientAPI.ServerState();
        var bob = new PlayFab.PlayFabClientAPI.ServerPlayer { PlayFabId = "B0B", DisplayName = "Bob" };
        bob.Statistics[Build_Set.cur_package_rank_key] = 5;
        // Of these fields, shelter level 5, abyss floor 12 and survivors 9 appear on the labels
        // checked after the view button is tapped.
        bob.PublisherData["base_info"] = new PlayFab.ClientModels.UserDataRecord { Value = "Bob|5|20|70|2,5|4|0|12|9", Permission = PlayFab.ClientModels.UserDataPermission.Public };
        server.Players.Add(bob);
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(PlayerPrefs.filePath));
        // The server state is written beside the PlayerPrefs file before the map is entered, so it
        // is already in place when the rank panel opens.
        System.IO.File.WriteAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(PlayerPrefs.filePath), "playfab_server.json"), PlayFab.Json.JsonWrapper.SerializeObject(server));

        EnterMap(999);
        Talk(m_can_talk_type.system_use, System_Name_All.rank);
        Assert.True(Ui.uiRankMain.activeSelf);
        UI_RankItem row = Object.FindObjectsOfType<UI_RankItem>().Single(r => r.name_txt.text == "Bob的避难所");
        // Bob is the only player on the server, so he is rank 1.
        Assert.Equal("1", row.rank_txt.text);
        UIEventListener.Click(row.viewBtn.gameObject);
        GameHost.Wait(0.2f);
        Assert.True(Ui.baseCityInfoMain.activeSelf);
        Assert.Equal("避难所等级: 5", Ui.baseCityInfoLevelLabel.text);
        Assert.Equal("幸存者数量: 9", Ui.baseCityInfoSurvivorCountLabel.text);
        Assert.Equal("无尽深渊层级: 12", Ui.baseCityInfoLiveTimeLabel.text);
    }

    [Fact]
    public void PauseSettingsAreKeptAndTheLanguageIsSavedButNotBuilt()
    {
        EnterGame();
        // Opening pause stops time with a timeScale of 0, and closing it sets timeScale back to 1.
        Assert.True(GameHost.Click("UI_PAUSE"));
        Assert.True(Ui.uiPauseMain.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        UIEventListener.Click(Ui.uiPauseMusicCloseBtn);
        // The language button steps from Chinese to English to German and back to Chinese, and
        // only the switch back to Chinese gives no not-built alert.
        UIEventListener.Click(Ui.uiPauseLangBtn); // 中文 -> 英文
        Assert.Equal("已切换至英文版（未实装）", Alert);
        Assert.True(Ui.uiPauseLangVal2.activeSelf);
        UIEventListener.Click(Ui.uiPauseHelpBtn);
        Assert.True(Ui.uiPauseHelpBg.activeSelf);
        UIEventListener.Click(Ui.uiPauseCloseBtn);
        Assert.False(Ui.uiPauseMain.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // The choice is saved, but the running language stays CN.
        Assert.Equal(LANGUAGE_CHOOSE.CN, Build_Set.cur_language);

        Restart();
        EnterGame();
        Assert.False(Ui.isOpenMusic);
        // curLangSet 2 is the English choice kept from before the restart.
        Assert.Equal(2, Ui.curLangSet);
        Assert.True(Ui.uiPauseLangVal2.activeSelf);
        Assert.Equal(LANGUAGE_CHOOSE.CN, Build_Set.cur_language); // not built: the game stays Chinese
        Assert.Equal("绷带", LangUtil.getTrue(new GameDataEditor.GDEItemRootData("hp1"), 1));
        Assert.Equal("购买成功", LangUtil.getStr("购买成功"));
        Assert.True(GameHost.Click("UI_PAUSE"));
        UIEventListener.Click(Ui.uiPauseLangBtn); // 英文 -> 德文
        Assert.Equal("已切换至德文版（未实装）", Alert);
        UIEventListener.Click(Ui.uiPauseLangBtn); // 德文 -> 中文
        Assert.Equal("已切换至中文版", Alert);
        Assert.Equal(LANGUAGE_CHOOSE.CN, Build_Set.cur_language);

        Restart();
        // Setting the build language before entry is what makes the title and the game both load
        // the English words.
        Build_Set.cur_language = LANGUAGE_CHOOSE.EN; // a build made in English: the title and the game both load the words
        EnterGame();
        Assert.Equal("Package", LangUtil.getStr("背包"));
        // A word with no English entry falls back to its Chinese text.
        Assert.Equal("大运动量", LangUtil.getStr("大运动量")); // no English entry: the Chinese text
    }

    [Fact]
    public void StatsPanelShowsOneValueForEachStat()
    {
        EnterGame();
        UIEventListener.Click(Ui.playerInfoOpenBtn);
        Assert.True(Ui.playerInfoMain.activeSelf);
        // Each title line must have a matching value line.
        Assert.Equal(Ui.playerInfoLabel_title.text.Split('\n').Length, Ui.playerInfoLabel_val.text.Split('\n').Length);
        // At least one of the values is a percentage.
        Assert.Contains("%", Ui.playerInfoLabel_val.text);
    }

    [Fact]
    public void CampSleepRestoresHealthAndThePiggyBankPaysOut()
    {
        EnterMap(998);
        // Health is set to 20 so the sleep's gain can be measured as a rise from 20 to 70.
        MyGameGolbal.cur_player_heal = 20;
        Talk(m_can_talk_type.system_use, System_Name_All.sleep);
        UIEventListener.Click(Ui.twiceOkBtn);
        GameHost.Wait(0.2f);
        Assert.Equal(70, (int)MyGameGolbal.cur_player_heal);
        Assert.NotEqual(string.Empty, SaveUtil.loadSleepTime());

        GameHost.Wait(0.5f);
        Talk(m_can_talk_type.system_use, System_Name_All.piggy_bag);
        UIEventListener.Click(Ui.twiceOkBtn);
        GameHost.Wait(0.2f);
        Assert.Equal(280, (int)Bag.silverCount); // the first opening is free: 280 coins
        // The piggy bank saves its opening time just as sleep saved its own.
        Assert.NotEqual(string.Empty, SaveUtil.loadPiggyTime());
    }
}
