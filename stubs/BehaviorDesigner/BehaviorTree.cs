// Stand-in for Behavior Designer's BehaviorTree component (BehaviorDesigner.Runtime). No tree
// asset exists, so no graph runs: starting (EnableBehavior) and stopping (DisableBehavior) the
// behaviour change nothing here.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour
    {
        public void EnableBehavior()
        {
        }

        public void DisableBehavior()
        {
        }
    }
}
