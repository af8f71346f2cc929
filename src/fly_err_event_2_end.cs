/*
 * Ends the enclosing fly_err_event_2 each time the player enters this trigger.
 */
using UnityEngine;

public class fly_err_event_2_end : MonoBehaviour {
    void endEvent()
    {
        GetComponentInParent<fly_err_event_2>().endEvent();
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            endEvent();
        }
    }
}
