// What every test shares: one game at a time (the game keeps its state in statics), a fresh save
// file per test, the host's own start, and the helpers the test classes share (talk points, clicks, items).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "playerprefs.json");
        FrameLoop.Reset();
        FreshStatics();
        GameHost.echo = false;
    }

    /// <summary>The title scene, as the player's launch of the game.</summary>
    protected static void StartTitle()
    {
        GameHost.Start();
        GameHost.Wait(2f);
    }

    /// <summary>Title, enter, and the base area with its first map loaded.</summary>
    protected static void EnterGame()
    {
        StartTitle();
        Assert.True(GameHost.Click("enter_btn"));
        GameHost.Wait(4f);
    }

    /// <summary>A restart of the game: the same save file, everything else new.</summary>
    protected static void Restart()
    {
        string file = PlayerPrefs.filePath;
        NoErrors();
        FrameLoop.Reset();
        FreshStatics();
        PlayerPrefs.filePath = file;
    }

    /// <summary>A restart of the game, then the title and enter as the player does.</summary>
    protected static void RestartAndEnter()
    {
        Restart();
        EnterGame();
    }

    protected static V_Gameing_UI_Root Ui { get { return MyGameGolbal.vGameingUIRoot; } }
    protected static PlayerObj P { get { return MyGameGolbal.playerObj; } }
    protected static PlayerItemListObj Bag { get { return MyGameGolbal.playerObj.itemListObj; } }
    /// <summary>The player's own trigger collider, as talk points and other triggers meet it.</summary>
    protected static Collider2D PlayerBox { get { return MyGameGolbal.playerViewJs.box.GetComponent<Collider2D>(); } }
    protected static string Alert { get { return Ui.alertTxt.GetComponent<UILabel>().text; } }
    protected static string Err { get { return Ui.errTxt.GetComponent<UILabel>().text; } }

    /// <summary>Items come in as a pickup brings them.</summary>
    protected static void Give(string key, int count)
    {
        Bag.pickItem(new CollectObj(key, count));
    }

    /// <summary>A tap on the button (it must take it), then time for the game to answer.</summary>
    protected static void Click(GameObject go, float wait = 0.5f)
    {
        Assert.True(UIEventListener.Click(go));
        GameHost.Wait(wait);
    }

    /// <summary>The game started again where the save left the player: the shelter (999) or the camp (998);
    /// before is what the save holds besides (written through the game's own classes).</summary>
    protected static void EnterMap(int mapId, Action before = null)
    {
        EnterGame();
        P.setCurMapId(mapId, true);
        if (before != null) before();
        RestartAndEnter();
    }

    /// <summary>A talk point as the map would hold it; the player walks away from the others, walks in and
    /// (press) taps the talk button.</summary>
    protected static M_Can_Talk Talk(m_can_talk_type type, System_Name_All sys, bool press = true, Action<M_Can_Talk> set = null)
    {
        foreach (M_Can_Talk left in UnityEngine.Object.FindObjectsOfType<M_Can_Talk>()) left.SendMessage("OnTriggerExit2D", PlayerBox); // walks away from the last one
        string map = GameHost.scenes.Keys.First(k => k.StartsWith("chapter_"));
        GameObject go = GameHost.Make(map, "talk_" + sys, typeof(CircleCollider2D), typeof(M_Can_Talk));
        M_Can_Talk talk = go.GetComponent<M_Can_Talk>();
        talk.talkType = type;
        talk.systemName = sys;
        if (set != null) set(talk);
        GameHost.Open(go);
        GameHost.Wait(0.1f);
        go.SendMessage("OnTriggerEnter2D", PlayerBox);
        if (press) Click(sys == System_Name_All.mp3_player ? Ui.btnMusic : Ui.btnTalk); else GameHost.Wait(0.5f);
        return talk;
    }

    /// <summary>The player's swing (the clip's event) hits target until dead says so, in at most tries swings.</summary>
    protected static void Hit(GameObject target, Func<bool> dead, int tries = 60)
    {
        for (int i = 0; i < tries && !dead(); i++)
        {
            MyGameGolbal.playerViewJs.EnableNearAttackBox();
            Collider2D blade = UnityEngine.Object.FindObjectsOfType<PolygonCollider2D>().First(c => c.enabled && c.transform.IsChildOf(MyGameGolbal.playerView.transform));
            blade.tag = "player_near_tag";
            target.SendMessage("OnTriggerEnter2D", blade);
            MyGameGolbal.playerViewJs.NearAttackEnd();
            GameHost.Wait(0.3f);
        }
        Assert.True(dead());
    }

    /// <summary>The game's statics as a new process has them: the values they held before any test ran
    /// (collections copied anew).</summary>
    static void FreshStatics()
    {
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(MyGameGolbal).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
            }
        }
        foreach (KeyValuePair<FieldInfo, object> kv in initial) kv.Key.SetValue(null, Copy(kv.Value));
    }

    static Dictionary<FieldInfo, object> initial;

    static object Copy(object v)
    {
        if (v is Array a) return a.Clone();
        if (v != null && v.GetType().Namespace != null && v.GetType().Namespace.StartsWith("System.Collections")) return Activator.CreateInstance(v.GetType(), v);
        return v;
    }

    /// <summary>The game logged no exception while it ran.</summary>
    static void NoErrors()
    {
        Assert.True(FrameLoop.errors.Count == 0, string.Join("\n", FrameLoop.errors));
    }

    public void Dispose()
    {
        try { NoErrors(); }
        finally { FrameLoop.Reset(); }
    }
}
