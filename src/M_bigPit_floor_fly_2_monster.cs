/*
 * A pit floor segment that rises into place when the player enters and spawns monsters on it,
 * either one boss per spawn point or random regular monsters. Their behaviour trees are switched
 * on after the floors settle. The trigger also sends the previous segment away. On the last wave,
 * Update starts the next M_bigPit_floor_fly_1 segment once the boss is dead. The floors share one
 * fixed offset of 10 units below their start positions.
 */
using UnityEngine;
using DG.Tweening;
using Chronos;
using BehaviorDesigner.Runtime;

public class M_bigPit_floor_fly_2_monster : MonoBehaviour {

	public GameObject[] spawnPointArr;
	public Monster_All_Pb_For_BigPit[] monsterRndArr;
	public int monster_type = 1;
	public int monster_level;
	public GameObject[] floorArr;
	public GameObject nextStepFloor,lastStepFloor;
	public bool isHasFire;
	[HideInInspector]
	public Vector3[] startPosArr;

	private GameObject[] monsterArr;
	public bool isLastWave;
	public GameObject bossPb;
	private V_Monster boss;
	public string boss_key;
	public int bossExp;
	public string boss_drop = "null";
	public GameObject ob;
	/// <summary>
	/// Gap in seconds between successive floors starting to move.
	/// </summary>
	public float flySpeed = 0.2f;

	void Start () {
		startPosArr = new Vector3[floorArr.Length];
		for(int i = 0;i < floorArr.Length;i ++){
			startPosArr[i] = floorArr[i].transform.position;
		}
		reset();
	}

	public void reset(){
		if(startPosArr.Length > 0){
			for(int i = 0;i < floorArr.Length;i ++){
				floorArr[i].transform.DOKill(false);
				// Every floor is hidden 10 units below its recorded position. startFly moves them
				// from wherever they are, so reset or a fly-back must have placed them here first.
				floorArr[i].transform.position = startPosArr[i] + new Vector3(0,-10,0);
				floorArr[i].SetActive(false);
			}
		}

		if(GetComponentInChildren<fireStone>() != null){
			GetComponentInChildren<fireStone>().endFire();
		}

		if(GetComponent<PolygonCollider2D>() != null){
			GetComponent<PolygonCollider2D>().enabled = true;
		}

		closeLastSet();

		if(ob != null){
			ob.SetActive(false);
		}
	}

	public void clearMonster(){
		if(monsterArr != null && monsterArr.Length > 0){
			for(int i = 0;i < monsterArr.Length;i ++){
				if(monsterArr[i] != null && !monsterArr[i].GetComponent<V_Monster>().isDead){
					// Only monsters that are still alive are removed, through destroyMy. The array
					// is then dropped either way.
					monsterArr[i].GetComponent<V_Monster>().destroyMy();
				}
			}
		}
		monsterArr = null;
	}

	void Update(){
		// checkAllMonsterIsDead clears boss when it first returns true, so the next floor is
		// started only once.
		if(isLastWave){
			if(checkAllMonsterIsDead()){
				if(ob != null){
					ob.SetActive(false);
				}
				if(nextStepFloor != null){
					nextStepFloor.GetComponent<M_bigPit_floor_fly_1>().startFly();
				}
			}
		}
	}

	public bool checkAllMonsterIsDead(){
		// Only the boss is checked. When bossPb is unset, boss stays null and this never returns
		// true.
		if(boss != null && boss.isDead){
			boss = null;
			return true;
		}
		return false;
	}

	public void startFly(){
		if(isHasFire){
			// The player's collider gets a fixed offset and size, and nothing in this class
			// restores them.
			BoxCollider2D bc2d = MyGameGolbal.playerView.GetComponent<BoxCollider2D>();
			//不解析图 用现有的碰撞盒子
			bc2d.offset = new Vector2(0.03311276f,-0.1295019f);
			bc2d.size = new Vector2(0.1542811f,0.2368113f);
		}

		if(GetComponentInChildren<fireStone>() != null){
			GetComponentInChildren<fireStone>().startFire();
		}
		if(GetComponent<PolygonCollider2D>() != null){
			// Disabling the collider stops repeat triggers until reset turns it back on.
			GetComponent<PolygonCollider2D>().enabled = false;
		}
		for(int i = 0;i < floorArr.Length;i ++){
			GameObject floor = floorArr[i];
			floor.SetActive(true);
			Vector3 pos = startPosArr[i];
			// Floor i starts at 0.01 + flySpeed·i s. At the default 0.2 that is 0.01, 0.21, 0.41
			// s, and so on.
			MyGameGolbal.globalTimeline.Plan(0.01f + flySpeed * i, (() => {
				if(floor != null){
					floor.transform.DOMove(pos,2f).SetEase(Ease.OutQuint);
				}
			}));
		}
		monsterArr = new GameObject[spawnPointArr.Length];
		for(int i = 0;i < spawnPointArr.Length;i ++){
			GameObject one = null;
			V_Monster js = null;
			// With bossPb set, every spawn point gets a boss, and boss ends up referring to the
			// last one spawned.
			if(bossPb != null){
				//boss
				one = UltimatePooling.UltimatePool.spawn(bossPb,spawnPointArr[i].transform);
				js = one.GetComponent<V_Monster>();
				boss = js;
				js.setMonsterObj(9,monster_level,boss_key,boss_drop);
				js.giveExp = bossExp;
			}else{
				//杂兵
				Monster_All_Pb_For_BigPit mkey = monsterRndArr[Random.Range(0,monsterRndArr.Length)];
				one = UltimatePooling.UltimatePool.spawn(Util.getMonsterPbForBigPit(mkey),spawnPointArr[i].transform);
				js = one.GetComponent<V_Monster>();
				js.setMonsterObj(monster_type,monster_level);//普通怪物
			}
			js.GetComponent<Animator>().Play("idle");
			// Each monster is repositioned from its spawn point through Util.getLivePosByFoot.
			one.transform.position = Util.getLivePosByFoot(one,spawnPointArr[i].transform.position);
			monsterArr[i] = one;
		}
		// Trees are enabled after flySpeed·n + 1.5 s, for example 0.2·5 + 1.5 = 2.5 s with five
		// floors. Monsters that died before then are skipped.
		MyGameGolbal.globalTimeline.Plan(flySpeed * floorArr.Length+1.5f,(()=>{
			if(this != null){
				if(monsterArr != null && monsterArr.Length > 0){
					for(int i = 0;i < monsterArr.Length;i ++){
						if(monsterArr[i] != null && !monsterArr[i].GetComponent<V_Monster>().isDead){
							monsterArr[i].GetComponent<BehaviorTree>().enabled = true;
						}
					}
				}
			}
		}));
	}

	public void startFlyBack(){
		for(int i = floorArr.Length-1;i >= 0;i --){
			GameObject floor = floorArr[i];
			Vector3 pos = startPosArr[i] + new Vector3(0,-10,0);
			// Floor 0 leaves first. Each floor is hidden 2.1 s after its 2 s tween starts, just
			// after it arrives.
			MyGameGolbal.globalTimeline.Plan(0.01f + flySpeed * i, (() => {
				if(floor != null){
					floor.transform.DOMove(pos,2f).SetEase(Ease.InQuint);
					MyGameGolbal.globalTimeline.Plan(2.1f,(()=>{
						if(floor != null){
							floor.SetActive(false);
						}
					}));
				}
			}));
		}
		// The fire ends at once, not after the floors leave.
		closeLastSet();
	}

	public void startFlyDistroy(){
		for(int i = floorArr.Length-1;i >= 0;i --){
			GameObject floor = floorArr[i];
			Vector3 pos = startPosArr[i] + new Vector3(0,-10,0);
			// The last floor leaves first, after flySpeed·(n − i) s.
			MyGameGolbal.globalTimeline.Plan(0.01f + flySpeed * (floorArr.Length-i), (() => {
				if(floor != null){
					floor.transform.DOMove(pos,2f).SetEase(Ease.InQuint);
					MyGameGolbal.globalTimeline.Plan(2.1f,(()=>{
						if(floor != null){
							floor.SetActive(false);
						}
					}));
				}
			}));
		}
		closeLastSet();
	}

	private void closeLastSet(){
		if(GetComponentInChildren<fireStone>() != null){
			GetComponentInChildren<fireStone>().endFire();
		}
	}

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			startFly();
			AudioController.Play("event_start");
			if(lastStepFloor != null){
				// Both component types are checked separately, so an object carrying both is sent
				// back by each.
				if(lastStepFloor.GetComponent<M_bigPit_floor_fly_2_monster>()){
					lastStepFloor.GetComponent<M_bigPit_floor_fly_2_monster>().startFlyBack();
				}
				if(lastStepFloor.GetComponent<M_bigPit_floor_fly_1>()){
					lastStepFloor.GetComponent<M_bigPit_floor_fly_1>().startFlyBack();
				}
			}
		}
	}
}
