// What every test shares: one game at a time (the game keeps its state in statics), a fresh save
// file per test, and the host's own start.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "playerprefs.json");
        FrameLoop.Reset();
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
        PlayerPrefs.filePath = file;
    }

    public void Dispose()
    {
        FrameLoop.Reset();
    }
}
