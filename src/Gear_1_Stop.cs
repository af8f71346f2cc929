/*
 * Resets the linked Gear_1_Group when a player_tag collider enters this trigger.
 */
using UnityEngine;

public class Gear_1_Stop : MonoBehaviour
{
    //关联脚本
    public Gear_1_Group gear1GroupJs;

    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            gear1GroupJs.reset();
        }
    }
}
