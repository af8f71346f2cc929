using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Chronos;
using Com.LuisPedroFonseca.ProCamera2D;
using UltimatePooling;
using UnityEngine.SceneManagement;
using GameDataEditor;
/// <summary>
/// 游戏开始经常性主逻辑
/// </summary>
public class V_GameingMainService : MonoBehaviour
{
    public Material materialWhite;
    public GameObject ui_root;
    public GameObject player;
    public GameObject mobileControlObj;
    public Camera mainCamera;
    public GameObject damageTxtPb;
    public GameObject gameStartBlack;
    public GameObject mobileFireBtn;

    public GameObject[] effectObjects;
    public GameObject[] number1Arr;
    public GameObject[] deadBodyArr;
    public GameObject[] mapFlyFogArr;
    public GameObject blood_1_pb;
    public GameObject blood_2_pb;
    public GameObject blood_3_pb;
    public GameObject monster_hurt_pb;
    public GameObject monster_hurt_blood_pb;
    public GameObject danke1_pb;
    public GameObject danke2_pb;

    public GameObject floor_blood_1_pb;
    public GameObject floor_blood_2_pb;
    public GameObject floor_blood_3_pb;
    public GameObject player_hurt_blood_effect_pb;
    public GameObject monster_hurt_2_pb;
    public GameObject ready_boom_pb;
    public GameObject xuanyun_pb;

    public GameObject skill_5_ball_pb;
    public GameObject skill_6_ball_pb;
    public GameObject skill_7_ball_pb;
    public GameObject skill_7_little_boos_pb;
    public GameObject skill_7_ball_small_pb;
    public GameObject skill_101_pb;
    public GameObject skill_102_pb;
    public GameObject skill_103_pb;
    public GameObject skill_104_pb;
    public GameObject skill_105_pb;
    public GameObject skill_106_pb;
    public GameObject skill_107_pb;
    public GameObject skill_108_pb;
    public GameObject skill_109_pb;
    public GameObject skill_110_pb;
    public GameObject skill_116_pb;
    public GameObject skill_117_pb;
    public GameObject skill_118_bullet;
    public GameObject skill_118_zhunxin;
    public GameObject skill_118_boom;
    public GameObject skill_119_bullet;
    public GameObject skill_120_pb;
    public GameObject skill_122_pb;
    public GameObject skill_dao_dan_2_pb;
    public GameObject skill_dao_dan_2_blue_pb;
    public GameObject skill_dao_dan_2_green_pb;
    public GameObject skill_dao_dan_2_boom_pb;
    public GameObject skill_5_boom_pb;
    public GameObject posion_boom_1_pb;
    public GameObject posion_boom_2_pb;
    public GameObject black_boom_1_pb;
    public GameObject black_boom_3_pb;
    public GameObject black_boom_4_pb;
    public GameObject redBall_boom_1_pb;
    public GameObject boom_1_for_destroy_pb;
    public GameObject boom_2_for_destroy_pb;
    public GameObject boom_for_dead_body_pb;
    public GameObject ice_boom_1_pb;
    public GameObject monster_heal_pb_2;
    public GameObject posion_floor_pb;
    public GameObject posion_boom_3_damage_pb;
    public GameObject posion_boom_4_damage_pb_08;
    public GameObject ice_boom_2_damage_pb;
    public GameObject ice_boom_3_damage_pb_08;
    public GameObject land_boom_1_pb;
    public GameObject boom_for_boss9_pb;
    public GameObject skill_black_ball_4_pb;
    public GameObject skill_gold_ball_1_pb;
    public GameObject skill_gold_ball_2_pb;
    public GameObject skill_gold_boom_1_pb;
    public GameObject skill_126_shine_pb;
    public GameObject red_ball_2_pb;
    public GameObject red_boom_2_pb;

    private int sortTip;
    private bool isStartDelayInitView;
    private static Comparison<SortLiveUtil> sortByYComparison = delegate (SortLiveUtil x, SortLiveUtil y)
    {

        if (x == null || y == null || x == y)
        {
            return 0;
        }
        return y.SortY.CompareTo(x.SortY);
    };


    void Awake()
    {
        if (Build_Set.blood_level == 3)
        {
            Consts.const_cur_version_chapter_open_number = 7;
            Consts.const_cur_version_difficult_open_number = 3;
        }
        GDEDataManager.Init("gde_data", false);
        DG.Tweening.DOTween.Init(false, true, DG.Tweening.LogBehaviour.ErrorsOnly);

        int startLevel = SaveUtil.getPlayerLevel();
        bool gbOpenHighAccount = false;
        if (Build_Set.gb_is_high_lv_account && startLevel == 1)
        {
            startLevel = 90;
            gbOpenHighAccount = true;
            ObscuredPrefs.SetString(Consts.const_localstorge_key + "cur_pet_id", "pet1_0_2|lk_1");
            ObscuredPrefs.SetString(Consts.const_localstorge_key + "is_open_sys_set", "baseCity,1|make,1|science,0|lab,1|motor,0|quest,0|camp,1|diary,1");
            ObscuredPrefs.SetString(Consts.const_localstorge_key + "Base_City_Info", "2|35|0|0|0|0|0|0");
        }
        MyGameGolbal.playerObj = null;
        MyGameGolbal.playerObj = new PlayerObj(startLevel);
        MyGameGolbal.playerObj.init();

        if (gbOpenHighAccount)
        {
            MyGameGolbal.playerObj.talentListObj.freeTalentPoint = 999;
            MyGameGolbal.playerObj.isOpenBaseCity = true;
            SaveUtil.savePlayerLevel();
            MyGameGolbal.playerObj.setCurMapId(999, false);
            MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
            MyGameGolbal.playerObj.setCurDifficultProcessId(8, false);
            MyGameGolbal.playerObj.setCurDifficult(1, false);
            MyGameGolbal.playerObj.setChapterProcessId(17);
            MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
        }

        MyGameGolbal.sysObj = null;
        MyGameGolbal.sysObj = new SysObj();
        MyGameGolbal.sysObj.init();

        LangUtil.initLang();
        MyGameGolbal.mainService = this.gameObject;
        MyGameGolbal.playerView = player;
        MyGameGolbal.playerViewJs = MyGameGolbal.playerView.GetComponent<V_Player>();
        MyGameGolbal.playerParent = MyGameGolbal.playerView.transform.parent;
        MyGameGolbal.materialWhite = materialWhite;
        MyGameGolbal.effectPbArr = effectObjects;
        MyGameGolbal.number1Arr = number1Arr;
        MyGameGolbal.deadBodyArr = deadBodyArr;
        MyGameGolbal.mapFlyFogArr = mapFlyFogArr;
        MyGameGolbal.damageTxtPb = damageTxtPb;

        MyGameGolbal.gb_near_monster_arr = new List<SortLiveUtil>();
        MyGameGolbal.gb_near_destroy_arr = new List<SortLiveUtil>();
        MyGameGolbal.dropItemInFloorArr = new List<V_Collect>();
        MyGameGolbal.ui_root = ui_root;

        MyGameGolbal.mobile_ten_control = mobileControlObj;

        MyGameGolbal.gameStartBlack = gameStartBlack;
        MyGameGolbal.gameStartBlackTween = gameStartBlack.GetComponent<TweenAlpha>();

        MyGameGolbal.blood_1_pb = blood_1_pb;
        MyGameGolbal.blood_2_pb = blood_2_pb;
        MyGameGolbal.blood_3_pb = blood_3_pb;
        MyGameGolbal.monster_hurt_pb = monster_hurt_pb;
        MyGameGolbal.monster_hurt_blood_pb = monster_hurt_blood_pb;
        MyGameGolbal.danke1_pb = danke1_pb;
        MyGameGolbal.danke2_pb = danke2_pb;

        MyGameGolbal.floor_blood_1_pb = floor_blood_1_pb;
        MyGameGolbal.floor_blood_2_pb = floor_blood_2_pb;
        MyGameGolbal.floor_blood_3_pb = floor_blood_3_pb;
        MyGameGolbal.player_hurt_blood_effect_pb = player_hurt_blood_effect_pb;
        MyGameGolbal.monster_hurt_2_pb = monster_hurt_2_pb;
        MyGameGolbal.ready_boom_pb = ready_boom_pb;
        MyGameGolbal.xuanyun_pb = xuanyun_pb;

        MyGameGolbal.skill_5_ball_pb = skill_5_ball_pb;
        MyGameGolbal.skill_6_ball_pb = skill_6_ball_pb;
        MyGameGolbal.skill_7_ball_pb = skill_7_ball_pb;
        MyGameGolbal.skill_7_little_boos_pb = skill_7_little_boos_pb;
        MyGameGolbal.skill_7_ball_small_pb = skill_7_ball_small_pb;
        MyGameGolbal.skill_101_pb = skill_101_pb;
        MyGameGolbal.skill_102_pb = skill_102_pb;
        MyGameGolbal.skill_103_pb = skill_103_pb;
        MyGameGolbal.skill_104_pb = skill_104_pb;
        MyGameGolbal.skill_105_pb = skill_105_pb;
        MyGameGolbal.skill_106_pb = skill_106_pb;
        MyGameGolbal.skill_107_pb = skill_107_pb;
        MyGameGolbal.skill_108_pb = skill_108_pb;
        MyGameGolbal.skill_109_pb = skill_109_pb;
        MyGameGolbal.skill_110_pb = skill_110_pb;
        MyGameGolbal.skill_116_pb = skill_116_pb;
        MyGameGolbal.skill_117_pb = skill_117_pb;
        MyGameGolbal.skill_118_bullet = skill_118_bullet;
        MyGameGolbal.skill_118_zhunxin = skill_118_zhunxin;
        MyGameGolbal.skill_118_boom = skill_118_boom;
        MyGameGolbal.skill_119_bullet = skill_119_bullet;
        MyGameGolbal.skill_120_pb = skill_120_pb;
        MyGameGolbal.skill_122_pb = skill_122_pb;
        MyGameGolbal.skill_dao_dan_2_pb = skill_dao_dan_2_pb;
        MyGameGolbal.skill_dao_dan_2_blue_pb = skill_dao_dan_2_blue_pb;

        MyGameGolbal.skill_dao_dan_2_green_pb = skill_dao_dan_2_green_pb;
        MyGameGolbal.skill_dao_dan_2_boom_pb = skill_dao_dan_2_boom_pb;
        MyGameGolbal.skill_5_boom_pb = skill_5_boom_pb;
        MyGameGolbal.posion_boom_1_pb = posion_boom_1_pb;
        MyGameGolbal.posion_boom_2_pb = posion_boom_2_pb;
        MyGameGolbal.black_boom_1_pb = black_boom_1_pb;
        MyGameGolbal.black_boom_3_pb = black_boom_3_pb;

        MyGameGolbal.black_boom_4_pb = black_boom_4_pb;
        MyGameGolbal.redBall_boom_1_pb = redBall_boom_1_pb;
        MyGameGolbal.boom_1_for_destroy_pb = boom_1_for_destroy_pb;
        MyGameGolbal.boom_2_for_destroy_pb = boom_2_for_destroy_pb;
        MyGameGolbal.boom_for_dead_body_pb = boom_for_dead_body_pb;
        MyGameGolbal.ice_boom_1_pb = ice_boom_1_pb;
        MyGameGolbal.monster_heal_pb_2 = monster_heal_pb_2;
        MyGameGolbal.posion_floor_pb = posion_floor_pb;
        MyGameGolbal.posion_boom_3_damage_pb = posion_boom_3_damage_pb;
        MyGameGolbal.posion_boom_4_damage_pb_08 = posion_boom_4_damage_pb_08;
        MyGameGolbal.ice_boom_2_damage_pb = ice_boom_2_damage_pb;
        MyGameGolbal.ice_boom_3_damage_pb_08 = ice_boom_3_damage_pb_08;
        MyGameGolbal.land_boom_1_pb = land_boom_1_pb;
        MyGameGolbal.boom_for_boss9_pb = boom_for_boss9_pb;
        MyGameGolbal.skill_black_ball_4_pb = skill_black_ball_4_pb;
        MyGameGolbal.skill_gold_ball_1_pb = skill_gold_ball_1_pb;

        MyGameGolbal.skill_gold_ball_2_pb = skill_gold_ball_2_pb;
        MyGameGolbal.skill_gold_boom_1_pb = skill_gold_boom_1_pb;
        MyGameGolbal.skill_gold_boom_1_pb = skill_gold_boom_1_pb;
        MyGameGolbal.skill_126_shine_pb = skill_126_shine_pb;
        MyGameGolbal.red_ball_2_pb = red_ball_2_pb;
        MyGameGolbal.red_boom_2_pb = red_boom_2_pb;

        MyGameGolbal.mainCamera = mainCamera;
        MyGameGolbal.mainCameraHuanDong = mainCamera.GetComponent<ProCamera2DPointerInfluence>();
        MyGameGolbal.proCam2d = mainCamera.GetComponent<ProCamera2D>();

        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            mobileControlObj.SetActive(true);
            mainCamera.GetComponent<Camera>().orthographicSize = Consts.CameraSize_mobile;
            mobileFireBtn.SetActive(true);
        }
        else if (Build_Set.cur_device_type == device_type.COMPUTER)
        {
            mainCamera.GetComponent<Camera>().orthographicSize = Consts.CameraSize_computer;
            MyGameGolbal.mainCameraHuanDong.enabled = true;
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;



        MyGameGolbal.difficult_drop_equip_max_level_arr = new ObscuredInt[Consts.const_cur_version_difficult_open_number];

        for (int i = 0; i < Consts.const_cur_version_difficult_open_number; i++)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("hard");
            stringBuilder.Append(i + 2);
            stringBuilder.Append("_map1_area0_area_set");
            GDECurAreaSetRootData _curAreaSet = new GDECurAreaSetRootData(stringBuilder.ToString());
            MyGameGolbal.difficult_drop_equip_max_level_arr[i] = _curAreaSet.level_monster;
        }
    }


    /// <summary>
    /// mapId 为-1表示根据当前playerObj中的id读取对应地图
    /// </summary>
    /// <param name="mapId"></param>
    public void loadMainMap(int mapId)
    {
        MyGameGolbal.playerViewJs.box.tag = "Untagged";
        MyGameGolbal.isChangeMapIng = true;
        MyGameGolbal.isGuide = 1;
        MyGameGolbal.vGameingUIRoot.showAlertTxt(string.Empty, 1);
        MyGameGolbal.vGameingUIRoot.showStroyTxt(string.Empty, 1);
        MyGameGolbal.vGameingUIRoot.showErrTxt(string.Empty, 1);
        MyGameGolbal.vGameingUIRoot.hideWayArrow();

        MyGameGolbal.allCarList.Clear();
        AudioUitl.unloadAllSoundControl();
        MyGameGolbal.vGameingUIRoot.showLoadingUi(0);

        string lastScene = MyGameGolbal.TMP_CUR_MAP_SCENE;
        this.GetComponent<Timeline>().Plan(0.5f, () =>
        {

            if (MyGameGolbal.curVMapService_Main != null)
            {
                MyGameGolbal.curVMapService_Main.gameObject.SetActive(false);
            }
            if (lastScene != "null")
            {
                try
                {
                    Debug.Log(" 卸载旧地图 =  " + lastScene);
                    SceneManager.UnloadSceneAsync(lastScene);
                    Resources.UnloadUnusedAssets();
                }
                catch (Exception ex)
                {
                    Debug.Log(" ex =  " + ex);
                }
            }
        });

        if (mapId == -1)
        {
            mapId = MyGameGolbal.playerObj.getCurMapId();
            bool isExpLandOut = false;
            if (mapId > Consts.const_cur_version_chapter_open_number && mapId != 998 && mapId != 997)
            {//超限了  1.2.0版本
                isExpLandOut = true;
            }
            else
            {
                if (mapId != 998 && mapId != 997)
                {//如果不是 基地城 和 避难地，直接跳过判断
                    if (MyGameGolbal.playerObj.isOpenBaseCity)
                    {
                        if (MyGameGolbal.cur_player_heal >= 10)
                        {
                            MyGameGolbal.cur_player_heal -= 10;
                            SaveUtil.savePlayerHeal();
                        }
                        else
                        {
                            MyGameGolbal.vGameingUIRoot.showErrTxt("健康值不足，需要至少10点，返回避难所.", 8);
                            isExpLandOut = true;
                        }
                    }
                }
            }
            if (isExpLandOut)
            {
                mapId = 999;
                MyGameGolbal.playerObj.setCurMapId(999, false);
                MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
                MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
            }
            if (mapId == 997 || mapId == 998 || mapId == 999)
            {// 如果是 基地城 和 庇护所,  基地城只有一个区域, 视为城区表
                MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
                MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
            }
        }

        if (mapId == 998 || mapId == 999)
        {//基地城 和 避难所 探索条件有不一样
            MyGameGolbal.vGameingUIRoot.openHealBar();
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.closeHealBar();
        }

        if ((mapId == 998 || mapId == 999) && Build_Set.is_open_charge)
        {
            MyGameGolbal.vGameingUIRoot.btnCharge.SetActive(true);
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.btnCharge.SetActive(false);
        }

        //chapter_1 章节的地图
        MyGameGolbal.TMP_CUR_MAP_SCENE = "chapter_" + mapId;

        if (mapId == 1000)
        {// 探索结束界面
            MyGameGolbal.playerObj.updateCurAreaBaseSet(2);
        }
        else
        {
            MyGameGolbal.playerObj.updateCurAreaBaseSet(1);
        }

        this.GetComponent<Timeline>().Plan(1.5f, () =>
        {
            Debug.Log("加载难度:" + Consts.const_difficult_name_all[MyGameGolbal.playerObj.getCurDifficult() - 1] + ",章节:" + MyGameGolbal.TMP_CUR_MAP_SCENE);

            MyGameGolbal.playerView.tag = "player_tag";
            SceneManager.LoadScene(MyGameGolbal.TMP_CUR_MAP_SCENE, LoadSceneMode.Additive);
            MyGameGolbal.isChangeMapIng = false;
        });
    }


    void Update()
    {
        if (!isStartDelayInitView)
        {
            if (MyGameGolbal.vGameingUIRoot == null)
            {// 为了确保 vGameingUIRoot 都正常初始化完成，再执行下面代码
                return;
            }
            MyGameGolbal.playerObj.initView();
            /** 切换地图 */
            loadMainMap(-1);
            isStartDelayInitView = true;
            sortTimeTip = sortDelay;
        }

        aroundSoundTimeTip -= Time.deltaTime;
        if (aroundSoundTimeTip <= 0 && !MyGameGolbal.isChangeMapIng)
        {
            playerMapAroundSound();
        }

        sortTimeTip -= Time.deltaTime;

        if (sortTimeTip <= 0)
        {
            /** 0.12秒执行一次 */
            sortTimeTip = sortDelay;
            if (MyGameGolbal.isGameOver || MyGameGolbal.isChangeMapIng || MyGameGolbal.vGameingUIRoot.isOpenAnyWindow)
            {
                return;
            }
            this.sortAllLiveObj();
        }
    }

    private float sortDelay = 0.12f;
    private float sortTimeTip = 999;

    private float aroundSoundTimeTip = 20;
    void playerMapAroundSound()
    {
        if (MyGameGolbal.playerObj.getCurMapId() == 1)
        {
            if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area0 || MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area1)
            {
                AudioController.Play("around_chong_zi_map_1");
                aroundSoundTimeTip = UnityEngine.Random.Range(12f, 22f);
            }
            else if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area2 || MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area6)
            {
                AudioController.Play("around_gong_chang");
                aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
            }
            else if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area3)
            {
                AudioController.Play("around_mao_pao");
                aroundSoundTimeTip = UnityEngine.Random.Range(12f, 22f);
            }
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 2)
        {
            if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area1)
            {
                AudioController.Play("around_chong_zi");
                aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
            }
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 3)
        {
            AudioController.Play("around_shui_di");
            aroundSoundTimeTip = UnityEngine.Random.Range(8f, 20f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 4)
        {
            if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area0)
            {
                AudioController.Play("around_niao");
            }
            else if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area1)
            {
                AudioController.Play("around_cang_yin");
            }
            aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 6)
        {
            if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area0)
            {
                AudioController.Play("around_di_xia_cheng_3");
            }
            else if (MyGameGolbal.playerObj.getCurAreaId() == Player_in_area_id.area1)
            {
                AudioController.Play("around_di_xia_cheng_1");
            }
            aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 7)
        {
            int ra = UnityEngine.Random.Range(1, 4);
            AudioController.Play("around_di_xia_cheng_" + ra);
            aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 12 || MyGameGolbal.playerObj.getCurMapId() == 13)
        {
            int ra = UnityEngine.Random.Range(1, 100);
            if (ra > 50)
            {
                AudioController.Play("around_shui_di");
            }
            else
            {
                ra = UnityEngine.Random.Range(1, 4);
                AudioController.Play("around_dixia_" + ra);
            }

            aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 14 || MyGameGolbal.playerObj.getCurMapId() == 607)
        {
            int ra = UnityEngine.Random.Range(1, 4);
            if (ra == 1)
            {
                AudioController.Play("around_chong_zi");
            }
            else if (ra == 2)
            {
                AudioController.Play("around_cang_yin");
            }
            else if (ra == 3)
            {
                AudioController.Play("around_niao");
            }

            aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 15)
        {
            AudioController.Play("around_war");
            aroundSoundTimeTip = UnityEngine.Random.Range(20f, 35f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 17)
        {
            AudioController.Play("around_factroy");
            aroundSoundTimeTip = UnityEngine.Random.Range(20f, 35f);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 602 || MyGameGolbal.playerObj.getCurMapId() == 603)
        {
            AudioController.Play("around_factroy");
            aroundSoundTimeTip = UnityEngine.Random.Range(15f, 25f);
        }
    }

    void sortAllLiveObj()
    {
        if (PoolUtil.allLiveList.Count <= 0)
        {
            return;
        }

        PoolUtil.allLiveList.Sort(sortByYComparison);

        sortTip = 31000;
        for (int i = PoolUtil.allLiveList.Count - 1; i >= 0; i--)
        {
            SortLiveUtil itm = PoolUtil.allLiveList[i];
            if (itm == null || !itm.gameObject.activeSelf || !itm.gameObject.activeInHierarchy)
            {
                if (itm == null)
                {
                    PoolUtil.allLiveList.RemoveAt(i);
                }
                else
                {
                    itm.removeMyFromAllList();
                }
            }
            /** 不在任何遮挡物后面, 并且没有再某个房间升级中 和 不在远处墙体后面 */
            else if (itm.inBuildBackArr.Count == 0 && !itm.isInHideByRoomUpLevel && !itm.isInAroundHide)
            {
                Util.updateOrderBySort(itm, sortTip);
                sortTip -= 200;
            }
        }
    }
}
