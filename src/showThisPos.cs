/*
 * Marker holding colorId, limited to 1–5; OnDrawGizmos draws nothing.
 */
using UnityEngine;

public class showThisPos : MonoBehaviour {

    [Range(1, 5)]
    public int colorId = 1;

    void OnDrawGizmos()
    {
    }
}
