/*
 * Activates every object in showArr when the player enters the trigger; reset turns them all off
 * again.
 */
using UnityEngine;

public class M_In_show : MonoBehaviour {
	public GameObject[] showArr;

	//有交互需求，执行回滚
	public void reset(){
		for (int i = 0; i < showArr.Length; i++) {
			showArr[i].SetActive(false);
		}
	}

	//显示地图组
	private void showNow(){
		for (int i = 0; i < showArr.Length; i++) {
			showArr[i].SetActive(true);
		}
	}

	//进入区域
	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			showNow();
		}
	}
}
