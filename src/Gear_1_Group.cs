/*
 * Runs a row of trap gears in a repeating firing pattern once the player enters this trigger.
 * Start picks one pattern table by attackType and calls reset, which caches each gear's Animator
 * and PolygonCollider2D (one per gear, or each child's in group mode) and returns every gear to
 * idle with its collider off. Update counts down the sleep and step timers, and each step opens
 * the gears listed in the current pattern entry through openOne, which also queues their closing
 * after stopTime. Moving more than 15 from the player, or touching a Gear_1_Stop, calls reset and
 * halts the cycle until the next trigger.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Gear_1_Group : MonoBehaviour
{
    //重要参数-开启的组合类型
    [Range(1, 6)]
    public int attackType = 1;
    //重要参数-每次开启后在原位停顿的时间
    public float stopSkip;
    //重要参数-开启后在原位停顿的时间
    public float stopTime;
    //重要参数-睡眠时间
    public float sleepTime;
    //重要参数-是否等待睡眠
    public bool isStartWaitSleep;
    //重要参数-关联的陷阱
    public GameObject[] gearArr;
    //是否是组合学
    public bool isGroup;
    //组合学有几个数量
	public int groupHasCount;
    //组合学的类型
    public Dictionary<int, PolygonCollider2D[]> gearBoxDict = new Dictionary<int, PolygonCollider2D[]>();
    /// <summary>
    /// Keyed by gear index and filled once by reset in group mode, together with gearBoxDict, from
    /// the children of each gearArr entry.
    /// </summary>
    public Dictionary<int, Animator[]> gearAnimDict = new Dictionary<int, Animator[]>();
    //单个陷阱的类型
	PolygonCollider2D[] gearBoxArr;
    /// <summary>
    /// Single-mode caches, parallel to gearArr, built by reset only while gearBoxArr is still null.
    /// </summary>
    Animator[] gearAnimArr;

    //是否不显示底部的怪物
    public bool isNoShowFloor;

    //动作类型
    string[] groupType1 = new string[] { "1,4", "2,5", "3,6" };
    /// <summary>
    /// Each entry is one step: comma-separated 1-based gear numbers fired together; the largest
    /// number in a table is how many gearArr entries it needs, e.g. groupType2 needs 10 and
    /// groupType4 needs 18.
    /// </summary>
    string[] groupType2 = new string[] { "1,6", "2,7", "3,8", "4,9", "5,10" };
    string[] groupType3 = new string[] { "1,7", "2,8", "3,9", "4,10", "5,11", "6,12"};
    string[] groupType4 = new string[] { "1,7,13", "2,8,14", "3,9,15", "4,10,16", "5,11,17", "6,12,18" };
    string[] groupType5 = new string[] { "1,5", "2,6", "3,7", "4,8" };
    string[] groupType6 = new string[] { "1,8", "2,9", "3,10", "4,11", "5,12", "6,13", "7,14" };
    string[] curGroupType;

    /// <summary>
    /// Seconds until the next pattern step; reset sets it to 0 so the first step fires on the first
    /// Update that is past any sleep.
    /// </summary>
    float checkTimeTip;
    /// <summary>
    /// Pause counted down before steps run; set after each full pass when sleepTime &gt; 0, and by
    /// reset when isStartWaitSleep is on.
    /// </summary>
    float sleepTimeTip;
    bool isEventStart;
    /// <summary>
    /// Index into curGroupType of the next step to fire.
    /// </summary>
    int curActionIdx;

    // Use this for initialization
    public void Start()
    {
        //选择组合动作
        if (attackType == 2)
        {
            curGroupType = groupType2;
        }
        else if (attackType == 3)
        {
            curGroupType = groupType3;
        }
        else if (attackType == 4)
        {
            curGroupType = groupType4;
        }
        else if (attackType == 5)
        {
            curGroupType = groupType5;
        }
        else if (attackType == 6)
        {
            curGroupType = groupType6;
        }
        else
        {
            // Any attackType other than 2 to 6 falls back to groupType1.
            curGroupType = groupType1;
        }
        //重置
        reset();
    }
    void Update()
    {
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        //未触发事件
        if (isEventStart == false)
        {
            return;
        }
        //距离玩家的位置检测
        if (Util.fromToPlayer(transform.position) > 15)
        {
            // When the value Util.fromToPlayer returns for this position exceeds 15, reset closes
            // every gear and clears isEventStart, so the pattern waits for the trigger again.
            reset();
            return;
        }
        //睡觉中
        if (sleepTimeTip > 0)
        {
            // While sleeping, step timing is frozen; checkTimeTip only starts counting again once
            // sleepTimeTip reaches 0.
            sleepTimeTip -= Time.deltaTime;
            return;
        }
        //检测
        checkTimeTip -= Time.deltaTime;
        if (checkTimeTip <= 0)
        {
            // Example: attackType 4 at curActionIdx 0 splits "1,7,13" and opens gears 0, 6 and 12.
            string[] tmpLinkArr = curGroupType[curActionIdx].Split(',');
            for (int i = 0; i < tmpLinkArr.Length; i++)
            {
                openOne(int.Parse(tmpLinkArr[i]) - 1);
            }
            // stopSkip is the gap between steps and is independent of stopTime, so a gear may
            // still be open when later steps fire.
            checkTimeTip = stopSkip;
            //切换到0
            if (curActionIdx == (curGroupType.Length - 1))
            {
                // After the last entry the pattern wraps; with sleepTime > 0 the next pass waits
                // that long first.
                curActionIdx = 0;
                if (sleepTime > 0)
                {
                    sleepTimeTip = sleepTime;
                }
            }
            else
            {
                curActionIdx += 1;
            }
        }
    }
    /// <summary>
    /// Opens gear idx (0-based): plays attack and enables its collider so it can hit, then hands
    /// the close to globalTimeline.Plan with stopTime as the delay.
    /// </summary>
    void openOne(int idx)
    {
        //开门
        if (isGroup == false)
        {
            gearAnimArr[idx].Play("attack");
            gearBoxArr[idx].enabled = true;
        }
        else
        {
            Animator[] tmpAnimArr = gearAnimDict[idx];
            PolygonCollider2D[] tmpBoxArr = gearBoxDict[idx];
            // Only the first groupHasCount children are driven, so each child array must hold at
            // least that many.
            for (int i = 0; i < groupHasCount; i++)
            {
                tmpAnimArr[i].Play("attack");
                tmpBoxArr[i].enabled = true;
            }
        }
        MyGameGolbal.playerViewJs.rig.WakeUp();
        AudioController.Play("gear_1");
        //关门
        MyGameGolbal.globalTimeline.Plan(stopTime, delegate
        {
            // The callback can run after this object is destroyed; Unity's null comparison on this
            // skips the close in that case.
            if (this != null)
            {
                if (isGroup == false)
                {
                    if (gearAnimArr[idx] != null)
                    {
                        // isNoShowFloor selects the _1 animation variants (idle_1, back_1) here
                        // and in reset in place of the plain ones.
                        if (isNoShowFloor == true)
                        {
                            gearAnimArr[idx].Play("back_1");
                        }
                        else
                        {
                            gearAnimArr[idx].Play("back");
                        }
                        gearBoxArr[idx].enabled = false;
                    }
                }
                else
                {
                    if (gearAnimDict[idx] != null)
                    {
                        Animator[] tmpAnimArr = gearAnimDict[idx];
                        PolygonCollider2D[] tmpBoxArr = gearBoxDict[idx];
                        for (int i = 0; i < groupHasCount; i++)
                        {
                            if (isNoShowFloor == true)
                            {
                                tmpAnimArr[i].Play("back_1");
                            }
                            else
                            {
                                tmpAnimArr[i].Play("back");
                            }
                            tmpBoxArr[i].enabled = false;
                        }
                    }
                }
            }
        });
    }
    void startEvent()
    {
        isEventStart = true;
    }
    public void reset()
    {
		if (isGroup == false)
		{
		    // Caches are built only on the first reset; later calls reuse them, so runtime changes
		    // to gearArr are not picked up.
		    if (gearBoxArr == null)
		    {
                gearBoxArr = new PolygonCollider2D[gearArr.Length];
		        gearAnimArr = new Animator[gearArr.Length];
                for (int i = 0; i < gearArr.Length; i++)
		        {
					GameObject oneObj = gearArr[i];
					gearBoxArr[i] = oneObj.GetComponent<PolygonCollider2D>();
					gearAnimArr[i] = oneObj.GetComponent<Animator>();
		        }
		    }
			//关闭
            for (int i = 0; i < gearArr.Length; i++)
            {
                if (isNoShowFloor == true)
                {
                    gearAnimArr[i].Play("idle_1");
                }
                else
                {
                    gearAnimArr[i].Play("idle");
                }
                gearBoxArr[i].enabled = false;
            }
		}
		else
		{
            // Group caches are filled once, while the dictionaries are still empty.
            if (gearBoxDict.Count == 0)
            {
                for (int i = 0; i < gearArr.Length; i++)
                {
                    GameObject oneObj = gearArr[i];
                    gearBoxDict.Add(i, oneObj.GetComponentsInChildren<PolygonCollider2D>());
                    gearAnimDict.Add(i, oneObj.GetComponentsInChildren<Animator>());
                }
            }
			//关闭
            for (int i = 0; i < gearArr.Length; i++)
            {
                Animator[] tmpAnimArr = gearAnimDict[i];
                PolygonCollider2D[] tmpBoxArr = gearBoxDict[i];
                for (int j = 0; j < groupHasCount; j++)
                {
                    if (isNoShowFloor == true)
                    {
                        tmpAnimArr[j].Play("idle_1");
                    }
                    else
                    {
                        tmpAnimArr[j].Play("idle");
                    }
                    tmpBoxArr[j].enabled = false;
                }
            }
		}
		isEventStart = false;
        curActionIdx = 0;
        checkTimeTip = 0;
        // isStartWaitSleep makes the first pass wait sleepTime too; otherwise the first step fires
        // as soon as the trigger is entered.
        if (isStartWaitSleep == true && sleepTime > 0)
        {
            sleepTimeTip = sleepTime;
        }
        else
        {
            sleepTimeTip = 0;
        }
    }
    /// <summary>
    /// Only player_tag colliders arm the pattern; entering again while it runs just sets the flag
    /// again.
    /// </summary>
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            startEvent();
        }
    }
}
