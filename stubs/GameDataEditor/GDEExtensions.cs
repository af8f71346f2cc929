// Stand-in for Game Data Editor's runtime extension methods (namespace GameDataEditor): the typed
// readers the GDE*RootData LoadFromDict methods use (TryGetString/Bool/Int/Float and the *Ca readers
// into Anti-Cheat obscured fields), Merge, and ToGDEDict for the value types SaveToDict writes.
// A reader returns false and gives the type's default when the dictionary is null, the field is
// absent or its value does not convert.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
    public static class GDEExtensions
    {
        static bool TryGetRaw<T>(Dictionary<string, T> dict, string key, out object raw)
        {
            raw = null;
            T stored;
            if (dict == null || key == null || !dict.TryGetValue(key, out stored) || stored == null)
            {
                return false;
            }
            raw = stored;
            if (raw is JsonElement e)
            {
                switch (e.ValueKind)
                {
                    case JsonValueKind.String: raw = e.GetString(); break;
                    case JsonValueKind.Number: raw = e.GetDouble(); break;
                    case JsonValueKind.True: raw = true; break;
                    case JsonValueKind.False: raw = false; break;
                    default: raw = null; return false;
                }
            }
            return true;
        }

        static bool TryGetDouble<T>(Dictionary<string, T> dict, string key, out double value)
        {
            value = 0;
            object raw;
            if (!TryGetRaw(dict, key, out raw))
            {
                return false;
            }
            if (raw is string s)
            {
                return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            }
            if (raw is bool b)
            {
                value = b ? 1 : 0;
                return true;
            }
            try
            {
                value = Convert.ToDouble(raw, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool TryGetString<T>(this Dictionary<string, T> dict, string key, out string value)
        {
            value = null;
            object raw;
            if (!TryGetRaw(dict, key, out raw))
            {
                return false;
            }
            value = raw as string ?? Convert.ToString(raw, CultureInfo.InvariantCulture);
            return true;
        }

        public static bool TryGetBool<T>(this Dictionary<string, T> dict, string key, out bool value)
        {
            value = false;
            object raw;
            if (!TryGetRaw(dict, key, out raw))
            {
                return false;
            }
            if (raw is bool b)
            {
                value = b;
                return true;
            }
            if (raw is string s)
            {
                return bool.TryParse(s, out value);
            }
            double d;
            if (TryGetDouble(dict, key, out d))
            {
                value = d != 0;
                return true;
            }
            return false;
        }

        public static bool TryGetInt<T>(this Dictionary<string, T> dict, string key, out int value)
        {
            double d;
            bool ok = TryGetDouble(dict, key, out d);
            value = ok ? (int)d : 0;
            return ok;
        }

        public static bool TryGetFloat<T>(this Dictionary<string, T> dict, string key, out float value)
        {
            double d;
            bool ok = TryGetDouble(dict, key, out d);
            value = ok ? (float)d : 0f;
            return ok;
        }

        public static bool TryGetIntCa<T>(this Dictionary<string, T> dict, string key, out ObscuredInt value)
        {
            int i;
            bool ok = dict.TryGetInt(key, out i);
            value = i;
            return ok;
        }

        public static bool TryGetFloatCa<T>(this Dictionary<string, T> dict, string key, out ObscuredFloat value)
        {
            float f;
            bool ok = dict.TryGetFloat(key, out f);
            value = f;
            return ok;
        }

        public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dict, params Dictionary<TKey, TValue>[] others)
        {
            dict.Merge(true, others);
        }

        /// <summary>Adds the entries of each other dictionary; an existing key is replaced only when overwrite is set.</summary>
        public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dict, bool overwrite, params Dictionary<TKey, TValue>[] others)
        {
            if (dict == null || others == null)
            {
                return;
            }
            foreach (Dictionary<TKey, TValue> other in others)
            {
                if (other == null)
                {
                    continue;
                }
                foreach (KeyValuePair<TKey, TValue> pair in other)
                {
                    if (overwrite || !dict.ContainsKey(pair.Key))
                    {
                        dict[pair.Key] = pair.Value;
                    }
                }
            }
        }
    }

    public static class ToGDEDictExtensions
    {
        public static Dictionary<string, object> ToGDEDict(this bool value, string key)
        {
            return new Dictionary<string, object> { { key, value } };
        }

        public static Dictionary<string, object> ToGDEDict(this int value, string key)
        {
            return new Dictionary<string, object> { { key, value } };
        }

        public static Dictionary<string, object> ToGDEDict(this float value, string key)
        {
            return new Dictionary<string, object> { { key, value } };
        }

        public static Dictionary<string, object> ToGDEDict(this string value, string key)
        {
            return new Dictionary<string, object> { { key, value } };
        }
    }
}
