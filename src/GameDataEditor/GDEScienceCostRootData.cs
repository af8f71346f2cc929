/*
 * Holds one ScienceCostRoot row: a level, six numbered count and key slots and a cooldown string.
 * The fields live in memory and are mirrored to GDEDataManager under the row's key. After the
 * constructor registers the row, LoadFromDict or LoadFromSavedData fills the fields, with
 * dictionary values first and saved values then overriding them. Each property setter writes to
 * storage only when the value actually changes, so reads never touch storage. ShallowClone builds
 * a separate row under a fresh GUID key by replaying the setters, and the Reset methods restore
 * defaults in storage and then re-read the affected fields.
 */
namespace GameDataEditor
{
    using System;
    using System.Collections.Generic;
    using CodeStage.AntiCheat.ObscuredTypes;
    
    /// <summary>
    /// IGDEData is used as a base class here: the constructor passes the key to base(key), and _key
    /// and SchemaName come from that base.
    /// </summary>
    public class GDEScienceCostRootData : IGDEData
    {
        /// <summary>
        /// ObscuredInt keeps each number masked in memory; the int properties convert to and from
        /// it implicitly, so callers only ever see plain ints.
        /// </summary>
        private ObscuredInt _level;
        private ObscuredInt _count_1;
        private ObscuredInt _count_2;
        private ObscuredInt _count_3;
        private ObscuredInt _count_4;
        private ObscuredInt _count_5;
        private ObscuredInt _count_6;
        /// <summary>
        /// The cooldown is held as a string, so it is saved with SetString and compared by string
        /// contents, not as a number.
        /// </summary>
        private string _cd_time;
        /// <summary>
        /// The six key slots are plain strings, not obscured, and each one is saved and reset
        /// independently of the count with the same number.
        /// </summary>
        private string _key_1;
        private string _key_2;
        private string _key_3;
        private string _key_4;
        private string _key_5;
        private string _key_6;
        /// <summary>
        /// These names are the field keys used in the dictionary, in saved data and by
        /// ResetToDefault; changing one means existing data for that field is no longer found.
        /// </summary>
        private static string levelKey = "level";
        private static string count_1Key = "count_1";
        private static string count_2Key = "count_2";
        private static string count_3Key = "count_3";
        private static string count_4Key = "count_4";
        private static string count_5Key = "count_5";
        private static string count_6Key = "count_6";
        private static string cd_timeKey = "cd_time";
        private static string key_1Key = "key_1";
        private static string key_2Key = "key_2";
        private static string key_3Key = "key_3";
        private static string key_4Key = "key_4";
        private static string key_5Key = "key_5";
        private static string key_6Key = "key_6";
        
        public GDEScienceCostRootData(string key) : 
                base(key)
        {
            // Registration happens before any field is loaded, so a newly constructed row holds 0
            // and null until LoadFromDict or the setters fill it.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        
        /// <summary>
        /// Reads come straight from the in-memory field; writes go through to GDEDataManager under
        /// this row's _key and levelKey.
        /// </summary>
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                // The change check skips the storage write when nothing changes; for example,
                // setting level to 0 on a fresh row writes nothing, because the field already
                // holds 0.
                if ((this._level != value))
                {
                    this._level = value;
                    // The field is assigned before the write, so memory and storage hold the same
                    // value once the setter returns.
                    GDEDataManager.SetInt(this._key, levelKey, this._level);
                }
            }
        }
        
        public int count_1
        {
            get
            {
                return this._count_1;
            }
            set
            {
                if ((this._count_1 != value))
                {
                    this._count_1 = value;
                    GDEDataManager.SetInt(this._key, count_1Key, this._count_1);
                }
            }
        }
        
        public int count_2
        {
            get
            {
                return this._count_2;
            }
            set
            {
                if ((this._count_2 != value))
                {
                    this._count_2 = value;
                    GDEDataManager.SetInt(this._key, count_2Key, this._count_2);
                }
            }
        }
        
        public int count_3
        {
            get
            {
                return this._count_3;
            }
            set
            {
                if ((this._count_3 != value))
                {
                    this._count_3 = value;
                    GDEDataManager.SetInt(this._key, count_3Key, this._count_3);
                }
            }
        }
        
        public int count_4
        {
            get
            {
                return this._count_4;
            }
            set
            {
                if ((this._count_4 != value))
                {
                    this._count_4 = value;
                    GDEDataManager.SetInt(this._key, count_4Key, this._count_4);
                }
            }
        }
        
        public int count_5
        {
            get
            {
                return this._count_5;
            }
            set
            {
                if ((this._count_5 != value))
                {
                    this._count_5 = value;
                    GDEDataManager.SetInt(this._key, count_5Key, this._count_5);
                }
            }
        }
        
        public int count_6
        {
            get
            {
                return this._count_6;
            }
            set
            {
                if ((this._count_6 != value))
                {
                    this._count_6 = value;
                    GDEDataManager.SetInt(this._key, count_6Key, this._count_6);
                }
            }
        }
        
        public string cd_time
        {
            get
            {
                return this._cd_time;
            }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // does not write, and assigning null to a field that is already null writes
                // nothing either.
                if ((this._cd_time != value))
                {
                    this._cd_time = value;
                    GDEDataManager.SetString(this._key, cd_timeKey, this._cd_time);
                }
            }
        }
        
        public string key_1
        {
            get
            {
                return this._key_1;
            }
            set
            {
                if ((this._key_1 != value))
                {
                    this._key_1 = value;
                    GDEDataManager.SetString(this._key, key_1Key, this._key_1);
                }
            }
        }
        
        public string key_2
        {
            get
            {
                return this._key_2;
            }
            set
            {
                if ((this._key_2 != value))
                {
                    this._key_2 = value;
                    GDEDataManager.SetString(this._key, key_2Key, this._key_2);
                }
            }
        }
        
        public string key_3
        {
            get
            {
                return this._key_3;
            }
            set
            {
                if ((this._key_3 != value))
                {
                    this._key_3 = value;
                    GDEDataManager.SetString(this._key, key_3Key, this._key_3);
                }
            }
        }
        
        public string key_4
        {
            get
            {
                return this._key_4;
            }
            set
            {
                if ((this._key_4 != value))
                {
                    this._key_4 = value;
                    GDEDataManager.SetString(this._key, key_4Key, this._key_4);
                }
            }
        }
        
        public string key_5
        {
            get
            {
                return this._key_5;
            }
            set
            {
                if ((this._key_5 != value))
                {
                    this._key_5 = value;
                    GDEDataManager.SetString(this._key, key_5Key, this._key_5);
                }
            }
        }
        
        public string key_6
        {
            get
            {
                return this._key_6;
            }
            set
            {
                if ((this._key_6 != value))
                {
                    this._key_6 = value;
                    GDEDataManager.SetString(this._key, key_6Key, this._key_6);
                }
            }
        }
        
        /// <summary>
        /// Builds a new dictionary on every call: the _gdeSchema entry tags it with the schema
        /// name, then each field is merged in under its own key via ToGDEDict.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "ScienceCostRoot");
			dict.Merge(true, new Dictionary<String,object>[] { this.level.ToGDEDict(levelKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.count_1.ToGDEDict(count_1Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.count_2.ToGDEDict(count_2Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.count_3.ToGDEDict(count_3Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.count_4.ToGDEDict(count_4Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.count_5.ToGDEDict(count_5Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.count_6.ToGDEDict(count_6Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.cd_time.ToGDEDict(cd_timeKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.key_1.ToGDEDict(key_1Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.key_2.ToGDEDict(key_2Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.key_3.ToGDEDict(key_3Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.key_4.ToGDEDict(key_4Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.key_5.ToGDEDict(key_5Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.key_6.ToGDEDict(key_6Key)});
            return dict;
        }
        
        /// <summary>
        /// Left empty: every field in this class is a plain int or string, and none of them holds
        /// another item type.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        
        /// <summary>
        /// _key is set first because LoadFromSavedData reads through it. A null dictionary goes
        /// straight to saved data, and the current fields then serve as the fallbacks.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            this._key = dataKey;
            if ((dict == null))
            {
                this.LoadFromSavedData(dataKey);
                return;
            }
            // The values read from the dictionary become the fallbacks for the saved-data lookup
            // at the end of this method.
            dict.TryGetIntCa(levelKey, out this._level);
            dict.TryGetIntCa(count_1Key, out this._count_1);
            dict.TryGetIntCa(count_2Key, out this._count_2);
            dict.TryGetIntCa(count_3Key, out this._count_3);
            dict.TryGetIntCa(count_4Key, out this._count_4);
            dict.TryGetIntCa(count_5Key, out this._count_5);
            dict.TryGetIntCa(count_6Key, out this._count_6);
            dict.TryGetString(cd_timeKey, out this._cd_time);
            dict.TryGetString(key_1Key, out this._key_1);
            dict.TryGetString(key_2Key, out this._key_2);
            dict.TryGetString(key_3Key, out this._key_3);
            dict.TryGetString(key_4Key, out this._key_4);
            dict.TryGetString(key_5Key, out this._key_5);
            dict.TryGetString(key_6Key, out this._key_6);
            // This runs after the dictionary reads, so saved values take precedence. For example,
            // if the dictionary gives count_1 = 5 and saved data holds 8, the field ends at 8; if
            // nothing is saved, it stays 5.
            this.LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Each getter receives the current field as its fallback. When this method is called on
        /// its own, a field with no saved value therefore keeps what is already in memory.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            this._key = dataKey;
            this._level = GDEDataManager.GetInt(this._key, levelKey, this._level);
            this._count_1 = GDEDataManager.GetInt(this._key, count_1Key, this._count_1);
            this._count_2 = GDEDataManager.GetInt(this._key, count_2Key, this._count_2);
            this._count_3 = GDEDataManager.GetInt(this._key, count_3Key, this._count_3);
            this._count_4 = GDEDataManager.GetInt(this._key, count_4Key, this._count_4);
            this._count_5 = GDEDataManager.GetInt(this._key, count_5Key, this._count_5);
            this._count_6 = GDEDataManager.GetInt(this._key, count_6Key, this._count_6);
            this._cd_time = GDEDataManager.GetString(this._key, cd_timeKey, this._cd_time);
            this._key_1 = GDEDataManager.GetString(this._key, key_1Key, this._key_1);
            this._key_2 = GDEDataManager.GetString(this._key, key_2Key, this._key_2);
            this._key_3 = GDEDataManager.GetString(this._key, key_3Key, this._key_3);
            this._key_4 = GDEDataManager.GetString(this._key, key_4Key, this._key_4);
            this._key_5 = GDEDataManager.GetString(this._key, key_5Key, this._key_5);
            this._key_6 = GDEDataManager.GetString(this._key, key_6Key, this._key_6);
        }
        
        /// <summary>
        /// The copy gets a new GUID key, so it is a separate registered row and its writes never
        /// reach this one. Fields are copied through the public setters, which persist them under
        /// the new key. Because the new row starts at 0 and null, the change check skips equal
        /// values: level 3 is written, but a count_4 of 0 or a null key_2 is not.
        /// </summary>
        public GDEScienceCostRootData ShallowClone()
        {
            string key = Guid.NewGuid().ToString();
            GDEScienceCostRootData not_a_real_variable = new GDEScienceCostRootData(key);
            not_a_real_variable.level = this.level;
            not_a_real_variable.count_1 = this.count_1;
            not_a_real_variable.count_2 = this.count_2;
            not_a_real_variable.count_3 = this.count_3;
            not_a_real_variable.count_4 = this.count_4;
            not_a_real_variable.count_5 = this.count_5;
            not_a_real_variable.count_6 = this.count_6;
            not_a_real_variable.cd_time = this.cd_time;
            not_a_real_variable.key_1 = this.key_1;
            not_a_real_variable.key_2 = this.key_2;
            not_a_real_variable.key_3 = this.key_3;
            not_a_real_variable.key_4 = this.key_4;
            not_a_real_variable.key_5 = this.key_5;
            not_a_real_variable.key_6 = this.key_6;
            return not_a_real_variable;
        }
        
        /// <summary>
        /// All fields are value types or immutable strings, so the shallow copy shares nothing
        /// mutable with this row and is returned as it is.
        /// </summary>
        public GDEScienceCostRootData DeepClone()
        {
            GDEScienceCostRootData not_a_real_variable_1 = this.ShallowClone();
            return not_a_real_variable_1;
        }
        
        /// <summary>
        /// Restores a single field: ResetToDefault reverts the stored value, the row's dictionary
        /// is fetched, and only the level field is re-read from it. All other fields keep their
        /// in-memory values.
        /// </summary>
        public void Reset_level()
        {
            GDEDataManager.ResetToDefault(this._key, levelKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(levelKey, out this._level);
        }
        
        public void Reset_count_1()
        {
            GDEDataManager.ResetToDefault(this._key, count_1Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(count_1Key, out this._count_1);
        }
        
        public void Reset_count_2()
        {
            GDEDataManager.ResetToDefault(this._key, count_2Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(count_2Key, out this._count_2);
        }
        
        public void Reset_count_3()
        {
            GDEDataManager.ResetToDefault(this._key, count_3Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(count_3Key, out this._count_3);
        }
        
        public void Reset_count_4()
        {
            GDEDataManager.ResetToDefault(this._key, count_4Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(count_4Key, out this._count_4);
        }
        
        public void Reset_count_5()
        {
            GDEDataManager.ResetToDefault(this._key, count_5Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(count_5Key, out this._count_5);
        }
        
        public void Reset_count_6()
        {
            GDEDataManager.ResetToDefault(this._key, count_6Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(count_6Key, out this._count_6);
        }
        
        /// <summary>
        /// Follows the same pattern as the int resets but reads through TryGetString, because the
        /// cooldown field is a string.
        /// </summary>
        public void Reset_cd_time()
        {
            GDEDataManager.ResetToDefault(this._key, cd_timeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(cd_timeKey, out this._cd_time);
        }
        
        public void Reset_key_1()
        {
            GDEDataManager.ResetToDefault(this._key, key_1Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(key_1Key, out this._key_1);
        }
        
        public void Reset_key_2()
        {
            GDEDataManager.ResetToDefault(this._key, key_2Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(key_2Key, out this._key_2);
        }
        
        public void Reset_key_3()
        {
            GDEDataManager.ResetToDefault(this._key, key_3Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(key_3Key, out this._key_3);
        }
        
        public void Reset_key_4()
        {
            GDEDataManager.ResetToDefault(this._key, key_4Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(key_4Key, out this._key_4);
        }
        
        public void Reset_key_5()
        {
            GDEDataManager.ResetToDefault(this._key, key_5Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(key_5Key, out this._key_5);
        }
        
        public void Reset_key_6()
        {
            GDEDataManager.ResetToDefault(this._key, key_6Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(key_6Key, out this._key_6);
        }
        
        /// <summary>
        /// Resets every field in storage first, then fetches the row's dictionary once and reloads
        /// everything through LoadFromDict, which also re-applies saved data after the dictionary
        /// values.
        /// </summary>
        public void ResetAll()
        {
            // The order of these resets does not matter, since nothing is read back until all of
            // them have finished.
            GDEDataManager.ResetToDefault(this._key, levelKey);
            GDEDataManager.ResetToDefault(this._key, cd_timeKey);
            GDEDataManager.ResetToDefault(this._key, key_1Key);
            GDEDataManager.ResetToDefault(this._key, count_1Key);
            GDEDataManager.ResetToDefault(this._key, key_2Key);
            GDEDataManager.ResetToDefault(this._key, count_2Key);
            GDEDataManager.ResetToDefault(this._key, key_3Key);
            GDEDataManager.ResetToDefault(this._key, count_3Key);
            GDEDataManager.ResetToDefault(this._key, key_4Key);
            GDEDataManager.ResetToDefault(this._key, count_4Key);
            GDEDataManager.ResetToDefault(this._key, key_5Key);
            GDEDataManager.ResetToDefault(this._key, count_5Key);
            GDEDataManager.ResetToDefault(this._key, key_6Key);
            GDEDataManager.ResetToDefault(this._key, count_6Key);
            Dictionary<string, object> dict_tmp;
            GDEDataManager.Get(this._key, out dict_tmp);
            // If the fetched dictionary is null, LoadFromDict falls back to LoadFromSavedData,
            // with the current fields acting as defaults.
            this.LoadFromDict(this._key, dict_tmp);
        }
    }
}
