/*
 * Stops the linked ice ball event, through its reset, when the player enters this trigger.
 */
using UnityEngine;

public class Map_7_ice_ball_event_end_1 : MonoBehaviour
{
	public Map_7_ice_ball_event_1 map_7_event_1;

	void OnTriggerEnter2D(Collider2D trig)
	{
		if(trig.gameObject.tag == "player_tag")
		{
			map_7_event_1.reset();
		}
	}
}
