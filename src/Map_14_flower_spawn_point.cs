/*
 * A one-shot trigger: on player contact outside game over, it disables its circle collider and
 * spawns a pooled flower monster at its own position. The flower has its hurt box and AI off and
 * plays its enter animation, and the point then hides itself until reset re-enables both.
 */
using UnityEngine;
using UltimatePooling;

public class Map_14_flower_spawn_point : MonoBehaviour {

	private CircleCollider2D box;

	void Start() {
		box = this.GetComponent<CircleCollider2D>();
	}

	public void reset() {
		box.enabled = true;
		this.gameObject.SetActive(true);
	}

	void startEvent() {
		GameObject pb = Util.getMonsterPb(Monster_All_Pb.flower);
		GameObject now = UltimatePool.spawn(pb);
		V_Monster V_MonsterJs= now.GetComponent<V_Monster>();
		//在这个点生产花
		V_MonsterJs.setMonsterObj(1, 0, "null", "null", false, false, false, false);
		V_MonsterJs.init();
		//伤害设为false
		V_MonsterJs.hurtBox.enabled = false;
		V_MonsterJs.ai.enabled = false;
		V_MonsterJs.anim.Play("enter");
		AudioController.Play("flower_enter");
		//设置位置
		Vector3 nowPos = this.transform.position;
		now.transform.position = nowPos;

		// Hidden here; reset shows it again.
		this.gameObject.SetActive(false);
	}
	
	void OnTriggerEnter2D(Collider2D trig) {
		if (trig.gameObject.tag == "player_tag" && !(bool)MyGameGolbal.isGameOver) {
			box.enabled = false;
			startEvent();
		}
	}
	
}
