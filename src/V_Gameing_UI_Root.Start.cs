/*
 * Sets up the in-game UI root. Its fields are per-feature lists of item scripts, fixed-size arrays
 * of material slots and equipment objects, cooldown timestamps and running-state flags, several of
 * them ObscuredBool from the Anti-Cheat Toolkit. Awake fetches the Timeline component and
 * configures the layout grids before anything fills them. Start then builds each panel through its
 * init method and adds the camp and base-city feature sets only when the player has them open. It
 * also reveals buttons for systems unlocked by save flag or player level and binds every button's
 * click handler. The object publishes itself to MyGameGolbal.vGameingUIRoot only as the final step
 * of Start.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class V_Gameing_UI_Root : MonoBehaviour {
    //=======新版建造==========
    //临时存储当前合成的脚本对象
    private List<UI_MakeItem> uiMakeItemJsList = new List<UI_MakeItem>();

    //=======宠物系统==========
    //临时存储当前宠物
    private List<UI_PetItem> uiPetItemJsList = new List<UI_PetItem>();
    
    //=======QuestSystem==========
    //激活中的任务列表
    private List<GameObject> uiActiveQuestItemList = new List<GameObject>();
    
    //=======充值系统==========
    //二条充值信息
    private List<GameObject> uiChargeItemList = new List<GameObject>();
    
    //=======Mp3系统==========
    //二条信息
    private List<GameObject> uiMp3ItemList = new List<GameObject>();
    
    //=======时限道具时间==========
    private List<UI_TimerItem> uiTimerItemList = new List<UI_TimerItem>();
    
    //=======基地城市章节系统==========
    //章节脚本对象列表
    private List<UI_ChapterItem> uiChapterItemJsList = new List<UI_ChapterItem>();
    //临时存储当前商店物品的脚本对象
    private List<UI_ShopItem> uiShopItemJsList = new List<UI_ShopItem>();
    //临时存储当前商店物品的脚本对象-补充款冒险商店
    private List<UI_TripShopItem> uiTripShopItemJsList = new List<UI_TripShopItem>();
    //临时存储当前补批物品完成信息
    private List<UI_SupplyItem> uiSupplyItemJsList = new List<UI_SupplyItem>();
    //临时日记脚本对象
    private List<UI_DiaryItem> uiDiaryItemJsList = new List<UI_DiaryItem>();
    //=======基地城市工匠系统==========
    //临时存储当前NPC工匠列表
    private List<UI_NpcMakerItem> uiNpcMakerItemJsList = new List<UI_NpcMakerItem>();
    
    //=======背包系统==========
    //临时存储当前物品
    private List<UI_BagItem> uiBagItemList = new List<UI_BagItem>();

    //=======血条闪烁标识==========
    private float isHpSineTip = 0.5f;

    //=======成就面板获取奖品图标闪烁标记==========
    private bool[] getAchieveShowArr = new bool[3];
    
    //=======各品阶的材料列表==========
    private GameDataEditor.GDEItemRootData[] makeMaterialBaseArr = new GameDataEditor.GDEItemRootData[6];
    /// <summary>
    /// Six slots, the same count as makeMaterialBaseArr and as the six npcMakerMaterialRarityArr
    /// buttons whose click handlers Start binds to indexes 0 through 5.
    /// </summary>
    private GameDataEditor.GDEItemRootData[] npcMakerMaterialBaseArr = new GameDataEditor.GDEItemRootData[6];
    
    //=======各品阶的材料列表文本是否开启标识==========
    private bool[] itemTxtShowArr = new bool[6];
    
    //=======新版合成系统==========
    //腾升物品列表
    private List<UI_StoneItem> uiStoneItemJsList = new List<UI_StoneItem>();
    
    //==========其它玩家信息面板相关==============
    //武器对象数组
    private WeaponObj[] other_player_three_weapon_obj_arr = new WeaponObj[3];
    //装备对象数组
    private EquipObj[] other_player_five_equip_obj_arr = new EquipObj[5];
    
    //==========自己信息面板相关==============
    //武器对象数组
    private WeaponObj[] three_weapon_obj_arr = new WeaponObj[3];
    //==========天赋面板相关==============
    //临时存储当前天赋列表
    private List<UI_TalentItem> uiTalentItemList = new List<UI_TalentItem>();
    
    //==========研究所相关==============
    //各品阶的材料列表
    private GameDataEditor.GDEItemRootData[] scienceUpMaterialBaseArr = new GameDataEditor.GDEItemRootData[6];
    
    //=======Quest系统==========
    //临时存储Quest对象
    List<UI_QuestItem> uiQuestItemList = new List<UI_QuestItem>();
    
    //进行中的补批任务
    List<UI_SurviorQuestItem> uiSurviorQuestItemList = new List<UI_SurviorQuestItem>();

    //临时存储成就对象
    List<UI_AchieveItem> uiAchieveItemList = new List<UI_AchieveItem>();
    
    //==========研究所相关==============
    private string curWorkScienceKey = string.Empty;
    /// <summary>
    /// ObscuredBool keeps the flag's value obscured in memory. It is public so other scripts can
    /// read and set it, while HideInInspector keeps it out of the Unity editor's Inspector.
    /// </summary>
    [HideInInspector]
    public ObscuredBool is_science_working = false;
    private string curNpcMakerKey = string.Empty;
    /// <summary>
    /// Pairs with curNpcMakerKey just above, as curWorkScienceKey pairs with is_science_working,
    /// and follows the same public-but-hidden pattern.
    /// </summary>
    [HideInInspector]
    public ObscuredBool is_npc_maker_working = false;
    
    //做东西的CD，防止操作太快
    private float makeCd = 1.0f;
    /// <summary>
    /// Starts at -1.0 and sits beside makeCd, a one-second spacing, for the make cooldown the
    /// comment above describes.
    /// </summary>
    private float timeCanMakeCdTip = -1.0f;
    
    //背包使用CD，防止操作太快
    private float timeCanBagUseCdTip = -1.0f;

    //==========挑战服主相关==============
    //当前遭遇的敌人列表
    private List<string> cur_rush_chapter_enemy_list = new List<string>();
    /// <summary>
    /// The chapter, deep-hole and monster-wave rush flags are private and obscured. The two repair
    /// flags below are public and hidden from the Inspector, so other classes can change them.
    /// </summary>
    private ObscuredBool is_rush_chapter_ing = false;
    private ObscuredBool is_rush_deep_hope_1000_ing = false;
    private ObscuredBool is_rush_monster_wave_ing = false;
    [HideInInspector]
    public ObscuredBool is_rush_motor_repair_ing = false;
    [HideInInspector]
    public ObscuredBool is_rush_deep_hole_1000_repair_ing = false;
    
    //基地升级中标识
    [HideInInspector]
    public ObscuredBool is_baseCity_levelUp_ing = false;

    //状态更新上报信息延时以免太频繁
    private float reportInfoDelayTimeTip = 5.0f;

    //道具使用CD
    [HideInInspector]
    public float timeCanUseQCdTip = -1.0f;
    /// <summary>
    /// Item-use cooldown timestamps for slots 1 to 3 stay private. The Q slot above and the
    /// food/water one below are public, so they are reachable from other scripts.
    /// </summary>
    private float timeCanUse1CdTip = -1.0f;
    private float timeCanUse2CdTip = -1.0f;
    private float timeCanUse3CdTip = -1.0f;
    [HideInInspector]
    public float timeCanEatFoodWaterCdTip = -1.0f;

    //==========普通建造相关==========
    //临时存储材料
    List<string> makeSysMerArr = new List<string>();

    //批量选择做多少个数量
    private int curUseMoreCount = 1;
    /// <summary>
    /// Upper bound for the batch count. It starts at 1 like curUseMoreCount, and the add and delete
    /// buttons bound in Start change the pair.
    /// </summary>
    private int curUseMoreMaxCount = 1;
    

    //==========腾升相关==============
    //腾升物品对象
    private List<CollectObj> stone_level_up_m_list = new List<CollectObj>(){null,null,null,null,null};

    //==========任务相关==============
    //排整任务列表
    List<GameDataEditor.GDEQuestRootData> activeQuestList = new List<GameDataEditor.GDEQuestRootData>();
    
    //任务完成步骤检测记数
    public int[] activeQuestOverArr = new int[2];
    
    //taslk done flag
    private ObscuredBool isSupplyOver = false;

    //==========时限道具时间==========
    //当前使用类型
    private int curTimerUseType = 1;

    //==========天赋系统==========
    //技能基类
    private List<GameDataEditor.GDETalentRootData> skill_base_list = new List<GameDataEditor.GDETalentRootData>();

    private int curOpenBagTabIdx = 1;

    /// <summary>
    /// Unity calls Awake before Start, so the timeline reference and grid flags are in place before
    /// the init methods in Start add children to these grids.
    /// </summary>
    private void Awake() {
        // The global:: prefix makes the compiler resolve Chronos from the root namespace, so a
        // nested type or namespace with the same name cannot shadow it.
        timeline = GetComponent<global::Chronos.Timeline>();
        
        isHpSine = false;
        
        // repositionNow asks the grid to lay out its children again on its next update.
        // hideInactive leaves disabled children out of that layout, so hidden rows do not leave
        // gaps.
        rankGrid.repositionNow = true;
        rankGrid.hideInactive = true;
        
        mailGrid.repositionNow = true;
        mailGrid.hideInactive = true;
        
        // The chapter tab grid only gets hideInactive here. Its layout is not forced to refresh at
        // this point, unlike the other four grids.
        chapter_tab_grid.hideInactive = true;

        stoneGrid.repositionNow = true;
        stoneGrid.hideInactive = true;

        timerItemGrid.repositionNow = true;
        timerItemGrid.hideInactive = true;
    }

    /// <summary>
    /// Start calls this only when the player's camp is open. It sets up the charge, music and
    /// trip-shop panels in that order.
    /// </summary>
    public void initCampAbout() {
        initCharge();
        initMp3();
        initTripShop();
    }
    
    /// <summary>
    /// Start calls this only when the base city is open, and only after the notification manager is
    /// initialised. The order runs science and NPC maker first, then shop, base info and supply,
    /// then the two rush chapters, the three quest lists, and finally stone level-up.
    /// </summary>
    public void openBaseCityAbout() {
        initScience();
        initNpcMaker();
        initShop();
        initMyBaseCityInfo();
        initSupply();
        
        initRushChapter();
        
        initDeepHole1000RushChapter();
        
        // The general quest list is built before the survivor quests and the active-quest list.
        initQuest();
        initSurviorQuest();
        initActiveQuest();
        
        initStoneLevelUp();
    }
    
    /// <summary>
    /// Panels are initialised before any feature gate or click handler, so a handler bound below
    /// never runs against a list that init has not yet filled.
    /// </summary>
    private void Start() {
        // Bag and pet come first, ahead of make, talent, achievements, buffs, pause, diary and
        // skill buttons. These run unconditionally, unlike the camp and base-city sets.
        initBag();

        initPet();
        
        //填充合成列表
        initMake();
        
        initTalent();
        initAchieve();
        
        initBuffView();
        
        initPause();
        
        initDiary();

        initSkillBtn();
        
        // Camp panels are built only when the flag is set. Otherwise initCampAbout is not called
        // from here and those lists stay empty.
        if(MyGameGolbal.playerObj.isOpenCamp) {
            initCampAbout();
        }
        
        if(MyGameGolbal.playerObj.isOpenBaseCity) {
            // The notification manager is initialised only on the base-city path, and immediately
            // before the base-city panels are built. Players without an open base city never reach
            // this call.
            UTNotifications.Manager.Instance.Initialize(false, 0, false);
            openBaseCityAbout();
        }
        
        // Either condition is enough. For example, a player at level 7 whose save has no make flag
        // still gets the button. The parent object is what gets activated, so the whole container
        // appears. The code only ever enables it and never hides it, so otherwise it keeps
        // whatever state it already had.
        if(SaveUtil.GetOneSysIsOpen(System_Name_All.make) || (int)MyGameGolbal.playerObj.curLevel>= 7) {
            btnM.transform.parent.gameObject.SetActive(true);
        }
        
        
        // The diary has no level fallback. Only the saved system flag reveals its button.
        if(SaveUtil.GetOneSysIsOpen(System_Name_All.diary)) {
            btnDiary.transform.parent.gameObject.SetActive(true);
        }
        
        // Pet uses the same save-flag-or-level rule as make, with a threshold of 13. A level-12
        // player without the flag keeps the button in whatever state it already had.
        if(SaveUtil.GetOneSysIsOpen(System_Name_All.pet)||(int)MyGameGolbal.playerObj.curLevel>= 13) {
            UI_PET_BTN.transform.parent.gameObject.SetActive(true);
        }
        
        // UIEventListener.Get returns the listener on that GameObject, adding one if needed.
        // Assigning onClick with = replaces any handler set earlier rather than adding to it.
        UIEventListener.Get(UI_B).onClick = bagOpenBtnClick;
        UIEventListener.Get(btnM).onClick = makeOpenBtnClick;
        // Two different buttons open the talent panel through the same handler.
        UIEventListener.Get(UI_TALENT_BTN_N).onClick = talentOpenBtnClick;
        UIEventListener.Get(UI_MINI_N).onClick = talentOpenBtnClick;
        
        UIEventListener.Get(UI_MINI_Achieve).onClick = achieveMiniClick;
        UIEventListener.Get(UI_ACHIEVE_BTN_J).onClick = achieveOpenBtnClick;
        
        UIEventListener.Get(UI_PET_BTN).onClick = openPetBtnClick;
        
        UIEventListener.Get(btnCharge).onClick = openCharge;
        
        // The bar closes through either its close button or its background, and both call the same
        // handler.
        UIEventListener.Get(btnBarOpen).onClick = openBtnBar;
        UIEventListener.Get(btnBarClose).onClick = closeBtnBarClick;
        UIEventListener.Get(btnBarBg).onClick = closeBtnBarClick;
        
        UIEventListener.Get(talent_up_btn).onClick = talentUpClick;
        
        //普通建造点击后事件
        UIEventListener.Get(makeUseBtn.gameObject).onClick = makeUseBtnClick;
        
        UIEventListener.Get(makeUseBtn_1.gameObject).onClick = makeUseBtnClick;
        UIEventListener.Get(makeUseBtn_10.gameObject).onClick = makeUseBtnClick_10;

        UIEventListener.Get(npcMakerUseBtn).onClick = npcMakerWorkStart;
        UIEventListener.Get(npc_maker_close_btn).onClick = npcMakerCloseBtnClick;
        
        UIEventListener.Get(twiceOkBtn).onClick = twiceOkBtnClick;
        UIEventListener.Get(twiceCancelBtn).onClick = twiceCancelBtnClick;
        
        UIEventListener.Get(use_more_item_del_btn).onClick = useMoreDelBtnClick;
        UIEventListener.Get(use_more_item_add_btn).onClick = useMoreAddBtnClick;
        UIEventListener.Get(use_more_item_use_btn).onClick = useMoreBtnClick;
        UIEventListener.Get(use_more_close_btn).onClick = useMoreCloseBtnClick;
        
        UIEventListener.Get(choose_close_btn).onClick = chooseCloseBtnClick;
        
        UIEventListener.Get(chooseBtn1).onClick = chooseBtn1Click;
        UIEventListener.Get(chooseBtn2).onClick = chooseBtn2Click;
        
        
        // Each equipment slot gets its own handler, fixed by index. PLAYER_EQ_ARR must hold at
        // least five entries, or Start throws IndexOutOfRangeException here and every binding
        // below is skipped.
        UIEventListener.Get(PLAYER_EQ_ARR[0]).onClick = playerEqClick1;
        UIEventListener.Get(PLAYER_EQ_ARR[1]).onClick = playerEqClick2;
        UIEventListener.Get(PLAYER_EQ_ARR[2]).onClick = playerEqClick3;
        UIEventListener.Get(PLAYER_EQ_ARR[3]).onClick = playerEqClick4;
        UIEventListener.Get(PLAYER_EQ_ARR[4]).onClick = playerEqClick5;
        
        // Three weapon slots, matching the three entries of three_weapon_obj_arr.
        UIEventListener.Get(player_weapon_arr[0]).onClick = playerWpClick1;
        UIEventListener.Get(player_weapon_arr[1]).onClick = playerWpClick2;
        UIEventListener.Get(player_weapon_arr[2]).onClick = playerWpClick3;
        
        // The five panel tabs each get their own handler. The first tab handler is bound to index
        // 0.
        UIEventListener.Get(TAB_ARR[0]).onClick = tabClick1;
        UIEventListener.Get(TAB_ARR[1]).onClick = tabClick2;
        UIEventListener.Get(TAB_ARR[2]).onClick = tabClick3;
        UIEventListener.Get(TAB_ARR[3]).onClick = tabClick4;
        UIEventListener.Get(TAB_ARR[4]).onClick = tabClick5;
        
        UIEventListener.Get(MAKE_TAB_ARR[0]).onClick = makeTabClick1;
        UIEventListener.Get(MAKE_TAB_ARR[1]).onClick = makeTabClick2;
        UIEventListener.Get(MAKE_TAB_ARR[2]).onClick = makeTabClick3;
        UIEventListener.Get(MAKE_TAB_ARR[3]).onClick = makeTabClick4;
        UIEventListener.Get(MAKE_TAB_ARR[4]).onClick = makeTabClick5;
        
        // The achievement panel has only two tabs bound, so ACHIEVE_TAB_ARR needs at least two
        // entries.
        UIEventListener.Get(ACHIEVE_TAB_ARR[0]).onClick = achieveTabClick1;
        UIEventListener.Get(ACHIEVE_TAB_ARR[1]).onClick = achieveTabClick2;

        // These handlers are bound on every device. checkDeviceShowUI at the end of Start runs
        // after all of them are in place.
        UIEventListener.Get(btnReload).onClick = btnReloadForMobile;
        UIEventListener.Get(btnSearch).onClick = btnSearchForMobile;
        
        UIEventListener.Get(btnGrowWater).onClick = btnGrowWaterForMobile;
        UIEventListener.Get(btnGrowBug).onClick = btnGrowBugForMobile;
        
        UIEventListener.Get(btnTalk).onClick = btnTalkForMobile;
        UIEventListener.Get(btnMusic).onClick = btnMusicForMobile;
        UIEventListener.Get(btnDriveCar).onClick = btnDriveCarForMobile;
        
        UIEventListener.Get(btnBoom).onClick = btnBoomForMobileClick;
        
        UIEventListener.Get(UI_PAPER_CLOSE_BTN).onClick = closePaper1;
        UIEventListener.Get(UI_PAPER_CLOSE_BTN_2).onClick = closePaper2;
        
        UIEventListener.Get(storyUiOkBtn).onClick = clickStoryOk;
        UIEventListener.Get(storyUiCancelBtn).onClick = clickStoryCancel;
        UIEventListener.Get(storyUiGoOnBtn).onClick = playStoryNextMsg;

        // The rarity arrays hold components, so the listener goes on each one's gameObject. Six
        // buttons line up with the six entries of makeMaterialBaseArr.
        UIEventListener.Get(makeMaterialRarityArr[0].gameObject).onClick = makeMaterialClick1;
        UIEventListener.Get(makeMaterialRarityArr[1].gameObject).onClick = makeMaterialClick2;
        UIEventListener.Get(makeMaterialRarityArr[2].gameObject).onClick = makeMaterialClick3;
        UIEventListener.Get(makeMaterialRarityArr[3].gameObject).onClick = makeMaterialClick4;
        UIEventListener.Get(makeMaterialRarityArr[4].gameObject).onClick = makeMaterialClick5;
        UIEventListener.Get(makeMaterialRarityArr[5].gameObject).onClick = makeMaterialClick6;
        
        UIEventListener.Get(npcMakerMaterialRarityArr[0].gameObject).onClick = npcMakerMaterialClick1;
        UIEventListener.Get(npcMakerMaterialRarityArr[1].gameObject).onClick = npcMakerMaterialClick2;
        UIEventListener.Get(npcMakerMaterialRarityArr[2].gameObject).onClick = npcMakerMaterialClick3;
        UIEventListener.Get(npcMakerMaterialRarityArr[3].gameObject).onClick = npcMakerMaterialClick4;
        UIEventListener.Get(npcMakerMaterialRarityArr[4].gameObject).onClick = npcMakerMaterialClick5;
        UIEventListener.Get(npcMakerMaterialRarityArr[5].gameObject).onClick = npcMakerMaterialClick6;
        
        // The science level-up slots also number six, matching scienceUpMaterialBaseArr.
        UIEventListener.Get(scienceLevelUpMateriaRarityArr[0].gameObject).onClick = scienceLevelUpMateriaClick1;
        UIEventListener.Get(scienceLevelUpMateriaRarityArr[1].gameObject).onClick = scienceLevelUpMateriaClick2;
        UIEventListener.Get(scienceLevelUpMateriaRarityArr[2].gameObject).onClick = scienceLevelUpMateriaClick3;
        UIEventListener.Get(scienceLevelUpMateriaRarityArr[3].gameObject).onClick = scienceLevelUpMateriaClick4;
        UIEventListener.Get(scienceLevelUpMateriaRarityArr[4].gameObject).onClick = scienceLevelUpMateriaClick5;
        UIEventListener.Get(scienceLevelUpMateriaRarityArr[5].gameObject).onClick = scienceLevelUpMateriaClick6;
        
        UIEventListener.Get(makeSysMaterialRarityArr[0].gameObject).onClick = makeSysMateriaClick1;
        UIEventListener.Get(makeSysMaterialRarityArr[1].gameObject).onClick = makeSysMateriaClick2;
        UIEventListener.Get(makeSysMaterialRarityArr[2].gameObject).onClick = makeSysMateriaClick3;
        UIEventListener.Get(makeSysMaterialRarityArr[3].gameObject).onClick = makeSysMateriaClick4;
        UIEventListener.Get(makeSysMaterialRarityArr[4].gameObject).onClick = makeSysMateriaClick5;
        UIEventListener.Get(makeSysMaterialRarityArr[5].gameObject).onClick = makeSysMateriaClick6;

        // Three reward icons, the same count as getAchieveShowArr, which tracks a blink flag for
        // each reward.
        UIEventListener.Get(achieveRewardRarityArr[0].gameObject).onClick = achieveRewardClick1;
        UIEventListener.Get(achieveRewardRarityArr[1].gameObject).onClick = achieveRewardClick2;
        UIEventListener.Get(achieveRewardRarityArr[2].gameObject).onClick = achieveRewardClick3;
        
        // Eight chapter tabs are bound, so CHAPTER_TAB_ARR must have at least eight entries.
        UIEventListener.Get(CHAPTER_TAB_ARR[0].gameObject).onClick = chapterTabClick1;
        UIEventListener.Get(CHAPTER_TAB_ARR[1].gameObject).onClick = chapterTabClick2;
        UIEventListener.Get(CHAPTER_TAB_ARR[2].gameObject).onClick = chapterTabClick3;
        UIEventListener.Get(CHAPTER_TAB_ARR[3].gameObject).onClick = chapterTabClick4;
        UIEventListener.Get(CHAPTER_TAB_ARR[4].gameObject).onClick = chapterTabClick5;
        UIEventListener.Get(CHAPTER_TAB_ARR[5].gameObject).onClick = chapterTabClick6;
        UIEventListener.Get(CHAPTER_TAB_ARR[6].gameObject).onClick = chapterTabClick7;
        UIEventListener.Get(CHAPTER_TAB_ARR[7].gameObject).onClick = chapterTabClick8;

        UIEventListener.Get(otherPlayerInfoBtn).onClick = showOtherPlayerInfo;
        UIEventListener.Get(other_player_close_layer).onClick = closeOtherPlayerInfo;
        
        // Five equipment and three weapon slots for the other player, matching the sizes of
        // other_player_five_equip_obj_arr and other_player_three_weapon_obj_arr.
        UIEventListener.Get(other_player_equip_arr[0]).onClick = otherPlayerEqClick1;
        UIEventListener.Get(other_player_equip_arr[1]).onClick = otherPlayerEqClick2;
        UIEventListener.Get(other_player_equip_arr[2]).onClick = otherPlayerEqClick3;
        UIEventListener.Get(other_player_equip_arr[3]).onClick = otherPlayerEqClick4;
        UIEventListener.Get(other_player_equip_arr[4]).onClick = otherPlayerEqClick5;
        
        UIEventListener.Get(other_player_weapon_arr[0]).onClick = otherPlayerWpClick1;
        UIEventListener.Get(other_player_weapon_arr[1]).onClick = otherPlayerWpClick2;
        UIEventListener.Get(other_player_weapon_arr[2]).onClick = otherPlayerWpClick3;

        UIEventListener.Get(UI_PAUSE).onClick = openPause;
        
        UIEventListener.Get(timer_item_use_main_close_btn).onClick = timerItemCloseBtnClick;

        UIEventListener.Get(itemInfoClose).onClick = clickItemCloseBtn;
        UIEventListener.Get(baseItemInfoClose).onClick = clickBaseItemCloseBtn;
        
        // The make-system panel's close and confirm buttons are bound separately from the
        // new-style make buttons above.
        UIEventListener.Get(makeSysClose).onClick = closeMakeSys;
        UIEventListener.Get(makeSysUseBtn).onClick = makeSysNow;

        // The base-city info panel's buttons are bound even when the base city is closed. Its
        // init, by contrast, runs only through openBaseCityAbout.
        UIEventListener.Get(baseCityInfoCloseBtn).onClick = closeMyBaseCityInfo;
        UIEventListener.Get(baseCityInfoUpBtn).onClick = openBaseCityLevelUp;
        UIEventListener.Get(baseCityInfoSpeedUpBtn).onClick = basecity_spped_up_btn_click;
        UIEventListener.Get(baseCityMoreInfoBtn).onClick = openBaseCityMorInfo;
        UIEventListener.Get(baseCityInfoMoreCloseBtn).onClick = baseCityInfoMoreCloseClick;
        
        UIEventListener.Get(renameCloseBtn).onClick = closeRename;
        UIEventListener.Get(renameOkBtn).onClick = renameBtnClick;

        UIEventListener.Get(uiNormalHelpCloseBtn).onClick = closeNormalHelp;
        
        // Deep-hole, monster-wave, motor, rank, mail and chapter buttons are bound
        // unconditionally, like the base-city buttons.
        UIEventListener.Get(deepHole1000EnterBtn).onClick = deepHole1000EnterBtnClick;
        UIEventListener.Get(deepHole1000RushBtn).onClick = deepHole1000RushBtnClick;
        UIEventListener.Get(deepHole1000_close_btn).onClick = deepHole1000CloseBtnClick;

        UIEventListener.Get(monsterWaveRewardBtn).onClick = monsterWaveGetRewardBtnClick;
        UIEventListener.Get(monster_wave_close_btn).onClick = monsterWaveCloseBtnClick;

        UIEventListener.Get(motorLevelUpBtn).onClick = motorLevelUpBtnClick;

        UIEventListener.Get(closeRankBtn).onClick = rankCloseBtnClick;
        UIEventListener.Get(closeMailBtn).onClick = mailCloseBtnClick;

        UIEventListener.Get(chapter_close_btn).onClick = chapterCloseBtnClick;
        UIEventListener.Get(chapterRushBtn).onClick = chapterRushBtnClick;
        UIEventListener.Get(chapterEnterBtn).onClick = chapterEnterBtnClick;
        UIEventListener.Get(rush_chapter_result_close_btn).onClick = closeRushBtnClick;
        
        UIEventListener.Get(baseCityLevelUpCloseBtn).onClick = baseCitylevelUpCloseClick;
        UIEventListener.Get(baseCityLevelUpBtn).onClick = clickBaseCityLevelUp;

        // Achievement and quest info panels each have their own reward button.
        UIEventListener.Get(achieve_info_get_reward_btn).onClick = getAchieveRewardBtnClick;
        UIEventListener.Get(quest_info_get_reward_btn).onClick = getQuestRewardBtnClick;

        UIEventListener.Get(playerInfoOpenBtn).onClick = openPlayerInfoClick;
        UIEventListener.Get(playerInfoCloseBtn).onClick = closePlayerInfoClick;

        UIEventListener.Get(talentHelpBtn).onClick = talentHelpBtnClick;
        UIEventListener.Get(deepHoleHelpBtn).onClick = deepHoleHelpBtnClick;
        UIEventListener.Get(monsterWaveHelpBtn).onClick = monsterWaveHelpBtnClick;

        // Bagging, sorting and bulk-delete flow: the delete-all button, its confirm and cancel
        // buttons, and the rarity and level filter buttons each get a separate handler.
        UIEventListener.Get(uiBagSortBtn).onClick = bagSortNow;
        UIEventListener.Get(uiBagDelAllBtn).onClick = bagDelAllClick;
        UIEventListener.Get(uiBagDelAllOkBtn).onClick = uiBagDelAllOkBtnClick;
        UIEventListener.Get(uiBagDelAllOffBtn).onClick = uiBagDelAllOffBtnClick;
        UIEventListener.Get(uiBagDelAllRaritySetBtn).onClick = uiBagDelAllRaritySetBtnClick;
        UIEventListener.Get(uiBagDelAllLevelSetBtn).onClick = uiBagDelAllLevelSetBtnClick;
        // The equipment group buttons are components, so the listener is attached to their
        // gameObject.
        UIEventListener.Get(uiBagEquipGroupBtn1.gameObject).onClick = uiBagEquipGroupBtnClick1;
        UIEventListener.Get(uiBagEquipGroupBtn2.gameObject).onClick = uiBagEquipGroupBtnClick2;
        
        UIEventListener.Get(stoneListCloseBtn).onClick = stoneListCloseClick;
        UIEventListener.Get(stoneBtn).onClick = stoneInfoBtnClick;
        // curStoneRarity is a component as well, so its gameObject receives the click.
        UIEventListener.Get(curStoneRarity.gameObject).onClick = curBagItemStoneClick;

        UIEventListener.Get(itemInfoLockBtn).onClick = bagLockOneItem;
        UIEventListener.Get(itemInfoUnLockBtn).onClick = bagUnLockOneItem;

        // Four skill buttons are bound after initSkillBtn has already run earlier in Start.
        UIEventListener.Get(btnSkill1).onClick = skillBtnClick1;
        UIEventListener.Get(btnSkill2).onClick = skillBtnClick2;
        UIEventListener.Get(btnSkill3).onClick = skillBtnClick3;
        UIEventListener.Get(btnSkill4).onClick = skillBtnClick4;

        // Runs after every handler is bound, so any device-specific showing or hiding applies to
        // fully wired buttons.
        checkDeviceShowUI();

        // The left bar's position is reset with false.
        resetLeftBarPos(false);

        // The global reference is assigned last. Code that reads MyGameGolbal.vGameingUIRoot
        // before Start finishes sees whatever it held before, not this instance.
        MyGameGolbal.vGameingUIRoot = this;
    }
}
