// Stand-in for Game Data Editor's runtime GDEDataManager (namespace GameDataEditor).
// Init reads the data file (a TextAsset under Resources) with System.Text.Json: one JSON object whose
// properties are record keys, each an object of field values plus "_gdeSchema". JSON strings become
// string, true/false bool, integral numbers long, other numbers double, arrays List<object> and
// objects Dictionary<string, object>. File order is kept.
// Changed values (Set*) are kept in UnityEngine.PlayerPrefs under "gde." + key + "." + field, typed
// as set (a bool as int 0/1, a null string as ""), so they survive a restart: Get* return the kept
// value or the default passed in; ResetToDefault deletes it.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        static readonly Dictionary<string, Dictionary<string, object>> records = new Dictionary<string, Dictionary<string, object>>();
        static readonly List<string> recordOrder = new List<string>();

        public static bool Init(string dataFile, bool needTest = false)
        {
            TextAsset asset = Resources.Load<TextAsset>(dataFile);
            if (asset == null)
            {
                Debug.LogError("GDEDataManager: data file not found: " + dataFile);
                return false;
            }
            records.Clear();
            recordOrder.Clear();
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
            {
                foreach (JsonProperty record in doc.RootElement.EnumerateObject())
                {
                    if (record.Value.ValueKind != JsonValueKind.Object)
                    {
                        continue;
                    }
                    if (!records.ContainsKey(record.Name))
                    {
                        recordOrder.Add(record.Name);
                    }
                    records[record.Name] = (Dictionary<string, object>)FromJson(record.Value);
                }
            }
            return true;
        }

        static object FromJson(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Number:
                    long l;
                    if (e.TryGetInt64(out l))
                    {
                        return l;
                    }
                    return e.GetDouble();
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(FromJson(item));
                    }
                    return list;
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        dict[p.Name] = FromJson(p.Value);
                    }
                    return dict;
                default:
                    return null;
            }
        }

        /// <summary>The record's values as the data file holds them; false (and null) for an unknown key.</summary>
        public static bool Get(string key, out Dictionary<string, object> data)
        {
            if (key != null && records.TryGetValue(key, out data))
            {
                return true;
            }
            data = null;
            return false;
        }

        internal static string SchemaNameOf(Type type)
        {
            string name = type.Name;
            if (name.StartsWith("GDE", StringComparison.Ordinal))
            {
                name = name.Substring(3);
            }
            if (name.EndsWith("Data", StringComparison.Ordinal))
            {
                name = name.Substring(0, name.Length - 4);
            }
            return name;
        }

        /// <summary>Every record of T's schema in file order, each built with T(key) and loaded from its values.</summary>
        public static List<T> GetAllItems<T>() where T : IGDEData
        {
            string schema = SchemaNameOf(typeof(T));
            List<T> items = new List<T>();
            foreach (string key in recordOrder)
            {
                Dictionary<string, object> dict = records[key];
                object recordSchema;
                if (dict.TryGetValue("_gdeSchema", out recordSchema) && (recordSchema as string) == schema)
                {
                    T item = (T)Activator.CreateInstance(typeof(T), key);
                    item.LoadFromDict(key, dict);
                    items.Add(item);
                }
            }
            return items;
        }

        public static void RegisterItem(string schema, string key)
        {
        }

        static string SavedKey(string key, string field)
        {
            return "gde." + key + "." + field;
        }

        public static int GetInt(string key, string field, int defaultVal)
        {
            string k = SavedKey(key, field);
            return PlayerPrefs.HasKey(k) ? PlayerPrefs.GetInt(k, defaultVal) : defaultVal;
        }

        public static void SetInt(string key, string field, int value)
        {
            PlayerPrefs.SetInt(SavedKey(key, field), value);
        }

        public static float GetFloat(string key, string field, float defaultVal)
        {
            string k = SavedKey(key, field);
            return PlayerPrefs.HasKey(k) ? PlayerPrefs.GetFloat(k, defaultVal) : defaultVal;
        }

        public static void SetFloat(string key, string field, float value)
        {
            PlayerPrefs.SetFloat(SavedKey(key, field), value);
        }

        public static string GetString(string key, string field, string defaultVal)
        {
            string k = SavedKey(key, field);
            return PlayerPrefs.HasKey(k) ? PlayerPrefs.GetString(k, defaultVal) : defaultVal;
        }

        public static void SetString(string key, string field, string value)
        {
            PlayerPrefs.SetString(SavedKey(key, field), value ?? "");
        }

        public static bool GetBool(string key, string field, bool defaultVal)
        {
            string k = SavedKey(key, field);
            return PlayerPrefs.HasKey(k) ? PlayerPrefs.GetInt(k, defaultVal ? 1 : 0) != 0 : defaultVal;
        }

        public static void SetBool(string key, string field, bool value)
        {
            PlayerPrefs.SetInt(SavedKey(key, field), value ? 1 : 0);
        }

        /// <summary>Drops the kept change of one field, so the file's value applies again.</summary>
        public static void ResetToDefault(string key, string field)
        {
            PlayerPrefs.DeleteKey(SavedKey(key, field));
        }
    }
}
