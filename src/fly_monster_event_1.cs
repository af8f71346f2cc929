/*
 * Runs timed enemy waves on floating platforms. startEvent marks the player's area, alerts, shows
 * the first platform's ob and sends an active enterRoad through startFlyDistroy. Update then
 * announces each wave shortly before raising its platform, and hides the previous platform's ob as
 * the next one appears. endEvent returns every platform, and cleanAllFloor resets them and clears
 * their monsters.
 */
using UnityEngine;

public class fly_monster_event_1 : MonoBehaviour {
    public GameObject[] monsterPlatGroup;
    public GameObject enterRoad;
    private bool isStartEvent;
    /// <summary>
    /// The two timers run together: checkTxtTip shows the wave announcement and checkTip raises the
    /// platform 2 s later.
    /// </summary>
    private float checkTxtTip;
    private float checkTip;
    private int curWaveIdx = 0;
    private void Start()
    {
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
    }
    public void reset() {
        isStartEvent = false;
        checkTip = 6f;
        checkTxtTip = 4f;
        curWaveIdx = 0;
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = true;
        }
    }
    public void cleanAllFloor() {
        for (int i = 0; i < monsterPlatGroup.Length; i++) {
            monsterPlatGroup[i].GetComponent<M_bigPit_floor_fly_2_monster>().reset();
            monsterPlatGroup[i].GetComponent<M_bigPit_floor_fly_2_monster>().clearMonster();
        }
    }
    private void Update() {
        // Timers freeze while the game is over.
        if (MyGameGolbal.isGameOver) { return; }
        if (!isStartEvent) { return; }
        checkTip -= Time.deltaTime;
        checkTxtTip -= Time.deltaTime;
        // Stops once every platform has been raised; the last platform's ob stays visible.
        if (curWaveIdx == monsterPlatGroup.Length) { return; }
        if (checkTxtTip <= 0f) {
            // Parked until the next wave sets it again.
            checkTxtTip = 999f;
            AudioController.Play("event_start");
            MyGameGolbal.vGameingUIRoot.showAlertTxt("第" + (1+curWaveIdx) + "波敌人出现", 3f);
        }
        if (checkTip <= 0)
        {
            // The gap grows with the wave index: after waves 0 to 3 the next wave rises 10 s
            // later, after 4 and 5 it rises 16 s later, then 20 s, each announced 2 s ahead. The
            // first wave is announced at 4 s and rises at 6 s.
            if (curWaveIdx <= 3)
            {
                checkTxtTip = 8f;
                checkTip = 10f;
            }
            else if (curWaveIdx > 3 && curWaveIdx <= 5)
            {
                checkTxtTip = 14f;
                checkTip = 16f;
            }else
            {
                checkTxtTip = 18f;
                checkTip = 20f;
            }            
            if (curWaveIdx < monsterPlatGroup.Length)
            {
                GameObject curRoad = monsterPlatGroup[curWaveIdx];
                curRoad.GetComponent<M_bigPit_floor_fly_2_monster>().startFly();
                curRoad.GetComponent<M_bigPit_floor_fly_2_monster>().ob.SetActive(true);
            }
            if (curWaveIdx != 0)
            {
                GameObject curRoad = monsterPlatGroup[curWaveIdx - 1];
                curRoad.GetComponent<M_bigPit_floor_fly_2_monster>().ob.SetActive(false);
            }
            curWaveIdx++;            
        }
    }
    public void startEvent()
    {
        reset();
        MyGameGolbal.playerObj.setCurAreaType(Player_in_area_type.map_1_big_pit);
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
        AudioController.Play("event_alert", MyGameGolbal.playerView.transform);
        MyGameGolbal.vGameingUIRoot.showAlertTxt("系统警告: 浮动平台归位错误", 5f);
        monsterPlatGroup[0].GetComponent<M_bigPit_floor_fly_2_monster>().ob.SetActive(true);
        if (enterRoad.activeSelf == true)
        {
            enterRoad.GetComponent<M_bigPit_floor_fly_1>().startFlyDistroy();
        }
        isStartEvent = true;
    }
    public void endEvent()
    {
        isStartEvent = false;
        for (int i = 0; i < monsterPlatGroup.Length; i++)
        {
            monsterPlatGroup[i].GetComponent<M_bigPit_floor_fly_2_monster>().startFlyBack();
        }
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            startEvent();
        }
    }
}
