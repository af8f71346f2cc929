// The world: destroying and searching for drops, skills, driving, spawning, and the
// chapters' scripted events joined to their host.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class WorldTests : GameTest
{
    /// <summary>An object of the chapter's scene: a blank with the game's class, filled and woken.</summary>
    static T Place<T>(string name, Action<T> set = null) where T : Component { return (T)Place(typeof(T), name, set == null ? null : c => set((T)c)); }

    static Component Place(Type type, string name, Action<Component> set, Transform parent = null, Type also = null)
    {
        GameObject go = Blank.Create(name, parent ?? MyGameGolbal.curVMapService_Main.transform);
        go.SetActive(false);
        go.AddComponent<BoxCollider2D>();
        Component c = null;
        // The optional also-type is added before the main type and nulls are dropped. The loop's
        // last component, the main type, is returned.
        foreach (Type k in new[] { also, type }.Where(k => k != null))
        {
            c = go.AddComponent(k);
            // The caller's setter applies only to the main type. Otherwise, including for the
            // also-type, the scene table entry under the class name is used, if one exists.
            Action<Component> lay = k == type && set != null ? set : scene.TryGetValue(k.Name, out Action<Component> s) ? s : null;
            lay?.Invoke(c);
            // FillFields runs after the setter, and only for MonoBehaviours.
            if (c is MonoBehaviour) Blank.FillFields(c);
        }
        go.SetActive(true);
        return c;
    }

    /// <summary>Objects the scene lays under an event: n of them, each with the given classes.</summary>
    static GameObject[] Parts(Component under, int n, Type type, Type also = null)
    {
        // Each part goes through Place with no setter, so a part whose class has a scene entry
        // gets its own parts in turn. Names run from type name plus 0 to n − 1.
        return Enumerable.Range(0, n).Select(i => Place(type, type.Name + i, null, under.transform, also).gameObject).ToArray();
    }

    static void Walk(Component c, string msg = "OnTriggerEnter2D")
    {
        // Sends the message with the player's "box" part tagged "player_tag". Passing
        // "OnTriggerExit2D" walks out instead.
        c.gameObject.SendMessage(msg, CombatTests.PlayerPart("box", "player_tag"));
    }

    [Fact]
    public void DestroyedBoxAndSearchedCupboardDropTheirItems()
    {
        // A fixed seed makes the random drops repeat from run to run.
        Random.InitState(1);
        EnterGame();
        V_Destroy box = Place<V_Destroy>("woodBox_1", d => { d.prefab_Name = Destroy_All_Pb.woodBox; d.destroyKey = "woodBox_a"; });
        CombatTests.PickUp("near1_1_1");
        Hit(box.gameObject, () => box.isDead, 40);
        GameHost.Wait(2f);
        // Every entry of the box's drop list must land on the floor list.
        Assert.Equal(box.destroyObj.dropSerObj.dropList.Count, MyGameGolbal.dropItemInFloorArr.Count);
        Assert.NotEmpty(MyGameGolbal.dropItemInFloorArr);
        int dropped = MyGameGolbal.dropItemInFloorArr.Count;
        V_Search cupboard = Place<V_Search>("cupboard_1", v => v.isOutRoom = true);
        // One frame lets the cupboard wake before the player walks in.
        GameHost.Wait(GameHost.FrameTime);
        Walk(cupboard);
        Assert.True(GameHost.Click("btnSearch"));
        GameHost.Wait(2f);
        Assert.True(cupboard.isSearchEnd);
        // The cupboard's drops are only checked to add to the box's, not counted exactly.
        Assert.True(MyGameGolbal.dropItemInFloorArr.Count > dropped);
    }

    [Fact]
    public void SkillButtonsCastAndCoolDown()
    {
        EnterGame();
        MyGameGolbal.playerObj.curLevel = 8;                          // all four skills open at level 8
        // The level is saved and the game restarted so the skill buttons are built for level 8.
        SaveUtil.savePlayerLevel();
        Restart();
        EnterGame();
        V_Gameing_UI_Root ui = MyGameGolbal.vGameingUIRoot;
        // Reads the private field skill{n}_cd_times by reflection. A missing field makes GetField
        // return null and the call throw.
        Func<int, float> cd = n => (float)typeof(V_Gameing_UI_Root).GetField("skill" + n + "_cd_times", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ui);
        int buffs = MyGameGolbal.playerObj.buffListObj.buffList.Count;
        for (int n = 1; n <= 4; n++)
        {
            Assert.True(GameHost.Click("btnSkill" + n));
            Assert.True(cd(n) > 0);
        }
        Assert.True(MyGameGolbal.playerObj.buffListObj.buffList.Count > buffs);          // skill 3's buff
        float left = cd(1);
        // The click's result is not asserted; the refusal is shown by the cooldown staying the
        // same.
        GameHost.Click("btnSkill1");                                   // still cooling down: refused
        Assert.Equal(left, cd(1));
    }

    [Fact]
    public void StationMasterDrivesTheCar()
    {
        EnterGame();
        playerDriveCar car = Place<playerDriveCar>("car_drive");
        // The talk point is built inactive under the car, so it wakes already set as a
        // stationMaster.
        GameObject talk = Blank.Create("talk", car.transform);
        talk.SetActive(false);
        M_Can_Talk point = talk.AddComponent<M_Can_Talk>();
        point.talkType = m_can_talk_type.stationMaster;
        Blank.FillFields(point);
        talk.SetActive(true);
        GameHost.Wait(1.1f);
        Walk(point);
        Assert.True(GameHost.Click("btnDriveCar"));
        GameHost.Wait(0.2f);
        Assert.True(MyGameGolbal.isDrive);
        Assert.Same(car, MyGameGolbal.curDrive);
        // While driving, the fire button is hidden and the car's drive object is shown.
        Assert.False(MyGameGolbal.vGameingUIRoot.UI_FIRE.activeSelf);
        Assert.True(car.driveOb.activeSelf);
    }

    [Fact]
    public void SpawnAreaSpawnsItsMonster()
    {
        EnterGame();
        // The setter adds one spawn point with the normal monster prefab before the area wakes.
        SpawnArea area = Place<SpawnArea>("spawn_area", a =>
        {
            GameObject p = Blank.Create("point", a.transform);
            p.AddComponent<SpawnPoint>().specialMonsterPb = GameHost.MonsterPrefab("normal");
        });
        GameHost.Wait(GameHost.FrameTime);
        Walk(area);
        // Waits the area's delay plus one second. Assert.Single with a predicate requires exactly
        // one active monster.
        GameHost.Wait(area.delayTime + 1f);
        Assert.Single(Object.FindObjectsOfType<V_Monster>(), v => v.gameObject.activeInHierarchy);
        SpawnArea room = Place<SpawnArea>("spawn_room", a =>               // a room's zone of two waves, 2 then 3
        {
            a.spawnParent = Blank.Create("room", a.transform);
            a.waveMaxArr = new[] { 2, 3 };
            Blank.Create("point", a.transform).AddComponent<SpawnPoint>().specialMonsterPb = GameHost.MonsterPrefab("normal");
        });
        GameHost.Wait(GameHost.FrameTime);
        Walk(room);
        GameHost.Wait(1f);
        Assert.Equal(2, room.spawnParent.GetComponentsInChildren<V_Monster>().Length);  // the first wave at once
    }

    // a script that works through the object it sits under, and the partner the scene puts there
    static readonly System.Collections.Generic.Dictionary<string, Type> partner = new System.Collections.Generic.Dictionary<string, Type>
    {
        { "carRaceEnd", typeof(carRace) }, { "M_bigPit_drop_box", typeof(M_bigPit_drop_manager) }, { "M_bigPit_drop_end", typeof(M_bigPit_drop_manager) },
        { "M_NPC_ANIM_AUDIO_CON", typeof(M_NPC_ANIM) }, { "EnterRoom", typeof(GroupBuildReset) }, { "LeaveRoom", typeof(GroupBuildReset) },
        { "fly_err_event_2_end", typeof(fly_err_event_2) }, { "fly_monster_event_1_end", typeof(fly_monster_event_1) }, { "M_little_1", typeof(SortLiveUtil) },
    };
    // what the scene sets on a script before it wakes: its floors, points, parts and prefabs
    static readonly System.Collections.Generic.Dictionary<string, Action<Component>> scene = new System.Collections.Generic.Dictionary<string, Action<Component>>
    {
        { "fly_err_event", c => { var e = (fly_err_event)c; e.roadGroup = Parts(c, 3, typeof(M_bigPit_floor_fly_1)); e.enterRoad = Parts(c, 1, typeof(M_bigPit_floor_fly_1))[0]; } },
        { "fly_err_event_2", c => { var e = (fly_err_event_2)c; e.roadGroup = Parts(c, 3, typeof(M_bigPit_floor_fly_1), typeof(fireStone));
            // The fire-ball round is renamed "fire_all_round" only after Place has woken it under
            // its default name.
            e.curPlan = Parts(c, 1, typeof(M_bigPit_floor_fly_1))[0]; e.frontErrEvent = Parts(c, 1, typeof(fly_err_event))[0]; Parts(c, 1, typeof(fly_fire_ball_round_1))[0].name = "fire_all_round"; } },
        { "fly_fire_ball_round_1", c => ((fly_fire_ball_round_1)c).showPointOrder = new int[10] },
        { "fly_monster_event_1", c => { var e = (fly_monster_event_1)c; e.monsterPlatGroup = Parts(c, 2, typeof(M_bigPit_floor_fly_2_monster)); e.enterRoad = Parts(c, 1, typeof(M_bigPit_floor_fly_1))[0]; } },
        { "M_bigPit_floor_fly_2_monster", c => { var f = (M_bigPit_floor_fly_2_monster)c; f.spawnPointArr = new[] { Blank.Create("point", c.transform) }; f.bossPb = GameHost.MonsterPrefab("boss1"); f.boss_key = "boss_1"; } },
        { "M_reset_bigPit_event", c => ((M_reset_bigPit_event)c).eventObjArr = Parts(c, 1, typeof(M_bigPit_floor_fly_2_monster)) },
        { "Map_14_flower_spawn_point", c => c.gameObject.AddComponent<CircleCollider2D>() },
        { "Map_5_area1_hill_event", c => ((Map_5_area1_hill_event)c).stoneBallJs = Parts(c, 1, typeof(Map_5_area1_stone_ball))[0].GetComponent<Map_5_area1_stone_ball>() },
        { "Map_5_subway_train_main", c => { var t = (Map_5_subway_train_main)c; t.trainBuildArr = Parts(c, 18, typeof(SpriteRenderer)); t.trainRoomArr = Parts(c, 18, typeof(SpriteRenderer)); } },
        { "Map_5_subway_train_go_next_room", c => c.transform.SetParent(Blank.Create("seat", Blank.Create("room", Place(typeof(Map_5_subway_train_main), "train", null).transform).transform).transform) },
        { "M_Far_Away_Close", c => Blank.Create("ps", c.transform).AddComponent<ParticleSystem>() },
        { "GroupBuildReset", c => ((GroupBuildReset)c).aroundBuildArr = Parts(c, 1, typeof(SortLiveUtil), typeof(SpriteRenderer)) },
    };

    [Fact]
    public void ScriptedMapEventsReachTheGame()
    {
        EnterGame();
        string[] prefixes = { "Map_", "M_", "fly_", "carRace", "Gear_1_", "Dust_Wind_", "land_boom", "fireStone", "EnterRoom", "LeaveRoom", "ChangeRoomLevel" };
        // Sorting by name keeps the order of placement the same from run to run.
        Type[] kinds = typeof(V_Monster).Assembly.GetTypes()
            .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && prefixes.Any(p => t.Name.StartsWith(p)) && t != typeof(Map_Area_Boss_Service)).OrderBy(t => t.Name).ToArray();   // the boss arena: BossTests
        // The chapter's monster list is set to the flower prefab for events that spawn from it.
        MyGameGolbal.curMapMonsterPb = new[] { GameHost.MonsterPrefab("flower") };
        var failed = new System.Collections.Generic.List<string>();
        foreach (Type t in kinds)
        {
            // Clearing errors per type charges each failure to its own type and keeps the errors
            // out of the final NoErrors check. Failures are collected in the list instead.
            FrameLoop.errors.Clear();
            // Types listed in partner are placed under a host of their partner type; others stand
            // alone.
            Component host = partner.ContainsKey(t.Name) ? Place(partner[t.Name], t.Name + "_host", null) : null;
            Component c = Place(t, t.Name, null, host?.transform);
            FrameLoop.Advance(0.1f, GameHost.FrameTime);
            // For LeaveRoom a fresh EnterRoom under the same host is walked first; for the ends
            // the host itself is walked.
            if (t.Name.EndsWith("event_1_end") || t.Name.EndsWith("event_2_end") || t == typeof(LeaveRoom))    // an end needs its start first
            {
                Walk(t == typeof(LeaveRoom) ? Place(typeof(EnterRoom), "EnterRoom", null, host.transform) : host);
                FrameLoop.Advance(1f, GameHost.FrameTime);
            }
            Walk(c);
            FrameLoop.Advance(1f, GameHost.FrameTime);
            if (FrameLoop.errors.Count > 0)
                failed.Add(t.Name + ": " + FrameLoop.errors[0]);
            // Destroying the host takes the script with it. One more frame lets the destroy happen
            // before the next type is placed.
            Object.Destroy((host ?? c).gameObject);
            FrameLoop.Advance(GameHost.FrameTime, GameHost.FrameTime);
        }
        // All failures are reported together in one message.
        Assert.True(failed.Count == 0, string.Join("\n", failed));
    }

    [Fact]
    public void LaidOutEventsShowTheirResult()
    {
        EnterGame();
        Assert.False(SaveUtil.GetOneSysIsOpen(System_Name_All.make));
        Walk(Place<Map_2_LuZhang>("luzhang"));                         // the roadblock's first visit opens making
        Assert.True(SaveUtil.GetOneSysIsOpen(System_Name_All.make));
        GroupBuildReset build = Place<GroupBuildReset>("build");
        Component enter = Place(typeof(EnterRoom), "enter", null, build.transform), leave = Place(typeof(LeaveRoom), "leave", null, build.transform);
        // The door's scene entry places a Map_5_subway_train_main named "train" and nests the door
        // under that train's room and seat.
        Component door = Place(typeof(Map_5_subway_train_go_next_room), "door", null);
        // The train placed for the door is read back through MyGameGolbal.map_5_subway_train_main.
        Map_5_subway_train_main train = MyGameGolbal.map_5_subway_train_main;
        train.holeEndPos.position = new Vector3(30f, 0, 0);
        GameHost.Wait(GameHost.FrameTime);
        SpriteRenderer around = build.aroundBuildArr[0].GetComponent<SpriteRenderer>();
        string layer = around.sortingLayerName;
        Walk(enter);
        GameHost.Wait(0.7f);
        Assert.Same(build, MyGameGolbal.curGroupBuild);
        // The layer and order are compared together as one tuple.
        Assert.Equal(("front_building_idx", -1), (around.sortingLayerName, around.sortingOrder));   // the buildings around go in front
        Walk(leave);
        GameHost.Wait(0.4f);
        Assert.Null(MyGameGolbal.curGroupBuild);
        // Leaving restores the sorting layer recorded before entering.
        Assert.Equal(layer, around.sortingLayerName);
        Vector3 hole = train.defaultHole.position;
        train.reset();                                                 // as its area's resetCurEventArr starts the train
        GameHost.Wait(1f);
        Assert.True(train.defaultHole.position.x > hole.x);            // the ground runs past
        Walk(door);
        // Walking through the door moves the current room to index 15 and puts building 16 on
        // "floor_idx".
        Assert.Same(train.trainRoomArr[15], train.getCurRoom());       // on to the next car
        Assert.Equal("floor_idx", train.trainBuildSpArr[16].sortingLayerName);
    }
}
