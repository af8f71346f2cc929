/*
 * Represents one owned inventory item and builds its saved or randomly rolled attributes. The
 * constructor resolves base data by key, then branches on item type. Equipment and pets either
 * restore affix keys (plus, for equipment, lock state and gem link) from a split save record or
 * roll new affixes. Gems restore or roll their stone data, and buff items load a buff record.
 * After any branch, each affix key other than "0" becomes an affix data object, so "0" marks an
 * empty slot throughout. Equipped state is kept per equipment group and read through the player's
 * current group index; gem attach and detach save the item list.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// 收集类道具对象
/// </summary>
public class CollectObj
{
    public GameDataEditor.GDEItemRootData baseData;
    public ObscuredInt count = 1;            //拥有的数量
    public ObscuredString data_key;
    public ObscuredString local_key;
    public ObscuredString save_str = string.Empty;
    public GameDataEditor.GDEBuffRootData hasBuffBase;   //蛋的属性

    public GameDataEditor.GDEEquipRootData hasEquipBase;       //装备的属性
    public GameDataEditor.GDEEquipEpicRootData hasEpicBase1;   //装备词条1
    public GameDataEditor.GDEEquipEpicRootData hasEpicBase2;   //装备词条2
    public GameDataEditor.GDEEquipEpicRootData hasEpicBase3;   //装备词条3
    public GameDataEditor.GDEEquipEpicRootData hasSuperEpicBase1;   //装备超级词条1
    public GameDataEditor.GDEEquipEpicRootData hasSuperEpicBase2;   //装备超级词条2

    public GameDataEditor.GDEStoneRootData myStoneBase;      //宝石的属性
    public ObscuredBool myStoneHasByUse = false;    //这个【宝石】 _ 是否已经被使用
    public CollectObj hasStone;                 //装备拥有的宝石（这个装备镶嵌的宝石）
    /// <summary>
    /// Restored from save index 9; an empty string means no gem is linked.
    /// </summary>
    public ObscuredString hasStoneLocalKey = string.Empty;  //猫猫镶嵌着的宝物
    public bool isLock = false; //是否加锁

    [HideInInspector]
    public GameObject myPb;             //道具自身的预制体，可以为null
    [HideInInspector]
    public bool isEquipInGroup1 = false;    //当前被使用的组1 装备
    public bool isEquipInGroup2 = false;    //当前被使用的组2 装备
    /// <summary>
    /// saveInfoArr is a split save record; when it is null the item is treated as newly obtained,
    /// and qualifying types roll random attributes. count is stored as given.
    /// </summary>
    public CollectObj(string key, int count, string[] saveInfoArr = null)
    {
        this.baseData = ClacUtil.ClacTrueItemBaseData(key);
        this.count = count;

        this.data_key = key;
        if (this.baseData.type == (int)EM_Item_Type.equip || this.baseData.type == (int)EM_Item_Type.equip_pet)
        {//如果是装备
            // Must run before the affix rolls below, because addRandomEpic and addSuperRandomEpic
            // read hasEquipBase.type.
            this.hasEquipBase = ClacUtil.ClacTrueEquipBaseData(this.baseData.link_key);
            if (saveInfoArr != null && saveInfoArr.Length > 2)
            {//如果存储数据中有这个道具
                // Equipment save layout: index 2 local key, 3 to 5 affix keys, 6 and 7 super affix
                // keys, 8 lock flag where only "1" locks, and an optional index 9 holding the
                // linked gem's local key, with "0" meaning none.
                this.local_key = saveInfoArr[2];
                this.baseData.epic1 = saveInfoArr[3];
                this.baseData.epic2 = saveInfoArr[4];
                this.baseData.epic3 = saveInfoArr[5];
                this.baseData.s_epic1 = saveInfoArr[6];
                this.baseData.s_epic2 = saveInfoArr[7];
                if (saveInfoArr[8] == "1")
                {
                    this.isLock = true;
                }
                else
                {
                    this.isLock = false;
                }
                if (saveInfoArr.Length > 9)
                {
                    if (saveInfoArr[9] != "0")
                    {
                        this.hasStoneLocalKey = saveInfoArr[9];
                    }
                    else
                    {
                        this.hasStoneLocalKey = string.Empty;
                    }
                }
            }
            else
            {
                // New equipment rolls affixes only at rarity 4 or higher and only while the first
                // affix slot is still "0", so base data that already carries a fixed affix keeps
                // it; lower rarities get no local key here.
                if (this.baseData.rarity >= 4 && this.baseData.epic1 == "0")
                {
                    this.addRandomEpic();
                    this.addSuperRandomEpic();
                    this.local_key = Util.genItemLocalKey();
                }
            }
        }
        else if (this.baseData.type == (int)EM_Item_Type.pet)
        {
            if (saveInfoArr != null)
            {//如果存储数据中有这个道具
                // Pets use the same index 2 to 7 layout as equipment but have no lock or gem
                // fields.
                this.local_key = saveInfoArr[2];
                this.baseData.epic1 = saveInfoArr[3];
                this.baseData.epic2 = saveInfoArr[4];
                this.baseData.epic3 = saveInfoArr[5];
                this.baseData.s_epic1 = saveInfoArr[6];
                this.baseData.s_epic2 = saveInfoArr[7];
            }
            else
            {
                // New pets always get a local key and roll both ordinary and super affixes by
                // rarity.
                this.local_key = Util.genItemLocalKey();
                this.addRandomEpicForPet();
                this.addSuperRandomEpicForPet();
            }
        }
        else if (this.baseData.type == (int)EM_Item_Type.stone)
        {
            if (saveInfoArr != null && saveInfoArr.Length > 2)
            {
                // Gem save layout: index 2 local key, 3 stone data key, 4 in-use flag where only
                // "1" counts as used.
                this.local_key = saveInfoArr[2];
                this.myStoneBase = new GameDataEditor.GDEStoneRootData(saveInfoArr[3]);
                if (saveInfoArr[4] == "1")
                {
                    this.myStoneHasByUse = true;
                }
                else
                {
                    this.myStoneHasByUse = false;
                }
            }
            else
            {
                this.local_key = Util.genItemLocalKey();
                this.addRandomStoneBase();
            }
        }
        else if (this.baseData.valueType1 == (int)ITEM_VALUE_TYPE.BUFF)
        {//buff道具 value1是buff编号
            // value1 holds the buff number; for example, value1 of 3 loads the record "buff3", and
            // the int cast drops any fraction.
            this.hasBuffBase = new GameDataEditor.GDEBuffRootData("buff" + (int)this.baseData.value1);
        }


        // Runs for every item type after the branches above, so affix objects reflect either
        // restored or freshly rolled keys; a key of "0" leaves the object null.
        if (this.baseData.epic1 != "0")
        {
            this.hasEpicBase1 = new GameDataEditor.GDEEquipEpicRootData(this.baseData.epic1);
        }
        if (this.baseData.epic2 != "0")
        {
            this.hasEpicBase2 = new GameDataEditor.GDEEquipEpicRootData(this.baseData.epic2);
        }
        if (this.baseData.epic3 != "0")
        {
            this.hasEpicBase3 = new GameDataEditor.GDEEquipEpicRootData(this.baseData.epic3);
        }

        if (this.baseData.s_epic1 != "0")
        {
            this.hasSuperEpicBase1 = new GameDataEditor.GDEEquipEpicRootData(this.baseData.s_epic1);
        }
        if (this.baseData.s_epic2 != "0")
        {
            this.hasSuperEpicBase2 = new GameDataEditor.GDEEquipEpicRootData(this.baseData.s_epic2);
        }
    }
    /// <summary>
    /// 刷新当前这个【装备】道具的使用状态
    /// </summary>
    /// <param name="isEquip"></param>
    public void updateEquipType(bool isEquip)
    {//刷新当前这个道具的使用状态
        // Any group index other than 1 is treated as group 2, so the same item can be equipped in
        // one group and not in the other.
        if (MyGameGolbal.playerObj.curUseEquipGroupIdx == 1)
        {
            this.isEquipInGroup1 = isEquip;
        }
        else
        {
            this.isEquipInGroup2 = isEquip;
        }
    }
    /// <summary>
    /// 当前这个【装备】道具单独的组别情况
    /// </summary>
    /// <returns></returns>
    public bool getEquipType()
    {//获取当前这个道具的使用状态
        // Reads the flag for the player's current group, using the same 1-versus-other rule as
        // updateEquipType.
        if (MyGameGolbal.playerObj.curUseEquipGroupIdx == 1)
        {
            return this.isEquipInGroup1;
        }
        else
        {
            return this.isEquipInGroup2;
        }
    }
    /// <summary>
    /// 当前这个【装备】道具，只要是任意组使用了，就算已经使用了
    /// </summary>
    /// <returns></returns>
    public bool getEquipTypeInAll()
    {//获取这个道具两种组中是否使用
        if (this.isEquipInGroup1 || this.isEquipInGroup2)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否满足:清除低级装备 条件
    /// </summary>
    /// <returns></returns>
    public bool checkByAutoResolve(bool isLowLevel, int delRarity)
    {
        // Compares the raw type codes 7 and 4 directly; other types never qualify. Example: with
        // delRarity 3 and isLowLevel true, a rarity 3 item whose level is at or below the player's
        // current level and that is not equipped in either group is salvaged, while a rarity 4
        // item or an equipped one returns false.
        if (this.baseData.type == 7 || this.baseData.type == 4)
        {//如果是装备
            if (this.baseData.rarity <= delRarity)
            {
                if ((!isLowLevel) || (isLowLevel && this.hasEquipBase.level <= MyGameGolbal.playerObj.curLevel))
                {
                    if (!this.getEquipTypeInAll())
                    {
                        // This method itself does not remove the item from any list; it only
                        // salvages and reports true.
                        this.resolveItem();
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 清空当前的宝石
    /// </summary>
    public void clearStone()
    {//清空附魔词条
        // Does nothing, not even a save, when no gem is attached.
        if (this.hasStone != null)
        {
            // These three gem sub types also trigger updateAllCur on the player after detaching;
            // other gem types only clear the in-use flag and the link.
            if (this.hasStone.myStoneBase.type == (int)EM_Item_Sub_Type.stone_increase_team_damage ||    //伙伴伤害
                    this.hasStone.myStoneBase.type == (int)EM_Item_Sub_Type.stone_radar_find_match_monster_area ||     //雷达
                    this.hasStone.myStoneBase.type == (int)EM_Item_Sub_Type.stone_increase_defence_damage)  //减少狗带伤害
            {
                this.hasStone.myStoneHasByUse = false;
                this.hasStone = null;
                MyGameGolbal.playerObj.updateAllCur();
            }
            else
            {
                this.hasStone.myStoneHasByUse = false;
                this.hasStone = null;
            }
            SaveUtil.SavePlayerItemList();
        }
    }
    /// <summary>
    /// 增加 附魔词条
    /// </summary>
    /// <param name="stone"></param>
    public void addStone(CollectObj stone)
    {//增加一个(附魔词条)
        // The gem is flagged as used before being linked; the same three sub types as in
        // clearStone trigger updateAllCur, and the item list is saved every time.
        stone.myStoneHasByUse = true;
        this.hasStone = stone;
        if (this.hasStone.myStoneBase.type == (int)EM_Item_Sub_Type.stone_increase_team_damage ||    //伙伴伤害
                this.hasStone.myStoneBase.type == (int)EM_Item_Sub_Type.stone_radar_find_match_monster_area ||     //雷达
            this.hasStone.myStoneBase.type == (int)EM_Item_Sub_Type.stone_increase_defence_damage)  //减少狗带伤害
        {
            MyGameGolbal.playerObj.updateAllCur();
        }
        SaveUtil.SavePlayerItemList();
    }
    /// <summary>
    /// 【装备分解】
    /// </summary>
    public void resolveItem()
    {//分解装备
        string addKey = string.Empty;
        // Releases any attached gem so it counts as unused again once the equipment is salvaged.
        if (this.hasStone != null)
        {
            this.hasStone.myStoneHasByUse = false;
        }
        int count = 0;
        int[] firstArr = new int[1];
        if (this.baseData.type == (int)EM_Item_Type.equip_pet)
        {
            // Material counts are indexed by rarity minus one, so rarities 1 to 7 map onto the
            // seven entries; e.g. pet equipment of rarity 5 yields firstArr[4] = 4 materials,
            // while regular equipment of rarity 5 yields 3.
            firstArr = new int[] { 1, 1, 2, 3, 4, 5, 6 };
            // Integer Random.Range excludes the upper bound, so values 51 to 99 pick the first
            // material (a 49 in 100 chance) and 0 to 50 pick the second.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                addKey = "material8";
            }
            else
            {
                addKey = "material9";
            }
        }
        else if (this.baseData.type == (int)EM_Item_Type.equip)
        {
            firstArr = new int[] { 1, 1, 1, 2, 3, 4, 5 };
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                addKey = "material7";
            }
            else
            {
                addKey = "material10";
            }
        }
        count = firstArr[this.baseData.rarity - 1];

        // The reward is built as a new item through the same constructor with no save record, then
        // handed to the inventory and announced with its localized name and count.
        CollectObj getItem = new CollectObj(addKey, count);
        MyGameGolbal.playerObj.itemListObj.pickItem(getItem, false, true, true, true);
        MyGameGolbal.vGameingUIRoot.showAlertTxt("分解成功,获得" + LangUtil.getTrue(getItem.baseData, 1) + "x" + count, 2.0f);
    }

    /// <summary>
    /// 生成一个随机词条
    /// </summary>
    void addRandomEpic()
    {
        // Rarity 4 gets one affix or two with the configured chance, rarity 5 two or three,
        // rarities 6 and 7 always three; any other rarity gets none.
        int epicCount = 0;
        if (this.baseData.rarity == 4)
        {
            epicCount = 1;
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= Consts.const_rarity_4_has_two_epic_rate)
            {
                epicCount = 2;
            }
        }
        else if (this.baseData.rarity == 5)
        {
            epicCount = 2;
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= Consts.const_rarity_5_has_three_epic_rate)
            {
                epicCount = 3;
            }
        }
        else if (this.baseData.rarity == 6 || this.baseData.rarity == 7)
        {
            epicCount = 3;
        }
        for (int i = 0; i < epicCount; i++)
        {
            // The generator receives the current affix keys, so each roll sees what is already
            // filled; an empty string result ends the loop early, leaving the remaining slots at
            // "0".
            string epic_key = ClacUtil.genOneEpicP(this.hasEquipBase.type, this.baseData.epic1, this.baseData.epic2, this.baseData.epic3, this.baseData.rarity);
            if (epic_key == string.Empty)
            {
                break;
            }
            // Each roll fills the first slot still at "0", in the order 1, 2, 3.
            if (this.baseData.epic1 == "0")
            {
                this.baseData.epic1 = epic_key;
            }
            else if (this.baseData.epic2 == "0")
            {
                this.baseData.epic2 = epic_key;
            }
            else if (this.baseData.epic3 == "0")
            {
                this.baseData.epic3 = epic_key;
            }
        }
    }
    /// <summary>
    /// 添加随机宝石base数据
    /// </summary>
    void addRandomStoneBase()
    {
        // Gem data is rolled from the item's sub type and rarity, then loaded as stone data.
        string stone_key = ClacUtil.genOneStoneP(this.baseData.subType, this.baseData.rarity);
        this.myStoneBase = new GameDataEditor.GDEStoneRootData(stone_key);
    }
    /// <summary>
    /// 生成一个随机词条
    /// </summary>
    void addRandomEpicForPet()
    {
        // Unlike equipment, pets below rarity 4 still get one affix; rarity 4 gets two, rarity 5
        // two with a 30 percent chance of three, and rarities 6 and 7 three.
        int epicCount = 0;
        if (this.baseData.rarity < 4)
        {
            epicCount = 1;
        }
        else if (this.baseData.rarity == 4)
        {
            epicCount = 2;
        }
        else if (this.baseData.rarity == 5)
        {
            epicCount = 2;
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.3f)
            {
                epicCount = 3;
            }
        }
        else if (this.baseData.rarity == 6)
        {
            epicCount = 3;
        }
        else if (this.baseData.rarity == 7)
        {
            epicCount = 3;
        }
        for (int i = 0; i < epicCount; i++)
        {
            // Same fill rule as addRandomEpic, but the generator gets 999 in place of an equipment
            // type.
            string epic_key = ClacUtil.genOneEpicP(999, this.baseData.epic1, this.baseData.epic2, this.baseData.epic3, this.baseData.rarity);
            if (epic_key == string.Empty)
            {
                break;
            }
            if (this.baseData.epic1 == "0")
            {
                this.baseData.epic1 = epic_key;
            }
            else if (this.baseData.epic2 == "0")
            {
                this.baseData.epic2 = epic_key;
            }
            else if (this.baseData.epic3 == "0")
            {
                this.baseData.epic3 = epic_key;
            }
        }
    }
    /// <summary>
    /// 生成一个超级随机词条
    /// </summary>
    void addSuperRandomEpic()
    {
        // Super affix counts: rarity 4 gets one with a 10 percent chance, rarity 5 one with 35
        // percent, rarity 7 one or two at 50 percent each; other rarities get none.
        int epicCount = 0;
        if (this.baseData.rarity == 4)
        {
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.1f)
            {
                epicCount = 1;
            }
        }
        else if (this.baseData.rarity == 5)
        {
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.35f)
            {
                epicCount = 1;
            }
        }
        else if (this.baseData.rarity == 6)
        {
            // A single roll picks the bracket: up to 0.15 gives two super affixes, above 0.15 up
            // to 0.65 gives one, and above 0.65 gives none, roughly 15, 50 and 35 percent.
            float rate = UnityEngine.Random.Range(0.0f, 1.0f);
            if (rate <= 0.15f)
            {
                epicCount = 2;
            }
            else if (rate <= 0.65f)
            {
                epicCount = 1;
            }
        }
        else if (this.baseData.rarity == 7)
        {
            epicCount = 1;
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f)
            {
                epicCount = 2;
            }
        }
        for (int i = 0; i < epicCount; i++)
        {
            // Fills s_epic1 then s_epic2, stopping early when the generator returns an empty
            // string.
            string epic_key = ClacUtil.genOneSuperEpicP(this.hasEquipBase.type, this.baseData.s_epic1, this.baseData.s_epic2, this.baseData.rarity);
            if (epic_key == string.Empty)
            {
                break;
            }
            if (this.baseData.s_epic1 == "0")
            {
                this.baseData.s_epic1 = epic_key;
            }
            else if (this.baseData.s_epic2 == "0")
            {
                this.baseData.s_epic2 = epic_key;
            }
        }
    }

    /// <summary>
    /// Pets get super affixes only at rarity 6 (one) or 7 (two), with no chance roll, using the
    /// same 999 argument and fill rule as addRandomEpicForPet.
    /// </summary>
    void addSuperRandomEpicForPet()
    {
        int epicCount = 0;
        if (this.baseData.rarity == 6)
        {
            epicCount = 1;
        }
        else if (this.baseData.rarity == 7)
        {
            epicCount = 2;
        }
        for (int i = 0; i < epicCount; i++)
        {
            string epic_key = ClacUtil.genOneSuperEpicP(999, this.baseData.s_epic1, this.baseData.s_epic2, this.baseData.rarity);
            if (epic_key == string.Empty)
            {
                break;
            }
            if (this.baseData.s_epic1 == "0")
            {
                this.baseData.s_epic1 = epic_key;
            }
            else if (this.baseData.s_epic2 == "0")
            {
                this.baseData.s_epic2 = epic_key;
            }
        }
    }
}
