/*
 * Drops pooled fireballs at each show point on independent random 6 to 11 s timers, but only near
 * the player. A point whose timer expires while the player is more than 3.5 units away just draws
 * a new delay. Each fireball starts 6 units above its point and falls 13 units in 1 s, sorted on
 * the building layer by that point's showPointOrder. startFire arms all timers, and Start and
 * endFire call reset, which zeroes them and stops Update.
 */
using UnityEngine;
using DG.Tweening;
using UltimatePooling;
using Chronos;
public class fly_fire_ball_round_1 : MonoBehaviour {
    private float rndStart = 6f;
    private float rndEnd = 11f;
    public GameObject[] showPointArr;
    /// <summary>
    /// Indexed in step with showPointArr, so it must be at least as long.
    /// </summary>
    public int[] showPointOrder;
    public GameObject fireBallPb;
    private float[] curSecondArr;
    private bool isStart;
    #region 初始化
    private void Start()
    {
        reset();
    }
    private void reset() {
        curSecondArr = new float[showPointArr.Length];
        isStart = false;
    }
    #endregion
    private void Update() {
        if (!isStart) {
            return;
        }
        for (int i = 0; i < curSecondArr.Length; i++)
        {
            float curSecond = curSecondArr[i];
            curSecond -= Time.deltaTime;
            curSecondArr[i] = curSecond;
            if (curSecond <= 0)
            {
                // Parked until spawnFireBall sets a new delay, either at once or when the fireball
                // is despawned.
                curSecondArr[i] = 9999;
                spawnFireBall(i);
            }
        }
    }
    private void spawnFireBall(int idx)
    {
        if (Util.fromToPlayer(showPointArr[idx].transform.position) > 3.5f)
        {
            genTimeTip(idx);
        }
        else {
            GameObject curFireBall = UltimatePool.spawn(fireBallPb, transform.parent);
            curFireBall.transform.position = showPointArr[idx].transform.position + new Vector3(0, 6f, 0);
            curFireBall.GetComponent<ParticleSystemRenderer>().sortingLayerName = "building_idx";
            curFireBall.GetComponent<ParticleSystemRenderer>().sortingOrder = showPointOrder[idx];
            float curTween = 1f;
            curFireBall.transform.DOMove(curFireBall.transform.position + new Vector3(0, -13f, 0), curTween).SetEase(Ease.InSine);
            MyGameGolbal.globalTimeline.Plan(curTween, () => {
                UltimatePool.despawn(curFireBall, 1);
                if (this != null)
                {
                    genTimeTip(idx);
                }
            });
        }
    }
    private void genTimeTip(int idx)
    {
        curSecondArr[idx] = Random.Range(rndStart, rndEnd);
    }
    public void endFire()
    {
        reset();
    }
    public void startFire()
    {
        for (int i = 0; i < showPointArr.Length; i++)
        {
            genTimeTip(i);
        }
        isStart = true;
    }
}
