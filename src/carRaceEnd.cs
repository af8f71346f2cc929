/*
 * Ends the parent carRace whenever the player touches this trigger.
 */
using UnityEngine;

public class carRaceEnd : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            GetComponentInParent<carRace>().eventOver();
        }
    }
}
