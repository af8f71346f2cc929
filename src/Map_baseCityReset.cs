/*
 * When the player enters this trigger and the game is not over, every object in destroyArr is
 * deactivated (not destroyed) and every object in openArr is activated.
 */
using UnityEngine;

public class Map_baseCityReset : MonoBehaviour {
	public GameObject[] destroyArr;
	public GameObject[] openArr;

	public void reset(){
		for (int i = 0; i < this.destroyArr.Length; i++) {
			GameObject obj = this.destroyArr [i];

			obj.SetActive (false);
		}

		for (int j = 0; j < this.openArr.Length; j++) {
			GameObject obj = this.openArr [j];

			obj.SetActive (true);
		}
	}

	void OnTriggerEnter2D(Collider2D trig){
        if (trig.gameObject.tag == "player_tag" && !MyGameGolbal.isGameOver)
        {
            this.reset();
        }
	}
}
