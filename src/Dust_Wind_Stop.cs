/*
 * When the player touches this trigger, it resets the linked dust-wind group, stopping its cycle.
 */
using UnityEngine;

public class Dust_Wind_Stop : MonoBehaviour {
	
	public Dust_Wind_Group dustWindGroupJs;
	
	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag=="player_tag"){
			dustWindGroupJs.reset();
		}
	}
}
