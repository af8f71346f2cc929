/*
 * Runs the runaway-car gauntlet. When the player enters this trigger, startRace plays a
 * ProCamera2D cinematic, sends the player's game_shadow out to camera_move_point and back, and
 * shows alert texts. Update then spawns a pooled car every 1.5 s, cycling through three lanes.
 * Each car tweens from its start point to its end point over 8 s and is despawned afterwards. A
 * child carRaceEnd calls eventOver to stop spawning and close lockEnd, and resetEvent rearms
 * everything.
 */
using UnityEngine;
using DG.Tweening;
using UltimatePooling;
public class carRace : MonoBehaviour {
    public GameObject[] carPbArr;
    public GameObject[] startPointArr;
    public GameObject[] endPointArr;
    public GameObject lockEnd;
    public GameObject lockStart;
    public GameObject camera_move_point;
    public Com.LuisPedroFonseca.ProCamera2D.ProCamera2DCinematics Cinematics;
    private Vector3 initScale;
    /// <summary>
    /// The first car comes 3 s after the race starts and later ones every 1.5 s.
    /// </summary>
    private float spawnDelayTimeTip = 3f;
    private bool isStart = false;
    private int curFlyCarIdx = 0;
    [HideInInspector]
    public bool isGameOver = false;
    public void resetEvent() {
        isStart = false;
        isGameOver = false;
        lockStart.SetActive(false);
        lockEnd.SetActive(false);
        spawnDelayTimeTip = 3f;
    }
    public void eventOver() {
        if (!isGameOver) {
            isGameOver = true;
            lockEnd.SetActive(true);
        }        
    }
	// Update is called once per frame
	void Update () {
        if (!isStart || isGameOver) { return; }
        spawnDelayTimeTip -= Time.deltaTime;
        if (spawnDelayTimeTip <= 0f) {
            spawnDelayTimeTip = 1.5f;
            // Only lanes 0, 1 and 2 are used, so each of the three arrays needs at least three
            // entries.
            if (curFlyCarIdx >= 3) { curFlyCarIdx = 0; }
            spawnCar(curFlyCarIdx++);
        }
    }
    private void spawnCar(int idx) {
        GameObject curPrefab = carPbArr[idx];
        GameObject car = UltimatePool.spawn(curPrefab, transform.parent);
        car.transform.position = startPointArr[idx].transform.position;
        float tweenTime = 8f;
        car.transform.DOMove(endPointArr[idx].transform.position, tweenTime);
        // The despawn is planned for the same 8 s as the tween, so the car is returned to the pool
        // as it arrives.
        MyGameGolbal.globalTimeline.Plan(tweenTime, () => {
            if (car != null) {
                UltimatePool.despawn(car, 1);
            }           
        });        
    }
    private void startRace() {
        lockStart.SetActive(false);
        MyGameGolbal.isGuide = 1;
        MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
        AudioController.Stop("playerMove1");
        MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
        // Captured before the tweens so the shadow snaps back to its exact local position after
        // the 3.5 s plus 4 s out-and-back move.
        Vector3 initLocalPos = MyGameGolbal.playerViewJs.game_shadow.transform.localPosition;
        MyGameGolbal.playerViewJs.game_shadow.transform.DOMove(camera_move_point.transform.position, 3f).SetEase(Ease.Linear);
        MyGameGolbal.playerViewJs.game_shadow.transform.DOScale(new Vector3(MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 2f, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 2f, 1f), 3f).SetEase(Ease.Linear);
        MyGameGolbal.globalTimeline.Plan(3.5f, () => {
            MyGameGolbal.playerViewJs.game_shadow.transform.DOMove(MyGameGolbal.playerView.transform.position, 4f).SetEase(Ease.OutQuad);
            MyGameGolbal.playerViewJs.game_shadow.transform.DOScale(new Vector3(MyGameGolbal.playerViewJs.game_shadow_init_scale.x, MyGameGolbal.playerViewJs.game_shadow_init_scale.y, 1f), 4f).SetEase(Ease.Linear);
            MyGameGolbal.globalTimeline.Plan(4, () => {
                MyGameGolbal.playerViewJs.game_shadow.transform.localPosition = initLocalPos;
            });
        });

        Cinematics.Play();
        // isGuide is 1 during the 7 s cinematic and then -1, and each change is followed by
        // checkGuideShowUI.
        MyGameGolbal.globalTimeline.Plan(7, () => {
            MyGameGolbal.isGuide = -1;          
            MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
        });
        AudioController.Play("event_alert", MyGameGolbal.playerView.transform);
        MyGameGolbal.vGameingUIRoot.showAlertTxt("警报！无人运输车故障，请小心!",5f);
        MyGameGolbal.globalTimeline.Plan(6f, () => {
            MyGameGolbal.vGameingUIRoot.showStroyTxt("注意躲避，小心通过!",4f);
            
        });
        
        isStart = true;
        curFlyCarIdx = 0;
    }
    void OnTriggerEnter2D(Collider2D trig) {
        // Ignored once started or finished, so re-entering cannot restart the race until
        // resetEvent runs.
        if (isStart || isGameOver) { return; }
        if (trig.gameObject.tag == "player_tag")
        {
            startRace();
        }        
    }
}
