/*
 * Once the player enters the trigger, cycles through a row of ray objects, switching one group off
 * at a time for stopTime before it comes back. attackType picks the index sequence, closeSkip sets
 * the pace, and isForBack makes the walk bounce between the ends instead of wrapping. stop hides
 * every ray, while reset shows them all and rewinds.
 */
using UnityEngine;

public class Map_15_ray_1 : MonoBehaviour {
	public float closeSkip;
	public float stopTime;
	public GameObject[] rayArr;
	public bool isForBack;
	private bool isForBacking;
	[Range(1,8)]
	public int attackType = 1;
	private float checkTimeTip;
	private bool isEventStart;
	private int curActionIdx;
	private string[] groupType7 = new string[]{"1","2","3","4","5","6","7"};
	private string[] groupType8 = new string[]{"1","2","3","4","5"};
	private string[] curGroupType;


	public void Start() {
		if (attackType == 7) {
			curGroupType = groupType7;
		} else if (attackType == 8) {
			curGroupType = groupType8;
		} else {
			curGroupType = groupType7;
		}
		reset();
	}

	void Update() {
		if ((bool)MyGameGolbal.isGameOver) {
			return;
		}
		if (!isEventStart) {
			return;
		}
		checkTimeTip -= Time.deltaTime;
		if (checkTimeTip <= 0) {
			//关闭当前点
			if (attackType < 7) {
				// Types below 7 read comma-separated, 1-based ray numbers for each step.
				string[] strArr = curGroupType[curActionIdx].Split(","[0]);
				for(int i=0;i< strArr.Length; i++) {
					closeOne( int.Parse(strArr[i])-1 );
				}
			} else {
				closeOne( int.Parse(curGroupType[curActionIdx])-1 );
			}
			//下一个检测点
			checkTimeTip = closeSkip;
			//第一个点
			if (curActionIdx == 0) {
				checkTimeTip = closeSkip * 2;
				if (isForBack) {
					isForBacking = false;
				}
				curActionIdx = 1;
			} else if (curActionIdx == curGroupType.Length - 1) {
				checkTimeTip = closeSkip * 2;
				if (isForBack) {
					isForBacking = true;
					curActionIdx--;
				} else {
					curActionIdx = 0;
				}
			} else {
				if (isForBacking) {
					curActionIdx--;
				} else {
					curActionIdx++;
				}
			}
		}
	}

	void closeOne(int idx) {
		GameObject ray = rayArr[idx];
		ray.SetActive(false);
		//马上唤醒 不会卡住
		MyGameGolbal.playerViewJs.rig.WakeUp ();
		MyGameGolbal.globalTimeline.Plan (stopTime, () => {
			// Skipped if stop or reset ran in between, so a stopped row stays hidden.
			if (this != null && ray != null && isEventStart) {
				ray.SetActive (true);
			}
		});
	}

	void startEvent() {
		isEventStart = true;
	}

	public void stop() {
		isEventStart = false;
		//全部隐藏掉
		if (rayArr != null && rayArr.Length > 0) {
			for(int i=0;i< rayArr.Length ;i++) {
				rayArr[i].SetActive(false);
			}
		}
	}

	public void reset() {
		isEventStart = false;
		//全部出现
		if (rayArr != null && rayArr.Length > 0) {
			for(int i=0;i< rayArr.Length ;i++) {
				rayArr[i].SetActive(true);
			}
		}
		curActionIdx = 0;
		// Set to zero so the first step fires on the first Update after start.
		checkTimeTip = 0;
	}

	void OnTriggerEnter2D(Collider2D trig) {
		if (trig.gameObject.tag == "player_tag") {
			startEvent();
		}
	}

}
