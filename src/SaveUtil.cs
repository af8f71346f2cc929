/*
 * Stores the player's progress as strings and ints in ObscuredPrefs. Every key passes through
 * getStr/setStr/getInt/setInt, which add the Consts.const_localstorge_key prefix. Most values are
 * flattened into delimited text: '|' between records, then ',', '*', '_' or '#' inside a record.
 * Each save method writes the exact layout that its load counterpart or its caller splits. Save
 * methods read live state from MyGameGolbal (playerObj, sysObj, vGameingUIRoot), so that state has
 * to exist before they run. A never-written string comes back empty, and each reader picks its own
 * default for that case: null, an empty list, a sentinel or a full record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 本地存档 所有存取都在这里
/// Every value is kept in ObscuredPrefs under Consts.const_localstorge_key + a key, in the form
/// its reader parses. Lists are '|' separated; an unset string reads as string.Empty.
/// </summary>
public static class SaveUtil
{
    /// <summary>
    /// Methods pass relative key names and the prefix is added here, so any two methods that use
    /// the same literal share one stored value.
    /// </summary>
    private static string getStr(string key)
    {
        return ObscuredPrefs.GetString(Consts.const_localstorge_key + key);
    }

    private static void setStr(string key, string value)
    {
        ObscuredPrefs.SetString(Consts.const_localstorge_key + key, value);
    }

    /// <summary>
    /// defaultValue is what ObscuredPrefs returns when the key was never set, so the callers below
    /// use it as the value for a brand-new player.
    /// </summary>
    private static int getInt(string key, int defaultValue)
    {
        return ObscuredPrefs.GetInt(Consts.const_localstorge_key + key, defaultValue);
    }

    private static void setInt(string key, int value)
    {
        ObscuredPrefs.SetInt(Consts.const_localstorge_key + key, value);
    }

    // "local|server" 两个时间
    private static string twoTimeToStr(DateTime local, DateTime server)
    {
        // The result holds one '|' between two formatted times, local first, so after a split
        // index 0 is the local time and index 1 the server time.
        return ClacUtil.timeToStr(local) + "|" + ClacUtil.timeToStr(server);
    }

    // 把一个值加进 '|' 列表 已有则不加 返回是否新加
    private static bool addToList(string key, string value)
    {
        // Membership is an exact whole-entry match on the split list, so "b" does not match a
        // stored "bb". For example, stored "a|b" with value "b" returns false and writes nothing,
        // while value "c" stores "a|b|c" and returns true.
        string old = getStr(key);
        if (old != string.Empty && Array.IndexOf(old.Split('|'), value) >= 0)
        {
            return false;
        }
        // An empty list stores the value alone, so the string never starts with a '|' separator.
        setStr(key, old == string.Empty ? value : old + "|" + value);
        return true;
    }

    #region 玩家基础数值
    public static int getPlayerLevel()
    {
        // A new player starts at level 1.
        return getInt("Player_cur_level", 1);
    }

    public static void savePlayerLevel()
    {
        // Like the other save methods that read MyGameGolbal.playerObj, this needs the player
        // object to be set when it is called.
        setInt("Player_cur_level", MyGameGolbal.playerObj.curLevel);
    }

    public static int getPlayerHp()
    {
        // 0 is read as full hp by readLocalData.
        return getInt("Player_cur_hp", 0);
    }

    public static void savePlayerHp()
    {
        setInt("Player_cur_hp", MyGameGolbal.playerObj.curHp);
    }

    public static int getPlayerFood()
    {
        // Defaulting to the maximum means a player with no save starts with full food; water below
        // works the same way.
        return getInt("Player_cur_food", Consts.const_player_food_max);
    }

    public static void savePlayerFood()
    {
        setInt("Player_cur_food", MyGameGolbal.playerObj.curFood);
    }

    public static int getPlayerWater()
    {
        return getInt("Player_cur_water", Consts.const_player_water_max);
    }

    public static void savePlayerWater()
    {
        setInt("Player_cur_water", MyGameGolbal.playerObj.curWater);
    }

    // hp 饱食 水 一起存
    public static void savePlayerVal()
    {
        // The three values go to three separate keys, so each can be loaded alone; there is no
        // combined record.
        savePlayerHp();
        savePlayerFood();
        savePlayerWater();
    }

    public static int getPlayerEquipGroupIdx()
    {
        // Defaults to group 1. loadEquipList and loadWeaponList use the live curUseEquipGroupIdx,
        // not this stored value, to pick their keys.
        return getInt("Player_equip_group_idx", 1);
    }

    public static void savePlayerEquipGroupIdx()
    {
        setInt("Player_equip_group_idx", MyGameGolbal.playerObj.curUseEquipGroupIdx);
    }

    /// <summary>
    /// "NULL" means no name yet, as the rename check reads it.
    /// </summary>
    public static string getPlayerName()
    {
        string name = getStr("Player_name");
        return name == string.Empty ? "NULL" : name;
    }

    public static void saveName()
    {
        string name = MyGameGolbal.playerObj.playerName;
        // A null or empty name is written as the literal "NULL", so the stored string is never
        // empty once saved and getPlayerName returns the same sentinel either way.
        setStr("Player_name", string.IsNullOrEmpty(name) ? "NULL" : name);
    }

    // 名字已上报服务器
    public static void reportNameSuccSave()
    {
        setInt("Player_name_report", 1);
    }

    public static int getPlayerHeal()
    {
        // A player with no save starts at the maximum heal count.
        return getInt("Player_heal", Consts.const_player_max_heal);
    }

    public static void savePlayerHeal()
    {
        setInt("Player_heal", MyGameGolbal.cur_player_heal);
    }

    // "local|server"
    public static string getPlayerHealTime()
    {
        // Returns the raw "local|server" text, or an empty string when no time was saved; the
        // caller splits it.
        return getStr("Player_heal_time");
    }

    public static void savePlayerHealTime(DateTime local, DateTime server)
    {
        setStr("Player_heal_time", twoTimeToStr(local, server));
    }
    #endregion

    #region 进度
    /// <summary>
    /// difficulty|map|areaName|savePoint|chapter|difficultyProgress|deepHoleProgress, or empty.
    /// </summary>
    public static string getDifMapAreaProcesId()
    {
        return getStr("Player_dif_map_area_proces");
    }

    public static void saveDifMapAreaProcesId()
    {
        // The seven fields are appended in the order the summary gives, and a reader depends on
        // that position. The area goes in as the enum member name (for example "area2") rather
        // than its number.
        PlayerObj p = MyGameGolbal.playerObj;
        StringBuilder sb = new StringBuilder();
        sb.Append(p.getCurDifficult()).Append('|');
        sb.Append(p.getCurMapId()).Append('|');
        sb.Append(p.getCurAreaId().ToString()).Append('|');
        sb.Append(p.getCurAreaSavePointId()).Append('|');
        sb.Append(p.getChapterProcessId(0)).Append('|');
        sb.Append(p.getCurDifficultProcessId()).Append('|');
        sb.Append(p.getCurDeepHole1000ProcessId());
        setStr("Player_dif_map_area_proces", sb.ToString());
    }

    // 上一次章节进度 diff|map|areaName|savePoint  没有时为 null
    public static string[] loadLastChapterProgress()
    {
        string info = getStr("Player_last_chapter_progress");
        // Returns null rather than an empty array, so callers have to null-check before indexing
        // the four fields.
        if (info == string.Empty)
        {
            return null;
        }
        return info.Split('|');
    }

    public static void saveLastChapterProgress(int diff, int mapId, Player_in_area_id areaId, int savePointId)
    {
        // Same first four fields and order as saveDifMapAreaProcesId, with the area again stored
        // by its enum name.
        setStr("Player_last_chapter_progress", diff + "|" + mapId + "|" + areaId.ToString() + "|" + savePointId);
    }

    public static void clearLastChapterProgress()
    {
        // Writing an empty string makes loadLastChapterProgress return null afterwards.
        setStr("Player_last_chapter_progress", string.Empty);
    }
    #endregion

    #region 系统开启 is_open_sys_set = name,level|name,level
    public static int GetOneSysLevel(System_Name_All sys)
    {
        // Example: stored "baseCity,1|make,2" and sys make gives 2; a system with no entry, or no
        // stored data at all, gives 0.
        string info = getStr("is_open_sys_set");
        if (info == string.Empty)
        {
            return 0;
        }
        string name = sys.ToString();
        string[] arr = info.Split('|');
        for (int i = 0; i < arr.Length; i++)
        {
            string[] one = arr[i].Split(',');
            // Entries that do not split into exactly two parts are skipped, and the first matching
            // entry wins. A non-numeric level makes int.Parse throw to the caller.
            if (one.Length == 2 && one[0] == name)
            {
                return int.Parse(one[1]);
            }
        }
        return 0;
    }

    // 等级0为未开启
    public static bool GetOneSysIsOpen(System_Name_All sys)
    {
        // A level of 0, a missing entry and a negative level all count as closed.
        return GetOneSysLevel(sys) > 0;
    }

    /// <summary>
    /// Every entry whose name matches is rewritten in place, keeping the list order; otherwise one
    /// entry is appended. Example: "baseCity,1" with make set to 1 becomes "baseCity,1|make,1".
    /// Setting level 0 keeps an entry that GetOneSysIsOpen reads as closed.
    /// </summary>
    public static void SetOneSysIsOpen(System_Name_All sys, int level)
    {
        string name = sys.ToString();
        string info = getStr("is_open_sys_set");
        List<string> list = new List<string>();
        bool isHas = false;
        if (info != string.Empty)
        {
            list.AddRange(info.Split('|'));
        }
        for (int i = 0; i < list.Count; i++)
        {
            // Matching uses only the text before the first comma, while GetOneSysLevel also
            // requires exactly two parts.
            if (list[i].Split(',')[0] == name)
            {
                list[i] = name + "," + level;
                isHas = true;
            }
        }
        if (!isHas)
        {
            list.Add(name + "," + level);
        }
        setStr("is_open_sys_set", string.Join("|", list.ToArray()));
    }
    #endregion

    #region 避难所
    /// <summary>
    /// "level|survivorCount"; a new player has a level 1 base with no survivors.
    /// </summary>
    public static string getBaseCityInfo()
    {
        string info = getStr("Base_City_Info");
        if (info == string.Empty)
        {
            // With no save, this returns a level 1 base with 0 survivors in the same "level|count"
            // form a saved value has.
            return "1|0";
        }
        return info;
    }

    public static void saveBaseCityInfo()
    {
        setStr("Base_City_Info", MyGameGolbal.sysObj.curBaseCityLevel + "|" + MyGameGolbal.sysObj.curBaseCitySurvivorCount);
    }

    // "local|server", empty while no upgrade runs
    public static string getBaseCityLevelUpEndTime()
    {
        // An empty string means no upgrade is running; clearBaseCityLevelUpEndTime writes that
        // empty value back.
        return getStr("Base_City_level_up_end_time");
    }

    public static void saveBaseCityLevelUpEndTime(DateTime local, DateTime server)
    {
        setStr("Base_City_level_up_end_time", twoTimeToStr(local, server));
    }

    public static void clearBaseCityLevelUpEndTime()
    {
        setStr("Base_City_level_up_end_time", string.Empty);
    }

    /// <summary>
    /// Four progress values of a supply group, one per non-zero need in the order the readers walk
    /// them (food, water, bullet1, bullet2 / hp, m1, m2, m3).
    /// </summary>
    public static int[] getSupplyGroupPro(int group)
    {
        // Always returns four values: missing trailing values stay 0 and values past the fourth
        // are ignored. An empty or cleared save reads as four zeros.
        int[] pro = new int[4];
        string info = getStr("Base_City_supply_pro_" + group);
        if (info != string.Empty)
        {
            string[] arr = info.Split('|');
            for (int i = 0; i < arr.Length && i < pro.Length; i++)
            {
                pro[i] = int.Parse(arr[i]);
            }
        }
        return pro;
    }

    /// <summary>
    /// Adds up to points to one need, never past needTotal, and returns the points taken.
    /// </summary>
    public static int saveSupplyProgress(int group, int needIdx, int points, int needTotal)
    {
        // Example: the stored value at needIdx is 30, needTotal 50 and points 40. lack is 20, take
        // is 20, the value becomes 50 and 20 is returned. With the need already full, or points 0
        // or less, nothing is written and 0 is returned. needIdx must be 0 to 3.
        int[] pro = getSupplyGroupPro(group);
        int lack = needTotal - pro[needIdx];
        if (lack <= 0 || points <= 0)
        {
            return 0;
        }
        int take = Math.Min(points, lack);
        pro[needIdx] += take;
        // All four values are written back, so a partly stored record is padded out with zeros.
        setStr("Base_City_supply_pro_" + group, pro[0] + "|" + pro[1] + "|" + pro[2] + "|" + pro[3]);
        return take;
    }

    // 升级后清空补给
    public static void clearSupplyGroupPro()
    {
        // Only groups 1 and 2 are cleared; each then reads back as four zeros.
        setStr("Base_City_supply_pro_1", string.Empty);
        setStr("Base_City_supply_pro_2", string.Empty);
    }
    #endregion

    #region 背包
    /// <summary>
    /// Records are '|' separated; the fields of one record are '*' separated:
    /// key*count for plain items, key*count*local_key*epic1*epic2*epic3*s_epic1*s_epic2*lock*stoneLocalKey
    /// for equipment and pets, key*count*local_key*stoneKey*inUse for stones, as CollectObj reads them.
    /// </summary>
    public static List<CollectObj> LoadPlayerItemList()
    {
        List<CollectObj> list = new List<CollectObj>();
        string info = getStr("Player_item_list");
        if (info == string.Empty)
        {
            return list;
        }
        string[] records = info.Split('|');
        for (int i = 0; i < records.Length; i++)
        {
            string[] arr = records[i].Split('*');
            // A record that fails to parse is logged and skipped while the remaining records still
            // load, so one bad record loses only its own item.
            try
            {
                // The whole split record is passed along, so CollectObj reads the extra fields
                // that its item type has.
                CollectObj item = new CollectObj(arr[0], int.Parse(arr[1]), arr);
                // "0" 表示没有唯一编号
                if (item.local_key != null && (string)item.local_key == "0")
                {
                    item.local_key = null;
                }
                // save_str keeps the record exactly as it was read.
                item.save_str = records[i];
                list.Add(item);
            }
            catch (Exception ex)
            {
                Debug.Log(" 道具存档无法读取 : " + records[i] + " " + ex.Message);
            }
        }
        return list;
    }

    public static void SavePlayerItemList()
    {
        // With no player or no item list, this returns without writing, so the stored list is kept
        // rather than blanked.
        if (MyGameGolbal.playerObj == null || MyGameGolbal.playerObj.itemListObj == null)
        {
            return;
        }
        List<CollectObj> list = MyGameGolbal.playerObj.itemListObj.itemList;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
            string record = itemToSaveStr(list[i]);
            // Each item's save_str is refreshed to the record just built, matching what
            // LoadPlayerItemList sets on load.
            list[i].save_str = record;
            if (i > 0)
            {
                sb.Append('|');
            }
            sb.Append(record);
        }
        // An empty bag writes an empty string, which LoadPlayerItemList reads back as an empty
        // list.
        setStr("Player_item_list", sb.ToString());
    }

    /// <summary>
    /// Example: a plain item with data_key K and count 3 becomes "K*3". Stones add three more
    /// fields and equipment, weapons and pets add seven; any other type stays at two fields.
    /// </summary>
    private static string itemToSaveStr(CollectObj item)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append((string)item.data_key).Append('*').Append((int)item.count);
        int type = item.baseData.type;
        // A null local_key is written as "0", and LoadPlayerItemList turns "0" back into null, so
        // the round trip keeps null.
        string localKey = item.local_key == null ? "0" : (string)item.local_key;
        if (type == (int)EM_Item_Type.stone)
        {
            sb.Append('*').Append(localKey);
            // Records the stone's own base key, or "0" when it has none.
            sb.Append('*').Append(item.myStoneBase == null ? "0" : item.myStoneBase.Key);
            sb.Append('*').Append(item.myStoneHasByUse ? "1" : "0");
        }
        else if (type == (int)EM_Item_Type.equip || type == (int)EM_Item_Type.equip_pet || type == (int)EM_Item_Type.pet)
        {
            sb.Append('*').Append(localKey);
            // Each empty affix slot is written as "0" so the record always has the same field
            // count for its type.
            sb.Append('*').Append(item.baseData.epic1 ?? "0");
            sb.Append('*').Append(item.baseData.epic2 ?? "0");
            sb.Append('*').Append(item.baseData.epic3 ?? "0");
            sb.Append('*').Append(item.baseData.s_epic1 ?? "0");
            sb.Append('*').Append(item.baseData.s_epic2 ?? "0");
            sb.Append('*').Append(item.isLock ? "1" : "0");
            // 镶嵌的宝石 记录宝石的唯一编号
            if (item.hasStone != null && item.hasStone.local_key != null)
            {
                // The socketed stone is recorded by its local_key, so it can only be linked again
                // to a stone record that carries the same key.
                sb.Append('*').Append((string)item.hasStone.local_key);
            }
            else
            {
                // Written as "0" both when no stone is socketed and when the socketed stone has no
                // local_key.
                sb.Append("*0");
            }
        }
        return sb.ToString();
    }

    // 当前装备组的装备列表 (EquipListObj.saveToLocal 写入)
    public static string loadEquipList()
    {
        // The key is picked by the live curUseEquipGroupIdx, so changing the group index changes
        // which stored list this returns.
        return getStr("cur_equip_list_key_" + MyGameGolbal.playerObj.curUseEquipGroupIdx);
    }

    // 当前装备组的武器列表 (WeaponListObj.saveToLocal 写入)
    public static string loadWeaponList()
    {
        return getStr("cur_weapon_list_key_" + MyGameGolbal.playerObj.curUseEquipGroupIdx);
    }

    // 快捷键 没设置时为 "null"
    public static string getQuickQKey()
    {
        return getQuickKey("Player_quick_q_key");
    }

    public static void saveQuickQKey()
    {
        saveQuickKey("Player_quick_q_key", MyGameGolbal.playerObj.Q_item);
    }

    public static string getQuickFoodKey()
    {
        return getQuickKey("Player_quick_food_key");
    }

    public static void saveQuickFoodKey()
    {
        saveQuickKey("Player_quick_food_key", MyGameGolbal.playerObj.FOOD_KEY_item);
    }

    public static string getQuickWaterKey()
    {
        return getQuickKey("Player_quick_water_key");
    }

    public static void saveQuickWaterKey()
    {
        saveQuickKey("Player_quick_water_key", MyGameGolbal.playerObj.WATER_KEY_item);
    }

    private static string getQuickKey(string key)
    {
        // Both a never-saved key and a saved null item read as the literal "null", so callers test
        // for that string rather than for an empty one.
        string itemKey = getStr(key);
        return itemKey == string.Empty ? "null" : itemKey;
    }

    private static void saveQuickKey(string key, CollectObj item)
    {
        // A null item is stored as "null", so an empty value only appears if the key was never
        // saved.
        setStr(key, item == null ? "null" : (string)item.data_key);
    }

    // mp3 收藏 '|' 列表
    public static void addMp3Info(string itemKey)
    {
        // Duplicates are not added; whether the key was new is not returned.
        addToList("Player_mp3_info", itemKey);
    }

    public static string[] loadMp3Info()
    {
        string info = getStr("Player_mp3_info");
        // Returns a zero-length array when empty, unlike loadAllMail and loadServerMail, which
        // return null.
        return info == string.Empty ? new string[0] : info.Split('|');
    }
    #endregion

    #region 天赋 科技 buff
    /// <summary>
    /// One column of talents keyed "row_0".."row_{colCount-1}". Row r of column col holds the
    /// talent "talent_{col}_{r}_1" and, when the data has it, "talent_{col}_{r}_2". The save of a
    /// column is "key,level|…".
    /// </summary>
    public static Dictionary<string, List<TalentObj>> LoadPlayerTalentList(int col, int colCount)
    {
        // Talents missing from the save load at level 0.
        Dictionary<string, int> levels = loadLevelDict("Player_talent_list_" + col);
        Dictionary<string, List<TalentObj>> result = new Dictionary<string, List<TalentObj>>();
        // Rows are counted from 1 in talent keys but from 0 in dictionary keys. Example: col 2 row
        // 1 builds "talent_2_1_1" under "row_0".
        for (int row = 1; row <= colCount; row++)
        {
            List<TalentObj> rowList = new List<TalentObj>();
            for (int n = 1; n <= 2; n++)
            {
                string key = "talent_" + col + "_" + row + "_" + n;
                // 第二个天赋可选
                if (n > 1 && new GameDataEditor.GDETalentRootData(key).name == null)
                {
                    break;
                }
                int level = 0;
                levels.TryGetValue(key, out level);
                rowList.Add(new TalentObj(key, col, row, level));
            }
            result.Add("row_" + (row - 1), rowList);
        }
        return result;
    }

    /// <summary>
    /// Every talent is written, including those at level 0. The column is not written into the
    /// entries because it is part of both the talent key and the save key.
    /// </summary>
    public static void SavePlayerTalentList(Dictionary<string, List<TalentObj>> colArr, int col)
    {
        StringBuilder sb = new StringBuilder();
        foreach (List<TalentObj> rowList in colArr.Values)
        {
            for (int i = 0; i < rowList.Count; i++)
            {
                if (sb.Length > 0)
                {
                    sb.Append('|');
                }
                sb.Append((string)rowList[i].data_key).Append(',').Append((int)rowList[i].curLevel);
            }
        }
        setStr("Player_talent_list_" + col, sb.ToString());
    }

    public static int getTalentFreePoint()
    {
        return getInt("Player_talent_free_point", 0);
    }

    public static void saveTalentFreePoint()
    {
        setInt("Player_talent_free_point", MyGameGolbal.playerObj.talentListObj.freeTalentPoint);
    }

    /// <summary>
    /// Fills colArr with "col0".."col3", each the six rows of science "science_{col}_{row}" (col and
    /// row from 1). The save is "key,level|…".
    /// </summary>
    public static void LoadPlayerScienceList(Dictionary<string, List<ScienceObj>> colArr)
    {
        // colArr is cleared and refilled in place, so callers that hold this dictionary see the
        // new rows and lose what it held before.
        Dictionary<string, int> levels = loadLevelDict("Player_science_list");
        colArr.Clear();
        for (int col = 1; col <= Consts.const_science_col_count; col++)
        {
            List<ScienceObj> colList = new List<ScienceObj>();
            for (int row = 1; row <= Consts.const_science_row_count; row++)
            {
                // Example: col 2, row 3 gives key "science_2_3" at index 2 of the list stored
                // under "col1".
                string key = "science_" + col + "_" + row;
                int level = 0;
                levels.TryGetValue(key, out level);
                colList.Add(new ScienceObj(key, col, row, level));
            }
            colArr.Add("col" + (col - 1), colList);
        }
    }

    public static void SavePlayerScienceList(Dictionary<string, List<ScienceObj>> colArr)
    {
        StringBuilder sb = new StringBuilder();
        foreach (List<ScienceObj> colList in colArr.Values)
        {
            for (int i = 0; i < colList.Count; i++)
            {
                if (sb.Length > 0)
                {
                    sb.Append('|');
                }
                sb.Append((string)colList[i].data_key).Append(',').Append((int)colList[i].curLevel);
            }
        }
        setStr("Player_science_list", sb.ToString());
    }

    // "key,level|key,level" -> key:level
    private static Dictionary<string, int> loadLevelDict(string saveKey)
    {
        // Entries that do not split into exactly two parts are skipped, and a later duplicate key
        // overwrites an earlier one. A non-numeric level makes int.Parse throw out of the caller's
        // load.
        Dictionary<string, int> levels = new Dictionary<string, int>();
        string info = getStr(saveKey);
        if (info == string.Empty)
        {
            return levels;
        }
        string[] arr = info.Split('|');
        for (int i = 0; i < arr.Length; i++)
        {
            string[] one = arr[i].Split(',');
            if (one.Length == 2)
            {
                levels[one[0]] = int.Parse(one[1]);
            }
        }
        return levels;
    }

    /// <summary>
    /// Buffs are saved as "key,timeLeft,floor,refVal|…"; a buff whose time is up is not loaded.
    /// </summary>
    public static List<BuffObj> LoadPlayerBuffList()
    {
        List<BuffObj> list = new List<BuffObj>();
        string info = getStr("Player_buff_list");
        if (info == string.Empty)
        {
            return list;
        }
        string[] arr = info.Split('|');
        for (int i = 0; i < arr.Length; i++)
        {
            string[] one = arr[i].Split(',');
            // Entries with fewer than four fields are skipped. The time is parsed with the
            // invariant culture to match how SavePlayerBuffList writes it.
            if (one.Length < 4)
            {
                continue;
            }
            float timeLeft = float.Parse(one[1], CultureInfo.InvariantCulture);
            if (timeLeft <= 0)
            {
                continue;
            }
            // Example: "X,12.5,2,30" loads buff X with 12.5 s left, refVal 30 and floor 2. The
            // floor is set after construction.
            BuffObj buff = new BuffObj(one[0], timeLeft, int.Parse(one[3]));
            buff.curFloor = int.Parse(one[2]);
            list.Add(buff);
        }
        return list;
    }

    public static void SavePlayerBuffList(List<BuffObj> buffList)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < buffList.Count; i++)
        {
            BuffObj buff = buffList[i];
            // 剩余时间
            float timeLeft = buff.times - (Time.time - buff.createTime);
            // Example: times 60, createTime 100 and Time.time 130 save 30 seconds left. At
            // Time.time 170 the buff has run out and is left out of the save.
            if (timeLeft <= 0)
            {
                continue;
            }
            if (sb.Length > 0)
            {
                sb.Append('|');
            }
            sb.Append(buff.data_key).Append(',');
            // The invariant culture always writes '.' as the decimal point, so a decimal comma
            // cannot clash with the ',' separator.
            sb.Append(timeLeft.ToString(CultureInfo.InvariantCulture)).Append(',');
            sb.Append((int)buff.curFloor).Append(',');
            sb.Append((int)buff.refVal);
        }
        setStr("Player_buff_list", sb.ToString());
    }
    #endregion

    #region 任务
    /// <summary>
    /// "progress_hasGet_paramVal|…", entry i-1 for quest_i; quests with no saved entry start at
    /// "0_0_0".
    /// </summary>
    public static string loadQuestAbout()
    {
        string info = getStr("Player_quest_about");
        List<string> list = new List<string>();
        if (info != string.Empty)
        {
            list.AddRange(info.Split('|'));
        }
        // Pads entries from the first unsaved quest upward, stopping at quest 30 or at the first
        // quest whose data has a null name. Example: 5 saved entries, with data for quest_6 to
        // quest_8 but none for quest_9, returns 8 entries. The padding is not written back.
        for (int i = list.Count + 1; i <= 30; i++)
        {
            if (new GameDataEditor.GDEQuestRootData("quest_" + i).name == null)
            {
                break;
            }
            list.Add("0_0_0");
        }
        return string.Join("|", list.ToArray());
    }

    public static void saveQuestAbout()
    {
        // With no player or no quest list, nothing is written and the stored entries stay.
        if (MyGameGolbal.playerObj == null || MyGameGolbal.playerObj.questListObj == null)
        {
            return;
        }
        List<QuestObj> list = MyGameGolbal.playerObj.questListObj.allQuestList;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
            if (i > 0)
            {
                sb.Append('|');
            }
            // Only its position in the string ties an entry to its quest, so allQuestList order
            // decides which quest each entry belongs to when loaded.
            sb.Append(list[i].curProgress).Append('_').Append(list[i].hasGet).Append('_').Append(list[i].paramVal);
        }
        setStr("Player_quest_about", sb.ToString());
    }

    public static void clearQuestAbout()
    {
        // After clearing, loadQuestAbout rebuilds every entry as "0_0_0".
        setStr("Player_quest_about", string.Empty);
    }

    public static string loadQuestRefreshTime()
    {
        return getStr("Player_quest_refresh_time");
    }

    public static void saveQuestRefreshTime(string timeStr)
    {
        // Stored exactly as given; the caller chooses the format.
        setStr("Player_quest_refresh_time", timeStr);
    }

    /// <summary>
    /// "questKey,doing_type,rewards,times|…": rewards are "item*count" joined by '#', times are
    /// "local#server"; "0" for none.
    /// </summary>
    public static string loadSurviorQuestAbout()
    {
        return getStr("Player_survior_quest_about");
    }

    public static void saveSurviorQuestAbout()
    {
        if (MyGameGolbal.playerObj == null || MyGameGolbal.playerObj.surviorQuestListObj == null)
        {
            return;
        }
        List<SurviorQuestObj> list = MyGameGolbal.playerObj.surviorQuestListObj.allSurviorQuestList;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
            SurviorQuestObj quest = list[i];
            if (i > 0)
            {
                sb.Append('|');
            }
            sb.Append((string)quest.data_key).Append(',').Append((int)quest.doing_type).Append(',');
            // A quest with no rewards gets "0" in the rewards field, so each record still has four
            // comma-separated fields.
            if (quest.drop_list.Count == 0)
            {
                sb.Append('0');
            }
            for (int j = 0; j < quest.drop_list.Count; j++)
            {
                if (j > 0)
                {
                    sb.Append('#');
                }
                // Example rewards field: two drops a×1 and b×3 give "a*1#b*3".
                sb.Append((string)quest.drop_list[j].data_key).Append('*').Append((int)quest.drop_list[j].count);
            }
            sb.Append(',');
            // 未开始的任务没有结束时间
            if (quest.overTime == default(DateTime))
            {
                // Only overTime is tested; when it is set, the server time is written alongside it
                // after a '#'.
                sb.Append('0');
            }
            else
            {
                sb.Append(ClacUtil.timeToStr(quest.overTime)).Append('#').Append(ClacUtil.timeToStr(quest.overTimeServer));
            }
        }
        setStr("Player_survior_quest_about", sb.ToString());
    }

    // "local|server"
    public static string loadSurviorQuestRefreshTime()
    {
        return getStr("Player_survior_quest_refresh_time");
    }

    public static void saveSurviorQuestRefreshTime(DateTime local, DateTime server)
    {
        setStr("Player_survior_quest_refresh_time", twoTimeToStr(local, server));
    }

    // 活动任务剩余次数 "n|n"
    public static void saveActiveQuestAbout()
    {
        // Example: {3, 1} is stored as "3|1", and an empty array stores an empty string. This
        // needs MyGameGolbal.vGameingUIRoot to be set.
        int[] arr = MyGameGolbal.vGameingUIRoot.activeQuestOverArr;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < arr.Length; i++)
        {
            if (i > 0)
            {
                sb.Append('|');
            }
            sb.Append(arr[i]);
        }
        setStr("Player_active_quest_about", sb.ToString());
    }

    public static string loadActiveQuestAbout()
    {
        return getStr("Player_active_quest_about");
    }
    #endregion

    #region 成就
    /// <summary>
    /// The achievement counters of MyGameGolbal, '|' separated in this fixed order.
    /// </summary>
    public static void loadAchieveCountAbout()
    {
        string info = getStr("Player_Achieve_count_about");
        string[] arr = info == string.Empty ? new string[0] : info.Split('|');
        // Counters missing from the save read as 0 and extra values are ignored. Example: a save
        // holding 20 values loads the last three counters as 0. A non-numeric value makes
        // int.Parse throw.
        int[] v = new int[23];
        for (int i = 0; i < v.Length && i < arr.Length; i++)
        {
            v[i] = int.Parse(arr[i]);
        }
        MyGameGolbal.Achieve_kill_monster_by_near_count = v[0];
        MyGameGolbal.Achieve_kill_monster_by_usp_count = v[1];
        MyGameGolbal.Achieve_kill_monster_by_ak_count = v[2];
        MyGameGolbal.Achieve_kill_monster_count = v[3];
        MyGameGolbal.Achieve_kill_little_boss_count = v[4];
        MyGameGolbal.Achieve_kill_boss_count = v[5];
        MyGameGolbal.Achieve_kill_box_count = v[6];
        MyGameGolbal.Achieve_kill_car_count = v[7];
        MyGameGolbal.Achieve_kill_boom_car_count = v[8];
        MyGameGolbal.Achieve_search_count = v[9];
        MyGameGolbal.Achieve_little_fallDown_count = v[10];
        MyGameGolbal.Achieve_pick_up_weapon_count = v[11];
        MyGameGolbal.Achieve_dead_crtical_kill_monster_count = v[12];
        MyGameGolbal.Achieve_get_count = v[13];
        MyGameGolbal.Achieve_make_heal_count = v[14];
        MyGameGolbal.Achieve_make_food_count = v[15];
        MyGameGolbal.Achieve_make_equip_count = v[16];
        MyGameGolbal.Achieve_survior_quest_count = v[17];
        MyGameGolbal.Achieve_max_map_id = v[18];
        MyGameGolbal.Achieve_safe_survivor_count = v[19];
        MyGameGolbal.Achieve_pick_item_count = v[20];
        MyGameGolbal.Achieve_pick_epic_item_count = v[21];
        MyGameGolbal.Achieve_cross_chapter_count = v[22];
    }

    public static void saveAchieveCountAbout()
    {
        // The index of each counter here must equal its index in loadAchieveCountAbout. A new
        // counter has to be appended at the end of both so that stored positions keep their
        // meaning.
        int[] v = new int[] {
            MyGameGolbal.Achieve_kill_monster_by_near_count,
            MyGameGolbal.Achieve_kill_monster_by_usp_count,
            MyGameGolbal.Achieve_kill_monster_by_ak_count,
            MyGameGolbal.Achieve_kill_monster_count,
            MyGameGolbal.Achieve_kill_little_boss_count,
            MyGameGolbal.Achieve_kill_boss_count,
            MyGameGolbal.Achieve_kill_box_count,
            MyGameGolbal.Achieve_kill_car_count,
            MyGameGolbal.Achieve_kill_boom_car_count,
            MyGameGolbal.Achieve_search_count,
            MyGameGolbal.Achieve_little_fallDown_count,
            MyGameGolbal.Achieve_pick_up_weapon_count,
            MyGameGolbal.Achieve_dead_crtical_kill_monster_count,
            MyGameGolbal.Achieve_get_count,
            MyGameGolbal.Achieve_make_heal_count,
            MyGameGolbal.Achieve_make_food_count,
            MyGameGolbal.Achieve_make_equip_count,
            MyGameGolbal.Achieve_survior_quest_count,
            MyGameGolbal.Achieve_max_map_id,
            MyGameGolbal.Achieve_safe_survivor_count,
            MyGameGolbal.Achieve_pick_item_count,
            MyGameGolbal.Achieve_pick_epic_item_count,
            MyGameGolbal.Achieve_cross_chapter_count
        };
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < v.Length; i++)
        {
            if (i > 0)
            {
                sb.Append('|');
            }
            sb.Append(v[i]);
        }
        setStr("Player_Achieve_count_about", sb.ToString());
    }

    // 套装的部位 顺序同成就显示: 衣服 鞋 裤子 帽子 防弹衣
    private static readonly string[] groupEquipPartArr = new string[] { "clothes", "shose", "pants", "hat", "armor" };

    // "groupN_f1_f2_f3_f4_f5|…"
    public static string loadAchieveGroupEquipAbout()
    {
        return getStr("Player_Achieve_group_equip_about");
    }

    /// <summary>
    /// Marks the part of item (by the first part of its key, e.g. "clothes") as made in the record
    /// of groupKey and returns that record split on '_'.
    /// </summary>
    public static string[] saveAchieveGroupEquipAbout(CollectObj item, string groupKey)
    {
        if (string.IsNullOrEmpty(groupKey) || groupKey == "0")
        {
            // An empty or "0" group writes nothing and returns the group key with a single "0".
            return new string[] { groupKey, "0" };
        }
        string info = loadAchieveGroupEquipAbout();
        List<string> list = new List<string>();
        if (info != string.Empty)
        {
            list.AddRange(info.Split('|'));
        }
        int idx = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Split('_')[0] == groupKey)
            {
                // The loop does not stop at a match, so when keys repeat, the last matching record
                // is the one updated.
                idx = i;
            }
        }
        if (idx < 0)
        {
            // A group seen for the first time starts with all five part flags at 0.
            list.Add(groupKey + "_0_0_0_0_0");
            idx = list.Count - 1;
        }
        string[] record = list[idx].Split('_');
        // Example: item key "pants_3" in group g1 with record "g1_0_0_0_0_0" gives part 2, so flag
        // 3 is set and the record becomes "g1_0_0_1_0_0". An unknown part sets no flag, but the
        // record is still written.
        int part = Array.IndexOf(groupEquipPartArr, ((string)item.data_key).Split('_')[0]);
        if (part >= 0 && part + 1 < record.Length)
        {
            record[part + 1] = "1";
        }
        list[idx] = string.Join("_", record);
        setStr("Player_Achieve_group_equip_about", string.Join("|", list.ToArray()));
        return record;
    }

    // 收集过的宠物 '|' 列表
    public static string loadAchievePetAbout()
    {
        return getStr("Player_Achieve_pet_about");
    }

    /// <summary>
    /// Records a pet key; true when it is new and the count reaches the current 505 target.
    /// </summary>
    public static bool saveAchievePetAbout(string key)
    {
        return saveAchieveKeyAbout("Player_Achieve_pet_about", key, 505);
    }

    // 收集过的cd日记 '|' 列表
    public static string loadCdDiaryAbout()
    {
        return getStr("Player_Achieve_cd_diary_about");
    }

    /// <summary>
    /// Records a cd diary key; true when it is new and the count reaches the current 507 target.
    /// </summary>
    public static bool saveCdDiaryAbout(string key)
    {
        return saveAchieveKeyAbout("Player_Achieve_cd_diary_about", key, 507);
    }

    private static bool saveAchieveKeyAbout(string saveKey, string key, int achieveType)
    {
        if (!addToList(saveKey, key))
        {
            return false;
        }
        // The count includes the key just added.
        int count = getStr(saveKey).Split('|').Length;
        AchieveListObj achieveList = MyGameGolbal.playerObj == null ? null : MyGameGolbal.playerObj.achieveListObj;
        // With no achievement list or no entry for that type, any newly added key returns true.
        if (achieveList == null || !achieveList.curAchieveDict.ContainsKey(achieveType))
        {
            return true;
        }
        // Example: with value1 10 and 9 keys stored before, the tenth new key gives count 10 and
        // returns true.
        return achieveList.curAchieveDict[achieveType].baseData.value1 <= count;
    }

    // 每个宠物位的最高品质 至少 const_open_pet_max_count 个
    public static string[] loadAchievePetRarityAbout()
    {
        string info = getStr("Player_Achieve_pet_rarity_about");
        List<string> list = new List<string>();
        if (info != string.Empty)
        {
            list.AddRange(info.Split('|'));
        }
        // Pads with "0" up to the minimum slot count but never shortens a longer save; the padding
        // is not written back.
        while (list.Count < Consts.const_open_pet_max_count)
        {
            list.Add("0");
        }
        return list.ToArray();
    }

    public static string[] saveAchievePetRarityAbout(int slot, int rarity)
    {
        List<string> list = new List<string>(loadAchievePetRarityAbout());
        // A slot past the current length grows the list with "0" entries first, so slot must not
        // be negative.
        while (list.Count <= slot)
        {
            list.Add("0");
        }
        list[slot] = rarity.ToString();
        string[] arr = list.ToArray();
        setStr("Player_Achieve_pet_rarity_about", string.Join("|", arr));
        return arr;
    }
    #endregion

    #region 计时类
    // "key|localOver|serverOver"
    public static string getWorkScience()
    {
        return getStr("Work_science");
    }

    public static void saveWorkScience(string key, DateTime local, DateTime server)
    {
        // Stored as "key|local|server", so the science key is index 0 after a split.
        setStr("Work_science", key + "|" + twoTimeToStr(local, server));
    }

    // 只改时间 (加速)
    public static void saveWorkScienceTime(DateTime local, DateTime server)
    {
        string info = getWorkScience();
        if (info == string.Empty)
        {
            return;
        }
        // Keeps the running science key and replaces both times. Does nothing when no science is
        // running.
        saveWorkScience(info.Split('|')[0], local, server);
    }

    public static void clearWorkScience()
    {
        setStr("Work_science", string.Empty);
    }

    // "makeKey|finishTime"
    public static string getWorkNpcMaker()
    {
        return getStr("Work_npc_maker");
    }

    public static void saveWorkNpcMaker(string key, DateTime finishTime)
    {
        // Unlike the science timer, only one time is kept here, with no server time.
        setStr("Work_npc_maker", key + "|" + ClacUtil.timeToStr(finishTime));
    }

    public static void clearWorkNpcMaker()
    {
        setStr("Work_npc_maker", string.Empty);
    }

    // "time|count"
    public static string loadSleepTime()
    {
        return getStr("Player_sleep_time");
    }

    public static void saveSleepTime(DateTime time, int count)
    {
        setStr("Player_sleep_time", ClacUtil.timeToStr(time) + "|" + count);
    }

    public static string loadPiggyTime()
    {
        return getStr("Player_piggy_time");
    }

    public static void savePiggyTime(DateTime time)
    {
        setStr("Player_piggy_time", ClacUtil.timeToStr(time));
    }

    // "local|server|waveMax|canGetRewardCount"
    public static string getMonsterWaveInfo()
    {
        return getStr("Monster_wave_info");
    }

    public static void saveMonsterWaveInfo(DateTime local, DateTime server, int waveMax, int canGetRewardCount)
    {
        setStr("Monster_wave_info", twoTimeToStr(local, server) + "|" + waveMax + "|" + canGetRewardCount);
    }

    // "local|server|lastStepHasRefreah"
    public static string getTripShopTime()
    {
        return getStr("Trip_shop_time");
    }

    public static void saveTripShopTime(DateTime local, DateTime server, string lastStepHasRefreah)
    {
        setStr("Trip_shop_time", twoTimeToStr(local, server) + "|" + lastStepHasRefreah);
    }

    // 营地作物 每种作物一段: 食物0起 水11起 治疗14起 伐木18起 每段最多11个
    private static readonly int[] campFoodStartArr = new int[] { 0, 11, 14, 18, 29 };

    /// <summary>
    /// "hourTime,growType|…" where hourTime is the server time to the hour ("yyyy-MM-dd HH"); the
    /// reader counts one crop per hour since then.
    /// </summary>
    public static string getCampFoodInfo()
    {
        return getStr("Camp_food_info");
    }

    public static void saveCampFoodInfo(int foodType, int groupIdx, int growType)
    {
        // Falls back to the device clock while the server time is still DateTime.MinValue.
        DateTime now = MyGameGolbal.gb_server_time == DateTime.MinValue ? DateTime.Now : MyGameGolbal.gb_server_time;
        string info = getCampFoodInfo();
        string[] old = info == string.Empty ? new string[0] : info.Split('|');
        // The array has at least the full slot count and keeps any longer stored list.
        string[] arr = new string[Math.Max(old.Length, campFoodStartArr[4])];
        for (int i = 0; i < arr.Length; i++)
        {
            // 没存过的作物按满的存 (3小时前 生长类型1)
            arr[i] = i < old.Length ? old[i] : now.AddHours(-3).ToString("yyyy-MM-dd HH", CultureInfo.InvariantCulture) + ",1";
        }
        // Only the chosen slot gets the current hour, in the same "yyyy-MM-dd HH" invariant format
        // as the defaults.
        arr[campFoodStartArr[foodType - 1] + groupIdx] = now.ToString("yyyy-MM-dd HH", CultureInfo.InvariantCulture) + "," + growType;
        setStr("Camp_food_info", string.Join("|", arr));
    }
    #endregion

    #region 邮件
    // name#info#itemKey#count#key 记录用 '|' 分开 没有邮件为 null
    public static string[] loadAllMail()
    {
        string info = getStr("Player_mail_list");
        if (info == string.Empty)
        {
            // Returns null rather than an empty array when there is no mail.
            return null;
        }
        return info.Split('|');
    }

    public static void saveOneMail(string name, string info, string itemKey, string count, string key)
    {
        // Five fields joined by '#', each passed through mailField. Example: a name "a|b" is
        // stored as "a b".
        string mail = mailField(name) + "#" + mailField(info) + "#" + mailField(itemKey) + "#" + mailField(count) + "#" + mailField(key);
        string old = getStr("Player_mail_list");
        setStr("Player_mail_list", old == string.Empty ? mail : old + "|" + mail);
    }

    // 分隔符不能出现在内容里
    private static string mailField(string val)
    {
        // Turning null into empty keeps five '#'-separated fields in every mail record.
        return val == null ? string.Empty : val.Replace('|', ' ').Replace('#', ' ');
    }

    public static void delOneMail(int idx)
    {
        string[] arr = loadAllMail();
        // An index outside the list is ignored without writing.
        if (arr == null || idx < 0 || idx >= arr.Length)
        {
            return;
        }
        List<string> list = new List<string>(arr);
        list.RemoveAt(idx);
        // Deleting the last mail writes an empty string, which loadAllMail then returns as null.
        setStr("Player_mail_list", string.Join("|", list.ToArray()));
    }

    public static bool checkHasMail()
    {
        string[] arr = loadAllMail();
        return arr != null && arr.Length > 0;
    }

    // 已领取过的服务器邮件标题 没有为 null
    public static string[] loadServerMail()
    {
        string info = getStr("Player_server_mail_list");
        if (info == string.Empty)
        {
            return null;
        }
        return info.Split('|');
    }

    public static void saveOneServerMail(string key)
    {
        // Duplicate keys are not added, so each server mail is recorded once.
        addToList("Player_server_mail_list", key);
    }

    // "time|count"
    public static string loadEveryDayMailRewardTime()
    {
        return getStr("Player_every_day_mail_time");
    }

    public static void saveEveryDayMailRewardTime(DateTime time, int count)
    {
        setStr("Player_every_day_mail_time", ClacUtil.timeToStr(time) + "|" + count);
    }
    #endregion

    #region 日记 设置 其他
    /// <summary>
    /// Adds a diary id to the unlocked list; a new one lights the diary point unless isNoTip.
    /// </summary>
    public static void saveNewDiary(string id, bool isNoTip = false)
    {
        // The id is added even when isNoTip is set; the diary point only lights for a newly added
        // id while the UI root exists.
        if (addToList("Player_unlock_diary", id) && !isNoTip && MyGameGolbal.vGameingUIRoot != null)
        {
            MyGameGolbal.vGameingUIRoot.openNewDiaryPoint();
        }
    }

    // 已解锁日记 '|' 列表
    public static string getUnlockDiary()
    {
        return getStr("Player_unlock_diary");
    }

    /// <summary>
    /// music|sound|heXie|lang|arrow|fps|tenBtn|push, bools as 1/0.
    /// </summary>
    public static string[] loadGameSet()
    {
        // Stored values override the defaults position by position and any missing positions keep
        // their defaults. Example: stored "0|1" turns music off and sound on, leaving the rest at
        // defaults. All values come back as strings for the caller to parse.
        string[] def = new string[] { "1", "1", Build_Set.blood_level.ToString(), "1", "1", "2", "0", Build_Set.is_open_local_push ? "1" : "0" };
        string info = getStr("Game_set");
        if (info != string.Empty)
        {
            string[] arr = info.Split('|');
            for (int i = 0; i < arr.Length && i < def.Length; i++)
            {
                def[i] = arr[i];
            }
        }
        return def;
    }

    public static void saveGameSet(bool isOpenMusic, bool isOpenSoundEffect, int heXieSet, int langSet, bool arrowSet, int fpsSet, bool tenBtnSet, bool localPushSet)
    {
        // The field order here must match the default positions in loadGameSet.
        setStr("Game_set", (isOpenMusic ? "1" : "0") + "|" + (isOpenSoundEffect ? "1" : "0") + "|" + heXieSet + "|" + langSet + "|"
            + (arrowSet ? "1" : "0") + "|" + fpsSet + "|" + (tenBtnSet ? "1" : "0") + "|" + (localPushSet ? "1" : "0"));
    }

    // 激活码
    public static void saveInputCdKey(string code)
    {
        // Overwrites any code stored before, so only the latest code is kept.
        setStr("Input_cd_key", code);
    }
    #endregion
}
