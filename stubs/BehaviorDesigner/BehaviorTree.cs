// Stand-in for Behavior Designer's BehaviorTree component (BehaviorDesigner.Runtime). No tree
// asset exists, so no graph runs: the component keeps its enabled state and whether the behaviour
// was started (EnableBehavior, or enabling the component) or stopped (DisableBehavior, or
// disabling it), as ExecutionStatus.
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour
    {
        private bool running;

        public TaskStatus ExecutionStatus
        {
            get { return running ? TaskStatus.Running : TaskStatus.Inactive; }
        }

        public void EnableBehavior()
        {
            running = true;
        }

        public void DisableBehavior()
        {
            running = false;
        }

        private void OnEnable()
        {
            running = true;
        }

        private void OnDisable()
        {
            running = false;
        }
    }
}
