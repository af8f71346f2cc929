/*
 * Switches every PolygonCollider2D, BoxCollider2D and CircleCollider2D on the object on timers.
 * Each setting uses -1 to mean off. openDelayTime holds the colliders closed until it runs out,
 * otherwise they open at once. openSkipTime, once they are open, closes and reopens them every
 * interval. closeDelayTime closes them after its delay. reset copies the settings into working
 * countdowns and runs from Start, OnSpawned and OnEnabled, so each reuse starts the timers again.
 */
using UnityEngine;
using UltimatePooling;
using Chronos;

public class playDelayEnableBox : MonoBehaviour
{

    public float openDelayTime = -1;
    public float closeDelayTime = -1;
    public float openSkipTime = -1;
    /// <summary>
    /// Working countdowns; -1 marks one as finished or unused.
    /// </summary>
    private float openDelayTimeTip = -1;
    private float closeDelayTimeTip = -1;
    private float openSkipTimeTip = -1;

    void Start()
    {
        reset();
    }


    void OnSpawned(PoolGroup pool)
    {
        reset();
    }

    void OnEnabled()
    {
        reset();
    }

    public void reset()
    {
        this.openDelayTimeTip = this.openDelayTime;
        this.closeDelayTimeTip = this.closeDelayTime;
        this.openSkipTimeTip = this.openSkipTime;


        if (this.openDelayTimeTip == -1)
        {
            openBox();
        }
        else
        {
            closeBox();
        }

    }




    void openBox()
    {


        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = true;
        }

        if (GetComponent<BoxCollider2D>() != null)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }

        if (GetComponent<CircleCollider2D>() != null)
        {
            GetComponent<CircleCollider2D>().enabled = true;
        }


    }

    void closeBox()
    {
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }

        if (GetComponent<BoxCollider2D>() != null)
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }

        if (GetComponent<CircleCollider2D>() != null)
        {
            GetComponent<CircleCollider2D>().enabled = false;
        }

    }


    void Update()
    {
        if (this.openDelayTimeTip != -1)
        {
            openDelayTimeTip -= Time.deltaTime;
            if (openDelayTimeTip <= 0)
            {
                openBox();
                this.openDelayTimeTip = -1;
            }
        }
        else if (this.openSkipTimeTip != -1)
        {
            openSkipTimeTip -= Time.deltaTime;
            if (openSkipTimeTip <= 0)
            {
                closeBox();
                openBox();
                this.openSkipTimeTip = this.openSkipTime;
            }
        }


        // Runs from reset at the same time as the open delay. With a close delay of 1 and an open
        // delay of 2, the colliders close (already closed) at 1, open at 2 and stay open. Pulsing
        // can also reopen them after this close.
        if (this.closeDelayTimeTip != -1)
        {
            closeDelayTimeTip -= Time.deltaTime;

            if (closeDelayTimeTip <= 0)
            {
                closeBox();
                this.closeDelayTimeTip = -1;
            }
        }




    }

}
