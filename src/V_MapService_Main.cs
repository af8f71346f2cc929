/*
 * Sets up a loaded map and places the player at a relive point. Start registers this component and
 * the map's monster prefabs in MyGameGolbal statics, pre-fills the pool with monster instances,
 * and gathers the "ob_i" and "lizi_i" children that match each relive area. It then calls
 * initRelivePoint(true). That method enables the area colliders, moves the player to the matching
 * area's relive point and, on login, schedules a fade-in, the guide check, the map name and one
 * random survivor. All delays run through the Chronos Timeline on this object.
 */
using UnityEngine;
using Chronos;

public class V_MapService_Main : MonoBehaviour {
    public GameObject[] monsterPbArr;
    public GameObject[] reliveArea;
    public GameObject curMainMap;
    /// <summary>
    /// Assigned in setTimeline, and used for every delayed callback here.
    /// </summary>
    Timeline timeline;
    public string[] cur_map_audio_key_arr;
    public GameObject[] survivor_arr;
    /// <summary>
    /// Filled in Start so that index i lines up with reliveArea[i]. If a child is missing, Find
    /// returns null and that null is stored.
    /// </summary>
    private System.Collections.Generic.List<Transform> obList = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> liziList = new System.Collections.Generic.List<Transform>();
    void Start () {
        MyGameGolbal.curVMapService_Main = this;
        MyGameGolbal.curMapMonsterPb = monsterPbArr;
        setTimeline();
        // For each non-null prefab, ten instances are made. The first is spawned at the player's
        // position and passed to despawn with argument 1. The other nine are marked isUseLoad and
        // parked far off at (-20000, -20000).
        for (int i = 0; i < monsterPbArr.Length; i++) {
            for (int j = 0; j < 10; j++) {
                if (monsterPbArr[i]==null) {
                    continue;
                }
                if (j==0) {
                    GameObject ob = UltimatePooling.UltimatePool.mustSpawn(monsterPbArr[i]);
                    ob.transform.position = MyGameGolbal.playerView.transform.position;
                    UltimatePooling.UltimatePool.despawn(ob, 1);
                } else {
                    GameObject ob = UltimatePooling.UltimatePool.mustSpawn(monsterPbArr[i]);
                    V_Monster monsterJs = ob.GetComponent<V_Monster>();
                    monsterJs.isUseLoad = true;
                    ob.transform.position = new Vector3(-20000, -20000, 0);
                }
            }
        }
        // If the map has no "ob" or "lizi" child, the lookups inside the loop below throw.
        Transform ob_tran = curMainMap.transform.Find("ob");
        Transform lizi_tran = curMainMap.transform.Find("lizi");
        for (int i = 0; i < reliveArea.Length; i++) {
            obList.Add(ob_tran.Find("ob_"+i));
            liziList.Add(lizi_tran.Find("lizi_" + i));
        }
        // Set before initRelivePoint so the flag is already up while the player is being placed.
        MyGameGolbal.isJustChangeMap = true;
        initRelivePoint(true);
	    // Without audio keys, curMapAudioKeyArr keeps whatever value it held before.
	    if (cur_map_audio_key_arr!=null){
			for (int i=0;i<cur_map_audio_key_arr.Length;i++){
				AudioUitl.loadSoundControl(cur_map_audio_key_arr[i]);
			}
			MyGameGolbal.curMapAudioKeyArr = cur_map_audio_key_arr;
		}
    }
    void setTimeline() {
        timeline = GetComponent<Timeline>();
        MyGameGolbal.globalTimeline = timeline;
        // Fetches title news three timeline units after setup.
        timeline.Plan(3, () => {
            netToServer();
        });
    }
    void netToServer() {
        MyPlayFabUtil.getTitleNews();
    }
    public void initRelivePoint(bool isLogin) {
        // initRelivePoint is public, so it can run before Start has set the timeline.
        if (timeline==null) {
            setTimeline();
        }
        bool isDone = true;
        // Parses the fifth character of the area id's text. For 10023 that is '3', so curOwnArea
        // is 3. An id shorter than five characters makes Substring throw.
        int curOwnArea = int.Parse(MyGameGolbal.playerObj.getCurAreaId().ToString().Substring(4,1));
        for (int i = 0; i < reliveArea.Length; i++) {
            if (reliveArea[i]==null) {
                continue;
            }
            // On maps below 1000, areas with an index below curOwnArea are destroyed. With
            // curOwnArea 3, indices 0 to 2 go. Destroyed entries compare equal to null on later
            // calls, so the check above skips them.
            if (MyGameGolbal.playerObj.getCurMapId()<1000 && i<curOwnArea) {
                Destroy(reliveArea[i]);
                continue;
            }
            reliveArea[i].GetComponent<PolygonCollider2D>().enabled = true;
            EnterAreaSetNormal enterJs = reliveArea[i].GetComponent<EnterAreaSetNormal>();
            // Only the area whose myAreaId equals the player's current area places the player.
            if (MyGameGolbal.playerObj.getCurAreaId()== enterJs.myAreaId) {
                if (isDone) {
                    Vector3 posStart = reliveArea[i].transform.Find("relivePoint").position;
                    // On the first visit to map 999 or 998, the player uses "relivePointFirst"
                    // instead. The opening is saved and the player flag is set, so this branch
                    // runs once.
                    if (MyGameGolbal.playerObj.getCurMapId() == 999) {
                        if (MyGameGolbal.playerObj.isOpenBaseCity == false) {
                            posStart = reliveArea[i].transform.Find("relivePointFirst").position;
                            SaveUtil.SetOneSysIsOpen(System_Name_All.baseCity, 1);
                            MyGameGolbal.playerObj.isOpenBaseCity = true;
                            MyGameGolbal.vGameingUIRoot.openBaseCityAbout();
                        }
                    } else if (MyGameGolbal.playerObj.getCurMapId() == 998) {
                        if (MyGameGolbal.playerObj.isOpenCamp == false) {
                            posStart = reliveArea[i].transform.Find("relivePointFirst").position;
                            SaveUtil.SetOneSysIsOpen(System_Name_All.camp, 1);
                            MyGameGolbal.playerObj.isOpenCamp = true;
                            MyGameGolbal.vGameingUIRoot.initCampAbout();
                        }
                    }
                    // Camera smoothing is set to zero so the camera snaps to the teleported
                    // player. It is restored to 0.125 one timeline unit later.
                    MyGameGolbal.proCam2d.HorizontalFollowSmoothness = 0;
                    MyGameGolbal.proCam2d.VerticalFollowSmoothness = 0;
                    MyGameGolbal.playerViewJs.box.tag = "player_tag";
                    MyGameGolbal.playerViewJs.setPlayerPos(posStart,2);
                    timeline.Plan(1, () => {
                        MyGameGolbal.proCam2d.HorizontalFollowSmoothness = 0.125f;
                        MyGameGolbal.proCam2d.VerticalFollowSmoothness = 0.125f;
                    });
                }
                // Runs for the matching area after any placement.
                enterJs.resetSpecialPoint();
            }
        }
        MyGameGolbal.playerObj.setCurAreaType(Player_in_area_type.normal);
        if (isLogin) {
            // The black overlay is shown and reset, with its tween held disabled until the
            // scheduled callback starts the fade.
            MyGameGolbal.gameStartBlack.SetActive(true);
            MyGameGolbal.gameStartBlackTween.ResetToBeginning();
            MyGameGolbal.gameStartBlackTween.enabled = false;
            float showTime = 1f;
            timeline.Plan(showTime, () => {
                // The guide stays active only on map 1 or map 10 at area 0. Anywhere else isGuide
                // becomes -1.
                if ((MyGameGolbal.playerObj.getCurMapId() == 1 && MyGameGolbal.playerObj.getCurAreaId() == 0) || (MyGameGolbal.playerObj.getCurMapId() == 10 && MyGameGolbal.playerObj.getCurAreaId() == 0)) {
                } else {
                    MyGameGolbal.isGuide = -1;
                }
                MyGameGolbal.vGameingUIRoot.checkGuideShowUI();

                MyGameGolbal.gameStartBlackTween.enabled = true;
                MyGameGolbal.gameStartBlackTween.PlayForward();
                //下面是每次进入游戏的内容
                timeline.Plan(3f, () => {
                    MyGameGolbal.gameStartBlack.SetActive(false);
                });
                timeline.Plan(1.5f, () => {
                    MyGameGolbal.vGameingUIRoot.showTen();
                });
            });
            // The map name shows at area 0 on maps below 1000, except map 1.
            if (MyGameGolbal.playerObj.getCurMapId() < 1000 && MyGameGolbal.playerObj.getCurAreaId() == 0) {
                if (MyGameGolbal.playerObj.getCurMapId() != 1) {
                    timeline.Plan(3f, () => {
                        MyGameGolbal.vGameingUIRoot.showMapNameTxt(1);
                    });
                }
            }
            if (survivor_arr!=null) {
                // Every survivor is hidden first, so at most one is active afterwards.
                for (int j = 0; j < survivor_arr.Length; j++) {
                    if (survivor_arr[j]!=null) {
                        survivor_arr[j].SetActive(false);
                    }
                }
                // A survivor appears only when blood_level is not 3, the base city is open, the
                // player is outside areas 3 to 6, and sysObj allows a refresh.
                if (Build_Set.blood_level != 3 && MyGameGolbal.playerObj.isOpenBaseCity && MyGameGolbal.playerObj.getCurAreaId() != Player_in_area_id.area6
                    && MyGameGolbal.playerObj.getCurAreaId() != Player_in_area_id.area5
                    && MyGameGolbal.playerObj.getCurAreaId() != Player_in_area_id.area4 && MyGameGolbal.playerObj.getCurAreaId() != Player_in_area_id.area3 && MyGameGolbal.sysObj.isCanRefreshSurvior()) {
                    // The upper bound is exclusive, so any index in the array can be picked; if
                    // the chosen entry is null, no survivor is shown.
                    int randomIndex = UnityEngine.Random.Range(0, survivor_arr.Length);
                    // Only the entry at randomIndex is activated.
                    for (int j = 0; j < survivor_arr.Length; j++) {
                        if (j == randomIndex && survivor_arr[j] != null) {
                            survivor_arr[j].SetActive(true);
                        }
                    }
                }
            }
        }
    }
}
