/*
 * Enables every collider in boxArr when the player enters, unless the game is over. Nothing here
 * disables them again.
 */
using UnityEngine;

public class M_Open_Box : MonoBehaviour {

	public PolygonCollider2D[] boxArr;

	void OnTriggerEnter2D(Collider2D trig){
		if(MyGameGolbal.isGameOver){
			return;
		}
		if(trig.gameObject.tag == "player_tag"){
			for(int i = 0;i < boxArr.Length;i ++){
				boxArr[i].enabled = true;
			}
		}
	}
}
