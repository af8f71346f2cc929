/*
 * Declares the scene references and runtime state that the in-game NGUI screens of this partial
 * MonoBehaviour work with. Public fields are grouped by menu under Inspector Header captions, and
 * each is wired by hand in the Unity Inspector. Each group holds close buttons, scroll views,
 * grids, labels, sliders and tweens. Fields marked HideInInspector stay public and serialized but
 * are not shown for wiring. Private fields, and the public DateTime values that Unity does not
 * serialize, start at their defaults on each new instance. They carry state such as page numbers,
 * countdown targets, Chronos Occurrence handles, selection indexes and per-request flags, shared
 * across every declaration of the partial class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;
using Chronos;
using PlayFab;
using PlayFab.ClientModels;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
#region 拼接菜单
    /// <summary>
    /// Declared before the first Header, so the Inspector lists it above every caption group. Like
    /// each public GameObject field here, it is null at runtime unless a scene object is wired into
    /// it.
    /// </summary>
    public GameObject uiLoadingAnim;

    /// <summary>
    /// Header only draws a caption in the Inspector above the field that follows it. It does not
    /// change behaviour, so groups can be renamed or reordered without affecting how the fields are
    /// used.
    /// </summary>
    [Header("拼接菜单")]
    public GameObject uiBagGridPb;
    /// <summary>
    /// Each GameObject from here down to timerItemPb is its own Inspector slot. One left empty is
    /// null at runtime, and the failure shows only where code first uses it, not when the scene
    /// loads.
    /// </summary>
    public GameObject uiShopGridPb;
    public GameObject bagItemPb;
    public GameObject makeItemPb;
    public GameObject petItemPb;
    public GameObject stoneItemPb;
    public GameObject shopItemPb;
    public GameObject tripShopItemPb;
    public GameObject diaryItemPb;
    public GameObject npcMakerItemPb;
    public GameObject achieveItemPb;
    public GameObject questItemPb;
    public GameObject activeQuestItemPb;
    public GameObject chargeItemPb;
    public GameObject mp3ItemPb;
    public GameObject surviorQuestItemPb;
    public GameObject talentItemPb;
    /// <summary>
    /// A slot separate from talentItemPb. The two may reference different objects, and nothing in
    /// these declarations ties one to the other.
    /// </summary>
    public GameObject talentItemPb_2;
    public GameObject scienceItemPb;
    public GameObject playerBuffIconPb;
    public GameObject rankItemPb;
    public GameObject mailItemPb;
    public GameObject chapterItemPb;
    public GameObject supplyItemPb;
    public GameObject timerItemPb;
#endregion

#region 奇幻结局
    /// <summary>
    /// Private and not marked SerializeField, so Unity never fills it from the scene. It holds a
    /// Chronos Timeline only after code assigns one, and is null before that.
    /// </summary>
    private Timeline timeline;
    
    /// <summary>
    /// Chronos Occurrence handles, one per field. Each is null until the handle of a scheduled
    /// action is stored in it; keeping the handle is what lets that one action be referred to again
    /// later.
    /// </summary>
    private Occurrence errOc;
    private Occurrence alertOc;
    private Occurrence storyOc;
#endregion

#region 建造主菜单
    [Header("建造系统")]
    public Transform way_arrow_img;
    public GameObject make_close_btn;
    public UIScrollView makeScrollView;
    public GameObject uiMakeObj;
    /// <summary>
    /// Each list menu here pairs a UIScrollView with both a GameObject and a UIGrid slot. These are
    /// wired independently, so they may name the same scene object or different ones.
    /// </summary>
    public GameObject uiMakeGrid;
    public UIGrid makeGrid;
    public GameObject makePoint;//UI面板建造提示图标
#endregion

#region 宠物菜单
    [Header("宠物菜单")]
    public GameObject pet_close_btn;
    public UIScrollView petScrollView;
    public GameObject uiPetObj;
    public GameObject uiPetGrid;
    public UIGrid petGrid;
    public GameObject petNewIcon;
#endregion

#region 深渊入侵菜单
    [Header("深渊入侵菜单")]
    public GameObject deepHole1000_close_btn;
    public GameObject uiDeepHole1000Main;
    public GameObject deepHole1000EnterBtn;
    public GameObject deepHole1000RushBtn;
    public UILabel deepHole1000EnterTip;
    public UILabel deepHole1000RushTip;
    public UILabel deepHole1000TimeTxt;
    /// <summary>
    /// System.DateTime is not a type Unity serializes, so despite being public this pair never
    /// shows in the Inspector and starts as DateTime.MinValue on every instance. The Server field
    /// is a distinct value and can differ from the local one.
    /// </summary>
    public DateTime nextCanRushDeepHole1000Time;//下次可用时间
    public DateTime nextCanRushDeepHole1000TimeServer;//下次可用时间
    public GameObject deepHoleHelpBtn;
#endregion

#region 怪物围袭菜单
    [Header("怪物围袭菜单")]
    public GameObject monster_wave_close_btn;
    public GameObject uiMonsterWaveMain;
    public GameObject monsterWaveRewardBtn;
    /// <summary>
    /// Two objects for the two states in their names. They are independent slots, so activating one
    /// does not by itself deactivate the other.
    /// </summary>
    public GameObject monsterWave_is_battle_ing;
    public GameObject monsterWave_is_no_battle_ing;
    public UILabel monsterWave_battle_ing_monster_Tip;
    public UILabel monsterWave_battle_ing_cd_Tip;
    public UILabel monsterWaveCanGetRewardTip;
    public UILabel monsterWaveNextTimeCdTip;
    public GameObject monsterWaveHelpBtn;
#endregion

#region 浅盘引领菜单
    [Header("浅盘引领菜单")]
    public GameObject active_quest_close_btn;
    public GameObject active_quest_help_btn;
    public UIScrollView activeQuestScrollView;
    public GameObject uiActiveQuestMain;
    public GameObject uiActiveQuestGrid;
    public UIGrid activeQuestGrid;
#endregion

#region 体力获取监听菜单
    [Header("体力获取监听菜单")]
    public GameObject charge_close_btn;
    public GameObject charge_help_btn;
    public UIScrollView chargeScrollView;
    public GameObject uiChargeMain;
    public GameObject uiChargeGrid;
    public UIGrid chargeGrid;
#endregion

#region 神秘Mp3菜单
    [Header("神秘Mp3菜单")]
    public GameObject mp3_close_btn;
    public UIScrollView mp3ScrollView;
    public GameObject uiMp3Main;
    public GameObject uiMp3Grid;
    public GameObject mp3_null_tip;
    public UIGrid mp3Grid;
#endregion

#region 未开启章节菜单
    [Header("未开启章节菜单")]
    public GameObject timer_item_use_main_close_btn;
    public GameObject uiTimerItemMain;
    public UIScrollView timerItemScrollView;
    public GameObject uiTimerItemGrid;
    public UIGrid timerItemGrid;
    public UILabel timerItemTitleTxt;
    public UILabel timerItemNullTxt;
    public UILabel timerShowCdTxt;
#endregion

#region 章节菜单
    [Header("章节菜单")]
    public GameObject chapter_close_btn;
    public UIScrollView chapterScrollView;
    public GameObject uiChapterMain;
    public GameObject uiChapterGrid;
    public UIGrid chapterGrid;

    public UILabel chapterInfoName; //左下角

    public UILabel chapterInfoDesc; //左下角
    public UI2DSprite chapterInfoIcon; //左下角
    public UILabel chapterInfoP1; //左下角
    public UILabel chapterInfoP2; //左下角
    public UILabel chapterInfoP3; //左下角
    public UILabel chapterInfoTip; //左下角
    public UIScrollView chapterInfoDescScrollView;

    public GameObject chapterEnterBtn; //章节进入按钮
    public GameObject chapterRushBtn;  //章节突袭按钮
    public GameObject chapterTimeIcon;  //章节突袭时间ICON
    public UILabel chapterTitleLabel;
    public UILabel chapterTimeTxt;

    /// <summary>
    /// Plain and chosen tab objects are kept in two arrays whose lengths the Inspector sets
    /// separately. Index i names the same tab in both only if the scene lists them in the same
    /// order and count.
    /// </summary>
    public GameObject[] CHAPTER_TAB_ARR;
    public GameObject[] CHAPTER_TAB_CHOOSE_ARR;

    public UIScrollView chapter_tab_scrollView;
    public UIGrid chapter_tab_grid;
    public GameObject chapter_tab_grid_obj;

    /// <summary>
    /// As a private int it begins at 0 on every new instance, so the window is in the first listed
    /// mode until code changes it.
    /// </summary>
    int chapter_window_type;//0章节 1终局试炼 2紧急突袭
    /// <summary>
    /// Follows the same DateTime rule as the deep-hole pair: not serialized, DateTime.MinValue
    /// until assigned, and the Server twin is tracked separately.
    /// </summary>
    public DateTime nextCanRushChapterTime;//下次可用时间
    public DateTime nextCanRushChapterTimeServer;//下次可用时间
    public GameObject motorLevelUpBtn;
    public UILabel chapterHealNumTxt;

    public GameObject uiRushChapterResultMain;
    /// <summary>
    /// A direct UIPanel reference, wired separately from uiRushChapterResultMain. Nothing here
    /// guarantees it sits on that same object.
    /// </summary>
    public UIPanel uiRushChapterResultMain_Panel;
    public UIScrollView uiRushChapterResultScrollView;
    public UILabel uiRushResulTitleLabel;
    public UILabel uiRushChapterResultLabel;
    public GameObject rush_chapter_result_close_btn;
#endregion                     

#region 商店菜单
    [Header("商店菜单")]
    public GameObject shop_close_btn;
    public UIScrollView shopScrollView;
    public GameObject uiShopMain;
    public GameObject uiShopGrid;
    public UIGrid shopGrid;
    public UILabel shopGoldCountLbl;//UI上显示的Gold数量
    public UILabel shopSilverCountLbl;//UI上显示的Silver数量
    public UILabel shopRefreshTimeLbl;//UI上显示的刷新倒计时
    /// <summary>
    /// The refresh time and its Server twin are public but unserialized DateTime values. Both
    /// remain DateTime.MinValue until code assigns them.
    /// </summary>
    public DateTime nextShopRefreshTime;
    public DateTime nextShopRefreshTimeServer;
#endregion

#region 贩卖机菜单
    [Header("贩卖机菜单")]
    public GameObject trip_shop_close_btn;
    public UIScrollView tripShopScrollView;
    public GameObject uiTripShopMain;
    public GameObject uiTripShopGrid;
    public UIGrid tripShopGrid;
    public UILabel tripShopGoldCountLbl;//UI上显示的Gold数量
    public UILabel tripShopSilverCountLbl;//UI上显示的Silver数量
#endregion

#region 补给站菜单
    [Header("补给站菜单")]
    public GameObject supply_close_btn;
    public UIScrollView supplyScrollView;
    public GameObject uiSupplyMain;
    public GameObject uiSupplyGrid;
    public UIGrid supplyGrid;

    /// <summary>
    /// Supply tabs use the same plain/chosen array pairing as the chapter tabs, with the same need
    /// for matching order and length.
    /// </summary>
    public GameObject[] SUPPLY_TAB_ARR;
    public GameObject[] SUPPLY_TAB_CHOOSE_ARR;

    public UILabel supplyTitleLable;
    public GameObject supplyBanner1;
    public GameObject supplyBanner2;
    public GameObject supplyBanner3;
    public GameObject supplyBanner4;
    public UILabel supplyInfoDesc;
    /// <summary>
    /// Four parallel arrays for the supply progress rows: row object, slider, title and number. A
    /// shared index is in range for all four only if the scene gives each the same length.
    /// </summary>
    public GameObject[] supplyProcessArr;
    public UISlider[] supplyProArr;
    public UILabel[] supplyProTitleArr;
    public UILabel[] supplyProNumArr;
#endregion

#region 日志菜单
    [Header("日志菜单")]
    public GameObject diary_close_btn;
    public UIScrollView diaryScrollView;
    public GameObject uiDiaryGrid;
    public UIGrid diaryGrid;
    public GameObject uiDiaryMain;
    /// <summary>
    /// A separate array from DIARY_TAB_ARR below. The two are wired independently and may hold
    /// different objects or counts.
    /// </summary>
    public GameObject[] DIARY_TABS;

    /// <summary>
    /// Four diary tab arrays: plain and chosen objects, each with its own label array. Index i
    /// lines up across them only when the scene keeps their order and lengths equal.
    /// </summary>
    public GameObject[] DIARY_TAB_ARR;
    public UILabel[] DIARY_TAB_TXT_ARR;
    public GameObject[] DIARY_TAB_CHOOSE_ARR;
    public UILabel[] DIARY_TAB_CHOOSE_TXT_ARR;
    public UILabel diary_txt;
    public UILabel diary_papes_txt;
    public GameObject diaryBackBtn;
    public GameObject diaryNextBtn;
    public GameObject diaryNewPoint;
    /// <summary>
    /// Page counting here is one-based: the field starts at 1, and as a private field it returns to
    /// 1 on every new instance instead of being saved with the scene.
    /// </summary>
    int curReadDiaryPages = 1;
    /// <summary>
    /// Null until a diary id is stored. As a private field it is never written to the scene.
    /// </summary>
    string curReadDiaryId;
#endregion      

#region 暂停菜单
    [Header("暂停菜单")]
    public GameObject uiPauseMain;
    public GameObject uiPauseCloseBtn;
    public GameObject uiPauseMusicOpenBtn;
    public GameObject uiPauseMusicCloseBtn;

    public GameObject uiPauseEffectOpenBtn;

    public GameObject uiPauseArrowCloseBtn;
    public GameObject uiPauseArrowOpenBtn;
    public GameObject uiPauseLocalPushCloseBtn;
    public GameObject uiPauseLocalPushOpenBtn;

    /// <summary>
    /// The Hexie, Lang and Fps rows below share one layout: a button, two title icons and three
    /// value objects. Which value object matches which number in the int settings fields is decided
    /// by the code that reads those ints, not here.
    /// </summary>
    public GameObject uiPauseHexieBtn;
    public GameObject uiPauseHexieBtnTitleIcon1;
    public GameObject uiPauseHexieBtnTitleIcon2;
    public GameObject uiPauseHexieVal1;
    public GameObject uiPauseHexieVal2;
    public GameObject uiPauseHexieVal3;
    public GameObject uiPauseLangBtn;
    public GameObject uiPauseLangBtnTitleIcon1;
    public GameObject uiPauseLangBtnTitleIcon2;
    public GameObject uiPauseLangVal1;
    public GameObject uiPauseLangVal2;
    public GameObject uiPauseLangVal3;
    public GameObject uiPauseFpsBtn;
    public GameObject uiPauseFpsBtnTitleIcon1;
    public GameObject uiPauseFpsBtnTitleIcon2;
    public GameObject uiPauseFpsVal1;
    public GameObject uiPauseFpsVal2;
    public GameObject uiPauseFpsVal3;

    public GameObject uiPauseTenCloseBtn;
    public GameObject uiPauseTenOpenBtn;

    public GameObject tenJoyFree;
    /// <summary>
    /// An ETCJoystick component reference held apart from the tenJoyFree GameObject slot. Each is
    /// wired on its own.
    /// </summary>
    public ETCJoystick tenJoyFreeETC;
    public GameObject tenJoyFix;

    /// <summary>
    /// These settings are public, so Unity still serializes them; HideInInspector only removes them
    /// from view. The bools default to false and the ints to 0 on a new instance.
    /// </summary>
    [HideInInspector]
    public bool isOpenMusic;
    [HideInInspector]
    public bool isOpenSoundEffect;
    [HideInInspector]
    public int curHeXieSet;
    [HideInInspector]
    public int curLangSet;
    [HideInInspector]
    public bool curArrowSet;
    [HideInInspector]
    public bool curLocalPushSet;
    [HideInInspector]
    public int curFpsSet;
    [HideInInspector]
    public bool curTenBtnSet;

    /// <summary>
    /// Declared apart from uiPauseEffectOpenBtn. Field order affects only Inspector layout, not
    /// behaviour.
    /// </summary>
    public GameObject uiPauseEffectCloseBtn;

    public GameObject uiPauseGoToCampBtn;
    public GameObject uiPauseGoToBaseCityBtn;
    public GameObject uiPauseRestartChapterBtn;//暂时废弃
    public GameObject uiPauseTestBtnGroup;
    public GameObject uiPauseGetItemBtn;
    /// <summary>
    /// Five restart buttons held in separate fields, not an array. Adding another means a new field
    /// and new Inspector wiring.
    /// </summary>
    public GameObject uiPauseRestartChapterBtn1;
    public GameObject uiPauseRestartChapterBtn2;
    public GameObject uiPauseRestartChapterBtn3;
    public GameObject uiPauseRestartChapterBtn4;
    public GameObject uiPauseRestartChapterBtn5;
    public GameObject uiPauseHelpBtn;
    public GameObject uiPauseExitGameBtn;
#endregion

#region 通用说明菜单
    [Header("通用说明菜单")]
    public GameObject uiNormalHelpBg;
    public GameObject uiNormalHelpCloseBtn;
    public UILabel uiNormalHelpText;

    /// <summary>
    /// A second help set (background, close button, text), separate from the general help set
    /// above. Each trio is wired on its own.
    /// </summary>
    public GameObject uiPauseHelpBg;
    public GameObject uiPauseHelpCloseBtn;
    public UILabel uiPauseHelpText;
#endregion

#region NpcMaker菜单
    [Header("NpcMaker菜单")]
    public GameObject npc_maker_close_btn;
    public UIScrollView npcMakerScrollView;
    public GameObject uiNpcMakerMain;
    public GameObject uiNpcMakerGrid;
    public UIGrid npcMakerGrid;
    public UILabel npcMaker_free_txt;
    public GameObject npcMaker_ing_obj;
    public UISlider npcMaker_time_ing_pro;
    public UILabel npcMaker_time_ing_txt;
#endregion

#region 背包菜单
    [Header("背包菜单")]
    public GameObject bag_close_btn;
    public UIScrollView bagScrollView;
    public GameObject uiBagObj;
    /// <summary>
    /// Public so other code can read or assign it, but hidden from the Inspector, so it cannot be
    /// wired there by hand. The same holds for bagGrid below.
    /// </summary>
    [HideInInspector]
    public GameObject uiBagGrid;
    [HideInInspector]
    public UIGrid bagGrid;
    public GameObject uiBagSortBtn;
    public GameObject uiBagDelAllBtn;
    public GameObject uiBagDelAllTwiceAlert;
    public GameObject uiBagDelAllRaritySetBtn;
    public GameObject uiBagDelAllLevelSetBtn;
    public GameObject uiBagDelAllOkBtn;
    public GameObject uiBagDelAllOffBtn;
    public UILabel uiBagDelAllRarityTxt;
    public UILabel uiBagDelAllRarityShowTxt;
    /// <summary>
    /// The rarity and level settings each have two icon objects, told apart by the 1 and 2
    /// suffixes. Every one is a separate slot that must be wired.
    /// </summary>
    public GameObject uiBagDelAllRarityIcon1;
    public GameObject uiBagDelAllRarityIcon2;

    public UILabel uiBagDelAllLevelTxt;
    public UILabel uiBagDelAllLevelShowTxt;
    public GameObject uiBagDelAllLevelIcon1;
    public GameObject uiBagDelAllLevelIcon2;

    public UI2DSprite uiBagEquipGroupBtn1;
    public UI2DSprite uiBagEquipGroupBtn2;
#endregion

#region 左侧状态菜单
    [Header("左侧状态菜单")]
    public GameObject playerInfoMain;
    public UILabel playerInfoLabel_title;
    public UILabel playerInfoLabel_val;
    public GameObject playerInfoCloseBtn;
    public GameObject playerInfoOpenBtn;

    public UIGrid UI_DeBuff_Grid;
    public GameObject uiPlayerBuffGrid;
    public UILabel hpNum;
    public UISlider hpPro;
    public UISlider hpShinePro;
    public UISlider skillBlockBarPro;
    public TweenAlpha hpShineTween;
    /// <summary>
    /// Private and false on every new instance. Only code can change it.
    /// </summary>
    bool isHpSine = false;
    public UILabel hpAddNum;
    public TweenScale hpAddNumTs;
    /// <summary>
    /// HP, food, water and power each get the same set: a number label, a TweenScale, a Chronos
    /// Occurrence handle and a private float starting at 0. The handle begins null on each new
    /// instance.
    /// </summary>
    Occurrence hpAddNumOc;
    float hpAddNumTip = 0;
    /// <summary>
    /// Private float starting at 0. It is not kept in the scene, so every instance begins from 0.
    /// </summary>
    float updateDelayTip = 0;

    /// <summary>
    /// The initializer gives three empty slots when the component is first added. Once the scene is
    /// saved, the serialized array, with whatever length the Inspector shows, replaces it.
    /// </summary>
    public UILabel[] buff_label_arr = new UILabel[3];
    public UISlider expPro;
    public UILabel lvlTxt;
    public GameObject bagPoint; //UI面板点击背包图标
    public GameObject uiBossHp;
    public UISlider uiBossHpPro;
    public GameObject uiBossBlock;
    public UISlider uiBossBlockPro;

    public GameObject levelUpBg;
    public UILabel levelUpTitle;
    public UILabel levelUpTxt;
    public UILabel levelUpInfo;

    public GameObject baseCityLevelUpBg;
    public UILabel baseCityLevelUpTxt;

    public GameObject difficultClearBg;
    public UILabel difficultClearTxt;

    public GameObject normalLevelUpBg;
    public UILabel normalLevelUpTxt1;
    public UILabel normalLevelUpTxt2;
    public UILabel normalLevelUpTxt3;

    /// <summary>
    /// Parallel arrays for the achievement popups: background, title and info label. A shared index
    /// stays in range only if all three have the same length in the scene.
    /// </summary>
    public GameObject[] getAchieveBgArr;
    public UILabel[] getAchieveTxtArr;
    public UILabel[] getAchieveInfoArr;

#endregion

#region 屏幕下方UI
    [Header("屏幕下方UI")]
    public GameObject UI_LEFT_BAR;
    public GameObject UI_HP;
    public UI2DSprite UI_FOOD;
    public UI2DSprite UI_WATER;
    public UI_0_Heal_Service UI_HEAL;
    public UILabel foodNum;
    public UISlider foodPro;
    public UILabel foodAddNum;
    public TweenScale foodAddNumTs;
    public UILabel lostHpLabel;
    Occurrence foodAddNumOc;
    float foodAddNumTip = 0;

    public UILabel waterNum;
    public UISlider waterPro;
    public UILabel waterAddNum;
    public TweenScale waterAddNumTs;
    Occurrence waterAddNumOc;
    float waterAddNumTip = 0;

    /// <summary>
    /// Weapon slots are numbered 0 to 2 in separate fields rather than arrays. Slot 0 has no count
    /// label; only slots 1 and 2 have a _num field.
    /// </summary>
    public GameObject weapon_0_OBJ;
    public GameObject weapon_1_OBJ;
    public GameObject weapon_2_OBJ;
    public GameObject weapon_0_label;
    public GameObject weapon_1_label;
    public GameObject weapon_2_label;
    public GameObject Q_label;
    public GameObject B_label;
    public GameObject M_label;
    public GameObject weapon_0_choose;
    public GameObject weapon_1_choose;
    public GameObject weapon_2_choose;
    public UI2DSprite weapon_0_icon;
    public UI2DSprite weapon_1_icon;
    public UI2DSprite weapon_2_icon;
    public UILabel weapon_1_num;
    public UILabel weapon_2_num;
    /// <summary>
    /// These CD sliders are numbered 1 to 3 while the weapon fields are numbered 0 to 2. Match them
    /// by the code that drives them, not by suffix.
    /// </summary>
    public UISlider UI_1_CD;
    public UISlider UI_2_CD;
    public UISlider UI_3_CD;
    public GameObject UI_Q;
    public UISlider UI_Q_CD;
    public UI2DSprite Q_icon;
    public UILabel Q_num;
    public GameObject UI_FOOD_btn;
    public UISlider UI_FOOD_cd;
    public UI2DSprite UI_FOOD_icon;
    public UILabel UI_FOOD_num;
    public GameObject UI_WATER_btn;
    public UISlider UI_WATER_cd;
    public UI2DSprite UI_WATER_icon;
    public UILabel UI_WATER_num;
    public GameObject UI_BTN_GROUP;
    public GameObject UI_B;
    public GameObject UI_TALENT_BTN_N;// 天赋按钮
    public GameObject UI_MINI_N;
    public GameObject UI_MINI_Achieve;
    public GameObject UI_ACHIEVE_BTN_J;
    public GameObject UI_PET_BTN;//宠物按钮

    // 右下角按钮   充值
    public GameObject btnCharge;
    public GameObject btnB;
    public GameObject btnM;
    public GameObject btnQ;

    public GameObject btnDiary;

    public GameObject btnBarPoint;
    public GameObject btnBarOpen;
    public GameObject btnBarBg;
    public GameObject btnBarClose;

    public GameObject btnPause;

    /// <summary>
    /// Skills 1 to 4 each have a button, a CD slider, a TweenAlpha, a label and a private float.
    /// Each float starts at 0 on every new instance.
    /// </summary>
    public GameObject btnSkill1;
    public UISlider btnSkillCD1;
    public TweenAlpha btnSkillCD1_Shine;
    public UILabel btnSkillCD1_txt;
    float skill1_cd_times = 0;

    public GameObject btnSkill2;
    public UISlider btnSkillCD2;
    public TweenAlpha btnSkillCD2_Shine;
    public UILabel btnSkillCD2_txt;
    float skill2_cd_times = 0;

    public GameObject btnSkill3;
    public UISlider btnSkillCD3;
    public TweenAlpha btnSkillCD3_Shine;
    public UILabel btnSkillCD3_txt;
    float skill3_cd_times = 0;

    public GameObject btnSkill4;
    public UISlider btnSkillCD4;
    public TweenAlpha btnSkillCD4_Shine;
    public UILabel btnSkillCD4_txt;
    float skill4_cd_times = 0;

    public GameObject btnReload;
    public GameObject btnSearch;

    public GameObject btnGrowWater;
    public GameObject btnGrowBug;
    public GameObject btnTalk;
    public GameObject btnDriveCar;
    public GameObject btnBoom;
    public GameObject btnMusic;
#endregion

#region 屏幕中心字条气泡消息通知@废弃
    [Header("屏幕中心字条气泡消息通知")]
    public GameObject UI_PAPER_MSG;
    public UILabel paperMsgTxt;
    public GameObject UI_PAPER_CLOSE_BTN;
    public TweenScale paperMsgTween;

    public GameObject UI_PAPER_MSG_2;
    public UILabel paperMsgTxt_2;
    public GameObject UI_PAPER_CLOSE_BTN_2;
    public TweenScale paperMsgTween_2;

    /// <summary>
    /// The string is null and the float 0 until code sets them. Both are private and not saved with
    /// the scene.
    /// </summary>
    string paperCloseSayMsg;
    float paperCloseSayMsgTime;
#endregion

#region 屏幕上方通知
    [Header("屏幕上方通知")]
    public GameObject storyTxt;
    public GameObject alertTxt;
    public GameObject errTxt;
    /// <summary>
    /// Six separate item text objects, numbered 1 to 6. They are individual fields, so the count is
    /// fixed by these declarations, not by an array length.
    /// </summary>
    public GameObject getItemTxt1;
    public GameObject getItemTxt2;
    public GameObject getItemTxt3;
    public GameObject getItemTxt4;
    public GameObject getItemTxt5;
    public GameObject getItemTxt6;
    public UILabel mapNameTxt;

    public GameObject foodHighLabel;
    public GameObject waterHighLabel;
#endregion

#region 电池条
    [Header("电池条")]
    public GameObject power_red_face;
    public GameObject power_black_face;
    /// <summary>
    /// Two sliders, down and up, are wired separately for the power bar. Nothing here keeps their
    /// values in step.
    /// </summary>
    public UISlider power_pro_down;
    public UISlider power_pro_up;

    public UILabel powerAddNum;
    public TweenScale powerAddNumTs;
    float powerAddNumTip = 0;
    Occurrence powerAddNumOc;
#endregion

#region 剧情对话菜单
    [Header("剧情对话菜单")]
    public GameObject storyUiObj;
    public UILabel storyUiTxt;
    public GameObject storyUiOkBtn;
    public GameObject storyUiCancelBtn;
    public GameObject storyUiGoOnBtn;
#endregion

#region 制造信息菜单
    [Header("制造信息菜单")]
    public GameObject makeInfoMain;

    public UILabel makeNameLabel;
    public UILabel makeCountLabel;
    public UI2DSprite makeImgRarity;
    public UI2DSprite makeImgIcon;
    public UILabel makeInfoLabel;
    public UI2DSprite makeTypeImg;
    /// <summary>
    /// The property label array length comes from the scene, not from code, so it sets how many
    /// property lines can be filled.
    /// </summary>
    public UILabel[] makePropertyLabelArr;

    /// <summary>
    /// Material rarity, icon and count arrays are parallel. Their Inspector lengths must agree for
    /// one index to stay in range across all three.
    /// </summary>
    public UI2DSprite[] makeMaterialRarityArr;
    public UI2DSprite[] makeMaterialIconArr;
    public UILabel[] makeMaterialNumArr;

    public GameObject makeLevelIcon;
    public UILabel makeLevelLabel;
    /// <summary>
    /// makeUseBtn and its _1 and _10 variants are typed as NGUI UIButton, not GameObject. Code can
    /// reach button settings directly, but must go through .gameObject to activate or deactivate
    /// them.
    /// </summary>
    public UIButton makeUseBtn;
    public UIButton makeUseBtn_1;
    public UILabel makeUseBtn_1_lbl;
    public UIButton makeUseBtn_10;
    public UILabel makeUseBtn_10_lbl;

    public GameObject[] MAKE_TAB_ARR;
    public GameObject[] MAKE_TAB_CHOOSE_ARR;
#endregion

#region NPC制造信息菜单
    [Header("NPC制造信息菜单")]
    public GameObject npcMakerInfoMain;

    public UILabel npcMakerNameLabel;
    public UILabel npcMakerCountLabel;
    public UI2DSprite npcMakerImgRarity;
    public UI2DSprite npcMakerImgIcon;
    public UILabel npcMakerInfoLabel;
    public UI2DSprite npcMakerTypeImg;
    public UILabel[] npcMakerPropertyLabelArr;

    /// <summary>
    /// Same three-array material layout as the make menu, wired separately for the NPC maker.
    /// </summary>
    public UI2DSprite[] npcMakerMaterialRarityArr;
    public UI2DSprite[] npcMakerMaterialIconArr;
    public UILabel[] npcMakerMaterialNumArr;

    public GameObject npcMakerLevelIcon;
    public UILabel npcMakerLevelLabel;
    public UILabel npcMakerCostTimeLabel;
    public GameObject npcMakerUseBtn;

    public GameObject[] NPC_MAKER_TAB_ARR;
    public GameObject[] NPC_MAKER_TAB_CHOOSE_ARR;

    /// <summary>
    /// Private GameDataEditor record. It is null until code stores one, and it is not part of the
    /// scene data.
    /// </summary>
    GDEMakeItemRootData curMakeSysBase;//系统特定建造

    public GameObject makeSysMain;
    public UILabel makeSysNameLabel;
    public UILabel makeSysInfoLabel;

    public UILabel makeSysTipLabel;
    public UILabel makeSysUseBtnLabel;
    public GameObject makeSysClose;

    /// <summary>
    /// The system build menu repeats the parallel rarity, icon and count layout. Again, lengths
    /// must match for shared indexing.
    /// </summary>
    public UI2DSprite[] makeSysMaterialRarityArr;
    public UI2DSprite[] makeSysMaterialIconArr;
    public UILabel[] makeSysMaterialNumArr;

    public GameObject makeSysUseBtn;

    /// <summary>
    /// Private GameObject references that are null until assigned at runtime. Unity keeps no value
    /// for them between sessions.
    /// </summary>
    GameObject repairTar;

    GameObject oldTar;
#endregion

#region 基地主菜单
    [Header("基地主菜单")]
    public GameObject baseCityInfoMain;
    public GameObject baseCityInfoCloseBtn;
    public UILabel baseCityInfoNameLabel;
    public UILabel baseCityInfoLevelLabel;
    public UILabel baseCityInfoPlayerLevelLabel;
    public UILabel baseCityInfoAchievePointLabel;//UI上显示的 成就点数
    public UILabel baseCityInfoCurChapterLabel;
    public UILabel baseCityInfoSciencePointLabel;
    public UILabel baseCityInfoLabPointLabel;
    public UILabel baseCityInfoSurvivorCountLabel;
    public UILabel baseCityInfoLiveTimeLabel;
    public GameObject baseCityInfoline1;
    public GameObject baseCityInfoUpBtn;
    public GameObject baseCityInfoUpingBg;
    public UILabel baseCityInfoCdLabel;
    public UISlider baseCityInfoUpPro;
    public GameObject baseCityInfoLevelFull;
    public GameObject baseCityMoreInfoBtn;
    public GameObject baseCityInfoSpeedUpBtn;
    public GameObject otherPlayerInfoBtn;
    
    public GameObject baseCityLevelUpMain;
    public GameObject baseCityLevelUpCloseBtn;
    public UILabel baseCityLevelUpTimeTxt;
    public GameObject baseCityLevelUpBtn;
    /// <summary>
    /// Parallel arrays for the base-city upgrade requirement rows, in the same
    /// row-slider-title-number shape as the supply progress arrays.
    /// </summary>
    public GameObject[] baseCityLevelUpProcessArr;
    public UISlider[] baseCityLevelUpProArr;
    public UILabel[] baseCityLevelUpProTitleArr;
    public UILabel[] baseCityLevelUpProNumArr;

    public GameObject baseCityInfoMoreMain;
    public GameObject baseCityInfoMoreCloseBtn;
    
    /// <summary>
    /// Current and Next labels come in matching pairs numbered 1 to 5. Each pair is two separate
    /// slots.
    /// </summary>
    public UILabel baseCityInfoMoreCurTxt1;
    public UILabel baseCityInfoMoreCurTxt2;
    public UILabel baseCityInfoMoreCurTxt3;
    public UILabel baseCityInfoMoreCurTxt4;
    public UILabel baseCityInfoMoreCurTxt5;
    
    public UILabel baseCityInfoMoreNextTxt1;
    public UILabel baseCityInfoMoreNextTxt2;
    public UILabel baseCityInfoMoreNextTxt3;
    public UILabel baseCityInfoMoreNextTxt4;
    public UILabel baseCityInfoMoreNextTxt5;


    public GameObject renameMain;
    public GameObject renameOkBtn;
    public GameObject renameCloseBtn;
    public GameObject renameGoldIcon;
    /// <summary>
    /// An NGUI UIInput component, so its text can be read or set by code. It is wired apart from
    /// renameLabel.
    /// </summary>
    public UIInput renameInput;
    public UILabel renameLabel;
#endregion

#region 排行榜菜单
    [Header("排行榜菜单")]
    public GameObject uiRankMain;
    public UIScrollView rankScrollView;
    public GameObject uiRankGrid;
    public UIGrid rankGrid;
    public GameObject closeRankBtn;
    public GameObject uiRankNetTxt;
#endregion

#region 邮箱菜单
    [Header("邮箱菜单")]
    public GameObject uiMailMain;
    public UIScrollView uiMailScrollView;
    public GameObject uiMailGrid;
    public UIGrid mailGrid;
    public GameObject closeMailBtn;
    public GameObject uiNoMail;
#endregion

#region 信息样板菜单
    [Header("信息样板菜单")]
    public GameObject itemInfoMain;

    public TweenScale itemInfoTween;
    public UILabel itemNameLabel;
    public UILabel itemCountLabel;
    public GameObject itemInfoClose;
    public GameObject itemInfoLine1;
    public GameObject itemInfoLine2;
    public UI2DSprite itemTypeImg;
    public UI2DSprite itemRarityBg;
    public UI2DSprite itemImgIcon;
    public UILabel itemInfoLabel;
    public UILabel[] itemPropertyLabelArr;
    public UILabel itemUseTipLabel;
    public GameObject itemLevelIcon;
    public UILabel itemLevelLabel;
    public GameObject itemInfoUseBtn;
    public GameObject itemInfoUseBtn_1;
    public GameObject itemInfoUseBtn_10;
    public GameObject itemInfoUsePet;
    public GameObject itemInfoSellPet;
    public UILabel itemInfoUseBtnLabel;
    public GameObject itemInfoSetQuickQBtn;
    public UILabel itemInfoSetQuickQBtnLabel;
    public UILabel itemInfoSetQuickQTip;
    public GameObject itemInfoDelBtn;
    public GameObject itemInfoLockBtn;
    public GameObject itemInfoUnLockBtn;

    public GameObject itemAlertPoint;
#endregion

#region 贴图选择菜单
    [Header("贴图选择菜单")]
    public GameObject stoneListMain;
    public GameObject stoneListBlack;
    public GameObject stoneListBlackForBag;
    /// <summary>
    /// A TweenPosition on the stone list, the only position tween among these fields; the other
    /// menus use TweenScale or TweenAlpha.
    /// </summary>
    public TweenPosition stoneListMainTween;
    public GameObject stoneListCloseBtn;
    public UIScrollView stoneScrollView;
    public GameObject uiStoneGrid;
    public GameObject uiStoneNullTxt;
    public UIGrid stoneGrid;

    public UI2DSprite stoneRarityBg;
    public UI2DSprite stoneIcon;
    public UILabel stoneNameLabel;
    public UILabel stoneInfoLabel;
    public GameObject stoneBtn;
    public UILabel stoneBtnTxt;

    public GameObject curStoneChooseBg;
    public UI2DSprite curStoneRarity;
    public UI2DSprite curStoneIcon;
    public UILabel curStoneName;
#endregion

#region 基地商店物品信息菜单
    [Header("基地商店物品信息菜单")]
    public GameObject baseItemInfoBlackMask;
    public GameObject baseItemInfoMain;

    public TweenScale baseItemInfoTween;
    public UILabel baseItemNameLabel;
    public UILabel baseItemCountLabel;
    public GameObject baseItemInfoClose;
    public GameObject baseItemInfoLine1;
    public UI2DSprite baseItemTypeImg;
    public UI2DSprite baseItemRarityBg;
    public UI2DSprite baseItemImgIcon;
    public UILabel baseItemInfoLabel;
    public UILabel[] baseItemPropertyLabelArr;
    public GameObject baseItemLevelIcon;
    public UILabel baseItemLevelLabel;
    /// <summary>
    /// Separate gold and silver icon objects for the price. They are two fields, not one swappable
    /// sprite.
    /// </summary>
    public GameObject baseItemGoldIcon;
    public GameObject baseItemSilverIcon;
    public UILabel baseItemPriceLabel;
#endregion

#region 查看他人信息菜单
    [Header("查看他人信息菜单")]
    public GameObject other_player_main;
    public UILabel other_player_name;
    public GameObject other_player_close_layer;
    /// <summary>
    /// Sixteen label slots by default; the Inspector length overrides this once the component is
    /// serialized.
    /// </summary>
    public UILabel[] other_player_p_arr = new UILabel[16];

    
    /// <summary>
    /// Weapon arrays default to three entries and equipment arrays below to four. Within each group
    /// the arrays are parallel, so one index names the same slot only while the scene keeps their
    /// lengths equal.
    /// </summary>
    public UI2DSprite[] other_player_weapon_rarity_arr = new UI2DSprite[3];
    public UI2DSprite[] other_player_weapon_icon_arr = new UI2DSprite[3];
    public GameObject[] other_player_weapon_arr = new GameObject[3];
    public GameObject[] other_player_weapon_star_1_arr = new GameObject[3];
    public GameObject[] other_player_weapon_star_2_arr = new GameObject[3];
    public UI2DSprite[] other_player_weapon_star_stone_arr = new UI2DSprite[3];

    // 装备
    public GameObject[] other_player_equip_star_1_arr = new GameObject[4];
    public GameObject[] other_player_equip_star_2_arr = new GameObject[4];
    public UI2DSprite[] other_player_equip_star_stone_arr = new UI2DSprite[4];
    public UI2DSprite[] other_player_equip_rarity_arr = new UI2DSprite[4];
    public UI2DSprite[] other_player_equip_icon_arr = new UI2DSprite[4];
    public GameObject[] other_player_equip_arr = new GameObject[4];
#endregion

#region 二次确认菜单
    [Header("二次确认菜单")]
    public GameObject twiceOkBg;
    public UILabel twiceOkTxt;
    public GameObject twiceOkBtn;
    public GameObject twiceCancelBtn;
#endregion

#region 几选一菜单
    [Header("几选一菜单")]
    public GameObject chooseBg;
    public GameObject choose_close_btn;
    public UILabel chooseTxt;
    public GameObject chooseBtn1;
    public UILabel chooseBtnTxt1;
    public GameObject chooseBtn2;
    public UILabel chooseBtnTxt2;
#endregion

#region 使用多个菜单
    [Header("使用多个菜单")]
    public GameObject useMoreMain;
    public GameObject use_more_close_btn;
    public UI2DSprite use_more_item_icon;
    public UI2DSprite use_more_item_rarity;
    public UILabel use_more_item_name;
    public UILabel use_more_item_count_txt;
    public UILabel use_more_item_time_txt;
    public GameObject use_more_item_use_btn;
    public UISlider use_more_item_pro;
    public GameObject use_more_item_del_btn;
    public GameObject use_more_item_add_btn;
#endregion

#region 左右菜单
    [Header("左右菜单")]
    public GameObject[] TAB_ARR;
    public GameObject[] TAB_CHOOSE_ARR;
#endregion
#region 屏幕中心摇杆
    [Header("屏幕中心摇杆")]
    public GameObject UI_Camera;
    public GameObject UI_KEY;
    public GameObject UI_FIRE;
    public GameObject UI_FIRE_UP;
    public GameObject UI_PAUSE;
    public GameObject UI_EXP;
    public GameObject UI_POWER;

#endregion
#region 玩家角色兵装信息输出
    /// <summary>
    /// Same sizes as the other_player_ arrays (16, 3 and 4), but a separate set of slots. Filling
    /// one panel does not touch the other.
    /// </summary>
    public UILabel[] player_p_arr = new UILabel[16];
    public UI2DSprite[] player_weapon_rarity_arr = new UI2DSprite[3];
    public UI2DSprite[] player_weapon_icon_arr = new UI2DSprite[3];
    public GameObject[] player_weapon_arr = new GameObject[3];
    public GameObject[] player_weapon_star_1_arr = new GameObject[3];
    public GameObject[] player_weapon_star_2_arr = new GameObject[3];
    public UI2DSprite[] player_weapon_star_stone_arr = new UI2DSprite[3];

    // 装备
    public GameObject[] equip_new_icon_arr = new GameObject[4];
    public GameObject[] equip_star_1_arr = new GameObject[4];
    public GameObject[] equip_star_2_arr = new GameObject[4];
    public UI2DSprite[] equip_star_stone_arr = new UI2DSprite[4];
    public UI2DSprite[] player_equip_rarity_arr = new UI2DSprite[4];
    public UI2DSprite[] player_equip_icon_arr = new UI2DSprite[4];
    public GameObject[] PLAYER_EQ_ARR = new GameObject[4];

    public GameObject player_body;
#endregion

#region 天赋菜单
    [Header("天赋菜单")]
    //   天赋信息
    public UILabel talent_info_name;
    public UI2DSprite talent_info_icon;
    public UILabel talent_info_desc;
    public UILabel talent_info_p_1;
    public UILabel talent_info_p_2;
    public UILabel talent_info_tip;
    public UILabel talent_info_level;
    public GameObject talent_up_btn;
    public GameObject talent_close_btn;
    public UILabel talent_free_point_txt;
    public GameObject talentMain;
    public UIScrollView talentScrollView;
    public GameObject uiTalentGrid;
    public UIGrid talentGrid;
    public GameObject talentNewIcon;
    public GameObject talentHelpBtn;

    public GameObject talent_mini_skill_icon_1;
    public GameObject talent_mini_skill_icon_2;
    public GameObject talent_mini_skill_icon_3;
    public GameObject talent_mini_skill_icon_4;
#endregion

#region 技能点升级
    [Header("技能点升级")]
    //   科技信息
    public UILabel science_info_name;
    public UI2DSprite science_info_icon;
    public UILabel science_info_desc;
    public UILabel science_info_p_1;
    public UILabel science_info_p_2;
    public GameObject science_info_line_1;
    public UILabel science_info_level;
    public UILabel science_info_time_txt;
    public UILabel science_info_tip;
    public GameObject science_up_btn;
    public GameObject science_close_btn;

    public GameObject scienceMain;
    public UIScrollView scienceScrollView;
    public GameObject uiScienceGrid;
    public UIGrid scienceGrid;
    // 升级消耗材料
    public UI2DSprite[] scienceLevelUpMateriaRarityArr = new UI2DSprite[3];
    public UI2DSprite[] sciencelevelUpMateriaIconArr = new UI2DSprite[3];
    public UILabel[] sciencelevelUpMateriaNumArr = new UILabel[3];

    public UILabel science_free_txt;
    public GameObject science_ing_obj;
    public UISlider science_time_ing_pro;
    public UILabel science_time_ing_txt;

    public GameObject science_spped_up_btn;
#endregion

#region 进度任务菜单
    [Header("进度任务菜单")]
    //   任务信息

    public UILabel quest_info_name;
    public UI2DSprite quest_info_icon_rarity_bg;
    public UI2DSprite quest_info_icon;
    public UILabel quest_info_desc;
    public UISlider quest_info_pro;
    public UILabel quest_progress_txt;

    public GameObject quest_close_btn;
    public GameObject questMain;
    public UIScrollView questScrollView;
    public GameObject uiQuestGrid;
    public UIGrid questGrid;

    // 奖励材料
    public UI2DSprite[] questRewardRarityArr = new UI2DSprite[5];
    public UI2DSprite[] questRewardIconArr = new UI2DSprite[5];
    public UILabel[] questRewardCountArr = new UILabel[5];
    // 领取奖励
    public GameObject quest_info_get_reward_btn;
    public UILabel quest_info_get_reward_btn_txt;
    public GameObject quest_info_has_get;

    public GameObject quest_main_btn_tip_icon;
#endregion

#region 玩家特殊任务菜单
    [Header("玩家特殊任务菜单")]
    //   幸存者随机任务信息

    public UILabel survior_quest_info_name;
    public UI2DSprite survior_quest_info_icon_rarity_bg;
    public UI2DSprite survior_quest_info_icon;
    public UILabel survior_quest_info_desc;

    public GameObject survior_quest_close_btn;

    public GameObject surviorQuestMain;
    public UIScrollView surviorQuestScrollView;
    public GameObject uiSurviorQuestGrid;
    public UIGrid surviorQuestGrid;

    // 奖励材料
    public UI2DSprite[] surviorQuestRewardRarityArr = new UI2DSprite[3];
    public UI2DSprite[] surviorQuestRewardIconArr = new UI2DSprite[3];
    public UILabel[] surviorQuestRewardCountArr = new UILabel[3];
    /// <summary>
    /// A fourth parallel array beside the survivor reward rarity, icon and count arrays. All four
    /// default to three entries.
    /// </summary>
    public GameObject[] surviorQuestRewardWenHaoArr = new GameObject[3];
    // 领取奖励
    public GameObject survior_quest_info_get_reward_btn;
    public UILabel survior_quest_info_get_reward_btn_txt;
    public GameObject survior_quest_info_has_get;

    public GameObject survior_quest_main_btn_tip_icon;

    public UILabel surviorQuestRefreshTimeLbl;//UI上显示的刷新倒计时
    public UILabel surviorQuestPeopleCountLbl;//UI上显示的 今日可领取数量
    /// <summary>
    /// Public but unserialized DateTime pair, DateTime.MinValue until set, like the other refresh
    /// times.
    /// </summary>
    public DateTime nextSurviorQuestRefreshTime;
    public DateTime nextSurviorQuestRefreshTimeServer;
#endregion

#region 成就菜单
    [Header("成就菜单")]
    //   成就信息

    public UILabel achieve_info_name; //成就名字
    public UI2DSprite achieve_info_icon_rarity_bg; //成就稀有度
    public UI2DSprite achieve_info_icon; //成就图标
    public UILabel achieve_info_levelTxt; //成就等级 
    /// <summary>
    /// Ten GameObjects by default. The serialized scene value replaces this length.
    /// </summary>
    public GameObject[] achieve_info_chapterNum = new GameObject[10];//成就章节
    public UILabel achieve_info_desc; //成就描述
    public UISlider achieve_info_pro; //成就进度
    public UILabel achieve_progress_title;//进度前缀
    public UILabel achieve_progress_txt; //成就进度描述
    public GameObject achieve_progress_info_btn; //成就进度描述
    public UILabel achieve_point_txt; //成就点数
    public UILabel achieve_all_point_txt; //成就总点数

    public GameObject achieve_close_btn;
    public GameObject achieveMain;
    public UIScrollView achieveScrollView;
    public GameObject uiAchieveGrid;
    public UIGrid achieveGrid;
    public GameObject[] ACHIEVE_TAB_ARR;
    public GameObject[] ACHIEVE_TAB_CHOOSE_ARR;

    // 奖励材料
    public UI2DSprite[] achieveRewardRarityArr = new UI2DSprite[3];
    public UI2DSprite[] achieveRewardIconArr = new UI2DSprite[3];
    public UILabel[] achieveRewardCountArr = new UILabel[3];
    // 领取奖励
    public GameObject achieve_info_get_reward_btn;
    public UILabel achieve_info_get_reward_btn_txt;
    public GameObject achieve_info_has_get;

    public GameObject achieve_main_tab_tip_icon;

    public GameObject achieve_main_btn_tip_icon;
    public GameObject achieve_main_info_new_icon;
    /// <summary>
    /// Private counter starting at 0 on each new instance.
    /// </summary>
    int achieve_cur_can_get_count = 0;

#endregion

#region 更新遮罩
    // 更新面板
    public GameObject loadingUi;
    public UI2DSprite loadingUiSprite;
#endregion


#region 宝石拼合
    [Header("宝石拼合")]
    public GameObject stone_level_up_close_btn;
    public GameObject stone_level_up_Main;
    public UI2DSprite[] stone_level_up_rarity_arr = new UI2DSprite[3];
    public UI2DSprite[] stone_level_up_icon_arr = new UI2DSprite[3];
    public UILabel[] stone_level_up_name_arr = new UILabel[3];

    public GameObject[] stone_level_up_close_btn_arr = new GameObject[3];
    public GameObject[] stone_level_up_add_arr = new GameObject[3];

    public GameObject stone_level_up_help_btn;

    public UI2DSprite stone_level_up_over_icon;
    public UI2DSprite stone_level_up_over_rarity;
    public GameObject stone_level_up_over_wenhao;
    public UILabel stone_level_up_over_name;

    public GameObject stone_level_up_one_key_btn;
    public GameObject stone_level_up_btn;
#endregion

    /// <summary>
    /// Private runtime state. The item references are null and the DateTime values are
    /// DateTime.MinValue until code assigns them, and none of it is saved with the scene.
    /// </summary>
    UI_ScienceItem curWorkScienceJs;
    DateTime curWorkScienceOverTime;
    DateTime curWorkScienceOverTimeServer;
    UI_NpcMakerItem curNpcMakerItemJs;
    /// <summary>
    /// Public like the other DateTime fields but still not serialized, so it too starts at
    /// DateTime.MinValue.
    /// </summary>
    public DateTime curNpcMakerOverTime;
    UI_MakeItem curMakeItemJs;
    UI_BagItem curBagUseItemJs;
    DateTime curBaseCityLevelUpOverTime;
    DateTime curBaseCityLevelUpOverTimeServer;
    public float timeCanOpenWindow; //延时可打开菜单时间
    [HideInInspector]
    public bool isOpenAnyWindow;//是否打开了任意菜单

    /// <summary>
    /// Private ints, each 0 on a new instance.
    /// </summary>
    int curCanMakeCount = 0;
    int choose_tmp_value;
    int curOneSpeedSecond = 0;//单件加速分钟

    /// <summary>
    /// Private flags that are false until set. The same holds for each Neting and Checking bool
    /// below.
    /// </summary>
    bool openPiggyNeting;
    bool sleepNowNeting;

    // 0剧情 1引导 2成就
    int playStoryIdx; //播放剧情或剧情引导顺序idx
    [HideInInspector]
    public bool isPlayingStory;//是否正在播放剧情
    int curStoryId; //当前播放剧情的id

    GameObject curStoryNpcObj;

    /// <summary>
    /// GameDataEditor story data. The single root and the array both stay null until assigned.
    /// </summary>
    GDEStoryRootData curStoryRoot;
    GDEStoryMsgRootData[] storyMsgRootArr;

    /// <summary>
    /// Private index starting at 0.
    /// </summary>
    int stone_level_up_m_cur_idx = 0;

    bool isReadyDeepHole1000RushCdNeting;
    bool isRushDeepHole1000NowNeting;

    bool isShowArrow;
    bool isReadyOpenActiveQuestNeting;

    bool isReadyRushCdNeting;
    bool isRushNowNeting;
    /// <summary>
    /// A null array until code assigns one. It is distinct from curRushChapterBase, which holds a
    /// single record.
    /// </summary>
    GDECurAreaSetRootData[] curRushAreaSet;
    GDEChapterRootData curRushChapterBase;
    int curRushShowLines;

    bool isReadyBaseCityLevelUpNeting;
    bool isBaseCityLvUpOverTimeChecking;

    /// <summary>
    /// PlayFab UserDataRecord values keyed by string. The field is null until a dictionary is
    /// stored, and it is not saved with the scene.
    /// </summary>
    Dictionary<string, UserDataRecord> curOtherPlayerData;

    bool isInitHelpTxt;

    [HideInInspector]
    Player_in_area_id testRestartAreaId;

    /// <summary>
    /// Like the flags above, these start false. isReadySurviorQuestRefreshNeting is public, so code
    /// outside this class can also read or set it.
    /// </summary>
    bool isReadyShopRefreshNeting;
    public bool isReadySurviorQuestRefreshNeting;
    bool isReadyOpenQuestNeting;

    bool isScienceOverTimeChecking;
    bool isStartReadyScienceNeting;

    /// <summary>
    /// Private int starting at 0.
    /// </summary>
    int stone_btn_type = 0;

    /// <summary>
    /// Static, so one value is shared by every instance of this class and lasts across scene loads
    /// in the same session until overwritten. ForwardAction is a Chronos delegate type. The same
    /// holds for aoc below.
    /// </summary>
    static ForwardAction aob;

    static ForwardAction aoc;
}
