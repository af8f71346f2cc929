/*
 * Starts the monster's attack once when the task begins, then keeps the task running until the
 * monster is neither attacking nor hurting, and only then reports success.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement.PolyNav
{
    using BehaviorDesigner.Runtime.Tasks;

    [TaskDescription("Seek the target specified using PolyNav.")]
    [TaskCategory("Movement/PolyNav")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}SeekIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=3")]
    public class MonsterAttack : Action
    {
        V_Monster vMonster;
        public override void OnStart()
        {
            // OnStart fetches the V_Monster component itself, so the object must have one before
            // attackNow is called below.
            vMonster = gameObject.GetComponent<V_Monster>();
            base.OnStart();
            vMonster.attackNow();
        }

        public override TaskStatus OnUpdate()
        {
            if (vMonster.isAttacking == false && vMonster.isHurting == false)
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Running;

        }
       
    }
}
