/*
 * Runs the subway train level: rooms are ordered by curNo, counting down from 17, and the room at
 * index curNo - 1 is the current one, shown while its shell sprite is hidden. reset rebuilds that
 * starting layout, clears dead debris and old holes, and starts the floor holes moving;
 * FixedUpdate then spawns a new hole every moveSpeed seconds while isStart is set. goNextRoom
 * steps to the next room by swapping which room and shell are visible, and other scripts reach
 * this instance through MyGameGolbal.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 地图-005-车
/// </summary>
public class Map_5_subway_train_main : MonoBehaviour
{
    //车体盖子
    public GameObject[] trainBuildArr;
    [HideInInspector]
    public SpriteRenderer[] trainBuildSpArr;
    //车体房间
    public GameObject[] trainRoomArr;
    //默认的洞
    public Transform defaultHole;
    //默认的洞的初始化位置
    Vector3 defaultHoleInitPos;
    //车体底部的洞预设
    public GameObject holePb;
    //开始
    [HideInInspector]
    public bool isStart;
    //默认的生成时间
    float spawnHoleTip;
    //生成的洞的开始结束
    public Transform holeStartPos;
    public Transform holeEndPos;

    //当前是哪一个房间
    int curNo = 17;
    /// <summary>
    /// Holes spawned by FixedUpdate that are still moving; reset destroys them all.
    /// </summary>
    List<GameObject> curHoleArr = new List<GameObject>();
    //小车的速度
    float moveSpeed = 15f;

    public GameObject zi_window_pb;
    public GameObject zi_door_pb;
    public GameObject zi_big_pb;
    public GameObject blue_window_pb;
    public GameObject blue_door_pb;
    public GameObject blue_big_pb;
    public GameObject red_window_pb;
    public GameObject red_door_pb;
    public GameObject red_big_pb;

    void Awake()
    {
        MyGameGolbal.map_5_subway_train_main = this;

        defaultHoleInitPos = defaultHole.position;
        trainBuildSpArr = new SpriteRenderer[trainBuildArr.Length];
        for (int i = 0; i < trainBuildArr.Length; i++)
        {
            trainBuildSpArr[i] = trainBuildArr[i].GetComponent<SpriteRenderer>();
        }
    }

    void FixedUpdate()
    {
        if (isStart == false)
        {
            return;
        }
        spawnHoleTip += Time.fixedDeltaTime;
        // With moveSpeed 15, a hole spawns every 15 seconds and takes 30 seconds to cross, so
        // about two are in flight at once.
        if (spawnHoleTip >= moveSpeed)
        {
            spawnHoleTip = 0;
            GameObject holeTmp = (GameObject)Instantiate(holePb);
            holeTmp.transform.SetParent(transform.parent);
            holeTmp.transform.position = holeStartPos.position;
            holeTmp.transform.DOMove(holeEndPos.position, moveSpeed * 2).SetEase(Ease.Linear);
            curHoleArr.Add(holeTmp);
            // The this != null check skips cleanup if the train is destroyed first.
            MyGameGolbal.globalTimeline.Plan(moveSpeed * 2, delegate
            {
                if (this != null && curHoleArr != null)
                {
                    curHoleArr.Remove(holeTmp);
                    Destroy(holeTmp);
                }
            });
        }
    }

    //重置
    public void reset()
    {
        curNo = 17;
        for (int i = 0; i < trainBuildArr.Length; i++)
        {
            // With curNo 17 the loop shows room index 16 behind a transparent shell, puts shell 17
            // on floor_idx and every other shell on live_up_idx; both arrays therefore need at
            // least 17 entries.
            if (i != (curNo - 1))
            {
                if (i == curNo)
                {
                    trainBuildSpArr[i].sortingLayerName = "floor_idx";
                }
                else
                {
                    trainBuildSpArr[i].sortingLayerName = "live_up_idx";
                }
                trainBuildSpArr[i].color = Color.white;
                trainBuildArr[i].SetActive(true);
                trainRoomArr[i].SetActive(false);
            }
            else
            {
                trainBuildSpArr[i].color = new Color32(0, 0, 0, 0);
                trainRoomArr[i].SetActive(true);
            }
            // Inactive children are included, so dead V_Destroy objects in hidden rooms are
            // destroyed too.
            V_Destroy[] tmpThrowArr = trainRoomArr[i].GetComponentsInChildren<V_Destroy>(true);
            for (int j = 0; j < tmpThrowArr.Length; j++)
            {
                if (tmpThrowArr[j].isDead == true)
                {
                    Destroy(tmpThrowArr[j].gameObject);
                }
            }
        }

        //移动底部的
        defaultHole.DOKill(false);
        defaultHole.position = defaultHoleInitPos;
        for (int i = 0; i < curHoleArr.Count; i++)
        {
            curHoleArr[i].transform.DOKill(false);
            Destroy(curHoleArr[i]);
        }
        curHoleArr.Clear();
        //开始移动火车
        startMoveTarin();
        AudioController.PlayAmbienceSound("subway_move_loop", 1f, 0f, 0f);
    }
    //去下一个房间
    public void goNextRoom()
    {
        // Example: from 17, curNo becomes 16; room 15 opens and its shell fades out over 0.5
        // seconds, while room 16 closes and its shell comes back, white, on floor_idx.
        curNo -= 1;
        trainRoomArr[curNo - 1].SetActive(true);
        trainBuildSpArr[curNo - 1].DOFade(0f, 0.5f);
        MyGameGolbal.globalTimeline.Plan(0.5f, delegate
        {
            if (this != null)
            {
                if (trainBuildSpArr[curNo - 1] != null)
                {
                    trainBuildSpArr[curNo - 1].gameObject.SetActive(false);
                }
            }
        });
        trainRoomArr[curNo].SetActive(false);
        trainBuildSpArr[curNo].gameObject.SetActive(true);
        trainBuildSpArr[curNo].color = Color.white;
        trainBuildSpArr[curNo].sortingLayerName = "floor_idx";
        MyGameGolbal.playerViewJs.resetPetPos(false);
        AudioController.Play("subway_door");
    }

    //触发
    void startMoveTarin()
    {
        defaultHole.DOMove(holeEndPos.position, moveSpeed).SetEase(Ease.Linear);
        // Starting the timer at moveSpeed makes the first hole spawn on the next FixedUpdate.
        spawnHoleTip = moveSpeed;
        isStart = true;
    }
    //停止
    public void stopTarin()
    {
        isStart = false;
    }
    //获取当前的层的信息
    public GameObject getCurRoom()
    {
        return trainRoomArr[curNo - 1];
    }
}
