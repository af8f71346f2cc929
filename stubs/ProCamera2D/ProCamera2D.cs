// Stand-in for ProCamera2D (namespace Com.LuisPedroFonseca.ProCamera2D): the camera components hold
// the values the game sets; no camera is moved. A cinematic has no targets here, so Play does
// nothing.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public float HorizontalFollowSmoothness = 0.15f;
        public float VerticalFollowSmoothness = 0.15f;
        public float OffsetX;
        public float OffsetY;
    }

    public class ProCamera2DCinematics : MonoBehaviour
    {
        public void Play()
        {
        }
    }

    public class ProCamera2DPointerInfluence : MonoBehaviour
    {
    }
}
