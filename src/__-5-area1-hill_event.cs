/*
 * Drops a rain of stones when the player first enters the trigger: Map_5_area1_hill_event sets
 * isGuide to lock the player, starts Map_5_area1_stone_ball and opens a choice UI two seconds
 * later. Map_5_area1_stone_ball then spawns pooled stones at random points and random intervals,
 * and shakes the camera with a sound once a second, until reset stops it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UltimatePooling;

#region 列车相关控制
//列车顶上的石头生成
public class Map_5_area1_hill_event : MonoBehaviour
{
    //石头生成
    public Map_5_area1_stone_ball stoneBallJs;
    //火车
    public Map_5_subway_train_main train;
    //玩家去的位置
    public GameObject goToPos;

    //开始
    bool isStart;

    void OnTriggerEnter2D(Collider2D trig)
    {
        // isStart makes this fire once until reset.
        if (trig.gameObject.tag == "player_tag" && isStart == false)
        {
            startEvent();
        }
    }
    //重置
    public void reset()
    {
        isStart = false;
        stoneBallJs.reset();
    }
    //触发石头掉落
    void startEvent()
    {
        //永久无法攻击
        isStart = true;
        MyGameGolbal.isGuide = 1;
        AudioController.Stop("playerMove1");
        MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
        //石头掉落
        stoneBallJs.startEvent();
        //提示
        MyGameGolbal.globalTimeline.Plan(2f, delegate
        {
            MyGameGolbal.vGameingUIRoot.openChoose(1, 9);
        });
    }
}
#endregion

public class Map_5_area1_stone_ball : MonoBehaviour
{
    //展示石头的点
    public GameObject[] showPointArr;
    //动态生成的石头的预设
    public GameObject stoneBallPb1;
    public GameObject stoneBallPb2;
    public GameObject stoneBallPb3;

    //开始
    bool isStart;
    float spawnTip;
    float playSoundTip;

    void Start()
    {
        reset();
    }
    //重置
    public void reset()
    {
        isStart = false;
        spawnTip = 0;
        playSoundTip = 0;
    }
    void Update()
    {
        if (isStart == false)
        {
            return;
        }
        //生成
        spawnTip -= Time.deltaTime;
        if (spawnTip <= 0)
        {
            spawnBall();
            // The next stone comes after a random 0 to 0.4 seconds, roughly five a second on
            // average.
            spawnTip = UnityEngine.Random.Range(0f, 0.4f);
        }
        //声音
        playSoundTip -= Time.deltaTime;
        // playSoundTip starts at 0, so the first shake and sound come on the first started frame.
        if (playSoundTip <= 0)
        {
            playSoundTip = 1;
            Util.shakeCamera("map_5_stone_ball", string.Empty, 2);
            AudioController.Play("subway_stone_fall");
        }
    }
    //生成一个石头
    void spawnBall()
    {
        GameObject curBall = stoneBallPb1;
        // Integer Random.Range excludes the upper bound, giving 1 to 3, one per prefab.
        int tmpRand = UnityEngine.Random.Range(1, 4);
        if (tmpRand == 1)
        {
            curBall = stoneBallPb1;
        }
        else if (tmpRand == 2)
        {
            curBall = stoneBallPb2;
        }
        else if (tmpRand == 3)
        {
            curBall = stoneBallPb3;
        }
        GameObject ball = UltimatePool.spawn(curBall, transform.parent);
        ball.GetComponent<SpriteRenderer>().sortingLayerName = "sky_idx";
        //定位
        int tmpIdx = UnityEngine.Random.Range(0, showPointArr.Length);
        ball.transform.position = showPointArr[tmpIdx].transform.position;
        //运动
        float tTime = 1f;
        // Each stone falls 23 units over 1 second and is despawned when the fall ends.
        ball.transform.DOMove(ball.transform.position + new Vector3(0f, -23, 0f), tTime).SetEase(Ease.InSine);
        //自动销毁
        MyGameGolbal.globalTimeline.Plan(tTime, delegate
        {
            UltimatePool.despawn(ball, 1);
        });
    }
    //重置
    public void endEvent()
    {
        reset();
    }
    //触发
    public void startEvent()
    {
        isStart = true;
    }
}
