/*
 * Drives one interactable spot on the map. Awake removes or hides it based on save data and unlock
 * progress. The 2D trigger callbacks mark when the player stands inside and show hints or mobile
 * buttons. Update then turns an E key press or the mobile talk flag into startTalk, which opens
 * the story, car, paper or system UI chosen by talkType and systemName. isInArea links the trigger
 * events to Update, canUse spaces interactions one second apart through reset, and isStoryEnd
 * passes a started story to the icon check that Update runs about once a second.
 */
using UnityEngine;
using UltimatePooling;

public class M_Can_Talk:MonoBehaviour {

	/// <summary>
	/// Set by OnTriggerEnter2D and cleared on exit or when an interaction hands control elsewhere;
	/// Update only reacts to input while it is true.
	/// </summary>
	private bool isInArea;
	public m_can_talk_type talkType;
	/// <summary>
	/// Holds a Time.time value, and starting at 0 lets the first press through at once.
	/// </summary>
	private float canUse=0;//交互冷却时间。
	public int story_id=0;//剧情id

	/// <summary>
	/// Awake, startTalk and the diary pickup all treat both "null" and the empty string as no key.
	/// </summary>
	public string lifeCanShowOnceKey="null";//一次性剧情，若为null则表示多次。

	public System_Name_All systemName;	//系统名
	public GameObject sysTarObj;	//系统目标对象
	public GameObject talk_icon;	//剧情激活后可播剧情标志
	public GameObject working_icon;	//工作标志
	/// <summary>
	/// Counts down in Update from 1 second; reaching 0 refreshes the icons and restarts the count
	/// at 1.
	/// </summary>
	private float checkTipIconTime=1;	//检测积攒了几次可领取
	/// <summary>
	/// Set when startTalk begins a story, so checkShowTipIcon hides the talk icon from then on.
	/// </summary>
	private bool isStoryEnd;


	void Awake(){
		//---------------------------------------------------------
		//先检测是否已有此一次性记录
		//---------------------------------------------------------
		if(lifeCanShowOnceKey!="null" && lifeCanShowOnceKey!=string.Empty){
			// Called here with false as the last argument, while startTalk passes true after the
			// story starts; a false result removes the object.
			bool isTriggerHas=Util.getLifeOnceTip(lifeCanShowOnceKey,1,false);
			if(!isTriggerHas){//没有记录，删除掉
				// Detaching first takes it out of its parent's hierarchy at once, because Destroy
				// only takes effect at the end of the frame and the rest of this Awake still runs.
				this.transform.SetParent(null);
				Destroy(this.gameObject);
			}
		}
		//---------------------------------------------------------
		//系统使用的
		//---------------------------------------------------------
		if(systemName==System_Name_All.science || systemName==System_Name_All.motor || systemName==System_Name_All.quest || systemName==System_Name_All.bi_er || systemName==System_Name_All.survior_quest ){
			// While the system is locked, the system_use variant is hidden (for bi_er the
			// story_talk one instead); once it is open, the system_repair variant is hidden, so
			// the repair spot shows before unlocking and the use spot after.
			if(!SaveUtil.GetOneSysIsOpen(systemName)){
				if(systemName==System_Name_All.bi_er){
					if(talkType==m_can_talk_type.story_talk){
						this.gameObject.SetActive(false);
					}
				}else{
					if(talkType==m_can_talk_type.system_use){
						this.gameObject.SetActive(false);
					}
				}
			}else{
				if(talkType==m_can_talk_type.system_repair){
					this.gameObject.SetActive(false);
				}
			}
		}
		if(systemName==System_Name_All.deep_hole_1000){
			// Removes the block when difficulty progress is past 1 or chapter progress is past 10,
			// the exact opposite of the lock test in OnTriggerEnter2D, so the two stay in step.
			if(MyGameGolbal.playerObj.getCurDifficultProcessId()>1 || MyGameGolbal.playerObj.getChapterProcessId(0)>10){
				transform.Find("block").gameObject.SetActive(false);
			}
		}
		if(systemName==System_Name_All.active_quest){
			// Level 15 is the same threshold OnTriggerEnter2D uses to refuse entry.
			if(MyGameGolbal.playerObj.curLevel>=15){
				transform.Find("block").gameObject.SetActive(false);
			}
		}
		if( 
			talkType==m_can_talk_type.system_use && 
			systemName==System_Name_All.motor )
		{
			// Stores the child first_open_sys in a global; Find gives null if that child is
			// missing.
			MyGameGolbal.motor_repair_shine=transform.Find("first_open_sys");
		}
	}

	void Update () {
		// isInArea and the cooldown both gate input; E is read with GetKey, so holding it repeats
		// the interaction once per second rather than once per press.
		if(!MyGameGolbal.isGameOver && isInArea){
			if(Time.time>canUse){
				if (Input.GetKey(KeyCode.E) || MyGameGolbal.is_click_talk_key) {
					// reset runs even when startTalk returns early, such as the station master
					// refusing while monsters remain, so a held key retries after a second: a
					// press at Time.time 5.2 sets canUse to 6.2.
					startTalk ();
					reset ();
				}
			}
		}
		// Icons refresh about once per second whether or not the player is nearby.
		checkTipIconTime -= Time.deltaTime ;
		if (checkTipIconTime <= 0) {
			checkTipIconTime = 1;
			checkShowTipIcon ();
		}
	}
	//--------------------------------------------------------------------------------
	//有可领取标志
	private void checkShowTipIcon(){
		// Only system_use and story_talk change icons. For system_use, mail shows the talk icon
		// while mail is waiting, and the other listed systems show working_icon instead of
		// talk_icon while their flag is set; any other system name leaves both icons unchanged.
		if (talkType == m_can_talk_type.system_use) {
			if (systemName == System_Name_All.mail) {
				if (SaveUtil.checkHasMail ()) {
					talk_icon.SetActive (true);
				} else {
					talk_icon.SetActive (false);
				}
			}else if(systemName == System_Name_All.npc_maker){
				if (MyGameGolbal.vGameingUIRoot.is_npc_maker_working) {
					working_icon.SetActive (true);
					talk_icon.SetActive (false);
				} else {
					working_icon.SetActive (false);
					talk_icon.SetActive (true);
				}
			}else if(systemName == System_Name_All.science){
				if (MyGameGolbal.vGameingUIRoot.is_science_working) {
					working_icon.SetActive (true);
					talk_icon.SetActive (false);
				} else {
					working_icon.SetActive (false);
					talk_icon.SetActive (true);
				}
			}else if(systemName == System_Name_All.motor){
				if (MyGameGolbal.vGameingUIRoot.is_rush_motor_repair_ing) {
					working_icon.SetActive (true);
					talk_icon.SetActive (false);
				} else {
					working_icon.SetActive (false);
					talk_icon.SetActive (true);
				}
			}else if(systemName == System_Name_All.quest){
				if (MyGameGolbal.Quest_has_new_over_one) {
					working_icon.SetActive (true);
					talk_icon.SetActive (false);
				} else {
					working_icon.SetActive (false);
					talk_icon.SetActive (true);
				}
			}else if(systemName == System_Name_All.survior_quest){
				if (MyGameGolbal.Survior_Quest_has_new_over_one) {
					working_icon.SetActive (true);
					talk_icon.SetActive (false);
				} else {
					working_icon.SetActive (false);
					talk_icon.SetActive (true);
				}
			}else if(systemName == System_Name_All.monster_wave){
				if (MyGameGolbal.map_999_monster_wave!=null && MyGameGolbal.map_999_monster_wave.canGetRewardCount>0) {
					working_icon.SetActive (true);
					talk_icon.SetActive (false);
				} else {
					working_icon.SetActive (false);
					talk_icon.SetActive (true);
				}
			}
		}else if(talkType == m_can_talk_type.story_talk){
			// Story spots may have no icon, hence the null check.
			if (talk_icon != null) {
				if (isStoryEnd) {
					talk_icon.SetActive (false);
				} else {
					talk_icon.SetActive (true);
				}
			}
		}
	}

	//---------------------------------------------------
	//加载地图后，做的各种保险操作
	public void reset(){
		// Blocks interaction for one second from now; Update calls it after every interaction.
		canUse=Time.time+1;
	}

	//---------------------------------------------------
	//开始交互
	private void startTalk(){
		if(talkType==m_can_talk_type.stationMaster){
			// On mobile the talk flag acts as a one-shot press, so each branch clears it to keep
			// the same tap from firing again after the cooldown.
			if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.is_click_talk_key=false;
			}
			// Any pooled live entity whose monster is alive and not in a room blocks driving;
			// isInArea stays true, so the player can try again.
			for (int i = 0; i < PoolUtil.allLiveList.Count; i++)
			{
				SortLiveUtil _one = PoolUtil.allLiveList[i];
				if(_one.vMonster!=null && !_one.vMonster.isDead && !_one.vMonster.isInRoom){
					MyGameGolbal.vGameingUIRoot.showAlertTxt("先消灭掉这些阻碍我上车的怪物！",2);
					return ;
				}
			}
			// Clearing isInArea stops Update from reacting again until the player re-enters the
			// trigger.
			isInArea=false;
			base.GetComponentInParent<playerDriveCar>().driveNow();
		}else if(talkType==m_can_talk_type.msg_paper){
			if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.is_click_talk_key=false;
			}
			//避免startTalk新打开的UI就被关闭了
			MyGameGolbal.vGameingUIRoot.showAlertTxt(string.Empty,0.1f);
			// Stops the walking sound and plays the idle animation before the paper UI opens.
			AudioController.Stop("playerMove1");
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
			isInArea=false;
			base.GetComponentInParent<M_Paper_Msg>().openPaperMsg();
		}else if(talkType==m_can_talk_type.story_talk){
			if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.is_click_talk_key=false;
			}
			// Set before the story_id check, so the icon hides even when no story plays.
			isStoryEnd=true;
			//避免startTalk新打开的UI就被关闭了
			MyGameGolbal.vGameingUIRoot.showAlertTxt(string.Empty,0.1f);
			isInArea=false;
			// A story_id of 0 plays nothing, but the one-time key below is still consumed.
			if(story_id!=0){
				MyGameGolbal.vGameingUIRoot.playStory(story_id,this.gameObject);
				if(talk_icon!=null){
					talk_icon.SetActive(false);
				}
				MyGameGolbal.vGameingUIRoot.hideBtnTalk();
			}
			//一次性剧情，播放后，清除标记
			if(lifeCanShowOnceKey!="null" && lifeCanShowOnceKey!=string.Empty){
				// The same call Awake makes, but with true, made after the story starts.
				Util.getLifeOnceTip(lifeCanShowOnceKey,1,true);
				if(GetComponent<CircleCollider2D>()!=null){
					// Disabling the collider stops further trigger events, so this spot can no
					// longer set isInArea and be talked to again in this scene.
					GetComponent<CircleCollider2D>().enabled=false;
				}
			}
		}else if(talkType==m_can_talk_type.system_repair){
			if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.is_click_talk_key=false;
			}
			AudioController.Stop("playerMove1");
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
			// Hands the system name, its target object and this object to the repair UI.
			MyGameGolbal.vGameingUIRoot.showMakeSys(systemName,sysTarObj,this.gameObject);
		}else if(talkType==m_can_talk_type.system_use){
			if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.is_click_talk_key=false;
			}
			AudioController.Stop("playerMove1");
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
			// System names not listed below open nothing, though the sound and animation above are
			// still changed.
			if(systemName==System_Name_All.science){
				MyGameGolbal.vGameingUIRoot.openScience();
			}else if(systemName==System_Name_All.npc_maker){
				MyGameGolbal.vGameingUIRoot.openNpcMaker();
			}else if(systemName==System_Name_All.shop){
				MyGameGolbal.vGameingUIRoot.openShop();
			}else if(systemName==System_Name_All.trip_shop){
				MyGameGolbal.vGameingUIRoot.openTripShop();
			}else if(systemName==System_Name_All.baseCiryInfo){
				MyGameGolbal.vGameingUIRoot.openMyBaseCityInfo(false);
			}else if(systemName==System_Name_All.rank){		//系统暂时未开启
				// Rank is gated by a global switch; when it is off, only a notice shows.
				if(MyGameGolbal.SYS_IS_OPEN_RANK==false){
					MyGameGolbal.vGameingUIRoot.showAlertTxt("暂未开启",2);
				}else{
					MyGameGolbal.vGameingUIRoot.openRank();
				}
			}else if(systemName==System_Name_All.mail){
				MyGameGolbal.vGameingUIRoot.openMail();
			}else if(systemName==System_Name_All.motor){
				MyGameGolbal.vGameingUIRoot.openChapter(2);
			}else if(systemName==System_Name_All.supply_group_1){
				MyGameGolbal.vGameingUIRoot.openSupply(1);
			}else if(systemName==System_Name_All.supply_group_2){
				MyGameGolbal.vGameingUIRoot.openSupply(2);
			}else if(systemName==System_Name_All.quest){
				MyGameGolbal.vGameingUIRoot.readyOpenQuest();
			}else if(systemName==System_Name_All.survior_quest){
				MyGameGolbal.vGameingUIRoot.openSurviorQuest();
			}else if(systemName==System_Name_All.monster_wave){
				MyGameGolbal.vGameingUIRoot.openMonsterWave();
			}else if(systemName==System_Name_All.stone_level_up){
				MyGameGolbal.vGameingUIRoot.openStoneLevelUp();
			}else if(systemName==System_Name_All.sleep){
				MyGameGolbal.vGameingUIRoot.openTwiceOk(11,0);
			}else if(systemName==System_Name_All.piggy_bag){
				MyGameGolbal.vGameingUIRoot.openTwiceOk(12,0);
			}else if(systemName==System_Name_All.mp3_player){
				MyGameGolbal.vGameingUIRoot.openMp3(null,true);
			}
		}
	}


	//---------------------------------------------------------------------------------------
	//进区域
	void OnTriggerEnter2D(Collider2D trig){
		// Entry is ignored after game over, but OnTriggerExit2D is not gated this way.
		if(MyGameGolbal.isGameOver){
			return;
		}
		if (trig.gameObject.tag == "player_tag") {
			// Set for every talk type, including those below that open their UI at once.
			isInArea=true;
			if(talkType==m_can_talk_type.stationMaster){
				if((int)Build_Set.cur_device_type==(int)device_type.PC){
					// The drive tip count is checked here but not reduced, unlike the talk and
					// story tip counts.
					if(MyGameGolbal.gb_driveCarTipShowTimes>0){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]E键[-]开始驾驶汽车",2);
					}
				}else if(Build_Set.cur_device_type==device_type.MOBILE){
					if(MyGameGolbal.gb_driveCarTipShowTimes>0){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("点击屏幕右边[02D014]汽车按钮[-]开始驾驶",2);
					}
					MyGameGolbal.vGameingUIRoot.showBtnDriveCar();
				}
			}else if(talkType==m_can_talk_type.msg_paper){
				if((int)Build_Set.cur_device_type==(int)device_type.PC){
					if(MyGameGolbal.gb_talkTipShowTimes>0){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]E键[-]查看",2);
						// Each shown tip uses up one count, so the hint stops once
						// gb_talkTipShowTimes reaches 0.
						MyGameGolbal.gb_talkTipShowTimes--;
					}
				}else if(Build_Set.cur_device_type==device_type.MOBILE){
					if(MyGameGolbal.gb_talkTipShowTimes>0){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("点击屏幕右边[02D014]交互按钮[-]查看",2);
						MyGameGolbal.gb_talkTipShowTimes--;
					}
					MyGameGolbal.vGameingUIRoot.showBtnTalk();
				}
			}else if(talkType==m_can_talk_type.story_talk && story_id>0){
				// These three keys start their story without a key press: the talk flag makes
				// Update call startTalk on its next frame past the cooldown, and m997_x1 also
				// opens the diary system.
				if(lifeCanShowOnceKey=="m997_x1" || lifeCanShowOnceKey=="m997_x2" || lifeCanShowOnceKey=="m2_s4"){//必自动触发
					MyGameGolbal.is_click_talk_key=true;
					if(lifeCanShowOnceKey=="m997_x1"){
						SaveUtil.SetOneSysIsOpen(System_Name_All.diary,1);
					}
					return;
				}
				if((int)Build_Set.cur_device_type==(int)device_type.PC){
					if(MyGameGolbal.gb_storyTalkTipShowTimes>0){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]E键[-]对话",2);
						MyGameGolbal.gb_storyTalkTipShowTimes--;
					}
				}else if(Build_Set.cur_device_type==device_type.MOBILE){
					if(MyGameGolbal.gb_storyTalkTipShowTimes>0){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("点击屏幕右边[02D014]交互按钮[-]对话",2);
						MyGameGolbal.gb_storyTalkTipShowTimes--;
					}
					MyGameGolbal.vGameingUIRoot.showBtnTalk();
				}
			}else if(talkType==m_can_talk_type.system_use && systemName==System_Name_All.chapter_select){
				AudioController.Stop("playerMove1");
				MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
				MyGameGolbal.vGameingUIRoot.openChapter(1);
			}else if(talkType==m_can_talk_type.system_use && systemName==System_Name_All.camp_exit){
				AudioController.Stop("playerMove1");
				MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
				MyGameGolbal.vGameingUIRoot.openChoose(3,0);
			}else if(talkType==m_can_talk_type.system_use && systemName==System_Name_All.deep_hole_1000){
				// Mirrors the block test in Awake: on difficulty 1 with chapter progress 10 or
				// less, the player only gets a notice, so progress 10 is refused and 11 passes.
				if(MyGameGolbal.playerObj.getCurDifficultProcessId()==1 && MyGameGolbal.playerObj.getChapterProcessId(0)<=10){
					MyGameGolbal.vGameingUIRoot.showAlertTxt("通过第10章后解锁无尽深渊",3);
					return;
				}
				AudioController.Stop("playerMove1");
				MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
				MyGameGolbal.vGameingUIRoot.openDeepHole1000();
			}else if(talkType==m_can_talk_type.system_use && systemName==System_Name_All.active_quest){
				if(MyGameGolbal.playerObj.curLevel<15){
					MyGameGolbal.vGameingUIRoot.showAlertTxt("15级开启特殊任务",2);
					return;
				}
				AudioController.Stop("playerMove1");
				MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
				MyGameGolbal.vGameingUIRoot.openActiveQuest();
			}else if(talkType==m_can_talk_type.system_use && systemName==System_Name_All.end_car_exit){
				AudioController.Stop("playerMove1");
				MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
				MyGameGolbal.vGameingUIRoot.openTwiceOk(9,0);
			}else if(talkType==m_can_talk_type.system_use || talkType==m_can_talk_type.system_repair){
				//显示交互提示
				if((int)Build_Set.cur_device_type==(int)device_type.PC){
					if(MyGameGolbal.gb_talkTipShowTimes>0){
						MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]E键[-]交互",2);
						MyGameGolbal.gb_talkTipShowTimes--;
					}
				}else if(Build_Set.cur_device_type==device_type.MOBILE){
					if(systemName==System_Name_All.mp3_player){
						MyGameGolbal.vGameingUIRoot.showBtnMusic();
					}else{
						MyGameGolbal.vGameingUIRoot.showBtnTalk();
					}
				}
			}else if(talkType==m_can_talk_type.get_diary_book){
				// Picked up on touch: hides itself, records the one-time key, saves the diary
				// under story_id, checks the diary achievement and plays the pickup sound.
				base.gameObject.SetActive(false);
				Util.getLifeOnceTip(lifeCanShowOnceKey,1,true);
				SaveUtil.saveNewDiary(story_id.ToString(),false);
				MyGameGolbal.playerObj.achieveListObj.check_Achieve_get_cd_diary_count(story_id.ToString());
				MyGameGolbal.vGameingUIRoot.showAlertTxt("获得一本日记，可在日志中查",6);
				AudioController.Play("player_pickUp_item");
            }
		}
	}

	//---------------------------------------------------------------------------------------
	//离区域
	void OnTriggerExit2D(Collider2D trig){
		// Not gated by game over, so leaving always clears the area flag.
		if (trig.gameObject.tag == "player_tag") {
			isInArea=false;

			// Hides all three mobile buttons whatever the type, and clears any pending tap so
			// Update can't pick it up later.
			if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.is_click_talk_key=false;
				MyGameGolbal.vGameingUIRoot.hideBtnDriveCar();
				MyGameGolbal.vGameingUIRoot.hideBtnTalk();
				MyGameGolbal.vGameingUIRoot.hideBtnMusic();
			}
		}
	}
}
