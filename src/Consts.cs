/*
 * Central read-only tuning table for the game: camera sizes, fade-out delays, cooldowns, stat
 * multiplier tables, rarity roll ranges, monster AI timing windows, survival meters, timer lengths
 * in seconds, and fixed item id lists. Every member is static, so values are reached through the
 * class name with no instance. Most fields are static readonly, which fixes each reference once
 * when the type initializes. A few fields lack readonly and can be reassigned at runtime.
 * DamageUtil reads const_player_power_up_add_atk_rate from here when a power-up is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class Consts
{

	//显示sort
	public static readonly bool show_sort_line=true;//显示sort
    public static readonly bool debug_aStar_line = false;//调试地形面板障碍

    public static readonly string test_cd_key="lt1001";//礼包测试码
    public static readonly string V_StartScene="V_StartScene";

	/// <summary>
	/// Unity's orthographicSize is half the visible height in world units, so the larger computer
	/// value shows more of the world vertically.
	/// </summary>
	public static readonly float CameraSize_mobile=2.3f; //手机端相机orthographicSize
	public static readonly float CameraSize_computer=2.6f;//电脑端相机orthographicSize
	public static readonly string const_localstorge_key="v08_1";

	//延时消失时间
	public static readonly float const_delay_disappear_normal=15;//道具类延时消失
    public static readonly float const_delay_disappear_danke = 2;//炸弹延时消失
    public static readonly float const_delay_disappear_floorBlood = 15;//血滴延时消失
    public static readonly float const_delay_dead_disappear = 20;//死亡延时消失
	public static readonly float const_delay_disappear_destroy=15;//建筑物特效时延消失

	/// <summary>
	/// Color32 channels are bytes from 0 to 255; all colors here use alpha 255, so they are fully
	/// opaque.
	/// </summary>
	public static readonly Color32 const_blood_color_red = new Color32(79, 15, 15, 255);//血渍血滴颜色
	public static readonly Color32 const_blood_color_green = new Color32(20, 62, 29, 255);	
	public static readonly Color32 const_blood_color_black = new Color32(17, 39, 3, 255);	
	public static readonly Color32 const_stone_p_txt_color=new Color32(99,240,142,255);//石化药浮窗字体颜色
	/// <summary>
	/// Readonly only fixes the field; because Vector3 is a struct, readers receive copies, so
	/// altering a copy never changes this stored position.
	/// </summary>
	public static readonly Vector3 const_player_inRoom_outerMonster_lock_pos = new Vector3(28f, 13256, 0);//玩家在房间且怪在地图上的情况坐标位置（玩以玩家为原点计算距离）

    /// <summary>
    /// Cooldowns for healing, eating or drinking, generic item use and weapon swaps; the two 0.5
    /// values let those actions repeat four times as often as the 2-unit ones.
    /// </summary>
    public static readonly float const_delay_eat_heal_cd = 2;//使用治疗CD
    public static readonly float const_delay_eat_food_water_cd = 0.5f; //吃食物有水CD
    public static readonly float const_delay_use_item_default_cd=0.5f;//使用道具CD
    public static readonly float const_delay_change_weapon_cd = 2;//换武器CD

	/// <summary>
	/// Speed bonuses are fractions, so 0.2 means 20 percent and the ak_2 value of 0.5 means 50
	/// percent.
	/// </summary>
	public static readonly float const_player_power_up_near_add_speed_rate=0.2f;//药物增加移动速度 pistol
	public static readonly float const_player_power_up_usp_add_speed_rate = 0.3f;//药物增加移动速度 usp
	public static readonly float const_player_power_up_ak_add_speed_rate = 0.25f;//药物增加移动速度 ak
	public static readonly float const_player_power_up_ak_2_add_speed_rate = 0.5f;//药物增加移动速度 ak2
	public static readonly float const_player_power_up_ak_3_add_speed_rate = 0.3f;//药物增加移动速度 ak3
    /// <summary>
    /// DamageUtil.powingUpAtkCheck multiplies damage by this and rounds up, then substitutes 2 or 3
    /// when the result is below 3.
    /// </summary>
    public static readonly float const_player_power_up_add_atk_rate = 0.05f;//药物增加攻击力比例

    /// <summary>
    /// Both tables have seven entries with index 0 as the default; equipPro2Ref[0] is 0, so
    /// anything multiplied by it becomes 0, while weaponPro2Ref[0] is 0.8.
    /// </summary>
    public static readonly float[] weaponPro2Ref = new float[] { 0.8f, 1f, 1.1f, 1.2f, 1.3f, 1.37f, 1.6f };//武器基础属性倍率 0:default
    public static readonly float[] equipPro2Ref = new float[] { 0, 1f, 1.3f, 1.6f, 2.2f, 2.8f, 3.4f };//装备基础属性倍率 0:default

    /// <summary>
    /// Attack, HP and defense base multipliers, seven entries each, start at 1 for index 0 and rise
    /// with the index.
    /// </summary>
    public static readonly float[] atkProRef=new float[]{1,1.014f,1.043f,1.074f,1.196f,1.421f,2.111f};//攻击体系	玩家攻击力基础倍率	0:default
    public static readonly float[] hpProRef=new float[]{1,1.02f,1.08f,1.16f,1.32f,1.6f,2f};//生存体系	玩家生命基础倍率	0:default
    public static readonly float[] defProRef=new float[]{1,1.02f,1.05f,1.1f,1.15f,1.3f,1.6f};//生存体系	玩家防御力基础倍率	0:default

	/// <summary>
	/// Chances are expressed in the 0–1 range, so 0.1 corresponds to one roll in ten.
	/// </summary>
	public static readonly float const_rarity_4_has_two_epic_rate=0.1f;//四级品质是否二阶属性 概率
	public static readonly float const_rarity_5_has_three_epic_rate=0.2f;//五级品质是否二阶属性 概率
	public static readonly float const_rarity_6_has_three_epic_rate=0.2f;//六级品质是否二阶属性 概率
	/// <summary>
	/// Min/max level pairs per rarity tier; the ranges 1–2, 3–4, 5–7 and 8–10 ascend without
	/// overlapping, so keep that ordering if a tier is edited.
	/// </summary>
	public static readonly int const_rarity_4_epic_level_min=1;//四级品质二阶属性 词条数值概率	最小等级
	public static readonly int const_rarity_4_epic_level_max=2;//四级品质二阶属性 词条数值概率	最大等级
	public static readonly int const_rarity_5_epic_level_min=3;//五级品质二阶属性 词条数值概率	最小等级
	public static readonly int const_rarity_5_epic_level_max=4;//五级品质二阶属性 词条数值概率	最大等级
	public static readonly int const_rarity_6_epic_level_min=5;//六级品质二阶属性 词条数值概率	最小等级
	public static readonly int const_rarity_6_epic_level_max=7;//六级品质二阶属性 词条数值概率	最大等级
	public static readonly int const_rarity_7_epic_level_min=8;//七级品质二阶属性 词条数值概率	最小等级
	public static readonly int const_rarity_7_epic_level_max=10;//七级品质二阶属性 词条数值概率	最大等级

	/// <summary>
	/// Each start/end pair bounds a wait window for monster AI; every fast window (0.1–0.2,
	/// 0.05–0.15) sits below its normal counterpart (0.3–0.6, 0.1–0.3).
	/// </summary>
	public static readonly float const_monster_ai_before_move_wait_start_normal=0.3f;//怪物AI 攻击前摇移动最小时间
	public static readonly float const_monster_ai_before_move_wait_end_normal=0.6f;//怪物AI 攻击前摇移动最大时间
	public static readonly float const_monster_ai_before_move_wait_start_fast=0.1f;//怪物AI 攻击前摇移动最小时间
	public static readonly float const_monster_ai_before_move_wait_end_fast=0.2f;//怪物AI 攻击前摇移动最大时间
	public static readonly float const_monster_ai_before_attack_wait_start_normal=0.1f;//怪物AI 攻击前摇等待最小时间
	public static readonly float const_monster_ai_before_attack_wait_end_normal=0.3f;//怪物AI 攻击前摇等待最大时间
	public static readonly float const_monster_ai_before_attack_wait_start_fast=0.05f;//怪物AI 攻击前摇等待最小时间
	public static readonly float const_monster_ai_before_attack_wait_end_fast=0.15f;//怪物AI 攻击前摇等待最大时间

	public static readonly float const_player_move_speed=3.2f;//玩家移动速度
	public static readonly float const_player_crtical_damage_rate=0.2f;//基础暴击伤害加成
	/// <summary>
	/// Water and food both cap at 100; the loss speeds are in seconds per their comments.
	/// </summary>
	public static readonly int const_player_water_max=100;//水上限
	public static readonly int const_player_lost_water_speed=8;//水消耗速度（秒）
	public static readonly int const_player_food_max=100;//食物上限
	public static readonly int const_player_lost_food_speed=10;//食物消耗速度（秒）

	/// <summary>
	/// Integer width table paired with number1Height; most entries are 20 or 15, with single 11 and
	/// 14 entries, so reorder only alongside whatever indexes it.
	/// </summary>
	public static readonly  int[] number1WidthArr=new int[]{20,20,20,20,20,20,20,20,20,20,20,20,15,15,15,15,15,15,15,15,11,15,15,15,15,15,15,15,15,15,15,14,15,15,15,15,15};

	public static readonly int number1Height=24;

	/// <summary>
	/// Five three-name sequences each; the no_white variant contains no "white" entry, so picking
	/// from it never yields that name.
	/// </summary>
	public static readonly List<string[]>Hurt_Rnd_Arr=new List<string[]>(){new string[]{"red_1","red_2","light_2"},new string[]{"white","red_1","light_2"},new string[]{"white","red_2","light_2"},new string[]{"red_1","white","red_2"},new string[]{"red_2","white","red_1"}};
	public static readonly List<string[]>Hurt_Rnd_Arr_no_white=new List<string[]>(){new string[]{"red_1","red_2","light_2"},new string[]{"red_2","red_1","light_2"},new string[]{"light_2","red_2","red_1"},new string[]{"light_2","red_1","red_2"},new string[]{"red_2","light_2","red_1"}};
	/// <summary>
	/// These supply lists are not readonly, so another class can replace an array at runtime; each
	/// id here also appears in bagSortBaseArr.
	/// </summary>
	public static string[] supplyFoodDict = {"food1","food2","food3","food4","food6","food12","food13","food16"};
	public static string[] supplyWaterDict = {"water1","water2","water4"};
	public static string[] supplyHpDict = {"hp1","hp2","hp6","hp10","hp3","hp4"};

    /// <summary>
    /// Vector3 is a value type and cannot be null, so comparisons against this field depend on
    /// exact equality with these three components.
    /// </summary>
    public static readonly Vector3 NullVector3 = new Vector3(-1111,-1111,1);
	public static readonly int const_talent_col_count=9;//天赋面板列数
	public static readonly int const_talent_level_max=5;//天赋等级上限
	public static readonly int const_science_col_count=4;//科技面板列数
	public static readonly int const_science_row_count=6;//科技面板行数
	/// <summary>
	/// All timer lengths are seconds: 10800 is 3 hours, 21600 is 6 hours, 3600 is 1 hour, 7200 is 2
	/// hours, 15*60 is 900 and 12*60*60 is 43200.
	/// </summary>
	public static readonly int const_shop_refresh_time_long=10800;//商店刷新时间间隔（s)
	public static readonly int const_survior_quest_refresh_time_long=21600;//求生通行证6小时（s)
	public static readonly int const_rush_chapter_can_use_time_long=21600;//章节突袭6小时（s)
	public static readonly int const_monster_wave_time_long=21600;//围城6小时（s)
	public static readonly int const_trip_shop_time_long=3600;//黑市商人1小时（s)
	public static readonly int const_monster_wave_battle_long=7200;//围城战斗时间2小时（s)
	public static readonly int const_player_heal_time_long=15*60;//治疗伤口等时间15分钟（s)
	public static readonly int const_rush_deep_hole_1000_can_use_time_long=12*60*60;//深坑刷新时间12小时（s)
	public static readonly int const_shop_item_count=8;//商店物品数量
	public static readonly int const_trip_shop_item_count=8;//黑市商人物品数量

	/// <summary>
	/// Eight difficulty display names, one per difficulty from index 0 upward.
	/// </summary>
	public static readonly  string[] const_difficult_name_all={"普通","困难","噩梦","残酷","地狱","无情","炼狱","传奇"};//难度汉字名 
	public static readonly  int comp_grow_one_food_time=3600;//堆肥箱增加1个食物 时间（s)
    /// <summary>
    /// At 20 seconds per coin, one hour yields 180 coins, compared with one food per hour from the
    /// compost value above.
    /// </summary>
    public static readonly int piggy_bag_grow_one_coin_time = 20;//养猪堆肥箱增加1金币 时间（s)

    public static readonly float const_net_report_base_info_skip_time = 120;//上传数据时长间隔 

    /// <summary>
    /// Not readonly, so this open-chapter count can be changed at runtime; the same holds for the
    /// difficulty count below.
    /// </summary>
    public static int const_cur_version_chapter_open_number=17; //当前开放章节数

    /// <summary>
    /// The value 8 equals the number of names in const_difficult_name_all.
    /// </summary>
    public static int const_cur_version_difficult_open_number=8; //当前开放难度数 8个难度（使用功能）

    public static readonly int const_cur_version_max_level=200;//当前开放最高等级

	public static readonly int const_cur_version_baseCity_lv_open_number=40;//当前开放基础子模块等级上限
	public static readonly int const_cur_version_motor_lv_open_number=40;//当前开放机动子模块等级上限

    /// <summary>
    /// A fixed cap on monster damage to the player, per its comment independent of facing.
    /// </summary>
    public static readonly int const_player_max_heal = 300;//怪物攻击玩家 生命固伤上限（不看转向）

    public static readonly int const_open_pet_max_count = 10;//一天开箱子最大数量

    /// <summary>
    /// Interval in seconds, a lower bound on survivor count, and a death chance given as a whole
    /// number (15) rather than a fraction.
    /// </summary>
    public static readonly int const_refresh_survivor_rate = 15;//幸存玩家刷新间隔（s)
    public static readonly int const_refresh_survivor_low_count = 5;//幸存玩家刷新数量下限
    public static readonly int const_refresh_survivor_dead_rate = 15;//幸存玩家死亡概率
    /// <summary>
    /// Bag sort priority order; an item's position in this list decides where it is placed.
    /// </summary>
    public static readonly string[] bagSortBaseArr = new string[] { "other1", "other2", "other3", "other18", "other8", "other9", "other10", "other11", "other12", "other13", "other14", "other15", "other16", "other17", "material23", "material24", "material25", "material26", "material10", "boom1", "bullet1", "bullet2", "bullet3", "bullet4", "hp1", "hp2", "hp6", "hp10", "hp3", "hp4", "hp7", "hp9", "hp5", "food1", "food3", "food4", "food2", "food9", "food10", "food13", "food12", "food6", "food16", "food15", "food14", "food11", "food5", "food8", "water1", "water2", "water4", "water5", "water6", "water3", "water7", "material1", "material2", "material3", "material21", "material22", "material4", "material5", "material6", "material13", "material14", "material7", "material19", "material20", "material8", "material15", "material16", "material9", "material17", "material18", "material11", "material12" };
    /// <summary>
    /// Every id here (other8 through other17) is also in bagSortBaseArr, forming a timer-related
    /// subset.
    /// </summary>
    public static readonly string[] bagSortTimerBaseArr = new string[] { "other8", "other9", "other10","other11", "other12", "other13", "other14", "other15", "other16", "other17" };
}
