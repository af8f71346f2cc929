/*
 * Plays the train sound once, when this object first comes within 2 units of the player; startMove
 * rearms it for the next run.
 */
using UnityEngine;

public class Map_2_train_sound : MonoBehaviour
{
    private bool isPlaySound = false;

    public void startMove()
    {
        isPlaySound = false;
    }

    void Update()
    {
        if (!isPlaySound)
        {
            if (Util.fromToPlayer(transform.position) <= 2f)
            {
                AudioController.Play("boss2_train");
                isPlaySound = true;
            }
        }
    }
}
