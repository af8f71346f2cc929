/*
 * Moves the player from curLevel's room to goToLevel's room of the building stored in
 * MyGameGolbal.curGroupBuild when the player touches this trigger. A shared one-second cooldown
 * and a check that no live monster remains in the room gate the switch. After that the building
 * fade is adjusted, the old room is hidden and cleared of dead monsters and dead V_Destroy
 * objects, and the player is placed at the destination's go_to_pos.
 */
using UnityEngine;
using UltimatePooling;
using Chronos;
using DG.Tweening;

public class ChangeRoomLevel : MonoBehaviour {
	public int curLevel;
	public int goToLevel;
	public ChangeRoomLevel()
	{
	}
	/// <summary>
	/// Returns false and shows a 2-second alert as soon as any live monster marked isInRoom is
	/// found. Returns true when there is none, including when the live list is empty.
	/// </summary>
	bool checkClearMonster()
	{
		for (int i = 0; i < PoolUtil.allLiveList.Count; i++) {
			SortLiveUtil sl = PoolUtil.allLiveList [i];
			if(sl.vMonster != null && sl.vMonster.isDead == false && sl.vMonster.isInRoom)
			{
				MyGameGolbal.vGameingUIRoot.showAlertTxt ("先灭掉所有敌人", 2f);
				return false;
			}
		}
		return true;
	}

	void OnTriggerEnter2D(Collider2D trig)
	{
		if (trig.tag == "player_tag") {
			if (MyGameGolbal.curGroupBuild != null) {
				if (Time.time < (float)MyGameGolbal.gb_changeFloorTimeTip) {
					return;	
				}
				// The cooldown is set before the monster check, so a blocked attempt also has to
				// wait one second before the alert can show again.
				MyGameGolbal.gb_changeFloorTimeTip = Time.time + 1;
				if (checkClearMonster () == false) {
					return;
				}

				// Leaving level 1 shows the building at alpha 0.6. Arriving at level 1 fades it to
				// 0 or 0.3, depending on isHideBuild. A move such as 2 to 3 leaves the fade
				// unchanged.
				if (this.curLevel == 1) {
					MyGameGolbal.curGroupBuild.build.SetActive (true);
					for (int i = 0; i < MyGameGolbal.curGroupBuild.buildSpArr.Length; i++) {
						SpriteRenderer item = MyGameGolbal.curGroupBuild.buildSpArr [i];
						item.DOFade (0.6f, 0.3f);
					}
				} else if (this.goToLevel == 1) {
					if (MyGameGolbal.curGroupBuild.isHideBuild) {
						for (int i = 0; i < MyGameGolbal.curGroupBuild.buildSpArr.Length; i++) {
							SpriteRenderer item = MyGameGolbal.curGroupBuild.buildSpArr [i];
							item.DOFade (0f, 0.3f);
						}
					} else {
						for (int i = 0; i < MyGameGolbal.curGroupBuild.buildSpArr.Length; i++) {
							SpriteRenderer item = MyGameGolbal.curGroupBuild.buildSpArr [i];
							item.DOFade (0.3f, 0.3f);
						}
					}
				}
				GameObject curRoom = MyGameGolbal.curGroupBuild.getRoom (this.curLevel);
				GameObject goToRoom = MyGameGolbal.curGroupBuild.getRoom (this.goToLevel);
				Transform go_to_pos = MyGameGolbal.curGroupBuild.getRoomPoint (this.goToLevel);
				MyGameGolbal.curRoomLevelView = goToRoom;
				if (MyGameGolbal.curRoomLevelViewBloodNode != null) {
					GameObject.Destroy (MyGameGolbal.curRoomLevelViewBloodNode.gameObject);
					MyGameGolbal.curRoomLevelViewBloodNode = null;
				}
				MyGameGolbal.curRoomLevelViewBloodNode = Util.getTmpChild (goToRoom.transform);


				curRoom.SetActive (false);
				for (int i = 0; i < PoolUtil.allLiveList.Count; i++) {
					SortLiveUtil sl = PoolUtil.allLiveList [i];
					if(sl.vMonster != null && sl.vMonster.isDead && sl.vMonster.isInRoom)
					{
						sl.vMonster.destroyMy ();
						// Steps back one index so that the loop reads the slot of the destroyed
						// monster again.
						i--;
					}
				}
				V_Destroy[] vd_arr = curRoom.GetComponentsInChildren<V_Destroy> ();
				for (int i = 0; i < vd_arr.Length; i++) {
					if (vd_arr[i].isDead) {
						GameObject.Destroy (vd_arr[i].gameObject);
					}
				}
				MyGameGolbal.playerViewJs.setPlayerPos (go_to_pos.position, 2);

				goToRoom.SetActive (true);




				if (goToRoom.name.IndexOf ("level_1") >= 0) {
					MyGameGolbal.curGroupBuild.buildEnterShine.SetActive (true);
				} else {
					MyGameGolbal.curGroupBuild.buildEnterShine.SetActive (false);
				}
			}
		}
	}
}
