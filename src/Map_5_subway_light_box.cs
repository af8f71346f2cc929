/*
 * Flashes a short coloured light sequence inside the train room once that room comes within 4
 * units of this object. Update polls Map_5_subway_train_main through MyGameGolbal for its current
 * room, and showOneRoomLight picks the red, blue or zi_ prefab set, then schedules six steps 0.05
 * seconds apart on globalTimeline, each spawning pooled pieces at named anchors under the room's
 * light node and despawning them 0.05 seconds later. isPlaying is never cleared here, so each
 * instance plays once.
 */
using UnityEngine;
using UltimatePooling;

public class Map_5_subway_light_box : MonoBehaviour
{
    //指定灯光的颜色
    [Range(1, 5)]
    public int lightColor;

    bool isPlaying;
    void Update()
    {
        // The train script registers itself in its Awake; until then there is no room to test.
        if (MyGameGolbal.map_5_subway_train_main == null)
        {
            return;
        }
        // getCurRoom returns the room at the train's curNo, so the check follows whichever room
        // goNextRoom last opened.
        GameObject curRoom = MyGameGolbal.map_5_subway_train_main.getCurRoom();
        if (curRoom != null && isPlaying == false)
        {
            float tmpDis = Util.fromToPos(curRoom.transform.position, transform.position);
            if (tmpDis < 4)
            {
                isPlaying = true;
                showOneRoomLight(curRoom);
            }
        }
    }
    void showOneRoomLight(GameObject curRoom)
    {
        GameObject curWindowPb;
        GameObject curBigPb;
        GameObject curDoorPb;
        // lightColor 1 is red, 2 is blue, and every other value (3 to 5 under the Range) uses the
        // zi_ set.
        if (lightColor == 1)
        {
            curWindowPb = MyGameGolbal.map_5_subway_train_main.red_window_pb;
            curDoorPb = MyGameGolbal.map_5_subway_train_main.red_door_pb;
            curBigPb = MyGameGolbal.map_5_subway_train_main.red_big_pb;
        }
        else if (lightColor == 2)
        {
            curWindowPb = MyGameGolbal.map_5_subway_train_main.blue_window_pb;
            curDoorPb = MyGameGolbal.map_5_subway_train_main.blue_door_pb;
            curBigPb = MyGameGolbal.map_5_subway_train_main.blue_big_pb;
        }
        else
        {
            curWindowPb = MyGameGolbal.map_5_subway_train_main.zi_window_pb;
            curDoorPb = MyGameGolbal.map_5_subway_train_main.zi_door_pb;
            curBigPb = MyGameGolbal.map_5_subway_train_main.zi_big_pb;
        }
        float skipTime = 0.05f;
        // Needs a child named like the room itself that holds a light node with door_1 to door_6,
        // window_1 to window_3 and big_1 to big_6 anchors.
        Transform lightParent = curRoom.transform.Find(curRoom.name).Find("light");
        // Step 0 runs at once: two door pieces and big_1.
        GameObject door1_1 = UltimatePool.spawn(curDoorPb, curRoom.transform);
        GameObject door1_2 = UltimatePool.spawn(curDoorPb, curRoom.transform);
        GameObject big1 = UltimatePool.spawn(curBigPb, curRoom.transform);
        door1_1.transform.position = lightParent.Find("door_1").position;
        door1_2.transform.position = lightParent.Find("door_2").position;
        big1.transform.position = lightParent.Find("big_1").position;
        big1.transform.localScale = new Vector3(1, 1, 1);
        // Every piece is despawned skipTime after it appears, so normally only one step's pieces
        // show at a time; step 0's despawn and step 1's spawn share the same 0.05 delay.
        MyGameGolbal.globalTimeline.Plan(skipTime, delegate
        {
            UltimatePool.despawn(door1_1, 1);
            UltimatePool.despawn(door1_2, 1);
            UltimatePool.despawn(big1, 1);
        });

        // Steps then alternate window and door groups at 0.05, 0.10, 0.15, 0.20 and 0.25 seconds,
        // each with the next big_ piece; the last pieces go away at 0.30 seconds.
        MyGameGolbal.globalTimeline.Plan(skipTime * 1, delegate
        {
            // lightParent is checked again because these callbacks run later; Unity's null
            // comparison catches a light node destroyed in the meantime.
            if (lightParent != null)
            {
                GameObject window1 = UltimatePool.spawn(curWindowPb, curRoom.transform);
                GameObject big2 = UltimatePool.spawn(curBigPb, curRoom.transform);
                window1.transform.position = lightParent.Find("window_1").position;
                big2.transform.position = lightParent.Find("big_2").position;
                big2.transform.localScale = new Vector3(1, 1, 1);
                MyGameGolbal.globalTimeline.Plan(skipTime, delegate
                {
                    UltimatePool.despawn(window1, 1);
                    UltimatePool.despawn(big2, 1);
                });
            }
        });

        MyGameGolbal.globalTimeline.Plan(skipTime * 2, delegate
        {
            if (lightParent != null)
            {
                GameObject door2_1 = UltimatePool.spawn(curDoorPb, curRoom.transform);
                GameObject door2_2 = UltimatePool.spawn(curDoorPb, curRoom.transform);
                GameObject big3 = UltimatePool.spawn(curBigPb, curRoom.transform);
                door2_1.transform.position = lightParent.Find("door_3").position;
                door2_2.transform.position = lightParent.Find("door_4").position;
                big3.transform.position = lightParent.Find("big_3").position;
                big3.transform.localScale = new Vector3(1, 1, 1);
                MyGameGolbal.globalTimeline.Plan(skipTime, delegate
                {
                    UltimatePool.despawn(door2_1, 1);
                    UltimatePool.despawn(door2_2, 1);
                    UltimatePool.despawn(big3, 1);
                });
            }
        });

        MyGameGolbal.globalTimeline.Plan(skipTime * 3, delegate
        {
            if (lightParent != null)
            {
                GameObject window2 = UltimatePool.spawn(curWindowPb, curRoom.transform);
                GameObject big4 = UltimatePool.spawn(curBigPb, curRoom.transform);
                window2.transform.position = lightParent.Find("window_2").position;
                big4.transform.position = lightParent.Find("big_4").position;
                big4.transform.localScale = new Vector3(1, 1, 1);
                MyGameGolbal.globalTimeline.Plan(skipTime, delegate
                {
                    UltimatePool.despawn(window2, 1);
                    UltimatePool.despawn(big4, 1);
                });
            }
        });

        MyGameGolbal.globalTimeline.Plan(skipTime * 4, delegate
        {
            if (lightParent != null)
            {
                GameObject door3_1 = UltimatePool.spawn(curDoorPb, curRoom.transform);
                GameObject door3_2 = UltimatePool.spawn(curDoorPb, curRoom.transform);
                GameObject big5 = UltimatePool.spawn(curBigPb, curRoom.transform);
                door3_1.transform.position = lightParent.Find("door_5").position;
                door3_2.transform.position = lightParent.Find("door_6").position;
                big5.transform.position = lightParent.Find("big_5").position;
                big5.transform.localScale = new Vector3(1, 1, 1);
                MyGameGolbal.globalTimeline.Plan(skipTime, delegate
                {
                    UltimatePool.despawn(door3_1, 1);
                    UltimatePool.despawn(door3_2, 1);
                    UltimatePool.despawn(big5, 1);
                });
            }
        });

        MyGameGolbal.globalTimeline.Plan(skipTime * 5, delegate
        {
            if (lightParent != null)
            {
                GameObject window3 = UltimatePool.spawn(curWindowPb, curRoom.transform);
                GameObject big6 = UltimatePool.spawn(curBigPb, curRoom.transform);
                window3.transform.position = lightParent.Find("window_3").position;
                big6.transform.position = lightParent.Find("big_6").position;
                big6.transform.localScale = new Vector3(1, 1, 1);
                MyGameGolbal.globalTimeline.Plan(skipTime, delegate
                {
                    UltimatePool.despawn(window3, 1);
                    UltimatePool.despawn(big6, 1);
                });
            }
        });
    }
}
