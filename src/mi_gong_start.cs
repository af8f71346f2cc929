/*
 * Activates mi_gong_ob_1, mi_gong_ob_2, other and map whenever the player enters this trigger;
 * nothing here deactivates them.
 */
using UnityEngine;
using DG.Tweening;
using UltimatePooling;

public class mi_gong_start : MonoBehaviour {

	public GameObject mi_gong_ob_1;
	public GameObject mi_gong_ob_2;
	public GameObject other;
	public GameObject map;

	void startEvent() {
		mi_gong_ob_1.SetActive(true);
		mi_gong_ob_2.SetActive(true);
		other.SetActive(true);
		map.SetActive(true);
	}

	void OnTriggerEnter2D(Collider2D trig) {
		if (trig.gameObject.tag == "player_tag") {
			startEvent();
		}
	}

}
