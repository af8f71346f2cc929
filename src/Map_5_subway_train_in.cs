/*
 * Starts the train's 16 second arrival tween when the player enters this trigger; reset puts the
 * train back at its start and re-arms the trigger.
 */
using UnityEngine;
using DG.Tweening;

//地图-5-列车进站
public class Map_5_subway_train_in : MonoBehaviour
{
    //关联火车车
    public GameObject train;
    //火车开始位置
    public GameObject train_start_pos;
    //火车结束的位置
    public GameObject train_end_pos;

    //重置
    public void reset()
    {
        train.transform.DOKill();
        train.transform.position = train_start_pos.transform.position;
        GetComponent<PolygonCollider2D>().enabled = true;
    }

    #region 跳跃list
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag" && MyGameGolbal.isGameOver == false)
        {
            // Disabling its own collider keeps later entries from restarting the tween until
            // reset.
            GetComponent<PolygonCollider2D>().enabled = false;
            startMoveTarin();
        }
    }
    void startMoveTarin()
    {
        AudioController.Play("subway_train_in");
        train.transform.DOMove(train_end_pos.transform.position, 16).SetEase(Ease.OutSine);
    }
    #endregion
}
