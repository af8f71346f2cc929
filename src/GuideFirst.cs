/*
 * Runs the scripted first-time tutorial on map 1, area 0, and Start only sets it up when the
 * global guide flag is 1. Update moves it through phases: a short delay starts step1's
 * walk-and-talk script, and picking up a weapon hands control to the player. This object's trigger
 * collider then releases the first monsters, and their deaths start the dialogue that leads into
 * movieStart. movieStart and moviePlayEnd play the intro cutscene and finally set the flag to -1.
 * Timing comes from chained Plan calls on the shared global timeline, and the flag sits at 1
 * during scripted stretches and at 2 while the player has control.
 */
using BehaviorDesigner.Runtime;
using Chronos;
using CodeStage.AntiCheat.ObscuredTypes;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 新手引导类
/// </summary>
public class GuideFirst : MonoBehaviour {
	/// <summary>
	/// Switched on only at the end of Start's guide branch; nothing else here touches it.
	/// </summary>
	public GameObject moveSeeCamera;
	/// <summary>
	/// Played once, right after the first wave dies, for the camera shake that comes with the
	/// second wave.
	/// </summary>
	public ProCamera2DCinematics Cinematics;
	/// <summary>
	/// Full-screen black sprite shown for the cutscene; moviePlayEnd fades its alpha to 0 over 3
	/// seconds and then deactivates it.
	/// </summary>
	public GameObject blackMain;
	/// <summary>
	/// UI nodes under UI_GUIDE_FIRST, resolved in Start only when the guide runs; the cutscene
	/// methods need them set.
	/// </summary>
	private GameObject gameName;
	private GameObject show1;
	private GameObject show2;
	private GameObject show3;
	private GameObject show4;

	/// <summary>
	/// Story caption; movieStart rewrites its text on the cutscene schedule and moviePlayEnd
	/// empties it.
	/// </summary>
	private GameObject guideStroyTxtObj;
	private UILabel guideStroyTxt;


	//序幕动画
	private GameObject first_guide_about;
	/// <summary>
	/// Particle objects from the prologue prefab: movieStart switches them on and later stops their
	/// emission, and moviePlayEnd destroys them.
	/// </summary>
	private GameObject lizi1;
	private GameObject lizi2;
	private GameObject lizi2_2;
	private GameObject lizi3;
	private GameObject lizi3_true_1;
	private GameObject lizi3_true_2;
	private GameObject lizi4;
	private GameObject lizi4_true_1;
	/// <summary>
	/// The player's shadow slides here during the post-battle scene and slides back 8.5 seconds
	/// later.
	/// </summary>
	public GameObject camera_move_point;

	//怪物

	public GameObject[] firstMonsterArr;
	/// <summary>
	/// Second wave: each one waits a random 0 to 2 seconds, then plays idle and fades its sprite to
	/// full alpha.
	/// </summary>
	public GameObject[] secondMonsterArr;

	//文字区 要移动的区
	public GameObject txtArea1;

	//引导动画区
	public GameObject guideOb2;

	//吃人物体
	public GameObject eatPeople;

	//工人对象
	public GameObject worker;

	//第二引导箱子区

	public GameObject second_guide;

	//手机摇杆
	GameObject mobileControl;

	//手机射击按钮
	GameObject fireBtn;

	//第一个雾区
	GameObject guideFog;

	//引导区域 触发游戏剧情不继续

	public GameObject move_step_1;
	/// <summary>
	/// step1 walks the player to move_step_2 at 9 s and to move_step_3 at 22 s; both positions also
	/// place sounds there.
	/// </summary>
	public GameObject move_step_2;
	public GameObject move_step_3;

	//新手结束后开启的区域
	public GameObject end_open;

	//是否为引导
	bool isGuideStart = false;

	//启动延迟
	float startDelayTip = 0f;

	//延迟一次
	bool isReadyOnce = true;

	//引导是否已拾取物品
	int isPickUp = 0;

	//是否战斗结束
	private bool isBattleOver = false;

	void Start () {
		// Only map 1, area 0 with the guide flag at 1 runs the tutorial; otherwise isGuideStart
		// stays false, Update returns at once, and none of the fields below are set.
		if((int)MyGameGolbal.isGuide==1 && MyGameGolbal.playerObj.getCurMapId()==1 && MyGameGolbal.playerObj.getCurAreaId()==0){
			isGuideStart = true;

			//序幕动画
			var about_obj = Instantiate((GameObject)Resources.Load("LoadPrefab/Player/@first_guide_about"));
			about_obj.transform.SetParent(MyGameGolbal.playerView.transform);
			about_obj.transform.localPosition = Vector3.zero;
			var tempSour = about_obj.transform;
		
			first_guide_about = tempSour.gameObject;

			lizi1 = tempSour.Find("lizi1").gameObject;
			lizi2 = tempSour.Find("lizi2").gameObject;
			lizi2_2 = tempSour.Find("lizi2_2").gameObject;
			lizi3 = tempSour.Find("lizi3").gameObject;
			// The electron and circuit effects are nested under lizi3 and lizi4, not directly
			// under the prefab root.
			lizi3_true_1 = lizi3.transform.Find("electrons1").gameObject;
			lizi3_true_2 = lizi3.transform.Find("electrons2").gameObject;
			lizi4 = lizi3.transform.Find("lizi4").gameObject;
			lizi4_true_1 = lizi4.transform.Find("circuits").gameObject;




			
			var tempSour1 = MyGameGolbal.ui_root.transform;
			var ui_guide = tempSour1.Find("UI_GUIDE_FIRST"); //求到对象
			gameName = ui_guide.Find("game_name").gameObject;
			show1 = ui_guide.Find("show1").gameObject;
			show2 = ui_guide.Find("show2").gameObject;
			show3 = ui_guide.Find("show3").gameObject;
			show4 = ui_guide.Find("show4").gameObject;

			guideStroyTxtObj = ui_guide.Find("guide_story_txt").gameObject;
			guideStroyTxt = guideStroyTxtObj.GetComponent<UILabel>();
			fireBtn = tempSour1.Find("UI_FIRE_Btn_Mobile").gameObject;
			mobileControl = MyGameGolbal.mobile_ten_control;

			// The first entry of the global fog list is used as this guide's fog; clearGuide hides
			// it again.
			guideFog = MyGameGolbal.mapFlyFogArr[0];


			AudioUitl.loadSoundControl("guide_about");
			AudioController.Play("guide_bg");

			// Clearing slot 0 and the current weapon leaves the player unarmed, and Update watches
			// curWeaponObj turn non-null again to detect the pickup.
			MyGameGolbal.playerObj.weaponListObj.weaponArr[0] = null;
			MyGameGolbal.playerObj.weaponListObj.curWeaponObj = null;
			MyGameGolbal.playerViewJs.updateHandAnimByWeapon("near1",false);
			MyGameGolbal.playerViewJs.updateHandAnimByWeapon("usp1",false);
			MyGameGolbal.playerViewJs.updateHandAnimByWeapon("ak1",false);

			second_guide.SetActive(true);

			// On mobile the joystick comes back after the pickup in Update, and the fire button
			// comes back in OnTriggerEnter2D's 8 s step.
			if(Build_Set.cur_device_type == device_type.MOBILE){
				mobileControl.SetActive(false);  //手机游戏先隐藏控制
				fireBtn.SetActive(false);
			}	

			guideFog.SetActive(true);
			first_guide_about.SetActive(true);
			moveSeeCamera.SetActive(true);
		}
	}

	/// <summary>
	/// 清除游戏场上的一些东西，看电影用的
	/// </summary>
	private void clearGuide(){
		// Hides the tutorial text area, the guide animation and the fog, and resets the player to
		// idle so the cutscene starts from a still pose.
		txtArea1.SetActive(false);
		guideOb2.SetActive(false);

		guideFog.SetActive(false);

		MyGameGolbal.playerViewJs.anim.Play("dir_45_s_idle");
		MyGameGolbal.playerViewJs.handAnim.Play("dir_45_s_idle_near");
	}

	private void movieStart(){
		// Every Plan delay below counts from this call, not from the previous entry. Captions at
		// 8, 13, 18, 24, 30 and 34 s interleave with four panels (shown at 5, 9, 14 and 19 s, each
		// reversed 3 s later) and with emission stops at 15, 24, 30, 39 and 41 s.
		blackMain.SetActive(true);

		gameName.SetActive(true);
		guideStroyTxt.text = "末日希望";
		guideStroyTxtObj.SetActive(true);

		//屏蔽战斗
		MyGameGolbal.is_click_attack_key = false;

		clearGuide();

		//游戏名称隐藏
		MyGameGolbal.globalTimeline.Plan(4f,()=>{
			gameName.SetActive(false);
			guideStroyTxt.text = " ";
		});

		//第一个动画显示
		MyGameGolbal.globalTimeline.Plan(5f,()=>{
			AudioController.PlayMusic("movie_bg",MyGameGolbal.playerView.transform);
			
			lizi1.SetActive(true);
			show1.SetActive(true);
			// The tween is enabled before PlayForward; PlayReverse later fades it out but leaves
			// the object active until moviePlayEnd turns the panels off.
			show1.GetComponent<TweenAlpha>().enabled = true;
			show1.GetComponent<TweenAlpha>().PlayForward();
		});

		//第一个动画逐渐隐藏
		MyGameGolbal.globalTimeline.Plan(8f,()=>{
			show1.GetComponent<TweenAlpha>().PlayReverse();
		});

		//第二个动画 显示
		MyGameGolbal.globalTimeline.Plan(9f,()=>{
			show2.SetActive(true);
			show2.GetComponent<TweenAlpha>().enabled = true;
			show2.GetComponent<TweenAlpha>().PlayForward();
		});

		//第二个动画 隐藏
		MyGameGolbal.globalTimeline.Plan(12f,()=>{
			show2.GetComponent<TweenAlpha>().PlayReverse();
		});

		//第三个动画  显示
		MyGameGolbal.globalTimeline.Plan(14f,()=>{
			show3.SetActive(true);
			show3.GetComponent<TweenAlpha>().enabled = true;
			show3.GetComponent<TweenAlpha>().PlayForward();
		});

		//第三个动画隐藏
		MyGameGolbal.globalTimeline.Plan(17f,()=>{
			show3.GetComponent<TweenAlpha>().PlayReverse();
		});


		//第四个动画  显示
		MyGameGolbal.globalTimeline.Plan(19f,()=>{
			show4.SetActive(true);
			show4.GetComponent<TweenAlpha>().enabled = true;
			show4.GetComponent<TweenAlpha>().PlayForward();
		});

		//第四个动画隐藏
		MyGameGolbal.globalTimeline.Plan(22f,()=>{
			show4.GetComponent<TweenAlpha>().PlayReverse();
		});






		//文字显示
		MyGameGolbal.globalTimeline.Plan(8f,()=>{
			guideStroyTxt.text = "2025年，Z病毒爆发";
		});

		MyGameGolbal.globalTimeline.Plan(13f,()=>{
			lizi2.SetActive(true);
			guideStroyTxt.text = "数天之内,大部分人类被感染";
		});


		MyGameGolbal.globalTimeline.Plan(15f,()=>{
			// Turning emission off stops new particles but lets live ones finish their lifetime,
			// so each effect fades rather than vanishing.
			ParticleSystem ps = lizi1.GetComponent<ParticleSystem>();
			var emission = ps.emission;
			emission.enabled = false;
		});

		MyGameGolbal.globalTimeline.Plan(18f,()=>{
			lizi2_2.SetActive(true);
			guideStroyTxt.text = "街道上只剩下无数的尸体和\"行尸走肉\"";
		});



		MyGameGolbal.globalTimeline.Plan(24f,()=>{
			lizi3.SetActive(true);
			guideStroyTxt.text = "只有少数人逃过劫难，为了所谓的希望，苟且存活";

			ParticleSystem ps = lizi2.GetComponent<ParticleSystem>();
			var emission = ps.emission;
			emission.enabled = false;
		});

		//自述 开始
		MyGameGolbal.globalTimeline.Plan(30f,()=>{
			guideStroyTxt.text = "我是一名工人，也是前海军陆战队员";
			ParticleSystem ps = lizi2_2.GetComponent<ParticleSystem>();
			var emission = ps.emission;
			emission.enabled = false;
		});

		MyGameGolbal.globalTimeline.Plan(34f,()=>{
			lizi4.SetActive(true);
			guideStroyTxt.text = "我正在寻找我的妻儿,我不会放弃希望！";
		});

		MyGameGolbal.globalTimeline.Plan(39f,()=>{
			ParticleSystem ps = lizi3_true_1.GetComponent<ParticleSystem>();
			var emission = ps.emission;
			emission.enabled = false;

			ParticleSystem ps1 = lizi3_true_2.GetComponent<ParticleSystem>();
			var emission1 = ps1.emission;
			emission1.enabled = false;
		});

		MyGameGolbal.globalTimeline.Plan(41f,()=>{
			ParticleSystem ps = lizi4.GetComponent<ParticleSystem>();
			var emission = ps.emission;
			emission.enabled = false;

			ParticleSystem ps1 = lizi4_true_1.GetComponent<ParticleSystem>();
			var emission1 = ps1.emission;
			emission1.enabled = false;
		});


		//结束动画
		MyGameGolbal.globalTimeline.Plan(43f,()=>{
			// At 43 s, two seconds after the last emission stop, control passes to moviePlayEnd.
			moviePlayEnd();
		});

		// Closes the kill-guide-monster analytics stage and opens the prologue stage; these names
		// have to match the strings used elsewhere in this class.
		Aries_GameDataStatisticalAnalysis._Instince.FinishArea("新手引导-杀引导怪");
		Aries_GameDataStatisticalAnalysis._Instince.StartArea("新手引导-播放序幕动画");
	}

	private void moviePlayEnd(){
		
		guideStroyTxt.text = string.Empty;
		
		show1.SetActive(false);
		show2.SetActive(false);
		show3.SetActive(false);
		show4.SetActive(false);

		// Rounds 80% of max HP up: maxHp 101 gives 80.8, which is stored as 81.
		MyGameGolbal.playerObj.curHp = Mathf.CeilToInt(MyGameGolbal.playerObj.maxHp * 0.8f);

		MyGameGolbal.playerObj.changePower(-100);
		MyGameGolbal.vGameingUIRoot.updateBar(0,0,false);


		// The 5 s fade-out lines up with the first Plan below, so the game track starts as the
		// movie music goes silent.
		AudioController.Stop("movie_bg",5f);

		MyGameGolbal.vGameingUIRoot.hideWayArrow();

		// Nested delays add up: sounds swap at 5 s, the black fade runs from 7 s to 10 s, and
		// cleanup happens at 10 s. The caption follows at 10.5 s, the map name at 13.5 s and the
		// arrow pulse at 17.5 s.
		MyGameGolbal.globalTimeline.Plan(5f,()=>{
			AudioUitl.unloadSoundControl("guide_about");
			AudioUitl.loadSoundControl("game_bg_1");
			AudioController.PlayMusic("game_bg_1");
			MyGameGolbal.globalTimeline.Plan(2f,()=>{
				blackMain.GetComponent<SpriteRenderer>().DOFade(0f,3f).SetEase(Ease.Linear);

				MyGameGolbal.globalTimeline.Plan(3f,()=>{
					blackMain.SetActive(false);
					// With the flag at -1, Start's branch, which needs 1, no longer runs.
					MyGameGolbal.isGuide = -1;
					MyGameGolbal.vGameingUIRoot.checkGuideShowUI();

					GameObject.Destroy(lizi1);
					GameObject.Destroy(lizi2);
					GameObject.Destroy(lizi3);
					GameObject.Destroy(lizi4);
					GameObject.Destroy(lizi2_2);
					GameObject.Destroy(lizi3_true_1);
					GameObject.Destroy(lizi3_true_2);
					GameObject.Destroy(lizi4_true_1);

					//删除吃人的游戏物体 防止track树和舞台以及场景模式能攻击到
					GameObject.Destroy(eatPeople);

					end_open.SetActive(true);

					MyGameGolbal.vGameingUIRoot.showWayArrow();  //显示方向标志
					
					//显示键位操作方式
					if(Build_Set.cur_device_type == device_type.MOBILE){
						mobileControl.SetActive(true);
						fireBtn.SetActive(true);
					}

					MyGameGolbal.globalTimeline.Plan(0.5f,()=>{
						MyGameGolbal.vGameingUIRoot.showStroyTxt("我要尽快离开这里！",3f);
						MyGameGolbal.globalTimeline.Plan(3f,()=>{
							MyGameGolbal.vGameingUIRoot.showMapNameTxt(1); //显示地图名称
							MyGameGolbal.globalTimeline.Plan(4f,()=>{
								MyGameGolbal.vGameingUIRoot.way_arrow_img.GetComponent<TweenScale>().enabled = true;
							});
						});
					});


						// Closes the prologue analytics stage and opens the end stage once the
						// fade and cleanup are done.
						Aries_GameDataStatisticalAnalysis._Instince.FinishArea("新手引导-播放序幕动画");
						Aries_GameDataStatisticalAnalysis._Instince.StartArea("新手引导-引导结束");
				});
			});
		});	
	}


	void Update () {
		if(!isGuideStart){
			return;
		}

		// Runs on the first guided frame only. It sets scale X to -2 almost at once to force the
		// facing, plays the opening pose, and switches the first monsters to idle 3 s later.
		if(isGuideStart && isReadyOnce){
			//先强行调整朝向
			MyGameGolbal.playerView.transform.DOScaleX(-2,0.001f);
			MyGameGolbal.playerViewJs.anim.Play("wutou");

			MyGameGolbal.globalTimeline.Plan(3f,()=>{
				for(int i = 0 ; i < firstMonsterArr.Length;i++){
				firstMonsterArr[i].GetComponent<V_Monster>().anim.Play("idle");
				}
			});

			isReadyOnce = false;
			
			Aries_GameDataStatisticalAnalysis._Instince.StartArea("新手引导-启动");
		}

		//***delay tip
		if(startDelayTip!=-1){
			startDelayTip += Time.deltaTime;
			if(startDelayTip>=0.3f){
				startDelayTip = -1;
			//播放 要去拾取武器的提示 按下wasd
			step1();
			}
		}
		
		//碰撞到武器交互开启WSAD方向键用
		if(MyGameGolbal.playerObj.weaponListObj.curWeaponObj!=null && isPickUp == 1){
			isPickUp = 2;
			MyGameGolbal.playerView.GetComponent<V_PlayerInput>().playerDir = 5;  //朝向
			MyGameGolbal.playerView.GetComponent<V_PlayerInput>().curMoveDir = 4;  //朝向

			//告诉玩家按键
			if(Build_Set.cur_device_type == device_type.PC){
				MyGameGolbal.vGameingUIRoot.showAlertTxt("按下[02D014]WASD键[-]控制角色移动",5f);
			}
			else if(Build_Set.cur_device_type == device_type.MOBILE){
				MyGameGolbal.vGameingUIRoot.showAlertTxt("使用屏幕左下方的[02D014]摇杆[-]移动",5f);

				if(Build_Set.cur_device_type == device_type.MOBILE){
					mobileControl.SetActive(true);
				}
			}

			MyGameGolbal.vGameingUIRoot.showStroyTxt(string.Empty,1f);//剧情模式关闭

			// Flag 2 gives control to the player; the battle check below only runs while it holds
			// this value.
			MyGameGolbal.isGuide = 2;

			//停止对话
			MyGameGolbal.playerViewJs.anim.Play("dir_45_s_idle");
			MyGameGolbal.playerViewJs.handAnim.Play("dir_45_s_idle_near");

			
			Aries_GameDataStatisticalAnalysis._Instince.FinishArea("新手引导-启动");
			Aries_GameDataStatisticalAnalysis._Instince.StartArea("新手引导-可操作捡取棍棒");
		}

		//引导状态战斗结束判定
		if(MyGameGolbal.isGuide==2 && !isBattleOver && checkMonsterAllDead()){
			isBattleOver = true;

			if(Build_Set.cur_device_type == device_type.MOBILE){

				mobileControl.SetActive(false);  //手机游戏先隐藏控制
				fireBtn.SetActive(false);
			}

			AudioController.Stop("playerMove1");

			// The flag goes back to 1 while the scripted scene plays.
			MyGameGolbal.isGuide = 1;
			MyGameGolbal.vGameingUIRoot.showAlertTxt(string.Empty,1f);

			MyGameGolbal.vGameingUIRoot.showStroyTxt("鲍..鲍勃...对不起..",3f);
			MyGameGolbal.globalTimeline.Plan(3f,()=>{
				MyGameGolbal.vGameingUIRoot.showStroyTxt("这一切究竟发生了什么！",3f);
				// Times below add to the 6 s of the two outer Plans: idle poses and the shadow
				// move start now, the angry pose comes at 11.5 s, a line at 12.5 s, the shadow
				// returns at 14.5 s, and movieStart runs 16.01 s after the last guide monster
				// died.
				MyGameGolbal.globalTimeline.Plan(3f,()=>{
					MyGameGolbal.globalTimeline.Plan(5.5f,()=>{
						//角色回过神来
						MyGameGolbal.globalTimeline.Plan(1f,()=>{
							MyGameGolbal.vGameingUIRoot.showStroyTxt("我..我的天啊！！",3f);
						});
						MyGameGolbal.playerViewJs.anim.Play("angry");
						MyGameGolbal.playerViewJs.handAnim.Play("null_state");

						AudioController.Play("guide_end",MyGameGolbal.playerView.transform);

						MyGameGolbal.globalTimeline.Plan(4.51f,()=>{
							// StopAll clears every sound, shrieks included, before the cutscene
							// starts its own music.
							AudioController.StopAll();
							movieStart();
						});
					});

					MyGameGolbal.playerViewJs.anim.Play("dir_45_s_idle");
					MyGameGolbal.playerViewJs.handAnim.Play("dir_45_s_idle_near");


					//移动主角的影子
					MyGameGolbal.playerViewJs.game_shadow.transform.DOMove(camera_move_point.transform.position,4f).SetEase(Ease.Linear);

					MyGameGolbal.globalTimeline.Plan(8.5f,()=>{
						//移动回来主角的影子
						MyGameGolbal.playerViewJs.game_shadow.transform.DOMove(MyGameGolbal.playerView.transform.position,1f).SetEase(Ease.OutQuad);
					});
					

					//镜头抖动
					Cinematics.Play();

					//叫唤声
					AudioController.Play("walk_call_ren");

					// Shrieks follow at 1, 2, 4, 5 and 7 s after the first, and guide_bg fades out
					// over 4 s from the 2 s mark.
					MyGameGolbal.globalTimeline.Plan(1f,()=>{
						AudioController.Play("walk_call_ren");
						MyGameGolbal.globalTimeline.Plan(1f,()=>{
							AudioController.Stop("guide_bg",4f);
							AudioController.Play("walk_call_ren");
							MyGameGolbal.globalTimeline.Plan(2f,()=>{
								AudioController.Play("walk_call_ren");
								MyGameGolbal.globalTimeline.Plan(1f,()=>{
									AudioController.Play("walk_call_ren");
									MyGameGolbal.globalTimeline.Plan(2f,()=>{
										AudioController.Play("walk_call_ren");
									});
								});
							});
						});
					});

					//随机二波僵尸出现
					float[] moveTimeArr = new float[secondMonsterArr.Length];
					for(int i = 0 ; i < secondMonsterArr.Length;i++){
						float rdmTime = Random.Range(0f,2f);
						moveTimeArr[i] = rdmTime;
					}
					//开始移动
					for (int i = 0 ; i < secondMonsterArr.Length;i++){
						// sp and anim are declared inside the loop, so each lambda captures its
						// own monster's pair and its own delay.
						SpriteRenderer sp = secondMonsterArr[i].GetComponent<SpriteRenderer>();
						var anim = secondMonsterArr[i].GetComponent<Animator>();
						MyGameGolbal.globalTimeline.Plan(moveTimeArr[i],()=>{
							anim.Play("idle");
							sp.DOFade(1f,2.3f);
						});
					}

				});
			});
		}
			
	}


	/// <summary>
	/// Each Plan counts from this call. The player walks to move_step_1 over the first 5 s, then to
	/// move_step_2 from 9 to 12.5 s, and from 22 s to move_step_3 over 2.6 s, with player_walk
	/// playing during each walk.
	/// </summary>
	private void step1(){
		//播放工人自述 流程
		AudioController.Play("player_walk");

		MyGameGolbal.playerView.transform.DOMove(move_step_1.transform.position,5f).SetEase(Ease.Linear);

		


		MyGameGolbal.globalTimeline.Plan(1f,()=>{
			MyGameGolbal.vGameingUIRoot.showStroyTxt("我的头好痛，今天发生了什么?",4f);
		});

		MyGameGolbal.globalTimeline.Plan(4.8f,()=>{
			AudioController.Stop("player_walk");
		});

		


		MyGameGolbal.globalTimeline.Plan(5f,()=>{
			MyGameGolbal.vGameingUIRoot.showStroyTxt("人都去哪了？工厂怎么突然变得这样破败不堪！",4f);
			MyGameGolbal.playerViewJs.anim.Play("guide_idle");
		});
		

		MyGameGolbal.globalTimeline.Plan(9f,()=>{
			MyGameGolbal.vGameingUIRoot.showStroyTxt("我得赶快回家，安娜一定还在等我下班。",3f);

			MyGameGolbal.playerView.transform.DOMove(move_step_2.transform.position,3.5f).SetEase(Ease.Linear);

			MyGameGolbal.playerViewJs.anim.Play("walk");

			AudioController.Play("player_walk");
		});


		MyGameGolbal.globalTimeline.Plan(12.5f,()=>{
			AudioController.Stop("player_walk");
			AudioController.Play("around_fire_1",move_step_2.transform.position);
			MyGameGolbal.playerViewJs.anim.Play("guide_idle");
			MyGameGolbal.vGameingUIRoot.showStroyTxt("啊！该死！谁把我的车破坏成这样！",3f);
		});

		MyGameGolbal.globalTimeline.Plan(15f,()=>{
			MyGameGolbal.vGameingUIRoot.showStroyTxt("它看起来完全坏掉了！",3f);
		});


		//播放叫唤声
		MyGameGolbal.globalTimeline.Plan(16f,()=>{
			// The first shriek is placed at move_step_3, the spot the player is later walked to.
			AudioController.Play("walk_call_ren",move_step_3.transform.position);
		});

		MyGameGolbal.globalTimeline.Plan(18f,()=>{
			AudioController.Play("walk_call_ren");
		});

		MyGameGolbal.globalTimeline.Plan(19f,()=>{
			AudioController.Play("walk_call_ren");
			MyGameGolbal.vGameingUIRoot.showStroyTxt("那是什么声音!？我需要去检查一下!",3f);
		});


		MyGameGolbal.globalTimeline.Plan(22f,()=>{
			AudioController.Play("walk_call_ren");
			AudioController.Play("player_walk");
			MyGameGolbal.vGameingUIRoot.showStroyTxt("这里有根木棒，我最好捡起来防身!",3f);

			//移动
			MyGameGolbal.playerView.transform.DOMove(move_step_3.transform.position,2.6f).SetEase(Ease.Linear);
			MyGameGolbal.playerViewJs.anim.Play("walk");

			// Opens the pickup window, so from now on Update reacts when a weapon is equipped.
			isPickUp = 1;
		});

		MyGameGolbal.globalTimeline.Plan(24.6f,()=>{
			AudioController.Play("walk_call_ren");
			AudioController.Stop("player_walk");
		});
	}

	//是否引导怪物全部被杀
	private bool checkMonsterAllDead(){
		// Counts entries that are null or dead and nulls the dead ones, returning true when the
		// count equals the array length. An empty array counts as all dead, and with 3 monsters of
		// which 2 are dead it returns false.
		int deadNum = 0;
		for(int i = 0 ; i < firstMonsterArr.Length;i++){
			//怪物为空或者 怪物死亡，设置怪物为null
			if(firstMonsterArr[i]==null || firstMonsterArr[i].GetComponent<V_Monster>().isDead){
				firstMonsterArr[i] = null;
				deadNum += 1;
			}
		}
		if(firstMonsterArr.Length == deadNum){
			return true;
		}
		return false;
	}


	/// <summary>
	/// Fires when the player enters this object's trigger. Without a weapon it only shows an alert
	/// and the trigger stays live. With one, the collider is disabled so the scene runs once, and
	/// the flag stays at 1 for 7 s.
	/// </summary>
	void OnTriggerEnter2D(Collider2D trig) {
		if(trig.gameObject.tag == "player_tag"){  //工人对象
			if(MyGameGolbal.playerObj.weaponListObj.curWeaponObj!=null){  //当角色装备武器后开启引导
				this.GetComponent<PolygonCollider2D>().enabled = false;//去掉碰撞 防止二次开始

				MyGameGolbal.isGuide = 1;

				AudioController.Stop("playerMove1");
				
				MyGameGolbal.playerViewJs.anim.Play("dir_down_idle");
				MyGameGolbal.playerViewJs.handAnim.Play("dir_down_idle_near");
				MyGameGolbal.vGameingUIRoot.showAlertTxt(string.Empty,1f);

				//画布剧情
				MyGameGolbal.vGameingUIRoot.showStroyTxt("啊!鲍……鲍勃……你……你们这是怎么了？",4f);
				//怪物吞噬声
				AudioController.Play("monster_eat");

				MyGameGolbal.globalTimeline.Plan(4f,()=>{
					AudioController.Play("monster_eat");
					MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]快...快跑![-]",3f);
				});

				MyGameGolbal.globalTimeline.Plan(7f,()=>{
					AudioController.Stop("monster_eat");

					eatPeople.SetActive(false);
					
					// At the 7 s mark the eating object is hidden, the worker is moved to a fixed
					// local position, and the flag returns to 2.
					worker.transform.localPosition = new Vector3(-6.66f,-2.475f,0);
					MyGameGolbal.isGuide = 2;

					//引导的僵尸开启
					for(int i = 0 ; i < firstMonsterArr.Length;i++){
						// Skips entries already nulled by checkMonsterAllDead.
						if(firstMonsterArr[i]!=null){
							firstMonsterArr[i].GetComponent<BehaviorTree>().enabled = true;
						}
					}
				});

				// The attack hint comes one second after the monsters' behaviour trees start, and
				// the analytics stage switches to the kill step.
				MyGameGolbal.globalTimeline.Plan(8f,()=>{
					//告诉玩家攻击方法
					if(Build_Set.cur_device_type == device_type.PC){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("点击[02D014]鼠标左键[-]可进行攻击",5f);
					}
					else if(Build_Set.cur_device_type == device_type.MOBILE){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("点击屏幕右侧[02D014]攻击键[-]进行攻击",5f);

						//手机
						if(Build_Set.cur_device_type == device_type.MOBILE){
							fireBtn.SetActive(true);
						}
					}
					AudioController.Stop("walk_call_ren");

					Aries_GameDataStatisticalAnalysis._Instince.FinishArea("新手引导-可操作捡取棍棒");
					Aries_GameDataStatisticalAnalysis._Instince.StartArea("新手引导-杀引导怪");
					
				});
			}
			else{  //没有武器则告诉玩家走路去拾取武器
				MyGameGolbal.vGameingUIRoot.showAlertTxt("请先拾取物品",4f);
			}
		}
	}
}
