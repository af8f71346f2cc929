/*
 * Sets up a building's interior when the player walks into this trigger. It records the parent
 * GroupBuildReset as the current building, opens room level 1, fades or hides the building shell
 * and the surrounding buildings, parks outside monsters and culls distant dead cars. LeaveRoom
 * later undoes these steps using the same shared MyGameGolbal state, so the two scripts must
 * change together.
 */
using UnityEngine;
using Chronos;
using DG.Tweening;
using UltimatePooling;

public class EnterRoom : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D trig)
	{
		if (trig.tag == "player_tag") {
			try{
				MyGameGolbal.curGroupBuild = this.GetComponentInParent<GroupBuildReset> ();
				GameObject levelRoom = MyGameGolbal.curGroupBuild.getRoom (1);
				MyGameGolbal.curRoomLevelView = levelRoom;
				MyGameGolbal.curRoomLevelViewBloodNode = Util.getTmpChild (levelRoom.transform);

				MyGameGolbal.playerViewJs.resetPetPos (true);
				MyGameGolbal.curGroupBuild.enterBoxOb.enabled = false;
				if (MyGameGolbal.curGroupBuild.enterBoxOb2 != null) {
					MyGameGolbal.curGroupBuild.enterBoxOb2.enabled = false;
				}
				if (MyGameGolbal.curGroupBuild.enterRoomClose1 != null) {
					MyGameGolbal.curGroupBuild.enterRoomClose1.SetActive (false);
				}
				// Starts the floor-change cooldown, so a ChangeRoomLevel trigger touched within
				// one second of entering is ignored.
				MyGameGolbal.gb_changeFloorTimeTip = Time.time + 1;


				MyGameGolbal.curGroupBuild.buildOb.SetActive (false);


				MyGameGolbal.curGroupBuild.hideAroundBuild ();
				for (int i = 0; i < MyGameGolbal.curGroupBuild.buildSpArr.Length; i++) {
					SpriteRenderer item = MyGameGolbal.curGroupBuild.buildSpArr [i];
					// idx copies i because a for-loop variable is shared by all iterations, and
					// the delayed callback would otherwise see the final count. For example,
					// sprite 3 gets sortingOrder -3.
					int idx = i;
					if (MyGameGolbal.curGroupBuild.isHideBuild) {
						item.DOFade (0f, 0.5f);
					} else {
						item.DOFade (0.3f, 0.5f);
					}
					MyGameGolbal.globalTimeline.Plan (0.5f, () => {
						if(item.sortingLayerName != "front_building_idx")
						{
							item.sortingLayerName = "front_building_idx";
							item.sortingOrder = -idx;
						}
					});
				}
				levelRoom.SetActive (true);

				if (MyGameGolbal.curGroupBuild.buildBackBox != null) {
					MyGameGolbal.curGroupBuild.buildBackBox.enabled = false;
				}

				MyGameGolbal.globalTimeline.Plan (0.5f, () => {
					if (MyGameGolbal.curGroupBuild.buildSortLiveUtil != null) {
						MyGameGolbal.curGroupBuild.buildSortLiveUtil.isInHideByRoomUpLevel = true;
					}
				});

				// The leave collider is enabled only after 0.6 seconds, once the fades and layer
				// changes planned at 0.5 seconds have run.
				MyGameGolbal.globalTimeline.Plan (0.6f, () => {
					MyGameGolbal.curGroupBuild.leaveBoxOb.enabled = true;
				});

				for (int i = 0; i < PoolUtil.allLiveList.Count; i++) {
					SortLiveUtil sl = PoolUtil.allLiveList [i];
					if(sl.vMonster != null)
					{
						if(sl.vMonster.isDead == false && sl.vMonster.isInRoom == false)
						{
							// Each live outside monster keeps its position in savePos and is moved
							// to a fixed lock position with its AI off. LeaveRoom restores both.
							sl.vMonster.savePos = sl.transform.position;
							sl.transform.position = Consts.const_player_inRoom_outerMonster_lock_pos;
							sl.vMonster.ai.enabled = false;
						}else if(sl.gameObject.activeSelf && sl.vMonster.isDead == false &&  sl.vMonster.isInRoom)
						{
							sl.vMonster.isAttacking = false;
							sl.vMonster.isHurting = false;

						}
					}
				}


				for (int i = 0; i < MyGameGolbal.allCarList.Count; i++) {
					V_Destroy vd = MyGameGolbal.allCarList[i];
					if (vd.isDead) {
						if (Util.fromToPlayer (vd.transform.position) >= 5) {
							MyGameGolbal.allCarList.Remove (vd);
							vd.destroyMy ();
							i--;
						}
					}
				}
			}catch(System.Exception e)
			{
				Debug.Log (" xxx =  " + e.ToString ());
			}
		}

	}

}
