// Stand-in for the Behavior Designer movement pack's PolyNav base task
// (BehaviorDesigner.Runtime.Tasks.Movement.PolyNav): the inherited members the game's movement
// tasks use, all working through the owner's PolyNavAgent (added when the owner has none).
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement.PolyNav
{
    public abstract class PolyNavMovement : Action
    {
        // 0 is the unset value; the game's tasks then take their speed from their own data.
        public SharedFloat speed = 0f;
        public SharedFloat angularSpeed = 0f;
        public SharedFloat arriveDistance = 0.2f;

        protected PolyNavAgent agent;

        public override void OnStart()
        {
            findAgent();
            agent.maxSpeed = speed.Value;
        }

        private void findAgent()
        {
            if (agent == null && gameObject != null)
            {
                agent = gameObject.GetComponent<PolyNavAgent>();
                if (agent == null)
                {
                    agent = gameObject.AddComponent<PolyNavAgent>();
                }
            }
        }

        // The flag is passed on re-paths from an update; a straight-line agent re-paths at no cost,
        // so both calls set the goal the same way.
        protected bool SetDestination(Vector3 target, bool isUpdate)
        {
            return SetDestination(target);
        }

        protected bool SetDestination(Vector3 target)
        {
            return agent.SetDestination(new Vector2(target.x, target.y));
        }

        protected void UpdateSpeed(float newSpeed)
        {
            speed.Value = newSpeed;
            agent.maxSpeed = newSpeed;
        }

        protected bool HasPath()
        {
            return agent.hasPath && agent.remainingDistance > arriveDistance.Value;
        }

        protected bool HasArrived()
        {
            return !agent.hasPath || agent.remainingDistance <= arriveDistance.Value;
        }

        protected Vector3 Velocity()
        {
            Vector2 v = agent.currentVelocity;
            return new Vector3(v.x, v.y, 0f);
        }

        protected void Stop()
        {
            if (agent != null)
            {
                agent.Stop();
            }
        }

        public override void OnReset()
        {
            speed = 0f;
            angularSpeed = 0f;
            arriveDistance = 0.2f;
        }
    }
}
