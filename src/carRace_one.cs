/*
 * Plays a car's pass-by sound once when the player comes within 2 units. carType 1 always plays;
 * types 2 and 3 play on a one-in-two roll, since Random.Range(0, 2) returns 0 or 1.
 */
using UnityEngine;
using UltimatePooling;
public class carRace_one : MonoBehaviour {
    public int carType = 1;
    private bool isAlret = false;
    /// <summary>
    /// Clearing the latch here lets each pooled reuse of the car alert again.
    /// </summary>
    private void OnSpawned(PoolGroup pool)
    {
        isAlret = false;
    }
    // Update is called once per frame
    void Update () {
        if (Util.fromToPlayer(transform.position) <= 2f && !isAlret) {
            isAlret = true;
            if (carType == 1)
            {
                AudioController.Play("event_race_car_fly", MyGameGolbal.playerView.transform);
            }
                else if(carType == 2){
                if (Random.Range(0, 2) < 1) {
                    AudioController.Play("race_car_2");
                }    
            }
                else if (carType == 3)
            {
                if (Random.Range(0, 2) < 1)
                {
                    AudioController.Play("race_car_3");
                }
                
            }
        }        
    }
}
