/*
 * Runs the trigger zone that lets the player blow up a boom car with a boom1 item. When the player
 * enters, isInArea is set and a hint appears; when the player leaves, the flag clears and the
 * mobile button is hidden. While the player is inside, the E key or the global button flag calls
 * boomNow, which spends one boom1, turns off this zone and counts down before calling playAnim and
 * deadNow on the parent V_Destroy.
 */
using UnityEngine;
using UltimatePooling;


public class V_Destroy_Boom_Box : MonoBehaviour {
    bool isInArea;

    void Update() {
        this.checkUseBoom();
        // Game over takes the player out of the zone after this frame's check.
        if (MyGameGolbal.isGameOver) {
            this.isInArea = false;
        }
    }

    void checkUseBoom() {
        if (this.isInArea) {
            if (Input.GetKey(KeyCode.E) || MyGameGolbal.is_click_boom_key) {
                this.boomNow();
            }
        }
    }


    void boomNow() {
        // The button flag is cleared first so that one press fires only once.
        MyGameGolbal.is_click_boom_key = false;
        // When no boom1 can be removed, nothing is turned off and isInArea stays true, so holding
        // E shows the error again each frame.
        bool isDelSucess = MyGameGolbal.playerObj.itemListObj.delAnyItemByKey("boom1", 1);
        if (!isDelSucess) {
            MyGameGolbal.vGameingUIRoot.showErrTxt(Util.getItemNameTxt("boom1") + "数量不足", 2);
            return;
        }

        // Turning off the collider and isInArea stops a second detonation.
        this.GetComponent<PolygonCollider2D>().enabled = false;
        MyGameGolbal.vGameingUIRoot.hideBtnBoom();
        this.isInArea = false;


        V_Destroy curDestroy = (this.transform.parent.GetComponent<V_Destroy>());

        // 生成读秒动画
        GameObject pb_notice = UltimatePool.spawn(MyGameGolbal.ready_boom_pb);
        pb_notice.transform.SetParent(this.transform.parent);
        pb_notice.GetComponent<PlayNormalAnim>().playAnim("ready_boom");
        pb_notice.transform.localScale = new Vector3(0.45f, 0.45f, 1);
        pb_notice.transform.localPosition = curDestroy.blood.transform.localPosition;
        AudioController.Play("ready_boom");
        // Beeps at 0, 1, 2 and 3 seconds, then explodes at 3.5 seconds.
        MyGameGolbal.globalTimeline.Plan(1, () => {
            AudioController.Play("ready_boom");
            MyGameGolbal.globalTimeline.Plan(1, () => {
                AudioController.Play("ready_boom");
                MyGameGolbal.globalTimeline.Plan(1, () => {
                    AudioController.Play("ready_boom");
                    MyGameGolbal.globalTimeline.Plan(0.5f, () => {
                        curDestroy.playAnim("boom");
                        curDestroy.deadNow(MyGameGolbal.playerView);
                        Util.shakeCamera("boomCar_boom", string.Empty, 2);
                    });
                });
            });
        });
    }

    private CollectObj getBoomItem() {
        return MyGameGolbal.playerObj.itemListObj.getItem("boom1");
    }

    /// <summary>
    /// True when the item list returns any boom1 entry.
    /// </summary>
    private bool checkHasBoomItem() {
        CollectObj tempItem = this.getBoomItem();
        if (tempItem != null) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Without boom1 the hint suggests crafting one; otherwise it names the right button on mobile
    /// or the E key.
    /// </summary>
    void startAlert() {
        bool isHasBoomItem = this.checkHasBoomItem();
        if (!isHasBoomItem) {
            MyGameGolbal.vGameingUIRoot.showAlertTxt("可制作使用" + Util.getItemNameTxt("boom1") + "炸毁卡车");
        } else if (Build_Set.cur_device_type == device_type.MOBILE) {
            MyGameGolbal.vGameingUIRoot.showBtnBoom();
            MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]右侧按钮[-]引爆！");
        } else {
            MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]E键[-]引爆！");
        }
    }


    void OnTriggerEnter2D(Collider2D trig) {
        if (MyGameGolbal.isGameOver) {
            return;
        }
        if (trig.gameObject.tag == "player_tag") {
            this.isInArea = true;
            this.startAlert();
        }
    }
    void OnTriggerExit2D(Collider2D trig) {
        if (trig.gameObject.tag == "player_tag") {
            this.isInArea = false;
            MyGameGolbal.vGameingUIRoot.hideBtnBoom();
        }
    }
}
