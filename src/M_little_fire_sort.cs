/*
 * Each frame, matches the sorting order of every child particle renderer to a reference sprite.
 * That is the player's sprite plus 14, the parent monster's sprite plus 14, or this object's own
 * sprite.
 */
using UnityEngine;
using System;
using Chronos;

public class M_little_fire_sort : MonoBehaviour
{
    SpriteRenderer sp;
    ParticleSystemRenderer[] childSpArr;
    public bool isOrderByPlayer;
    public bool isOrderByParentMonster;
    void Start()
    {
        this.sp = this.GetComponent<SpriteRenderer>();
        // Particle renderers are gathered once here, so children added later are never re-sorted.
        this.childSpArr = this.GetComponentsInChildren<ParticleSystemRenderer>();
        this.reset();
    }
    void OnSpawned(UltimatePooling.PoolGroup pool)
    {
        // After a pool respawn, the parent sprite is looked up again 0.04 seconds later on the
        // global timeline; this != null skips a destroyed component.
        MyGameGolbal.globalTimeline.Plan(0.04f, () =>
        {
            if (this != null)
            {
                this.reset();
            }
        });
    }
    void reset()
    {
        if (this.isOrderByParentMonster)
        {
            this.sp = this.transform.parent.GetComponent<SpriteRenderer>();
        }
    }
    void Update()
    {
        foreach (ParticleSystemRenderer eachPar in this.childSpArr)
        {
            if (this.isOrderByPlayer)
            {
                if (eachPar.sortingOrder != (MyGameGolbal.playerViewJs.sp.sortingOrder + 14))
                {
                    eachPar.sortingOrder = MyGameGolbal.playerViewJs.sp.sortingOrder + 14;
                }
            }
            else
            {
                // With no sprite found and no player ordering, the particles keep whatever order
                // they already have.
                if (this.sp != null)
                {
                    if (this.isOrderByParentMonster)
                    {
                        if (eachPar.sortingOrder != (this.sp.sortingOrder + 14))
                        {
                            eachPar.sortingOrder = this.sp.sortingOrder + 14;
                        }
                        // Renderers whose name contains groundDark are then overridden to one
                        // below the monster sprite, so they draw beneath it.
                        if (eachPar.name.IndexOf("groundDark") >= 0)
                        {
                            eachPar.sortingOrder = this.sp.sortingOrder - 1;
                        }
                    }
                    else
                    {
                        if (eachPar.sortingOrder != this.sp.sortingOrder)
                        {
                            eachPar.sortingOrder = this.sp.sortingOrder;
                        }
                    }
                }
            }
        }
    }
}
