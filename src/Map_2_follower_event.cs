/*
 * start_event takes a follower from the pool and places it at the spawn point's world position;
 * each call spawns another.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;

public class Map_2_follower_event : MonoBehaviour {

    public GameObject follower_pb;
    public GameObject spawn_point;

    public void start_event()
    {
        var follow = UltimatePooling.UltimatePool.spawn(follower_pb);
        follow.transform.position = spawn_point.transform.position;
    }
}
