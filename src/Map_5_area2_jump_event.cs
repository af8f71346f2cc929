/*
 * Plays a scripted sequence when the player enters this trigger while the game is running: isGuide
 * is set to lock the player, the train tweens away over 16 seconds, and nested globalTimeline.Plan
 * callbacks fade to black at 11 seconds, move the player to goToPos at 14 and fade back in at 17.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

//地图-5-跳上列车
public class Map_5_area2_jump_event : MonoBehaviour
{
    //火车
    public GameObject train;  
    //火车的结束位置
    public GameObject moveEndPos;
    //玩家去的位置
    public GameObject goToPos;

    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag" && MyGameGolbal.isGameOver == false)
        {
            startEvent();
        }
    }
    //触发
    void startEvent()
    {
        //永久无法攻击
        MyGameGolbal.isGuide = 1;
        AudioController.Stop("playerMove1");
        // Direction 6 and the idle animation are forced before the sequence starts.
        MyGameGolbal.playerViewJs.v_playerInput.playerDir = 6;
        MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
        //火车开走
        AudioController.PlayAmbienceSound("subway_train_cross", 1f, 0f, 0f);
        train.transform.DOMove(moveEndPos.transform.position, 16).SetEase(Ease.Linear);
        MyGameGolbal.globalTimeline.Plan(11, delegate
        {
            MyGameGolbal.playerViewJs.blackMainForChangeMap.SetActive(true);
            MyGameGolbal.playerViewJs.blackMainForChangeMap.GetComponent<TweenAlpha>().PlayForward();
            AudioController.Play("jump_train");
            MyGameGolbal.globalTimeline.Plan(3, delegate
            {
                // z is forced to 0, so only the x and y of goToPos are used.
                MyGameGolbal.playerViewJs.setPlayerPos(new Vector3(goToPos.transform.position.x, goToPos.transform.position.y, 0), 2);
                MyGameGolbal.globalTimeline.Plan(3, delegate
                {
                    // isGuide -1 ends the lock set at the start; checkGuideShowUI then refreshes
                    // the UI for that state.
                    MyGameGolbal.isGuide = -1;
                    MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
                    MyGameGolbal.playerViewJs.blackMainForChangeMap.GetComponent<TweenAlpha>().PlayReverse();
                });
            });
        });
    }
}
