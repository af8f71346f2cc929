/*
 * Holds the player's live state for the game: stored values such as level, exp, hp, food, water
 * and power, the derived combat stats, map and chapter progress, equipment, buffs and quick-use
 * items. After the constructor loads the level row, init fills the epic pools, restores saved
 * values and builds the item, equipment, quest, talent, science and buff list objects. initView
 * then pushes that state to the UI. Derived stats are rebuilt from base data by updateAllCur,
 * through reset and a fixed sequence of bonus passes, and level ups, buff changes and power
 * changes end by calling it. The change methods for hp, food, water and progress write to SaveUtil
 * or ObscuredPrefs as they go, and the UI is reached through MyGameGolbal.
 */
using UnityEngine;
using System.Collections.Generic;
using Chronos;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using PlayFab.ClientModels;

public class PlayerObj
{
    /// <summary>
    /// Config row for the current level, loaded by the key "level" + level. reset reads hp, exp,
    /// next_exp, atk, def and crtical from it, and levelUp replaces it with the next row.
    /// </summary>
    public GameDataEditor.GDEPlayerRootData baseData;

    public string playerName;
    public ObscuredInt curLevel;
    public ObscuredInt curExp;
    /// <summary>
    /// Both are copied from baseData in reset. getExp compares the running curExp total with
    /// nextLevelExp and uses their difference as one level's span.
    /// </summary>
    public ObscuredInt curLevelExp;
    public ObscuredInt nextLevelExp;
    /// <summary>
    /// reset does not touch curHp, so after a recompute that lowers maxHp it can stay above maxHp
    /// until changeHp or a refill runs.
    /// </summary>
    public ObscuredInt curHp;
    public ObscuredInt maxHp;
    public ObscuredInt curFood;
    public ObscuredInt maxFood;
    public ObscuredInt lostFoodSpeed;
    public ObscuredInt curWater;
    public ObscuredInt maxWater;
    public ObscuredInt lostWaterSpeed;
    /// <summary>
    /// Kept between 0 and 100 by changePower. Reaching 100 turns isPowering on, and reaching 0
    /// turns it off.
    /// </summary>
    public ObscuredFloat curPower;
    /// <summary>
    /// This and the rate fields below are derived values. reset puts them back to 0 or a base
    /// value, and the passes in updateAllCur add equipment, epic, pet, talent, science, buff and
    /// power bonuses on top.
    /// </summary>
    public ObscuredFloat curAtkSpeedRateAdd;
    public ObscuredFloat curMoveSpeed;
    public ObscuredInt curAtk;
    public ObscuredInt curDef;
    public ObscuredFloat curMingzhongRate;
    public ObscuredFloat curCrticalRate;
    public ObscuredFloat curCrticalDamageRate;
    public ObscuredFloat curShanbiRate;
    public ObscuredFloat curGoldRate;
    public ObscuredFloat curDropItemRate;
    public ObscuredFloat curDropItem_FoodWater_Rate;
    public ObscuredFloat curDropItem_hp_Rate;
    public ObscuredFloat curDropItem_material_Rate;
    public ObscuredFloat curDropItem_equip_Rate;
    public ObscuredFloat curDropItem_weapon_Rate;
    public ObscuredFloat curMagicRate;
    public ObscuredFloat curBlockRate;
    public ObscuredFloat curMoveSpeedUpRate;
    public ObscuredFloat curHealUpRate;
    public ObscuredFloat curAtkBlockDamageUpRate;
    public ObscuredFloat curDownByRemoteDamageRate;
    public ObscuredFloat curDownBySkillDamageRate;
    public ObscuredFloat curDownByLittleBossNearDamageRate;
    public ObscuredFloat curUpToLittleBossDamageRate;
    public ObscuredFloat curUpToBigBossDamageRate;
    public ObscuredFloat curUpToPeopleMonsterDamageRate;
    public ObscuredFloat curUpToAnimalMonsterDamageRate;
    public ObscuredFloat curUpToDestroyDamageRate;
    public ObscuredFloat curGetExpUpRate;
    public ObscuredFloat curDownDotDamage;
    public ObscuredFloat curDownScienceWorkTimeRate;
    public ObscuredFloat curDownScienceWorkCostRate;
    public ObscuredFloat curDownBaseCityTimeRate;
    public ObscuredFloat curDownBaseCityCostRate;
    /// <summary>
    /// The four curMiss rates are compared in addBuff with a Random.Range(0, 1) roll; a roll below
    /// the rate resists the matching debuff.
    /// </summary>
    public ObscuredFloat curMissDizzyRate;
    public ObscuredFloat curMissFreezeRate;
    public ObscuredFloat curMissDebuffDamageRate;
    public ObscuredFloat curMissMoveSlowRate;

    public ObscuredInt curUpScienceLevel_row = 0;
    public ObscuredInt curUpScienceLevel_lv = 0;
    public ObscuredInt curUpLabLevel_row = 0;
    public ObscuredInt curUpLabLevel_lv = 0;

    /// <summary>
    /// True while power is full. updatePowerEffect adds the talent power-up bonuses only then.
    /// </summary>
    public bool isPowering = false;
    public ObscuredBool isOpenBaseCity = false;
    public ObscuredBool isOpenCamp = false;
    /// <summary>
    /// Not saved: readLocalData sets it to normal on every load.
    /// </summary>
    private Player_in_area_type cur_area_type;

    /// <summary>
    /// These seven progress values are saved together by SaveUtil.saveDifMapAreaProcesId.
    /// readLocalData reads them back from one '|'-separated string in the order difficulty, map,
    /// area, save point, chapter progress, difficulty progress and deep hole progress.
    /// </summary>
    private ObscuredInt curDifficult;
    private Player_in_area_id cur_area_id;
    private ObscuredInt cur_area_save_point_id;
    private ObscuredInt cur_map_id;
    private ObscuredInt cur_difficult_process_id;
    private ObscuredInt cur_chapter_process_id;
    private ObscuredInt cur_deep_hole_1000_process_id;

    public ObscuredInt curUseEquipGroupIdx = 1;
    /// <summary>
    /// Pet in use, or null. Within this class only initPet sets it.
    /// </summary>
    public CollectObj curPet;
    /// <summary>
    /// Items bound to the quick-use Q, food and water buttons. Each is null when the bag holds no
    /// eligible item.
    /// </summary>
    public CollectObj Q_item;
    public CollectObj FOOD_KEY_item;
    public CollectObj WATER_KEY_item;
    /// <summary>
    /// True when Q_item came from the saved hand-picked key. Once it is set, checkQByAddItem stops
    /// swapping in a stronger item.
    /// </summary>
    private bool isHasHandSetQ = false;

    /// <summary>
    /// Created in readLocalData (items, talents, achievements, quests, science, buffs) and
    /// initEquip (weapons, equipment); all are null until init runs.
    /// </summary>
    public PlayerItemListObj itemListObj;
    public WeaponListObj weaponListObj;
    public EquipListObj equipListObj;
    public BuffListObj buffListObj;
    public TalentListObj talentListObj;
    public AchieveListObj achieveListObj;
    public QuestListObj questListObj;
    public SurviorQuestListObj surviorQuestListObj;
    public ScienceListObj scienceListObj;

    /// <summary>
    /// Keys of unlocked make rules: three base rules plus those opened by level rows.
    /// </summary>
    public List<string> makeRuleList = new List<string>();
    public List<GameDataEditor.GDEMakeItemRootData> npcMakerRuleList = new List<GameDataEditor.GDEMakeItemRootData>();

    /// <summary>
    /// Epic pools per equipment slot, filled by initEpicRateAbout. An entry with type below 1000
    /// goes into these lists, and the matching s_ list takes entries of type 1000 or more.
    /// </summary>
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateForNear = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateForGun = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateFor11 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateFor12 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateFor13 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateFor14 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateFor15 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> epicRateForPet = new List<GameDataEditor.GDEEquipEpicRootData>();

    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateForNear = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateForGun = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateFor11 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateFor12 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateFor13 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateFor14 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateFor15 = new List<GameDataEditor.GDEEquipEpicRootData>();
    public List<GameDataEditor.GDEEquipEpicRootData> s_epicRateForPet = new List<GameDataEditor.GDEEquipEpicRootData>();

    /// <summary>
    /// Only stores the level and loads its row. init must run before the stat and list members are
    /// used, because the list objects are created there.
    /// </summary>
    public PlayerObj(int level)
    {
        this.curLevel = level;
        baseData = new GameDataEditor.GDEPlayerRootData("level" + level);
    }

    /// <summary>
    /// Order matters. The epic pools are filled first, then readLocalData restores state and builds
    /// every list object. Only after that is the server time request sent, because its callback
    /// reads questListObj.
    /// </summary>
    public void init() {
        initEpicRateAbout();
        readLocalData();

        initTime();
        Version_Update_Check.checkNow();
    }
    /// <summary>
    /// Needs init to have run, since it reads weaponListObj and the quick-use items chosen in
    /// readLocalData.
    /// </summary>
    public void initView()
    {
        weaponListObj.initView();
        initQItemView();
        initFoodItemView();
        initWaterItemView();

        MyGameGolbal.vGameingUIRoot.updatePowerBar(false);
        MyGameGolbal.vGameingUIRoot.updateExpBar(false);
        MyGameGolbal.vGameingUIRoot.updateBar();
    }

    public void initTime()
    {
        // Asynchronous: the reply arrives later through one of the two callbacks below.
        MyPlayFabUtil.getServerTime(getServerTimeSucc, getServerTimeErr);
    }
    private void getServerTimeSucc(GetTimeResult request)
    {
        // Passes the server's time to the quest list, which decides whether quests refresh.
        MyGameGolbal.playerObj.questListObj.checkTimeToRefresh(request.Time);
    }
    /// <summary>
    /// A failure is ignored, so no quest refresh check happens unless initTime is called again.
    /// </summary>
    private void getServerTimeErr(PlayFab.PlayFabError error)
    {
    }

    /// <summary>
    /// First step of updateAllCur. It puts every derived stat back to its value from baseData or
    /// Consts, so the bonus passes that follow start from scratch and repeated recomputes give the
    /// same result. Food and water are clamped to their new maxima, but curHp is not.
    /// </summary>
    public void reset()
    {
        // hp, the exp thresholds, atk, def and crit rate come from the level row; the other stats
        // start at 0 or a Consts value.
        maxHp = this.baseData.hp;
        curLevelExp = this.baseData.exp;
        nextLevelExp = this.baseData.next_exp;

        curAtkSpeedRateAdd = 0;
        curMoveSpeed = Consts.const_player_move_speed;

        curAtk = this.baseData.atk;
        curDef = this.baseData.def;
        curMingzhongRate = 0;
        curCrticalRate = this.baseData.crtical;
        curCrticalDamageRate = Consts.const_player_crtical_damage_rate;
        curShanbiRate = 0;
        curGoldRate = 0;
        curDropItemRate = 0;
        curDropItem_FoodWater_Rate = 0;
        curDropItem_hp_Rate = 0;
        curDropItem_material_Rate = 0;
        curDropItem_equip_Rate = 0;
        curDropItem_weapon_Rate = 0;
        curMagicRate = 0;
        curBlockRate = 0;
        curMoveSpeedUpRate = 0;
        curHealUpRate = 0;
        curAtkBlockDamageUpRate = 0;
        curDownByRemoteDamageRate = 0;
        curDownBySkillDamageRate = 0;
        curDownByLittleBossNearDamageRate = 0;
        curUpToLittleBossDamageRate = 0;
        curUpToBigBossDamageRate = 0;
        curUpToPeopleMonsterDamageRate = 0;
        curUpToAnimalMonsterDamageRate = 0;
        curUpToDestroyDamageRate = 0;
        curGetExpUpRate = 0;
        curDownDotDamage = 0;
        curDownScienceWorkTimeRate = 0;
        curDownScienceWorkCostRate = 0;
        curDownBaseCityTimeRate = 0;
        curDownBaseCityCostRate = 0;
        curUpScienceLevel_row = 0;
        curUpScienceLevel_lv = 0;
        curUpLabLevel_row = 0;
        curUpLabLevel_lv = 0;

        //monster invaild  
        curMissMoveSlowRate = 0;
        curMissDizzyRate = 0;
        curMissFreezeRate = 0;
        curMissDebuffDamageRate = 0;

        // Food and water limits come from Consts, not the level row, so levelling does not change
        // them.
        lostFoodSpeed = Consts.const_player_lost_food_speed;
        maxFood = Consts.const_player_food_max;
        if (curFood > maxFood)
        {
            curFood = maxFood;
        }
        lostWaterSpeed = Consts.const_player_lost_water_speed;
        maxWater = Consts.const_player_water_max;
        if (curWater > maxWater)
        {
            curWater = maxWater;
        }
    }

    /// <summary>
    /// Restores saved state. The steps depend on one another: itemListObj must exist before
    /// initEquip and the quick-slot lookups, every list object must exist before updateAllCur, and
    /// updateAllCur must run before the curHp fallback, which needs maxHp.
    /// </summary>
    private void readLocalData()
    {
        curPower = 0;
        curHp = SaveUtil.getPlayerHp();
        curFood = SaveUtil.getPlayerFood();
        curWater = SaveUtil.getPlayerWater();
        curUseEquipGroupIdx = SaveUtil.getPlayerEquipGroupIdx();

        // An empty string means there is no saved progress. The defaults are set and written back
        // at once, so the next load parses them.
        string cur_diff_map_area = SaveUtil.getDifMapAreaProcesId();
        if (cur_diff_map_area == string.Empty)
        {
            SaveUtil.saveName();
            this.curDifficult = 1;
            this.cur_map_id = 1;
            this.cur_area_id = Player_in_area_id.area0;
            this.cur_area_save_point_id = 0;
            this.cur_chapter_process_id = 1;
            this.cur_difficult_process_id = 1;
            this.cur_deep_hole_1000_process_id = 1;
            SaveUtil.saveDifMapAreaProcesId();
        }
        else
        {
            // Seven '|'-separated fields. For example "2|3|area0|1|4|2|1" gives difficulty 2, map
            // 3, area0, save point 1, chapter 4, difficulty progress 2 and deep hole progress 1.
            // Enum.Parse accepts an enum name such as area0 or its number.
            string[] values = cur_diff_map_area.Split(new char[] { '|' });
            this.curDifficult = int.Parse(values[0]);
            this.cur_map_id = int.Parse(values[1]);
            this.cur_area_id = (Player_in_area_id)System.Enum.Parse(typeof(Player_in_area_id), values[2]);
            this.cur_area_save_point_id = int.Parse(values[3]);
            this.cur_chapter_process_id = int.Parse(values[4]);
            this.cur_difficult_process_id = int.Parse(values[5]);
            this.cur_deep_hole_1000_process_id = int.Parse(values[6]);

            // Saved chapter progress beyond the open chapter count is cut back to
            // Consts.const_cur_version_chapter_open_number.
            if (this.cur_chapter_process_id > Consts.const_cur_version_chapter_open_number)
            {
                this.cur_chapter_process_id = Consts.const_cur_version_chapter_open_number;
            }
        }
        // Comparing with 0 matches the area enum member whose value is 0. In map 1 that area
        // starts the guide with base hp and food and water of 100, which are saved right away.
        if (this.cur_map_id == 1 && this.cur_area_id == 0)
        {
            MyGameGolbal.isGuide = 1;
            curHp = this.baseData.hp;
            curFood = 100;
            curWater = 100;
            SaveUtil.savePlayerVal();
        }
        this.cur_area_type = Player_in_area_type.normal;

        itemListObj = new PlayerItemListObj();
        talentListObj = new TalentListObj();
        achieveListObj = new AchieveListObj();
        questListObj = new QuestListObj();
        SaveUtil.saveQuestAbout();
        surviorQuestListObj = new SurviorQuestListObj();
        scienceListObj = new ScienceListObj();
        buffListObj = new BuffListObj();
        // ObscuredPrefs.GetInt returns 0 for a missing key, so 0 covers both a new save and zero
        // exp. In that case the key is written so that it exists.
        if (ObscuredPrefs.GetInt(Consts.const_localstorge_key + "Player_cur_exp") == 0)
        {
            ObscuredPrefs.SetInt(Consts.const_localstorge_key + "Player_cur_exp", 0);
            curExp = 0;
        }
        else
        {
            curExp = ObscuredPrefs.GetInt(Consts.const_localstorge_key + "Player_cur_exp");
        }
        
        initEquip();
        updateQItem();
        updateFoodItem();
        updateWaterItem();

        // Computes maxHp and the other derived stats from the lists just built.
        updateAllCur();
        // A saved hp of 0 is treated as unset and filled to the freshly computed maxHp.
        if (curHp == 0)
        {
            curHp = maxHp;
        }

        isOpenBaseCity = SaveUtil.GetOneSysIsOpen(System_Name_All.baseCity);
        isOpenCamp = SaveUtil.GetOneSysIsOpen(System_Name_All.camp);

        // Both depend on curLevel, and the make rules also depend on the saved system-open flags,
        // so they run after those are known.
        initMakeList();
        initNpcMakerList();

        playerName = SaveUtil.getPlayerName();
    }

    /// <summary>
    /// Rebuilds makeRuleList from scratch: three base rules, then every level row up to curLevel
    /// adds its open_make_rule, where "0" means none and '|' separates several keys. Example: at
    /// level 4 with rows "0", "makeA", "makeB|makeC", "0" and bi_er open, the list becomes make1,
    /// make2, make3, makeA, makeB, makeC.
    /// </summary>
    private void initMakeList()
    {
        makeRuleList.Clear();
        makeRuleList.Add("make1");
        makeRuleList.Add("make2");
        makeRuleList.Add("make3");

        List<GameDataEditor.GDEPlayerRootData> all_list = GameDataEditor.GDEDataManager.GetAllItems<GameDataEditor.GDEPlayerRootData>();
        for (int i = 0; i < all_list.Count; i++)
        {
            GameDataEditor.GDEPlayerRootData root = all_list[i];
            // The break means rows are expected in rising level order: the first row above
            // curLevel ends the scan.
            if (root.level <= this.curLevel)
            {
                if (root.open_make_rule != "0")
                {
                    // The level 3 row counts only once the bi_er system is open. levelUp never
                    // adds level 3 rules, so they enter the list only through this rebuild.
                    if (root.level == 3 && !SaveUtil.GetOneSysIsOpen(System_Name_All.bi_er))
                    {
                        continue;
                    }
                    if (root.open_make_rule.IndexOf('|') >= 0)
                    {
                        string[] arr = root.open_make_rule.Split(new char[] { '|' });
                        for (int j = 0; j < arr.Length; j++)
                        {
                            makeRuleList.Add(arr[j]);
                        }
                    }
                    else
                    {
                        makeRuleList.Add(root.open_make_rule);
                    }
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Scans npcMake101 up to npcMake199 and keeps rows while each has an open_level from 1 to
    /// curLevel. The first row outside that range ends the scan, so later rows are not read even if
    /// they are open. The kept rows are then sorted by open_level, highest first.
    /// </summary>
    private void initNpcMakerList()
    {
        this.npcMakerRuleList.Clear();
        for (int i = 101; i < 200; i++)
        {
            GameDataEditor.GDEMakeItemRootData root = new GameDataEditor.GDEMakeItemRootData("npcMake" + i);
            if (root.open_level > 0 && root.open_level <= this.curLevel)
            {
                this.npcMakerRuleList.Add(root);
            }
            else
            {
                break;
            }
        }
        // Returns 0 for nulls or the same object; otherwise comparing y to x gives descending
        // order. List.Sort is not stable, so rows with equal open_level may change order.
        this.npcMakerRuleList.Sort(delegate (GameDataEditor.GDEMakeItemRootData x, GameDataEditor.GDEMakeItemRootData y) {
            if (x == null || y == null || x == y)
            {
                return 0;
            }
            return y.open_level.CompareTo(x.open_level);}
        );

        // The rows npcMake901 to 903 are inserted at the front one by one, so the last one opened
        // ends up first. With 901 and 902 open, the list begins 902, 901, then the sorted rows.
        for (int i = 901; i < 904; i++)
        {
            GameDataEditor.GDEMakeItemRootData root = new GameDataEditor.GDEMakeItemRootData("npcMake" + i);
            if (root.open_level > 0 && root.open_level <= this.curLevel)
            {
                this.npcMakerRuleList.Insert(0, root);
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Loads the area settings row into MyGameGolbal.cur_area_set_base. Type 1 builds the key from
    /// progress: difficulty 2, map 3 and area0 give "hard2_map3_area0_area_set", since the enum
    /// appends its name. Types 2 to 4 use fixed keys, type 5 uses "map" + map id + "_area_set", and
    /// any other type leaves the global unchanged.
    /// </summary>
    public void updateCurAreaBaseSet(int type = 1)
    {
        System.Text.StringBuilder cur = new System.Text.StringBuilder();
        if (type == 1)
        {
            cur.Append("hard");
            cur.Append(this.curDifficult);
            cur.Append("_map");
            cur.Append(this.cur_map_id);
            cur.Append("_");
            cur.Append(this.cur_area_id);
            cur.Append("_area_set");
            GameDataEditor.GDECurAreaSetRootData cur_area_set_base = new GameDataEditor.GDECurAreaSetRootData(cur.ToString());
            MyGameGolbal.cur_area_set_base = cur_area_set_base;
        }
        else if (type == 2)
        {
            GameDataEditor.GDECurAreaSetRootData cur_area_set_base = new GameDataEditor.GDECurAreaSetRootData("deep_hole_1000_area_set");
            MyGameGolbal.cur_area_set_base = cur_area_set_base;
        }
        else if (type == 3)
        {
            GameDataEditor.GDECurAreaSetRootData cur_area_set_base = new GameDataEditor.GDECurAreaSetRootData("hard1_map999_area0_area_set");
            MyGameGolbal.cur_area_set_base = cur_area_set_base;
        }
        else if (type == 4)
        {
            GameDataEditor.GDECurAreaSetRootData cur_area_set_base = new GameDataEditor.GDECurAreaSetRootData("hard1_map998_area0_area_set");
            MyGameGolbal.cur_area_set_base = cur_area_set_base;
        }
        else if (type == 5)
        {
            GameDataEditor.GDECurAreaSetRootData cur_area_set_base = new GameDataEditor.GDECurAreaSetRootData("map" + this.cur_map_id + "_area_set");
            MyGameGolbal.cur_area_set_base = cur_area_set_base;
        }
    }

    /// <summary>
    /// Gives experience and returns the amount added. A positive number
    /// is used as it is. A number of 0 means one level's span divided by kill_count, or 1000 for a
    /// big boss, raised by the exp bonus. A negative number gives 0. Level 90 and above gains
    /// nothing.
    /// </summary>
    public int getExp(int number, int monsterLevel = 0, bool isBigBoss = false)
    {
        if (this.curLevel >= 90)
        {
            return 0;
        }

        int real_exp = 0;
        if (number > 0)
        {
            real_exp = number;
        }
        else if (number == 0)
        {
            // Example: a span of 1000 with kill_count 20 gives 50, and curGetExpUpRate 0.5 adds 25
            // for 75. A big boss replaces the base with 1000 before the bonus, so the bonus raises
            // it too.
            real_exp = Mathf.CeilToInt((this.nextLevelExp - this.curLevelExp) / this.baseData.kill_count);
            if (isBigBoss)
            {
                real_exp = 1000;
            }
            if ((float)MyGameGolbal.playerObj.curGetExpUpRate != 0)
            {
                real_exp += Mathf.CeilToInt(real_exp * MyGameGolbal.playerObj.curGetExpUpRate);
            }
        }

        // Killing a lower-level monster costs 5% per level of gap, floored and never below 0.
        // Player 12 against monster 10 turns 75 into 75 - floor(0.1 * 75) = 68. A higher monster
        // or monsterLevel 0 leaves the amount unchanged, and this step also applies to a positive
        // number.
        if (monsterLevel != 0 && this.curLevel > monsterLevel)
        {
            int abs = Mathf.Abs(this.curLevel - monsterLevel);
            real_exp -= Mathf.FloorToInt((abs * 0.05f) * real_exp);
            if (real_exp <= 0)
            {
                real_exp = 0;
            }
        }

        // curExp is a running total, saved on each gain. At most one levelUp runs per call, and
        // the next gain is checked against the new nextLevelExp.
        curExp += real_exp;
        ObscuredPrefs.SetInt(Consts.const_localstorge_key + "Player_cur_exp", curExp);

        if (curExp >= nextLevelExp)
        {
            levelUp();
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.updateExpBar(false);
        }

        return real_exp;
    }

    /// <summary>
    /// Raises the level by one unless it is already 90. Plays the effects, loads the next level
    /// row, rebuilds stats and refills hp. Grants a talent point from level 5, checks achievements,
    /// adds the new row's make rules and then rebuilds the NPC maker list.
    /// </summary>
    public void levelUp()
    {
        if (curLevel >= 90) {
            return;
        }
        // curLevel still holds the old value here, so this runs on the step from 7 to 8.
        if (this.curLevel == 7)
        {
            MyGameGolbal.vGameingUIRoot.openBagNewIcon();
            MyGameGolbal.vGameingUIRoot.showAchieveMini();
            MyGameGolbal.vGameingUIRoot.showAlertTxt("已开启成就奖励领取!", 15f);
        }
        AudioController.Play("level_up");
        MyGameGolbal.playerViewJs.level_up_effect.SetActive(true);
        // Chronos timeline: the effect is switched off after 2 seconds of that timeline's time.
        MyGameGolbal.globalTimeline.Plan(2f, () =>
        {
            MyGameGolbal.playerViewJs.level_up_effect.SetActive(false);
        });
        this.curLevel += 1;
        Aries_GameDataStatisticalAnalysis._Instince.LevelUp(curLevel);
        MyPlayFabUtil.updateMyData();
        // The new row must be loaded before updateAllCur, because its reset reads hp, exp and
        // next_exp from the row.
        this.baseData = new GameDataEditor.GDEPlayerRootData("level" + this.curLevel);
        SaveUtil.savePlayerLevel();
        updateAllCur();
        // hp is refilled only after maxHp has been recomputed for the new level.
        curHp = maxHp;
        SaveUtil.savePlayerHp();
        MyGameGolbal.vGameingUIRoot.updateBar();
        MyGameGolbal.vGameingUIRoot.updateExpBar(true);
        // Checked after the increment, so every level from 5 upward grants a point.
        if (this.curLevel >= 5)
        {
            talentListObj.getOnePoint();
        }
        MyGameGolbal.playerObj.achieveListObj.check_Achieve_player_level_up();
        
        // Level 3 rules are left to initMakeList, which adds them only when the bi_er system is
        // open. New rules are also added to the UI grid and flagged as new.
        if (this.baseData.open_make_rule != "0" && this.curLevel != 3)
        {
            if (this.baseData.open_make_rule.IndexOf('|') >= 0)
            {
                string[] arr = this.baseData.open_make_rule.Split(new char[] { '|' });
                for (int j = 0; j < arr.Length; j++)
                {
                    makeRuleList.Add(arr[j]);
                    MyGameGolbal.vGameingUIRoot.addMakePrefabToGrid(arr[j], true,true);
                }
            }
            else
            {
                makeRuleList.Add(this.baseData.open_make_rule);
                MyGameGolbal.vGameingUIRoot.addMakePrefabToGrid(this.baseData.open_make_rule,  true, true);
            }
            MyGameGolbal.vGameingUIRoot.openMakeNewIcon();
        }

        initNpcMakerList();
    }

    /// <summary>
    /// With a pet_key, saves "pet_key|pet_local_key" and selects the item by its local key. Without
    /// one, restores from that saved string using the part after '|'. Stats are not recomputed
    /// here, so the pet's epics count from the next updateAllCur.
    /// </summary>
    public void initPet(string pet_key = "", string pet_local_key = "")
    {
        if (pet_key != string.Empty)
        {
            ObscuredPrefs.SetString(Consts.const_localstorge_key + "cur_pet_id", pet_key + "|" + pet_local_key);
            this.curPet = itemListObj.getItemByLocalKey(pet_local_key);
        }
        else
        {
            string pet = ObscuredPrefs.GetString(Consts.const_localstorge_key + "cur_pet_id");
            // IndexOf > 0 also rejects a string that starts with '|'.
            if (pet != string.Empty && pet.IndexOf('|') > 0)
            {
                string[] pet_info_arr = pet.Split(new char[] { '|' });
                this.curPet = itemListObj.getItemByLocalKey(pet_info_arr[1]);
            }
        }
        // A pet view is created only when a pet was found.
        if (curPet != null)
        {
            MyGameGolbal.playerViewJs.createPet(curPet.baseData.pb_key);
        }
    }

    public bool hasUsePetNow()
    {
        return this.curPet != null;
    }

    /// <summary>
    /// Builds weaponListObj and equipListObj from saved '|'-separated keys, where "null" marks an
    /// empty slot. A missing weapon save, or the starting area, gives three empty weapon slots, or
    /// a preset set when Build_Set.gb_is_high_lv_account is on. A missing equipment save gives
    /// eleven empty slots, or a preset on that same flag.
    /// </summary>
    public void initEquip()
    {
        string equip_weapon_info = SaveUtil.loadWeaponList();
        // The starting-area check (map 1, area value 0) discards saved weapons, but saved
        // equipment is kept.
        if (equip_weapon_info == string.Empty || (this.cur_map_id == 1 && this.cur_area_id == 0))
        {
            equip_weapon_info = "null|null|null";
            if (Build_Set.gb_is_high_lv_account) {
                equip_weapon_info = "near1_70_6|usp1_70_6|ak1_70_6|near1_70_6";
            }
        }
        this.weaponListObj = new WeaponListObj(equip_weapon_info.Split(new char[] { '|' }));
        string equip_eq_info = SaveUtil.loadEquipList();
        if (equip_eq_info == string.Empty)
        {
            equip_eq_info = "null|null|null|null|null|null|null|null|null|null|null";
            if (Build_Set.gb_is_high_lv_account) {
                equip_eq_info = "clothes_71_6|shose_72_6|pants_73_6|hat_75_6|armor_77_6|null|null";
                curHp = maxHp;
            }
        }
        this.equipListObj = new EquipListObj(equip_eq_info.Split(new char[] { '|' }));
    }

    /// <summary>
    /// Called at the respawn after a death: hp is filled up by maxHp, every buff is cleared and
    /// power drained. Power is capped at 0, so it ends empty.
    /// </summary>
    public void playDead()
    {
        changeHp(Mathf.FloorToInt(this.maxHp - 0));
        buffListObj.clearAllBuff();
        // If isPowering was on, changePower turns it off and recomputes stats. While
        // MyGameGolbal.isDrive is set, this call changes nothing.
        changePower(-150f);
    }

    /// <summary>
    /// Always allows the pickup; no weight check is made.
    /// </summary>
    public bool checkWeightCanPick(CollectObj item)
    {
        return true;
    }

    public bool checkUseBuffItem(GameDataEditor.GDEBuffRootData buffSetData)
    {
        return this.buffListObj.checkUseBuffItem(buffSetData);
    }

    /// <summary>
    /// Rebuilds every derived stat, and the order matters. Percentage bonuses from talents, science
    /// and buffs multiply curAtk, maxHp and curDef as they stand, so they include flat equipment
    /// gains and earlier percentages. Example: base atk 100 plus a +20 weapon gives 120. A type 1
    /// talent with value1 0.125 at level 2 then adds ceil(120 * 0.25) = 30, giving 150 before
    /// science and buffs.
    /// </summary>
    public void updateAllCur()
    {
        reset();
        updatePowerEffect();
        updateEquipEffect();
        updatePetEffect();
        updateTalentEffect();
        updateScienceEffect();
        updateBuffEffect();
        scienceListObj.updateScienceSkill();
    }
    /// <summary>
    /// Expects the keys col0 to col3 in scienceListObj.col_arr, each with at least six entries, and
    /// applies each entry through addOneScienceEffect.
    /// </summary>
    public void updateScienceEffect(){
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                addOneScienceEffect(scienceListObj.col_arr["col" + i][j]);
            }
        }
    }
    /// <summary>
    /// Types 1 to 3 raise attack, max hp or defence by value1 × level of the current total, rounded
    /// up. Types 4 to 7 add value1 × level to a rate. Level 0 or a type above 7 adds nothing.
    /// Example: type 2 with value1 0.125 at level 2 on maxHp 400 adds ceil(400 * 0.25) = 100.
    /// </summary>
    private void addOneScienceEffect(ScienceObj scienceObj){
        
        int level = scienceObj.curLevel;
        GameDataEditor.GDEScienceRootData baseData = scienceObj.baseData;

        if (level > 0 && baseData.type <= 7)
        {
            if (baseData.type == 1)
            {
                curAtk += Mathf.CeilToInt(curAtk * (baseData.value1 * level));
            }
            else if (baseData.type == 2)
            {
                maxHp += Mathf.CeilToInt(maxHp * (baseData.value1 * level));
            }
            else if (baseData.type == 3)
            {
                curDef += Mathf.CeilToInt(curDef * (baseData.value1 * level)); 
            }
            else if (baseData.type == 4)
            {
                curCrticalDamageRate += (baseData.value1 * level);
            }
            else if (baseData.type == 5)
            {             
                curMingzhongRate += (baseData.value1 * level);
            }
            else if (baseData.type == 6)
            {
                curCrticalRate += (baseData.value1 * level);
            }
            else if (baseData.type == 7)
            {
                curShanbiRate += (baseData.value1 * level);
            }
        }
    }

    /// <summary>
    /// Walks the three talent columns, each a dictionary keyed "row_0" upward. The keys must run
    /// without gaps up to Count - 1.
    /// </summary>
    public void updateTalentEffect()
    {
        for (int i = 0; i < this.talentListObj.col_1_arr.Count; i++)
        {
            for (int j = 0; j < this.talentListObj.col_1_arr["row_" + i].Count; j++)
            {
                TalentObj oneTalentBase = this.talentListObj.col_1_arr["row_" + i][j];
                addOneTalentEffect(oneTalentBase);
            }
        }
        for (int i = 0; i < this.talentListObj.col_2_arr.Count; i++)
        {
            for (int j = 0; j < this.talentListObj.col_2_arr["row_" + i].Count; j++)
            {
                TalentObj oneTalentBase = this.talentListObj.col_2_arr["row_" + i][j];
                addOneTalentEffect(oneTalentBase);
            }
        }
        for (int i = 0; i < this.talentListObj.col_3_arr.Count; i++)
        {
            for (int j = 0; j < this.talentListObj.col_3_arr["row_" + i].Count; j++)
            {
                TalentObj oneTalentBase = this.talentListObj.col_3_arr["row_" + i][j];
                addOneTalentEffect(oneTalentBase);
            }
        }
    }
    /// <summary>
    /// Same type table as addOneScienceEffect, scaled by the talent's level instead of the science
    /// level.
    /// </summary>
    private void addOneTalentEffect(TalentObj talentObj)
    {
        int curLevel = talentObj.curLevel;
        GameDataEditor.GDETalentRootData baseData = talentObj.baseData;

        if (curLevel > 0 && baseData.type <= 7)
        {
            if (baseData.type == 1)
            {
                this.curAtk += Mathf.CeilToInt(this.curAtk * (baseData.value1 * curLevel));
            }
            else if (baseData.type == 2)
            {
                this.maxHp += Mathf.CeilToInt(this.maxHp * (baseData.value1 * curLevel));
            }
            else if (baseData.type == 3)
            {
                this.curDef += Mathf.CeilToInt(this.curDef * (baseData.value1 * curLevel));
            }
            else if (baseData.type == 4)
            {
                this.curCrticalDamageRate += (baseData.value1 * curLevel);
            }
            else if (baseData.type == 5)
            {
                this.curMingzhongRate += (baseData.value1 * curLevel);
            }
            else if (baseData.type == 6)
            {
                this.curCrticalRate += (baseData.value1 * curLevel);
            }
            else if (baseData.type == 7)
            {
                this.curShanbiRate += (baseData.value1 * curLevel);
            }
        }
    }

    /// <summary>
    /// Pet epics get a null eqBase. Of the epic types, only 25 to 27 read eqBase, and those types
    /// are left out of epicRateForPet.
    /// </summary>
    public void updatePetEffect()
    {
        if (this.curPet != null)
        {
            addEpicEffect(this.curPet.hasEpicBase1, null);
            addEpicEffect(this.curPet.hasEpicBase2, null);
            addEpicEffect(this.curPet.hasEpicBase3, null);
            addEpicEffect(this.curPet.hasSuperEpicBase1, null);
            addEpicEffect(this.curPet.hasSuperEpicBase2, null);
        }
    }

    /// <summary>
    /// Every worn equipment piece counts, but among weapons only curWeaponObj, the one in use,
    /// counts.
    /// </summary>
    public void updateEquipEffect()
    {
        for (int i = 0; i < equipListObj.equipArr.Count; i++)
        {
            if (equipListObj.equipArr[i] != null)
            {
                EquipObj one = equipListObj.equipArr[i];
                addOneEquipEffect(one.itemObj);
            }
        }
        if (weaponListObj.curWeaponObj != null)
        {
            addOneEquipEffect(weaponListObj.curWeaponObj.itemObj);
        }
    }

    /// <summary>
    /// Adds the piece's flat stats, then its up to five epic rolls and its stone. The epics and
    /// stone scale this piece's own base values, not the player totals.
    /// </summary>
    private void addOneEquipEffect(CollectObj eq)
    {
        GameDataEditor.GDEEquipRootData eqBase = eq.hasEquipBase;
        this.curAtk += eqBase.atk;
        this.maxHp += eqBase.hp;
        this.curDef += eqBase.def;
        this.curMingzhongRate += eqBase.mingzhongRate;
        this.curCrticalRate += eqBase.crticalRate;
        this.curShanbiRate += eqBase.shanbiRate;
        this.curCrticalDamageRate += eqBase.crticalDamageRate;

        addEpicEffect(eq.hasEpicBase1, eqBase);
        addEpicEffect(eq.hasEpicBase2, eqBase);
        addEpicEffect(eq.hasEpicBase3, eqBase);
        addEpicEffect(eq.hasSuperEpicBase1, eqBase);
        addEpicEffect(eq.hasSuperEpicBase2, eqBase);

        addStoneEffect(eq.hasStone, eqBase);
    }

    /// <summary>
    /// Types 4012, 4014 and 4013 add value1 times this piece's base atk, hp or def, rounded up. For
    /// example, value1 0.25 on base atk 40 adds 10. Other stone types add nothing here.
    /// </summary>
    private void addStoneEffect(CollectObj stone, GameDataEditor.GDEEquipRootData eqBase)
    {
        if (stone == null)
        {
            return;
        }

        if (stone.myStoneBase.type == 4012)
        {
            curAtk += Mathf.CeilToInt(stone.myStoneBase.value1 * eqBase.atk);
        }
        else if (stone.myStoneBase.type == 4014)
        {
            maxHp += Mathf.CeilToInt(stone.myStoneBase.value1 * eqBase.hp);
        }
        else if (stone.myStoneBase.type == 4013)
        {
            curDef += Mathf.CeilToInt(stone.myStoneBase.value1 * eqBase.def);
        }
    }

    /// <summary>
    /// Maps an epic type to one stat. Most types add value1 straight to a rate. Types 25 to 27 add
    /// a share of the piece's base hp, atk or def, rounded up, and they read eqBase. A null epic or
    /// an unlisted type adds nothing.
    /// </summary>
    private void addEpicEffect(GameDataEditor.GDEEquipEpicRootData epicBase, GameDataEditor.GDEEquipRootData eqBase)
    {
        if (epicBase == null)
        {
            return;
        }
        
        if (epicBase.type == 51)
        {
            this.curDropItemRate += epicBase.value1;
        }
        else if (epicBase.type == 52)
        {
            this.curMagicRate += epicBase.value1;
        }
        else if (epicBase.type == 13)
        {
            this.curMoveSpeedUpRate += epicBase.value1;
        }
        else if (epicBase.type == 14)
        {
            this.curHealUpRate += epicBase.value1;
        }
        else if (epicBase.type == 15)
        {
            this.curAtkBlockDamageUpRate += epicBase.value1;
        }
        else if (epicBase.type == 16)
        {
            this.curDownByRemoteDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 17)
        {
            this.curDownBySkillDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 18)
        {
            this.curGetExpUpRate += epicBase.value1;
        }
        else if (epicBase.type == 19)
        {
            this.curDownByLittleBossNearDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 21)
        {
            curCrticalRate += epicBase.value1;
        }
        else if (epicBase.type == 22)
        {
            curMingzhongRate += epicBase.value1;
        }
        else if (epicBase.type == 23)
        {
            curShanbiRate += epicBase.value1;
        }
        else if (epicBase.type == 24)
        {
            curCrticalDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 25)
        {
            maxHp += Mathf.CeilToInt(epicBase.value1 * eqBase.hp);
        }
        else if (epicBase.type == 26)
        {
            curAtk += Mathf.CeilToInt(epicBase.value1 * eqBase.atk);
        }
        else if (epicBase.type == 27)
        {
            curDef += Mathf.CeilToInt(epicBase.value1 * eqBase.def);
        }
        else if (epicBase.type == 28)
        {
            curMissDizzyRate += epicBase.value1;
        }
        else if (epicBase.type == 29)
        {
            curMissFreezeRate += epicBase.value1;
        }
        else if (epicBase.type == 30)
        {
            curMissMoveSlowRate += epicBase.value1;
        }
        else if (epicBase.type == 31)
        {
            curMissDebuffDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 32)
        {
            curUpToPeopleMonsterDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 33)
        {
            curUpToAnimalMonsterDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 34)
        {
            curUpToDestroyDamageRate += epicBase.value1;
        }
        else if (epicBase.type == 1009)
        {
            curBlockRate += epicBase.value1;
        }
    }

    /// <summary>
    /// Also saves the buff list, so every updateAllCur writes it.
    /// </summary>
    public void updateBuffEffect()
    {
        foreach (BuffObj one in buffListObj.buffList)
        {
            addOneBuffEffect(one);
        }
        SaveUtil.SavePlayerBuffList(buffListObj.buffList);
    }

    /// <summary>
    /// Stacks scale most buffs by curFloor. For example, sub_type 9110 with value1 0.25 and 2
    /// floors on atk 200 adds ceil(200 * 0.5) = 100. The flat parts of types 11 and 12, and all of
    /// 9114, ignore curFloor. Percentages use the totals built so far, and buffs are the last pass.
    /// </summary>
    private void addOneBuffEffect(BuffObj buffObj)
    {
        GameDataEditor.GDEBuffRootData buffSetData = buffObj.baseData;
        if (buffSetData.sub_type == 9110 || buffSetData.sub_type == 9117)
        {
            this.curAtk += Mathf.CeilToInt(this.curAtk * buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 2)
        {
            this.maxHp += Mathf.CeilToInt(this.maxHp * buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 9111)
        {
            this.curDef += Mathf.CeilToInt(this.curDef * buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 4)
        {
            this.curCrticalDamageRate += (buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 9112)
        {
            this.curMingzhongRate += (buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 6)
        {
            this.curCrticalRate += (buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 7)
        {
            this.curShanbiRate += (buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 9)
        {
            this.curMagicRate += (buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 11)
        {
            this.curAtk += Mathf.CeilToInt(this.curAtk * buffSetData.value1 * buffObj.curFloor);
            this.curCrticalRate += buffSetData.value2;
        }
        else if (buffSetData.sub_type == 12)
        {
            this.maxHp += Mathf.CeilToInt(this.maxHp * buffSetData.value1 * buffObj.curFloor);
            this.curShanbiRate += buffSetData.value1;
        }
        else if (buffSetData.sub_type == 13)
        {
            this.maxHp += Mathf.CeilToInt(this.maxHp * buffSetData.value1 * buffObj.curFloor);
            this.curDef += Mathf.CeilToInt(this.curDef * buffSetData.value1 * buffObj.curFloor);
        }
        else if (buffSetData.sub_type == 9114)
        {
            this.curMoveSpeedUpRate += buffSetData.value1;
        }
    }

    public void updatePowerEffect()
    {
        if (isPowering)
        {
        if (MyGameGolbal.playerObj.talentListObj.powerUpAddMingZhong != 0)
        {
            this.curMingzhongRate += MyGameGolbal.playerObj.talentListObj.powerUpAddMingZhong;
        }
        if (MyGameGolbal.playerObj.talentListObj.powerUpAddShanBi != 0)
        {
            this.curShanbiRate += MyGameGolbal.playerObj.talentListObj.powerUpAddShanBi;
        }
        }
    }

    /// <summary>
    /// Applies a buff in stages: a chance roll for three sub types, a sound, an immunity roll
    /// against the player's curMiss rates, then storing the buff, recomputing stats and showing
    /// effects. A resisted buff returns after its sound has played and shows DamageObj type 12 with
    /// no damage.
    /// </summary>
    public void addBuff(BuffObj buff, bool isMustCast = false)
    {
        // Sub types 9104, 9105 and 9106 land only when a 0..1 roll is at most value1, so value1
        // 0.3 lands about 30% of the time. isMustCast skips this roll but not the immunity roll.
        if (!isMustCast)
        {
            if (buff.baseData.sub_type == 9104
                || buff.baseData.sub_type == 9105
                || buff.baseData.sub_type == 9106)
            {
                if (UnityEngine.Random.Range(0f, 1f) > buff.baseData.value1)
                {
                    return;
                }
            }
        }
        if (buff.baseData.sub_type == 9101)
        {
            AudioController.Play("ice_ball");
        }
        else if (buff.baseData.sub_type == 9102)
        {//火热
            AudioController.Play("buff_burn");
        }
        else if (buff.baseData.sub_type == 9103)
        {
            AudioController.Play("black3_boom");
        }
        else if (buff.baseData.sub_type == 9104)
        {//冰爆
            AudioController.Play("ice_boom");
        }
        else if (buff.baseData.sub_type == 9105)
        {
            AudioController.Play("black3_boom");
        }
        else if (buff.baseData.sub_type == 9106)
        {
            AudioController.Play("buff_web");
        }
        // Immunity rolls: 9101 and 9102 use curMissDebuffDamageRate, 9104 and 91042 use
        // curMissFreezeRate, 9105 uses curMissDizzyRate and 91032 uses curMissMoveSlowRate. A rate
        // of 0.25 resists about a quarter of the time.
        if (buff.baseData.sub_type == 9101
            || buff.baseData.sub_type == 9102)
        {
            if (UnityEngine.Random.Range(0f, 1f) < MyGameGolbal.playerObj.curMissDebuffDamageRate)
            {//以免掉免疫debuff
                NumberUtil.showPlayerDamage(new DamageObj(12, 0, 0), 1);
                return;
            }
        }
        else if (buff.baseData.sub_type == 9104 || buff.baseData.sub_type == 91042)
        {
            if (UnityEngine.Random.Range(0f, 1f) < MyGameGolbal.playerObj.curMissFreezeRate)
            {//以免掉冰冻
                NumberUtil.showPlayerDamage(new DamageObj(12, 0, 0), 1);
                return;
            }
        }
        else if (buff.baseData.sub_type == 9105)
        {
            if (UnityEngine.Random.Range(0f, 1f) < MyGameGolbal.playerObj.curMissDizzyRate)
            {
                NumberUtil.showPlayerDamage(new DamageObj(12, 0, 0), 1);
                return;
            }
        }
        else if (buff.baseData.sub_type == 91032)
        {
            if (UnityEngine.Random.Range(0f, 1f) < MyGameGolbal.playerObj.curMissMoveSlowRate)
            {
                NumberUtil.showPlayerDamage(new DamageObj(12, 0, 0), 1);
                return;
            }
        }
        // buffListObj decides whether this is a new entry. Stats are recomputed either way, but
        // the view effects below start only for a new buff.
        bool is_new = buffListObj.addBuff(buff);
        updateAllCur();
        if (is_new)
        {
            if (buff.baseData.sub_type == 9101)
            {//buff sub_type - 毒
                MyGameGolbal.playerViewJs.openPosionBuffEffect();
            }
            else if ((buff.baseData.sub_type == 9102))
            {//buff sub_type - 火烧
                MyGameGolbal.playerViewJs.openBurnBuffEffect();
            }
            else if ((buff.baseData.sub_type == 9103))
            {
                MyGameGolbal.playerViewJs.openSlowDownEffect();
            }
            else if ((buff.baseData.sub_type == 9104))
            {
                MyGameGolbal.playerViewJs.openFreezeEffect();
            }
            else if ((buff.baseData.sub_type == 9105))
            {
                MyGameGolbal.playerViewJs.openDizzyEffect();
            }
            else if ((buff.baseData.sub_type == 9106))
            {
                MyGameGolbal.playerViewJs.openWebEffect();
            }
            else if ((buff.baseData.sub_type == 9113))
            {
                MyGameGolbal.playerViewJs.openBleedEffect();
            }
            else if ((buff.baseData.sub_type == 9115))
            {
                MyGameGolbal.playerViewJs.openWuDiEffect();
            }
            else if ((buff.baseData.sub_type == 9118))
            {
                MyGameGolbal.playerViewJs.openHpHotEffect();
            }
            else if ((buff.baseData.sub_type == 9119))
            {
                MyGameGolbal.playerViewJs.openZuZhouEffect();
            }
        }
        // This general pickup effect plays for these sub types even when the buff was not new.
        if ((buff.baseData.sub_type == 9109)
            || (buff.baseData.sub_type == 9110)
            || (buff.baseData.sub_type == 9111)
            || (buff.baseData.sub_type == 9112)
            || (buff.baseData.sub_type == 9114)
            || (buff.baseData.sub_type == 9115)
            || (buff.baseData.sub_type == 9116)
            || (buff.baseData.sub_type == 9118)
            )
        {
            MyGameGolbal.playerViewJs.openGetBuffNormalEffect();
        }
    }

    /// <summary>
    /// Only main_type 1 buffs rebuild stats on removal; buffs of other main types are just dropped
    /// from the list.
    /// </summary>
    public void delBuff(BuffObj buff)
    {
        buffListObj.delBuff(buff);
        if (buff.baseData.main_type == 1)
        {
            updateAllCur();
        }
    }

    /// <summary>
    /// Applies both effect slots of the item but does not lower count itself. An item at count 0 is
    /// removed from the bag; otherwise the item list is saved.
    /// </summary>
    public void useItemForBag(CollectObj collectObj)
    {
        castBaseAndEffect(collectObj.baseData.valueType1, collectObj.baseData.value1);
        castBaseAndEffect(collectObj.baseData.valueType2, collectObj.baseData.value2);
        if (collectObj.count == 0)
        {
            itemListObj.delItem(collectObj);
        }
        else
        {
            SaveUtil.SavePlayerItemList();
        }
    }

    /// <summary>
    /// Lowers count, never below 0, then applies the item's effects once, whatever count was
    /// passed.
    /// </summary>
    public void delItemAnyForBag(CollectObj collectObj, int count)
    {
        collectObj.count -= count;
        if (collectObj.count < 0)
        {
            collectObj.count = 0;
        }
        useItemForBag(collectObj);
    }

    /// <summary>
    /// effectType 0 does nothing. 1 heals a percentage of maxHp, 2 and 3 add food or water, and 4
    /// adds the buff keyed "buff" + effectValue. Other types do nothing.
    /// </summary>
    public void castBaseAndEffect(int effectType, float effectValue)
    {
        if (effectType == 0)
        {
            return;
        }
        else if (effectType == 1)
        {
            // effectValue is a percentage: 25 on maxHp 400 gives ceil(0.25 * 400) = 100, and
            // curHealUpRate 0.5 adds 50 for 150. The popup shows only when the heal is positive.
            int real_add = Mathf.CeilToInt(effectValue / 100 * (this.maxHp));
            if (curHealUpRate != 0)
            {
                real_add += Mathf.CeilToInt(real_add * curHealUpRate);
            }
            changeHp(real_add, true);
            DamageObj dobj = new DamageObj(9, real_add);
            if (real_add > 0)
            {
                NumberUtil.showPlayerDamage(dobj);
            }
        }
        else if (effectType == 2)
        {
            // Any fraction in effectValue is dropped by the int cast.
            changeFood((int)effectValue, true);
            DamageObj dobj = new DamageObj(31, (int)effectValue);
            NumberUtil.showPlayerDamage(dobj);
        }
        else if (effectType == 3)
        {
            changeWater((int)effectValue, true);
            DamageObj dobj = new DamageObj(32, (int)effectValue);
            NumberUtil.showPlayerDamage(dobj);
        }
        else if (effectType == 4)
        {
            // A whole float such as 12 formats as "12", which gives the key buff12.
            this.addBuff(new BuffObj("buff" + effectValue, -1, 0));
        }
    }

    /// <summary>
    /// Clamps power to 0..100 and reports a crossing: hundred when power reaches 100 from not
    /// powering, zero when it reaches 0 while powering, and other in all other cases. Each crossing
    /// flips isPowering and rebuilds stats, so the power bonuses appear or vanish. A val of 0 only
    /// refreshes the bar.
    /// </summary>
    public PoewrType changePower(float val)
    {
        if (MyGameGolbal.isDrive)
        {
            return PoewrType.other;
        }
        if (val > 0)
        {
            if (val + curPower > 100)
            {
                curPower = 100;
            }
            else
            {
                curPower += val;
            }
        }
        else if (val < 0)
        {
            if (val + curPower < 0)
            {
                curPower = 0;
            }
            else
            {
                curPower += val;
            }
        }

        // The clamps above set exactly 100 or 0 when a step passes a limit, so filling or draining
        // lands on these values.
        if (curPower == 100 && !isPowering)
        {
            isPowering = true;
            updateAllCur();
            MyGameGolbal.vGameingUIRoot.updatePowerBar(isPowering);
            return PoewrType.hundred;
        }
        else if (curPower == 0 && isPowering)
        {
            isPowering = false;
            updateAllCur();
            MyGameGolbal.vGameingUIRoot.updatePowerBar(isPowering);
            return PoewrType.zero;
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.updatePowerBar(isPowering);
            return PoewrType.other;
        }
        
    }

    /// <summary>
    /// Clamps hp to 0..maxHp, saves it and updates the bar with kind 1. An item loss that would go
    /// below 0 leaves 1 instead; a loss landing exactly on 0 leaves 0. Example: curHp 30 with val
    /// -50 gives 0, or 1 when isByItem is set.
    /// </summary>
    public void changeHp(int val, bool isByItem = false)
    {
        if (val > 0)
        {
            if (val + curHp > maxHp)
            {
                curHp = maxHp;
            }
            else
            {
                curHp += val;
            }
        }
        else if (val < 0)
        {
            if (val + curHp < 0)
            {
                curHp = 0;
                if (isByItem)
                {
                    curHp = 1;
                }
            }
            else
            {
                curHp += val;
            }
        }
        SaveUtil.savePlayerHp();
        MyGameGolbal.vGameingUIRoot.updateBar(val, 1, isByItem);
    }

    /// <summary>
    /// Same clamp and save as changeHp, applied to food, with bar kind 2 and no floor of 1 for
    /// items.
    /// </summary>
    public void changeFood(int val, bool isByItem = false)
    {
        if (val > 0)
        {
            if (val + curFood > maxFood)
            {
                curFood = maxFood;
            }
            else
            {
                curFood += val;
            }
        }
        else if (val < 0)
        {
            if (val + curFood < 0)
            {
                curFood = 0;
            }
            else
            {
                curFood += val;
            }
        }
        SaveUtil.savePlayerFood();
        MyGameGolbal.vGameingUIRoot.updateBar(val, 2, isByItem);
    }

    /// <summary>
    /// Same clamp and save for water, with bar kind 3.
    /// </summary>
    public void changeWater(int val, bool isByItem = false)
    {
        if (val > 0)
        {
            if (val + curWater > maxWater)
            {
                curWater = maxWater;
            }
            else
            {
                curWater += val;
            }
        }else if (val < 0)
        {
            if (val + curWater < 0)
            {
                curWater = 0;
            }
            else
            {
                curWater += val;
            }
        }
        SaveUtil.savePlayerWater();
        MyGameGolbal.vGameingUIRoot.updateBar(val, 3, isByItem);
    }

    public void setCurAreaType(Player_in_area_type type)
    {
        this.cur_area_type = type;
    }
    public Player_in_area_type getCurAreaType()
    {
        return this.cur_area_type;
    }

    /// <summary>
    /// Passing isSaveNow false lets a caller change several progress values and save once;
    /// SaveUtil.saveDifMapAreaProcesId stores all seven together.
    /// </summary>
    public void setCurAreaId(Player_in_area_id id, bool isSaveNow = true)
    {
        this.cur_area_id = id;
        if (isSaveNow)
        {
            SaveUtil.saveDifMapAreaProcesId();
        }
    }
    public Player_in_area_id getCurAreaId()
    {
        return this.cur_area_id;
    }

    /// <summary>
    /// Same save rule as setCurAreaId.
    /// </summary>
    public void setCurAreaSavePointId(int id, bool isSaveNow = true)
    {
        this.cur_area_save_point_id = id;
        if (isSaveNow)
        {
            SaveUtil.saveDifMapAreaProcesId();
        }
    }
    public int getCurAreaSavePointId()
    {
        return this.cur_area_save_point_id;
    }

    /// <summary>
    /// Same save rule as setCurAreaId.
    /// </summary>
    public void setCurMapId(int id, bool isSaveNow = true)
    {
        this.cur_map_id = id;
        if (isSaveNow)
        {
            SaveUtil.saveDifMapAreaProcesId();
        }
    }
    public int getCurMapId()
    {
        return this.cur_map_id;
    }

    /// <summary>
    /// Same save rule as setCurAreaId.
    /// </summary>
    public void setCurDifficult(int number, bool isSaveNow = true)
    {
        this.curDifficult = number;
        if (isSaveNow)
        {
            SaveUtil.saveDifMapAreaProcesId();
        }
    }
    public int getCurDifficult()
    {
        return this.curDifficult;
    }

    /// <summary>
    /// Chapter progress only moves forward, and only while the difficulty being played is the
    /// progress difficulty. Going past the open chapter count caps it and opens the next difficulty
    /// with an alert. Example: with 5 chapters open, difficulty 2 equal to progress 2 and chapter
    /// 5, setting 6 caps at 5 and calls setCurDifficultProcessId(3, true). That call resets the
    /// chapter to 1 if 3 difficulties are open. A plain chapter move is not saved here.
    /// </summary>
    public void setChapterProcessId(int id)
    {
        if (this.cur_chapter_process_id < id && this.curDifficult == this.cur_difficult_process_id)
        {
            this.cur_chapter_process_id = id;
            if (this.cur_chapter_process_id > Consts.const_cur_version_chapter_open_number)
            {
                this.cur_chapter_process_id = Consts.const_cur_version_chapter_open_number;
                int next_diff = getCurDifficultProcessId() + 1;
                setCurDifficultProcessId(next_diff, true);
            }
        }
    }

    /// <summary>
    /// A difficulty of 0 means the progress chapter. An earlier difficulty counts as fully open,
    /// the progress difficulty gives current progress, and a later one gives 0.
    /// </summary>
    public int getChapterProcessId(int difficult = 0)
    {
        if (difficult == 0)
        {
            return this.cur_chapter_process_id;
        }
        else if (difficult < getCurDifficultProcessId())
        {
            return Consts.const_cur_version_chapter_open_number;
        }
        else if (difficult == getCurDifficultProcessId())
        {
            return this.cur_chapter_process_id;
        }
        return 0;
    }

    /// <summary>
    /// Moves forward only, and only up to Consts.const_cur_version_difficult_open_number. A new
    /// difficulty restarts chapter progress at 1 and is saved at once.
    /// </summary>
    public void setCurDifficultProcessId(int id, bool isAlert)
    {
        if (this.cur_difficult_process_id < id && id <= Consts.const_cur_version_difficult_open_number)
        {
            this.cur_difficult_process_id = id;
            this.cur_chapter_process_id = 1;
            SaveUtil.saveDifMapAreaProcesId();
            if (isAlert)
            {
                MyGameGolbal.vGameingUIRoot.clearDifficult();
                MyGameGolbal.playerObj.achieveListObj.check_difficult_clear();
            }
        }
    }
    public int getCurDifficultProcessId()
    {
        return this.cur_difficult_process_id;
    }

    /// <summary>
    /// Adds one to the deep hole progress and saves all progress values.
    /// </summary>
    public void setCurDeepHole1000ProcessId(int addNum = 1)
    {
        this.cur_deep_hole_1000_process_id++;
        SaveUtil.saveDifMapAreaProcesId();
    }
    public int getCurDeepHole1000ProcessId()
    {
        return this.cur_deep_hole_1000_process_id;
    }

    /// <summary>
    /// Sorts one epic into the per-slot pools by use_in_part, and by type into the normal list
    /// (below 1000) or the s_ list. One entry can land in several pools: use_in_part 1 goes to all
    /// seven slot pools, 3 to every pool except Near and Gun, and 9 to Near, Gun, 15 and 12.
    /// </summary>
    private void initOneEpicBase(GameDataEditor.GDEEquipEpicRootData epicData)
    {
        if (epicData.use_in_part == 11
            || epicData.use_in_part == 1
            || epicData.use_in_part == 2
            || epicData.use_in_part == 9
            )
        {
            if (epicData.type < 1000)
            {
                epicRateForNear.Add(epicData);
            }
            else
            {
                s_epicRateForNear.Add(epicData);
            }
        }
        if (epicData.use_in_part == 12
            || epicData.use_in_part == 1
            || epicData.use_in_part == 2
            || epicData.use_in_part == 9
            )
        {
            if (epicData.type < 1000)
            {
                epicRateForGun.Add(epicData);
            }
            else
            {
                s_epicRateForGun.Add(epicData);
            }
        }
        if (epicData.use_in_part == 4
            || epicData.use_in_part == 3
            || epicData.use_in_part == 1
            || epicData.use_in_part == 8
            || epicData.use_in_part == 10)
        {
            if (epicData.type < 1000)
            {
                epicRateFor11.Add(epicData);
            }
            else
            {
                s_epicRateFor11.Add(epicData);
            }
        }
        if (epicData.use_in_part == 4
            || epicData.use_in_part == 3
            || epicData.use_in_part == 1
            || epicData.use_in_part == 8
            || epicData.use_in_part == 9)
        {
            if (epicData.type < 1000)
            {
                epicRateFor15.Add(epicData);
            }
            else
            {
                s_epicRateFor15.Add(epicData);
            }
        }
        if (epicData.use_in_part == 5
            || epicData.use_in_part == 3
            || epicData.use_in_part == 1
            || epicData.use_in_part == 9
            || epicData.use_in_part == 13)
        {
            if (epicData.type < 1000)
            {
                epicRateFor12.Add(epicData);
            }
            else
            {
                s_epicRateFor12.Add(epicData);
            }
        }
        if (epicData.use_in_part == 6
            || epicData.use_in_part == 3
            || epicData.use_in_part == 1
            || epicData.use_in_part == 13)
        {
            if (epicData.type < 1000)
            {
                epicRateFor13.Add(epicData);
            }
            else
            {
                s_epicRateFor13.Add(epicData);
            }
        }
        if (epicData.use_in_part == 7
            || epicData.use_in_part == 3
            || epicData.use_in_part == 1
            || epicData.use_in_part == 10
            || epicData.use_in_part == 13)
        {
            if (epicData.type < 1000)
            {
                epicRateFor14.Add(epicData);
            }
            else
            {
                s_epicRateFor14.Add(epicData);
            }
        }
        // The pet pool takes a fixed list of types that need no equipment base. Types above 1000
        // also go to s_epicRateForPet, so a type of exactly 1000 reaches no pet pool.
        if (epicData.type == 51
            || epicData.type == 52
            || epicData.type == 13
            || epicData.type == 14
            || epicData.type == 15
            || epicData.type == 16
            || epicData.type == 17
            || epicData.type == 18
            || epicData.type == 19
            || epicData.type == 21
            || epicData.type == 22
            || epicData.type == 23
            || epicData.type == 24
            || epicData.type == 28
            || epicData.type == 29
            || epicData.type == 30
            || epicData.type == 31
            || epicData.type == 32
            || epicData.type == 33
            || epicData.type == 34
            )
        {
            epicRateForPet.Add(epicData);
        }
        if (epicData.type > 1000)
        {
            s_epicRateForPet.Add(epicData);
        }
    }

    /// <summary>
    /// Reads epRnd_1 upward and then s_epRnd_1 upward, at most 60 each, stopping at the first row
    /// with a null desc. Both feed the same sorter, so each row's type chooses its pool, not its
    /// prefix. Nothing is cleared first, so a second call would add every row again.
    /// </summary>
    private void initEpicRateAbout()
    {
        for (int i = 1; i <= 60; i++)
        {
            GameDataEditor.GDEEquipEpicRootData epicData = new GameDataEditor.GDEEquipEpicRootData("epRnd_" + i);
            if (epicData.desc == null)
            {
                break;
            }
            initOneEpicBase(epicData);
        }

        for (int i = 1; i <= 60; i++)
        {
            GameDataEditor.GDEEquipEpicRootData epicData = new GameDataEditor.GDEEquipEpicRootData("s_epRnd_" + i);
            if (epicData.desc == null)
            {
                break;
            }
            initOneEpicBase(epicData);
        }
    }

    /// <summary>
    /// A saved key other than "null" that is still in the bag wins and marks the choice as
    /// hand-set. Otherwise the type 1 item other than hp9 with the highest value1 is chosen, or
    /// null when there is none.
    /// </summary>
    public void updateQItem()
    {
        string item_key = SaveUtil.getQuickQKey();

        if (item_key != "null")
        {
            CollectObj item = itemListObj.getItem(item_key);
            if (item != null)
            {
                this.Q_item = item;
                this.isHasHandSetQ = true;
                return;
            }
        }

        List<CollectObj> all = MyGameGolbal.playerObj.itemListObj.itemList;
        List<CollectObj> noHp9 = new List<CollectObj>();
        for (int i = 0; i < all.Count; i++)
        {
            CollectObj collectObj = all[i];
            if (collectObj.baseData.type == 1 && collectObj.baseData.pb_key != "hp9")
            {
                noHp9.Add(collectObj);
            }
        }
        if (noHp9.Count > 0)
        {
            // Descending by value1, so index 0 holds the strongest item.
            noHp9.Sort(delegate (CollectObj a, CollectObj b)
            {
                if (a.baseData.value1 > b.baseData.value1)
                    return -1;
                else if (a.baseData.value1 < b.baseData.value1)
                    return 1;
                else
                    return 0;
            });
        }
        if (noHp9.Count > 0)
        {
            CollectObj maxHpItem = noHp9[0];
            this.Q_item = maxHpItem;
        }
        else
        {
            this.Q_item = null;
        }
    }

    public void initQItemView()
    {
        if (Q_item != null)
        {
            MyGameGolbal.vGameingUIRoot.updateQBtn(Q_item);
            MyGameGolbal.vGameingUIRoot.liveQBtn(true);
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.liveQBtn(false);
        }
    }

    /// <summary>
    /// Called for an added item. For type 1: an empty slot takes it unless it is hp9, and the same
    /// item refreshes the button. A stronger item replaces the current one only when the current
    /// one was not hand-set.
    /// </summary>
    public void checkQByAddItem(CollectObj item)
    {
        if (item.baseData.type == 1)
        {
            if (this.Q_item == null && item.data_key !="hp9")
            {
                this.Q_item = item;
                MyGameGolbal.vGameingUIRoot.updateQBtn(item);
                MyGameGolbal.vGameingUIRoot.liveQBtn(true);
            }
            else if (this.Q_item != null && item.data_key == this.Q_item.data_key)
            {
                MyGameGolbal.vGameingUIRoot.updateQBtn(this.Q_item);
            }
            else if (!isHasHandSetQ &&
                (this.Q_item != null && item.baseData.value1 > this.Q_item.baseData.value1)
                )
            {
                this.Q_item = item;
                MyGameGolbal.vGameingUIRoot.updateQBtn(item);
                MyGameGolbal.vGameingUIRoot.liveQBtn(true);
            }
        }
    }

    /// <summary>
    /// Like updateQItem, but with no saved choice the first eligible type 2 item in bag order is
    /// taken, not the strongest. Six listed food keys are never picked automatically.
    /// </summary>
    public void updateFoodItem()
    {
        string food_item_key = SaveUtil.getQuickFoodKey();
        if (food_item_key != "null")
        {
            CollectObj foodItem = itemListObj.getItem(food_item_key);
            if (foodItem != null)
            {
                this.FOOD_KEY_item = foodItem;
                return;
            }
        }

        List<CollectObj> all = MyGameGolbal.playerObj.itemListObj.itemList;
        bool hasOne = false;
        for (int i = 0; i < all.Count; i++)
        {
            CollectObj collectObj = all[i];
            if (collectObj.baseData.type == 2
                && collectObj.baseData.pb_key != "food5" 
                && collectObj.baseData.pb_key != "food8"
                && collectObj.baseData.pb_key != "food10"
                && collectObj.baseData.pb_key != "food11"
                && collectObj.baseData.pb_key != "food14"
                && collectObj.baseData.pb_key != "food16")
            {
                this.FOOD_KEY_item = collectObj;
                hasOne = true;
                break;
            }
        }
        if (!hasOne)
        {
            this.FOOD_KEY_item = null;
        }
    }

    public void initFoodItemView()
    {
        if (FOOD_KEY_item != null)
        {
            MyGameGolbal.vGameingUIRoot.updateFoodKeyBtn(FOOD_KEY_item);
            MyGameGolbal.vGameingUIRoot.liveFoodKeyBtn(true);
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.liveFoodKeyBtn(false);
        }
    }

    /// <summary>
    /// Only fills an empty food slot, or refreshes the button for the same item; a new item never
    /// replaces the current one.
    /// </summary>
    public void checkFoodByAddItem(CollectObj item)
    {
        if (item.baseData.type == 2)
        {
            if (this.FOOD_KEY_item == null)
            {
                if (item.baseData.pb_key != "food5" 
                    && item.baseData.pb_key != "food8"
                    && item.baseData.pb_key != "food10"
                    && item.baseData.pb_key != "food11"
                    && item.baseData.pb_key != "food14"
                    && item.baseData.pb_key != "food16")
                {
                    this.FOOD_KEY_item = item;
                    MyGameGolbal.vGameingUIRoot.updateFoodKeyBtn(item);
                    MyGameGolbal.vGameingUIRoot.liveFoodKeyBtn(true);
                }
            }
            else if (this.FOOD_KEY_item != null && item.data_key == this.FOOD_KEY_item.data_key)
            {
                MyGameGolbal.vGameingUIRoot.updateFoodKeyBtn(this.FOOD_KEY_item);
            }
        }
    }

    /// <summary>
    /// Same rule for water: the saved key first, then the first type 3 item other than water3,
    /// water6 and water7.
    /// </summary>
    public void updateWaterItem()
    {
        string water_item_key = SaveUtil.getQuickWaterKey();
        if (water_item_key != "null")
        {
            CollectObj waterItem = itemListObj.getItem(water_item_key);
            if (waterItem != null)
            {
                this.WATER_KEY_item = waterItem;
                return;
            }
        }

        bool hasOne = false;
        List<CollectObj> all = MyGameGolbal.playerObj.itemListObj.itemList;
        for (int i = 0; i < all.Count; i++)
        {
            CollectObj collectObj = all[i];
            if (collectObj.baseData.type == 3 && collectObj.baseData.pb_key != "water3" && collectObj.baseData.pb_key != "water6" && collectObj.baseData.pb_key != "water7")
            {
                this.WATER_KEY_item = collectObj;
                hasOne = true;
                break;
            }
        }
        if (!hasOne)
        {
            this.WATER_KEY_item = null;
        }
    }

    public void initWaterItemView()
    {
        if (WATER_KEY_item != null)
        {
            MyGameGolbal.vGameingUIRoot.updateWaterKeyBtn(WATER_KEY_item);
            MyGameGolbal.vGameingUIRoot.liveWaterKeyBtn(true);
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.liveWaterKeyBtn(false);
        }
    }

    /// <summary>
    /// Water version of checkFoodByAddItem, with the same three excluded keys as updateWaterItem.
    /// </summary>
    public void checkWaterByAddItem(CollectObj item)
    {
        if (item.baseData.type == 3)
        {
            if (this.WATER_KEY_item == null)
            {
                if (item.baseData.pb_key != "water3" && item.baseData.pb_key != "water6" && item.baseData.pb_key != "water7")
                {
                    this.WATER_KEY_item = item;
                    MyGameGolbal.vGameingUIRoot.updateWaterKeyBtn(item);
                    MyGameGolbal.vGameingUIRoot.liveWaterKeyBtn(true);
                }
            }
            else if (this.WATER_KEY_item != null && item.data_key == this.WATER_KEY_item.data_key)
            {
                MyGameGolbal.vGameingUIRoot.updateWaterKeyBtn(this.WATER_KEY_item);
            }
        }
    }

    /// <summary>
    /// Returns the first stone of the given type, checking the weapon in use first and then
    /// equipment in slot order. Returns null if none matches.
    /// </summary>
    public GameDataEditor.GDEStoneRootData getStoneInEquipListByType(int stoneType)
    {
        WeaponObj oneWeapon = MyGameGolbal.playerObj.weaponListObj.curWeaponObj;
        if (oneWeapon != null)
        {
            if (oneWeapon.itemObj.hasStone != null && oneWeapon.itemObj.hasStone.myStoneBase.type == stoneType)
            {
                return oneWeapon.itemObj.hasStone.myStoneBase;
            }
        }
        for (int i = 0; i < equipListObj.equipArr.Count; i++)
        {
            EquipObj oneEquip = equipListObj.equipArr[i];
            if (oneEquip != null)
            {
                if (oneEquip.itemObj.hasStone != null && oneEquip.itemObj.hasStone.myStoneBase.type == stoneType)
                {
                    return oneEquip.itemObj.hasStone.myStoneBase;
                }
            }
        }
        return null;
    }
}
