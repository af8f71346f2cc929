/*
 * Works as a roadblock that the player clears with a boom1 item. Entering the trigger sets
 * isInArea and calls startEvent. On the first visit this unlocks crafting and plays story lines,
 * then after a delay it shows a crafting hint or the detonate button. While isInArea is set,
 * Update checks the E key and the on-screen button flag. Any live monster outside a room blocks
 * the detonation. Otherwise useBoom takes one item and runs a beeping countdown, then boomAnim
 * plays staggered explosions, hides the barrier and deactivates the parent.
 */
using Chronos;
using UnityEngine;

public class Map_2_LuZhang : MonoBehaviour
{
    public Animator[] deadEffectAnimArr;
    private bool isInArea;
    /// <summary>
    /// Cleared by startSay, so the unlock and story lines run only on the first entry.
    /// </summary>
    private bool isFirst = true;

    public GameObject luzhang_show;
    public GameObject boom_point;

    // Update is called once per frame
    void Update()
    {
        checkUseBoom();
    }

    void checkUseBoom()
    {
        if (isInArea)
        {
            // The button flag is cleared on both refusal and use, so each press is consumed once.
            if (Input.GetKey(KeyCode.E) || MyGameGolbal.is_click_boom_key)
            {
                // A single qualifying monster is enough to refuse and show the alert.
                for (int i = 0; i < UltimatePooling.PoolUtil.allLiveList.Count; i++)
                {
                    SortLiveUtil item = UltimatePooling.PoolUtil.allLiveList[i];
                    if (item.vMonster != null && !item.vMonster.isDead && !item.vMonster.isInRoom)
                    {
                        MyGameGolbal.vGameingUIRoot.showAlertTxt("先消灭掉这些烦人的怪物！", 2f);
                        MyGameGolbal.is_click_boom_key = false;
                        return;
                    }
                }
                useBoom();
            }
        }
    }

    void useBoom()
    {
        MyGameGolbal.is_click_boom_key = false;
        var hasItem = MyGameGolbal.playerObj.itemListObj.delAnyItemByKey("boom1", 1);
        // A false result from delAnyItemByKey aborts with an error before the collider or button
        // is touched.
        if (!hasItem)
        {
            MyGameGolbal.vGameingUIRoot.showErrTxt(Util.getItemNameTxt("boom1") + "数量不足", 2f);
            return;
        }

        // The collider and isInArea are switched off so the countdown cannot be started again.
        GetComponent<PolygonCollider2D>().enabled = false;
        MyGameGolbal.vGameingUIRoot.hideBtnBoom();
        isInArea = false;

        var boom = UltimatePooling.UltimatePool.spawn(MyGameGolbal.ready_boom_pb);
        boom.GetComponent<PlayNormalAnim>().playAnim("ready_boom");
        boom.transform.localScale = new Vector3(1f, 1f, 1f);
        boom.transform.SetParent(transform.parent);
        boom.transform.localPosition = boom_point.transform.localPosition;
        AudioController.Play("ready_boom");

        // The nested plans beep at 0, 1, 2 and 3 s and explode at 3.5 s.
        MyGameGolbal.globalTimeline.Plan(1f, () =>
        {
            AudioController.Play("ready_boom");
            MyGameGolbal.globalTimeline.Plan(1f, () =>
            {
                AudioController.Play("ready_boom");
                MyGameGolbal.globalTimeline.Plan(1f, () =>
                {
                    AudioController.Play("ready_boom");
                    MyGameGolbal.globalTimeline.Plan(0.5f, () =>
                    {
                        boomAnim();
                        Util.shakeCamera("boomCar_boom", string.Empty, 2);
                    });
                });
            });
        });
    }

    private void boomAnim()
    {
        // Effects play at 0.01 + 0.12k s; the barrier visual hides at 0.72 s and the parent
        // deactivates at 2 s.
        var time = 0.01f;
        foreach (var item in deadEffectAnimArr)
        {
            MyGameGolbal.globalTimeline.Plan(time, () =>
            {
                item.gameObject.SetActive(true);
                item.Play("boom_1");
                Util.shakeCamera("train_boom", string.Empty, 2);
                AudioController.Play("fire_ball_bone");
            });
            time += 0.12f;
        }

        MyGameGolbal.globalTimeline.Plan(0.72f, () =>
        {
            luzhang_show.SetActive(false);
        });

        MyGameGolbal.globalTimeline.Plan(2f, () =>
        {
            transform.parent.gameObject.SetActive(false);
        });
    }

    private CollectObj getBoomItem()
    {
        return MyGameGolbal.playerObj.itemListObj.getItem("boom1");
    }

    private bool checkHasBoomItem()
    {
        // True for any item object returned, whatever its quantity.
        var boomItem = getBoomItem();
        if (boomItem != null)
        {
            return true;
        }
        return false;
    }

    private void startSay()
    {
        isFirst = false;
        MyGameGolbal.vGameingUIRoot.showStroyTxt("该死，路障堵住了道路!", 3f);
        MyGameGolbal.globalTimeline.Plan(3f, () =>
        {
            MyGameGolbal.vGameingUIRoot.showStroyTxt("我应该在附近收集材料！", 2f);
        });
        MyGameGolbal.globalTimeline.Plan(5f, () =>
        {
            MyGameGolbal.vGameingUIRoot.showStroyTxt("制作" + Util.getItemNameTxt("boom1") + ",将它炸开！", 4f);
        });
    }

    private void startEvent()
    {
        // On later visits the hint comes almost at once; on the first visit it waits 9 s, until
        // the last story line (5 s + 4 s) ends.
        var tipTime = 0.01f;        
        if (isFirst)
        {
            SaveUtil.SetOneSysIsOpen(System_Name_All.make, 1);
            // Make UI is initialised only when its button's parent is inactive.
            if (!MyGameGolbal.vGameingUIRoot.btnM.transform.parent.gameObject.activeSelf)
            {
                MyGameGolbal.vGameingUIRoot.initMake();
                MyGameGolbal.vGameingUIRoot.openMakeNewIcon();
            }
            startSay();
            tipTime = 9f;
        }
        MyGameGolbal.globalTimeline.Plan(tipTime, () =>
        {
            // The item is checked when the plan fires, not on entry, so an item crafted during the
            // story still counts.
            if (!checkHasBoomItem())
            {                
                MyGameGolbal.vGameingUIRoot.showAlertTxt("附近收集材料，通过左下[02D014]制作[-]功能合成爆炸物", 3f);
            }
            else
            {
                MyGameGolbal.vGameingUIRoot.hideBtnDriveCar();
                MyGameGolbal.vGameingUIRoot.hideBtnSearch();
                MyGameGolbal.vGameingUIRoot.showBtnBoom();
                // Only PC and MOBILE get an alert; other device types get the button with no text.
                if (Build_Set.cur_device_type == device_type.PC)
                {
                    MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]E键[-]引爆！", 3f);
                }
                else if (Build_Set.cur_device_type == device_type.MOBILE)
                {
                    MyGameGolbal.vGameingUIRoot.showAlertTxt("按右边[02D014]爆破[-]按钮引爆！", 2f);
                }
            }
        });
    }

    void OnTriggerEnter2D(Collider2D trig)
    {
        // Entries are ignored once the game is over.
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (trig.gameObject.tag == "player_tag")
        {
            isInArea = true;
            startEvent();
        }
    }
    void OnTriggerExit2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            isInArea = false;
            // Leaving hides the button, and the cleared isInArea stops input polling.
            MyGameGolbal.vGameingUIRoot.hideBtnBoom();
        }
    }

}
