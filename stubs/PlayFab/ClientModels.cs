// Stand-in for the PlayFab client SDK's request and result classes (namespace PlayFab.ClientModels):
// the ones the game sends and reads, with the fields it uses or the local server needs.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public string CustomId;
        public bool? CreateAccount;
    }

    public class LoginWithAndroidDeviceIDRequest
    {
        public string AndroidDevice;
        public string AndroidDeviceId;
        public string OS;
        public bool? CreateAccount;
    }

    /// <summary>
    /// Has no fields in this stub; the SDK's LoginResult carries the player's PlayFabId,
    /// SessionTicket and NewlyCreated.
    /// </summary>
    public class LoginResult
    {
    }

    public class GetTimeRequest
    {
    }

    public class GetTimeResult
    {
        /// <summary>The server's time, in UTC.</summary>
        public DateTime Time;
    }

    /// <summary>
    /// Empty here, so title data always comes back whole; the SDK's request has a Keys list to ask
    /// for only some entries.
    /// </summary>
    public class GetTitleDataRequest
    {
    }

    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }

    public class GetTitleNewsRequest
    {
    }

    public class TitleNewsItem
    {
        public string Title;
        public string Body;
        public DateTime Timestamp;
    }

    public class GetTitleNewsResult
    {
        public List<TitleNewsItem> News;
    }

    public class GetLeaderboardRequest
    {
        public string StatisticName;
        public int StartPosition;
        public int? MaxResultsCount;
    }

    public class PlayerLeaderboardEntry
    {
        public string DisplayName;
        public string PlayFabId;
        /// <summary>0-based rank.</summary>
        public int Position;
        public int StatValue;
    }

    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }

    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    public class UpdatePlayerStatisticsResult
    {
    }

    public enum UserDataPermission
    {
        Private,
        Public
    }

    public class UserDataRecord
    {
        public string Value;
        public DateTime LastUpdated;
        public UserDataPermission? Permission;
    }

    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
        public UserDataPermission? Permission;
    }

    public class UpdateUserDataResult
    {
    }

    public class GetUserDataRequest
    {
        /// <summary>Whose data to read; null reads the signed-in player's.</summary>
        public string PlayFabId;
    }

    public class GetUserDataResult
    {
        public Dictionary<string, UserDataRecord> Data;
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }
}
