/*
 * Draws five red segments between paired start and end objects in the scene view, only while
 * Consts.show_sort_line is set; it adds no play-time behaviour.
 */
using UnityEngine;

public class EnemyFlyBoomLine : MonoBehaviour {

    public GameObject start1;
    public GameObject end1;
    public GameObject start2;
    public GameObject end2;
    public GameObject start3;
    public GameObject end3;
    public GameObject start4;
    public GameObject end4;
    public GameObject start5;
    public GameObject end5;

    void OnDrawGizmos()
    {
        // With the flag off, nothing is drawn and none of the end-point fields are read.
        if (!Consts.show_sort_line)
        {
            return;
        }
        Gizmos.color = Color.red;
        Gizmos.DrawLine(start1.transform.position, end1.transform.position);
        Gizmos.DrawLine(start2.transform.position, end2.transform.position);
        Gizmos.DrawLine(start3.transform.position, end3.transform.position);
        Gizmos.DrawLine(start4.transform.position, end4.transform.position);
        Gizmos.DrawLine(start5.transform.position, end5.transform.position);
    }
}
