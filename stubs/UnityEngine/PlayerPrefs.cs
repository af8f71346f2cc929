// Stand-in for UnityEngine (Unity's engine API): PlayerPrefs, kept in a JSON file so that a save survives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals };
        static string path;
        static Store store;

        /// <summary>Stand-in only: the file. Default: $GAME_SAVE_FILE, else ~/.local/share/survival2d/playerprefs.json.
        /// Setting it makes the next use read that file.</summary>
        public static string filePath
        {
            get
            {
                if (path == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_SAVE_FILE");
                    path = !string.IsNullOrEmpty(env) ? env
                        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "survival2d", "playerprefs.json");
                }
                return path;
            }
            set { path = value; store = null; }
        }

        static Store Data
        {
            get
            {
                if (store == null)
                {
                    store = new Store();
                    if (File.Exists(filePath))
                    {
                        try { store = JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath), options) ?? new Store(); }
                        catch (JsonException e) { Debug.LogError("PlayerPrefs: cannot read " + filePath + ": " + e.Message); }
                    }
                }
                return store;
            }
        }

        static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }

        /// <summary>
        /// Each Set writes the whole file at once, while Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value ?? ""; Save(); }
        public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key); }
        public static void DeleteKey(string key) { Remove(key); Save(); }

        /// <summary>Writes the file (every Set already does).</summary>
        public static void Save()
        {
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            string tmp = filePath + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(Data, options));
            File.Move(tmp, filePath, true);
        }
    }
}
