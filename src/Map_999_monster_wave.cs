/*
 * Runs the recurring monster wave on map 999 against server time. It loads or requests the next
 * wave time and checks it every frame. When the battle window opens, it spawns pooled monsters up
 * to a cap, each claiming a free target point. When the wave is cleared or its time passes, it
 * credits rewards and schedules the next wave. State is persisted through SaveUtil after each
 * change. Only one server-time request can be in flight at once; the isNeting flag enforces this.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab;
using CodeStage.AntiCheat.ObscuredTypes;
using Chronos;
using UltimatePooling;
using DG.Tweening;

public class Map_999_monster_wave : MonoBehaviour {

	/// <summary>
	/// Countdown for flashing pick_box; Update resets it to 5 seconds each time it runs out.
	/// </summary>
	private float pick_tip = 5f;
	/// <summary>
	/// Target points not yet claimed by a live monster. spawnOneMonster removes a point from this
	/// list, and checkDead returns it.
	/// </summary>
	private List<Transform> free_tar_pos_arr = new  List<Transform>();

	private ObscuredInt curMonsterCount = 0;
	private ObscuredInt maxCurMonsterCount = 9;
	private float spawnDelayTimeTipe = 0.1f;

	public GameObject tomb;
	public Transform[] spawn_pos_arr;
	public Transform[] atk_tar_pos_arr;
	private List<V_Monster> spawnMonsterTmpArr = new List<V_Monster>();

	[HideInInspector]
	public bool isInitSucc;


	//下一波尸潮时间
	public DateTime nextWaveTime;
	public DateTime nextWaveTimeServer;


	[HideInInspector]
	public ObscuredInt waveMax = -1;
	[HideInInspector]
	public bool isShowTombIng;
	[HideInInspector]
	public ObscuredInt canGetRewardCount = 0;

	public GameObject pick_box;
	private int netErrReTryIdx;


	private int flyMonsterCount;

	// Use this for initialization
	void Start () {

		init();//原始
		tomb.SetActive(false);

		MyGameGolbal.map_999_monster_wave = this;

	}

	//获取下一次尸潮到来的时间
	private void init(){
		// The saved record is split on '|' into four fields: local wave time, server wave time,
		// waveMax and canGetRewardCount. An empty record asks the server for a fresh schedule
		// instead.
		string nextWaveTimeStr = SaveUtil.getMonsterWaveInfo();
		if(nextWaveTimeStr == string.Empty){
			genNextTimeForServer();
		}else{
			string[] arr = nextWaveTimeStr.Split('|');
			nextWaveTime = ClacUtil.strToTime(arr[0]);
			nextWaveTimeServer = ClacUtil.strToTime(arr[1]);
			waveMax = int.Parse(arr[2]);
			canGetRewardCount = int.Parse(arr[3]);
			isInitSucc = true;
			checkTime();
		}
	}

	/// <summary>
	/// Stores the wave time twice: once on the local clock, used for the per-frame checks, and once
	/// on the server clock, used for verification. Resets the retry counter, saves the state and
	/// schedules a local notification.
	/// </summary>
	void genNextTime(DateTime serverTime,int nextAdd){
		netErrReTryIdx = 0;
		nextWaveTime = DateTime.Now.AddSeconds(nextAdd);
		nextWaveTimeServer = serverTime.AddSeconds(nextAdd);
		waveMax = MyGameGolbal.sysObj.baseCity.monster_wave_count;
		saveCurInfo();
		isInitSucc = true;
		Util.localPush("尸潮前来入侵!", nextWaveTime);
	}
	private void genNextTimeForServer(){
		MyPlayFabUtil.getServerTime(genNextTimeSucc,genNextTimeError);
	}

	void genNextTimeSucc(GetTimeResult request) {
		//---服务器当前时间
		DateTime serverTime = request.Time;
		genNextTime(serverTime,Consts.const_monster_wave_time_long + Consts.const_monster_wave_battle_long);
	}

	/// <summary>
	/// Retries at most 3 times. The counter is reset only when genNextTime succeeds.
	/// </summary>
	void genNextTimeError(PlayFabError error) {
		if(netErrReTryIdx < 3){
			netErrReTryIdx += 1;
			genNextTimeForServer();
		}
	}

	private bool isNeting = false;

	private void battleReset(){
		spawnMonsterTmpArr.Clear();
		free_tar_pos_arr.Clear();
		for(int i = 0; i < atk_tar_pos_arr.Length; i++){
			free_tar_pos_arr.Add(atk_tar_pos_arr[i]);
		}
		spawnDelayTimeTipe = 0.1f;
		curMonsterCount = 0;
		flyMonsterCount = 0;
	}

	/// <summary>
	/// Called every frame, but it only starts a request when none is pending and init has
	/// succeeded. Reaching nextWaveTime takes priority and verifies the wave's end. Otherwise,
	/// reaching the point const_monster_wave_battle_long seconds before it asks to start the
	/// battle.
	/// </summary>
	private void checkTime(){
		if(isNeting){
			return;
		}
		if(!isInitSucc){
			return;
		}
		double skip1 = ClacUtil.twoTimeSkipSecond(DateTime.Now,nextWaveTime);
		if(skip1 >= 0){//到时间可以知道今日有尸潮了
			if(!isNeting){
				isNeting = true;
				MyPlayFabUtil.getServerTime(checkNextTimeSucc,checkNextTimeError);
			}
			return;
		}
		if(!is_battle_ing){
			double skip2 = ClacUtil.twoTimeSkipSecond(DateTime.Now,nextWaveTime.AddSeconds(-Consts.const_monster_wave_battle_long));
			if(skip2 >= 0){//到时间可以知道今日有尸潮了
				if(!isNeting){
					isNeting = true;
					MyPlayFabUtil.getServerTime(checkBattleTimeSucc,checkBattleTimeError);
				}
				return;
			}
		}
	}

	[HideInInspector]
	public bool is_battle_ing;
	private void checkBattleTimeSucc(GetTimeResult request){
		//---服务器当前时间
		DateTime serverTime = request.Time;
		isNeting = false;
		// The battle starts only if server time has also reached the start of the battle window.
		int skip2 = DateTime.Compare(serverTime,nextWaveTimeServer.AddSeconds(-Consts.const_monster_wave_battle_long));
		if(skip2 >= 0){
			is_battle_ing = true;
			battleReset();
			//---计算有多少个
			double wave_skip = ClacUtil.twoTimeSkipSecond(serverTime,nextWaveTimeServer);
			// The spawn rate is the wave count spread over the battle length. For example, 60
			// monsters over 120 s gives 0.5 per second. With a 40-second gap, the count is
			// ceil(0.5 × 40) = 20, or 20 after Abs if the gap is negative. waveMax is lowered to
			// that value if it is smaller, but never left at 0.
			float spawnAllCount = (float)MyGameGolbal.sysObj.baseCity.monster_wave_count / (float)Consts.const_monster_wave_battle_long;//一秒钟多少个
			int spawnRealCount = Mathf.Abs( Mathf.CeilToInt(spawnAllCount * (int)wave_skip) );
			if(spawnRealCount < waveMax){
				waveMax = spawnRealCount;
				if((int)waveMax == 0){waveMax = 1;}
			}
		}
	}

	private void checkBattleTimeError(PlayFabError error) {
		if(MyGameGolbal.vGameingUIRoot.uiMonsterWaveMain.activeSelf){
			MyGameGolbal.vGameingUIRoot.showErrTxt("尸潮刷新失败,请确保网络通畅",4f);
		}
		isNeting = false;
	}

	private void checkNextTimeSucc(GetTimeResult request){
		//---服务器当前时间
		DateTime serverTime = request.Time;
		int sucessCheck = DateTime.Compare(serverTime,nextWaveTimeServer);
		if(sucessCheck >= 0){
			// If the gap comes back as 2500 s and all_battle is 1000, then floor(2.5) + 1 = 3
			// rewards are added, with the total capped at 10. The next wave comes in 1000 − (3500
			// % 1000) = 500 s.
			int all_battle = Consts.const_monster_wave_time_long + Consts.const_monster_wave_battle_long;
			//---检测可领取次数
			double wave_skip = ClacUtil.twoTimeSkipSecond(serverTime,nextWaveTimeServer);
			float fmfm = (float)wave_skip / all_battle;
			canGetRewardCount += Mathf.Abs( Mathf.FloorToInt(fmfm) ) + 1;
			if((int)canGetRewardCount > 10){
				canGetRewardCount = 10;
			}
			
			//---清掉残留小怪
			if(spawnMonsterTmpArr.Count > 0){
				for(int i = 0; i < spawnMonsterTmpArr.Count; i++){
					Destroy(spawnMonsterTmpArr[i].gameObject);
				}
			}
			is_battle_ing = false;
			battleReset();

			wave_skip += all_battle;
			int realReNextSkip = Convert.ToInt32(all_battle - (wave_skip % all_battle));
			genNextTime(serverTime,realReNextSkip);
		}else{
			if(MyGameGolbal.vGameingUIRoot.uiMonsterWaveMain.activeSelf){
				MyGameGolbal.vGameingUIRoot.showErrTxt("尸潮入侵时间验证错误",4f);
			}
		}
		isNeting = false;
	}
	private void checkNextTimeError(PlayFabError error) {
		if(MyGameGolbal.vGameingUIRoot.uiMonsterWaveMain.activeSelf){
			MyGameGolbal.vGameingUIRoot.showErrTxt("尸潮入侵刷新失败,请确保网络通畅",4f);
		}
		isNeting = false;
	}


	// Update is called once per frame
	void Update () {

		checkShowTomb();
		checkTime();

		// While the battle runs, a spawn is tried every 0.1 s, and deaths are checked every frame.
		if(is_battle_ing){
			spawnDelayTimeTipe -= Time.deltaTime;
			if(spawnDelayTimeTipe <= 0){
				spawnDelayTimeTipe = 0.1f;
				checkCurMonsterCount();
			}
			checkDead();
		}

		//---随机提示
		pick_tip -= Time.deltaTime;
		if(pick_tip <= 0){
			pick_tip = 5f;
			pick_box.SetActive(true);
			// The this != null check keeps the delayed callback from touching pick_box after this
			// component has been destroyed.
			MyGameGolbal.globalTimeline.Plan(0.3f,delegate{ 
				if(this != null){
					pick_box.SetActive(false);
				}
			});
		}
	}

	private void checkCurMonsterCount(){
		// At most 9 monsters are alive at once, and never more than the remaining waveMax.
		if(curMonsterCount < maxCurMonsterCount && curMonsterCount < waveMax){
			spawnOneMonster();
		}
	}

	private void checkDead(){
		// Each death frees its target point, lowers the live and flying counts, and lowers waveMax
		// (not below 0). It also saves the state. The index is decremented after the removal so
		// the element that shifted into slot i is not skipped.
		for(int i = 0; i < spawnMonsterTmpArr.Count; i++){
			if(spawnMonsterTmpArr[i].isDead){

				free_tar_pos_arr.Add(spawnMonsterTmpArr[i].waveTargetFor999);
				curMonsterCount -= 1;
				if(spawnMonsterTmpArr[i].attackType == 2){
					flyMonsterCount -= 1;
				}
				spawnMonsterTmpArr.Remove(spawnMonsterTmpArr[i]);
				waveMax -= 1;
				if(waveMax < 0){waveMax = 0;}
				i--;
				saveCurInfo();
			}
		}

		// When no monsters remain in the wave, the battle ends, one reward is added, and a new
		// schedule is requested from the server. Because is_battle_ing is cleared, this block runs
		// only once per battle.
		if(waveMax == 0){

			is_battle_ing = false;
			canGetRewardCount += 1;
			genNextTimeForServer();
		}
	}

	/// <summary>
	/// No spawn happens when every target point is claimed. When two flyers are alive, a prefab
	/// whose name contains "fly" skips this tick, so a new pick is made 0.1 s later.
	/// </summary>
	private void spawnOneMonster(){
		if(free_tar_pos_arr.Count == 0){return;}
		GameObject monsterPb = null;
		GameObject pb = MyGameGolbal.curVMapService_Main.monsterPbArr[UnityEngine.Random.Range(0,MyGameGolbal.curVMapService_Main.monsterPbArr.Length)];

		if(flyMonsterCount >= 2){
			if(pb.name.IndexOf("fly") >= 0){
				return;
			}
		}

		monsterPb = UltimatePool.spawn(pb);
		V_Monster monsterJs = monsterPb.GetComponent<V_Monster>();
		monsterJs.setMonsterObj(1,-5,"null","null", true,false,false,true);//等级1,id任意

		spawnMonsterTmpArr.Add(monsterJs);

		int idx = UnityEngine.Random.Range(0,spawn_pos_arr.Length);
		Vector3 pos = spawn_pos_arr[idx].position;

		monsterPb.transform.position = pos;
		int randomWave = UnityEngine.Random.Range(0,free_tar_pos_arr.Count);
		Transform targetPos = free_tar_pos_arr[randomWave];
		free_tar_pos_arr.Remove(targetPos);
		monsterJs.waveTargetFor999 = targetPos;


		curMonsterCount += 1;
		if(monsterJs.attackType == 2){
			flyMonsterCount += 1;
		}

	}

	public void saveCurInfo(){
		// waveMax is clamped to 0 before saving, so a negative count is never written.
		if(waveMax < 0){waveMax = 0;}
		SaveUtil.saveMonsterWaveInfo(nextWaveTime,nextWaveTimeServer,waveMax,canGetRewardCount);
	}

	//检查墓碑,一定要确保网络已经连接～不然这玩应没法显示
	public void checkShowTomb(){
		// The tomb is only ever turned on here, never off. It shows while isShowTombIng is set by
		// other code.
		if(isShowTombIng){
			if(!tomb.activeSelf){
				tomb.SetActive(true);
			}
		}
	}

}
