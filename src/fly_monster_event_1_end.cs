/*
 * Ends the parent fly_monster_event_1 and shows ob each time the player enters this trigger; reset
 * hides ob again.
 */
using UnityEngine;

public class fly_monster_event_1_end : MonoBehaviour {
    public GameObject ob;
    private void endEvent()
    {
        GetComponentInParent<fly_monster_event_1>().endEvent();
    }
    public void reset() {
        ob.SetActive(false);        
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            endEvent();
            ob.SetActive(true);
        }
    }
}
