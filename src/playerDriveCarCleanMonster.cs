/*
 * When the player enters this trigger, every pooled live entry with a monster not yet dead is
 * destroyed.
 */
using UnityEngine;
using UltimatePooling;

public class playerDriveCarCleanMonster : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag=="player_tag"){
			for(int i=0;i<PoolUtil.allLiveList.Count;i++){
				SortLiveUtil curSuliJs=PoolUtil.allLiveList[i];
				if(curSuliJs.vMonster!=null && !curSuliJs.vMonster.isDead){
					curSuliJs.vMonster.destroyMy(false);
					// The index steps back after each destroy, so the same slot is checked again.
					i--;
				}
			}
		}
	}
}
