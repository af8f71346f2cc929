/*
 * Keeps the player's daily quests, science bonuses, two randomly stocked shops and a survivor
 * quest board, each loaded from saved text and written back through SaveUtil or ObscuredPrefs.
 * Quest progress comes in through check_one_quest_progress, which advances the matching
 * in-progress quest, re-sorts the lists with updateShowQuestList and saves, while
 * QuestObj.getQuestReward pays out and marks a quest claimed. Both shops draw their stock by
 * weighted random choice over config rows using cumulative weights, and then price each item in
 * gold or silver. ShopService saves its list as comma and pipe separated text, but TripShopService
 * keeps its list only in memory. Much of this code reads and writes global state on MyGameGolbal,
 * such as the player object and flags for unclaimed rewards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Daily quests: allQuestList is the source, and the other three lists are rebuilt from it by
/// updateShowQuestList, so they must not be edited on their own.
/// </summary>
public class QuestListObj
{
	// 所有任务
    public List<QuestObj> allQuestList = new List<QuestObj>();

    // 进行中任务
    public List<QuestObj> progressQuestList = new List<QuestObj>();

    // 已完成待领取任务
    public List<QuestObj> overQuestList = new List<QuestObj>();

    // 已领取
    public List<QuestObj> rewardQuestList = new List<QuestObj>();

    public List<int> allQuestGetStatusList = new List<int>();


    /// <summary>
    /// Loads straight from the save, so SaveUtil data must be readable before a player object
    /// creates this list.
    /// </summary>
    public QuestListObj()
    {
        refreshList();
    }

    /// <summary>
    /// Rebuilds allQuestList by pairing config rows quest_1, quest_2 and so on with the matching
    /// '|' entry of the saved string, each entry in the form progress_hasGet_paramVal. For example
    /// "3_0_0|5_1_0" gives quest_1 progress 3, unclaimed, and quest_2 progress 5, claimed. The
    /// saved string must hold at least one entry per config row, and int.Parse throws on
    /// non-numeric parts.
    /// </summary>
    public void refreshList()
    {
        allQuestList.Clear();
        
        string questAbout = SaveUtil.loadQuestAbout();
        string[] questAboutArr = questAbout.Split('|');

        // At most 30 quests are read; a row whose name is null counts as the end of the config.
        for (int i = 1; i <= 30; i++)
        {
            GameDataEditor.GDEQuestRootData questRootData = new GameDataEditor.GDEQuestRootData("quest_"+i);
            if(questRootData.name == null)
            {
                break;
            }
            string[] questAboutOneArr = questAboutArr[i-1].Split('_');
            QuestObj questObj = new QuestObj(questRootData, int.Parse(questAboutOneArr[0]), int.Parse(questAboutOneArr[1]), int.Parse(questAboutOneArr[2]));
            allQuestList.Add(questObj);
        }

        // Buckets are rebuilt at once, so the display lists never hold quests from before the
        // reload.
        updateShowQuestList();
    }

    /// <summary>
    /// Resets the daily quests once the stored refresh time is reached, then stores the next
    /// refresh time. When no time is stored yet, it only records the next time and leaves the
    /// quests as loaded.
    /// </summary>
    public void checkTimeToRefresh(DateTime serverTime)
    {
        string questRefreshTimeStr = SaveUtil.loadQuestRefreshTime();
        bool needRefresh = false;
        if (questRefreshTimeStr == string.Empty)
        {
            needRefresh = true;
        }
        else
        {
            System.DateTime nextRefreshTime = ClacUtil.strToTime(questRefreshTimeStr);
            // A non-negative result from ClacUtil.twoTimeSkipSecond, comparing the server time
            // converted to local with the stored time, is taken as the refresh moment having
            // passed.
            double skipSeconds = ClacUtil.twoTimeSkipSecond(ClacUtil.timeToLocal(serverTime), nextRefreshTime);
            if (skipSeconds >= 0)
            {
                needRefresh = true;
                // 刷新
                SaveUtil.clearQuestAbout();
                // The save is cleared first because refreshList rebuilds from whatever
                // SaveUtil.loadQuestAbout returns, and the rebuilt state is then saved at once.
                refreshList();
                SaveUtil.saveQuestAbout();
            }
        }
        if (needRefresh)
        {
            // Runs both on first use and after a reset; the next refresh time comes from
            // ClacUtil.getMorning5Time of the server time and is stored as text.
            DateTime morning5Time = ClacUtil.getMorning5Time(serverTime);
            SaveUtil.saveQuestRefreshTime(ClacUtil.timeToStr(morning5Time));
        }

    }

    /// <summary>
    /// Re-sorts every quest into its bucket and sets the global Quest_has_new_over_one flag only
    /// when at least one quest is finished but unclaimed. It must run after any change to isOver or
    /// hasGet, or the lists and flag go stale.
    /// </summary>
    public void updateShowQuestList()
    {
        progressQuestList.Clear();
        overQuestList.Clear();
        rewardQuestList.Clear();

        bool hasNewReward = false;
        for (int i = 0; i < allQuestList.Count; i++ )
        {
            QuestObj questObj = allQuestList[i];
            if (addObjToList(questObj))
            {
                hasNewReward = true;
            }
        }
        if(hasNewReward)
        {
            MyGameGolbal.Quest_has_new_over_one = true;
        }
        else
        {
            MyGameGolbal.Quest_has_new_over_one = false;
        }
    }

    /// <summary>
    /// Finished and unclaimed goes to rewardQuestList and returns true; unfinished and unclaimed
    /// goes to progressQuestList; hasGet 1 goes to overQuestList. A hasGet value other than 0 or 1
    /// puts the quest in no list.
    /// </summary>
    private bool addObjToList(QuestObj questObj)
    {
        if (((bool)questObj.isOver) && questObj.hasGet == 0)
        {
            rewardQuestList.Add(questObj);
            return true;
        }
        else if ((!((bool)questObj.isOver)) && questObj.hasGet == 0)
        {
            progressQuestList.Add(questObj);
        }
        else if(questObj.hasGet == 1)
        {
            overQuestList.Add(questObj);
        }

        return false;
    }

    /// <summary>
    /// Only in-progress quests are searched, so a finished or claimed quest of this type returns
    /// null; the first match wins.
    /// </summary>
    public QuestObj getQuestObjByType(int type)
    {
        for (int i = 0; i < progressQuestList.Count; i++)
        {
            if (progressQuestList[i].baseData.type == type)
            {
                return progressQuestList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Adds progress to the in-progress quest of a type and handles completion. It returns early
    /// when Build_Set.blood_level is 3, when the base city is not open, or when no in-progress
    /// quest of that type exists.
    /// </summary>
    public void check_one_quest_progress(int type, int num = 1, int paramVal = 0)
    {
        if (Build_Set.blood_level == 3)
            return;

        if (!MyGameGolbal.playerObj.isOpenBaseCity)
            return;
        var questObj = getQuestObjByType(type);
        if (questObj == null)
        {
            return;
        }

        // Type 1 quests do not count up by num; they finish only when paramVal matches the quest's
        // own paramVal, for example a call with paramVal 4 finishes a type 1 quest whose paramVal
        // is 4.
        if(type != 1)
        {
            questObj.curProgress += num;
        }
        if (questObj.checkHasOver(paramVal))
        {
            if(type == 1)
            {
                // For type 1, progress is raised by one only on completion, so the counter records
                // the finish.
                questObj.curProgress++;
            }

            // Moves the quest out of progressQuestList, so later calls of the same type no longer
            // find it.
            updateShowQuestList();
            MyGameGolbal.vGameingUIRoot.showAlertTxt("完成任务：" + questObj.baseData.name, 3);

            // Finishing any other quest also counts one step toward the type 13 and 14 quests
            // through the global player's quest list. Leaving those two types out stops them from
            // triggering each other in an endless loop.
            if(questObj.baseData.type != 13 && questObj.baseData.type != 14)
            {
                MyGameGolbal.playerObj.questListObj.check_one_quest_progress(13, 1, 0);
                MyGameGolbal.playerObj.questListObj.check_one_quest_progress(14, 1, 0);
            }
        }
        // Saves after every call that passes the early checks, even when nothing was finished.
        SaveUtil.saveQuestAbout();
    }
}

/// <summary>
/// One quest: its config row, saved progress, claim flag hasGet (0 unclaimed, 1 claimed) and
/// paramVal, which type 1 quests use as their target value.
/// </summary>
public class QuestObj
{
    public GameDataEditor.GDEQuestRootData baseData;
    public ObscuredString data_key;
    public int curProgress;
    public int hasGet;
    public int paramVal;
    public ObscuredBool isOver = false;

    public ObscuredInt type;
    public int targetChapterId;

    /// <summary>
    /// Builds the quest from loaded save values. Calling checkHasOver(0) at the end makes isOver
    /// reflect the loaded progress, because an argument of 0 always uses the progress test.
    /// </summary>
    public QuestObj(GameDataEditor.GDEQuestRootData data, int curProgress, int hasGet, int paramVal)
    {
        this.baseData = data;
        data_key = data.Key;
        this.curProgress = curProgress;
        this.hasGet = hasGet;
        // A type 1 quest with no stored target gets a random one. Random.Range with ints excludes
        // its upper bound, hence the +1; with the constant at 5 the target is 1 to 5.
        if (baseData.type == 1 && paramVal == 0)
        {
            // 随机要求去的章节
            this.paramVal = UnityEngine.Random.Range(1, Consts.const_cur_version_chapter_open_number + 1);
        }
        else
        {
            this.paramVal = paramVal;
        }

        checkHasOver(0);
    }

    /// <summary>
    /// True only for a finished, unclaimed quest, the same test that puts a quest in
    /// rewardQuestList.
    /// </summary>
    public bool canGetReward()
    {
        if (hasGet == 0 && (bool)isOver)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Pays each of the three reward slots whose count is nonzero, then marks the quest claimed and
    /// saves. The hasGet guard stops a second payout.
    /// </summary>
    public void getQuestReward()
    {
        if (hasGet == 1)
            return;
        if (this.baseData.reward_count_1 != 0)
        {
            CollectObj collect = new CollectObj(this.baseData.reward_1, this.baseData.reward_count_1);
            MyGameGolbal.playerObj.itemListObj.pickItem(collect, false, true, true, false);
        }
        if (this.baseData.reward_count_2 != 0)
        {
            CollectObj collect = new CollectObj(this.baseData.reward_2, this.baseData.reward_count_2);
            MyGameGolbal.playerObj.itemListObj.pickItem(collect, false, true, true, false);
        }
        if (this.baseData.reward_count_3 != 0)
        {
            CollectObj collect = new CollectObj(this.baseData.reward_3, this.baseData.reward_count_3);
            MyGameGolbal.playerObj.itemListObj.pickItem(collect, false, true, true, false);
        }
        hasGet = 1;
        SaveUtil.saveQuestAbout();
        MyGameGolbal.playerObj.questListObj.updateShowQuestList(); // 领取完刷新下列表，否则会一直显示在领取列表里
    }

    /// <summary>
    /// Sets isOver and returns it, and never sets it back to false, so a finished quest stays
    /// finished. For type 1 with a nonzero argument, only an argument equal to paramVal finishes
    /// it. Otherwise the quest finishes when curProgress reaches value1, for example when value1 is
    /// 5 and curProgress is 5.
    /// </summary>
    public bool checkHasOver(int paramVal_)
    {
        if (paramVal_ != 0 && baseData.type == 1)
        {
            if (paramVal == paramVal_)
            {
                isOver = true;
            }
        }
        else if (baseData.value1 <= curProgress)
        {
            isOver = true;
        }
        return isOver;
    }
}

/// <summary>
/// Science entries grouped by column under keys "col0", "col1" and so on, each a list of
/// ScienceObj. The constructor fills them from the save, adds their bonuses to the global player
/// and recomputes max levels.
/// </summary>
public class ScienceListObj
{
    public Dictionary<string, List<ScienceObj>> col_arr = new Dictionary<string, List<ScienceObj>>();

    public ObscuredFloat lowDotDamageRate = 0;

	// 构造函数
    public ScienceListObj()
    {
        // SaveUtil fills the dictionary passed in; the loops below expect its keys to be numbered
        // from col0 without gaps.
        SaveUtil.LoadPlayerScienceList(col_arr);
        // 刷新技能加成
        updateScienceSkill();

        reCheckAllMaxLevel();
    }

    // 已升级的所有次数
    public int getAllPointCount()
    {
        // Sums the levels of all entries above level 0; for example levels 2, 0 and 3 give 5.
        int count = 0;
        for (int i = 0; i < col_arr.Count; i++)
        {
            for (int j = 0; j < col_arr["col" + i].Count; j++)
            {
                ScienceObj scienceObj = col_arr["col" + i][j];
                if (scienceObj.curLevel > 0)
                {
                    count += scienceObj.curLevel;
                }
            }
        }
        return count;
    }

    // 检测最大等级是否达到
    public void reCheckAllMaxLevel()
    {
        // Walks column keys col0 up to colN-1, where N is the dictionary count, so a missing
        // number throws KeyNotFoundException.
        for (int i = 0; i < col_arr.Count; i++)
        {
            for (int j = 0; j < col_arr["col" + i].Count; j++)
            {
                col_arr["col" + i][j].reCheckMaxLevel();
            }
        }
    }

    /// <summary>
    /// Reads a fixed grid of 4 columns with 6 entries each, so the save must hold at least that
    /// many or an indexer throws. Bonuses are added with +=, so each call adds again on top of the
    /// player's current values.
    /// </summary>
    public void updateScienceSkill()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                ScienceObj scienceObj = col_arr["col" + i][j];
                addOneScienceSkill(scienceObj);
            }
        }
    }

    /// <summary>
    /// Only entries above level 0 with a type above 7 give a bonus, worth value1 times the level.
    /// For example value1 0.02 at level 3 adds 0.06 to the matching player field. Types 17, 18 and
    /// those above 24 add nothing here.
    /// </summary>
    private void addOneScienceSkill(ScienceObj scienceObj)
    {
        int curLevel = scienceObj.curLevel;
        GameDataEditor.GDEScienceRootData scienceRootData = scienceObj.baseData;
        if (curLevel > 0)
        {
            if (scienceRootData.type > 7)
            {
                // 技能科技
                if (scienceRootData.type == 8)
                {
                    MyGameGolbal.playerObj.curMoveSpeedUpRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 9)
                {
                    MyGameGolbal.playerObj.curDownDotDamage += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 10)
                {
                    MyGameGolbal.playerObj.curHealUpRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 11)
                {
                    MyGameGolbal.playerObj.curUpToLittleBossDamageRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 12)
                {
                    MyGameGolbal.playerObj.curUpToBigBossDamageRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 13)
                {
                    //  实验时间通用减少数
                    MyGameGolbal.playerObj.curDownScienceWorkTimeRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 14)
                {
                    //  实验耗材通用降低数
                    MyGameGolbal.playerObj.curDownScienceWorkCostRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 15)
                {
                    MyGameGolbal.playerObj.curDownBaseCityTimeRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 16)
                {
                    MyGameGolbal.playerObj.curDownBaseCityCostRate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 19)
                {
                    MyGameGolbal.playerObj.curDropItem_FoodWater_Rate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 20)
                {
                    MyGameGolbal.playerObj.curDropItem_hp_Rate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 21)
                {
                    MyGameGolbal.playerObj.curDropItem_material_Rate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 22)
                {
                    MyGameGolbal.playerObj.curDropItem_equip_Rate += scienceRootData.value1 * curLevel;
                }
                else if (scienceRootData.type == 23)
                {
                    MyGameGolbal.playerObj.curDropItem_weapon_Rate += scienceRootData.value1 * curLevel;
                }

                else if (scienceRootData.type == 24)
                {
                    MyGameGolbal.playerObj.curMagicRate += scienceRootData.value1 * curLevel;
                }
            }
        }
    }
}

/// <summary>
/// One science entry at a column and row, with its config row, current level and max level.
/// </summary>
public class ScienceObj
{
    public GameDataEditor.GDEScienceRootData baseData;
    public ObscuredString data_key;
    public ObscuredInt curLevel;
    public ObscuredInt maxLevel;

    // 坐标
    public ObscuredInt col;
    public ObscuredInt row;

    public UI_ScienceItem scienceItemJs;
    public GameDataEditor.GDEScienceCostRootData nextScienceCostRoot;

    /// <summary>
    /// The max level starts at the config value, and the next cost row is chosen by the starting
    /// level plus one; for example level 2 loads science_cost_3. That cost row is built only here.
    /// </summary>
    public ScienceObj(string key, int col, int row, int level)
    {
        this.baseData = new GameDataEditor.GDEScienceRootData(key);
        this.data_key = key;
        // 坐标
        this.col = col;
        this.row = row;

        this.curLevel = level;

        this.maxLevel = baseData.max_level;

        nextScienceCostRoot = new GameDataEditor.GDEScienceCostRootData("science_cost_" + (this.curLevel + 1));
    }

    /// <summary>
    /// Entries whose row is at or below the player's curUpLabLevel_row get the config max plus
    /// curUpLabLevel_lv; for example base 10 with lab level 2 gives 12. Other entries keep their
    /// current maxLevel and are not reset to base.
    /// </summary>
    public void reCheckMaxLevel()
    {
        if (MyGameGolbal.playerObj.curUpLabLevel_row >= this.row)
        {
			this.maxLevel = this.baseData.max_level + (int)MyGameGolbal.playerObj.curUpLabLevel_lv;
        }
    }
}

/// <summary>
/// One shop offer: item key, amount, price, price type, the CollectObj handed over on purchase, and
/// whether it was bought.
/// </summary>
public class ShopItemObj
{
    public ObscuredString keyStr; // 道具key
    public ObscuredInt count; // 数量
    public ObscuredInt price; // 价格
    public ObscuredInt priceType; // 价格类型 1 金币 2 银币
    public CollectObj collectObj; // 物品对象
    public ObscuredBool hasBuy; // 是否已购买

    public ShopItemObj(string itemKey, int count, int price, int priceType, bool hasBuy)
    {
        this.keyStr = itemKey;
        this.count = count;
        this.price = price;
        this.priceType = priceType;
        this.collectObj = new CollectObj(itemKey, count);
        this.hasBuy = hasBuy;
    }

    /// <summary>
    /// Buys an offer at most once. It returns false when the offer was already bought or useMoney
    /// fails, and in that case nothing changes. On success hasBuy changes only in memory, so the
    /// shop list must be saved to keep it.
    /// </summary>
    public bool buyThisItem()
    {
        if (hasBuy == false)
        {
            // 扣金币
            if (MyGameGolbal.playerObj.itemListObj.useMoney(price, priceType))
            {
                // 已购买
                hasBuy = true;
                
                MyGameGolbal.vGameingUIRoot.showAlertTxt("购买成功", 1f);
                // 加物品
                MyGameGolbal.playerObj.itemListObj.pickItem(collectObj, false, true, true);
                MyGameGolbal.vGameingUIRoot.updateShopMoneyCount();
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// The main shop. Its list is loaded from ObscuredPrefs on construction and replaced by
/// genNewShopList, which also saves it.
/// </summary>
public class ShopService
{
    public List<ShopItemObj> curShopList = new List<ShopItemObj>();

    public ObscuredInt shopItemCount = Consts.const_shop_item_count;

    // 构造
    public ShopService()
    {
        loadCurShopList();
    }

    /// <summary>
    /// Stores the local and server times as one "local|server" string, so readers of getRefreshTime
    /// must split on '|'.
    /// </summary>
    public void saveRefreshTime(DateTime overTime, DateTime overTimeServer)
    {
        string dateStr = ClacUtil.timeToStr(overTime);
        string dateStrServer = ClacUtil.timeToStr(overTimeServer);
        ObscuredPrefs.SetString(Consts.const_localstorge_key + "cur_shop_refresh_time", dateStr + "|" + dateStrServer);
    }

    public string getRefreshTime()
    {
        return ObscuredPrefs.GetString(Consts.const_localstorge_key + "cur_shop_refresh_time");
    }

    /// <summary>
    /// Parses entries of the form key,count,price,priceType,hasBuy separated by '|'. An empty
    /// string leaves the list empty. Entries are appended without clearing, so a second call
    /// duplicates them.
    /// </summary>
    public void loadCurShopList()
    {
        string curShopItemListStr = ObscuredPrefs.GetString(Consts.const_localstorge_key + "cur_shop_item_list");
        if (curShopItemListStr != string.Empty)
        {
            string[] curShopItemList = curShopItemListStr.Split('|');
            foreach (string itemStr in curShopItemList)
            {
                string[] thisItemArr = itemStr.Split(',');
                ShopItemObj newShopItem = new ShopItemObj(thisItemArr[0], int.Parse(thisItemArr[1]), int.Parse(thisItemArr[2]), int.Parse(thisItemArr[3]), bool.Parse(thisItemArr[4]));

                curShopList.Add(newShopItem);
            }
        }
    }

    public void saveCurShopList()
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < curShopList.Count; i++)
        {
            ShopItemObj shopItem = curShopList[i];
            sb.Append(shopItem.keyStr);
            sb.Append(",");
            sb.Append(shopItem.count);
            sb.Append(",");
            sb.Append(shopItem.price);
            sb.Append(",");
            sb.Append(shopItem.priceType);
            sb.Append(",");
            // bool.Parse on load expects this text to read True or False.
            sb.Append(shopItem.hasBuy.ToString());
            // No separator follows the last item, so Split on load gives no empty trailing entry.
            if(i != curShopList.Count - 1)
            {
                sb.Append("|");
            }
        }
        ObscuredPrefs.SetString(Consts.const_localstorge_key + "cur_shop_item_list", sb.ToString());
    }

    /// <summary>
    /// Replaces the stock with shopItemCount random items and saves. Config rows shop_set_1 to
    /// shop_set_30 are read until one has a null item_key_1, and at least one row must exist or the
    /// last-weight lookup fails.
    /// </summary>
    public void genNewShopList()
    {
        curShopList.Clear();

        List<GameDataEditor.GDEShopRootData> shopSetList = new List<GameDataEditor.GDEShopRootData>();
        for (int i = 1; i <= 30; i++)
        {
            GameDataEditor.GDEShopRootData shopSetData = new GameDataEditor.GDEShopRootData("shop_set_" + i);
            if (shopSetData.item_key_1 == null)
            {
                break;
            }
            shopSetList.Add(shopSetData);
        }

        // Cumulative weights: rates 10, 30 and 60 give 10, 40 and 100.
        float[] itemRateFloat = new float[shopSetList.Count];
        float itemRateCount = 0;
        for (int i = 0; i < shopSetList.Count; i++)
        {
            GameDataEditor.GDEShopRootData setData = shopSetList[i];
            itemRateCount += setData.item_rate;
            itemRateFloat[i] = itemRateCount;
        }

        float maxItemRate = itemRateFloat[shopSetList.Count - 1];

        int hasGoldPriceCount = 0; // 购买金币价格道具次数
        for (int i = 0; i < shopItemCount; i++)
        {
            // 道具总概率
            float fixedPrecent = UnityEngine.Random.Range(0, maxItemRate);
            GameDataEditor.GDEShopRootData shopSetData = null;
            for (int j = 0; j < itemRateFloat.Length; j++)
            {
                if (j == 0 && fixedPrecent <= itemRateFloat[0])
                {
                    shopSetData = shopSetList[0];
                }
                else if (j != 0 && fixedPrecent > itemRateFloat[j - 1] && fixedPrecent <= itemRateFloat[j])
                {
                    shopSetData = shopSetList[j];
                }
            }

            // Counts the nonzero item slots in the chosen row, then picks a slot number from 1 to
            // that count. This assumes the filled slots come first; with counts 5, 0 and 3 it
            // picks slot 1 or slot 2.
            int goodsCountCount = 0;
            if (shopSetData.count_1 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_2 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_3 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_4 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_5 != 0)
            {
                goodsCountCount++;
            }

            int curRandOne = UnityEngine.Random.Range(1,  goodsCountCount + 1);
            ShopItemObj shopItemObj = null;
            if (curRandOne == 1)
            {
                shopItemObj = getResultItem(shopSetData.item_key_1, shopSetData.count_1, shopSetData.gold_price_1, shopSetData.silver_price_1, shopSetData.gold_rate_1, hasGoldPriceCount);
            }
            else if (curRandOne == 2)
            {
                shopItemObj = getResultItem(shopSetData.item_key_2, shopSetData.count_2, shopSetData.gold_price_2, shopSetData.silver_price_2, shopSetData.gold_rate_2, hasGoldPriceCount);
            }
            else if (curRandOne == 3)
            {
                shopItemObj = getResultItem(shopSetData.item_key_3, shopSetData.count_3, shopSetData.gold_price_3, shopSetData.silver_price_3, shopSetData.gold_rate_3, hasGoldPriceCount);
            }
            else if (curRandOne == 4)
            {
                shopItemObj = getResultItem(shopSetData.item_key_4, shopSetData.count_4, shopSetData.gold_price_4, shopSetData.silver_price_4, shopSetData.gold_rate_4, hasGoldPriceCount);
            }
            else if (curRandOne == 5)
            {
                shopItemObj = getResultItem(shopSetData.item_key_5, shopSetData.count_5, shopSetData.gold_price_5, shopSetData.silver_price_5, shopSetData.gold_rate_5, hasGoldPriceCount);
            }

            // Gold-priced items are counted so getResultItem stops rolling gold once two have been
            // drawn.
            if ((int)shopItemObj.priceType == 1)
            {
                hasGoldPriceCount++;
            }
            curShopList.Add(shopItemObj);
        }
        saveCurShopList();
    }

    /// <summary>
    /// Chooses gold with a gold_rate percent chance while fewer than two gold items exist;
    /// Random.Range(0, 100) yields 0 to 99, so gold_rate 30 means 30%. Otherwise silver is used,
    /// unless silver_price is 0, which forces gold even past the limit of two. Keys equip and
    /// weapon are swapped for a random drop key with rarity argument 6, and equip2 and weapon2 use
    /// 7.
    /// </summary>
    private ShopItemObj getResultItem(string key, int count, int gold_price, int silver_price, int gold_rate, int hasGoldPriceCount)
    {
        int payType;
        if(hasGoldPriceCount < 2 && UnityEngine.Random.Range(0, 100) < gold_rate)
        {
            payType = 1;
        }
        else
        {
            if(silver_price == 0)
            {
                payType = 1;
            }
            else
            {
                payType = 2;
            }
        }

        int curPrice = 0;
        if (payType == 1)
        {
            curPrice = gold_price;
        }
        else
        {
            curPrice = silver_price;
        }

        if (key == "equip" || key == "weapon")
        {
            key = dropEqKey(key, 6);
        }
        else if (key == "equip2" || key == "weapon2")
        {
            key = dropEqKey(key, 7);
        }

        return new ShopItemObj(key, count, curPrice, payType, false);
    }

    /// <summary>
    /// Maps the type to an equipment or weapon drop key; any other type yields an empty string.
    /// </summary>
    private string dropEqKey(string type, int rarity)
    {
        string eqKey = string.Empty;
        if (type == "equip" || type == "equip2")
        {
            eqKey = DropUtil.dropOneEquip(rarity, false);
        }
        else if (type == "weapon" || type == "weapon2")
        {
            eqKey = DropUtil.dropOneWeapon(rarity, false);
        }
        return eqKey;
    }

}

/// <summary>
/// The trip shop: same algorithm as ShopService over trip_shop_set_ rows, but its list starts empty
/// and is neither loaded nor saved here.
/// </summary>
public class TripShopService
{
    public List<ShopItemObj> curTripShopList = new List<ShopItemObj>();

    public ObscuredInt tripShopItemCount = Consts.const_trip_shop_item_count;

    public TripShopService()
    {
    }

    /// <summary>
    /// Same weighted draw as ShopService.genNewShopList, including its need for at least one config
    /// row, but the result is not saved.
    /// </summary>
    public void genNewShopList()
    {
        curTripShopList.Clear();

        List<GameDataEditor.GDEShopRootData> shopSetList = new List<GameDataEditor.GDEShopRootData>();
        for (int i = 1; i <= 30; i++)
        {
            GameDataEditor.GDEShopRootData shopSetData = new GameDataEditor.GDEShopRootData("trip_shop_set_" + i);
            if (shopSetData.item_key_1 == null)
            {
                break;
            }
            shopSetList.Add(shopSetData);
        }

        float[] itemRateFloat = new float[shopSetList.Count];
        float itemRateCount = 0;
        for (int i = 0; i < shopSetList.Count; i++)
        {
            GameDataEditor.GDEShopRootData setData = shopSetList[i];
            itemRateCount += setData.item_rate;
            itemRateFloat[i] = itemRateCount;
        }

        float maxItemRate = itemRateFloat[shopSetList.Count - 1];

        int hasGoldPriceCount = 0; // 购买金币价格道具次数
        for (int i = 0; i < tripShopItemCount; i++)
        {
            // 道具总概率
            float fixedPrecent = UnityEngine.Random.Range(0, maxItemRate);
            GameDataEditor.GDEShopRootData shopSetData = null;
            for (int j = 0; j < itemRateFloat.Length; j++)
            {
                if (j == 0 && fixedPrecent <= itemRateFloat[0])
                {
                    shopSetData = shopSetList[0];
                }
                else if (j != 0 && fixedPrecent > itemRateFloat[j - 1] && fixedPrecent <= itemRateFloat[j])
                {
                    shopSetData = shopSetList[j];
                }
            }

            int goodsCountCount = 0;
            if (shopSetData.count_1 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_2 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_3 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_4 != 0)
            {
                goodsCountCount++;
            }
            if (shopSetData.count_5 != 0)
            {
                goodsCountCount++;
            }

            int curRandOne = UnityEngine.Random.Range(1, goodsCountCount + 1);
            ShopItemObj shopItemObj = null;
            if (curRandOne == 1)
            {
                shopItemObj = getResultItem(shopSetData.item_key_1, shopSetData.count_1, shopSetData.gold_price_1, shopSetData.silver_price_1, shopSetData.gold_rate_1, hasGoldPriceCount);
            }
            else if (curRandOne == 2)
            {
                shopItemObj = getResultItem(shopSetData.item_key_2, shopSetData.count_2, shopSetData.gold_price_2, shopSetData.silver_price_2, shopSetData.gold_rate_2, hasGoldPriceCount);
            }
            else if (curRandOne == 3)
            {
                shopItemObj = getResultItem(shopSetData.item_key_3, shopSetData.count_3, shopSetData.gold_price_3, shopSetData.silver_price_3, shopSetData.gold_rate_3, hasGoldPriceCount);
            }
            else if (curRandOne == 4)
            {
                shopItemObj = getResultItem(shopSetData.item_key_4, shopSetData.count_4, shopSetData.gold_price_4, shopSetData.silver_price_4, shopSetData.gold_rate_4, hasGoldPriceCount);
            }
            else if (curRandOne == 5)
            {
                shopItemObj = getResultItem(shopSetData.item_key_5, shopSetData.count_5, shopSetData.gold_price_5, shopSetData.silver_price_5, shopSetData.gold_rate_5, hasGoldPriceCount);
            }

            if ((int)shopItemObj.priceType == 1)
            {
                hasGoldPriceCount++;
            }
            curTripShopList.Add(shopItemObj);
        }
    }

    /// <summary>
    /// Same gold or silver choice and equipment key swap as ShopService.getResultItem.
    /// </summary>
    private ShopItemObj getResultItem(string key, int count, int gold_price, int silver_price, int gold_rate, int hasGoldPriceCount)
    {
        int payType;
        if (hasGoldPriceCount < 2 && UnityEngine.Random.Range(0, 100) < gold_rate)
        {
            payType = 1;
        }
        else
        {
            if (silver_price == 0)
            {
                payType = 1;
            }
            else
            {
                payType = 2;
            }
        }

        int curPrice = 0;
        if (payType == 1)
        {
            curPrice = gold_price;
        }
        else
        {
            curPrice = silver_price;
        }

        if (key == "equip" || key == "weapon")
        {
            key = dropEqKey(key, 6);
        }
        else if (key == "equip2" || key == "weapon2")
        {
            key = dropEqKey(key, 7);
        }

        return new ShopItemObj(key, count, curPrice, payType, false);
    }

    /// <summary>
    /// Same mapping as ShopService.dropEqKey.
    /// </summary>
    private string dropEqKey(string type, int rarity)
    {
        string eqKey = string.Empty;
        if (type == "equip" || type == "equip2")
        {
            eqKey = DropUtil.dropOneEquip(rarity, false);
        }
        else if (type == "weapon" || type == "weapon2")
        {
            eqKey = DropUtil.dropOneWeapon(rarity, false);
        }
        return eqKey;
    }
}

/// <summary>
/// Survivor quests, bucketed by doing_type: 1 to unuseQuestList, 2 to progressQuestList, 3 to
/// rewardQuestList and 4 to overQuestList; doing_type 0 goes in no list.
/// </summary>
public class SurviorQuestListObj
{

    public List<SurviorQuestObj> allSurviorQuestList = new List<SurviorQuestObj>();
    public List<SurviorQuestObj> progressQuestList = new List<SurviorQuestObj>();
    public List<SurviorQuestObj> unuseQuestList = new List<SurviorQuestObj>();
    public List<SurviorQuestObj> rewardQuestList = new List<SurviorQuestObj>();
    public List<SurviorQuestObj> overQuestList = new List<SurviorQuestObj>();

    /// <summary>
    /// The number of quests each genNewSurviorQuestList call creates.
    /// </summary>
    private readonly int refreshCount = 3;


    public SurviorQuestListObj()
    {
        refreshList();
    }

    /// <summary>
    /// Only quests with doing_type 2 are checked for running out of time.
    /// </summary>
    public void checkSurviorQuestOverTime()
    {
        for (int i = 0; i < allSurviorQuestList.Count; i++)
        {
            if (allSurviorQuestList[i].doing_type == 2)
                allSurviorQuestList[i].checkOverTime();
        }
    }


    /// <summary>
    /// Reads '|' separated entries of the form key,doing_type,third,fourth; an entry of "0" is
    /// skipped and an empty save loads nothing. Quests are appended without clearing
    /// allSurviorQuestList, so this is meant to run once, from the constructor.
    /// </summary>
    public void refreshList()
    {
        string wait_refresh_list = SaveUtil.loadSurviorQuestAbout();
        // doing_type   0 未解锁  1 未接受  2 进行中  3 已完成待领取 4 已领取

        if (wait_refresh_list == string.Empty)
        {
        }
        else
        {
            string[] questObjList = wait_refresh_list.Split('|');

            foreach (string questObjItem in questObjList)
            {
                if (questObjItem == "0")
                {
                    continue;
                }
                string[] questObjArr = questObjItem.Split(',');

                GameDataEditor.GDEQuestRootData questRootData = new GameDataEditor.GDEQuestRootData(questObjArr[0]);
                SurviorQuestObj questObj = new SurviorQuestObj(questRootData, int.Parse(questObjArr[1]), questObjArr[2], questObjArr[3]);
                allSurviorQuestList.Add(questObj);
            }
        }
        updateShowSurviorQuestList();
    }

    /// <summary>
    /// Drops every quest with doing_type 1 and keeps all other states, then adds refreshCount new
    /// quests with doing_type 1.
    /// </summary>
    public void genNewSurviorQuestList(bool isFirst = false)
    {
        for (int i = 0; i < allSurviorQuestList.Count; i++)
        {
            SurviorQuestObj questObj = allSurviorQuestList[i];
            // 正在进行中的保留
            if (questObj.doing_type == 1)
            {
                allSurviorQuestList.Remove(questObj);
                // Steps back after Remove so the item that slid into this index is not skipped.
                i--;
            }
        }
        // 清空未执行任务列表
        unuseQuestList.Clear();

        List<GameDataEditor.GDEQuestRootData> surviorQuestDataList = new List<GameDataEditor.GDEQuestRootData>();
        for (int i = 1; i <= 20; i++)
        {
            GameDataEditor.GDEQuestRootData surviorQuestData = new GameDataEditor.GDEQuestRootData("survior_quest_" + i);
            if (surviorQuestData.name == null)
            {
                break;
            }
            surviorQuestDataList.Add(surviorQuestData);
        }

        float[] surviorQuestRateFloat = new float[surviorQuestDataList.Count];
        float surviorQuestRateCount = 0;
        for (int i = 0; i < surviorQuestDataList.Count; i++)
        {
            GameDataEditor.GDEQuestRootData questRootData = surviorQuestDataList[i];
            // Each row's type field serves as its draw weight; for example types 2, 1 and 3 give
            // cumulative weights 2, 3 and 6.
            surviorQuestRateCount += questRootData.type;
            surviorQuestRateFloat[i] = surviorQuestRateCount;
        }

        // At least one config row must exist, and at least refreshCount rows need a positive
        // weight, or the redraw loop below never ends.
        float maxSurviorQuestRate = surviorQuestRateFloat[surviorQuestDataList.Count - 1];

        // 生成三个任务
        for (int i = 0; i < refreshCount; i++)
        {
            // 道具总概率
            float fixedPrecent = UnityEngine.Random.Range(0, maxSurviorQuestRate);
            GameDataEditor.GDEQuestRootData questRootData = null;
            for (int j = 0; j < surviorQuestRateFloat.Length; j++)
            {
                if (j == 0 && fixedPrecent <= surviorQuestRateFloat[0])
                {
                    questRootData = surviorQuestDataList[0];
                }
                else if (j != 0 && fixedPrecent > surviorQuestRateFloat[j - 1] && fixedPrecent <= surviorQuestRateFloat[j])
                {
                    questRootData = surviorQuestDataList[j];
                }
            }
            // Duplicates are checked only against this round's picks in unuseQuestList, which was
            // just cleared, not against quests kept from before.
            bool exitValuse = false;
            for (int j = 0; j < unuseQuestList.Count; j++)
            {
                if (unuseQuestList[j].data_key == questRootData.Key)
                {
                    exitValuse = true;
                    break;
                }
            }
            if (exitValuse)
            {
                // 已存在，重新随机
                i--;
            }
            else
            {
                // 新建任务
                SurviorQuestObj questObj = new SurviorQuestObj(questRootData, 1, "0", "0");
                allSurviorQuestList.Add(questObj);
                unuseQuestList.Add(questObj);
            }
        }

        // When isFirst is true the list is not saved here.
        if (!isFirst)
        {
            // 存储列表
            SaveUtil.saveSurviorQuestAbout();
        }
    }

    /// <summary>
    /// Rebuilds all four buckets and sets Survior_Quest_has_new_over_one only when some quest has
    /// doing_type 3.
    /// </summary>
    public void updateShowSurviorQuestList()
    {
        progressQuestList.Clear();
        unuseQuestList.Clear();
        rewardQuestList.Clear();
        overQuestList.Clear();

        bool hasReward = false;
        for (int i = 0; i < allSurviorQuestList.Count; i++)
        {
            SurviorQuestObj questObj = allSurviorQuestList[i];
            if (addObjToList(questObj))
            {
                hasReward = true;
            }
        }

        if (hasReward)
        {
            MyGameGolbal.Survior_Quest_has_new_over_one = true;
        }
        else
        {
            MyGameGolbal.Survior_Quest_has_new_over_one = false;
        }
    }

    /// <summary>
    /// Returns true only for doing_type 3, the state that waits for a reward to be claimed.
    /// </summary>
    private bool addObjToList(SurviorQuestObj surviorQuestObj)
    {
        // 未激活
        if (surviorQuestObj.doing_type == 1)
        {
            unuseQuestList.Add(surviorQuestObj);
            return false;
        }
        else if (surviorQuestObj.doing_type == 2)
        {
            progressQuestList.Add(surviorQuestObj);
            return false;
        }
        else if (surviorQuestObj.doing_type == 3)
        {
            rewardQuestList.Add(surviorQuestObj);
            return true;
        }
        else if (surviorQuestObj.doing_type == 4)
        {
            overQuestList.Add(surviorQuestObj);
            return false;
        }

        return false;
    }
}
