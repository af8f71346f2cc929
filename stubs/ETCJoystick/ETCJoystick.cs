// Stand-in for Easy Touch Controls' joystick (global ETCJoystick): holds whether it is active;
// there is no touch input here.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public bool activated = true;
}
