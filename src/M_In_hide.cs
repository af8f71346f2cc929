/*
 * Deactivates every object in hideArr when the player enters the trigger; reset turns them all
 * back on.
 */
using UnityEngine;

public class M_In_hide : MonoBehaviour {
	public GameObject[] hideArr;

	//有交互需求，执行回滚
	public void reset(){
		for (int i = 0; i < hideArr.Length; i++) {
			hideArr[i].SetActive(true);
		}
	}

	//隐藏地图组
	private void hideNow(){
		for (int i = 0; i < hideArr.Length; i++) {
			hideArr[i].SetActive(false);
		}
	}

	//进入区域
	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			hideNow();
		}
	}
}
