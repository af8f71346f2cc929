// Stand-in for ProCamera2D (namespace Com.LuisPedroFonseca.ProCamera2D): the camera components hold
// the values the game sets; no camera is moved. A cinematic has no targets here, so Play only
// counts that it was started.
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
        public int timesPlayed { get; private set; }

        public void Play()
        {
            timesPlayed++;
        }
    }

    public class ProCamera2DPointerInfluence : MonoBehaviour
    {
    }
}
