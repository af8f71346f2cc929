/*
 * Keeps objects registered in the shared sorting list PoolUtil.allLiveList and, on mobile, in the
 * global near-target arrays. A build polls its distance to the player at a randomized interval and
 * joins or leaves that list. Other objects join on Start, re-enable and pool spawn. Any object
 * marked isDontSort, hidden, or inside a building back is kept out. Triggers from a collider named
 * @check_near_target add and remove the near-target entries, ShakeUtil plans a jitter of random
 * offsets on the global timeline, and SaveObj pairs a key with a type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UltimatePooling;
using UnityEngine;

/// <summary>
/// Holds a key string and a type string together; the constructor only stores both.
/// </summary>
public class SaveObj
{
    public string key;
    public string type;

    public SaveObj(string key, string type)
    {
        this.key = key;
        this.type = type;
    }
}

public static class ShakeUtil
{
    /// <summary>
    /// Plans one position change every 0.04 on the global timeline, with steps = floor(duration /
    /// 0.04). The steps - 1 intermediate plans move the object to initPos plus a random offset, and
    /// the last plan returns it to initPos. For duration 1 that is 25 steps: offsets at 0.04
    /// through 0.96, then a reset at 1.0. Each offset is drawn here, at planning time, and each
    /// closure keeps its own tmp.
    /// </summary>
    public static void Shake(GameObject objectToShake, float duration_Shake, float magnitude_Shake, Vector3 initPos)
    {
        int steps = Mathf.FloorToInt(duration_Shake / 0.04f);
        for (int i = 1; i < steps; i++)
        {
            Vector2 tmp = getCurPos(duration_Shake, magnitude_Shake);
            MyGameGolbal.globalTimeline.Plan(0.04f * i, delegate
                {
                    // The object may be destroyed before a planned callback runs, so every
                    // callback checks it first; z always stays at initPos.z.
                    if (objectToShake != null)
                    {
                        objectToShake.transform.position = new Vector3(initPos.x + tmp.x, initPos.y + tmp.y, initPos.z);
                    }
                });
        }
        MyGameGolbal.globalTimeline.Plan(0.04f * steps, delegate
            {
                if (objectToShake != null)
                {
                    objectToShake.transform.position = initPos;
                }
            });
    }

    /// <summary>
    /// Since elapsed is 0, value is 0 and fade = 1 - Clamp(-1, 0, 1) = 1. MapFloat(10, ...) gives
    /// 1.5, which the / 1.5 cancels. That leaves each axis as a random value in [-1, 1] times
    /// magnitude * 0.15, so magnitude 10 gives offsets up to ±1.5.
    /// </summary>
    private static Vector2 getCurPos(float duration_Shake, float magnitude_Shake)
    {
        float elapsed = 0f;
        float fade;
        float x;
        float value = elapsed / duration_Shake;
        fade = 1f - Mathf.Clamp(2f * value - 1f, 0f, 1f);
        x = UnityEngine.Random.value * 2f - 1f;
        float y = UnityEngine.Random.value * 2f - 1f;
        x *= MapFloat(magnitude_Shake, 0f, 10f, 0f, 1.5f) * MapFloat(10f, 0f, 10f, 0f, 1.5f) / 1.5f * fade;
        y *= MapFloat(magnitude_Shake, 0f, 10f, 0f, 1.5f) * MapFloat(10f, 0f, 10f, 0f, 1.5f) / 1.5f * fade;
        return new Vector2(x, y);
    }

    /// <summary>
    /// Linear remap from [inMin, inMax] to [outMin, outMax]; e.g. 4 in [0, 10] maps to 0.6 in [0,
    /// 1.5]. Equal inMin and inMax would divide by zero.
    /// </summary>
    private static float MapFloat(float value, float inMin, float inMax, float outMin, float outMax)
    {
        return (value - inMin) * (outMax - outMin) / (inMax - inMin) + outMin;
    }
}

public class SortLiveUtil : MonoBehaviour
{
    /// <summary>
    /// When true, the object polls its distance to the player to join or leave the live list. When
    /// false, it joins on Start, OnEnable and OnSpawned with no distance check.
    /// </summary>
    public bool m_isBuild = true;
    [HideInInspector]
    public List<GameObject> inBuildBackArr = new List<GameObject>();
    public float sortCheckDistance = 7f;
    [HideInInspector]
    public bool isInAroundHide;
    [HideInInspector]
    public bool isInHideByRoomUpLevel;
    /// <summary>
    /// True while this object sits in one of the global near arrays; it keeps addToTarget from
    /// adding twice and delToTarget from removing an absent entry.
    /// </summary>
    [HideInInspector]
    public bool isInNearArr;
    /// <summary>
    /// Tracks membership in PoolUtil.allLiveList as set by addMyToAllList and removeMyFromAllList.
    /// </summary>
    [HideInInspector]
    public bool isInSort;

    [Range(-2, 10)]
    public float m_floorHeight;
    [HideInInspector]
    public V_Destroy vDestroy;
    [HideInInspector]
    public V_Monster vMonster;
    [HideInInspector]
    public Map_14_big_ship_boom map_14_big_ship_boom;
    [HideInInspector]
    public SpriteRenderer sp;
    [HideInInspector]
    public float sortY;
    [HideInInspector]
    public V_BuildBackSort vBuildBackSort;
    [HideInInspector]
    public float SortY
    {
        // Bottom edge of the sprite bounds raised by m_floorHeight. For example, position y 5,
        // sprite height 2 and floor height 0.5 give 5 - 1 + 0.5 = 4.5. With no sprite the value is
        // 0.
        get
        {
            if (sp == null)
            {
                return 0f;
            }
            return transform.position.y - sp.bounds.size.y * 0.5f + m_floorHeight;
        }
    }

    [HideInInspector]
    public M_SortChild childSort;
    [HideInInspector]
    public V_Search v_search;
    [HideInInspector]
    public GameObject blood;

    private bool isInit;
    /// <summary>
    /// Seconds between distance checks; Start replaces it with a random value from 0.6 to 0.8 so
    /// builds spread their checks out.
    /// </summary>
    private float checkWaitTime = 1f;
    public bool isDontSort;

    /// <summary>
    /// Non-build objects register first. Components are then looked up by tag, blood falls back to
    /// this object when there is no blood child, and destroyables take sp from their img child.
    /// isInit is set before the coroutine starts, because checkInOrder returns early without it.
    /// </summary>
    void Start()
    {
        if (m_isBuild == false)
        {
            addMyToAllList();
        }

        if (tag == "destroy_tag")
        {
            vDestroy = GetComponent<V_Destroy>();
        }
        else if (tag == "monster_tag")
        {
            vMonster = GetComponent<V_Monster>();
        }
        else if (tag == "big_ship_boom_tag")
        {
            map_14_big_ship_boom = GetComponent<Map_14_big_ship_boom>();
        }

        if (transform.Find("blood") != null)
        {
            blood = transform.Find("blood").gameObject;
        }
        else
        {
            blood = this.gameObject;
        }

        if (transform.Find("back") != null)
        {
            vBuildBackSort = transform.Find("back").GetComponent<V_BuildBackSort>();
        }

        childSort = GetComponent<M_SortChild>();

        v_search = GetComponent<V_Search>();
        if (vDestroy != null)
        {
            sp = transform.Find("img").GetComponent<SpriteRenderer>();
        }
        else
        {
            sp = GetComponent<SpriteRenderer>();
        }
        isInit = true;
        checkWaitTime = UnityEngine.Random.Range(0.6f, 0.8f);
        if (m_isBuild)
        {
            StartCoroutine("startCheckSort");
        }
    }

    /// <summary>
    /// Before Start has run, isInit is false and Start does the setup. On a later enable, a build
    /// restarts its polling because disabling stops coroutines; it stops first so only one copy
    /// runs.
    /// </summary>
    void OnEnable()
    {
        if (isInit)
        {
            if (m_isBuild)
            {
                StopCoroutine("startCheckSort");
                StartCoroutine("startCheckSort");

            }
            else
            {
                addMyToAllList();
            }
        }
    }

    /// <summary>
    /// Checks once immediately, then every checkWaitTime, until stopCheckSort, OnEnable or
    /// disabling stops it.
    /// </summary>
    private IEnumerator startCheckSort()
    {
        while (true)
        {
            checkInOrder();
            yield return new WaitForSeconds(checkWaitTime);
        }
    }

    public void stopCheckSort()
    {
        StopCoroutine("startCheckSort");
    }

    /// <summary>
    /// Pool spawn callback that clears flags and backs left over from the previous use. isInSort is
    /// reset without removing the list entry, but the IndexOf check in addMyToAllList still
    /// prevents a second entry.
    /// </summary>
    void OnSpawned(PoolGroup pool)
    {
        isInSort = false;
        isInNearArr = false;
        inBuildBackArr.Clear();
        if (m_isBuild == false)
        {
            addMyToAllList();
        }
    }

    public void addNewBack(GameObject back)
    {
        if (inBuildBackArr.IndexOf(back) < 0)
        {
            inBuildBackArr.Add(back);
        }
    }

    public void removeOneBack(GameObject back)
    {
        inBuildBackArr.Remove(back);
    }

    public bool isInBackNow()
    {
        if (inBuildBackArr.Count > 0)
        {
            return true;
        }
        return false;
    }

    private void checkInOrder()
    {
        if (MyGameGolbal.isGameOver || !isInit)
        {
            return;
        }

        if (m_isBuild)
        {
            // The radius is sortCheckDistance (7 by default), or 11 while MyGameGolbal.isDrive is
            // set. Within it the build joins the live list; beyond it the build leaves.
            float distance = sortCheckDistance;
            if (MyGameGolbal.isDrive)
            {
                distance = 11f;
            }
            if (Util.fromToPlayer(transform.position) <= distance)
            {
                addMyToAllList();

            }
            else if (Util.fromToPlayer(transform.position) > distance)
            {
                removeMyFromAllList();
            }
        }
    }

    /// <summary>
    /// Returns 3 when back is not in inBuildBackArr, 1 when it has the lowest sortingOrder among
    /// the backs, and otherwise 2. The list is sorted ascending in place; e.g. orders 5, 2, 8
    /// become 2, 5, 8, and the back with 2 gets 1. Null entries compare as equal.
    /// </summary>
    public int isMinBack(GameObject back)
    {
        if (inBuildBackArr.Count == 0)
        {
            return 3;
        }
        if (inBuildBackArr.IndexOf(back) < 0)
        {
            return 3;
        }
        inBuildBackArr.Sort(delegate(GameObject a, GameObject b)
            {
                if (a == null || b == null)
                {
                    return 0;
                }
                // The renderer is searched from the back up through its parents; if none is found,
                // the parent's img child is used.
                SpriteRenderer ar = a.GetComponentInParent<SpriteRenderer>();
                if (ar == null)
                {
                    ar = a.transform.parent.Find("img").GetComponent<SpriteRenderer>();
                }

                SpriteRenderer br = b.GetComponentInParent<SpriteRenderer>();
                if (br == null)
                {
                    br = b.transform.parent.Find("img").GetComponent<SpriteRenderer>();
                }

                int af = ar.sortingOrder;
                int bf = br.sortingOrder;
                if (af > bf)
                {
                    return 1;
                }
                if (af < bf)
                {
                    return -1;
                }
                return 0;
            });
        if (back.GetInstanceID() == inBuildBackArr[0].GetInstanceID())
        {
            return 1;
        }
        return 2;
    }

    private void addToTarget()
    {
        // Runs only on mobile and only while isInNearArr is false. Living destroyables that are
        // not a cup, and living big_ship_boom objects, join gb_near_destroy_arr; living monsters
        // join gb_near_monster_arr. An exception in the destroy branch is logged with the object's
        // name rather than thrown.
        if (Build_Set.cur_device_type == device_type.MOBILE && !isInNearArr)
        {
            if (this.tag == "destroy_tag")
            {
                try
                {
                    if (vDestroy != null && !vDestroy.isDead && vDestroy.prefab_Name != Destroy_All_Pb.cup)
                    {
                        MyGameGolbal.gb_near_destroy_arr.Add(this);
                        isInNearArr = true;
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(" ex =  " + e);
                    Debug.Log(" this.name =  " + this.name);
                }
            }
            else if (this.tag == "monster_tag")
            {
                if (vMonster != null && !vMonster.isDead)
                {
                    MyGameGolbal.gb_near_monster_arr.Add(this);
                    isInNearArr = true;
                }
            }
            else if (this.tag == "big_ship_boom_tag")
            {
                if (map_14_big_ship_boom != null && !map_14_big_ship_boom.isDead)
                {
                    MyGameGolbal.gb_near_destroy_arr.Add(this);
                    isInNearArr = true;
                }
            }
        }
    }

    private void delToTarget()
    {
        // Mirrors addToTarget, removing the object from the same array chosen by tag and clearing
        // isInNearArr.
        if (Build_Set.cur_device_type == device_type.MOBILE && isInNearArr)
        {
            if (this.tag == "destroy_tag")
            {
                MyGameGolbal.gb_near_destroy_arr.Remove(this);
                isInNearArr = false;
            }
            else if (this.tag == "monster_tag")
            {
                MyGameGolbal.gb_near_monster_arr.Remove(this);
                isInNearArr = false;
            }
            else if (this.tag == "big_ship_boom_tag")
            {
                MyGameGolbal.gb_near_destroy_arr.Remove(this);
                isInNearArr = false;
            }
        }

    }

    public void addMyToAllList()
    {
        // Adds only when the object is not excluded, not already flagged, inside no back, not
        // hidden and not already listed.
        if (!isDontSort && !isInSort && !isInBackNow() && !isInAroundHide && !isInHideByRoomUpLevel && PoolUtil.allLiveList.IndexOf(this) < 0)
        {
            PoolUtil.allLiveList.Add(this);
            isInSort = true;
        }
    }

    public void removeMyFromAllList()
    {
        // Runs unconditionally; List.Remove leaves the list unchanged when the object is absent.
        PoolUtil.allLiveList.Remove(this);
        isInSort = false;
    }

    void OnTriggerEnter2D(Collider2D trig)
    {
        // Only a collider named @check_near_target changes near-target membership.
        if (trig.name == "@check_near_target")
        {
            addToTarget();
        }
    }

    void OnTriggerExit2D(Collider2D trig)
    {
        if (trig.name == "@check_near_target")
        {
            delToTarget();
        }
    }


    #region draw

    /// <summary>
    /// With Consts.show_sort_line on, draws a magenta line at the SortY height, as wide as the
    /// sprite and centred on the object. It uses the object's own renderer, or the img child's when
    /// there is none.
    /// </summary>
    void OnDrawGizmos()
    {
        if (!Consts.show_sort_line)
        {
            return;
        }
        Gizmos.color = Color.magenta;
        SpriteRenderer render = GetComponent<SpriteRenderer>();
        if (render == null)
        {
            render = transform.Find("img").GetComponent<SpriteRenderer>();
        }
        Vector3 leftPos = new Vector3(transform.position.x, transform.position.y - render.bounds.size.y * 0.5f + m_floorHeight, transform.position.z);
        Gizmos.DrawLine(leftPos + Vector3.left * render.bounds.size.x * 0.5f, leftPos + Vector3.right * render.bounds.size.x * 0.5f);
    }
    #endregion
}
