/*
 * Holds one player record whose fields each mirror an entry in the shared GDEDataManager store,
 * found by the record key plus a per-field name string. Every property setter writes through to
 * the store, but only when the value changes. Loading runs in two stages: LoadFromDict first takes
 * values from a supplied dictionary, then LoadFromSavedData lets stored values override them. The
 * Reset methods and ResetAll restore store defaults and copy them back into the backing fields
 * without passing through the setters. ShallowClone and DeepClone create a new record under a
 * fresh GUID key and copy each field through the setters.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// All reads and writes go to the store under _key, which the base class receives from the
    /// constructor and which LoadFromDict and LoadFromSavedData can replace.
    /// </summary>
    public class GDEPlayerRootData : IGDEData
    {
        /// <summary>
        /// Every field name string is the entry name used by the setter, SaveToDict, both load
        /// methods and the reset methods. Changing the value renames the field everywhere at once,
        /// so data already saved under the old name is no longer read.
        /// </summary>
        private static string levelKey = "level";
        /// <summary>
        /// The integer and float stats are ObscuredInt or ObscuredFloat. The accessors cast them to
        /// plain int or float on every read and convert plain values back on every write.
        /// </summary>
        private ObscuredInt _level;

        private static string expKey = "exp";
        private ObscuredInt _exp;

        private static string next_expKey = "next_exp";
        private ObscuredInt _next_exp;

        private static string hpKey = "hp";
        private ObscuredInt _hp;

        private static string atkKey = "atk";
        private ObscuredInt _atk;

        private static string defKey = "def";
        private ObscuredInt _def;

        private static string kill_countKey = "kill_count";
        private ObscuredInt _kill_count;

        /// <summary>
        /// The spelling "crtical" is the stored entry name. It has to match the name in existing
        /// saved data, not the correctly spelled word.
        /// </summary>
        private static string crticalKey = "crtical";
        private ObscuredFloat _crtical;

        private static string open_make_ruleKey = "open_make_rule";
        /// <summary>
        /// The rule and drop fields are plain strings, not obscured types. Like the numeric fields,
        /// they stay at their defaults (null here, 0 for numbers) until one of the load methods
        /// runs.
        /// </summary>
        private string _open_make_rule;

        private static string open_npc_maker_ruleKey = "open_npc_maker_rule";
        private string _open_npc_maker_rule;

        private static string drop_for_boss_1Key = "drop_for_boss_1";
        private string _drop_for_boss_1;

        private static string drop_for_boss_2Key = "drop_for_boss_2";
        private string _drop_for_boss_2;

        private static string drop_for_boss_3Key = "drop_for_boss_3";
        private string _drop_for_boss_3;

        private static string drop_for_boss_4Key = "drop_for_boss_4";
        private string _drop_for_boss_4;

        private static string drop_for_boss_5Key = "drop_for_boss_5";
        private string _drop_for_boss_5;

        private static string drop_for_big_boss_1Key = "drop_for_big_boss_1";
        private string _drop_for_big_boss_1;

        private static string drop_for_big_boss_2Key = "drop_for_big_boss_2";
        private string _drop_for_big_boss_2;

        /// <summary>
        /// The constructor registers the schema and key with the manager but loads no values. A new
        /// instance therefore reports 0, 0f and null until LoadFromDict or LoadFromSavedData is
        /// called.
        /// </summary>
        public GDEPlayerRootData(string key)
                    : base(key)
        {
            // We want to register this immediately so that our schema info is tracked
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
            
        public int level
        {
            get { return (int)_level; }
            set
            {
                // The comparison is made on the decoded value, so assigning the same number causes
                // no store write. For example, if level is 3, setting 3 does nothing, while
                // setting 4 updates the field and then calls SetInt for key "level" with 4.
                if ((int)_level != value)
                {
                    _level = value;
                    // The store is updated after the field, so the value read back through the
                    // getter and the stored entry agree once the setter returns.
                    GDEDataManager.SetInt(_key, levelKey, _level);
                }
            }
        }
        
        public int exp
        {
            get { return (int)_exp; }
            set
            {
                if ((int)_exp != value)
                {
                    _exp = value;
                    // This follows the same write-through pattern as level. Code that adds
                    // experience and levels up runs one setter per field, so each field reaches
                    // the store separately.
                    GDEDataManager.SetInt(_key, expKey, _exp);
                }
            }
        }
        
        public int next_exp
        {
            get { return (int)_next_exp; }
            set
            {
                if ((int)_next_exp != value)
                {
                    _next_exp = value;
                    GDEDataManager.SetInt(_key, next_expKey, _next_exp);
                }
            }
        }
        
        public int hp
        {
            get { return (int)_hp; }
            set
            {
                if ((int)_hp != value)
                {
                    _hp = value;
                    // Each hp change that differs from the current value triggers one store write,
                    // so updating hp frequently means frequent writes.
                    GDEDataManager.SetInt(_key, hpKey, _hp);
                }
            }
        }
        
        public int atk
        {
            get { return (int)_atk; }
            set
            {
                if ((int)_atk != value)
                {
                    _atk = value;
                    GDEDataManager.SetInt(_key, atkKey, _atk);
                }
            }
        }
        
        public int def
        {
            get { return (int)_def; }
            set
            {
                if ((int)_def != value)
                {
                    _def = value;
                    GDEDataManager.SetInt(_key, defKey, _def);
                }
            }
        }
        
        public int kill_count
        {
            get { return (int)_kill_count; }
            set
            {
                if ((int)_kill_count != value)
                {
                    _kill_count = value;
                    // Incrementing with kill_count++ reads, adds one and then assigns, so every
                    // increment produces a store write.
                    GDEDataManager.SetInt(_key, kill_countKey, _kill_count);
                }
            }
        }
        
        public float crtical
        {
            get { return (float)_crtical; }
            set
            {
                // Float equality is exact. 0.25f assigned over 0.25f writes nothing, but any
                // bit-level difference, even a tiny rounding difference, counts as a change and is
                // written.
                if ((float)_crtical != value)
                {
                    _crtical = value;
                    GDEDataManager.SetFloat(_key, crticalKey, _crtical);
                }
            }
        }
        
        public string open_make_rule
        {
            get { return _open_make_rule; }
            set
            {
                // The string == operator compares contents, so an equal string passed in from
                // elsewhere causes no write. A change from null to "" is treated as a change and
                // is stored.
                if (_open_make_rule != value)
                {
                    _open_make_rule = value;
                    GDEDataManager.SetString(_key, open_make_ruleKey, _open_make_rule);
                }
            }
        }
        
        public string open_npc_maker_rule
        {
            get { return _open_npc_maker_rule; }
            set
            {
                if (_open_npc_maker_rule != value)
                {
                    _open_npc_maker_rule = value;
                    GDEDataManager.SetString(_key, open_npc_maker_ruleKey, _open_npc_maker_rule);
                }
            }
        }
        
        public string drop_for_boss_1
        {
            get { return _drop_for_boss_1; }
            set
            {
                if (_drop_for_boss_1 != value)
                {
                    _drop_for_boss_1 = value;
                    GDEDataManager.SetString(_key, drop_for_boss_1Key, _drop_for_boss_1);
                }
            }
        }
        
        public string drop_for_boss_2
        {
            get { return _drop_for_boss_2; }
            set
            {
                if (_drop_for_boss_2 != value)
                {
                    _drop_for_boss_2 = value;
                    GDEDataManager.SetString(_key, drop_for_boss_2Key, _drop_for_boss_2);
                }
            }
        }
        
        public string drop_for_boss_3
        {
            get { return _drop_for_boss_3; }
            set
            {
                if (_drop_for_boss_3 != value)
                {
                    _drop_for_boss_3 = value;
                    GDEDataManager.SetString(_key, drop_for_boss_3Key, _drop_for_boss_3);
                }
            }
        }
        
        public string drop_for_boss_4
        {
            get { return _drop_for_boss_4; }
            set
            {
                if (_drop_for_boss_4 != value)
                {
                    _drop_for_boss_4 = value;
                    GDEDataManager.SetString(_key, drop_for_boss_4Key, _drop_for_boss_4);
                }
            }
        }
        
        public string drop_for_boss_5
        {
            get { return _drop_for_boss_5; }
            set
            {
                if (_drop_for_boss_5 != value)
                {
                    _drop_for_boss_5 = value;
                    GDEDataManager.SetString(_key, drop_for_boss_5Key, _drop_for_boss_5);
                }
            }
        }
        
        public string drop_for_big_boss_1
        {
            get { return _drop_for_big_boss_1; }
            set
            {
                if (_drop_for_big_boss_1 != value)
                {
                    _drop_for_big_boss_1 = value;
                    GDEDataManager.SetString(_key, drop_for_big_boss_1Key, _drop_for_big_boss_1);
                }
            }
        }
        
        public string drop_for_big_boss_2
        {
            get { return _drop_for_big_boss_2; }
            set
            {
                if (_drop_for_big_boss_2 != value)
                {
                    _drop_for_big_boss_2 = value;
                    GDEDataManager.SetString(_key, drop_for_big_boss_2Key, _drop_for_big_boss_2);
                }
            }
        }
        
        /// <summary>
        /// Produces a flat dictionary with one schema tag plus one entry per field. Each entry is
        /// built by ToGDEDict under the same name string that the loaders look up. Values are read
        /// through the getters, so plain ints and floats are stored rather than obscured types.
        /// </summary>
        public override Dictionary<string,object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
            // The schema tag is added before the field entries, and the field merges use different
            // names, so they never replace it.
            dict.Add("_gdeSchema", "PlayerRoot");
            dict.Merge(true, level.ToGDEDict(levelKey));
            dict.Merge(true, exp.ToGDEDict(expKey));
            dict.Merge(true, next_exp.ToGDEDict(next_expKey));
            dict.Merge(true, hp.ToGDEDict(hpKey));
            dict.Merge(true, atk.ToGDEDict(atkKey));
            dict.Merge(true, def.ToGDEDict(defKey));
            dict.Merge(true, kill_count.ToGDEDict(kill_countKey));
            dict.Merge(true, crtical.ToGDEDict(crticalKey));
            dict.Merge(true, open_make_rule.ToGDEDict(open_make_ruleKey));
            dict.Merge(true, open_npc_maker_rule.ToGDEDict(open_npc_maker_ruleKey));
            dict.Merge(true, drop_for_boss_1.ToGDEDict(drop_for_boss_1Key));
            dict.Merge(true, drop_for_boss_2.ToGDEDict(drop_for_boss_2Key));
            dict.Merge(true, drop_for_boss_3.ToGDEDict(drop_for_boss_3Key));
            dict.Merge(true, drop_for_boss_4.ToGDEDict(drop_for_boss_4Key));
            dict.Merge(true, drop_for_boss_5.ToGDEDict(drop_for_boss_5Key));
            dict.Merge(true, drop_for_big_boss_1.ToGDEDict(drop_for_big_boss_1Key));
            dict.Merge(true, drop_for_big_boss_2.ToGDEDict(drop_for_big_boss_2Key));
            return dict;
        }

        /// <summary>
        /// The method is left empty: every field is a number or a string, and no field holds a
        /// nested custom item whose key list could need rebuilding.
        /// </summary>
        public override void UpdateCustomItems( bool rebuildKeyList )
        {
        }
        
        /// <summary>
        /// When a dictionary is supplied, its values are loaded first and the store's values then
        /// take precedence over them. When the dictionary is null, only the store is read.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {
            // The key is assigned before the branch so that both paths, and every later setter or
            // reset, address the new record.
            _key = dataKey;
            if (dict == null)
            {
                // If we're given a null dict, just load the data from storage
                LoadFromSavedData(dataKey);
                return;
            }

            // Values from the dictionary are assigned straight into the backing fields. This skips
            // the setters, so loading never writes back into the store.
            dict.TryGetIntCa(levelKey, out _level);
            dict.TryGetIntCa(expKey, out _exp);
            dict.TryGetIntCa(next_expKey, out _next_exp);
            dict.TryGetIntCa(hpKey, out _hp);
            dict.TryGetIntCa(atkKey, out _atk);
            dict.TryGetIntCa(defKey, out _def);
            dict.TryGetIntCa(kill_countKey, out _kill_count);
            dict.TryGetFloatCa(crticalKey, out _crtical);
            dict.TryGetString(open_make_ruleKey, out _open_make_rule);
            dict.TryGetString(open_npc_maker_ruleKey, out _open_npc_maker_rule);
            dict.TryGetString(drop_for_boss_1Key, out _drop_for_boss_1);
            dict.TryGetString(drop_for_boss_2Key, out _drop_for_boss_2);
            dict.TryGetString(drop_for_boss_3Key, out _drop_for_boss_3);
            dict.TryGetString(drop_for_boss_4Key, out _drop_for_boss_4);
            dict.TryGetString(drop_for_boss_5Key, out _drop_for_boss_5);
            dict.TryGetString(drop_for_big_boss_1Key, out _drop_for_big_boss_1);
            dict.TryGetString(drop_for_big_boss_2Key, out _drop_for_big_boss_2);

            // Store values override the dictionary values just read. For example, if the dict
            // gives level 1 and the store holds 5, the result is 5. If the store has no level
            // entry, the 1 passed as the fallback remains.
            LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Each field is replaced by its stored value, with the field's current value passed as the
        /// fallback. The result therefore depends on what the fields held before the call, which is
        /// why LoadFromDict fills them first.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Assigning the backing field directly, instead of using the property, keeps the load
            // from triggering SetInt.
            _level = GDEDataManager.GetInt(_key, levelKey, _level);
            _exp = GDEDataManager.GetInt(_key, expKey, _exp);
            _next_exp = GDEDataManager.GetInt(_key, next_expKey, _next_exp);
            _hp = GDEDataManager.GetInt(_key, hpKey, _hp);
            _atk = GDEDataManager.GetInt(_key, atkKey, _atk);
            _def = GDEDataManager.GetInt(_key, defKey, _def);
            _kill_count = GDEDataManager.GetInt(_key, kill_countKey, _kill_count);
            _crtical = GDEDataManager.GetFloat(_key, crticalKey, _crtical);
            _open_make_rule = GDEDataManager.GetString(_key, open_make_ruleKey, _open_make_rule);
            _open_npc_maker_rule = GDEDataManager.GetString(_key, open_npc_maker_ruleKey, _open_npc_maker_rule);
            _drop_for_boss_1 = GDEDataManager.GetString(_key, drop_for_boss_1Key, _drop_for_boss_1);
            _drop_for_boss_2 = GDEDataManager.GetString(_key, drop_for_boss_2Key, _drop_for_boss_2);
            _drop_for_boss_3 = GDEDataManager.GetString(_key, drop_for_boss_3Key, _drop_for_boss_3);
            _drop_for_boss_4 = GDEDataManager.GetString(_key, drop_for_boss_4Key, _drop_for_boss_4);
            _drop_for_boss_5 = GDEDataManager.GetString(_key, drop_for_boss_5Key, _drop_for_boss_5);
            _drop_for_big_boss_1 = GDEDataManager.GetString(_key, drop_for_big_boss_1Key, _drop_for_big_boss_1);
            _drop_for_big_boss_2 = GDEDataManager.GetString(_key, drop_for_big_boss_2Key, _drop_for_big_boss_2);
        }
        
        /// <summary>
        /// The copy gets a fresh GUID key, so it is stored as a separate record registered under
        /// the same schema. The original's entries stay untouched.
        /// </summary>
        public GDEPlayerRootData ShallowClone()
        {
            string newKey = System.Guid.NewGuid().ToString();
            
            var newData = new GDEPlayerRootData(newKey);
            
            // Copying through the setters sends each field to the store under the new key. A value
            // equal to a fresh instance's unset field (0, 0f or null) fails the inequality check,
            // so no write is made for it.
            newData.level = _level;
            newData.exp = _exp;
            newData.next_exp = _next_exp;
            newData.hp = _hp;
            newData.atk = _atk;
            newData.def = _def;
            newData.kill_count = _kill_count;
            newData.crtical = _crtical;
            newData.open_make_rule = _open_make_rule;
            newData.open_npc_maker_rule = _open_npc_maker_rule;
            newData.drop_for_boss_1 = _drop_for_boss_1;
            newData.drop_for_boss_2 = _drop_for_boss_2;
            newData.drop_for_boss_3 = _drop_for_boss_3;
            newData.drop_for_boss_4 = _drop_for_boss_4;
            newData.drop_for_boss_5 = _drop_for_boss_5;
            newData.drop_for_big_boss_1 = _drop_for_big_boss_1;
            newData.drop_for_big_boss_2 = _drop_for_big_boss_2;
            
            return newData;
        }
        
        /// <summary>
        /// This returns exactly what ShallowClone returns. Every field is a value type or an
        /// immutable string, so the copy shares no mutable state with the original.
        /// </summary>
        public GDEPlayerRootData DeepClone()
        {
            var newData = ShallowClone();
            return newData;
        }

        /// <summary>
        /// Every single-field reset follows the same order: restore the store entry to its default,
        /// fetch the whole record dictionary, and read that one field back into its backing field.
        /// </summary>
        public void Reset_level()
        {
            // The default is applied in the store first, so the Get that follows returns the reset
            // value rather than the old one.
            GDEDataManager.ResetToDefault(_key, levelKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The reset value is written to the backing field directly. Going through the setter
            // would compare it and could write the same value to the store again.
            dict.TryGetIntCa(levelKey, out _level);
        }
        
        public void Reset_exp()
        {
            GDEDataManager.ResetToDefault(_key, expKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(expKey, out _exp);
        }
        
        public void Reset_next_exp()
        {
            GDEDataManager.ResetToDefault(_key, next_expKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(next_expKey, out _next_exp);
        }
        
        public void Reset_hp()
        {
            GDEDataManager.ResetToDefault(_key, hpKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(hpKey, out _hp);
        }
        
        public void Reset_atk()
        {
            GDEDataManager.ResetToDefault(_key, atkKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(atkKey, out _atk);
        }
        
        public void Reset_def()
        {
            GDEDataManager.ResetToDefault(_key, defKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(defKey, out _def);
        }
        
        public void Reset_kill_count()
        {
            GDEDataManager.ResetToDefault(_key, kill_countKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(kill_countKey, out _kill_count);
        }
        
        public void Reset_crtical()
        {
            GDEDataManager.ResetToDefault(_key, crticalKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The float field uses TryGetFloatCa to read back into the ObscuredFloat. The other
            // fields in the record are not changed.
            dict.TryGetFloatCa(crticalKey, out _crtical);
        }
        
        public void Reset_open_make_rule()
        {
            GDEDataManager.ResetToDefault(_key, open_make_ruleKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The string fields are read back with TryGetString, following the same store-first
            // order as the numeric resets.
            dict.TryGetString(open_make_ruleKey, out _open_make_rule);
        }
        
        public void Reset_open_npc_maker_rule()
        {
            GDEDataManager.ResetToDefault(_key, open_npc_maker_ruleKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(open_npc_maker_ruleKey, out _open_npc_maker_rule);
        }
        
        public void Reset_drop_for_boss_1()
        {
            GDEDataManager.ResetToDefault(_key, drop_for_boss_1Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Only drop_for_boss_1 is refreshed here. The other drop fields keep their current
            // in-memory and stored values.
            dict.TryGetString(drop_for_boss_1Key, out _drop_for_boss_1);
        }
        
        public void Reset_drop_for_boss_2()
        {
            GDEDataManager.ResetToDefault(_key, drop_for_boss_2Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(drop_for_boss_2Key, out _drop_for_boss_2);
        }
        
        public void Reset_drop_for_boss_3()
        {
            GDEDataManager.ResetToDefault(_key, drop_for_boss_3Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(drop_for_boss_3Key, out _drop_for_boss_3);
        }
        
        public void Reset_drop_for_boss_4()
        {
            GDEDataManager.ResetToDefault(_key, drop_for_boss_4Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(drop_for_boss_4Key, out _drop_for_boss_4);
        }
        
        public void Reset_drop_for_boss_5()
        {
            GDEDataManager.ResetToDefault(_key, drop_for_boss_5Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(drop_for_boss_5Key, out _drop_for_boss_5);
        }
        
        public void Reset_drop_for_big_boss_1()
        {
            GDEDataManager.ResetToDefault(_key, drop_for_big_boss_1Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(drop_for_big_boss_1Key, out _drop_for_big_boss_1);
        }
        
        public void Reset_drop_for_big_boss_2()
        {
            GDEDataManager.ResetToDefault(_key, drop_for_big_boss_2Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // This is the last single-field reset. Each reset reads the full record dictionary but
            // uses only one entry from it.
            dict.TryGetString(drop_for_big_boss_2Key, out _drop_for_big_boss_2);
        }
        
        /// <summary>
        /// All stored entries are restored to their defaults first, and then the record is reloaded
        /// in a single pass instead of once per field.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, levelKey);
            GDEDataManager.ResetToDefault(_key, expKey);
            GDEDataManager.ResetToDefault(_key, next_expKey);
            GDEDataManager.ResetToDefault(_key, hpKey);
            GDEDataManager.ResetToDefault(_key, atkKey);
            GDEDataManager.ResetToDefault(_key, defKey);
            // The order of these calls does not matter, because each one touches a different entry
            // and nothing is read back until every reset is done.
            GDEDataManager.ResetToDefault(_key, crticalKey);
            GDEDataManager.ResetToDefault(_key, kill_countKey);
            GDEDataManager.ResetToDefault(_key, open_make_ruleKey);
            GDEDataManager.ResetToDefault(_key, open_npc_maker_ruleKey);
            GDEDataManager.ResetToDefault(_key, drop_for_boss_1Key);
            GDEDataManager.ResetToDefault(_key, drop_for_boss_2Key);
            GDEDataManager.ResetToDefault(_key, drop_for_boss_3Key);
            GDEDataManager.ResetToDefault(_key, drop_for_boss_4Key);
            GDEDataManager.ResetToDefault(_key, drop_for_boss_5Key);
            GDEDataManager.ResetToDefault(_key, drop_for_big_boss_1Key);
            GDEDataManager.ResetToDefault(_key, drop_for_big_boss_2Key);
            Dictionary<string, object> dict;   
            // One Get collects all of the reset values for the reload that follows.
            GDEDataManager.Get(_key, out dict);
            // LoadFromDict also calls LoadFromSavedData for the same key, so after this call every
            // field holds the store's default value.
            LoadFromDict(_key, dict);
        }
    }
}
