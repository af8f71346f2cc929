/*
 * Rains fireballs onto a set of points, each on its own random timer. Entering the trigger or
 * calling startFire disables the polygon collider, gives each point a delay between rndStart and
 * rndEnd, and lets Update count down. A warning ring appears one second before a point's timer
 * expires. At zero a fireball drops onto the point, then becomes a pooled fireBoom with a brief
 * hit box, and the point gets a fresh delay. Start and endFire call reset, which stops the rain
 * and re-enables the trigger.
 */
using DG.Tweening;
using UnityEngine;
using UltimatePooling;
using Chronos;
public class fireStone : MonoBehaviour {
    public GameObject fireBallPb;
    public GameObject fireBoom;
    public GameObject fireRing;
    public GameObject[] pointArr;
    public bool isUseChildPoint = true;
    private float[] curSecondArr;
    private bool[] isRingingArr;
    public float rndStart = 3f;
    public float rndEnd = 5f;
    #region init
    private bool isStart;
    void Start () {
        reset();
    }
    void reset() {
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = true;
        }        
        if (isUseChildPoint) {
            // GetComponentsInChildren includes this transform, so the array is one shorter, and
            // entries named like this object are skipped.
            Transform[] childObArr = GetComponentsInChildren<Transform>();
            pointArr = new GameObject[childObArr.Length-1];
            int pointIdx = 0;
            for (int i = 0; i < childObArr.Length; i++) {
                if (name != childObArr[i].name) {
                    pointArr[pointIdx] = childObArr[i].gameObject;
                    pointIdx++;
                }
            }
        }
        // Timers and ring flags restart at zero with isStart false, so nothing fires until
        // startFire.
        curSecondArr = new float[pointArr.Length];
        isRingingArr = new bool[pointArr.Length];
        isStart = false;
    }
	// Update is called once per frame
	void Update () {
        if (!isStart) {
            return;
        }
        for (int i = 0; i < curSecondArr.Length; i++) {
            float curSecond = curSecondArr[i];
            curSecond -= Time.deltaTime;
            curSecondArr[i] = curSecond;
            // With a 4 s delay the ring shows at 3 s and the fireball drops at 4 s. A delay under
            // 1 s rings on the first frame.
            if (curSecond <=1 && !isRingingArr[i])
            {
                isRingingArr[i] = true;
                spawnDropRing(i);
            }
            
            if (curSecond <= 0)
            {
                // Parked so the point stays idle until the landing callback calls genTimeTip.
                curSecondArr[i] = 9999;
                spawnFireBall(i);
            }
        }
    }
    #endregion
    private void spawnDropRing(int idx)
    {
        GameObject curFireRing = UltimatePool.spawn(fireRing, transform.parent);
        curFireRing.transform.position = pointArr[idx].transform.position;
        MyGameGolbal.globalTimeline.Plan(2, () => {
            UltimatePool.despawn(curFireRing, 1);
        });
    }
    private void spawnFireBall(int idx) {
        GameObject curFireBall = UltimatePool.spawn(fireBallPb);
        curFireBall.GetComponent<ParticleSystemRenderer>().sortingLayerName = "sky_idx";
        // Starts 10 units above the point and falls onto it in 1 s; the impact sound is planned
        // 0.25 s early.
        curFireBall.transform.position = pointArr[idx].transform.position+new Vector3(0,10,0);
        float curTime = 1f;
        curFireBall.transform.DOMove(pointArr[idx].transform.position, curTime).SetEase(Ease.InSine);
        MyGameGolbal.globalTimeline.Plan(curTime - 0.25f, () => {
            AudioController.Play("fire_ball_bone", curFireBall.transform.position);
        });
        MyGameGolbal.globalTimeline.Plan(curTime, () => {
            // Uses Unity's destroyed-object comparison, so a destroyed fireStone skips the burst
            // and the rescheduling.
            if (this != null)
            {
                UltimatePool.despawn(curFireBall, 1);
                GameObject fireBoomInit = UltimatePool.spawn(fireBoom, transform.parent);
                fireBoomInit.transform.position = pointArr[idx].transform.position;
                if (Util.isShakeScreen(transform.position))
                {
                    Util.shakeCamera("playerHurt", string.Empty, 3);
                }
                // The burst's collider is on for only the first 0.5 s of its 2 s life.
                fireBoomInit.GetComponent<BoxCollider2D>().enabled = true;
                MyGameGolbal.globalTimeline.Plan(0.5f, () => {
                    fireBoomInit.GetComponent<BoxCollider2D>().enabled = false;
                });
                MyGameGolbal.globalTimeline.Plan(2f, () => {
                    UltimatePool.despawn(fireBoomInit, 1);
                });
                genTimeTip(idx);
            }           
        });        
    }
    private void genTimeTip(int idx) {
        curSecondArr[idx] = Random.Range(rndStart, rndEnd);
        isRingingArr[idx] = false;
    }
    public void endFire() {
        reset();
    }
    public void startFire() {
        if (GetComponent<PolygonCollider2D>() != null)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
        for (int i = 0; i < pointArr.Length; i++) {
            genTimeTip(i);
        }
        isStart = true;
    }
    private void OnTriggerEnter2D(Collider2D trig)
    {
        if (isStart) { return; }
        if (trig.gameObject.tag == "player_tag") {
            startFire();
        }
    }
}
