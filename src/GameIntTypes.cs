// 游戏内的整数常量 The game's int-coded types that the code compares with int/ObscuredInt without a
// cast, so they are classes of const int and not enums.

/// <summary>
/// 伤害类型 (DamageObj.damageType). 1 无属性 2 暴击 3 闪避 4 技能 5 格挡 9 回血 10 大伤害 12 免疫
/// 13 护盾/防御 14 无敌 15 词条大伤害 31 加食物 32 加水. Some are two names for one kind: the player
/// side and the monster side name them differently.
/// </summary>
public static class DamageType
{
    public const int CRIT = 2;
    public const int critical = 2;
    public const int MISS = 3;
    public const int DIMENSION = 4;
    public const int BLOCK = 5;
    public const int POISON = 6;
    public const int TOXIC = 7;
    public const int DAMAGE_RETURN = 8;
    public const int HEAL = 9;
    public const int cast = 9;
    public const int DOUBLE = 10;
    public const int historyMonster = 11;
    public const int RESIST = 12;
    public const int PARRY = 13;
    public const int tip = 13;
    public const int LIFE = 14;
    public const int invin = 14;
    public const int DEFENSE = 15;
    public const int RECEIVE_EXP = 20;
    public const int bigAddExp = 20;
    public const int RECEIVE_CURE_MP = 31;
    public const int RECEIVE_CURE_SP = 32;
}

/// <summary>
/// 幸存者任务状态 doing_type: 0 未解锁 1 未接受 2 进行中 3 已完成待领取 4 已领取
/// </summary>
public static class SurviorQuestDoingType
{
    public const int NewStart = 1;
    public const int IsDoing = 2;
    public const int HasFinished = 3;
    public const int HasGot = 4;
}

/// <summary>
/// 任务类型 (GDEQuestRootData.type) 拾取物品
/// </summary>
public static class QuestKeyType
{
    public const int pick_item = 7;
}

/// <summary>
/// 物品类型 (GDEItemRootData.type): 4 武器 7 装备 10 宠物 14 CD日记
/// </summary>
public static class ItemType
{
    public const int WEAPON = 4;
    public const int EQUIP = 7;
    public const int ANIMAL = 10;
    public const int PET = 10;
    public const int DIARY = 14;
}

/// <summary>
/// 自定义常量
/// </summary>
public static class EnumCoustom
{
    /// <summary>
    /// MyGameGolbal.isGuide 1 引导中 (read as isGuide.isGuide; C# forbids a member named as its
    /// own class, so the group is a field)
    /// </summary>
    public static readonly IsGuideGroup isGuide = new IsGuideGroup();
    public sealed class IsGuideGroup
    {
        public readonly int isGuide = 1;
    }

    /// <summary>
    /// 物品类型 (GDEItemRootData.type): 1 药品 2 食物 4 武器 5 材料 7 装备
    /// </summary>
    public static class item_type
    {
        public const int medicine = 1;
        public const int food = 2;
        public const int equipment = 4;
        public const int material = 5;
        public const int twoSide = 7;
    }

    /// <summary>
    /// 任务类型 10 制作武器 11 制作药品食物
    /// </summary>
    public static class questCheckType
    {
        public const int makeEquip = 10;
        public const int makeNpc = 11;
    }
}

/// <summary>
/// 状态常量
/// </summary>
public static class EnumTypes
{
    /// <summary>
    /// MyGameGolbal.isGuide 1 播放剧情时不能操控角色
    /// </summary>
    public static class guideState
    {
        public const int play_draw = 1;
    }
}
