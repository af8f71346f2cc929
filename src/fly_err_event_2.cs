/*
 * Runs a second platform sequence in which each roadGroup entry carries both an
 * M_bigPit_floor_fly_1 and a fireStone. On an 8 s cycle, each tick raises one platform and starts
 * its fireballs while the previous platform returns and stops them. startEvent also ends the
 * preceding fly_err_event, shrinks the player's hurt box, plans curPlan's startFlyDistroy after 5
 * s and starts the surrounding fly_fire_ball_round_1. endEvent, reached through
 * fly_err_event_2_end, undoes these.
 */
using UnityEngine;

public class fly_err_event_2 : MonoBehaviour {
    public GameObject[] roadGroup;
    public GameObject curPlan;
    public GameObject frontErrEvent;
    private bool isStratEvent;
    private float checkTip;
    private int curGroupIdx = 0;
    /// <summary>
    /// The collider starts off and only reset enables it, so the event can start only after being
    /// armed.
    /// </summary>
    private void Start()
    {
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
    }
    public void reset()
    {
        isStratEvent = false;
        checkTip = 3f;
        curGroupIdx = 0;
        for (int i = 0; i < roadGroup.Length; i++)
        {
            roadGroup[i].GetComponent<M_bigPit_floor_fly_1>().reset();
            roadGroup[i].GetComponent<fireStone>().endFire();
        }
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = true;
        }
    }
    private void Update()
    {
        if (!isStratEvent) { return; }
        checkTip -= Time.deltaTime;
        if (checkTip <= 0)
        {
            // The first tick comes 3 s after startEvent, from reset, and later ticks every 8 s.
            checkTip = 8f;
            if (curGroupIdx < roadGroup.Length)
            {
                GameObject curRoad = roadGroup[curGroupIdx];
                curRoad.GetComponent<M_bigPit_floor_fly_1>().startFly();
                curRoad.GetComponent<fireStone>().startFire();
            }
            if (curGroupIdx != 0)
            {
                GameObject curRoad = roadGroup[curGroupIdx - 1];
                curRoad.GetComponent<M_bigPit_floor_fly_1>().startFlyBack();
                curRoad.GetComponent<fireStone>().endFire();
            }
            curGroupIdx++;
            if (curGroupIdx == (roadGroup.Length + 1))
            {
                curGroupIdx = 0;
            }
        }
    }
    public void startEvent()
    {
        reset();
        
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
        AudioController.Play("event_alert", MyGameGolbal.playerView.transform);
        MyGameGolbal.vGameingUIRoot.showAlertTxt("系统警告:熔炉损坏!", 5f);
        MyGameGolbal.globalTimeline.Plan(5f, () => {            
            // Skips the delayed call if this component was destroyed during the 5 s wait.
            if (this != null)
            {
                curPlan.GetComponent<M_bigPit_floor_fly_1>().startFlyDistroy();
            }            
        });
        // Stops the earlier sequence's cycle and returns its last platform.
        frontErrEvent.GetComponent<fly_err_event>().endEvent();
        isStratEvent = true;
        BoxCollider2D curBox2D = MyGameGolbal.playerView.GetComponent<BoxCollider2D>();
        // Overrides the player's BoxCollider2D for this stage; endEvent restores it through
        // resetHurtBox.
        curBox2D.offset = new Vector2(0.0135f, -0.29f);
        curBox2D.size = new Vector2(0.02299f, 0.0238f);
        //startFireball
        transform.Find("fire_all_round").GetComponent<fly_fire_ball_round_1>().startFire();
    }
    public void endEvent()
    {
        isStratEvent = false;
        MyGameGolbal.playerViewJs.resetHurtBox();
        GameObject curRoad = roadGroup[roadGroup.Length - 1];
        curRoad.GetComponent<M_bigPit_floor_fly_1>().startFlyBack();
        curRoad.GetComponent<fireStone>().endFire();
        //endFireball
        transform.Find("fire_all_round").GetComponent<fly_fire_ball_round_1>().endFire();
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            startEvent();
        }
    }
}
