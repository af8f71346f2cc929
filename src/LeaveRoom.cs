/*
 * Reverses EnterRoom when the player touches the leave collider. The shell and neighbours are
 * restored, outside monsters return to their saved positions, dead in-room monsters are destroyed
 * and room level 1 is hidden. The current building is cleared only after a short delay.
 */
using UnityEngine;
using UltimatePooling;
using Chronos;
using DG.Tweening;

public class LeaveRoom : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D trig)
	{
		if (trig.tag == "player_tag") {
			GameObject levelRoom = MyGameGolbal.curGroupBuild.getRoom (1);
			MyGameGolbal.curGroupBuild.leaveBoxOb.enabled = false;
			MyGameGolbal.curGroupBuild.buildOb.SetActive (true);
			MyGameGolbal.playerViewJs.resetPetPos (true);
			MyGameGolbal.curGroupBuild.showAroundBuild ();

			if (MyGameGolbal.curGroupBuild.buildBackBox != null) {
				MyGameGolbal.curGroupBuild.buildBackBox.enabled = true;
			}

			if (MyGameGolbal.curGroupBuild.enterRoomClose1 != null) {
				MyGameGolbal.curGroupBuild.enterRoomClose1.SetActive (true);
			}
			for (int i = 0; i < MyGameGolbal.curGroupBuild.buildSpArr.Length; i++) {
				SpriteRenderer item = MyGameGolbal.curGroupBuild.buildSpArr [i];
				item.DOFade (1f, 0.3f);
				// Shell sprites are sorted by name: level_up_idx names go to live_up_idx,
				// front_building_idx names keep their current layer, and all others go back to
				// live_idx.
				if (item.name.IndexOf ("level_up_idx") >= 0) {
					item.sortingLayerName = "live_up_idx";
				} else {
					if (item.name.IndexOf ("front_building_idx") >= 0) {
					} else {
						item.sortingLayerName = "live_idx";
					}
				}
			}
			if (MyGameGolbal.curGroupBuild.buildSortLiveUtil != null) {
				MyGameGolbal.curGroupBuild.buildSortLiveUtil.isInHideByRoomUpLevel = false;
			}
			for (int i = 0; i < PoolUtil.allLiveList.Count; i++) {
				SortLiveUtil sl = PoolUtil.allLiveList [i];
				if(sl.vMonster != null)
				{
					if(sl.vMonster.isDead == false && sl.vMonster.isInRoom == false)
					{
						sl.transform.position = sl.vMonster.savePos;
						sl.vMonster.ai.enabled = true;
					}else if(sl.vMonster.isDead && sl.vMonster.isInRoom)
					{
						sl.vMonster.destroyMy ();
						i--;
					}
				}
			}
			MyGameGolbal.curRoomLevelView = null;
			GameObject.Destroy (MyGameGolbal.curRoomLevelViewBloodNode.gameObject);
			MyGameGolbal.curRoomLevelViewBloodNode = null;
			levelRoom.SetActive (false);
			// The 0.31-second delay lets the 0.3-second fade back to full alpha finish before the
			// entry colliders are re-enabled and curGroupBuild is cleared.
			MyGameGolbal.globalTimeline.Plan (0.31f, () => {
				MyGameGolbal.curGroupBuild.enterBoxOb.enabled = true;
				if (MyGameGolbal.curGroupBuild.enterBoxOb2 != null) {
					MyGameGolbal.curGroupBuild.enterBoxOb2.enabled = true;
				}
				MyGameGolbal.curGroupBuild = null;
			});
		}
	}
}
