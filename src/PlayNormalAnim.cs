/*
 * Drives pooled effect objects such as blood, shells and bodies: plays an animation and returns
 * the object to UltimatePool, optionally after a delay with a one-second sprite fade. animType
 * picks the mode: 1 uses an Animator and SpriteRenderer, 2 a SpriteRenderer only, and 3 neither.
 * It also sets the pool's despawn type to 2 for modes 1 and 2 and to 1 for mode 3. Delayed
 * despawns are scheduled on the global Chronos timeline and floor blood keeps a shared live count
 * that setTime raises and the despawn callback lowers. playAnimEnd either deactivates the object
 * or despawns it; openHitBox and closeHitBox switch its 2D colliders.
 */
using UnityEngine;
using UltimatePooling;
using Chronos;
using System;
using DG.Tweening;





public class PlayNormalAnim : MonoBehaviour
{
    public Normal_Despawn_All normalDespawnItem;
    public bool isOverActiveFalse;
    public bool isDelayDespawn;
    [Range(1, 3)]
    public int animType = 1;
    private Animator anim;
    private SpriteRenderer sp;
    /// <summary>
    /// A value of -1 means the delay comes from setTime by item kind instead.
    /// </summary>
    public float delayTime = -1;
    private float despawnDelayTime;
    private int despawnType;


    private void Start()
    {
        init();
    }

    /// <summary>
    /// Also called from playAnim, so playAnim works even before Start has run; components are
    /// fetched only while still null.
    /// </summary>
    private void init()
    {
        if (animType == 1)
        {
            if (anim == null)
            {
                anim = GetComponent<Animator>();
            }

        }

        if (animType == 1 || animType == 2)
        {

            if (sp == null)
            {
                sp = GetComponent<SpriteRenderer>();
            }
        }







        if (animType == 1 || animType == 2)
        {
            despawnType = 2;
        }
        else
        {
            despawnType = 1;
        }

    }



    /// <summary>
    /// In mode 1 the clip restarts from time 0 on layer 0; modes 2 and 3 have no clip, so a delayed
    /// despawn is scheduled at once.
    /// </summary>
    public void playAnim(string animName = null)
    {
        init();

        if (animType == 1)
        {
            anim.enabled = true;
            anim.Play(animName, 0, 0f);
        }
        else
        {
            if (isDelayDespawn)
            {
                despawn();
            }
        }


    }

    private void checkReUse()
    {
        if (animType == 3)
        {
            if (isDelayDespawn)
            {
                despawn();
            }
        }
    }

    /// <summary>
    /// Each time a pooled mode-3 object is re-enabled, its delayed despawn is scheduled here, since
    /// it has nothing to play.
    /// </summary>
    void OnEnable()
    {
        checkReUse();
    }



    /// <summary>
    /// The delayed path plans two callbacks: a 1-second fade to transparent starting 1 second
    /// early, then the despawn. With a delay of 4 the fade runs from 3 to 4 seconds. The immediate
    /// path skips the fade and the blood counter.
    /// </summary>
    private void despawn()
    {
        if (isDelayDespawn)
        {
            if (delayTime != -1)
            {
                this.despawnDelayTime = delayTime;
            }
            else
            {
                setTime();
            }

            if (animType == 1 || animType == 2)
            {
                MyGameGolbal.globalTimeline.Plan(despawnDelayTime - 1, () =>
                {
                    try
                    {
                        // Unity's overloaded null check makes the callback do nothing if the
                        // object was destroyed before it fired.
                        if (this != null)
                        {
                            if (sp != null)
                                sp.DOFade(0, 1);
                        }
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log(" error  =  " + e);
                    }
                });
            }

            MyGameGolbal.globalTimeline.Plan(despawnDelayTime, () =>
            {
                try
                {
                    if (this != null)
                    {
                        if (animType == 1 || animType == 2)
                        {
                            if (normalDespawnItem == Normal_Despawn_All.floorBlood)
                            {
                                // Balances the increment made in setTime, so the count tracks
                                // floor blood still on screen.
                                MyGameGolbal.gb_blood_Pb_Count -= 1;
                            }
                            if (sp != null)
                            {
                                // Restores full opacity after the fade, so the object is visible
                                // when it is next reused from the pool.
                                sp.color = Color.white;
                            }
                        }


                        if (animType == 1)
                        {
                            if (anim != null)
                                anim.enabled = false;
                        }
                        UltimatePool.despawn(gameObject, despawnType);
                    }
                }
                catch (System.Exception e)
                {
                    Debug.Log(" error  =  " + e);
                }
            });
        }
        else
        {
            if (animType == 1)
            {
                anim.enabled = false;
            }

            UltimatePool.despawn(gameObject, despawnType);

        }





    }


    public void playAnimEnd()
    {
        // When set, the object is only deactivated and is not handed back to the pool.
        if (isOverActiveFalse == true)
        {
            gameObject.SetActive(false);
        }
        else
        {
            despawn();
        }
    }

    public void openHitBox()
    {
        // Objects whose name contains "enemyFlyBulletBoom" never get their colliders enabled here,
        // though closeHitBox still disables them.
        if (name.IndexOf("enemyFlyBulletBoom") >= 0)
        {
            return;
        }

        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = true;
        }

        if (GetComponent<BoxCollider2D>() != null)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void closeHitBox()
    {
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }

        if (GetComponent<BoxCollider2D>() != null)
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Later assignments override earlier ones. For floor blood the 11th live piece is first cut to
    /// a fifth, but then gets 1.5 when isDrive is set, or half the base when a room view exists. So
    /// the fifth survives only when neither applies.
    /// </summary>
    private void setTime()
    {
        if (normalDespawnItem == Normal_Despawn_All.floorBlood)
        {
            despawnDelayTime = Consts.const_delay_disappear_floorBlood;
            MyGameGolbal.gb_blood_Pb_Count += 1;
            if (MyGameGolbal.gb_blood_Pb_Count > 10)
            {
                despawnDelayTime = Consts.const_delay_disappear_floorBlood / 5;
            }

            if (MyGameGolbal.isDrive == true)
            {
                despawnDelayTime = 1.5f;
            }
            else
            {
                if (MyGameGolbal.curRoomLevelView != null)
                {
                    despawnDelayTime = Consts.const_delay_disappear_floorBlood / 2;
                }
               
            }

        }
        else if (normalDespawnItem == Normal_Despawn_All.danke)
        {
            despawnDelayTime = Consts.const_delay_disappear_danke;
        }
        else if (normalDespawnItem == Normal_Despawn_All.deadBody)
        {
            despawnDelayTime = Consts.const_delay_disappear_floorBlood;
            if (MyGameGolbal.isDrive == true)
            {
                despawnDelayTime = 1.5f;
            }
            else
            {
                if (MyGameGolbal.curRoomLevelView != null)
                {
                    despawnDelayTime = Consts.const_delay_disappear_floorBlood / 2;
                }
                
            }
        }
        else
        {
            despawnDelayTime = Consts.const_delay_disappear_normal;
        }
    }


}
