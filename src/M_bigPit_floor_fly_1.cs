/*
 * Flies a set of floor pieces in from 10 units below their placed positions (above if isFlyDown)
 * when the player enters, each piece starting a little after the one before. startFlyBack and
 * startFlyDistroy send the pieces away again, and reset restores the hidden start state. Start
 * positions are recorded once, and every move works from them.
 */
using UnityEngine;
using DG.Tweening;
using Chronos;

public class M_bigPit_floor_fly_1 : MonoBehaviour {

	public GameObject[] floorArr;
	public bool isUseSub;
	public bool isRandomPlaySound;
	[HideInInspector]
	public Vector3[] startPosArr;
	public GameObject[] dropBoxArr;

	public bool isFlyDown = false;
	public GameObject over_open;

	void Start () {
		if(isUseSub){
			// The result includes this object itself, so the array is one shorter and same-named
			// entries are skipped. Inactive children are not returned.
			Transform[] subArr = GetComponentsInChildren<Transform>();
			floorArr = new GameObject[subArr.Length-1];
			int idx = 0;
			for(int i = 0;i < subArr.Length;i ++){
				if(name != subArr[i].name){
					floorArr[idx] = subArr[i].gameObject;
					idx ++;
				}
			}
		}
		// Positions must be recorded before reset, because reset moves every floor to its offset.
		startPosArr = new Vector3[floorArr.Length];
		for(int i = 0;i < floorArr.Length;i ++){
			startPosArr[i] = floorArr[i].transform.position;
		}
		reset();
	}

	public void reset(){
		if(startPosArr.Length > 0){
			for(int i = 0;i < floorArr.Length;i ++){
				// DOKill(false) stops running tweens without jumping them to their end values.
				floorArr[i].transform.DOKill(false);
				resetOneFloorPos(floorArr[i].transform,i);
				floorArr[i].SetActive(false);
			}
		}

		if(GetComponent<PolygonCollider2D>() != null){
			GetComponent<PolygonCollider2D>().enabled = true;
		}
		if(dropBoxArr.Length > 0){
			foreach(GameObject go in dropBoxArr){
				go.SetActive(false);
			}
		}
		if(over_open != null){
			over_open.SetActive(false);
		}
	}

	private void resetOneFloorPos(Transform floor,int idx){
		float fvalue = -10;
		if(isFlyDown){
			fvalue = 10;
		}
		floor.transform.position = startPosArr[idx] + new Vector3(0,fvalue,0);
	}

	public void startFly(){
		if(GetComponent<PolygonCollider2D>() != null){
			// Disabling the collider stops the trigger from starting the fly again until reset
			// turns it back on.
			GetComponent<PolygonCollider2D>().enabled = false;
		}
		for(int i = 0;i < floorArr.Length;i ++){
			GameObject floor = floorArr[i];
			resetOneFloorPos(floor.transform,i);
			// Per-iteration locals give each delayed callback its own floor and target. Capturing
			// i would let every callback see the loop's final value.
			Vector3 pos = startPosArr[i];
			floor.SetActive(true);
			// Floor i starts at 0.01 + 0.14·i s, so five floors start at 0.01, 0.15, 0.29, 0.43
			// and 0.57 s.
			MyGameGolbal.globalTimeline.Plan(0.01f + 0.14f * i, (() => {
				if(this != null && floor != null){
					floor.transform.DOMove(pos,2f).SetEase(Ease.OutQuint);
					if(isRandomPlaySound){
						// Values 91 to 99 pass, so about 9 floors in 100 play the sound.
						if(Random.Range(0,100) > 90){
							AudioController.Play("fly_stone_stop",floor.transform);
						}
					}else{
						AudioController.Play("fly_stone_stop",floor.transform);
					}
				}
			}));
			// Scheduled once per floor, always for the same moment. With five floors that is 0.01
			// + 0.56 + 1.1 = 1.67 s.
			MyGameGolbal.globalTimeline.Plan(0.01f + 0.14f * (floorArr.Length-1) + 1.1f, (() => {
				if(over_open != null){
					over_open.SetActive(true);
				}
			}));
		}
		if(dropBoxArr.Length > 0){
			foreach(GameObject go in dropBoxArr){
				go.SetActive(true);
			}
		}
	}

	public void startFlyBack(){
		float fvalue = -10;
		if(isFlyDown){
			fvalue = 10;
		}
		for(int i = floorArr.Length-1;i >= 0;i --){
			GameObject floor = floorArr[i];
			Vector3 pos = startPosArr[i] + new Vector3(0,fvalue,0);
			// The loop runs backwards, but the delay still grows with the index, so floor 0 leaves
			// first. With three floors they leave at 0.01, 0.21 and 0.41 s, and each is hidden 3 s
			// after its tween starts.
			MyGameGolbal.globalTimeline.Plan(0.01f + 0.2f * i, (() => {
				if(floor != null){
					floor.transform.DOMove(pos,2f).SetEase(Ease.InQuint);
					MyGameGolbal.globalTimeline.Plan(3,(()=>{
						if(floor != null){
							floor.SetActive(false);
						}
					}));
				}
			}));
		}
		if(dropBoxArr.Length > 0){
			// Drop boxes are hidden after 0.01 + 0.34·n s, for example 1.03 s with three floors.
			MyGameGolbal.globalTimeline.Plan(0.01f + 0.34f * floorArr.Length, (() => {
				if(this != null && dropBoxArr != null){
					foreach(GameObject go in dropBoxArr){
						go.SetActive(false);
					}
				}
			}));
		}
	}

	public void startFlyDistroy(){
		float fvalue = -10;
		if(isFlyDown){
			fvalue = 10;
		}
		for(int i = floorArr.Length-1;i >= 0;i --){
			GameObject floor = floorArr[i];
			Vector3 pos = startPosArr[i] + new Vector3(0,fvalue,0);
			// The delay grows as the index falls, so the last floor leaves first. With three
			// floors: floor 2 at 0.21, floor 1 at 0.41, floor 0 at 0.61 s.
			MyGameGolbal.globalTimeline.Plan(0.01f + 0.2f * (floorArr.Length-i), (() => {
				if(floor != null){
					floor.transform.DOMove(pos,2f).SetEase(Ease.InQuint);
					MyGameGolbal.globalTimeline.Plan(3,(()=>{
						if(floor != null){
							floor.SetActive(false);
						}
					}));
				}
			}));
		}
		if(dropBoxArr.Length > 0){
			MyGameGolbal.globalTimeline.Plan(1f, (() => {
				if(this != null && dropBoxArr != null){
					foreach(GameObject go in dropBoxArr){
						go.SetActive(false);
					}
				}
			}));
		}
	}

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			startFly();
		}
	}
}
