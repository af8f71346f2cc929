/*
 * Activates one area of a level when the player walks into it and tears down the area before it.
 * Start finds the neighbouring objects by name: the sibling "area" object one number lower and the
 * "ob_" and "lizi_" children under the grandparent's "ob" and "lizi" objects, with the number
 * taken from the myAreaId enum name. OnTriggerEnter2D runs enableCurArea on the first valid
 * contact. That method saves progress, swaps the active objects and applies this area's pet,
 * lighting, shadow, fog, music, random exits and save-point respawn settings. State passes between
 * areas through MyGameGolbal static fields such as lastArea, lastAreaOb, lastAreaLizi and
 * curAreaFog, which each entry reads and then overwrites for the next area.
 */
using UnityEngine;
using DG.Tweening;
using GameDataEditor;
using Chronos;
using CodeStage.AntiCheat.ObscuredTypes;
public class EnterAreaSetNormal : MonoBehaviour
{
    /// <summary>
    /// Previous area's "lizi_(N-1)" object, found in Start; destroyed on entry when the map id is
    /// below 300.
    /// </summary>
    GameObject lastAreaLizi;
    /// <summary>
    /// This area's "lizi_N" object; activated on entry and stored in MyGameGolbal.lastAreaLizi for
    /// the next area's cleanup.
    /// </summary>
    GameObject curAreaLizi;
    /// <summary>
    /// Previous area's "ob_(N-1)" object; destroyed with lastAreaLizi.
    /// </summary>
    GameObject lastOb;
    /// <summary>
    /// This area's "ob_N" object; activated on entry and stored in MyGameGolbal.lastAreaOb.
    /// </summary>
    GameObject curAreaOb;

    /// <summary>
    /// Start and the save-point check parse the area number from this enum value's name. The value
    /// is also written as the player's current area and saved with the chapter progress.
    /// </summary>
    public Player_in_area_id myAreaId = Player_in_area_id.d0;
    /// <summary>
    /// Each element must carry a SavePoint component. Element i matches saved save-point id i + 1,
    /// and id 0 means no save point is recorded.
    /// </summary>
    public Transform[] curAreaSavePointArr;
    /// <summary>
    /// Objects whose known event components are reset by resetCurEventArr. Elements are not
    /// null-checked.
    /// </summary>
    public GameObject[] eventObjArr;
    GameObject lastArea;

    /// <summary>
    /// Activated on entry; elements are not null-checked.
    /// </summary>
    public GameObject[] curAreaSBuild;

    [HideInInspector]
    public EnterAreaSetNormal lastNormal;

    /// <summary>
    /// An empty string keeps silence after the current music fades. Any other value is loaded and
    /// played 3.2 seconds after entry.
    /// </summary>
    public string music_key;
    public string[] audio_key_arr;

    /// <summary>
    /// True starts the player's light shine on entry; false stops it.
    /// </summary>
    public bool isLightShine;
    [Range(0, 3)]
    public int curAreaHighCost;

    [Range(1, 8)]
    public int normal_dir = 8;

    [Range(0, 6)]
    public int curLightLevel = 3;
    [Range(0, 6)]
    public int curShadowLevel = 3;

    /// <summary>
    /// Start assigns a fog object only when this is 2; any other value leaves areaFog null, so no
    /// fog is shown. The value 2 also starts the "rain_loop" ambience on entry.
    /// </summary>
    public int area_fog_idx = -1;//0 无  1 雾  2 雨

    GameObject areaFog;

    /// <summary>
    /// Controls whether the pet is shown on entry, and selects mode 2 instead of 1 when placing the
    /// player at a save point.
    /// </summary>
    public bool isShowPet = true;

    [HideInInspector]
    public Transform relivePoint;
    [HideInInspector]
    public Transform relivePointFirst;
    [HideInInspector]
    public Transform monster;
    [HideInInspector]
    public SpawnArea[] monsterAreaArr;

    /// <summary>
    /// Each Obj/Pos pair is handled by resetOther. On map 2, Obj1 is also moved to the save point's
    /// "carRelivePoint" child when respawning.
    /// </summary>
    public GameObject reliveOtherObj1;
    public GameObject reliveOtherPos1;

    public GameObject reliveOtherObj2;
    public GameObject reliveOtherPos2;

    /// <summary>
    /// On entry, every active SpriteRenderer under these four arrays is moved to the sorting layer
    /// "live_up_idx", "live_idx", "front_building_idx" or "custom_1_idx" respectively.
    /// </summary>
    public GameObject[] changeToLiveUpIdxArr;
    public GameObject[] changeToLiveIdxArr;
    public GameObject[] changeToFrontBuildIdxArr;
    public GameObject[] changeToCustomIdxArr;

    /// <summary>
    /// On the first entry one random door is enabled and the rest are disabled. The flag keeps that
    /// choice on later entries.
    /// </summary>
    public GameObject[] rndExitDoor;
    bool isRndExitDoorGen;

    /// <summary>
    /// The reverse of rndExitDoor: one random block is disabled and the others are enabled, once
    /// per array, guarded by the flags below.
    /// </summary>
    public GameObject[] rndRoadBlockArr1;
    public GameObject[] rndRoadBlockArr2;
    bool isRndRoad1Gen;
    bool isRndRoad2Gen;

    /// <summary>
    /// On entry, delArr elements are destroyed and closeArr and openArr elements are deactivated
    /// and activated. Only delArr skips null elements.
    /// </summary>
    public GameObject[] delArr;
    public GameObject[] openArr;
    public GameObject[] closeArr;

    void Start()
    {
        // The area number N drives every name lookup below. For example, N = 3 resolves ob_2,
        // lizi_2 and the sibling "area2" as the previous area, plus ob_3 and lizi_3.
        int idx = int.Parse(myAreaId.ToString().Substring(4));
        // Area 0 has no previous area, so its last-area fields stay null and the cleanup on entry
        // skips them.
        if (idx != 0)
        {
            // Find returns null for a missing child, and the following .gameObject then throws.
            // The hierarchy must therefore contain every object named here.
            lastOb = transform.parent.parent.Find("ob").Find("ob_" + (idx - 1)).gameObject;
            lastAreaLizi = transform.parent.parent.Find("lizi").Find("lizi_" + (idx - 1)).gameObject;

            lastArea = transform.parent.Find("area" + (idx - 1)).gameObject;
            lastNormal = transform.parent.Find("area" + (idx - 1)).GetComponent<EnterAreaSetNormal>();
        }
        curAreaOb = transform.parent.parent.Find("ob").Find("ob_" + idx).gameObject;
        curAreaLizi = transform.parent.parent.Find("lizi").Find("lizi_" + idx).gameObject;

        // Only fog index 2 is looked up in the shared fog array.
        if (area_fog_idx == 2)
        {
            areaFog = MyGameGolbal.mapFlyFogArr[area_fog_idx];
        }


        relivePoint = transform.Find("relivePoint");
        relivePointFirst = transform.Find("relivePointFirst");
        monster = transform.Find("monster");
        if (monster != null)
        {
            // Passing true also collects SpawnArea components on inactive children.
            monsterAreaArr = monster.GetComponentsInChildren<SpawnArea>(true);
        }
    }
    /// <summary>
    /// For each event object, calls reset (or a similar method) on whichever known components it
    /// carries. The set of component types depends on the current map id: 1; 8 or 9; 10; 12 or 13;
    /// and 14. Maps 6, 7, 12, 13 and 1000 also reset the speed-effect groups, so maps 12 and 13
    /// match two blocks. enableCurArea calls this near the end of entry, after objects are enabled.
    /// </summary>
    public void resetCurEventArr()
    {
        for (int i = 0; i < eventObjArr.Length; i++)
        {
            GameObject curEventOb = eventObjArr[i];

            if (curEventOb.GetComponent<go_to_boss>() != null)
            {
                curEventOb.GetComponent<go_to_boss>().reset();
            }
            if (curEventOb.GetComponent<Map_Area_Boss_Service>() != null)
            {
                curEventOb.GetComponent<Map_Area_Boss_Service>().reset();
            }


            if (MyGameGolbal.playerObj.getCurMapId() == 1)
            {
                if (curEventOb.GetComponent<carRace>() != null)
                {
                    curEventOb.GetComponent<carRace>().resetEvent();
                }
                if (curEventOb.GetComponent<M_bigPit_floor_fly_1>() != null)
                {
                    curEventOb.GetComponent<M_bigPit_floor_fly_1>().reset();
                }
                if (curEventOb.GetComponent<fly_err_event>() != null)
                {
                    curEventOb.GetComponent<fly_err_event>().reset();
                }
                if (curEventOb.GetComponent<fly_err_event_2>() != null)
                {
                    curEventOb.GetComponent<fly_err_event_2>().reset();
                }
                if (curEventOb.GetComponent<fly_fire_ball_round_1>() != null)
                {
                    curEventOb.GetComponent<fly_fire_ball_round_1>().endFire();
                }
                if (curEventOb.GetComponent<fly_monster_event_1>() != null)
                {
                    curEventOb.GetComponent<fly_monster_event_1>().reset();
                    // reset runs before cleanAllFloor on the same component. The same order, reset
                    // then clearMonster, is used below.
                    curEventOb.GetComponent<fly_monster_event_1>().cleanAllFloor();
                }
                if (curEventOb.GetComponent<M_bigPit_floor_fly_2_monster>() != null)
                {
                    curEventOb.GetComponent<M_bigPit_floor_fly_2_monster>().reset();
                    curEventOb.GetComponent<M_bigPit_floor_fly_2_monster>().clearMonster();
                }
                if (curEventOb.GetComponent<M_reset_bigPit_event>() != null)
                {
                    curEventOb.GetComponent<M_reset_bigPit_event>().reset();
                }


                if (curEventOb.GetComponent<M_map1_area2_check_anim4_show>() != null)
                {
                    curEventOb.GetComponent<M_map1_area2_check_anim4_show>().reset();
                }
                if (curEventOb.GetComponent<fly_monster_event_1_end>() != null)
                {
                    curEventOb.GetComponent<fly_monster_event_1_end>().reset();
                }
            }
            else if (MyGameGolbal.playerObj.getCurMapId() == 8 || MyGameGolbal.playerObj.getCurMapId() == 9)
            {
                if (curEventOb.GetComponent<Map_5_subway_train_in>() != null)
                {
                    curEventOb.GetComponent<Map_5_subway_train_in>().reset();
                }
                if (curEventOb.GetComponent<Map_5_subway_train_main>() != null)
                {
                    curEventOb.GetComponent<Map_5_subway_train_main>().reset();
                }
                if (curEventOb.GetComponent<Map_5_area1_hill_event>() != null)
                {
                    curEventOb.GetComponent<Map_5_area1_hill_event>().reset();
                }
                if (curEventOb.GetComponent<Map_5_subway_train_main_out>() != null)
                {
                    curEventOb.GetComponent<Map_5_subway_train_main_out>().reset();
                }
            }
            else if (MyGameGolbal.playerObj.getCurMapId() == 10)
            {
                if (curEventOb.GetComponent<Map_6_subway_train_in>() != null)
                {
                    curEventOb.GetComponent<Map_6_subway_train_in>().reset();
                }
                if (curEventOb.GetComponent<Map_6_race_car>() != null)
                {
                    curEventOb.GetComponent<Map_6_race_car>().reset();
                }
            }
            else if (MyGameGolbal.playerObj.getCurMapId() == 12 || MyGameGolbal.playerObj.getCurMapId() == 13)
            {
                if (curEventOb.GetComponent<Map_7_ice_ball_event_1>() != null)
                {
                    curEventOb.GetComponent<Map_7_ice_ball_event_1>().reset();
                }
                if (curEventOb.GetComponent<Map_7_wall_door>() != null)
                {
                    curEventOb.GetComponent<Map_7_wall_door>().reset();
                }
            }
            //重置速度特效相关
            if(MyGameGolbal.playerObj.getCurMapId() == 6 || MyGameGolbal.playerObj.getCurMapId() == 7 || MyGameGolbal.playerObj.getCurMapId() == 12 || MyGameGolbal.playerObj.getCurMapId() == 13 || MyGameGolbal.playerObj.getCurMapId() == 1000)
            {
                if(curEventOb.GetComponent<Dust_Wind_Group>() != null)
                {
                    curEventOb.GetComponent<Dust_Wind_Group>().reset();
                }
                if (curEventOb.GetComponent<Gear_1_Group>() != null)
                {
                    curEventOb.GetComponent<Gear_1_Group>().reset();
                }
            }
            if(MyGameGolbal.playerObj.getCurMapId() == 14)
            {
                if (curEventOb.GetComponent<Map_14_flower_spawn_point_all>() != null)
                {
                    curEventOb.GetComponent<Map_14_flower_spawn_point_all>().reset();
                }
            }
        }
    }
    
    /// <summary>
    /// Runs from OnTriggerEnter2D after this area's polygon colliders have been disabled. The order
    /// matters: progress is saved and the old area is removed before the new objects are enabled
    /// and events reset.
    /// </summary>
    void enableCurArea()
    {
        MyGameGolbal.isWinChapter = false;
        MyGameGolbal.isGameOver = false;
        MyGameGolbal.vGameingUIRoot.hideLoadingUi();
        MyGameGolbal.vGameingUIRoot.hideBossHpBar();

        // The saved area id is compared before setCurAreaId overwrites it. Area 0 shows no alert,
        // and re-entering the same area shows none either.
        if (MyGameGolbal.playerObj.getCurAreaId() == 0)
        {
            
        }else if(MyGameGolbal.playerObj.getCurAreaId() != myAreaId)
        {
            MyGameGolbal.vGameingUIRoot.showAlertTxt("进度已保存",3f);
        }


        //保存区域
        MyGameGolbal.playerObj.setCurAreaId(myAreaId);
        // Saves with save-point id 0. The save-point block at the end may save again.
        SaveUtil.saveLastChapterProgress(MyGameGolbal.playerObj.getCurDifficult(), MyGameGolbal.playerObj.getCurMapId(), myAreaId, 0);

        // Cleared here and rebuilt only for maps below 300, so every other map leaves it null.
        MyGameGolbal.cur_chapter_base = null;
        // Map ids below 300 use base set 1, map 1000 uses 2, 999 uses 3, 998 uses 4, and 601–660
        // use 5. Other ids set none.
        if (MyGameGolbal.playerObj.getCurMapId() < 300)
        {
            if (myAreaId != 0)
            {
                // These objects were found in Start, so this cleanup applies only to numbered
                // areas above 0.
                if (lastArea != null)
                {
                    Destroy(lastArea);
                }
                if (lastOb != null)
                {
                    Destroy(lastOb);
                }
                if (lastAreaLizi != null)
                {
                    Destroy(lastAreaLizi);
                }
            }

            MyGameGolbal.playerObj.updateCurAreaBaseSet(1);
            // For example, difficulty 1 on map 5 builds the key "chapter_1_5".
            MyGameGolbal.cur_chapter_base = new GDEChapterRootData("chapter_" + MyGameGolbal.playerObj.getCurDifficult() + "_" + MyGameGolbal.playerObj.getCurMapId());
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 1000)
        {
            //城市
            MyGameGolbal.playerObj.updateCurAreaBaseSet(2);
            MyGameGolbal.globalTimeline.Plan(3f, () =>
            {
                //直接设为地铁
                MyGameGolbal.vGameingUIRoot.showMapNameTxt(2);
            });

            //销毁上个区域

            if (MyGameGolbal.lastArea != null && MyGameGolbal.lastArea != this.gameObject)
            {
                Destroy(MyGameGolbal.lastArea);
                if (MyGameGolbal.lastAreaOb != null)
                {
                    Destroy(MyGameGolbal.lastAreaOb);
                }
                if (MyGameGolbal.lastAreaLizi != null)
                {
                    Destroy(MyGameGolbal.lastAreaLizi);
                }
            }
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 999)//末路
        {
            MyGameGolbal.playerObj.updateCurAreaBaseSet(3);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() == 998)//副本
        {
            MyGameGolbal.playerObj.updateCurAreaBaseSet(4);
        }
        else if (MyGameGolbal.playerObj.getCurMapId() >= 601 && MyGameGolbal.playerObj.getCurMapId() <= 660)//用户地图
        {
            MyGameGolbal.playerObj.updateCurAreaBaseSet(5);
        }
        
        
        // Recorded so the next area's entry can find and destroy this one on map 1000.
        MyGameGolbal.lastArea = this.gameObject;

        MyGameGolbal.lastAreaOb = curAreaOb;
        MyGameGolbal.lastAreaLizi = curAreaLizi;

        if (curAreaSBuild != null && curAreaSBuild.Length > 0)
        {
            for (int i = 0; i < curAreaSBuild.Length; i++)
            {
                curAreaSBuild[i].SetActive(true);
            }
        }

        if (curAreaOb != null)
        {
            curAreaOb.SetActive(true);
        }
        
        if (curAreaLizi != null)
        {
            curAreaLizi.SetActive(true);
        }
        

        //删除指定物体
        for (int i = 0; i < delArr.Length; i++)
        {
            if (delArr[i] != null)
            {
                Destroy(delArr[i]);
            }
        }
        if (closeArr != null)
        {
            for (int i = 0; i < closeArr.Length; i++)
            {
                closeArr[i].SetActive(false);
            }
        }

        if (openArr != null)
        {
            for (int i = 0; i < openArr.Length; i++)
            {
                openArr[i].SetActive(true);
            }
        }

        

        // Cleared before this area's events are reset.
        MyGameGolbal.allCarList.Clear();
        //是否激活宠物
        if (isShowPet)
        {
            // The pet is shown only when the player is not driving, but its position is reset in
            // both cases.
            if (!MyGameGolbal.isDrive)
            {
                MyGameGolbal.playerViewJs.showPet();
            }
            MyGameGolbal.playerViewJs.resetPetPos();

            //宠物重置ai     排除 战斗状态
            MyGameGolbal.globalTimeline.Plan(2f, () =>
            {
                if (MyGameGolbal.curPetViewJs != null)
                {
                    MyGameGolbal.curPetViewJs.ai.enabled = false;
                    MyGameGolbal.curPetViewJs.ai.enabled = true;
                }
            });
            
        }
        else
        {
            MyGameGolbal.playerViewJs.hidePet();

            if (MyGameGolbal.playerViewJs.ishasPet())
            {
                MyGameGolbal.vGameingUIRoot.showStroyTxt("宠物很疲惫，先跑回了避难所",4f);
            }
        }
        //启动下一区域，本区域怪物化
        if (monsterAreaArr != null)
        {
            for (int i = 0; i < monsterAreaArr.Length; i++ )
            {
                SpawnArea curSpa = monsterAreaArr[i];

                curSpa.openBox();
            }
        }

        //切换地图类型
        MyGameGolbal.playerObj.setCurAreaType(Player_in_area_type.normal);
        //修改人物层次

        if (changeToLiveUpIdxArr != null)
        {
            for (int i = 0; i < changeToLiveUpIdxArr.Length; i++)
            {
                GameObject curTarOb = changeToLiveUpIdxArr[i];

                if ( curTarOb== null)
                {
                    continue;
                }
                // Without includeInactive, renderers on inactive children keep their layer.
                SpriteRenderer[] curChildSpArr = curTarOb.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer sp in curChildSpArr)
                {
                    sp.sortingLayerName = "live_up_idx";
                }
            }
            
        }
        if (changeToLiveIdxArr != null)
        {
            for (int i = 0; i < changeToLiveIdxArr.Length; i++)
            {
                GameObject curTarOb = changeToLiveIdxArr[i];

                if (curTarOb == null)
                {
                    continue;
                }
                SpriteRenderer[] curChildSpArr = curTarOb.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer sp in curChildSpArr)
                {
                    sp.sortingLayerName = "live_idx";
                }
            }
            
        }

        if (changeToFrontBuildIdxArr != null)
        {
            for (int i = 0; i < changeToFrontBuildIdxArr.Length; i++)
            {
                GameObject curTarOb = changeToFrontBuildIdxArr[i];

                if (curTarOb == null)
                {
                    continue;
                }
                SpriteRenderer[] curChildSpArr = curTarOb.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer sp in curChildSpArr)
                {
                    sp.sortingLayerName = "front_building_idx";
                }
            }
            
        }

        if (changeToCustomIdxArr != null)
        {
            for (int i = 0; i < changeToCustomIdxArr.Length; i++)
            {
                GameObject curTarOb = changeToCustomIdxArr[i];

                if (curTarOb == null)
                {
                    continue;
                }
                SpriteRenderer[] curChildSpArr = curTarOb.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer sp in curChildSpArr)
                {
                    sp.sortingLayerName = "custom_1_idx";
                }
            }

        }

        //统计
        if ((int)MyGameGolbal.playerObj.getCurAreaId() > 0)
        {
            Aries_GameDataStatisticalAnalysis._Instince.FinishArea("地图" + MyGameGolbal.playerObj.getCurMapId() + "的区域" + (MyGameGolbal.playerObj.getCurAreaId() - 1));//上一区域统计完成
        }
        else if ((int)MyGameGolbal.playerObj.getCurAreaId() == 0 && MyGameGolbal.playerObj.getCurMapId() == 1)
        {
            Aries_GameDataStatisticalAnalysis._Instince.FinishArea("新手引导-引导结束");
        }
        Aries_GameDataStatisticalAnalysis._Instince.StartArea("地图" + MyGameGolbal.playerObj.getCurMapId() + "的区域" + (MyGameGolbal.playerObj.getCurAreaId()));//启动当前区域 统计

        if (isLightShine)
        {
            MyGameGolbal.playerViewJs.lightShineNow();
        }
        else
        {
            MyGameGolbal.playerViewJs.lightShineStop();
        }

        //设置高污染
        if (curAreaHighCost > 0)
        {
            MyGameGolbal.playerViewJs.highLifeCost(curAreaHighCost,true);
        }
        else
        {
            MyGameGolbal.playerViewJs.highLifeCost(0, false);
        }
        
        //载入区域音效
        if (audio_key_arr != null)
        {
            for (int i = 0; i < audio_key_arr.Length; i++)
            {
                AudioUitl.loadSoundControl(audio_key_arr[i]);
            }
        }

        //变化音乐
        AudioController.StopAmbienceSound(1f);
        AudioController.StopMusic(3f);
        if (music_key != string.Empty)
        {
            //延迟
            MyGameGolbal.globalTimeline.Plan(3.2f, () =>
                {
                    if (this != null && music_key != string.Empty && music_key != null)
                    {
                        AudioUitl.loadSoundControl(music_key);
                        AudioController.PlayMusic(music_key);
                    }
                });
            
        }

        //雾效
        GameObject lastFog = MyGameGolbal.curAreaFog;
        // A different previous fog stops emitting at once and is deactivated 2 seconds later, so
        // its particles can fade. The same fog object stays untouched.
        if (lastFog != null && lastFog != areaFog)
        {
            ParticleSystem lastFogParticle = lastFog.GetComponent<ParticleSystem>();
            ParticleSystem.EmissionModule lfem = lastFogParticle.emission;
            lfem.enabled = false;
            MyGameGolbal.globalTimeline.Plan(2f, () =>
                {
                    lastFog.SetActive(false);
                });
            
        }
        if (areaFog != null)
        {
            areaFog.SetActive(true);
            ParticleSystem curAreaFogParticle = areaFog.GetComponent<ParticleSystem>();
            ParticleSystem.EmissionModule cafem = curAreaFogParticle.emission;
            // Toggling emission off and then on restarts the particle emission of this area's fog.
            cafem.enabled = false;
            cafem.enabled = true;
            // Remembered so the next area can fade this fog out.
            MyGameGolbal.curAreaFog = areaFog;

            if (area_fog_idx == 2)
            {
                AudioController.PlayAmbienceSound("rain_loop");
            }
        }
        else
        {
            MyGameGolbal.curAreaFog = null;
        }
        //进来区域 无法搜索物
        MyGameGolbal.playerViewJs.check_near_target_box.SetActive(false);
        // Search is blocked for 0.2 seconds after entry.
        MyGameGolbal.globalTimeline.Plan(0.2f, () =>
        {
            MyGameGolbal.playerViewJs.check_near_target_box.SetActive(true);
        });

        //开启当前区域事件检测
        resetCurEventArr();

        //人物方向
        if(normal_dir != 0)
        {
            MyGameGolbal.playerViewJs.v_playerInput.playerDir = normal_dir;
            MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim();
        }

        //设置随机出口
        if(rndExitDoor != null && rndExitDoor.Length > 0 && !isRndExitDoorGen)
        {
            isRndExitDoorGen = true;
            // Random.Range with integers excludes the upper bound, so the index lies in 0 to
            // Length - 1. For example, with 3 doors and a roll of 1, door 1 is enabled and doors 0
            // and 2 are disabled.
            int curRndIdx = Random.Range(0, rndExitDoor.Length);
            for(int i=0;i < rndExitDoor.Length;i++)
            {
                if(curRndIdx == i)
                {
                    rndExitDoor[i].SetActive(true);
                }
                else
                {
                    rndExitDoor[i].SetActive(false);
                }
            }
        }
        if (rndRoadBlockArr1 != null && rndRoadBlockArr1.Length > 0 && !isRndRoad1Gen)
        {
            isRndRoad1Gen = true;
            int curRndIdx = Random.Range(0, rndRoadBlockArr1.Length);
            for (int i = 0; i < rndRoadBlockArr1.Length; i++)
            {
                if (curRndIdx == i)
                {
                    rndRoadBlockArr1[i].SetActive(false);
                }
                else
                {
                    rndRoadBlockArr1[i].SetActive(true);
                }
            }
        }
        if (rndRoadBlockArr2 != null && rndRoadBlockArr2.Length > 0 && !isRndRoad2Gen)
        {
            isRndRoad2Gen = true;
            int curRndIdx = Random.Range(0, rndRoadBlockArr2.Length);
            for (int i = 0; i < rndRoadBlockArr2.Length; i++)
            {
                if (curRndIdx == i)
                {
                    rndRoadBlockArr2[i].SetActive(false);
                }
                else
                {
                    rndRoadBlockArr2[i].SetActive(true);
                }
            }
        }


        //人物光亮
        if (curLightLevel == 1)
        {
            MyGameGolbal.playerViewJs.playerLightSp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.playerLightSp.DOFade(30f / 255, 2f);
        }
        else if (curLightLevel == 2)
        {
            MyGameGolbal.playerViewJs.playerLightSp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.playerLightSp.DOFade(44f / 255, 2f);
        }
        else if (curLightLevel == 3)
        {
            MyGameGolbal.playerViewJs.playerLightSp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.playerLightSp.DOFade(58f / 255, 2f);
            
        }
        else if (curLightLevel == 4)
        {
            MyGameGolbal.playerViewJs.playerLightSp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.playerLightSp.DOFade(86f / 255, 2f);
            
        }
        else if (curLightLevel == 5)
        {
            MyGameGolbal.playerViewJs.playerLightSp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.playerLightSp.DOFade(112f / 255, 2f);
            
        }
        else
        {
            MyGameGolbal.playerViewJs.playerLightSp.gameObject.SetActive(false);
        }
        // Both the light and the shadow are placed back at local (0, 0.2, 0) whatever level was
        // chosen.
        MyGameGolbal.playerViewJs.playerLightSp.transform.localPosition = new Vector3(0f, 0.2f, 0);

        //人物阴影 
        if (curShadowLevel == 1)
        {
            MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.game_shadow_sp.DOFade(100f / 255, 2f);
        }
        else if (curShadowLevel == 2)
        {
            MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.game_shadow_sp.DOFade(132f / 255, 2f);
        }
        else if (curShadowLevel == 3)
        {
            MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.game_shadow_sp.DOFade(165f / 255, 2f);
        }
        else if (curShadowLevel == 4)
        {
            MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.game_shadow_sp.DOFade(195f / 255, 2f);

        }
        else if (curShadowLevel == 5)
        {
            MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.SetActive(true);
            MyGameGolbal.playerViewJs.game_shadow_sp.DOFade(225f / 255, 2f);

        }
        else
        {
            
            MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.SetActive(false);
        }
        MyGameGolbal.playerViewJs.game_shadow_sp.transform.localPosition = new Vector3(0f, 0.2f, 0);
        

        //近vip区域
        if (curAreaSavePointArr != null)
        {
            //重置区域下存档点
            for (int i = 0; i < curAreaSavePointArr.Length; i++)
            {
                // Every save point in this area is closed first; at most one is reopened below.
                curAreaSavePointArr[i].GetComponent<SavePoint>().closeBox();
            }
        }
        

        // Respawn at a save point is considered only when a save-point id above 0 is recorded.
        if (MyGameGolbal.playerObj.getCurAreaSavePointId() > 0 && curAreaSavePointArr != null)
        {
            //是否在vip存档点复活
            bool isReliveSave = true;
            if (lastNormal != null)
            {
                // Every character from index 4 onward is read here, as in Start. For a name like
                // "xxxx12", the area number is 12.
                int lastAreaIdx = int.Parse(lastNormal.myAreaId.ToString().Substring(4));
                int curAreaIdx = int.Parse(myAreaId.ToString().Substring(4));
                // When the previous area's number is exactly one below this one, the entry counts
                // as forward progress. For example, area 2 then area 3 clears the recorded save
                // point, saves with id 0 and skips the respawn. If lastNormal is null, the respawn
                // goes ahead.
                if (lastAreaIdx == curAreaIdx - 1)//升序
                {
                    isReliveSave = false;
                    //清空当前区域存档点 记录
                    MyGameGolbal.playerObj.setCurAreaSavePointId(0);
                    SaveUtil.saveLastChapterProgress(MyGameGolbal.playerObj.getCurDifficult(), MyGameGolbal.playerObj.getCurMapId(), MyGameGolbal.playerObj.getCurAreaId(), 0);
                }
            }
            

            if (isReliveSave)
            {
                for (int i = 0; i < curAreaSavePointArr.Length; i++)
                {
                    // Saved id 2 selects element 1.
                    if (i == MyGameGolbal.playerObj.getCurAreaSavePointId() - 1)
                    {
                        // With smoothing at zero the camera snaps to the new player position. One
                        // second later it is restored to 0.125.
                        MyGameGolbal.proCam2d.HorizontalFollowSmoothness = 0;
                        MyGameGolbal.proCam2d.VerticalFollowSmoothness = 0;
                        if (isShowPet)
                        {
                            MyGameGolbal.playerViewJs.setPlayerPos(curAreaSavePointArr[i].position, 2);
                        }
                        else
                        {
                            MyGameGolbal.playerViewJs.setPlayerPos(curAreaSavePointArr[i].position, 1);
                        }
                        
                        SavePoint curSp = curAreaSavePointArr[i].GetComponent<SavePoint>();
                        curSp.enabledBox();
                        curSp.enabledWayArrow();
                        MyGameGolbal.globalTimeline.Plan(1f, () =>
                        {
                            MyGameGolbal.proCam2d.HorizontalFollowSmoothness = 0.125f;
                            MyGameGolbal.proCam2d.VerticalFollowSmoothness = 0.125f;
                        });

                        if (MyGameGolbal.playerObj.getCurMapId() == 2 && reliveOtherObj1 != null)
                        {
                            reliveOtherObj1.transform.position = curAreaSavePointArr[i].Find("carRelivePoint").position;
                        }
                    }
                }
            }
        }
    }

    public void resetSpecialPoint()
    {
        resetOther(reliveOtherObj1, reliveOtherPos1);
        resetOther(reliveOtherObj2, reliveOtherPos2);
    }

    /// <summary>
    /// A null obj is skipped. A playerDriveCar is moved to pos only when pos exists and isResetPos
    /// is true, but reset runs either way. An EnemyFly on the same object is reset independently.
    /// </summary>
    void resetOther(GameObject obj, GameObject pos)
    {
        if (obj != null)
        {
            playerDriveCar vehicle = obj.GetComponent<playerDriveCar>();
            if (vehicle != null)
            {
                if (pos != null && vehicle.isResetPos)
                {
                    obj.transform.position = pos.transform.position;
                }
                vehicle.reset();
            }
            EnemyFly flyFx = obj.GetComponent<EnemyFly>();
            if (flyFx != null)
            {
                flyFx.reset();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        // Only a collider tagged "player_tag" counts, and nothing happens once the game is over.
        if (trig.gameObject.tag == "player_tag" && !MyGameGolbal.isGameOver)
        {
            
            // Disabling every PolygonCollider2D on this object makes the entry run once. Other
            // collider types on it stay enabled.
            PolygonCollider2D[] curPC2DArr = GetComponents<PolygonCollider2D>();
            for(int i=0;i<curPC2DArr.Length;i++)
            {
                curPC2DArr[i].enabled = false;
            }
            enableCurArea();
         }
    }
}
