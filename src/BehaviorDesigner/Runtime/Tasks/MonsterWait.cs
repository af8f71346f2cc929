/*
 * Holds a monster in its idle animation for a random time before it moves or attacks, as a
 * Behavior Designer action. OnStart picks a lower and upper bound from the monster's config and
 * draws waitDuration between them. It uses the move-before pair when isMoveBefore is set and the
 * attack pair otherwise, the fast pair when isFastAtk is 1, and a fixed 2 to 3 second window for
 * three named prefabs in the attack case. OnUpdate returns Running and re-plays idle whenever
 * another state has taken over, until the time has passed and the monster is neither attacking nor
 * hurting. OnPause moves startTime forward by the paused span, so paused time does not count
 * toward the wait.
 */
using UnityEngine;


namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    public class MonsterWait : Action
    {

        /// <summary>
        /// Chooses the bounds: true uses the before-move constants, false uses the before-attack
        /// constants or the fixed boss window.
        /// </summary>
        public bool isMoveBefore;
        private V_Monster vMonster;


        /// <summary>
        /// Seconds to wait, drawn once on each start.
        /// </summary>
        private float waitDuration;

        // The time which the task started
        private float startTime;
        // The time which the task was paused
        private float pauseTime;

        public override void OnStart()
        {
            startTime = Time.time;

            vMonster = gameObject.GetComponent<V_Monster>();

            float beforeIdleTimeStart = 0;
            float beforeIdleTimeEnd = 0;
            // With no attack_sp both bounds stay 0, so waitDuration is 0 and the task can succeed
            // on its first update once the monster is free.
            if (vMonster.monsterSpRoot.attack_sp != null)
            {
                if (isMoveBefore)
                {
                    if (vMonster.monsterSpRoot.isFastAtk == 1)
                    {
                        beforeIdleTimeStart = Consts.const_monster_ai_before_move_wait_start_fast;
                        beforeIdleTimeEnd = Consts.const_monster_ai_before_move_wait_end_fast;
                    }
                    else
                    {
                        beforeIdleTimeStart = Consts.const_monster_ai_before_move_wait_start_normal;
                        beforeIdleTimeEnd = Consts.const_monster_ai_before_move_wait_end_normal;
                    }




                }
                else
                {
                    // These prefabs are checked before isFastAtk, so they get 2 to 3 seconds
                    // whatever their fast setting is.
                    if (vMonster.prefab_Name == Monster_All_Pb.boss5 || vMonster.prefab_Name == Monster_All_Pb.yi_xing2 || vMonster.prefab_Name == Monster_All_Pb.yi_xing2_for_spawn)
                    {
                        beforeIdleTimeStart = 2.0f;
                        beforeIdleTimeEnd = 3.0f;
                    }
                    else if (vMonster.monsterSpRoot.isFastAtk == 1)
                    {
                        beforeIdleTimeStart = Consts.const_monster_ai_before_attack_wait_start_fast;
                        beforeIdleTimeEnd = Consts.const_monster_ai_before_attack_wait_end_fast;
                    }
                    else
                    {
                        beforeIdleTimeStart = Consts.const_monster_ai_before_attack_wait_start_normal;
                        beforeIdleTimeEnd = Consts.const_monster_ai_before_attack_wait_end_normal;
                    }
                }
            }
            else
            {
                Debug.Log(" 怪 " + vMonster.prefab_Name + " 无配置？");
            }


            // The float overload of Random.Range includes both ends; with 2 and 3 the wait is any
            // value from 2 to 3.
            waitDuration = UnityEngine.Random.Range(beforeIdleTimeStart, beforeIdleTimeEnd);

            if (vMonster != null && !vMonster.isDead && vMonster.anim != null)
            {
                vMonster.anim.Play("idle");
            }
        }

        public override TaskStatus OnUpdate()
        {


            // Started at 10.0 with a wait of 2.5, this first holds on a frame where Time.time is
            // past 12.5.
            if (startTime + waitDuration < Time.time)
            {

                // After the time is up, the task keeps returning Running until both flags are
                // false, so the wait can run over.
                if (vMonster.isAttacking == false && vMonster.isHurting == false)
                {
                    return TaskStatus.Success;
                }

            }
            else
            {
                // Idle is forced only while the time is still running, not while waiting on the
                // attack or hurt flags.
                if (vMonster.anim != null)
                {
                    if (vMonster.anim.GetCurrentAnimatorStateInfo(0).IsName("idle") == false)
                    {
                        vMonster.anim.Play("idle");
                    }
                }

            }


            return TaskStatus.Running;



        }

        public override void OnPause(bool paused)
        {
            if (paused) {
                //暂停
                pauseTime = Time.time;
            } else {
                // Paused at 5 and resumed at 8 moves startTime 3 seconds later, so the remaining
                // wait is unchanged.
                startTime += (Time.time - pauseTime);
            }
        }
    }
}
