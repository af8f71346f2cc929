/*
 * Entering this trigger as the player activates the listed monsters, enables their behavior trees
 * one second later and disables the collider so it fires once; checkAllMonsterIsDead polls for
 * clearance.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

public class GameOverCheck : MonoBehaviour {

    /*
     * 通关判断脚本
     * */

    public GameObject[] monsterArr;//与此关卡相关的怪物列表

    /// <summary>
    /// Returns true only once every slot is null; monsters flagged isDead are nulled here, so they
    /// count from the next call on, and a null or empty array gives false.
    /// </summary>
    public bool checkAllMonsterIsDead(){
        if (monsterArr != null && monsterArr.Length>0) {
			int isDeadCount = 0;
			for (int i = 0; i < this.monsterArr.Length; i++) {
				if(this.monsterArr[i] == null){
					isDeadCount++;
				}else{
					if(this.monsterArr[i].GetComponent<V_Monster>().isDead){
						this.monsterArr[i] = null;
					}
				}
			}

			if (isDeadCount == this.monsterArr.Length) {
				return true;
			}
        }
        return false;
    }

	private void startEvent(){
		for (int j = 0; j < this.monsterArr.Length; j++) {
			this.monsterArr [j].SetActive (true);
		}

		MyGameGolbal.globalTimeline.Plan (1f, () => {
			for (int i = 0; i < this.monsterArr.Length; i++) {
				if (this != null && this.monsterArr [i] != null) {
					this.monsterArr [i].GetComponent<BehaviorTree> ().enabled = true;
				}
			}
		});
	}

	void OnTriggerEnter2D(Collider2D trig){
		if (trig.gameObject.tag == "player_tag") {
			this.startEvent ();
			this.GetComponent<BoxCollider2D> ().enabled = false;
		}
	}
}
