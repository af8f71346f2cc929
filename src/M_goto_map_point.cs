/*
 * Moves the player to a target point when they enter this trigger, after checking that all enemies
 * are cleared. In mode 2 the target is drawn at random from a shared pool of unused battle areas.
 * When that pool is empty, map 1000 is reloaded with a fresh pool of areas 0 to 4. The move either
 * fades through a black overlay, teleporting after 1 second and lifting the fade 2 seconds later
 * on the global timeline, or teleports at once while the player's shadow shrinks back from triple
 * size.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Chronos;
using DG.Tweening;

public class M_goto_map_point : MonoBehaviour
{
    public GameObject goToPos;	//去的目标地点
    [Range(1, 3)]
    public int goToType = 1;	//去的模式 1 普通 2 深渊1000层
    public bool isBlackChange = true;	//是否有黑屏切换
    public string sayMsg = string.Empty;	//是否有表述
    public bool isFastGo;	//是否快速切换
    #region 检查是否杀掉所有怪物
    /// <summary>
    /// Returns false and shows a two-second alert at the first monster that is not dead and has
    /// isInRoom false. Monsters inside a room are ignored, and an empty live list returns true.
    /// </summary>
    bool checkClearMonster()
    {

        for (int i = 0; i < UltimatePooling.PoolUtil.allLiveList.Count; i++)
        {
            SortLiveUtil eachObj = (SortLiveUtil)UltimatePooling.PoolUtil.allLiveList[i];
            if (eachObj.vMonster != null)
            {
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
    #region 前往目的地
    /// <summary>
    /// Refills the pool with areas 0 to 4, draws one and reloads map 1000 there.
    /// </summary>
    public static void loadDeepHole1000NewMap()
    {
        MyGameGolbal.playerObj.setCurDifficult(1, false);
        MyGameGolbal.playerObj.setCurMapId(1000, false);
        //新战斗区域
        List<int> cur_rooms = new List<int>();
        cur_rooms.Add(0); cur_rooms.Add(1); cur_rooms.Add(2); cur_rooms.Add(3); cur_rooms.Add(4);

        MyGameGolbal.deepHole100HasBattleAreaIdArr = cur_rooms;
        int curI = UnityEngine.Random.Range(0, MyGameGolbal.deepHole100HasBattleAreaIdArr.Count);
        int curRandomAreaId = MyGameGolbal.deepHole100HasBattleAreaIdArr[curI];
        // Remove deletes by value, and the pool holds unique ids, so this matches removing index
        // curI. For example, curI 2 leaves [0, 1, 3, 4], and the enum name parsed below is
        // "area2".
        MyGameGolbal.deepHole100HasBattleAreaIdArr.Remove(curRandomAreaId);
        MyGameGolbal.playerObj.setCurAreaId((Player_in_area_id)System.Enum.Parse(typeof(Player_in_area_id), "area" + curRandomAreaId), false);
        MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
        MyGameGolbal.isChangeMapIng = true;
        MyGameGolbal.playerViewJs.loadNewMapReset();
        MyGameGolbal.mainService.GetComponent<V_GameingMainService>().loadMainMap(1000);
    }

    void go_to_now()
    {
        if (goToType == 2)
        {
            MyGameGolbal.playerObj.setCurDeepHole1000ProcessId(1);//进入下一层
            // An exhausted pool reloads map 1000 and returns, so no story text, save point or
            // transition below runs for that step.
            if (MyGameGolbal.deepHole100HasBattleAreaIdArr.Count == 0)//这层地图没有区域了 加载下一层地图
            {
                loadDeepHole1000NewMap();
                return;
            }
            else
            {
                // Random.Range with int bounds excludes the upper bound, so any remaining index
                // can be drawn. The drawn area's child named relivePoint becomes the new target.
                int curI = UnityEngine.Random.Range(0, MyGameGolbal.deepHole100HasBattleAreaIdArr.Count);
                int curRandomAreaId = MyGameGolbal.deepHole100HasBattleAreaIdArr[curI];
                MyGameGolbal.deepHole100HasBattleAreaIdArr.Remove(curRandomAreaId);
                goToPos = MyGameGolbal.curVMapService_Main.reliveArea[curRandomAreaId].transform.Find("relivePoint").gameObject;
            }
        }

        if (sayMsg != string.Empty)
        {
            MyGameGolbal.vGameingUIRoot.showStroyTxt(sayMsg, 5f);
        }
        //保存进入下一个地图的存档点
        MyGameGolbal.playerObj.setCurAreaSavePointId(0, false);
        if (this.isBlackChange)
        {
            MyGameGolbal.isChangeMapIng = true;
            MyGameGolbal.isGuide = 1;
            MyGameGolbal.playerViewJs.blackMainForChangeMap.SetActive(true);
            MyGameGolbal.playerViewJs.blackMainForChangeMap.GetComponent<TweenAlpha>().PlayForward();
            MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
            AudioController.Stop("playerMove1");
            // The teleport is planned on the global Chronos timeline one second after the fade
            // starts, and goToPos is read at that moment, not now.
            MyGameGolbal.globalTimeline.Plan(1, () =>
            {
                if (isFastGo == true)
                {
                    // Zero smoothness makes the camera snap to the new position instead of panning
                    // across; it is set back to 0.125 two seconds later.
                    MyGameGolbal.proCam2d.HorizontalFollowSmoothness = 0;
                    MyGameGolbal.proCam2d.VerticalFollowSmoothness = 0;
                }
                MyGameGolbal.playerViewJs.setPlayerPos(new Vector3(goToPos.transform.position.x, goToPos.transform.position.y, 0), 2);
                MyGameGolbal.globalTimeline.Plan(2, () =>
                {
                    // Three seconds after the trigger, the change-map and guide flags are cleared
                    // and the fade is reversed.
                    MyGameGolbal.isChangeMapIng = false;
                    MyGameGolbal.proCam2d.HorizontalFollowSmoothness = 0.125f;
                    MyGameGolbal.proCam2d.VerticalFollowSmoothness = 0.125f;
                    MyGameGolbal.isGuide = -1;
                    MyGameGolbal.playerViewJs.blackMainForChangeMap.GetComponent<TweenAlpha>().PlayReverse();
                });
            });
        }
        else
        {
            AudioController.Stop("playerMove1");
            // Without the black screen, the shadow jumps to three times its initial scale and is
            // tweened back linearly over 0.5 seconds after the teleport.
            MyGameGolbal.playerViewJs.game_shadow_sp.transform.localScale = new Vector3(MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 3, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 3, 0);
            MyGameGolbal.playerViewJs.setPlayerPos(new Vector3(goToPos.transform.position.x, goToPos.transform.position.y, 0), 2);
            MyGameGolbal.playerViewJs.game_shadow_sp.transform.DOScale(MyGameGolbal.playerViewJs.game_shadow_init_scale, 0.5f).SetEase(Ease.Linear);
        }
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
                    go_to_now();
                }
            }
        }
    }
    #endregion
}
