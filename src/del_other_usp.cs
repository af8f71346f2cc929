/*
 * Deactivates otherUsp whenever the player enters this trigger.
 */
using UnityEngine;

public class del_other_usp : MonoBehaviour
{
    public GameObject otherUsp;

    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            otherUsp.SetActive(false);
        }
    }
}
