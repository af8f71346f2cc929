using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement.PolyNav
{
    [TaskDescription("Flee from the target specified using NavMesh 2D.")]
    [TaskCategory("Movement/PolyNav")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=4")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}FleeIcon.png")]
    public class WormFlee : PolyNavMovement
    {
        [Tooltip("The distance to look ahead when fleeing")]
        private Transform box;
        private Transform tarBox;

        private V_Worm vWorm;

        private Vector3 targetPosition;
        private bool hasMoved;

        public override void OnStart()
        {

            vWorm = GetComponent<V_Worm>();

            box = transform.Find("box");
            tarBox = MyGameGolbal.playerViewJs.box.transform;
            targetPosition = tarBox.position;

            speed = vWorm.moveSpeed;
            base.OnStart();
        }

        public override TaskStatus OnUpdate()
        {

            // Set the destination as the target
            SetDestination(Target(), false);

            // hasMoved makes the move and idle animations play only when the path state changes,
            // not on every frame.
            if (HasPath() && !hasMoved)
            {
                vWorm.anim.Play("move");
                hasMoved = true;
            }
            else if (!HasPath() && hasMoved)
            {
                Stop();
                hasMoved = false;
                vWorm.anim.Play("idle");
            }


            // The task hasn't yet reached the target
            return TaskStatus.Running;
        }

        // Return the flee position based upon the target position
        private Vector3 Target()
        {
            float distance;
            distance = (tarBox.position - box.position).magnitude;

            float speed;
            speed = Velocity().magnitude;




            float lookAhead = 0;
            float val = 5;
            // Look-ahead is capped at 5. For example, at distance 10 and speed 4 it is 10/4*5 =
            // 12.5, but at speed 1 it stays 5.
            if (speed <= distance / val)
            {
                lookAhead = val;
            }
            else
            {
                lookAhead = (distance / speed) * val;
            }




            var lastTargetPosition = targetPosition;
            targetPosition = tarBox.position;

            // The target's move since the last frame, scaled by look-ahead, predicts where the
            // target will be. On the first call the last position is the one taken at task start.
            var futurePosition = targetPosition + (targetPosition - lastTargetPosition) * lookAhead;

            // The flee point is always 5 units from the worm, directly away from that predicted
            // position.
            return transform.position + (transform.position - futurePosition).normalized * 5;
        }
    }
}
