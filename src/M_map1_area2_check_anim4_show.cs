/*
 * Switches which of two colliders and which of two side objects is live, based on a persistent
 * one-time flag under the key map1_store_police_talk_1. The player entering this trigger records
 * that flag, and reset applies the layout that matches it.
 */
using UnityEngine;

/// <summary>
/// 地图1区域2的巡逻，4个人一起就行
/// </summary>
public class M_map1_area2_check_anim4_show : MonoBehaviour {

	public PolygonCollider2D box2;
	public PolygonCollider2D box4;
	public GameObject ob_right;
	public GameObject ob_left;

	public void reset() {
		//标记已经说过了
		bool isLifeOnce = Util.getLifeOnceTip("map1_store_police_talk_1", 1, false);
		//说过了
		if (isLifeOnce) {
			// The layout is applied 3 seconds after reset, not at once.
			MyGameGolbal.globalTimeline.Plan (3f, () => {
				box2.enabled = true;
				box4.enabled = false;
				ob_right.SetActive(false);
				ob_left.SetActive(true);
			});
		} else {
			MyGameGolbal.globalTimeline.Plan (3f, () => {
				box2.enabled = false;
				box4.enabled = true;
				ob_right.SetActive(true);
				ob_left.SetActive(false);
			});
		}
	}

	void OnTriggerEnter2D(Collider2D trig) {
		if ((bool)MyGameGolbal.isGameOver) {
			return;
		}
		if (trig.gameObject.tag == "player_tag") {
			Util.getLifeOnceTip("map1_store_police_talk_1", 1, true);
			box4.enabled = true;
			ob_left.SetActive(false);
		}
	}

}
