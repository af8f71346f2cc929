/*
 * On the player's first entry, starts backRoad's startFlyDistroy and shows open_obj if set. reset
 * clears the latch and hides open_obj so the trigger works again.
 */
using UnityEngine;

public class fly_1_back : MonoBehaviour {
    public M_bigPit_floor_fly_1 backRoad;
    public GameObject open_obj;
    private bool isStartEvent;
    public void reset() {
        isStartEvent = false;
        if (open_obj != null)
        {
            open_obj.SetActive(false);
        }       
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        if ((trig.gameObject.tag == "player_tag") && !isStartEvent)
        {
            backRoad.startFlyDistroy();
            if (open_obj != null)
            {
                open_obj.SetActive(true);
            }
            isStartEvent = true;
        }
    }
}
