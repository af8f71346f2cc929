/*
 * Holds process-wide game state as static fields that any code in the program can read and assign.
 * It stores scene and camera references, prefab references, input and status flags, the UI item
 * last clicked in each list, achievement counters and a few settings. There are no methods, so
 * there is no call order, but every field is shared. Many fields are Unity object references, and
 * a destroyed UnityEngine.Object compares equal to null, so a reference kept here after its scene
 * unloads reads as null. Values stored as CodeStage ObscuredBool, ObscuredInt or ObscuredFloat are
 * kept encoded in memory and convert implicitly to and from their plain types.
 */
using Chronos;
using CodeStage.AntiCheat.ObscuredTypes;
using Com.LuisPedroFonseca.ProCamera2D;
using GameDataEditor;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public static class MyGameGolbal
{
    /// <summary>
    /// A single StringBuilder shared by every user of this class. Its contents stay between uses,
    /// so each use has to reset Length to 0 before appending, or it will read text left over from
    /// the last caller.
    /// </summary>
    public static StringBuilder sb = new StringBuilder();

    public static TweenAlpha gameStartBlackTween;
    public static GameObject gameStartBlack = null;
    public static Material materialWhite;

    public static GameObject mainService = null;

    public static Transform playerParent = null;
    public static PlayerObj playerObj = null;
    public static SysObj sysObj = null;
    public static GameObject playerView = null;



    public static GameObject curPetView = null;
    public static V_Pet curPetViewJs = null;

    public static V_Player playerViewJs = null;

    public static V_Gameing_UI_Root vGameingUIRoot = null;

    public static GameObject ui_root = null;

    public static GameObject mobile_ten_control = null;

    public static ProCamera2D proCam2d;
    public static Camera mainCamera;
    public static ProCamera2DPointerInfluence mainCameraHuanDong;


    public static V_MapService_Main curVMapService_Main;

    public static bool isInMap1Machine = false;
    /// <summary>
    /// These initializers use the implicit conversion from bool, so the stored value is encoded,
    /// but reading it back still gives false until it is assigned.
    /// </summary>
    public static ObscuredBool isWinChapter = false;
    public static ObscuredBool isGameOver = false;


    /// <summary>
    /// This field has no initializer, so it is null until some code creates the list. It is unlike
    /// allCarList, which starts as an empty list.
    /// </summary>
    public static List<V_Collect> dropItemInFloorArr;

    /// <summary>
    /// These arrays are not allocated here, so indexing them before they are assigned throws a
    /// NullReferenceException.
    /// </summary>
    public static GameObject[] effectPbArr;

    public static GameObject[] number1Arr;
    public static GameObject[] deadBodyArr;
    public static GameObject[] mapFlyFogArr;

    public static GameObject damageTxtPb = null;

    public static Timeline globalTimeline;


    public static GameObject[] curMapMonsterPb;

    public static ObscuredBool isJustChangeMap;

    /// <summary>
    /// Both lists start as null, so callers have to assign them before they can add to or read from
    /// them.
    /// </summary>
    public static List<SortLiveUtil> gb_near_monster_arr;
    public static List<SortLiveUtil> gb_near_destroy_arr;



    public static string[] curMapAudioKeyArr;


    /// <summary>
    /// This list starts with the five ids 0, 1, 2, 3 and 4. It is one mutable instance, so a change
    /// made by any caller is seen by all the others.
    /// </summary>
    public static List<int> deepHole100HasBattleAreaIdArr = new List<int>() { 0, 1, 2, 3, 4 };

    public static GDECurAreaSetRootData cur_area_set_base;

    public static GDEChapterRootData cur_chapter_base;



    public static CameraShake cameraShake;

    public static GameObject blood_1_pb;
    public static GameObject blood_2_pb;
    public static GameObject blood_3_pb;

    public static GameObject monster_hurt_pb;
    public static GameObject monster_hurt_blood_pb;
    public static GameObject danke1_pb;

    public static GameObject danke2_pb;

    public static GameObject floor_blood_1_pb;
    public static GameObject floor_blood_2_pb;
    public static GameObject floor_blood_3_pb;

    public static GameObject player_hurt_blood_effect_pb;
    public static GameObject monster_hurt_2_pb;
    public static GameObject ready_boom_pb;
    public static GameObject xuanyun_pb;

    public static GameObject skill_5_ball_pb;

    public static GameObject skill_6_ball_pb;

    public static GameObject skill_7_ball_pb;

    public static GameObject skill_7_little_boos_pb;

    public static GameObject skill_7_ball_small_pb;

    public static GameObject skill_101_pb;
    public static GameObject skill_102_pb;
    public static GameObject skill_103_pb;

    public static GameObject skill_104_pb;

    public static GameObject skill_105_pb;

    public static GameObject skill_106_pb;

    public static GameObject skill_107_pb;

    public static GameObject skill_108_pb;

    public static GameObject skill_109_pb;

    public static GameObject skill_110_pb;

    public static GameObject skill_116_pb;

    public static GameObject skill_117_pb;

    public static GameObject skill_118_bullet;

    public static GameObject skill_118_zhunxin;

    public static GameObject skill_118_boom;

    public static GameObject skill_119_bullet;
    public static GameObject skill_120_pb;
    public static GameObject skill_122_pb;

    public static GameObject skill_black_ball_4_pb;

    public static GameObject skill_gold_ball_1_pb;
    public static GameObject skill_gold_ball_2_pb;

    public static GameObject skill_gold_boom_1_pb;

    public static GameObject skill_126_shine_pb;

    public static GameObject skill_dao_dan_2_pb;

    public static GameObject skill_dao_dan_2_blue_pb;

    public static GameObject skill_dao_dan_2_green_pb;

    public static GameObject skill_dao_dan_2_boom_pb;

    public static GameObject skill_5_boom_pb;
    public static GameObject posion_boom_1_pb;

    public static GameObject posion_boom_2_pb;
    public static GameObject black_boom_1_pb;
    public static GameObject black_boom_3_pb;

    public static GameObject black_boom_4_pb;

    public static GameObject redBall_boom_1_pb;
    public static GameObject red_ball_2_pb;

    public static GameObject red_boom_2_pb;

    public static GameObject boom_1_for_destroy_pb;

    public static GameObject boom_2_for_destroy_pb;
    public static GameObject boom_for_dead_body_pb;

    public static GameObject ice_boom_1_pb;

    public static GameObject monster_heal_pb_2;

    public static GameObject posion_floor_pb;

    public static GameObject posion_boom_3_damage_pb;

    public static GameObject posion_boom_4_damage_pb_08;

    public static GameObject ice_boom_2_damage_pb;

    public static GameObject ice_boom_3_damage_pb_08;

    public static GameObject land_boom_1_pb;

    public static GameObject boom_for_boss9_pb;




    /// <summary>
    /// These input flags are ObscuredBool, so they are stored encoded like the other guarded
    /// values. They start false.
    /// </summary>
    public static ObscuredBool is_click_talk_key = false;
    public static ObscuredBool is_click_boom_key = false;
    public static ObscuredBool is_click_attack_key = false;
    public static ObscuredBool is_click_search_key = false;
    public static ObscuredBool is_click_grow_water_key = false;

    public static ObscuredBool is_click_grow_bug_key = false;

    public static ObscuredBool is_click_bag_item_on_pc = false;


    /// <summary>
    /// Each field holds only one reference at a time, so assigning a new clicked item replaces the
    /// earlier one.
    /// </summary>
    public static UI_BagItem last_click_bag_item_js = null;
    public static UI_Mp3_Item last_click_mp3_item_js = null;
    public static UI_TimerItem last_click_timer_item_js = null;
    public static CollectObj last_click_bag_item = null;



    public static UI_ShopItem last_click_shop_item_js = null;

    public static UI_TripShopItem last_click_trip_shop_item_js = null;
    public static UI_QuestItem last_click_quest_item_js = null;

    public static UI_SupplyItem last_click_supply_item_js = null;
    public static UI_ChapterItem last_click_chapter_item_js = null;

    public static UI_MakeItem last_click_make_item_js = null;
    public static UI_PetItem last_click_pet_item_js = null;

    public static UI_StoneItem last_click_stone_item_js = null;
    public static UI_NpcMakerItem last_click_npc_maker_item_js = null;
    public static UI_TalentItem last_click_talent_item_js = null;

    public static UI_AchieveItem last_click_achieve_item_js = null;

    public static UI_ScienceItem last_click_science_item_js = null;

    /// <summary>
    /// Both of these fields hold a UI_SurviorQuestItem. Because they are separate, setting one does
    /// not overwrite the item stored in the other.
    /// </summary>
    public static UI_SurviorQuestItem last_click_survior_quest_item_js = null;

    public static UI_SurviorQuestItem last_click_survior_quest_speed_up_js = null;


    public static GameObject curAreaFog = null;
    public static GroupBuildReset curGroupBuild = null;

    public static GameObject curRoomLevelView = null;

    public static Transform curRoomLevelViewBloodNode = null;




    public static Map_5_subway_train_main map_5_subway_train_main = null;



    /// <summary>
    /// This field holds DateTime.MinValue until some code assigns a time. Comparing it against
    /// DateTime.MinValue is how to tell that it is still unset.
    /// </summary>
    public static DateTime gb_server_time = DateTime.MinValue;


    /// <summary>
    /// These counters are ObscuredInt, so the tallies are stored encoded. Fields without an
    /// initializer start as the struct's default.
    /// </summary>
    public static ObscuredInt Achieve_kill_monster_by_near_count;
    public static ObscuredInt Achieve_kill_monster_by_usp_count;
    public static ObscuredInt Achieve_kill_monster_by_ak_count;
    public static ObscuredInt Achieve_kill_monster_count;

    public static ObscuredInt Achieve_kill_little_boss_count;

    public static ObscuredInt Achieve_kill_boss_count;


    public static ObscuredInt Achieve_kill_box_count;

    public static ObscuredInt Achieve_kill_car_count;
    public static ObscuredInt Achieve_kill_boom_car_count;
    public static ObscuredInt Achieve_search_count;
    public static ObscuredInt Achieve_little_fallDown_count;

    public static ObscuredInt Achieve_pick_up_weapon_count;



    public static ObscuredInt Achieve_dead_crtical_kill_monster_count;

    public static ObscuredInt Achieve_get_count;




    public static ObscuredInt Achieve_make_heal_count;

    public static ObscuredInt Achieve_make_food_count;


    public static ObscuredInt Achieve_make_equip_count;


    public static ObscuredInt Achieve_survior_quest_count;


    /// <summary>
    /// The name marks this as a maximum map id rather than a tally, even though it sits among the
    /// counters.
    /// </summary>
    public static ObscuredInt Achieve_max_map_id;

    public static ObscuredInt Achieve_safe_survivor_count;

    public static ObscuredInt Achieve_pick_item_count;

    public static ObscuredInt Achieve_pick_epic_item_count;
    public static ObscuredInt Achieve_cross_chapter_count;

    /// <summary>
    /// This array is not allocated here and is null until it is assigned. Its elements are
    /// ObscuredInt, so each one is stored encoded.
    /// </summary>
    public static ObscuredInt[] difficult_drop_equip_max_level_arr;

    public static ObscuredInt Double_Boss_No_Dead_Count;


    public static GameObject lastArea;
    public static GameObject lastAreaOb;
    public static GameObject lastAreaLizi;

    public static GameObject[] lastAreaSBuild;


    public static ObscuredInt curDeepHole1000FloorId;

    public static Map_999_monster_wave map_999_monster_wave;





    /// <summary>
    /// These tip counters are plain ints, not obscured, and start at 2, 1, 1 and 1.
    /// </summary>
    public static int gb_searchTipShowTimes = 2;

    public static int gb_driveCarTipShowTimes = 1;

    public static int gb_talkTipShowTimes = 1;

    public static int gb_storyTalkTipShowTimes = 1;

    public static Transform wayArrowTarget;
    public static bool gb_nearBoxAttackShanking = false;

    /// <summary>
    /// This is a plain int that starts at 0. Nothing here limits its range.
    /// </summary>
    public static int gb_blood_Pb_Count = 0;

    public static Transform motor_repair_shine;

    public static ObscuredBool gb_talent_effect_next_attack_must_crtical = false;


    /// <summary>
    /// These "_ing" fields are ObscuredInt rather than bool, so they can hold values other than 0
    /// and 1. Each starts at 0.
    /// </summary>
    public static ObscuredInt gb_is_in_any_search_area_ing = 0;

    public static ObscuredInt gb_is_in_any_grow_water_area_ing = 0;

    public static ObscuredInt gb_is_in_any_grow_bug_area_ing = 0;


    /// <summary>
    /// These two type selectors are ObscuredInt and start at 0.
    /// </summary>
    public static ObscuredInt gb_cur_twice_ok_type = 0;

    public static ObscuredInt gb_cur_choose_type = 0;

    public static UI_BagItem gb_cur_del_item = null;

    /// <summary>
    /// These cooldown times are ObscuredFloat and start at 0.
    /// </summary>
    public static ObscuredFloat canEatItemCdTime = 0;
    public static ObscuredFloat canEatHealingCdTime = 0;


    /// <summary>
    /// These status flags are plain bools, unlike the obscured flags above, so they are stored
    /// unencoded.
    /// </summary>
    public static bool gb_is_move_slowing = false;

    public static bool gb_is_freeze_ing = false;

    public static bool gb_is_dizzy_ing = false;
    public static bool gb_is_web_ing = false;

    /// <summary>
    /// This is the one status flag in this group that starts true. The others start false.
    /// </summary>
    public static bool gb_is_show_drop_blood = true;

    public static bool gb_is_drop_item_in_place = false;

    /// <summary>
    /// Both time values are ObscuredFloat and start at 0.
    /// </summary>
    public static ObscuredFloat gb_canClickTime = 0;
    public static ObscuredFloat gb_changeFloorTimeTip = 0;



    public static playerDriveCar curDrive = null;



    public static ObscuredBool isDrive = false;
    public static ObscuredBool isFlyEventing = false;
    /// <summary>
    /// isGuide is an ObscuredInt, not a bool, so it can hold more than two states. It starts at 0.
    /// </summary>
    public static ObscuredInt isGuide = 0;
    public static ObscuredBool isChangeMapIng = false;





    /// <summary>
    /// This field starts as the four-character string "null", not a null reference. A test such as
    /// == null or string.IsNullOrEmpty does not match it.
    /// </summary>
    public static string TMP_CUR_MAP_SCENE = "null";

    public static bool isTestCdKey = false;


    /// <summary>
    /// The dictionary starts empty and uses the default ordinal, case-sensitive string comparer.
    /// Its indexer throws KeyNotFoundException for a missing key, while TryGetValue does not.
    /// </summary>
    public static Dictionary<string, GameObject> someItemPbDict = new Dictionary<string, GameObject>() { };

    /// <summary>
    /// The player's heal value is kept as an ObscuredInt and starts at 0.
    /// </summary>
    public static ObscuredInt cur_player_heal = 0;






    /// <summary>
    /// These "new over one" flags are plain bools that start false.
    /// </summary>
    public static bool Quest_has_new_over_one = false;

    public static bool Survior_Quest_has_new_over_one = false;

    /// <summary>
    /// This switch is a plain bool and starts true.
    /// </summary>
    public static bool SYS_IS_OPEN_RANK = true;

    /// <summary>
    /// The list starts empty and, like every static field, outlives scene loads. Entries stay in it
    /// until some code removes them, and any whose objects were destroyed then compare equal to
    /// null.
    /// </summary>
    public static List<V_Destroy> allCarList = new List<V_Destroy>() { };
}
