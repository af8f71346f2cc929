/*
 * Runs one boss encounter in a map area. When the player enters this object's 2D trigger, it
 * spawns one or two bosses from the pool, closes the arena, and plays a scripted intro chosen by
 * bossId on the global timeline, which ends by turning on the boss AI. While isEnd is false,
 * Update polls the spawned V_Monster instances each frame until enough have died. It then reopens
 * the exit, shows a closing story line, updates achievements and quests, and advances the stored
 * map id and save point. reset puts the trigger, floors, train prop and blockers back so the
 * encounter can start again.
 */
using DG.Tweening;
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;
using CodeStage.AntiCheat.ObscuredTypes;
using UltimatePooling;



public class Map_Area_Boss_Service: MonoBehaviour {
	//id是
	//1:巨坑第二层boss
	//2:列车区
	//3:教堂墓穴区
	//4;第四层墓穴
	//6;下水道第一层boss
	//7;下水道第二层boss
	//8;第二章第二层,下城区
	//9;第三章最后boss
	public int bossId;

	public GameObject moveSeeCamera;
	/// <summary>
	/// Camera cinematic started inside every intro branch; for bossId 1, 4, 6, 7, 8 and 9 it starts
	/// only after a timeline delay, not at trigger time.
	/// </summary>
	public ProCamera2DCinematics Cinematics;

	/// <summary>
	/// Spawn position of the first boss; bossId 1, 2, 4 and 6 later tween that boss from here to
	/// bossMovePoint.
	/// </summary>
	public GameObject bossStartPoint;
	/// <summary>
	/// When set, a second boss is spawned here and Double_Boss_No_Dead_Count becomes 2. Only bossId
	/// 3 waits for two deaths before ending the fight, so for other ids the first death ends it.
	/// </summary>
	public GameObject bossStartPoint_2;
	/// <summary>
	/// Target the first boss is tweened to during the intros of bossId 1 (6s), 2 (0.917s), 4 (0.5s)
	/// and 6 (4s).
	/// </summary>
	public GameObject bossMovePoint;

	/// <summary>
	/// Jump targets used only by bossId 1's intro: first a 0.4s hop to point 1, then a 0.2s drop to
	/// point 2.
	/// </summary>
	public GameObject bossJumpPoint1;
	public GameObject bossJumpPoint2;

	//boss配置
	public GameObject bossPb;
	/// <summary>
	/// Prefab for the second boss, spawned only when bossStartPoint_2 is set.
	/// </summary>
	public GameObject bossPb_2;
	//boss信息
	public string boss_key;
	/// <summary>
	/// Monster key for the second boss; it receives the same boss_exp as the first.
	/// </summary>
	public string boss_key_2;
	/// <summary>
	/// Experience value copied to each spawned boss, so two bosses give this amount each.
	/// </summary>
	public int boss_exp;

	/******boss特殊*******/
	//boss6陷阱
	public GameObject exit_ob;
	/// <summary>
	/// Both blockers are shown when the battle starts. exit_ob is hidden again when the bosses are
	/// beaten, but enter_ob is hidden only by Start and reset.
	/// </summary>
	public GameObject enter_ob;
	//boss
	GameObject bossObj;
	/// <summary>
	/// Spawned instance of the second boss; bossId 3's intro plays an animation on it 0.2s after
	/// the first boss, so that id needs bossStartPoint_2 set.
	/// </summary>
	GameObject bossObj_2;
	/// <summary>
	/// Each boss adds one at most, because its reference is nulled once it is counted. Cleared when
	/// the fight ends and in reset.
	/// </summary>
	int boss_dead_count;//用来检测多个boss死了几个

	//进入boss战boss出现位置
	public GameObject spawnParent;

	//有关boss战的特殊东西
	public GameObject boss_map_2_train_about;
	/// <summary>
	/// In bossId 1's intro, every element but the last starts flying together, and the last starts
	/// 4.6s later. reset restores each one.
	/// </summary>
	public GameObject[] boss_map_1_floor_arr;
	/// <summary>
	/// Reset in reset and told to fly when the bosses are beaten.
	/// </summary>
	public GameObject boss_map_1_exit_floor;//特殊板
	/// <summary>
	/// Found by name under the first boss on bossId 4's first battle, then cached and not looked up
	/// again on later battles.
	/// </summary>
	Transform boss_4_enter_line;//将进的动画线

	/// <summary>
	/// True when no fight is running; Update only polls for boss deaths while this is false.
	/// startBossBattle clears it, and the end of the fight and reset set it again.
	/// </summary>
	bool isEnd = true;
	//boss有几个
	V_Monster boss;
	/// <summary>
	/// Stays null when there is no second boss, and is set back to null once counted dead.
	/// </summary>
	V_Monster boss_2;
	/// <summary>
	/// Objects that are active outside the fight. They are deactivated when it starts and
	/// reactivated only by reset, not when the bosses die.
	/// </summary>
	public GameObject[] close_arr;
	//boss全部死亡后执行的代码
	public GameObject[] openSortArrOnOver;


	// Use this for initialization
	void Start () {
		// Keeps the entry blocker hidden until the trigger fires.
		enter_ob.SetActive (false);
	}


	/// <summary>
	/// Returns the arena to its pre-fight state so the trigger can fire again. It does not touch
	/// the spawned boss objects or the global flags set during the fight.
	/// </summary>
	public void reset(){
		boss_dead_count = 0;
		isEnd = true;
		enter_ob.SetActive (false);

		//巨坑第二层boss特殊
		if (boss_map_1_exit_floor != null) {
			boss_map_1_exit_floor.GetComponent<M_bigPit_floor_fly_1> ().reset ();
		}
		if (boss_map_1_floor_arr != null) {
			foreach (GameObject f_ob in boss_map_1_floor_arr) {
				f_ob.GetComponent<M_bigPit_floor_fly_1> ().reset ();
			}
		}
		//boss2特殊
		if (boss_map_2_train_about != null) {
			boss_map_2_train_about.GetComponent<Map_2_boss_train> ().reset ();
		}
		// Re-arms the trigger collider that OnTriggerEnter2D disabled, so the next entry starts a
		// new fight.
		GetComponent<PolygonCollider2D> ().enabled = true;

		if (close_arr != null) {
			for(int i=0;i<close_arr.Length;i++){
				close_arr [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Polling starts on the frame after startBossBattle clears isEnd, so deaths are already
	/// counted during the scripted intro.
	/// </summary>
	void Update () {
		if (!isEnd) {
			checkBossEnd ();
		}
	}

	/// <summary>
	/// Counts newly dead bosses and, once the required number is reached, performs all
	/// end-of-chapter updates in one frame. Example for bossId 3: the first death makes the count 1
	/// and nothing happens; the second makes it 2, which triggers the end and resets the count to
	/// 0. For any other id a single death ends the fight, even if a second boss is still alive.
	/// </summary>
	void checkBossEnd(){
		// Nulling the reference after counting stops the same corpse from being counted again on
		// every later frame.
		if (boss != null && boss.isDead) {
			boss_dead_count++;
			boss = null;
		}
		if(boss_2!=null&&boss_2.isDead){
			boss_dead_count++;
			boss_2 = null;
		}

		bool isBossEnd = false;
		// Only bossId 3 needs two deaths; every other id needs one.
		if (bossId == 3) {
			if (boss_dead_count == 2) {
				isBossEnd = true;
				boss_dead_count = 0;
			}
		} else {
			if (boss_dead_count == 1) {
				isBossEnd = true;
				boss_dead_count = 0;
			}
		}
		if (isBossEnd) {
			// Reopens the way out. enter_ob stays active until reset.
			exit_ob.SetActive (false);
			//进行通用地boss死亡之后的操作

			//拥此地图块将排序开启
			if (openSortArrOnOver != null) {
				for (int i = 0; i < openSortArrOnOver.Length; i++) {
					// Re-enables depth sorting on the listed objects, which requires each of them
					// to have a SortLiveUtil component.
					openSortArrOnOver [i].GetComponent<SortLiveUtil> ().isDontSort = false;
				}
			}

			//boss死亡后让升起来的板再降下去
			if (boss_map_1_exit_floor != null) {
				// Sends bossId 1's special floor plate back down.
				boss_map_1_exit_floor.GetComponent<M_bigPit_floor_fly_1> ().startFly ();
			}

			// Stops Update from polling again until a new battle starts.
			isEnd = true;

			// Closing story line chosen by id; bossId 5 has no branch, so it shows none.
			if(bossId==1){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("前方不远便可以离开工厂!",10f);
			}else if(bossId==2){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("左边的洞穴出口似乎可以离开这里!",60f);
			}else if(bossId==3){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("进入墓穴!",10f);
			}else if(bossId==4){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("离开墓穴!",10f);
			}else if(bossId==6){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("进入前方下水道!",2f);
			}else if(bossId==7){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("离开下水道!",10f);
			}else if(bossId==8){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("前往基地内部!",10f);
			}else if(bossId==9){
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("离开航母!",10f);
			}

			//主线任务通关
			MyGameGolbal.playerObj.achieveListObj.check_Achieve_player_chapter_clear ();
			//成就打完一关计数
			MyGameGolbal.Achieve_cross_chapter_count++;
			//打怪任务胜利1关
			MyGameGolbal.playerObj.questListObj.check_one_quest_progress (1, 1, MyGameGolbal.playerObj.getCurMapId ());
			//主线任务
			MyGameGolbal.playerObj.questListObj.check_one_quest_progress (2, 1, 0);
			// Clears the saved mid-chapter progress now that the boss is beaten.
			SaveUtil.clearLastChapterProgress ();

			//特殊,boss战结束之后,火车区boss特殊
			if (boss_map_2_train_about != null) {
				// Puts the train prop back to its start state after the fight.
				boss_map_2_train_about.GetComponent<Map_2_boss_train> ().reset ();
			}

			//通关了执行
			MyGameGolbal.isWinChapter = true;
			//在下一个关卡读取前就设置好关卡号
			int nextId = MyGameGolbal.playerObj.getCurMapId ();
			// The next map id is the current one plus one, clamped to the number of open chapters,
			// while the unclamped value is stored as chapter progress. Example: current map 5 with
			// 5 chapters open gives nextId 6, which is clamped to 5, while progress is set to 6.
			nextId++;
			int processChapterNumber = nextId;
			if (nextId > Consts.const_cur_version_chapter_open_number) {
				nextId = Consts.const_cur_version_chapter_open_number;
			}

			MyGameGolbal.playerObj.setCurMapId (nextId, false);
			MyGameGolbal.playerObj.setChapterProcessId (processChapterNumber);
			MyGameGolbal.playerObj.setCurAreaId (Player_in_area_id.area0, false);
			MyGameGolbal.playerObj.setCurAreaSavePointId (0, true);
			// Hides the boss HP bar that each intro shows when the AI is enabled.
			MyGameGolbal.vGameingUIRoot.hideBossHpBar();
		}

	}

	//开始boss战的时候,逻辑判断相机镜头绑定范围
	void startBossBattle(){
		// Stays true for the whole intro; enableBossAI sets it to false when the fight proper
		// begins, and checkBossEnd sets it true again at the end.
		MyGameGolbal.isWinChapter = true;

		//特殊,boss战开始之前,火车区boss特殊
		if (bossId == 2) {
			// There is no null check here, so bossId 2 needs boss_map_2_train_about assigned.
			boss_map_2_train_about.GetComponent<Map_2_boss_train> ().startEvent ();
		}

		// Always false, and passed unchanged to both setMonsterObj calls.
		bool isChinese = false;

		// Set to 2 only when a second boss is configured, otherwise 0.
		if (bossStartPoint_2 != null) {
			MyGameGolbal.Double_Boss_No_Dead_Count = 2;
		} else {
			MyGameGolbal.Double_Boss_No_Dead_Count = 0;
		}



		//1. start生成boss,底层直接判断为BOSS怪
		bossObj = UltimatePool.spawn (bossPb);
		// The pooled instance is placed at the start point before it is configured.
		bossObj.transform.position = bossStartPoint.transform.position;
		boss = bossObj.GetComponent<V_Monster> ();
		// The Animator is stored on the monster so the intro callbacks can call boss.anim; the
		// second boss's anim is not set, so its animations are played through bossObj_2 instead.
		boss.anim = bossObj.GetComponent<Animator> ();
		// Uses the current area's monster level together with boss_key; the other arguments are
		// fixed literals.
		boss.setMonsterObj (8, MyGameGolbal.cur_area_set_base.level_monster, boss_key,"null", false, isChinese, false, false);
		boss.giveExp = boss_exp;

		//有第二个boss,生成
		if (bossStartPoint_2 != null) {
			// Second boss, set up the same way but with boss_key_2 and without assigning anim.
			bossObj_2 = UltimatePool.spawn (bossPb_2);
			bossObj_2.transform.position = bossStartPoint_2.transform.position;
			boss_2 = bossObj_2.GetComponent<V_Monster> ();
			boss_2.setMonsterObj (8, MyGameGolbal.cur_area_set_base.level_monster, boss_key_2, "null", false, isChinese, false, false);
			boss_2.giveExp = boss_exp;
		}


		// Closes both blockers and starts death polling right away, before any intro callback has
		// run.
		enter_ob.SetActive (true);
		exit_ob.SetActive (true);
		isEnd = false;

		// Hides the blockers that are active outside the fight; reset shows them again.
		if (close_arr != null) {
			for(int i=0;i<close_arr.Length;i++){
				close_arr [i].SetActive (false);
			}
		}


		//播放剧情(最后开启ai)
		MyGameGolbal.isGuide = 1;
		// Guide mode is set to 1 here; each intro sets it back to -1 and refreshes the UI when the
		// fight proper begins.
		MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
		// Stops the player's movement sound.
		AudioController.Stop ("playerMove1");

		// Facing direction and start music chosen per id. bossId 3 keeps the current facing, and
		// bossId 4 plays no music here but starts it later in its intro.
		if(bossId==1){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 2;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			AudioController.Play ("boss1_start_bg");
		}else if(bossId==2){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 3;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			AudioController.Play ("boss1_start_bg");
		}else if(bossId==3){
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			// The two bosses play their animations 0.2s apart; this needs bossObj_2 to exist.
			bossObj.GetComponent<Animator> ().Play ("eat_a");
			MyGameGolbal.globalTimeline.Plan (0.2f, delegate{
				bossObj_2.GetComponent<Animator> ().Play ("eat_b");
			});
			AudioController.Play ("boss1_start_bg");
		}else if(bossId==4){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 4;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
		}else if(bossId==5){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 2;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			AudioController.Play ("boss1_start_bg");
		}else if(bossId==6){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 2;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			AudioController.Play ("boss1_start_bg");
		}else if(bossId==7){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 2;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			AudioController.Play ("boss1_start_bg");
		}else if(bossId==8){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 2;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			AudioController.Play ("boss1_start_bg");
		}else if(bossId==9){
			MyGameGolbal.playerViewJs.v_playerInput.playerDir = 2;
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			AudioController.Play ("boss1_start_bg");
		}
		// Intro scripts. Each Plan delay counts from the moment Plan is called, so nested delays
		// add to their parent's delay. Each script ends by calling enableBossAI, and all except
		// bossId 3 also show the boss HP bar.
		if(bossId==1){
			MyGameGolbal.vGameingUIRoot.showAlertTxt ("警报！警报！",2f);
			// bossId 1: the alarm is shown at once, and the cinematic starts 2.8s after the
			// trigger. Everything nested below counts from 3.0s, so the AI starts at 3.0 + 18.7 =
			// 21.7s.
			MyGameGolbal.globalTimeline.Plan (2.8f, delegate {
				Cinematics.Play ();
				MyGameGolbal.playerViewJs.game_shadow_sp.DOFade (0, 5);
				MyGameGolbal.globalTimeline.Plan (0.2f, delegate {
					// The loop stops one short of the end; the last floor gets its own start 1.8 +
					// 2.8 = 4.6s later.
					for (int i = 0; i < boss_map_1_floor_arr.Length - 1; i ++) {
						boss_map_1_floor_arr [i].GetComponent<M_bigPit_floor_fly_1> ().startFly ();
					}
					MyGameGolbal.globalTimeline.Plan (1.8f + 2.8f, delegate{
						boss_map_1_floor_arr [boss_map_1_floor_arr.Length - 1].GetComponent<M_bigPit_floor_fly_1> ().startFly ();
					});
					MyGameGolbal.globalTimeline.Plan (6f + 2f, delegate{
						// At 8s into the nested block, the boss walks for 6s on a linear ease to
						// bossMovePoint.
						bossObj.transform.DOMove (bossMovePoint.transform.position, 6).SetEase (Ease.Linear);
						MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]警告.保护人类! 警告.保护人类! [-]",3f);
						boss.anim.Play ("move");
					});
					MyGameGolbal.globalTimeline.Plan (9f + 2f, delegate {
						MyGameGolbal.vGameingUIRoot.showStroyTxt ("这部警卫机器似乎出了问题!",3f);
					});
					MyGameGolbal.globalTimeline.Plan (12f + 2f, delegate {
						AudioController.Play ("boss1_say");
						boss.anim.Play ("idle");
						MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]你已威胁人类生存，必须被收押！[-]",3f);
					});
					MyGameGolbal.globalTimeline.Plan (15f + 2f, delegate {
						MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]立刻制服目标！[-]",3f);
						boss.anim.Play ("skill_fly_1");
					});
					// Jump sequence: at 17.25s the boss hops to point 1 over 0.4s, at 17.65s it
					// drops to point 2 over 0.2s, and at 17.85s it lands and shakes the camera.
					MyGameGolbal.globalTimeline.Plan (15f + 2f + 0.25f, delegate {
						AudioController.Play ("boss1_jump");
						bossObj.transform.DOMove (bossJumpPoint1.transform.position, 0.4f).SetEase (Ease.Linear);
					});
					MyGameGolbal.globalTimeline.Plan (15f + 2f + 0.4f + 0.25f, delegate {
						boss.anim.Play ("skill_fly_2");
						bossObj.transform.DOMove (bossJumpPoint2.transform.position, 0.2f).SetEase (Ease.Linear);
						AudioController.Play ("boss1_jump_down_start");
					});
					MyGameGolbal.globalTimeline.Plan (15f + 2f + 0.4f + 0.2f + 0.25f, delegate {
						boss.anim.Play ("skill_fly_3_enter");
						Util.shakeCamera ("boss_skill4");
					});

					MyGameGolbal.globalTimeline.Plan (15f + 2f + 0.4f + 0.2f + 0.25f + 0.85f, delegate {
						MyGameGolbal.vGameingUIRoot.showStroyTxt ("该死！我就是人类！",4f);
						// At 18.7s into the nested block the fight starts: AI on, guide mode off,
						// loop music and HP bar.
						enableBossAI ();

						MyGameGolbal.isGuide = -1;
						MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
						AudioController.PlayMusic ("game_bg_14_loop", 1, 0, 0);
						MyGameGolbal.vGameingUIRoot.showBossHpBar ();
					});
				});
			});


		}else if(bossId==2){
			// bossId 2: the cinematic starts at once and the shadow grows to 4x over 4s. The
			// callbacks are not written in time order; by time they run at 4.5, 7.5, 11, 11.8,
			// 12.3, 13, 13.458, 14.35 and 14.375s.
			Cinematics.Play ();
			//全部跟随相机移动特效还有执行
			MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (new Vector3 (MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 4, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 4, 1), 4f).SetEase (Ease.Linear);

			MyGameGolbal.globalTimeline.Plan (4.5f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]嗷! 送上门的美食! [-]",3f);
				boss.anim.Play ("talk_say");
				AudioController.Play ("boss2_small");
			});
			// Returns the boss to idle at 14.35s, just before the AI takes over at 14.375s.
			MyGameGolbal.globalTimeline.Plan (4.5f + 4.35f + 5.5f, delegate {
				boss.anim.Play ("idle");
			});
			MyGameGolbal.globalTimeline.Plan (4.5f + 3f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("我不是你的食物! 丑陋的怪物，别耽误时间!",3.5f);
			});
			MyGameGolbal.globalTimeline.Plan (4.5f + 4.5f + 2f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]吼！我要碾碎你！[-]",3f);
				boss.anim.Play ("talk_attack");
				AudioController.Play ("boss2_attack");
			});
			MyGameGolbal.globalTimeline.Plan (4.5f + 4.5f + 2.8f, delegate {
				boss.anim.Play ("idle");
			});
			MyGameGolbal.globalTimeline.Plan (4.5f + 4.5f + 3.3f, delegate {
				
			});
			MyGameGolbal.globalTimeline.Plan (4.5f + 4.5f + 4f, delegate {
				AudioController.Play ("boss2_chongfeng");
				boss.anim.Play ("talk_fly_in");
			});
			MyGameGolbal.globalTimeline.Plan (4.5f + 4.5f + 4.458f, delegate {
				// The boss flies in over 0.917s while the shadow shrinks back to its initial scale
				// over the same time.
				bossObj.transform.DOMove (bossMovePoint.transform.position, 0.917f);
				MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (MyGameGolbal.playerViewJs.game_shadow_init_scale, 0.917f).SetEase (Ease.Linear);
			});
			MyGameGolbal.globalTimeline.Plan (4.5f + 4.5f + 5.375f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]并且吃掉你每一根骨头！[-]",4f);
				enableBossAI ();

				MyGameGolbal.isGuide = -1;
				MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
				AudioController.PlayMusic ("game_bg_10_loop", 1, 0, 0);
				MyGameGolbal.vGameingUIRoot.showBossHpBar ();
			});
		}else if(bossId==3){
			// bossId 3: the shadow grows to 5x over 4s, story lines follow every 3s from 4s to
			// 16s, and the shadow shrinks back over 1s at 17s.
			MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (new Vector3 (MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 5, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 5, 1), 4f).SetEase (Ease.Linear);
			Cinematics.Play ();
			MyGameGolbal.vGameingUIRoot.showStroyTxt ("幸存者在哪？",4f);
			MyGameGolbal.globalTimeline.Plan (4f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("只有这两只吃尸体的怪兽！",3f);
			});
			MyGameGolbal.globalTimeline.Plan (7f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]咕噜..咔嚓.(怪兽咬断肢体的声音)[-]",3f);
			});
			MyGameGolbal.globalTimeline.Plan (10f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("这里有一条通往教堂地下墓穴的通道",3f);
			});
			MyGameGolbal.globalTimeline.Plan (13f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("也许安娜和幸存者们躲了进去！",3f);
			});
			MyGameGolbal.globalTimeline.Plan (16f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("先解决掉这俩只怪兽，然后去墓穴找寻他们！",6f);
			});
			MyGameGolbal.globalTimeline.Plan (17f, delegate {
				MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (MyGameGolbal.playerViewJs.game_shadow_init_scale,1f).SetEase (Ease.Linear);
			});
			MyGameGolbal.globalTimeline.Plan (18f, delegate {
				// enableBossAI only starts the first boss, so the second boss's AI is enabled here
				// directly. This branch does not call showBossHpBar.
				enableBossAI ();
				boss_2.ai.enabled = true;
				boss_2.ai.EnableBehavior ();

				MyGameGolbal.isGuide = -1;
				MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
				AudioController.PlayMusic ("game_bg_5_loop", 1, 0, 0);

			});
		}else if(bossId==4){
			// Looked up once and then cached; it is stretched tall before the boss drops and
			// collapsed when it lands.
			if (boss_4_enter_line == null) {
				boss_4_enter_line = bossObj.transform.Find ("enter_line");
			}
			boss_4_enter_line.localScale = new Vector3 (0.75f, 8, 0);
			boss.anim.Play ("fly_downing");

			// Guide mode and facing are set again at 2.1s, after the generic setup above.
			MyGameGolbal.globalTimeline.Plan (2.1f, delegate {
				MyGameGolbal.isGuide = 1;
				MyGameGolbal.playerViewJs.v_playerInput.playerDir = 4;
				MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			});
			// Offsets nested here count from 3.5s: the roar at 3.5s, the cinematic and a 4x shadow
			// at 5.5s, the drop at 9.5s, landing and shake at 10s, the attack at 11s, idle at 12s,
			// the player's line at 14s, the AI at 17s, and guide mode off with the HP bar at 18s.
			MyGameGolbal.globalTimeline.Plan (3.5f, delegate {
				AudioController.Play ("boss4_appear");
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]嗷 ! ! ! [-]",2f);
				MyGameGolbal.globalTimeline.Plan (2f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("什么怪物在吼叫?",3f);
					AudioController.Play ("boss1_start_bg");
					Cinematics.Play ();
					MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (new Vector3 (MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 4, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 4, 1), 4f).SetEase (Ease.Linear);
				});
				MyGameGolbal.globalTimeline.Plan (6f, delegate {
					AudioController.Play ("boss4_drop_down_talk");
					bossObj.transform.DOMove (bossMovePoint.transform.position, 0.5f).SetEase (Ease.Linear);
				});
				MyGameGolbal.globalTimeline.Plan (6f+0.5f, delegate {
					// The enter line collapses in Y over 0.2s just as the 0.5s drop tween
					// finishes.
					boss_4_enter_line.DOScaleY(0,0.2f);
					boss.anim.Play("enter_fly_down");
					AudioController.Play ("boss4_drop_down");
					Util.shakeCamera ("boss_skill4");
				});
				MyGameGolbal.globalTimeline.Plan (6f+0.5f+1f, delegate {
					boss.anim.Play ("attack");
				});
				MyGameGolbal.globalTimeline.Plan (6f+0.5f+1f+0.5f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]嗷! 献上你的鲜血吧[-]",2.5f);
				});
				MyGameGolbal.globalTimeline.Plan (6f+0.5f+1f+1f, delegate {
					boss.anim.Play ("idle");
				});
				MyGameGolbal.globalTimeline.Plan (6f+0.5f+1f+1f+2f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("怪物，我要从这里通过，别阻挡我",3f);
				});
				MyGameGolbal.globalTimeline.Plan (6f+0.5f+1f+1f+2f+3f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]嗷! 让我吸干你！[-]",4f);
					enableBossAI ();
				});
					MyGameGolbal.globalTimeline.Plan (6f+0.5f+1f+1f+2f+3f+1f, delegate {
					MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (MyGameGolbal.playerViewJs.game_shadow_init_scale,0.6f).SetEase (Ease.Linear);

					MyGameGolbal.isGuide = -1;
					MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
					AudioController.PlayMusic ("game_bg_14_loop", 1, 0, 0);
					MyGameGolbal.vGameingUIRoot.showBossHpBar ();
				});
			});
		}else if(bossId==5){
			// bossId 5: no movement tween. The shadow grows to 3x, the boss turns to face the
			// player at 1s, the AI starts at 13s while the shadow shrinks over 2s, and guide mode
			// ends at 15s.
			MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (new Vector3 (MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 3, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 3, 1), 4f).SetEase (Ease.Linear);
			MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]咕噜...咕噜...咕噜...咕噜... [-]",4f);
			Cinematics.Play ();
			MyGameGolbal.globalTimeline.Plan (1f, delegate {
				boss.anim.Play ("idle");
				boss.reCheckDir ();
			});

			MyGameGolbal.globalTimeline.Plan (4f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("这有只奇怪的生物，它可真丑陋!",3f);
			});
			MyGameGolbal.globalTimeline.Plan (7f, delegate {
				boss.anim.Play ("say");
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]咕!!  咕咕咕!  咕噜!!!  咕![-]",3f);
				AudioController.Play ("boss5_say");
			});
			MyGameGolbal.globalTimeline.Plan (10f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("恶心之极! 它似乎很生气，看来必有一战了",3f);
			});
			MyGameGolbal.globalTimeline.Plan (10f + 3f, delegate {
				enableBossAI ();
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("不能轻敌，我要小心应付!",3f);

				MyGameGolbal.playerViewJs.game_shadow.transform.DOScale( MyGameGolbal.playerViewJs.game_shadow_init_scale ,2f).SetEase(Ease.Linear);
			});
			MyGameGolbal.globalTimeline.Plan (10f + 3f+2f, delegate {
				MyGameGolbal.isGuide = -1;
				MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
				AudioController.PlayMusic ("game_bg_6_loop", 1, 0, 0);
				MyGameGolbal.vGameingUIRoot.showBossHpBar ();
			});
		}else if(bossId==6){
			// bossId 6: the boss faces the player at once. After 0.2s the cinematic starts, the
			// shadow sprite fades out over 5s and the boss walks 4s to bossMovePoint; the AI
			// starts at 0.2 + 16 = 16.2s.
			boss.anim.Play ("idle");
			boss.reCheckDir ();
			MyGameGolbal.globalTimeline.Plan (0.2f, delegate {
				Cinematics.Play ();
				MyGameGolbal.playerViewJs.game_shadow_sp.DOFade (0, 5);
				bossObj.transform.DOMove (bossMovePoint.transform.position, 4f).SetEase (Ease.Linear);
				MyGameGolbal.globalTimeline.Plan (4f, delegate {
					AudioController.Play ("boss_6_appear");
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]竟然还有没被我吃掉的活人[-]",4f);
				});
				MyGameGolbal.globalTimeline.Plan (4f + 4f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("看样子你曾经迫害了很多幸存者，我要让你再也没有机会进食!",4f);
				});

				MyGameGolbal.globalTimeline.Plan (4f + 4f + 4f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]好大的口气，我现在就要吞掉你！[-]",4f);
				});
				MyGameGolbal.globalTimeline.Plan (4f + 4f + 4f + 4f, delegate {
					enableBossAI ();

					MyGameGolbal.isGuide = -1;
					MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
					AudioController.PlayMusic ("game_bg_13_loop", 1, 0, 0);
					MyGameGolbal.vGameingUIRoot.showBossHpBar ();
				});
			});

		}else if(bossId==7){


			// bossId 7: the boss faces the player at once, the cinematic and a 3x shadow start at
			// 3.5s, and the AI starts at 18s. Guide mode stays on until 21s, so the boss is active
			// for 3s before the player regains control.
			boss.anim.Play ("idle");
			boss.reCheckDir ();

			MyGameGolbal.globalTimeline.Plan (2.1f, delegate {
				MyGameGolbal.isGuide = 1;
				MyGameGolbal.playerViewJs.v_playerInput.playerDir = 2;
				MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim (isNeedFaceSet: true);
			});
			MyGameGolbal.globalTimeline.Plan (3.5f, delegate {
				MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (new Vector3 (MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 3, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 3, 1), 4f).SetEase (Ease.Linear);
				AudioController.Play ("boss_7_appear");
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]警告,发现感染者!  警告,发现感染者! [-]",4f);
				Cinematics.Play ();
			});
					MyGameGolbal.globalTimeline.Plan (7.5f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]你的感染值已超过90,清洁者III型将立刻清除你![-]",4f);
			});
			MyGameGolbal.globalTimeline.Plan (11.5f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("该死的机器，我还有理智，和那些丧尸不一样!",4f);
			});
			MyGameGolbal.globalTimeline.Plan (15.5f, delegate {
				MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]清除程序启动 ΔΓΘΛΞΦΘ ΘΛΞ![-]",4f);
			});
			MyGameGolbal.globalTimeline.Plan (18f, delegate {
				enableBossAI ();
			});
			MyGameGolbal.globalTimeline.Plan (21f, delegate {
				MyGameGolbal.isGuide = -1;
				MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
				MyGameGolbal.playerViewJs.game_shadow.transform.DOScale (MyGameGolbal.playerViewJs.game_shadow_init_scale,1.2f).SetEase (Ease.Linear);
				AudioController.PlayMusic ("game_bg_9_loop", 1, 0, 0);
				MyGameGolbal.vGameingUIRoot.showBossHpBar ();
			});
		}else if(bossId==8){
			
			// bossId 8: same shape as bossId 6 but without a movement tween or a music change; the
			// AI starts at 0.2 + 17 = 17.2s.
			boss.anim.Play ("idle");
			boss.reCheckDir ();
			MyGameGolbal.globalTimeline.Plan (0.2f, delegate {
				Cinematics.Play ();
				MyGameGolbal.playerViewJs.game_shadow_sp.DOFade (0, 5);

				MyGameGolbal.globalTimeline.Plan (4f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]我是这里的头！这里所有物资都是我的！[-]",4f);
				});
				MyGameGolbal.globalTimeline.Plan (8f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("我不需要你的东西，我要知道幸存者去了哪里？",4f);
				});

				MyGameGolbal.globalTimeline.Plan (12f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]哼哼，这是机密，你不会知道的[-]",5f);
				});
				MyGameGolbal.globalTimeline.Plan (17f, delegate {
					enableBossAI ();

					MyGameGolbal.isGuide = -1;
					MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
					MyGameGolbal.vGameingUIRoot.showBossHpBar ();
				});
			});

		}else if(bossId==9){
			// bossId 9: the AI starts at 0.2 + 15 = 15.2s, with no music change.
			boss.anim.Play ("idle");
			boss.reCheckDir ();
			MyGameGolbal.globalTimeline.Plan (0.2f, delegate {
				Cinematics.Play ();
				MyGameGolbal.playerViewJs.game_shadow_sp.DOFade (0, 5);

				MyGameGolbal.globalTimeline.Plan (4f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]监测到基地入侵者！[-]",4f);
				});
				MyGameGolbal.globalTimeline.Plan (7.5f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("我来找人，并非入侵",4f);
				});

				MyGameGolbal.globalTimeline.Plan (11f, delegate {
					MyGameGolbal.vGameingUIRoot.showStroyTxt ("[87C3FF]军方执法程序启动，即刻清除入侵者！[-]",5f);
				});
				MyGameGolbal.globalTimeline.Plan (15f, delegate {
					enableBossAI ();
					MyGameGolbal.isGuide = -1;
					MyGameGolbal.vGameingUIRoot.checkGuideShowUI ();
					MyGameGolbal.vGameingUIRoot.showBossHpBar ();
				});
			});

		}
	}

	/// <summary>
	/// Starts only the first boss's behavior and sets isWinChapter to false, marking the end of the
	/// intro; bossId 3 enables its second boss separately.
	/// </summary>
	void enableBossAI(){
		boss.ai.enabled = true;
		boss.ai.EnableBehavior ();

		MyGameGolbal.isWinChapter = false;
	}

	/// <summary>
	/// Fires only for objects tagged player_tag and only while the game is not over. Disabling the
	/// collider makes the fight start once, until reset re-enables it.
	/// </summary>
	void OnTriggerEnter2D (Collider2D trig){
		if (trig.gameObject.tag == "player_tag" && !MyGameGolbal.isGameOver) {
			GetComponent<PolygonCollider2D> ().enabled = false;
			startBossBattle ();	
		}
	}
}
