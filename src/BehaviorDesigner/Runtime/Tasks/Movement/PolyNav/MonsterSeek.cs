/*
 * Moves a monster toward a target with PolyNav until it is within attack range, as a Behavior
 * Designer action. OnStart first sets attackRange from the boss skill or spawner type through
 * resetBossRange. It then randomises speed if it is unset, overrides the range for 999-wave
 * monsters, picks the target (the wave target or the player's box, falling back to the monster's
 * own box) and sets a destination unless the prefab is flower or fort. OnUpdate measures the
 * distance between the monster's "box" child and the target and succeeds within attackRange plus
 * 0.4. Otherwise it keeps chasing and playing the move animation, stops while the monster is hurt
 * and hard, and destroys a non-boss mover that has not moved for 15 seconds. The order of steps in
 * OnStart decides which range wins, because later assignments overwrite earlier ones.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;


namespace BehaviorDesigner.Runtime.Tasks.Movement.PolyNav
{
    [TaskDescription("Seek the target specified using PolyNav.")]
    [TaskCategory("Movement/PolyNav")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=3")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}SeekIcon.png")]
    public class MonsterSeek : PolyNavMovement
    {


        /// <summary>
        /// Cached in OnStart; every later step reads its flags and config.
        /// </summary>
        private V_Monster vMonster;
        /// <summary>
        /// The monster's "box" child; distances are measured from it rather than from the root
        /// transform.
        /// </summary>
        private Transform box;
        private Transform tarBox;
        /// <summary>
        /// Position seen on the last update where the monster had moved; used with lagTime to
        /// detect a monster that is stuck.
        /// </summary>
        private Vector3 lastPos;
        /// <summary>
        /// Seconds the position has stayed unchanged without a break.
        /// </summary>
        private float lagTime;

        /// <summary>
        /// Starts at 2 and is replaced in OnStart for most monsters.
        /// </summary>
        [Tooltip("Start moving towards the target if the target is further than the specified distance")]
        public SharedFloat attackRange = 2;



        public override void OnStart()
        {


            vMonster = gameObject.GetComponent<V_Monster>();



            // Runs before the speed block, so for a non-boss with speed 0 the config attack_range
            // below replaces what this sets.
            resetBossRange();


            // Speed 0 means no speed was given in the tree. Here scale is 10% of moveSpeed and the
            // change lies from minus twice scale up to scale. For example, moveSpeed 5 gives scale
            // 0.5, a change from -1 to 0.5, and a speed from 4 to 5.5.
            if (speed.Value == 0)
            {
                float scale = vMonster.monsterSpRoot.moveSpeed * 0.1f;
                float changeVal = UnityEngine.Random.Range(-(2 * scale), scale);
                speed = vMonster.monsterSpRoot.moveSpeed + changeVal;
                if (!vMonster.isBoss())
                {
                    attackRange = vMonster.monsterSpRoot.attack_range;
                }
            }

            // Applied after everything else, so 999-wave monsters get 0.7, or 1.65 when attackType
            // is 2, for bosses too.
            if (vMonster.is999WaveMonster)
            {
                attackRange = 0.7f;
                if (vMonster.attackType == 2)
                {
                    attackRange = 1.65f;
                }
            }

            box = transform.Find("box");

            if (vMonster.is999WaveMonster)
            {
                tarBox = vMonster.waveTargetFor999;
            }
            else
            {
                tarBox = MyGameGolbal.playerViewJs.box.transform;
            }

            // With its own box as the target the measured distance is 0, so the task succeeds on
            // the first update that is not attacking.
            if (tarBox == null)
            {
                tarBox = box;
            }

            angularSpeed = 0;

            base.OnStart();

            // Flower and fort never get a destination; they wait in place and succeed only once
            // the target comes within range.
            if (vMonster.prefab_Name != Monster_All_Pb.flower && vMonster.prefab_Name != Monster_All_Pb.fort)
            {
                SetDestination(Target(), false);
            }


        }

        /// <summary>
        /// Sets attackRange from the current attack order type for bosses, and from the spawner
        /// setting for others. The first branch that matches wins, so the shared skill-name lists
        /// come before the attackType 2 test, and that test comes before the per-prefab checks. For
        /// example, a boss2 with attackType 2 on "skill2" gets 3, not 7.
        /// </summary>
        private void resetBossRange()
        {
            if (vMonster.isBoss())
            {
                if (
                  vMonster.getCurAttackOrderStr_type() == "skill101" ||
                  vMonster.getCurAttackOrderStr_type() == "skill103" ||
                  vMonster.getCurAttackOrderStr_type() == "skill110" ||
                  vMonster.getCurAttackOrderStr_type() == "skill111" ||
                  vMonster.getCurAttackOrderStr_type() == "skill113" ||
                  vMonster.getCurAttackOrderStr_type() == "skill115" ||
                  vMonster.getCurAttackOrderStr_type() == "skill117" ||
                  vMonster.getCurAttackOrderStr_type() == "skill122" ||
                  vMonster.getCurAttackOrderStr_type() == "skill123" ||
                  vMonster.getCurAttackOrderStr_type() == "skill127" ||
                  vMonster.getCurAttackOrderStr_type() == "skill1271" ||
                  vMonster.getCurAttackOrderStr_type() == "skill128"
                  )
                {
                    attackRange = 2.5f;
                }
                else if (
                  vMonster.getCurAttackOrderStr_type() == "skill102" ||
                  vMonster.getCurAttackOrderStr_type() == "skill104" ||
                  vMonster.getCurAttackOrderStr_type() == "skill106" ||
                  vMonster.getCurAttackOrderStr_type() == "skill118" ||
                  vMonster.getCurAttackOrderStr_type() == "skill119" ||
                  vMonster.getCurAttackOrderStr_type() == "skill120" ||
                  vMonster.getCurAttackOrderStr_type() == "skill121" ||
                  vMonster.getCurAttackOrderStr_type() == "skill124" ||
                  vMonster.getCurAttackOrderStr_type() == "skill125"
                  )
                {
                    attackRange = 1.8f;
                }
                else if (
                  vMonster.getCurAttackOrderStr_type() == "skill126"
                  )
                {
                    attackRange = 5f;
                }
                else if (
                     vMonster.getCurAttackOrderStr_type() == "skill105"
                     )
                {

                    // At 40 of 100 HP the ratio is 0.4, giving 3; at exactly half it is 0.8.
                    if ((float)vMonster.monsterObj.curHp / (float)vMonster.monsterObj.maxHp < 0.5)
                    {
                        attackRange = 3f;
                    }
                    else { attackRange = 0.8f; }
                }
                else if (
                     vMonster.getCurAttackOrderStr_type() == "skill107"
                     )
                {
                    attackRange = 1.3f;
                }
                else if (vMonster.getCurAttackOrderStr_type() == "skill108" || vMonster.getCurAttackOrderStr_type() == "skill109" || vMonster.getCurAttackOrderStr_type() == "skill112")
                {
                    attackRange = 1.5f;
                }
                else if (vMonster.attackType == 2)
                {
                    if (vMonster.prefab_Name == Monster_All_Pb.flower || vMonster.prefab_Name == Monster_All_Pb.fort)
                    {
                        attackRange = 11.0f;
                    }
                    else
                    {
                        attackRange = 3f;
                    }
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss2)
                {
                    if (vMonster.getCurAttackOrderStr_type() == "skill2")
                    {
                        attackRange = 7.0f;
                    }
                    else { attackRange = 1.5f; }
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss1)
                {
                    if (vMonster.getCurAttackOrderStr_type() == "skill4")
                    {
                        attackRange = 6.5f;
                    }
                    else { attackRange = 1.5f; }
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss4)
                {
                    if (vMonster.getCurAttackOrderStr_type() == "skill8" || vMonster.getCurAttackOrderStr_type() == "skill9")
                    {
                        attackRange = 3.0f;
                    }
                    else { attackRange = 1.5f; }
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss3)
                {
                    attackRange = 1.1f;
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss5)
                {
                    attackRange = 0.9f;
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss6)
                {


                    if (vMonster.getCurAttackOrderStr_type() == "skill2")
                    {
                        attackRange = 7.0f;
                    }
                    else if (vMonster.getCurAttackOrderStr_type() == "skill201")
                    {
                        attackRange = 4.0f;
                    }
                    else if (vMonster.getCurAttackOrderStr_type() == "skill122")
                    {
                        attackRange = 3.0f;
                    }
                    else
                    {
                        attackRange = 1.5f;
                    }
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss7)
                {
                    if (vMonster.getCurAttackOrderStr_type() == "skill10")
                    {
                        attackRange = 7.0f;
                    }
                    else if (vMonster.getCurAttackOrderStr_type() == "skill11" || vMonster.getCurAttackOrderStr_type() == "skill12")
                    {
                        attackRange = 3.0f;
                    }
                    else
                    {
                        attackRange = 1.3f;
                    }
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss8)
                {
                    if (vMonster.getCurAttackOrderStr_type() == "skill16")
                    {
                        attackRange = 5f;
                    }
                    else if (vMonster.getCurAttackOrderStr_type() == "skill17")
                    {
                        attackRange = 3.0f;
                    }
                    else if (vMonster.getCurAttackOrderStr_type() == "skill18")
                    {
                        attackRange = 5f;
                    }
                    else
                    {
                        attackRange = 1.3f;
                    }
                }
                else if (vMonster.prefab_Name == Monster_All_Pb.boss9)
                {
                    if (vMonster.getCurAttackOrderStr_type() == "skill13")
                    {
                        attackRange = 2.5f;
                    }
                    else if (vMonster.getCurAttackOrderStr_type() == "skill14")
                    {
                        attackRange = 3.0f;
                    }
                    else if (vMonster.getCurAttackOrderStr_type() == "skill15")
                    {
                        attackRange = 3f;
                    }
                    else
                    {
                        attackRange = 2.5f;
                    }
                }
                else
                {
                    attackRange = 0.8f;
                }


            }
            else
            {
                // Non-bosses change only for spawn_monster; any other type keeps the current
                // range, which is usually replaced in OnStart.
                if (vMonster.monsterSpRoot.attack_sp == "spawn_monster")
                {
                    if (vMonster.is_spawn_for_sp == false)
                    {
                        attackRange = 3.2f;
                    }
                    else
                    {
                        attackRange = 0.8f;
                    }
                }
            }



        }

        public override TaskStatus OnUpdate()
        {

            // While attacking, nothing is checked and the task stays Running.
            if (vMonster.isAttacking == false)
            {

                // The 0.4 margin widens the stop distance; an attackRange of 1.5 gives success at
                // a distance of 1.9 or less.
                float boxOff = 0.4f;
                float dis = Util.fromToPos(box.position, tarBox.position);
                if (dis <= (attackRange.Value + boxOff))
                {
                    return TaskStatus.Success;
                }
                else
                {
                    // A hurt and hard monster halts; otherwise the destination is refreshed every
                    // frame so the chase follows a target that moves.
                    if ((vMonster.isHurting && vMonster.isHard))
                    {
                        Stop();
                    }
                    else
                    {
                        if (vMonster.prefab_Name != Monster_All_Pb.flower && vMonster.prefab_Name != Monster_All_Pb.fort)
                        {
                            SetDestination(Target(), true);
                        }
                        // Move is requested only when the current base-layer state is something
                        // else.
                        if (vMonster.anim.GetCurrentAnimatorStateInfo(0).IsName("move") == false)
                        {
                            vMonster.anim.Play("move");
                        }
                    }

                    // Stuck check: Unity's Vector3 != treats near-identical positions as equal, so
                    // each such frame adds deltaTime. After 15 seconds in a row, destroyMy(false)
                    // runs and the timer resets. This also counts frames where the monster was
                    // stopped for being hurt.
                    if (!vMonster.isBoss())
                    {
                        if (vMonster.prefab_Name != Monster_All_Pb.flower && vMonster.prefab_Name != Monster_All_Pb.fort)
                        {
                            if (vMonster.transform.position != lastPos)
                            {
                                lastPos = vMonster.transform.position;
                                lagTime = 0;
                            }
                            else
                            {
                                lagTime += Time.deltaTime;
                                if (lagTime >= 15f)
                                {
                                    lagTime = 0;
                                    vMonster.destroyMy(false);
                                }
                            }
                        }

                    }

                }
            }


            return TaskStatus.Running;
        }

        // Return targetPosition. If target is assigned then a new destination will be set
        private Vector3 Target()
        {
            // Read fresh on each call, so every SetDestination uses where the target is now.
            return tarBox.position;
        }

        public override void OnReset()
        {
            base.OnReset();
        }
    }
}
