/*
 * Tracks achievement progress for each achievement type. The constructor collects the distinct
 * types from the game data rows. It then restores each type's current level and claimed reward
 * levels from a saved string split on '|', writing a default level-1 entry per type on first run.
 * The check methods are called from gameplay events. Each returns early once a type's current
 * level is past its max_level; otherwise most of them raise and save a counter in MyGameGolbal and
 * call getNewAchieve once the current row's value1 threshold is met. getNewAchieve moves the type
 * to its next level's row, flags it new and saves the whole status string again.
 * updateShowAchieveList sorts every row into new, finished and in-progress lists for display, and
 * getAchieveReward grants items and records the claimed level.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;

public class AchieveListObj{
    /// <summary>
    /// One entry per distinct achievement type, keyed by type; every check method indexes it with a
    /// fixed type, so a type missing from the data table makes that lookup throw
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<int, AchieveCurInfo> curAchieveDict = new Dictionary<int, AchieveCurInfo>();
    /// <summary>
    /// Distinct types in the order they first appear in the data table. This order is also the
    /// position order of segments in the saved status string, so reordering types in the data
    /// changes which saved segment each type reads back.
    /// </summary>
    private List<int> achieveTypeArr = new List<int>();
    /// <summary>
    /// Every achievement row from the game data; updateShowAchieveList classifies each one against
    /// its type's current level.
    /// </summary>
    private List<GDEAchieveRootData> allAchieveList = new List<GDEAchieveRootData>();
    public List<AchieveObj> progressAchieveList = new List<AchieveObj>();
    public List<AchieveObj> overAchieveList = new List<AchieveObj>();
    public List<AchieveObj> newAchieveList = new List<AchieveObj>(); //仅显示用
    public ObscuredInt curPoint = 0;
    public AchieveListObj(){
        allAchieveList = GDEDataManager.GetAllItems<GDEAchieveRootData>();
        SaveUtil.loadAchieveCountAbout();
        // A linear scan removes duplicate types while keeping first-seen order, e.g. rows with
        // types 101,101,102 give [101,102].
        for(int a=0;a<allAchieveList.Count;a++){
            GDEAchieveRootData item = allAchieveList[a];
            bool isHas = false;
            for(int b=0;b<achieveTypeArr.Count;b++){
                if(achieveTypeArr[b] == item.type){
                    isHas = true;
                    break;
                }
            }
            if(!isHas){
                achieveTypeArr.Add(item.type);
            }
        }

        string saveAchieveSta = ObscuredPrefs.GetString(Consts.const_localstorge_key + "Player_Achieve_cur_status");
        // On first run, builds one segment per type at level 1 with reward field "0" (nothing
        // claimed), plus six "tmp,1,0" padding segments. For types 101 and 102 this gives
        // "ach_101,1,0|ach_102,1,0|tmp,1,0|..." with six tmp segments in all.
        if(saveAchieveSta == string.Empty){
            for(int a=0;a<achieveTypeArr.Count;a++){
                saveAchieveSta += "ach_"+achieveTypeArr[a]+",1,0" + "|";
            }
            saveAchieveSta += "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0";
        }
        // Segments are matched to types by position only, and the "ach_" label in field 0 is never
        // read. A type added to the data after a save reads one of the trailing "tmp,1,0" segments
        // and so starts at level 1 with no claimed rewards.
        string[] everySta = saveAchieveSta.Split('|');
        for(int i=0;i<achieveTypeArr.Count;i++){
            string eveStaItem = everySta[i];
            string[] eveData = eveStaItem.Split(',');
            int type = achieveTypeArr[i];
            // Field 1 is the type's current level. Field 2 is the claimed-reward list that
            // AchieveCurInfo parses, e.g. "0*1*2".
            int curLevel = int.Parse(eveData[1]);
            string reward_sta = eveData[2];
            // Loads the data row for the current level by key, e.g. type 101 at level 3 reads
            // "achieve101_3".
            GDEAchieveRootData baseData = new GDEAchieveRootData("achieve"+type+"_"+curLevel);
            curAchieveDict.Add(type, new AchieveCurInfo(type, curLevel, baseData, reward_sta));
        }
    }

    /// <summary>
    /// Rebuilds all three display lists from scratch, placing each row by comparing its level with
    /// its type's curLevel. Take curLevel 3 with isNew set: level 2 goes to newAchieveList, level 1
    /// to overAchieveList, level 3 to progressAchieveList, and level 4 goes nowhere. The row at
    /// curLevel is left out when its level is 99.
    /// </summary>
    public void updateShowAchieveList(){
        newAchieveList.Clear();
        overAchieveList.Clear();
        progressAchieveList.Clear();

        for(int i=0;i<allAchieveList.Count;i++){
            GDEAchieveRootData item = allAchieveList[i];
            // This lookup cannot miss, because the constructor built curAchieveDict from the types
            // of these same rows.
            AchieveCurInfo curInfo = curAchieveDict[item.type];
            if(item.level == (int)curInfo.curLevel-1 && curInfo.isNew){
                // Clearing the flag here means the row just completed is listed as new only on the
                // first refresh after it unlocks; later refreshes put it in overAchieveList.
                curInfo.isNew = false;
                newAchieveList.Add(new AchieveObj(item, true, true));
            }else if(item.level < (int)curInfo.curLevel){
                overAchieveList.Add(new AchieveObj(item, true, false));
            }else if(item.level == (int)curInfo.curLevel && item.level != 99){ //最后一级显示完成，其他隐藏
                progressAchieveList.Add(new AchieveObj(item, false, false));
            }
        }
        
    }

    /// <summary>
    /// Throws KeyNotFoundException for a type that has no entry.
    /// </summary>
    public AchieveCurInfo getAchieveCurInfoByType(int type){
        return curAchieveDict[type];
    }

    /// <summary>
    /// Grants up to three reward items through the player's item list, skipping any slot whose
    /// count is 0. It then records this row's level as claimed and saves, so the claim survives a
    /// reload.
    /// </summary>
    public void getAchieveReward(GDEAchieveRootData baseData){
        //发奖
        if(baseData.reward_count_1 != 0){
            CollectObj item = new CollectObj(baseData.reward_1, baseData.reward_count_1);
            MyGameGolbal.playerObj.itemListObj.pickItem(item, false, true, true);
        }
        if(baseData.reward_count_2 != 0){
            CollectObj item = new CollectObj(baseData.reward_2, baseData.reward_count_2);
            MyGameGolbal.playerObj.itemListObj.pickItem(item, false, true, true);
        }
        if(baseData.reward_count_3 != 0){
            CollectObj item = new CollectObj(baseData.reward_3, baseData.reward_count_3);
            MyGameGolbal.playerObj.itemListObj.pickItem(item, false, true, true);
        }

        curAchieveDict[baseData.type].getOneReward(baseData.level);
        saveAchieveCurStatus();
    }

    /// <summary>
    /// curLevel is the level just reached; the type advances to curLevel+1.
    /// </summary>
    public void getNewAchieve(int type, int curLevel){
        curLevel++;
        // Every unlock except type 207 also counts toward type 207. Skipping 207 itself keeps
        // check_Achieve_get_count, which calls back into getNewAchieve(207, ...), from counting
        // its own unlock. That nested unlock and its save finish before this call goes on.
        if(type != 207){
            check_Achieve_get_count();
        }
        // The popup receives the completed level's row, so it must run before updateCurInfo
        // replaces baseData with the next level's row.
        MyGameGolbal.vGameingUIRoot.showGetNewAchieve(curAchieveDict[type].baseData);
        GDEAchieveRootData baseData = new GDEAchieveRootData("achieve"+type+"_"+curLevel);
        curAchieveDict[type].updateCurInfo(curLevel, baseData);
        saveAchieveCurStatus();
    }

    /// <summary>
    /// Rewrites the entire status in achieveTypeArr order, the same position order the constructor
    /// reads, then adds the six padding segments. A type at level 3 with levels 1 and 2 claimed
    /// writes "ach_101,3,0*1*2|".
    /// </summary>
    private void saveAchieveCurStatus(){
        string saveAchieveSta = string.Empty;
        for(int a=0;a<achieveTypeArr.Count;a++){
            AchieveCurInfo item = curAchieveDict[achieveTypeArr[a]];
            saveAchieveSta = saveAchieveSta + item.printSaveKey() + "|";
        }
        saveAchieveSta += "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0" + "|" + "tmp,1,0";
        ObscuredPrefs.SetString(Consts.const_localstorge_key + "Player_Achieve_cur_status", saveAchieveSta);
    }

    /// <summary>
    /// Shows the pattern most counting checks share. The counter rises and is saved only while the
    /// type still has levels left. The threshold is compared with the running total, not a
    /// per-level count: if level 1 needs value1 10 and level 2 needs 50, the 10th kill unlocks
    /// level 1 and the 50th unlocks level 2. Each call can advance at most one level, because it
    /// makes a single comparison.
    /// </summary>
    public void check_Achieve_kill_monster_count(){
        AchieveCurInfo curInfo = curAchieveDict[101];
        // baseData is the row for the current level. Once curLevel is past its max_level, later
        // events neither count nor unlock.
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_kill_monster_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_kill_monster_count){
            getNewAchieve(101, curInfo.curLevel);
        }
    }

    public void check_Achieve_kill_little_boss_count(){
        AchieveCurInfo curInfo = curAchieveDict[102];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_kill_little_boss_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_kill_little_boss_count){
            getNewAchieve(102, curInfo.curLevel);
        }
    }

    public void check_Achieve_kill_boss_count(){
        AchieveCurInfo curInfo = curAchieveDict[103];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_kill_boss_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_kill_boss_count){
            getNewAchieve(103, curInfo.curLevel);
        }
    }

    /// <summary>
    /// No counter is kept; the threshold is compared directly with the player's current level, so
    /// the method can be called at any time.
    /// </summary>
    public void check_Achieve_player_level_up(){
        AchieveCurInfo curInfo = curAchieveDict[104];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        if(curInfo.baseData.value1 <= MyGameGolbal.playerObj.curLevel){
            getNewAchieve(104, curInfo.curLevel);
        }
    }

    public void check_Achieve_player_chapter_clear(){
        AchieveCurInfo curInfo = curAchieveDict[105];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        // The saved max map id rises by only one per call, and only when the current map id is
        // higher. With a stored 2 and a current map of 5, one call raises it to 3, and catching up
        // takes further calls.
        if(MyGameGolbal.playerObj.getCurMapId() > MyGameGolbal.Achieve_max_map_id){
            MyGameGolbal.Achieve_max_map_id++;
            SaveUtil.saveAchieveCountAbout();
            if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_max_map_id){
                getNewAchieve(105, curInfo.curLevel);
            }
        }
    }

    public void check_Achieve_crtical_kill_monster_count(){
        AchieveCurInfo curInfo = curAchieveDict[107];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_dead_crtical_kill_monster_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_dead_crtical_kill_monster_count){
            getNewAchieve(107, curInfo.curLevel);
        }
    }

    public void check_Achieve_safe_survivor_count(){
        AchieveCurInfo curInfo = curAchieveDict[108];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_safe_survivor_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_safe_survivor_count){
            getNewAchieve(108, curInfo.curLevel);
        }
    }

    public void check_Achieve_kill_box_count(){
        AchieveCurInfo curInfo = curAchieveDict[201];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_kill_box_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_kill_box_count){
            getNewAchieve(201, curInfo.curLevel);
        }
    }

    public void check_Achieve_kill_car_count(){
        AchieveCurInfo curInfo = curAchieveDict[202];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_kill_car_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_kill_car_count){
            getNewAchieve(202, curInfo.curLevel);
        }
    }

    public void check_Achieve_little_fallDown_count(){
        AchieveCurInfo curInfo = curAchieveDict[203];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_little_fallDown_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_little_fallDown_count){
            getNewAchieve(203, curInfo.curLevel);
        }
    }

    public void check_Achieve_search_count(){
        AchieveCurInfo curInfo = curAchieveDict[204];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_search_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_search_count){
            getNewAchieve(204, curInfo.curLevel);
        }
    }

    public void check_Achieve_pick_up_weapon_count(){
        AchieveCurInfo curInfo = curAchieveDict[205];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_pick_up_weapon_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_pick_up_weapon_count){
            getNewAchieve(205, curInfo.curLevel);
        }
    }

    /// <summary>
    /// Uses value2 as the required rarity. Every equipment slot and every weapon slot must hold an
    /// item of at least that rarity; an empty (null) slot or a lower rarity returns without
    /// unlocking. No counter is kept.
    /// </summary>
    public void check_Achieve_Equip_rarity_all(){
        AchieveCurInfo curInfo = curAchieveDict[206];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        int rarity = curInfo.baseData.value2;
        for(int i=0;i<MyGameGolbal.playerObj.equipListObj.equipArr.Count;i++){
            EquipObj item = MyGameGolbal.playerObj.equipListObj.equipArr[i];
            if(item == null || rarity > item.itemObj.baseData.rarity){
                return;
            }
        }
        for(int i=0;i<MyGameGolbal.playerObj.weaponListObj.weaponArr.Count;i++){
            WeaponObj item = MyGameGolbal.playerObj.weaponListObj.weaponArr[i];
            if(item == null || rarity > item.itemObj.baseData.rarity){
                return;
            }
        }
        getNewAchieve(206, curInfo.curLevel);
    }

    /// <summary>
    /// Counts unlocks of all other types; getNewAchieve calls it for every type except 207.
    /// </summary>
    public void check_Achieve_get_count(){
        AchieveCurInfo curInfo = curAchieveDict[207];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_get_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_get_count){
            getNewAchieve(207, curInfo.curLevel);
        }
    }

    public void check_Achieve_pick_item_count(){
        AchieveCurInfo curInfo = curAchieveDict[208];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_pick_item_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_pick_item_count){
            getNewAchieve(208, curInfo.curLevel);
        }
    }

    public void check_Achieve_pick_epic_item_count(){
        AchieveCurInfo curInfo = curAchieveDict[209];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_pick_epic_item_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_pick_epic_item_count){
            getNewAchieve(209, curInfo.curLevel);
        }
    }

    /// <summary>
    /// Adds the crafted amount instead of 1, so a batch of 5 counts as 5 toward value1.
    /// </summary>
    public void check_Achieve_make_heal_count(int count){
        AchieveCurInfo curInfo = curAchieveDict[301];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_make_heal_count += count;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_make_heal_count){
            getNewAchieve(301, curInfo.curLevel);
        }
    }

    public void check_Achieve_make_food_count(int count){
        AchieveCurInfo curInfo = curAchieveDict[302];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_make_food_count += count;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_make_food_count){
            getNewAchieve(302, curInfo.curLevel);
        }
    }

    public void check_Achieve_make_equip_count(){
        AchieveCurInfo curInfo = curAchieveDict[303];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_make_equip_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_make_equip_count){
            getNewAchieve(303, curInfo.curLevel);
        }
    }

    /// <summary>
    /// SaveUtil records this item for the group and returns a log array. The achievement unlocks
    /// only when no element from index 1 onward is "0"; element 0 is not checked.
    /// </summary>
    public void check_Achieve_make_group_equip(CollectObj item, string group_key){
        AchieveCurInfo curInfo = curAchieveDict[304];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        string[] modelLog = SaveUtil.saveAchieveGroupEquipAbout(item, group_key);
        bool isYes = true;
        for(int i=1;i<modelLog.Length;i++){
            if(modelLog[i] == "0"){
                isYes = false;
                break;
            }
        }
        if(isYes){
            getNewAchieve(304, curInfo.curLevel);
        }
    }

    /// <summary>
    /// Compares value1 directly with the base city level held in sysObj; no counter is kept.
    /// </summary>
    public void check_baseCity_level_up(){
        AchieveCurInfo curInfo = curAchieveDict[501];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        if(curInfo.baseData.value1 <= MyGameGolbal.sysObj.curBaseCityLevel){
            getNewAchieve(501, curInfo.curLevel);
        }
    }

    public void check_science_point_count(){
        AchieveCurInfo curInfo = curAchieveDict[502];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        if(curInfo.baseData.value1 <= MyGameGolbal.playerObj.scienceListObj.getAllPointCount()){
            getNewAchieve(502, curInfo.curLevel);
        }
    }

    /// <summary>
    /// Uses a strict comparison, unlike the other checks, so value1 2 unlocks only once the
    /// difficulty process id reaches 3.
    /// </summary>
    public void check_difficult_clear(){
        AchieveCurInfo curInfo = curAchieveDict[503];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        if(curInfo.baseData.value1 < MyGameGolbal.playerObj.getCurDifficultProcessId()){
            getNewAchieve(503, curInfo.curLevel);
        }
    }
    public void check_Achieve_survior_quest_count(){
        AchieveCurInfo curInfo = curAchieveDict[504];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        MyGameGolbal.Achieve_survior_quest_count++;
        SaveUtil.saveAchieveCountAbout();
        if(curInfo.baseData.value1 <= (int)MyGameGolbal.Achieve_survior_quest_count){
            getNewAchieve(504, curInfo.curLevel);
        }
    }
    /// <summary>
    /// Unlocks whenever SaveUtil.saveAchievePetAbout returns true for this pet key; the record
    /// keeping happens in that call.
    /// </summary>
    public void check_Achieve_pet_count(string pet_pb_key){
        AchieveCurInfo curInfo = curAchieveDict[505];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        if(SaveUtil.saveAchievePetAbout(pet_pb_key)){
            getNewAchieve(505, curInfo.curLevel);
        }
    }
    /// <summary>
    /// subType-1 picks a slot in a saved per-slot best-rarity record. Work continues only when this
    /// pet beats the stored best for its slot. The new best is then saved, and the achievement
    /// unlocks when each of the first const_open_pet_max_count slots is at least value1. With
    /// value1 3 and every other slot already at 3, a pet raising its slot from 2 to 3 unlocks it.
    /// </summary>
    public void check_Achieve_pet_rarity(CollectObj pet){
        AchieveCurInfo curInfo = curAchieveDict[506];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        string[] modelLog = SaveUtil.loadAchievePetRarityAbout();
        bool isDo = false;
        int rarity = pet.baseData.subType - 1;
        int pet_rarity = int.Parse(modelLog[rarity]);
        if(pet_rarity < pet.baseData.rarity){ //最高记录
            isDo = true;
        }
        if(!isDo){
            return;
        }
        string[] record_arr = SaveUtil.saveAchievePetRarityAbout(rarity, pet.baseData.rarity);
        int need_rarity = curInfo.baseData.value1;
        bool isYes = true;
        for(int i=0;i<Consts.const_open_pet_max_count;i++){
            if(int.Parse(record_arr[i]) < need_rarity){
                isYes = false;
                break;
            }
        }
        if(isYes){
            getNewAchieve(506, curInfo.curLevel);
        }
    }
    /// <summary>
    /// Unlocks whenever SaveUtil.saveCdDiaryAbout returns true for this item key.
    /// </summary>
    public void check_Achieve_get_cd_diary_count(string item_key){
        AchieveCurInfo curInfo = curAchieveDict[507];
        if(curInfo.curLevel > curInfo.baseData.max_level){
            return;
        }
        if(SaveUtil.saveCdDiaryAbout(item_key)){
            getNewAchieve(507, curInfo.curLevel);
        }
    }
}
/// <summary>
/// Runtime state for one type: its current level, that level's data row, the flag that marks a
/// fresh unlock for display, and the levels whose rewards have been claimed.
/// </summary>
public class AchieveCurInfo{
    public ObscuredInt type;
    public ObscuredInt curLevel;
    public bool isNew;
    public GDEAchieveRootData baseData;
    private List<int> hasGetRewardList = new List<int>();
    /// <summary>
    /// rewardSta is either "0" or the "0*1*2" form that printSaveKey writes. Pieces equal to "0"
    /// are dropped and the rest are parsed as claimed levels, so "0*1*2" yields [1,2].
    /// </summary>
    public AchieveCurInfo(int type, int level, GDEAchieveRootData baseData, string rewardSta){
        this.type = type;
        this.curLevel = level;
        this.baseData = baseData;
        if(rewardSta != "0"){
            string[] check_arr = rewardSta.Split('*');
            for(int i=0;i<check_arr.Length;i++){
                if(check_arr[i] != "0"){
                    hasGetRewardList.Add(int.Parse(check_arr[i]));
                }
            }
        }
    }

    /// <summary>
    /// Setting isNew makes the next updateShowAchieveList put the row just below this level into
    /// newAchieveList.
    /// </summary>
    public void updateCurInfo(int level, GDEAchieveRootData baseData){
        curLevel = level;
        this.baseData = baseData;
        isNew = true;
    }

    public void getOneReward(int has_get_level){
        hasGetRewardList.Add(has_get_level);
    }

    /// <summary>
    /// Writes "ach_&lt;type&gt;,&lt;curLevel&gt;,0" followed by "*" and the claimed levels joined
    /// by "*". "*" is used because "," separates fields and "|" separates types; the leading "0" is
    /// dropped again when the constructor reads it back.
    /// </summary>
    public string printSaveKey(){
        string saveSta = string.Empty;
        saveSta += "ach_" + type + "," + curLevel + "," + "0";
        for(int i=0;i<hasGetRewardList.Count;i++){
            if(i==0)
                saveSta += "*";
            saveSta += hasGetRewardList[i];
            if(i != hasGetRewardList.Count - 1){
                saveSta += "*";
            }
        }

        return saveSta;
    }

    /// <summary>
    /// Returns 1 for a row at or above the current level (not yet completed), 3 for a completed row
    /// whose level has been claimed, and 2 for a completed, unclaimed row. With curLevel 4 and
    /// claimed [1]: level 1 gives 3, level 2 gives 2, and level 4 gives 1.
    /// </summary>
    public int getRewardType(GDEAchieveRootData thatBase){
        if(thatBase.level >= curLevel){ 
            return 1;
        }else{
            if(hasGetRewardList.Count > 0){
                for(int i=0;i<hasGetRewardList.Count;i++){
                    if(hasGetRewardList[i] == thatBase.level){
                        return 3;
                    }
                }
            }
            if(thatBase.level < curLevel){
                return 2;
            }
            return 1;
        }
    }
}
/// <summary>
/// Display wrapper that pairs a data row with its key and whether it counts as completed.
/// </summary>
public class AchieveObj{
    public GDEAchieveRootData baseData;
    public ObscuredString data_key;
    public ObscuredBool isOver;
    public AchieveObj(GDEAchieveRootData data, bool isOver, bool isNewGet){
        this.baseData = data;
        this.data_key = data.Key;
        this.isOver = isOver;
    }
}
