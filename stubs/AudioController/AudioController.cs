// Stand-in for Audio Toolkit's AudioController (global static class). Nothing is heard: it keeps
// which audio IDs are playing and the current music and ambience, as the game's calls change them
// (pausing, muting and enabling change nothing here). A played sound counts as playing until it is
// stopped, since there are no clip lengths here.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    private static readonly HashSet<string> playing = new HashSet<string>();

    public static string currentMusic { get; private set; }
    public static string currentAmbience { get; private set; }

    public static void Play(string audioID)
    {
        playing.Add(audioID);
    }

    public static void Play(string audioID, Transform parentObj)
    {
        // parentObj is ignored here; Audio Toolkit attaches the played sound to that object so it
        // follows it.
        Play(audioID);
    }

    public static void Play(string audioID, Vector3 worldPosition)
    {
        // worldPosition is ignored here; Audio Toolkit plays the sound at that point.
        Play(audioID);
    }

    public static bool IsPlaying(string audioID)
    {
        return playing.Contains(audioID);
    }

    public static void Stop(string audioID)
    {
        playing.Remove(audioID);
        if (audioID == currentMusic)
        {
            currentMusic = null;
        }
        if (audioID == currentAmbience)
        {
            currentAmbience = null;
        }
    }

    public static void Stop(string audioID, float fadeOutLength)
    {
        // The sound stops at once here, where Audio Toolkit fades it out over fadeOutLength.
        Stop(audioID);
    }

    public static void StopAll()
    {
        playing.Clear();
        currentMusic = null;
        currentAmbience = null;
    }

    public static void PlayMusic(string audioID)
    {
        if (currentMusic != null)
        {
            playing.Remove(currentMusic);
        }
        currentMusic = audioID;
        playing.Add(audioID);
    }

    public static void PlayMusic(string audioID, float volume, float delay, float startTime)
    {
        // volume, delay and startTime are ignored here, unlike Audio Toolkit, which applies them.
        PlayMusic(audioID);
    }

    public static void PlayMusic(string audioID, Transform parentObj)
    {
        PlayMusic(audioID);
    }

    public static void StopMusic()
    {
        if (currentMusic != null)
        {
            playing.Remove(currentMusic);
        }
        currentMusic = null;
    }

    public static void StopMusic(float fadeOut)
    {
        StopMusic();
    }

    public static void PauseMusic(float fadeOut)
    {
    }

    public static void MuteMusic(bool mute)
    {
    }

    public static void EnableMusic(bool enable)
    {
    }

    public static void PlayAmbienceSound(string audioID)
    {
        if (currentAmbience != null)
        {
            playing.Remove(currentAmbience);
        }
        currentAmbience = audioID;
        playing.Add(audioID);
    }

    public static void PlayAmbienceSound(string audioID, float volume, float delay, float startTime)
    {
        PlayAmbienceSound(audioID);
    }

    public static void StopAmbienceSound()
    {
        if (currentAmbience != null)
        {
            playing.Remove(currentAmbience);
        }
        currentAmbience = null;
    }

    public static void StopAmbienceSound(float fadeOut)
    {
        StopAmbienceSound();
    }

    public static void PauseAmbienceSound(float fadeOut)
    {
    }

    public static void EnableAmbienceSound(bool enable)
    {
    }

    public static void MuteSound(bool mute)
    {
    }

    public static void UnpauseAll(float fadeIn)
    {
    }
}
