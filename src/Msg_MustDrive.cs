/*
 * Acts as a gate trigger: a player entering while driving deactivates it; otherwise an alert says
 * the car must be driven.
 */
using UnityEngine;

public class Msg_MustDrive : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            if (MyGameGolbal.isDrive)
            {
                gameObject.SetActive(false);
            }
            else
            {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("必须驾驶汽车前行", 3f);
            }
        }
    }
}
