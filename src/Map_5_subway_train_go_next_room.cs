/*
 * Moves the train to the next room when the player enters this trigger and no live monster
 * remains; the box child is hidden on success and shown otherwise.
 */
using UnityEngine;
using UltimatePooling;

//地图-5-列车进入下一个房间
public class Map_5_subway_train_go_next_room : MonoBehaviour
{
    //检测杀死所有可杀怪
    bool checkClearMonster()
    {
        // Any entry in PoolUtil.allLiveList with a non-dead vMonster blocks the move and shows a 2
        // second alert; an empty list passes.
        for (int i = 0; i < PoolUtil.allLiveList.Count; i++)
        {
            SortLiveUtil tmpSortLiveJs = PoolUtil.allLiveList[i];
            if (tmpSortLiveJs.vMonster != null && tmpSortLiveJs.vMonster.isDead == false)
            {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("我要消灭掉所有敌人，不能让它们越积越多!", 2f);
                return false;
            }
        }
        return true;
    }
    #region 跳跃list
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag" && MyGameGolbal.isGameOver == false && checkClearMonster() == true)
        {
            Map_5_subway_train_main tmpMap_5_subway_train_main = transform.parent.parent.parent.GetComponent<Map_5_subway_train_main>();
            tmpMap_5_subway_train_main.goNextRoom();
            transform.Find("box").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("box").gameObject.SetActive(true);
        }
    }
    #endregion
}
