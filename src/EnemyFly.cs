/*
 * Runs a flying enemy that, once startFly attaches it to the player view, drifts near a fixed
 * local offset and bombs targets in repeated volleys. FixedUpdate drives it while isStart is set.
 * A move timer retargets position tweens, and a fire-delay timer calls fireReady to choose boom
 * lines. readyPointShow then keeps crosshairs on the crossing points of five fixed lines with each
 * chosen line. After fireNowTip, fireNow sends pooled bullets there and plans explosions on the
 * global timeline. Crossing a world-position threshold calls deadNow. reset must run before the
 * first aim, because it fills the three 20-slot lists that later code indexes.
 */
using Chronos;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFly : MonoBehaviour
{
    public GameObject my_light;
    public GameObject wing;
    /// <summary>
    /// Parent captured in Awake; startFly moves the object under the player view, so reset and
    /// deadNow reattach it here.
    /// </summary>
    private Transform initParent;

    public GameObject lineStart1;
    public GameObject lineEnd1;

    public GameObject lineStart2;
    public GameObject lineEnd2;

    public GameObject lineStart3;
    public GameObject lineEnd3;

    public GameObject lineStart4;
    public GameObject lineEnd4;

    public GameObject lineStart5;
    public GameObject lineEnd5;

    /// <summary>
    /// Read in pairs: boom line n uses elements 2n and 2n+1 as its end points.
    /// </summary>
    public GameObject[] BoomLineArr;
    public GameObject boomEffect;
    public GameObject shootZhunxin;
    public GameObject bullet;
    /// <summary>
    /// Indexed by i / 5, so the bullets for the k-th chosen line all start from bulletPoints[k].
    /// </summary>
    public GameObject[] bulletPoints;

    public Animator[] deadEffectAnimArr;
    private SpriteRenderer sp;

    private bool isStart;

    /// <summary>
    /// Fixed base offset inside the player view; random moves add to it rather than accumulate,
    /// keeping x within [-2.02, 0.48] and y within [1.59, 3.09].
    /// </summary>
    private float localX = -0.52f;
    private float localY = 0.59f;
    private float moveDelayTip;

    /// <summary>
    /// Countdown before aiming; fireNowTip then counts from aiming to firing, with -1 marking that
    /// the volley has fired.
    /// </summary>
    private float fireDelayTip;
    private float fireNowTip;
    private bool isFireReadyStart;

    /// <summary>
    /// Five crossing points per chosen line, packed so that slot k*5 + j holds fixed line j+1
    /// crossed with the k-th chosen line.
    /// </summary>
    private List<Vector3> curReadyPointArr;
    private List<int> lineNumArr;

    /// <summary>
    /// Volleys fired so far; fireReady uses it to choose how many lines to target.
    /// </summary>
    private int fireCount;

    /// <summary>
    /// Slot-aligned with curReadyPointArr; a null slot means nothing has been spawned for it yet,
    /// otherwise the pooled object is reactivated.
    /// </summary>
    private List<GameObject> zhunXinArr;
    private List<GameObject> bulletArr;
    private Vector3 initPos;
    private void Awake()
    {
        sp = GetComponent<SpriteRenderer>();

        // Capacity only: the lists stay empty until reset adds the 20 entries that index-based
        // writes need.
        curReadyPointArr = new List<Vector3>(20);
        lineNumArr = new List<int>();

        zhunXinArr = new List<GameObject>(20);
        bulletArr = new List<GameObject>();

        initPos = transform.position;

        initParent = transform.parent;
    }

    public void reset()
    {
        my_light.SetActive(true);
        wing.SetActive(true);

        isStart = false;
        MyGameGolbal.isFlyEventing = false;

        // Pooled objects are hidden and their references dropped, so the next run spawns fresh
        // ones instead of reusing these.
        foreach (var gameObj in zhunXinArr)
        {
            if (gameObj != null)
            {
                gameObj.SetActive(false);
            }
        }
        zhunXinArr.Clear();

        foreach (var gameObj in bulletArr)
        {
            if (gameObj != null)
            {
                gameObj.SetActive(false);
            }
        }
        bulletArr.Clear();

        curReadyPointArr.Clear();

        fireCount = 0;

        localX = -0.52f;
        localY = 0.59f;
        // After reset the first move comes at 3 s, aiming at 9.5 s and firing 2 s after aiming.
        moveDelayTip = 3;

        fireDelayTip = 9.5f;
        isFireReadyStart = false;
        fireNowTip = 2f;

        sp.color = Color.white;

        // Twenty slots hold five points for each of up to four lines.
        for (var i = 0; i < 20; i++)
        {
            zhunXinArr.Add(null);
            bulletArr.Add(null);
            curReadyPointArr.Add(Vector3.zero);
        }

        // Kills running move tweens so they cannot pull the object away after it is repositioned.
        transform.DOKill();
        transform.SetParent(initParent);
        transform.position = initPos;

        AudioController.Stop("air_plane");
    }

    void deadNow()
    {
        AudioController.Stop("air_plane");
        isStart = false;
        my_light.SetActive(false);
        wing.SetActive(false);
        // Fades to transparent in 0.01 s; reset restores the white, opaque colour.
        DG.Tweening.ShortcutExtensions43.DOFade(sp, 0f, 0.01f);
        // Effect k plays at 0.01 + 0.12k seconds, so with five effects the last one plays at 0.49
        // s.
        var time = 0.01f;
        foreach (var item in deadEffectAnimArr)
        {
            MyGameGolbal.globalTimeline.Plan(time, () =>
            {
                item.gameObject.SetActive(true);
                item.Play("boom");
                Util.shakeCamera("train_boom", string.Empty, 2);
                AudioController.Play("fire_ball_bone");
            });
            time += 0.12f;
        }

        MyGameGolbal.globalTimeline.Plan(2f, () =>
        {
            transform.SetParent(initParent);
            gameObject.SetActive(false);
            MyGameGolbal.isFlyEventing = false;
        });
    }

    void FixedUpdate()
    {
        if (!isStart)
        {
            return;
        }

        // Death is checked before movement and firing, so no further volley starts in the step
        // that triggers it.
        if (transform.position.x > 181f)
        {
            if (transform.position.y < -1092f)
            {
                deadNow();
                return;
            }
        }

        // A new target is chosen every 2.5 s with a tween of the same length, so the moves chain
        // without pauses.
        moveDelayTip -= Time.fixedDeltaTime;
        if (moveDelayTip <= 0)
        {
            moveDelayTip = 2.5f;

            var moveX = UnityEngine.Random.Range(-1.5f, 1f);
            transform.DOLocalMoveX(localX + moveX, 2.5f).SetEase(Ease.Linear);

            var moveY = UnityEngine.Random.Range(1f, 2.5f);
            transform.DOLocalMoveY(localY + moveY, 2.5f).SetEase(Ease.Linear);
        }

        // The aim timer only counts between volleys; fireNow sets it to 2.7 s, making each later
        // cycle 2.7 s of waiting plus 2 s of aiming.
        if (!isFireReadyStart)
        {
            fireDelayTip -= Time.fixedDeltaTime;
            if (fireDelayTip <= 0)
            {
                fireReady();
                isFireReadyStart = true;
            }
        }
        // Points are recomputed every step, so the crosshairs follow the current positions of the
        // line objects.
        if (isFireReadyStart)
        {
            readyPointShow();
            // The -1 sentinel stops this countdown until fireNow sets it back to 2 s.
            if (fireNowTip != -1)
            {
                fireNowTip -= Time.fixedDeltaTime;
                if (fireNowTip <= 0f)
                {
                    fireNowTip = -1;
                    fireNow();
                }
            }
        }

    }

    public void startFly()
    {
        // Starts 6 units above the view's origin and tweens to the base offset over 3 s, just as
        // the first random move is due.
        transform.SetParent(MyGameGolbal.playerView.transform);
        transform.localPosition = new Vector3(0, 6f, 0f);

        transform.DOLocalMoveX(localX, 3f);
        transform.DOLocalMoveY(localY, 3f);

        AudioController.Play("air_plane");
        isStart = true;
        MyGameGolbal.isFlyEventing = true;
    }

    void updateFirePoint()
    {
        int idx = 0;
        for (int idx2 = 0; idx2 < lineNumArr.Count; idx2++)
        {

            var curNum = lineNumArr[idx2] * 2;

            // Each chosen line writes five consecutive slots, so the second line fills slots 5 to
            // 9.
            curReadyPointArr[idx++] = ClacUtil.GetCrossPoint(lineStart1.transform.position, lineEnd1.transform.position, BoomLineArr[curNum].transform.position, BoomLineArr[curNum + 1].transform.position);
            curReadyPointArr[idx++] = ClacUtil.GetCrossPoint(lineStart2.transform.position, lineEnd2.transform.position, BoomLineArr[curNum].transform.position, BoomLineArr[curNum + 1].transform.position);
            curReadyPointArr[idx++] = ClacUtil.GetCrossPoint(lineStart3.transform.position, lineEnd3.transform.position, BoomLineArr[curNum].transform.position, BoomLineArr[curNum + 1].transform.position);
            curReadyPointArr[idx++] = ClacUtil.GetCrossPoint(lineStart4.transform.position, lineEnd4.transform.position, BoomLineArr[curNum].transform.position, BoomLineArr[curNum + 1].transform.position);
            curReadyPointArr[idx++] = ClacUtil.GetCrossPoint(lineStart5.transform.position, lineEnd5.transform.position, BoomLineArr[curNum].transform.position, BoomLineArr[curNum + 1].transform.position);
        }
    }

    void fireReady()
    {
        lineNumArr.Clear();
        // For fireCount 0–1, one line is picked with Random.Range(0, 5), which gives 0 to 4; for
        // 2–4 and for 5 or more, two and three values come from ClacUtil.GetRandomArray.
        if (fireCount >= 0 && fireCount <= 1)
        {
            lineNumArr.Add(UnityEngine.Random.Range(0, 5));
        }
        else if (fireCount >= 2 && fireCount <= 4)
        {
            lineNumArr = ClacUtil.GetRandomArray(2, 0, 4);
        }
        else if (fireCount >= 5)
        {
            lineNumArr = ClacUtil.GetRandomArray(3, 0, 4);
        }
        else
        {
            lineNumArr = ClacUtil.GetRandomArray(4, 0, 4);
        }
    }

    void readyPointShow()
    {
        updateFirePoint();
        // Only the first Count*5 slots are touched; with two lines, slots 0 to 9 are used.
        for (var i = 0; i < lineNumArr.Count * 5; i++)
        {
            if (zhunXinArr[i] == null)
            {
                var curZhunxing = UltimatePooling.UltimatePool.spawn(shootZhunxin);
                zhunXinArr[i] = curZhunxing;
                curZhunxing.transform.position = curReadyPointArr[i];
            }
            else
            {
                zhunXinArr[i].SetActive(true);
                zhunXinArr[i].transform.position = curReadyPointArr[i];
            }

        }

    }

    void fireNow()
    {
        // Each slot's crosshair is hidden and its bullet launched from its line's start point
        // toward the crossing point.
        for (var i = 0; i < lineNumArr.Count * 5; i++)
        {
            zhunXinArr[i].SetActive(false);
            GameObject curBullet = null;
            if (bulletArr[i] == null)
            {
                curBullet = UltimatePooling.UltimatePool.spawn(bullet);
                bulletArr[i] = curBullet;
                curBullet.transform.position = bulletPoints[i / 5].transform.position;
            }
            else
            {
                bulletArr[i].SetActive(true);
                bulletArr[i].transform.position = bulletPoints[i / 5].transform.position;
            }

            var curBullet2 = bulletArr[i];
            var isOpenBox = false;
            // Slots 4, 9, 14 and 19 are the fifth fixed line's crossing for each chosen line; only
            // those explosions get an enabled collider.
            switch (i)
            {
                case 4:
                case 9:
                case 14:
                case 19:
                case 24:
                    isOpenBox = true;
                    break;
                default:
                    break;
            }
            // The bullet's flight time and its explosion delay share this value, so the blast
            // appears as the bullet arrives.
            var curTime = UnityEngine.Random.Range(0.1f, 0.6f);

            // Per-iteration locals are captured by the lambda, because C# shares a single i across
            // all iterations of a for loop.
            var tarPoint = curReadyPointArr[i];
            bulletArr[i].transform.DOMove(tarPoint, curTime);

            MyGameGolbal.globalTimeline.Plan(curTime, () =>
            {
                var b = UltimatePooling.UltimatePool.spawn(boomEffect);
                b.transform.position = tarPoint;
                b.GetComponent<PlayNormalAnim>().playAnim("boom");
                if (isOpenBox)
                {
                    // Set both ways because the pooled effect can keep the collider state from its
                    // previous use.
                    b.GetComponent<PolygonCollider2D>().enabled = true;
                }
                else
                {
                    b.GetComponent<PolygonCollider2D>().enabled = false;
                }

                curBullet2.SetActive(false);
                Util.shakeCamera("monster_hurt", string.Empty, 8);
                AudioController.Play("fire_ball_bone");
            });
        }

        // Rearms the cycle: aiming resumes after 2.7 s, and firing follows 2 s after that.
        isFireReadyStart = false;
        fireNowTip = 2f;
        fireDelayTip = 2.7f;
        fireCount++;
    }
}
