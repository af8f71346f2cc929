// What every test shares: one game at a time (the game keeps its state in statics), a fresh save
// file per test, and the host's own start.
using System;
using System.Collections.Generic;
using System.IO;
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
        FrameLoop.Reset();
        FreshStatics();
        PlayerPrefs.filePath = file;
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

    public void Dispose()
    {
        FrameLoop.Reset();
    }
}
