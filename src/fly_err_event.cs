/*
 * Runs a floating-platform malfunction sequence. startEvent resets every platform in roadGroup,
 * shows init_ob, sounds an alert, sends enterRoad through startFlyDistroy and starts a 3 s cycle
 * in Update. endEvent returns the last platform and stops the cycle. The trigger collider is off
 * after Start and is enabled only by reset, so the event must be armed before the player can set
 * it off.
 */
using UnityEngine;

public class fly_err_event : MonoBehaviour {
    public GameObject[] roadGroup;
    public GameObject enterRoad;
    public GameObject init_ob;    
    private bool isStartEvent;
    private float checkTip;
    private int curGroupIdx = 0;
    private void Start()
    {
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
    }
    public void reset() {
        isStartEvent = false;
        checkTip = 3f;
        curGroupIdx = 0;
        init_ob.SetActive(false);
        for (int i = 0; i < roadGroup.Length; i++) {
            roadGroup[i].GetComponent<M_bigPit_floor_fly_1>().reset();
        }
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = true;
        }
    }
    private void Update() {
        if (!isStartEvent) { return; }
        checkTip -= Time.deltaTime;
        // Each tick raises platform curGroupIdx and returns the previous one. With three platforms
        // the ticks go: raise 0; raise 1 and return 0; raise 2 and return 1; return 2 only. Then
        // the index wraps to 0.
        if (checkTip <= 0) {
            checkTip = 3f;
            if (curGroupIdx < roadGroup.Length)
            {
                GameObject curRoad = roadGroup[curGroupIdx];
                curRoad.GetComponent<M_bigPit_floor_fly_1>().startFly();
                if (curGroupIdx == 0) {
                    // init_ob stays visible from startEvent until the first platform rises.
                    init_ob.SetActive(false);
                }
            }
            if (curGroupIdx != 0) {
                GameObject curRoad = roadGroup[curGroupIdx - 1];
                curRoad.GetComponent<M_bigPit_floor_fly_1>().startFlyBack();
            }
            curGroupIdx++;
            if (curGroupIdx == (roadGroup.Length+1)) {
                curGroupIdx = 0;
            }
        }
    }
    public void startEvent() {
        reset();
        init_ob.SetActive(true);
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
        AudioController.Play("event_alert", MyGameGolbal.playerView.transform);
        MyGameGolbal.vGameingUIRoot.showAlertTxt("系统警告:浮动平台紊乱。", 5f);
        enterRoad.GetComponent<M_bigPit_floor_fly_1>().startFlyDistroy();
        isStartEvent = true;
    }
    public void endEvent() {
        GameObject curRoad = roadGroup[roadGroup.Length-1];
        curRoad.GetComponent<M_bigPit_floor_fly_1>().startFlyBack();
        isStartEvent = false;
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            startEvent();
        }
    }    
}
