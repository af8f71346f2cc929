/*
 * Runs a boss-skill bomb that is set, flies and explodes, choosing its explosion from its tag and
 * the sendStr of its boss_skill_one_ball. OnSpawned restarts the "set_boom" animation,
 * set_boom_play_end arms its trigger, and any trigger contact while the game is not over plays the
 * fly animation. playBoom disarms the trigger and spawns the matching explosion with the bomb's
 * damage, opening the explosion's collider for 0.1 seconds. For "dian_qiu" it also launches light
 * balls from random placement points, and for "bing_dong" it passes a buff to the explosion. The
 * bomb then returns itself to the pool.
 */
using UnityEngine;
using UltimatePooling;
using Chronos;
using DG.Tweening;
using System;
using System.Collections.Generic;




public class land_boom : MonoBehaviour
{
    public CircleCollider2D box;
    public GameObject boom_pb;
    public GameObject boom_pb_2;
    public GameObject light_ball_pb;
    public GameObject ice_boom_pb;
    public GameObject light_boom_pb;
    public boss_skill_one_ball bas;
    public Animator animator;
    public Transform[] skill_placeBall_pointArr;

    void OnSpawned(PoolGroup pool)
    {
        animator.Play("set_boom");
    }
    void playBoom()
    {
        // Disarmed first, so further contacts cannot replay the fly animation while it explodes.
        this.box.enabled = false;
        GameObject boom_pb_tmp = boom_pb;
        // The tag check comes first, so a tagged bomb uses boom_pb_2 whatever its sendStr is, and
        // plays no sound here.
        if (this.tag == "boss_skill_atk_box_tag")
        {
            boom_pb_tmp = boom_pb_2;
        }
        else if (bas.sendStr == "dian_qiu")
        {
            boom_pb_tmp = light_boom_pb;
            AudioController.Play("dian_boom_hurt");
        }
        else if (bas.sendStr == "bing_dong")
        {

            boom_pb_tmp = ice_boom_pb;
            AudioController.Play("ice_boom");

        }
        else
        {
            AudioController.Play("fire_ball_bone");
        }
        GameObject boom_go = UltimatePool.spawn(boom_pb_tmp);
        boom_go.GetComponent<PlayNormalAnim>().playAnim("boom");
        boss_skill_one_ball aaa = boom_go.GetComponent<boss_skill_one_ball>();
        aaa.damageObj = bas.damageObj;
        // This local shadows the bomb's own box field; the closure captures the explosion's
        // collider and closes it after 0.1 seconds, giving a short damage window.
        CircleCollider2D box = boom_go.GetComponent<CircleCollider2D>();
        box.enabled = true;
        MyGameGolbal.globalTimeline.Plan(0.1f, () =>
        {
            if (box != null)
            {
                box.enabled = false;
            }
        });
        boom_go.transform.position = this.transform.position + new Vector3(0.073f, 0.044f, 0);
        if (bas.sendStr == "dian_qiu")
        {
            AudioController.Play("dian_cast_light_ball");
            // sendVal1 gives the ball count, and indices are requested from 0 to the last
            // placement point. Each ball deals a quarter of the bomb's damage, rounded up: 30
            // becomes 7.5, then 8.
            int val = Convert.ToInt16(bas.sendVal1);
            List<int> indexArr = ClacUtil.GetRandomArray(val, 0, skill_placeBall_pointArr.Length - 1);
            DamageObj ballDamageObj = new DamageObj(4, Mathf.CeilToInt(bas.damageObj.damage * 0.25f), 0f);
            for (int i = 0; i < indexArr.Count; i++)
            {
                if (i == 0 || i == 3)
                {
                    AudioController.Play("dian_cast_light_ball");
                }
                // Copied for each loop pass, so each planned callback keeps its own point.
                Vector3 tarPosTmp = skill_placeBall_pointArr[indexArr[i]].position;
                MyGameGolbal.globalTimeline.Plan(0.01f, () =>
                {
                    if (this != null)
                    {
                        GameObject ball = UltimatePool.spawn(light_ball_pb);
                        boss_skill_one_ball bas2 = ball.GetComponent<boss_skill_one_ball>();
                        bas2.damageObj = ballDamageObj;
                        ball.transform.position = this.transform.position + new Vector3(0, 0.29f, 0);
                        // The ball travels 10 units directly away from its chosen point, at linear
                        // speed over 6 seconds.
                        Vector3 moveTo = ball.transform.position - (tarPosTmp - ball.transform.position).normalized * 10;
                        ball.transform.DOMove(moveTo, 6).SetEase(Ease.Linear);
                    }
                });
            }
        }
        else if (bas.sendStr == "bing_dong")
        {
            aaa.sendBuff = "buff9104";
            aaa.sendStr = bas.sendVal1.ToString();
        }
        // Runs before the 0.01-second callbacks fire; they read the bomb's position when they run
        // and are skipped if it has been destroyed.
        UltimatePool.despawn(gameObject, 1);
    }

    void playFly()
    {
        AudioController.Play("skill1_fire");
        animator.Play("boom_fly");
    }

    void set_boom_play_end()
    {
        box.enabled = true;
    }

    void OnTriggerEnter2D(Collider2D trig)
    {
          // There is no filter on what entered the trigger; any collider that enters does it.
          if(MyGameGolbal.isGameOver==false)
        playFly();

       
    }
}
