// Stand-in for the PlayFab client SDK's PlayFabClientAPI (namespace PlayFab): the calls the game
// makes, answered by a plain server on this machine.
// - Players (display name, statistics, publisher data) are kept in playfab_server.json beside
//   UnityEngine.PlayerPrefs' file and written after each change; login creates the player, whose
//   PlayFabId is derived from the custom id / device id.
// - Title data and title news are what stubs/PlayFab/title_data.json holds (copied to the output as
//   PlayFab/title_data.json): {"Data": {key: value}, "News": [{"Title", "Body", "Timestamp"}]}.
// - GetTime answers DateTime.UtcNow.
// - The answer is worked out when the call is made; its callback runs on the next frame
//   (UnityEngine.FrameLoop.onFrame), as a network answer would come later.
// - Calls about the player (statistics, publisher data, display name) need a login first, as on the
//   real service; time, title data and news do not.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using PlayFab.ClientModels;
using PlayFab.Json;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        public class ServerPlayer
        {
            public string PlayFabId;
            public string DisplayName;
            public Dictionary<string, int> Statistics = new Dictionary<string, int>();
            public Dictionary<string, UserDataRecord> PublisherData = new Dictionary<string, UserDataRecord>();
        }

        public class ServerState
        {
            // Players in order of creation (the leaderboard's tie order).
            public List<ServerPlayer> Players = new List<ServerPlayer>();
        }

        public class TitleSettings
        {
            public Dictionary<string, string> Data = new Dictionary<string, string>();
            public List<TitleNewsItem> News = new List<TitleNewsItem>();
        }

        static ServerState state;
        static string statePath;
        static string loggedInId;

        // Answers waiting for the next frame, with the clock time they were made at.
        static readonly List<KeyValuePair<double, System.Action>> pending = new List<KeyValuePair<double, System.Action>>();

        public static bool IsClientLoggedIn()
        {
            return loggedInId != null;
        }

        static string StateFile()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(PlayerPrefs.filePath));
            return Path.Combine(dir, "playfab_server.json");
        }

        static ServerState State()
        {
            string path = StateFile();
            if (state == null || path != statePath)
            {
                statePath = path;
                state = File.Exists(path) ? JsonWrapper.DeserializeObject<ServerState>(File.ReadAllText(path)) : null;
                if (state == null)
                {
                    state = new ServerState();
                }
            }
            return state;
        }

        static void SaveState()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(statePath));
            File.WriteAllText(statePath, JsonWrapper.SerializeObject(state));
        }

        static TitleSettings Title()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "PlayFab", "title_data.json");
            TitleSettings title = File.Exists(path) ? JsonWrapper.DeserializeObject<TitleSettings>(File.ReadAllText(path)) : null;
            return title ?? new TitleSettings();
        }

        static ServerPlayer Find(string playFabId)
        {
            return State().Players.FirstOrDefault(p => p.PlayFabId == playFabId);
        }

        static PlayFabError Error(string message)
        {
            return new PlayFabError { ErrorMessage = message };
        }

        /// <summary>
        /// The SDK throws a PlayFabException with this message as soon as a player call is made
        /// before login; this stub instead hands it to errorCallback on the next frame.
        /// </summary>
        static PlayFabError NotLoggedIn()
        {
            return Error("Must be logged in to call this method");
        }

        /// <summary>Hands the answer over on the next frame.</summary>
        static void Answer<TResult>(TResult result, PlayFabError error, Action<TResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            lock (pending)
            {
                pending.Add(new KeyValuePair<double, System.Action>(Time.timeAsDouble, () =>
                {
                    if (error != null)
                    {
                        if (errorCallback != null) errorCallback(error);
                    }
                    else if (resultCallback != null)
                    {
                        resultCallback(result);
                    }
                }));
            }
            FrameLoop.onFrame -= Deliver;
            FrameLoop.onFrame += Deliver;
        }

        /// <summary>
        /// Runs the waiting answers. One made at a later clock time than now is from before a
        /// FrameLoop.Reset and is dropped. A callback that throws is logged and kept in
        /// FrameLoop.errors, as Unity logs it, and the other answers still run.
        /// </summary>
        static void Deliver()
        {
            List<KeyValuePair<double, System.Action>> now;
            lock (pending)
            {
                now = new List<KeyValuePair<double, System.Action>>(pending);
                pending.Clear();
                FrameLoop.onFrame -= Deliver;
            }
            foreach (KeyValuePair<double, System.Action> answer in now)
            {
                if (answer.Key > Time.timeAsDouble)
                {
                    continue;
                }
                try
                {
                    answer.Value();
                }
                catch (Exception e)
                {
                    FrameLoop.errors.Add(e);
                    Debug.LogError(e);
                }
            }
        }

        static string IdFor(string kind, string id)
        {
            // The kind prefix keeps a custom id and an Android device id with the same text apart:
            // "custom:abc" and "android:abc" hash to different players. The first 8 bytes of the
            // hash give a 16-character hex PlayFabId, the same on every run.
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(kind + ":" + id));
            return Convert.ToHexString(hash, 0, 8);
        }

        static void Login(string kind, string id, bool? createAccount, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData)
        {
            if (string.IsNullOrEmpty(PlayFabSettings.TitleId))
            {
                Answer<LoginResult>(null, Error("PlayFabSettings.TitleId is not set"), resultCallback, errorCallback);
                return;
            }
            if (string.IsNullOrEmpty(id))
            {
                Answer<LoginResult>(null, Error("Invalid input parameters"), resultCallback, errorCallback);
                return;
            }
            string playFabId = IdFor(kind, id);
            ServerPlayer player = Find(playFabId);
            if (player == null)
            {
                if (createAccount != true)
                {
                    Answer<LoginResult>(null, Error("User not found"), resultCallback, errorCallback);
                    return;
                }
                player = new ServerPlayer { PlayFabId = playFabId };
                State().Players.Add(player);
                SaveState();
            }
            loggedInId = playFabId;
            Answer(new LoginResult(), null, resultCallback, errorCallback);
        }

        /// <summary>
        /// customData and extraHeaders are ignored in every call here, whereas the SDK hands
        /// customData back on the result and the error as CustomData.
        /// </summary>
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Login("custom", request.CustomId, request.CreateAccount, resultCallback, errorCallback, customData);
        }

        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Login("android", request.AndroidDeviceId, request.CreateAccount, resultCallback, errorCallback, customData);
        }

        public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Answer(new GetTimeResult { Time = DateTime.UtcNow }, null, resultCallback, errorCallback);
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            // Every key is copied, since this request has no Keys list to narrow the answer as the
            // SDK's does.
            foreach (KeyValuePair<string, string> pair in Title().Data)
            {
                data[pair.Key] = pair.Value;
            }
            Answer(new GetTitleDataResult { Data = data }, null, resultCallback, errorCallback);
        }

        public static void GetTitleNews(GetTitleNewsRequest request, Action<GetTitleNewsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            // Always the 10 newest items by Timestamp, since this request has no Count, unlike the
            // SDK's.
            List<TitleNewsItem> news = Title().News.OrderByDescending(n => n.Timestamp).Take(10).ToList();
            Answer(new GetTitleNewsResult { News = news }, null, resultCallback, errorCallback);
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            if (!IsClientLoggedIn())
            {
                Answer<GetLeaderboardResult>(null, NotLoggedIn(), resultCallback, errorCallback);
                return;
            }
            int max = request.MaxResultsCount.HasValue ? request.MaxResultsCount.Value : 10;
            List<ServerPlayer> ranked = State().Players
                .Where(p => p.Statistics.ContainsKey(request.StatisticName))
                .OrderByDescending(p => p.Statistics[request.StatisticName])
                .ToList();
            List<PlayerLeaderboardEntry> board = new List<PlayerLeaderboardEntry>();
            for (int i = Math.Max(0, request.StartPosition); i < ranked.Count && board.Count < max; i++)
            {
                board.Add(new PlayerLeaderboardEntry
                {
                    DisplayName = ranked[i].DisplayName,
                    PlayFabId = ranked[i].PlayFabId,
                    Position = i,
                    StatValue = ranked[i].Statistics[request.StatisticName]
                });
            }
            Answer(new GetLeaderboardResult { Leaderboard = board }, null, resultCallback, errorCallback);
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            ServerPlayer player = loggedInId == null ? null : Find(loggedInId);
            if (player == null)
            {
                Answer<UpdatePlayerStatisticsResult>(null, NotLoggedIn(), resultCallback, errorCallback);
                return;
            }
            foreach (StatisticUpdate update in request.Statistics)
            {
                player.Statistics[update.StatisticName] = update.Value;
            }
            SaveState();
            Answer(new UpdatePlayerStatisticsResult(), null, resultCallback, errorCallback);
        }

        public static void UpdateUserPublisherData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            ServerPlayer player = loggedInId == null ? null : Find(loggedInId);
            if (player == null)
            {
                Answer<UpdateUserDataResult>(null, NotLoggedIn(), resultCallback, errorCallback);
                return;
            }
            DateTime now = DateTime.UtcNow;
            if (request.Data != null)
            {
                foreach (KeyValuePair<string, string> pair in request.Data)
                {
                    // A null value is stored as a record holding null, whereas the service removes
                    // that key; this request also has no KeysToRemove, unlike the SDK's.
                    player.PublisherData[pair.Key] = new UserDataRecord { Value = pair.Value, LastUpdated = now, Permission = request.Permission ?? UserDataPermission.Private };
                }
            }
            SaveState();
            Answer(new UpdateUserDataResult(), null, resultCallback, errorCallback);
        }

        /// <summary>Another player's data holds only the records they marked Public.</summary>
        public static void GetUserPublisherData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            if (!IsClientLoggedIn())
            {
                Answer<GetUserDataResult>(null, NotLoggedIn(), resultCallback, errorCallback);
                return;
            }
            string id = request.PlayFabId ?? loggedInId;
            ServerPlayer player = Find(id);
            if (player == null)
            {
                Answer<GetUserDataResult>(null, Error("User not found"), resultCallback, errorCallback);
                return;
            }
            bool own = id == loggedInId;
            Dictionary<string, UserDataRecord> data = new Dictionary<string, UserDataRecord>();
            // Every permitted record is returned, as this request has no Keys filter like the
            // SDK's.
            foreach (KeyValuePair<string, UserDataRecord> pair in player.PublisherData)
            {
                if (own || pair.Value.Permission == UserDataPermission.Public)
                {
                    data[pair.Key] = new UserDataRecord { Value = pair.Value.Value, LastUpdated = pair.Value.LastUpdated, Permission = pair.Value.Permission };
                }
            }
            Answer(new GetUserDataResult { Data = data }, null, resultCallback, errorCallback);
        }

        /// <summary>A name must be 3 to 25 characters and not taken by another player.</summary>
        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            ServerPlayer player = loggedInId == null ? null : Find(loggedInId);
            if (player == null)
            {
                Answer<UpdateUserTitleDisplayNameResult>(null, NotLoggedIn(), resultCallback, errorCallback);
                return;
            }
            string name = request.DisplayName;
            if (name == null || name.Length < 3 || name.Length > 25)
            {
                Answer<UpdateUserTitleDisplayNameResult>(null, Error("DisplayName must be between 3 and 25 characters"), resultCallback, errorCallback);
                return;
            }
            if (State().Players.Any(p => p != player && p.DisplayName == name))
            {
                Answer<UpdateUserTitleDisplayNameResult>(null, Error("Name not available"), resultCallback, errorCallback);
                return;
            }
            player.DisplayName = name;
            SaveState();
            Answer(new UpdateUserTitleDisplayNameResult { DisplayName = name }, null, resultCallback, errorCallback);
        }
    }
}
