/*
 * On player contact, shows endOb and tells each listed object carrying
 * M_bigPit_floor_fly_2_monster to reset and clear its monsters. reset() hides endOb again.
 */
using UnityEngine;
using DG.Tweening;

public class M_reset_bigPit_event : MonoBehaviour
{
    public GameObject[] eventObjArr;
    public GameObject endOb;

    public void reset()
    {
        endOb.SetActive(false);
    }

    #region 碰撞监测
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            if (endOb != null)
            {
                endOb.SetActive(true);
            }
            for (int i = 0; i < this.eventObjArr.Length; i++)
            {
                GameObject curOb = this.eventObjArr[i];
                // Entries without that component are skipped, and on each match reset runs before
                // clearMonster.
                if (curOb.GetComponent<M_bigPit_floor_fly_2_monster>() != null)
                {
                    curOb.GetComponent<M_bigPit_floor_fly_2_monster>().reset();
                    curOb.GetComponent<M_bigPit_floor_fly_2_monster>().clearMonster();
                }
            }
        }
    }
    #endregion
}
