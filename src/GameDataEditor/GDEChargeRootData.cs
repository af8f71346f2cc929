/*
 * Keeps one purchase-pack record in step with GDEDataManager. The record holds eight obscured
 * integers and five strings, each stored under the row key plus a fixed per-field key string.
 * Property setters push a changed value to the manager straight away. LoadFromDict and
 * LoadFromSavedData pull values in, and saved data overrides whatever the dictionary supplied.
 * SaveToDict flattens the record into a schema-tagged dictionary, the Reset methods restore a
 * field's default in the manager and read it back, and the clone methods copy every field into a
 * new record under a fresh Guid key. All of these read or set the shared _key.
 */
using System.Collections.Generic;
using System;
using System.Text;

namespace GameDataEditor
{
    /// <summary>
    /// Row record whose fields are reached only through properties and methods that keep the local
    /// copy and the manager's copy of each value matching.
    /// </summary>
    public class GDEChargeRootData : IGDEData
    {
        /// <summary>
        /// Field names shared by the setters, both load paths, the Reset methods and SaveToDict.
        /// Renaming one moves where that field is stored, so values already saved under the old
        /// name stop being read.
        /// </summary>
        private static string typeKey = "type";
       	private static string price_cnKey = "price_cn";
       	private static string valueKey = "value";
       	private static string reward_count_1Key = "reward_count_1";
       	private static string reward_type_2Key = "reward_type_2";
       	private static string reward_count_2Key = "reward_count_2";
       	private static string reward_type_3Key = "reward_type_3";
       	private static string reward_count_3Key = "reward_count_3";
       	private static string nameKey = "name";
       	private static string reward_1Key = "reward_1";
       	private static string reward_2Key = "reward_2";
       	private static string reward_3Key = "reward_3";
       	private static string name_enKey = "name_en";
       	
        /// <summary>
        /// Integers are held as ObscuredInt, so their in-memory form differs from the plain number.
        /// Every property converts to int on read and back on write.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _type;
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _price_cn;
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _value;
        /// <summary>
        /// Only the second and third reward slots carry a reward_type field. Slot one has just
        /// reward_1 and reward_count_1.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_count_1;
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_type_2;
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_count_2;
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_type_3;
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_count_3;
        /// <summary>
        /// Strings are plain and hold whatever the last load or setter gave them.
        /// </summary>
        private string _name;
        private string _reward_1;
        private string _reward_2;
        private string _reward_3;
        private string _name_en;
        
        /// <summary>
        /// Runs for every instance, clones included, so each Guid key made by ShallowClone is
        /// registered under this schema before any of its fields are written.
        /// </summary>
        public GDEChargeRootData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        public int type
        {
            get
            {
                return (int)_type;
            }
            set
            {
                // Writes only on a real change. With _type at 2, assigning 2 makes no manager
                // call, while assigning 5 updates the field and stores 5 for this row under
                // typeKey.
                if ( _type != value )
                {
                	_type = value;
                    // The cast hands the manager a plain int rather than the obscured value.
                    GDEDataManager.SetInt(_key, typeKey, (int)_type);
                }
            }
        }
        public int price_cn
        {
            get
            {
                return (int)_price_cn;
            }
            set
            {
                if ( _price_cn != value )
                {
                	_price_cn = value;
                    GDEDataManager.SetInt(_key, price_cnKey, (int)_price_cn);
                }
            }
        }
        public int value
        {
            get
            {
                return (int)_value;
            }
            set
            {
                if ( _value != value )
                {
                	_value = value;
                    GDEDataManager.SetInt(_key, valueKey, (int)_value);
                }
            }
        }
        public int reward_count_1
        {
            get
            {
                return (int)_reward_count_1;
            }
            set
            {
                // Same change check as type, so a count is stored only when it differs from the
                // current one.
                if ( _reward_count_1 != value )
                {
                	_reward_count_1 = value;
                    GDEDataManager.SetInt(_key, reward_count_1Key, (int)_reward_count_1);
                }
            }
        }
        public int reward_type_2
        {
            get
            {
                return (int)_reward_type_2;
            }
            set
            {
                if ( _reward_type_2 != value )
                {
                	_reward_type_2 = value;
                    GDEDataManager.SetInt(_key, reward_type_2Key, (int)_reward_type_2);
                }
            }
        }
        public int reward_count_2
        {
            get
            {
                return (int)_reward_count_2;
            }
            set
            {
                if ( _reward_count_2 != value )
                {
                	_reward_count_2 = value;
                    GDEDataManager.SetInt(_key, reward_count_2Key, (int)_reward_count_2);
                }
            }
        }
        public int reward_type_3
        {
            get
            {
                return (int)_reward_type_3;
            }
            set
            {
                if ( _reward_type_3 != value )
                {
                	_reward_type_3 = value;
                    GDEDataManager.SetInt(_key, reward_type_3Key, (int)_reward_type_3);
                }
            }
        }
        public int reward_count_3
        {
            get
            {
                return (int)_reward_count_3;
            }
            set
            {
                if ( _reward_count_3 != value )
                {
                	_reward_count_3 = value;
                    GDEDataManager.SetInt(_key, reward_count_3Key, (int)_reward_count_3);
                }
            }
        }
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                // String comparison is by value, so null and an empty string count as different,
                // and switching between them is written to the manager.
                if ( _name != value )
                {
                	_name = value;
                    // The new name is also what get_col_name returns from now on.
                    GDEDataManager.SetString(_key, nameKey, _name);
                }
            }
        }
        /// <summary>
        /// Returns the backing field directly, which is the same value the name property gives.
        /// </summary>
        public override string get_col_name()
        {
            return _name;
        }
        /// <summary>
        /// English counterpart of get_col_name, reading _name_en.
        /// </summary>
        public override string get_col_name_en()
        {
            return _name_en;
        }
        public string reward_1
        {
            get
            {
                return _reward_1;
            }
            set
            {
                if ( _reward_1 != value )
                {
                	_reward_1 = value;
                    // Stored under reward_1Key. The reward_2 and reward_3 setters follow the same
                    // pattern with their own keys.
                    GDEDataManager.SetString(_key, reward_1Key, _reward_1);
                }
            }
        }
        public string reward_2
        {
            get
            {
                return _reward_2;
            }
            set
            {
                if ( _reward_2 != value )
                {
                	_reward_2 = value;
                    GDEDataManager.SetString(_key, reward_2Key, _reward_2);
                }
            }
        }
        public string reward_3
        {
            get
            {
                return _reward_3;
            }
            set
            {
                if ( _reward_3 != value )
                {
                	_reward_3 = value;
                    GDEDataManager.SetString(_key, reward_3Key, _reward_3);
                }
            }
        }
        public string name_en
        {
            get
            {
                return _name_en;
            }
            set
            {
                if ( _name_en != value )
                {
                	_name_en = value;
                    // name_en is also what get_col_name_en returns, so setting it changes that
                    // result.
                    GDEDataManager.SetString(_key, name_enKey, _name_en);
                }
            }
        }

        /// <summary>
        /// Convert this object to it's equivalent dictionary
        /// </summary>
        /// <returns>A dictionary containing the loaded data of this instance.</returns>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> rootDict = new Dictionary<string, object>();
            // Tags the dictionary with the schema name so the flattened data carries which record
            // type it came from.
            rootDict.Add("_gdeSchema", "ChargeRoot");
            	// Each field is read through its property, so integers land in the dictionary as
            	// plain ints. Each entry uses the same field-name string the manager stores it
            	// under.
            	rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(type, typeKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(price_cn, price_cnKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(value, valueKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_count_1, reward_count_1Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_type_2, reward_type_2Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_count_2, reward_count_2Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_type_3, reward_type_3Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_count_3, reward_count_3Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(name, nameKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_1, reward_1Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_2, reward_2Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(reward_3, reward_3Key));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(name_en, name_enKey));
		return rootDict;
        }
        /// <summary>
        /// Does nothing here, and the flag is ignored.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            
        }
		/// <summary>
        /// Fills this instance with the values contained in the dict
        /// If the dict is null, load the data directly from the saved storage
        /// </summary>
        /// <param name="dataKey">the row key e.g. Gold_Sword</param>
        /// <param name="dict">the data collection associated with this instance</param>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // _key is set before the null check so both branches leave the record bound to
            // dataKey.
            _key = dataKey;
            // With no dictionary, only saved data is read, and fields with nothing saved keep
            // their current values.
            if(dict == null)
            {
            	LoadFromSavedData(dataKey);
            	return;
            }

            	// TryGetIntCa writes straight into the obscured field through out. The string
            	// fields below use TryGetString the same way.
            	dict.TryGetIntCa(typeKey, out _type);
		dict.TryGetIntCa(price_cnKey, out _price_cn);
		dict.TryGetIntCa(valueKey, out _value);
		dict.TryGetIntCa(reward_count_1Key, out _reward_count_1);
		dict.TryGetIntCa(reward_type_2Key, out _reward_type_2);
		dict.TryGetIntCa(reward_count_2Key, out _reward_count_2);
		dict.TryGetIntCa(reward_type_3Key, out _reward_type_3);
		dict.TryGetIntCa(reward_count_3Key, out _reward_count_3);
		dict.TryGetString(nameKey, out _name);
		dict.TryGetString(reward_1Key, out _reward_1);
		dict.TryGetString(reward_2Key, out _reward_2);
		dict.TryGetString(reward_3Key, out _reward_3);
		dict.TryGetString(name_enKey, out _name_en);
		// Runs after the dictionary reads so that saved values win. If dict gives price_cn 6 and
		// the manager holds 12 for this row, the field ends as 12; with nothing saved it stays 6.
		LoadFromSavedData(dataKey);
        }
		/// <summary>
        /// Replace the data in this instance with data from the slot manager
        /// </summary>
        /// <param name="dataKey">the row key e.g. Gold_Sword</param>
        public override void LoadFromSavedData(string dataKey)
        {
            // Setting _key here lets this method be called on its own as well as from
            // LoadFromDict.
            _key = dataKey;
            	// The current field value is passed as the fallback, so a field with no saved
            	// entry keeps what it already had.
            	_type = GDEDataManager.GetInt(_key, typeKey, _type);
		_price_cn = GDEDataManager.GetInt(_key, price_cnKey, _price_cn);
		_value = GDEDataManager.GetInt(_key, valueKey, _value);
		_reward_count_1 = GDEDataManager.GetInt(_key, reward_count_1Key, _reward_count_1);
		_reward_type_2 = GDEDataManager.GetInt(_key, reward_type_2Key, _reward_type_2);
		_reward_count_2 = GDEDataManager.GetInt(_key, reward_count_2Key, _reward_count_2);
		_reward_type_3 = GDEDataManager.GetInt(_key, reward_type_3Key, _reward_type_3);
		_reward_count_3 = GDEDataManager.GetInt(_key, reward_count_3Key, _reward_count_3);
		_name = GDEDataManager.GetString(_key, nameKey, _name);
		_reward_1 = GDEDataManager.GetString(_key, reward_1Key, _reward_1);
		_reward_2 = GDEDataManager.GetString(_key, reward_2Key, _reward_2);
		_reward_3 = GDEDataManager.GetString(_key, reward_3Key, _reward_3);
		_name_en = GDEDataManager.GetString(_key, name_enKey, _name_en);
        }

        /// <summary>
        /// Make a copy of this instance.
        /// </summary>
        public GDEChargeRootData ShallowClone()
        {
            // The clone gets its own Guid row key, distinct from the source's key.
            GDEChargeRootData newClone = new GDEChargeRootData(System.Guid.NewGuid().ToString());
            	// Assigning through the setters writes each value to the manager under the clone's
            	// key, but only where it differs from what the new record already holds. A source
            	// price_cn of 30 is stored unless the clone already has 30.
            	newClone.type = type;
		newClone.price_cn = price_cn;
		newClone.value = value;
		newClone.reward_count_1 = reward_count_1;
		newClone.reward_type_2 = reward_type_2;
		newClone.reward_count_2 = reward_count_2;
		newClone.reward_type_3 = reward_type_3;
		newClone.reward_count_3 = reward_count_3;
		newClone.name = name;
		newClone.reward_1 = reward_1;
		newClone.reward_2 = reward_2;
		newClone.reward_3 = reward_3;
		newClone.name_en = name_en;
		return newClone;
        }

		/// <summary>
		/// Returns the ShallowClone result unchanged. Every field is an int or a string, so there
		/// is nothing nested to copy separately.
		/// </summary>
		public GDEChargeRootData DeepClone()
		{
			GDEChargeRootData newClone = this.ShallowClone();
			return newClone;
		}

		/// <summary>
        /// Reset type to its default value
        /// </summary>
        public void Reset_type()
        {
            // Resets the stored field first, then fetches the row's whole dictionary and copies
            // just this field back, so the local value matches the restored default.
            GDEDataManager.ResetToDefault(_key, typeKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Only _type is refreshed, and the other fields keep their current local values.
            data.TryGetIntCa(typeKey, out _type);
        }
        /// <summary>
        /// Reset price_cn to its default value
        /// </summary>
        public void Reset_price_cn()
        {
            GDEDataManager.ResetToDefault(_key, price_cnKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetIntCa(price_cnKey, out _price_cn);
        }
        /// <summary>
        /// Reset value to its default value
        /// </summary>
        public void Reset_value()
        {
            GDEDataManager.ResetToDefault(_key, valueKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetIntCa(valueKey, out _value);
        }
        /// <summary>
        /// Reset reward_count_1 to its default value
        /// </summary>
        public void Reset_reward_count_1()
        {
            GDEDataManager.ResetToDefault(_key, reward_count_1Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Same reset-then-reread pattern, touching only reward_count_1.
            data.TryGetIntCa(reward_count_1Key, out _reward_count_1);
        }
        /// <summary>
        /// Reset reward_type_2 to its default value
        /// </summary>
        public void Reset_reward_type_2()
        {
            GDEDataManager.ResetToDefault(_key, reward_type_2Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetIntCa(reward_type_2Key, out _reward_type_2);
        }
        /// <summary>
        /// Reset reward_count_2 to its default value
        /// </summary>
        public void Reset_reward_count_2()
        {
            GDEDataManager.ResetToDefault(_key, reward_count_2Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetIntCa(reward_count_2Key, out _reward_count_2);
        }
        /// <summary>
        /// Reset reward_type_3 to its default value
        /// </summary>
        public void Reset_reward_type_3()
        {
            GDEDataManager.ResetToDefault(_key, reward_type_3Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetIntCa(reward_type_3Key, out _reward_type_3);
        }
        /// <summary>
        /// Reset reward_count_3 to its default value
        /// </summary>
        public void Reset_reward_count_3()
        {
            GDEDataManager.ResetToDefault(_key, reward_count_3Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetIntCa(reward_count_3Key, out _reward_count_3);
        }
        /// <summary>
        /// Reset name to its default value
        /// </summary>
        public void Reset_name()
        {
            GDEDataManager.ResetToDefault(_key, nameKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // String fields reset the same way and are read back with TryGetString.
            data.TryGetString(nameKey, out _name);
        }
        /// <summary>
        /// Reset reward_1 to its default value
        /// </summary>
        public void Reset_reward_1()
        {
            GDEDataManager.ResetToDefault(_key, reward_1Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(reward_1Key, out _reward_1);
        }
        /// <summary>
        /// Reset reward_2 to its default value
        /// </summary>
        public void Reset_reward_2()
        {
            GDEDataManager.ResetToDefault(_key, reward_2Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(reward_2Key, out _reward_2);
        }
        /// <summary>
        /// Reset reward_3 to its default value
        /// </summary>
        public void Reset_reward_3()
        {
            GDEDataManager.ResetToDefault(_key, reward_3Key);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(reward_3Key, out _reward_3);
        }
        /// <summary>
        /// Reset name_en to its default value
        /// </summary>
        public void Reset_name_en()
        {
            GDEDataManager.ResetToDefault(_key, name_enKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(name_enKey, out _name_en);
        }

        /// <summary>
        /// Reset all values to their defaults
        /// </summary>
        public void ResetAll()
        {
            //Reset values in the slot manager
            GDEDataManager.ResetToDefault(_key, typeKey);
            // One reset per field key, in an order unlike the declarations but covering all
            // thirteen. A new field needs its own line here, or ResetAll leaves it as it is.
            GDEDataManager.ResetToDefault(_key, price_cnKey);
            GDEDataManager.ResetToDefault(_key, nameKey);
            GDEDataManager.ResetToDefault(_key, valueKey);
            GDEDataManager.ResetToDefault(_key, reward_1Key);
            GDEDataManager.ResetToDefault(_key, reward_count_1Key);
            GDEDataManager.ResetToDefault(_key, reward_type_2Key);
            GDEDataManager.ResetToDefault(_key, reward_2Key);
            GDEDataManager.ResetToDefault(_key, reward_count_2Key);
            GDEDataManager.ResetToDefault(_key, reward_type_3Key);
            GDEDataManager.ResetToDefault(_key, reward_3Key);
            GDEDataManager.ResetToDefault(_key, reward_count_3Key);
            GDEDataManager.ResetToDefault(_key, name_enKey);
            //Update our known values with our new slot manager data
            Dictionary<string, object> data;
            // Fetches the row after all resets so that a single read picks up every default.
            GDEDataManager.Get(_key, out data);
            // Refills every field. LoadFromDict reads this dictionary and then saved data, and it
            // falls back to saved data alone if data comes back null.
            LoadFromDict(_key, data);
        }
    }
}
