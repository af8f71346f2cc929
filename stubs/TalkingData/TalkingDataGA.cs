// Stand-in for the TalkingData Game Analytics SDK (global namespace): TalkingDataGA, TDGAAccount,
// TDGAMission, TDGAItem and AccountType as the game calls them. Nothing is sent anywhere: each call
// is recorded in TalkingDataGA.events and printed with UnityEngine.Debug.Log.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public enum AccountType
{
    ANONYMOUS = 0
}

public static class TalkingDataGA
{
    /// <summary>Every call received, oldest first, e.g. "mission begin: 1_2".</summary>
    public static readonly List<string> events = new List<string>();

    internal static void Record(string line)
    {
        events.Add(line);
        Debug.Log("[TalkingData] " + line);
    }

    public static void OnStart(string appId, string channelId)
    {
        Record("start: " + appId + " / " + channelId);
    }

    /// <summary>This machine's id: a hash of the machine and user names, the same on every run.</summary>
    public static string GetDeviceId()
    {
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
        return Convert.ToHexString(hash, 0, 16).ToLowerInvariant();
    }
}

public class TDGAAccount
{
    public string accountId;

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Record("account: " + accountId);
        return new TDGAAccount { accountId = accountId };
    }

    public void SetAccountType(AccountType type)
    {
        TalkingDataGA.Record("account type: " + accountId + " " + type);
    }

    public void SetLevel(int level)
    {
        TalkingDataGA.Record("account level: " + accountId + " " + level);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        TalkingDataGA.Record("mission begin: " + missionId);
    }

    public static void OnCompleted(string missionId)
    {
        TalkingDataGA.Record("mission completed: " + missionId);
    }

    public static void OnFailed(string missionId, string cause)
    {
        TalkingDataGA.Record("mission failed: " + missionId + " (" + cause + ")");
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataGA.Record("item purchase: " + item + " x" + itemNumber + " @" + priceInVirtualCurrency);
    }

    public static void OnUse(string item, int itemNumber)
    {
        TalkingDataGA.Record("item use: " + item + " x" + itemNumber);
    }
}
