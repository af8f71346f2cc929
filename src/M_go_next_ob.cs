/*
 * When the player enters this trigger and the game is not over, it deactivates its own GameObject.
 * This happens only once no live monster outside a room remains; otherwise a two-second alert
 * tells the player to defeat every enemy first.
 */
using UnityEngine;

public class M_go_next_ob : MonoBehaviour
{
    #region 检查是否杀掉所有怪物
    bool checkClearMonster()
    {

        for (int i = 0; i < UltimatePooling.PoolUtil.allLiveList.Count; i++)
        {
            SortLiveUtil eachObj = (SortLiveUtil)UltimatePooling.PoolUtil.allLiveList[i];
            if (eachObj.vMonster != null)
            {
                // Monsters flagged isInRoom are skipped, and an empty live list returns true.
                if (!eachObj.vMonster.isDead && eachObj.vMonster.isInRoom == false)
                {
                    MyGameGolbal.vGameingUIRoot.showAlertTxt("消灭掉所有敌人可继续前进", 2.0f);
                    return false;
                }
            }
        }
        return true;
    }
    #endregion
    #region 碰撞监测
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            if ((bool)MyGameGolbal.isGameOver != true)
            {
                if (checkClearMonster())
                {
                    this.gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion
}
