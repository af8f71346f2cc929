// 游戏内的枚举 The game's own enums. Members are only the ones the code names. Where a member name is a
// prefab name, a data key or a save key, the name is what matters; the values follow the hints in
// the code, and distinct plain values otherwise.

/// <summary>
/// 可破坏物预制体名 prefab_Name.ToString()+"_a" is the default GDEDestroyRootData key, e.g. "car_a".
/// </summary>
public enum Destroy_All_Pb
{
    boomCar,
    car,
    cup,
    foodCar,
    oil,
    rubbish,
    sell_ticket,
    train,
    woodBox
}

/// <summary>
/// 宠物预制体名
/// </summary>
public enum Pet_All_Pb
{
    pet_cat_1,
    pet_dog_1,
    pet_dog_2,
    pet_4,
    pet_5,
    pet_6,
    pet_7,
    pet_8,
    pet_9,
    pet_10
}

/// <summary>
/// NPC预制体名
/// </summary>
public enum NPC_All_Pb
{
    bei_er,
    npc_bussinessman,
    npc_guard,
    npc_maker
}

/// <summary>
/// 普通回收物(弹壳 尸体 血迹)
/// </summary>
public enum Normal_Despawn_All
{
    danke,
    deadBody,
    floorBlood
}

/// <summary>
/// 玩家子弹预制体
/// </summary>
public enum Player_Bullet_All_Pb
{
    bullet_normal,
    bullet_ak,
    bullet_ak_penzi
}

/// <summary>
/// 系统名 The name is the key of the system's open state and level in the save
/// ("baseCity,1|make,1|..."), and "make_sys_"+name is the key of its recipes.
/// </summary>
public enum System_Name_All
{
    baseCity,
    make,
    science,
    lab,
    motor,
    quest,
    camp,
    diary,
    active_quest,
    baseCiryInfo,
    bi_er,
    camp_exit,
    chapter_select,
    deep_hole_1000,
    end_car_exit,
    mail,
    monster_wave,
    motor_level_up,
    mp3_player,
    npc_maker,
    pet,
    piggy_bag,
    rank,
    shop,
    sleep,
    stone_level_up,
    supply_group_1,
    supply_group_2,
    survior_quest,
    trip_shop
}

/// <summary>
/// 区域id The name is saved and parsed back ("area"+N), and Substring(4) of it is the area
/// number, so areaN has the value N (area0 = 0 is the start area of a map).
/// </summary>
public enum Player_in_area_id
{
    area0 = 0,
    area1 = 1,
    area2 = 2,
    area3 = 3,
    area4 = 4,
    area5 = 5,
    area6 = 6,
    d0 = 7
}

/// <summary>
/// 区域类型 普通/大坑
/// </summary>
public enum Player_in_area_type
{
    normal,
    map_1_big_pit
}

/// <summary>
/// 可对话物的类型
/// </summary>
public enum m_can_talk_type
{
    story_talk,
    msg_paper,
    system_use,
    system_repair,
    get_diary_book,
    stationMaster
}

/// <summary>
/// 设备类型
/// </summary>
public enum device_type
{
    PC,
    MOBILE,
    PE,
    COMPUTER
}

/// <summary>
/// 设备细分类型 (no member is named by the code)
/// </summary>
public enum device_sub_type
{
}

/// <summary>
/// 语言 Build_Set.cur_language; it stays CN (the pause menu's language setting is saved and shown only).
/// </summary>
public enum LANGUAGE_CHOOSE
{
    CN = 0,
    EN = 1
}

/// <summary>
/// 八方向
/// </summary>
public enum NpcDirection
{
    n,
    en,
    e,
    es,
    s,
    ws,
    w,
    wn
}

/// <summary>
/// 怒气变化结果 changePower returns zero when the power falls to 0, hundred when it reaches 100,
/// other otherwise.
/// </summary>
public enum PoewrType
{
    other,
    zero,
    hundred
}

/// <summary>
/// 尸体掉落类型
/// </summary>
public enum DropBodyType
{
    dead
}

/// <summary>
/// 背包物品类型 (GDEItemRootData.type): 1 药品 2 食物 3 水 6 子弹 11 金币银币 12 宝石
/// </summary>
public enum BagItemType
{
    RESOURCE = 1,
    FOOD = 2,
    DRINKS = 3,
    TALENT_BOOK = 6,
    COIN = 11,
    STONE = 12
}

/// <summary>
/// 稀有度 1-7 白绿蓝紫金橙红, EPIC is the highest
/// </summary>
public enum Rarity
{
    EPIC = 7
}

/// <summary>
/// 货币 1 金币 2 银币
/// </summary>
public enum Money
{
    GOLD = 1,
    SILVER = 2
}

/// <summary>
/// 装备部位 (GDEEquipRootData.type), 11-15 as showEquipNewIcon reads them
/// </summary>
public enum EquipType
{
    HEAD = 11,
    BODY = 12,
    HAND = 13,
    FOOT = 14,
    SPE = 15
}

/// <summary>
/// 物品类型 (GDEItemRootData.type): 7 装备 4 武器 10 宠物 12 宝石
/// </summary>
public enum EM_Item_Type
{
    equip_pet = 4,
    equip = 7,
    pet = 10,
    stone = 12
}

/// <summary>
/// 物品子类型: 宝石效果 (GDEStoneRootData.type, 40xx) and 武器子类型 (GDEEquipRootData.sub_type)
/// </summary>
public enum EM_Item_Sub_Type
{
    weapon_melee = 1,
    weapon_shot = 2,
    stone_increase_team_damage = 4007,
    stone_radar_find_match_monster_area = 4009,
    stone_increase_defence_damage = 4020
}

/// <summary>
/// 物品类型 (GDEItemRootData.type) as the item info panel names them
/// </summary>
public enum DB_Item_Type
{
    Drug = 1,
    Food = 2,
    Drink = 3,
    Weapon = 4,
    Gem = 5,
    Chip_Box = 8,
    Pet = 10
}

/// <summary>
/// 物品类型 (GDEItemRootData.type) as the bag refresh names them
/// </summary>
public enum CollectType
{
    TYPE_Q_ITEM = 1,
    TYPE_FOOD_ITEM = 2,
    TYPE_WATER_ITEM = 3,
    TYPE_WEAPON = 4,
    TYPE_MISSION = 5,
    TYPE_BULLET = 6,
    TYPE_EQUIP = 7,
    TYPE_MONEY = 11,
    TYPE_STONE = 12
}

/// <summary>
/// 物品属性类型 (valueType1): 4 is a buff item, value1 being the buff id
/// </summary>
public enum ITEM_VALUE_TYPE
{
    BUFF = 4
}

/// <summary>
/// 怪物身上的buff (GDEBuffRootData.sub_type = the number of its key "buff91xx")
/// </summary>
public enum BuffSubType
{
    frozen = 9104,
    dizzy = 9105,
    atkDown = 9107,
    bleed = 9108
}

/// <summary>
/// 玩家商店buff (GDEBuffRootData.sub_type)
/// </summary>
public enum PlayerBuffSubType
{
    SUB_TYPE_ADD_ATTACK_SPEED = 9109,
    SUB_TYPE_ADD_ATTACK_HURT = 9110,
    SUB_TYPE_ADD_DEF = 9111,
    SUB_TYPE_ADD_HIT = 9112,
    SUB_TYPE_ADD_MOVE_SPEED = 9114
}

/// <summary>
/// boss稀有度 on the 1-7 rarity scale 白绿蓝紫金
/// </summary>
public enum BossRarityType
{
    green = 2,
    blue = 3,
    purple = 4,
    yellow = 5
}

/// <summary>
/// 血腥程度 (Build_Set.blood_level): 1 white, 2 hexie, 3 neiSe (no effects), 5 blackAdd (default)
/// </summary>
public enum BloodLevel
{
    white = 1,
    hexie = 2,
    neiSe = 3,
    blackAdd = 5
}

/// <summary>
/// 难度, counted from 1 (normal)
/// </summary>
public enum GameDifficultType
{
    normal2 = 2,
    hard = 3,
    hard2 = 4,
    hard3 = 5,
    hard4 = 6,
    hard5 = 7
}

/// <summary>
/// 怪物类型 (MonsterObj gives hp/atk for types 1, 2, 8 and 9)
/// </summary>
public enum MonsterType
{
    ordinaryType = 1,
    strongType = 2
}

/// <summary>
/// 怪物攻击方式 0 近 1 placeRunBullet 2 指定方向dory
/// </summary>
public enum MonsterAttackType
{
    shootByDory = 2
}

/// <summary>
/// 怪物射击点 (V_Monster_Bullet.shoot: 1 shootPoint, 2 shootPoint2, 3 shootPoint3, 4 shootPoint4)
/// </summary>
public enum ShootPointType
{
    monsterCommon = 1,
    monsterShootLeft = 2,
    monsterCustom = 2,
    tank_left = 1,
    tank_middle = 2,
    tank_right = 3,
    tank_right2 = 4
}

/// <summary>
/// castBaseAndEffect的类型 1 按最大生命百分比回血
/// </summary>
public enum BaseType
{
    curHp = 1
}

/// <summary>
/// 任务类型 (GDEQuestRootData.type)
/// </summary>
public enum QuestActionType
{
    killMonster = 3,
    getIn = 5
}

/// <summary>
/// 一生一次提示的次数上限
/// </summary>
public enum LifeOnceTipType
{
    gb_active = 1
}

/// <summary>
/// LangUtil.getTrue的列 1 名字
/// </summary>
public enum LangKey
{
    name = 1
}

/// <summary>
/// 宝石窗口状态；STATUS_STONE_OVER is the show type showStoneInfo offers the level-up list (选择)
/// </summary>
public enum StoneWindowStatus
{
    STATUS_STONE = 1,
    STATUS_STONE_LEVEL_UP_M = 2,
    STATUS_STONE_OVER = 4
}

/// <summary>
/// 引导状态 (MyGameGolbal.isGuide: 0 无 1 剧情中 2 引导战斗)
/// </summary>
public enum GuideProcess
{
    GUIDE = 1
}

/// <summary>
/// 开场引导的节点 (MyGameGolbal.isGuide)
/// </summary>
public enum MyGameStartUpGuideType
{
    playerOnlyForShowNode1 = 1,
    playerOnlyForShowNode2 = 2
}
