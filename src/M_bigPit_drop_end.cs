/*
 * When the player reaches the end of the pit, turns off falling through the parent manager. It
 * also sends the previous monster floor flying back and deactivates every listed drop-check area.
 */
using UnityEngine;

public class M_bigPit_drop_end : MonoBehaviour {

	public GameObject lastStepFloor;
	public GameObject[] lastDropCheckAreaArr;

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			GetComponentInParent<M_bigPit_drop_manager>().disableDrop();
			// The previous floor only flies back if it has the monster-floor component; other
			// floor types are skipped.
			if(lastStepFloor != null && lastStepFloor.GetComponent<M_bigPit_floor_fly_2_monster>()){
				lastStepFloor.GetComponent<M_bigPit_floor_fly_2_monster>().startFlyBack();
			}
			foreach(GameObject go in lastDropCheckAreaArr){
				go.SetActive(false);
			}
		}
	}

}
