/*
 * Acts as a trigger: when a player-tagged collider enters while the player is driving, it
 * activates the flying enemy, resets it and starts its flight.
 */
using UnityEngine;

public class EnemyFlyIn : MonoBehaviour {

    public GameObject enemyFly;
    	
    void startEvent()
    {
        if (MyGameGolbal.isDrive)
        {
            enemyFly.SetActive(true);
            enemyFly.GetComponent<EnemyFly>().reset();
            enemyFly.GetComponent<EnemyFly>().startFly();
        }
    }
	
	void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            startEvent();
        }
    }
}
