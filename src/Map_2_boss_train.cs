/*
 * Launches three trains in turn while the event runs. startEvent arms a 10 s countdown, and after
 * it Update sends one train every 5 s, cycling 1, 2, 3 through idx. Each launch snaps a train to
 * its start marker and tweens it linearly to its end over 8 s, so consecutive trains overlap.
 * reset kills tweens and returns every train to its start. endEvent only stops new launches.
 */
using UnityEngine;
using DG.Tweening;

public class Map_2_boss_train : MonoBehaviour
{
    public GameObject train_1, train_1_start_pos, train_1_end_pos;
    public GameObject train_2, train_2_start_pos, train_2_end_pos;
    public GameObject train_3, train_3_start_pos, train_3_end_pos;

    private bool isStart;

    private int idx = 1;
    private float tip = 10f;

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            tip -= Time.deltaTime;
            if (tip<=0)
            {
                tip = 5f;
                // idx wraps from 4 back to 1 before use, so launches repeat 1, 2, 3.
                if (idx > 3)
                {
                    idx = 1;
                }
                startMoveOneTarin(idx++);
            }
        }
    }

    public void reset()
    {
        train_1.transform.DOKill();
        train_2.transform.DOKill();
        train_3.transform.DOKill();
        train_1.transform.position = train_1_start_pos.transform.position;
        train_2.transform.position = train_2_start_pos.transform.position;
        train_3.transform.position = train_3_start_pos.transform.position;
        isStart = false;
    }
    
    public void startEvent()
    {
        tip = 10f;
        idx = 1;
        isStart = true;
    }

    public void endEvent()
    {
        isStart = false;
    }

    void startMoveOneTarin(int idx)
    {
        // Any index other than 2 or 3 falls through to train 1.
        var curTrain = train_1;
        var start_pos = train_1_start_pos;
        var end_pos = train_1_end_pos;
        if (idx == 2)
        {
            curTrain = train_2;
            start_pos = train_2_start_pos;
            end_pos = train_2_end_pos;
        }
        else if (idx == 3)
        {
            curTrain = train_3;
            start_pos = train_3_start_pos;
            end_pos = train_3_end_pos;
        }

        // Rearms the train's proximity sound for this run.
        curTrain.GetComponent<Map_2_train_sound>().startMove();
        curTrain.transform.position = start_pos.transform.position;
        curTrain.transform.DOMove(end_pos.transform.position, 8f).SetEase(Ease.Linear);
    }
}
