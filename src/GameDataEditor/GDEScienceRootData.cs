/*
 * Holds one ScienceRoot row: the required city level, an icon id, the maximum level, an effect
 * type, two float effect values, and a name and description in two languages. The fields live in
 * memory and are mirrored to GDEDataManager under the row's key whenever a setter changes them.
 * Loading reads a dictionary first and then lets saved data override it. The get_col_* overrides
 * pass the text fields to the base class. Cloning replays the setters under a fresh GUID key, and
 * the Reset methods restore defaults in storage before re-reading them.
 */
namespace GameDataEditor
{
    using System;
    using System.Collections.Generic;
    using CodeStage.AntiCheat.ObscuredTypes;
    
    /// <summary>
    /// IGDEData is used as a base class: the key goes to base(key), and _key and SchemaName come
    /// from that base.
    /// </summary>
    public class GDEScienceRootData : IGDEData
    {
        /// <summary>
        /// The int fields are ObscuredInt, masked in memory; the int properties convert to and from
        /// them implicitly.
        /// </summary>
        private ObscuredInt _must_city_level;
        private ObscuredInt _imgId;
        private ObscuredInt _max_level;
        private ObscuredInt _type;
        /// <summary>
        /// The effect values are ObscuredFloat and are read and written as plain floats through
        /// their properties.
        /// </summary>
        private ObscuredFloat _value1;
        private ObscuredFloat _value2;
        /// <summary>
        /// The four text fields are plain strings, not obscured.
        /// </summary>
        private string _name;
        private string _desc;
        private string _name_en;
        private string _desc_en;
        /// <summary>
        /// These field keys are shared by the dictionary, saved data and the resets; renaming one
        /// means existing data for that field is no longer found.
        /// </summary>
        private static string must_city_levelKey = "must_city_level";
        private static string imgIdKey = "imgId";
        private static string max_levelKey = "max_level";
        private static string typeKey = "type";
        private static string value1Key = "value1";
        private static string value2Key = "value2";
        private static string nameKey = "name";
        private static string descKey = "desc";
        private static string name_enKey = "name_en";
        private static string desc_enKey = "desc_en";
        
        public GDEScienceRootData(string key) : 
                base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        
        public int must_city_level
        {
            get
            {
                return this._must_city_level;
            }
            set
            {
                // The change check skips the write when the value is equal, so setting
                // must_city_level to its current value costs no storage call.
                if ((this._must_city_level != value))
                {
                    this._must_city_level = value;
                    GDEDataManager.SetInt(this._key, must_city_levelKey, this._must_city_level);
                }
            }
        }
        
        public int imgId
        {
            get
            {
                return this._imgId;
            }
            set
            {
                if ((this._imgId != value))
                {
                    this._imgId = value;
                    GDEDataManager.SetInt(this._key, imgIdKey, this._imgId);
                }
            }
        }
        
        public int max_level
        {
            get
            {
                return this._max_level;
            }
            set
            {
                if ((this._max_level != value))
                {
                    this._max_level = value;
                    GDEDataManager.SetInt(this._key, max_levelKey, this._max_level);
                }
            }
        }
        
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                if ((this._type != value))
                {
                    this._type = value;
                    GDEDataManager.SetInt(this._key, typeKey, this._type);
                }
            }
        }
        
        public float value1
        {
            get
            {
                return this._value1;
            }
            set
            {
                // Float != compares exactly. Setting 0.1f again writes nothing, but NaN never
                // equals itself, so assigning NaN writes on every set.
                if ((this._value1 != value))
                {
                    this._value1 = value;
                    GDEDataManager.SetFloat(this._key, value1Key, this._value1);
                }
            }
        }
        
        public float value2
        {
            get
            {
                return this._value2;
            }
            set
            {
                if ((this._value2 != value))
                {
                    this._value2 = value;
                    GDEDataManager.SetFloat(this._key, value2Key, this._value2);
                }
            }
        }
        
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this._name = value;
                    GDEDataManager.SetString(this._key, nameKey, this._name);
                }
            }
        }

        /// <summary>
        /// This base-class hook returns the backing field, so it always matches the name property;
        /// the English hook below reads _name_en in the same way.
        /// </summary>
        public override string get_col_name() {
            return _name;
        }

        public override string get_col_name_en() {
            return _name_en;
        }

        public string desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                if ((this._desc != value))
                {
                    this._desc = value;
                    GDEDataManager.SetString(this._key, descKey, this._desc);
                }
            }
        }

        /// <summary>
        /// These are the description counterparts of the name hooks: _desc and _desc_en are
        /// returned as stored, and are null if never loaded.
        /// </summary>
        public override string get_col_desc() {
            return _desc;
        }

        public override string get_col_desc_en() {
            return _desc_en;
        }

        public string name_en
        {
            get
            {
                return this._name_en;
            }
            set
            {
                if ((this._name_en != value))
                {
                    this._name_en = value;
                    GDEDataManager.SetString(this._key, name_enKey, this._name_en);
                }
            }
        }
        
        public string desc_en
        {
            get
            {
                return this._desc_en;
            }
            set
            {
                if ((this._desc_en != value))
                {
                    this._desc_en = value;
                    GDEDataManager.SetString(this._key, desc_enKey, this._desc_en);
                }
            }
        }
        
        /// <summary>
        /// Builds a new dictionary on every call, tagged with the ScienceRoot schema, with each
        /// field merged in under its key via ToGDEDict.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "ScienceRoot");
			dict.Merge(true, new Dictionary<String,object>[] { this.must_city_level.ToGDEDict(must_city_levelKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.imgId.ToGDEDict(imgIdKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.max_level.ToGDEDict(max_levelKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.type.ToGDEDict(typeKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.value1.ToGDEDict(value1Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.value2.ToGDEDict(value2Key)});
			dict.Merge(true, new Dictionary<String,object>[] { this.name.ToGDEDict(nameKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.desc.ToGDEDict(descKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.name_en.ToGDEDict(name_enKey)});
			dict.Merge(true, new Dictionary<String,object>[] { this.desc_en.ToGDEDict(desc_enKey)});
            return dict;
        }
        
        /// <summary>
        /// Left empty: this class holds only ints, floats and strings, with no fields of other item
        /// types.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        
        /// <summary>
        /// _key is set first because LoadFromSavedData reads through it. A null dictionary skips to
        /// saved data, and the current fields serve as the fallbacks.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            this._key = dataKey;
            if ((dict == null))
            {
                this.LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetIntCa(must_city_levelKey, out this._must_city_level);
            dict.TryGetIntCa(imgIdKey, out this._imgId);
            dict.TryGetIntCa(max_levelKey, out this._max_level);
            dict.TryGetIntCa(typeKey, out this._type);
            // The float fields use TryGetFloatCa to match their ObscuredFloat type.
            dict.TryGetFloatCa(value1Key, out this._value1);
            dict.TryGetFloatCa(value2Key, out this._value2);
            dict.TryGetString(nameKey, out this._name);
            dict.TryGetString(descKey, out this._desc);
            dict.TryGetString(name_enKey, out this._name_en);
            dict.TryGetString(desc_enKey, out this._desc_en);
            // This runs last so that saved values override the dictionary. For example, if the
            // dictionary gives value1 = 1.5 and saved data holds 2.0, the field ends at 2.0; if
            // nothing is saved, it stays 1.5.
            this.LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Each getter receives the current field as its fallback, so a field with no saved value
        /// keeps its in-memory value.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            this._key = dataKey;
            this._must_city_level = GDEDataManager.GetInt(this._key, must_city_levelKey, this._must_city_level);
            this._imgId = GDEDataManager.GetInt(this._key, imgIdKey, this._imgId);
            this._max_level = GDEDataManager.GetInt(this._key, max_levelKey, this._max_level);
            this._type = GDEDataManager.GetInt(this._key, typeKey, this._type);
            this._value1 = GDEDataManager.GetFloat(this._key, value1Key, this._value1);
            this._value2 = GDEDataManager.GetFloat(this._key, value2Key, this._value2);
            this._name = GDEDataManager.GetString(this._key, nameKey, this._name);
            this._desc = GDEDataManager.GetString(this._key, descKey, this._desc);
            this._name_en = GDEDataManager.GetString(this._key, name_enKey, this._name_en);
            this._desc_en = GDEDataManager.GetString(this._key, desc_enKey, this._desc_en);
        }
        
        /// <summary>
        /// The new GUID key makes the copy a separate registered row. Values are copied through the
        /// setters, so they persist under the new key. Values equal to the fresh row's 0 or null
        /// are skipped: a value2 of 0 or a null desc_en is not written.
        /// </summary>
        public GDEScienceRootData ShallowClone()
        {
            string key = Guid.NewGuid().ToString();
            GDEScienceRootData not_a_real_variable = new GDEScienceRootData(key);
            not_a_real_variable.must_city_level = this.must_city_level;
            not_a_real_variable.imgId = this.imgId;
            not_a_real_variable.max_level = this.max_level;
            not_a_real_variable.type = this.type;
            not_a_real_variable.value1 = this.value1;
            not_a_real_variable.value2 = this.value2;
            not_a_real_variable.name = this.name;
            not_a_real_variable.desc = this.desc;
            not_a_real_variable.name_en = this.name_en;
            not_a_real_variable.desc_en = this.desc_en;
            return not_a_real_variable;
        }
        
        /// <summary>
        /// Every field is a value type or an immutable string, so the shallow copy already shares
        /// nothing mutable and is returned unchanged.
        /// </summary>
        public GDEScienceRootData DeepClone()
        {
            GDEScienceRootData not_a_real_variable_1 = this.ShallowClone();
            return not_a_real_variable_1;
        }
        
        /// <summary>
        /// ResetToDefault reverts only this field in storage; the dictionary is then fetched and
        /// just must_city_level is re-read, while the other fields stay as they are in memory.
        /// </summary>
        public void Reset_must_city_level()
        {
            GDEDataManager.ResetToDefault(this._key, must_city_levelKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(must_city_levelKey, out this._must_city_level);
        }
        
        public void Reset_imgId()
        {
            GDEDataManager.ResetToDefault(this._key, imgIdKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(imgIdKey, out this._imgId);
        }
        
        public void Reset_max_level()
        {
            GDEDataManager.ResetToDefault(this._key, max_levelKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(max_levelKey, out this._max_level);
        }
        
        public void Reset_type()
        {
            GDEDataManager.ResetToDefault(this._key, typeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetIntCa(typeKey, out this._type);
        }
        
        /// <summary>
        /// Same reset pattern, read back through TryGetFloatCa because the field is a float.
        /// </summary>
        public void Reset_value1()
        {
            GDEDataManager.ResetToDefault(this._key, value1Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetFloatCa(value1Key, out this._value1);
        }
        
        public void Reset_value2()
        {
            GDEDataManager.ResetToDefault(this._key, value2Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetFloatCa(value2Key, out this._value2);
        }
        
        public void Reset_name()
        {
            GDEDataManager.ResetToDefault(this._key, nameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(nameKey, out this._name);
        }
        
        public void Reset_desc()
        {
            GDEDataManager.ResetToDefault(this._key, descKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(descKey, out this._desc);
        }
        
        public void Reset_name_en()
        {
            GDEDataManager.ResetToDefault(this._key, name_enKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(name_enKey, out this._name_en);
        }
        
        public void Reset_desc_en()
        {
            GDEDataManager.ResetToDefault(this._key, desc_enKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(this._key, out dict);
            dict.TryGetString(desc_enKey, out this._desc_en);
        }
        
        /// <summary>
        /// Resets every field in storage, then fetches the dictionary once and reloads all fields
        /// through LoadFromDict. A null dictionary makes LoadFromDict fall back to saved data with
        /// the current values.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(this._key, must_city_levelKey);
            GDEDataManager.ResetToDefault(this._key, nameKey);
            GDEDataManager.ResetToDefault(this._key, descKey);
            GDEDataManager.ResetToDefault(this._key, imgIdKey);
            GDEDataManager.ResetToDefault(this._key, max_levelKey);
            GDEDataManager.ResetToDefault(this._key, typeKey);
            GDEDataManager.ResetToDefault(this._key, value1Key);
            GDEDataManager.ResetToDefault(this._key, value2Key);
            GDEDataManager.ResetToDefault(this._key, name_enKey);
            GDEDataManager.ResetToDefault(this._key, desc_enKey);
            Dictionary<string, object> dict_tmp;
            GDEDataManager.Get(this._key, out dict_tmp);
            this.LoadFromDict(this._key, dict_tmp);
        }
    }
}
