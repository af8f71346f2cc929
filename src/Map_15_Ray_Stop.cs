/*
 * Stops the linked ray sequence when the player enters this trigger.
 */
using UnityEngine;

public class Map_15_Ray_Stop : MonoBehaviour {

	public Map_15_ray_1 map_15_ray_1_js;

	void OnTriggerEnter2D(Collider2D trig) {
		if (trig.gameObject.tag == "player_tag") {
			map_15_ray_1_js.stop();
		}
	}

}
