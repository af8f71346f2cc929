/*
 * Reports the player entering and leaving this box, by GameObject name, to the parent
 * M_bigPit_drop_manager. On exit it passes sort, which becomes the player's sorting order if they
 * fall.
 */
using UnityEngine;

public class M_bigPit_drop_box : MonoBehaviour {

	private bool isInArea = false;
	public int sort;

	void setPlayerBox(){

	}

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			isInArea = true;
			GetComponentInParent<M_bigPit_drop_manager>().InAreaNow(name);
		}
	}

	void OnTriggerExit2D(Collider2D trig){
		// isInArea makes sure an exit is only reported after an entry was recorded.
		if(trig.gameObject.tag == "player_tag" && isInArea){
			isInArea = false;
			GetComponentInParent<M_bigPit_drop_manager>().leaveAreaNow(name,sort);
		}
	}

}
