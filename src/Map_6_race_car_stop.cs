/*
 * Stops the linked race car spawner, through its reset, when the player enters this trigger.
 */
using UnityEngine;

public class Map_6_race_car_stop : MonoBehaviour
{
	public Map_6_race_car map_6_race_car;

	void OnTriggerEnter2D(Collider2D trig)
	{
		if(trig.gameObject.tag == "player_tag")
		{
			map_6_race_car.reset();
		}
	}
}
