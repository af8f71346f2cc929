/*
 * Keeps one area-setting record in step with GDEDataManager. The record holds an obscured
 * level_monster integer and eight string fields, each stored under the row key plus a fixed
 * per-field key string. Setters push a changed value to the manager at once. LoadFromDict reads a
 * supplied dictionary and then lets saved data override it, while LoadFromSavedData reads saved
 * data alone. SaveToDict flattens the fields into a schema-tagged dictionary, the Reset methods
 * restore defaults in the manager and read them back, and ShallowClone copies everything into a
 * record with a fresh Guid key. All paths depend on the shared _key.
 */
using System.Collections.Generic;
using System;
using System.Text;

namespace GameDataEditor
{
    /// <summary>
    /// Row record whose only integer is level_monster; everything else is a string, read and
    /// written through the same manager calls.
    /// </summary>
    public class GDECurAreaSetRootData : IGDEData
    {
        /// <summary>
        /// Field names shared by the setters, both load paths, the Reset methods and SaveToDict.
        /// Renaming one moves where that field is stored, so older saved values under the previous
        /// name are no longer read.
        /// </summary>
        private static string level_monsterKey = "level_monster";
       	private static string drop_destroy_box_keyKey = "drop_destroy_box_key";
       	private static string drop_destroy_cup_keyKey = "drop_destroy_cup_key";
       	private static string drop_destroy_car_keyKey = "drop_destroy_car_key";
       	private static string drop_destroy_boomCar_keyKey = "drop_destroy_boomCar_key";
       	private static string drop_monster_keyKey = "drop_monster_key";
       	private static string search_drop_keyKey = "search_drop_key";
       	private static string little_boss_drop_keyKey = "little_boss_drop_key";
       	private static string pb_monster_keyKey = "pb_monster_key";
       	
        /// <summary>
        /// Held as ObscuredInt, so the in-memory form differs from the plain number. The
        /// level_monster property converts on every read and write.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _level_monster;
        /// <summary>
        /// Plain strings, holding whatever the last load or setter supplied.
        /// </summary>
        private string _drop_destroy_box_key;
        private string _drop_destroy_cup_key;
        private string _drop_destroy_car_key;
        private string _drop_destroy_boomCar_key;
        private string _drop_monster_key;
        private string _search_drop_key;
        private string _little_boss_drop_key;
        private string _pb_monster_key;
        
        /// <summary>
        /// Runs for every instance, clones included, so a Guid-keyed clone is registered under this
        /// schema before ShallowClone writes any field.
        /// </summary>
        public GDECurAreaSetRootData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        public int level_monster
        {
            get
            {
                return (int)_level_monster;
            }
            set
            {
                // Writes only on a real change. With level 3 stored, assigning 3 makes no manager
                // call, while assigning 4 updates the field and stores 4 under level_monsterKey
                // for this row.
                if ( _level_monster != value )
                {
                	_level_monster = value;
                    // The cast passes the manager a plain int, not the obscured value.
                    GDEDataManager.SetInt(_key, level_monsterKey, (int)_level_monster);
                }
            }
        }
        public string drop_destroy_box_key
        {
            get
            {
                return _drop_destroy_box_key;
            }
            set
            {
                // String inequality compares by value, so null and an empty string differ and a
                // switch between them is written.
                if ( _drop_destroy_box_key != value )
                {
                	_drop_destroy_box_key = value;
                    // Stored under drop_destroy_box_keyKey. The other string setters follow suit
                    // with their own keys.
                    GDEDataManager.SetString(_key, drop_destroy_box_keyKey, _drop_destroy_box_key);
                }
            }
        }
        public string drop_destroy_cup_key
        {
            get
            {
                return _drop_destroy_cup_key;
            }
            set
            {
                if ( _drop_destroy_cup_key != value )
                {
                	_drop_destroy_cup_key = value;
                    GDEDataManager.SetString(_key, drop_destroy_cup_keyKey, _drop_destroy_cup_key);
                }
            }
        }
        public string drop_destroy_car_key
        {
            get
            {
                return _drop_destroy_car_key;
            }
            set
            {
                if ( _drop_destroy_car_key != value )
                {
                	_drop_destroy_car_key = value;
                    GDEDataManager.SetString(_key, drop_destroy_car_keyKey, _drop_destroy_car_key);
                }
            }
        }
        public string drop_destroy_boomCar_key
        {
            get
            {
                return _drop_destroy_boomCar_key;
            }
            set
            {
                if ( _drop_destroy_boomCar_key != value )
                {
                	_drop_destroy_boomCar_key = value;
                    GDEDataManager.SetString(_key, drop_destroy_boomCar_keyKey, _drop_destroy_boomCar_key);
                }
            }
        }
        public string drop_monster_key
        {
            get
            {
                return _drop_monster_key;
            }
            set
            {
                if ( _drop_monster_key != value )
                {
                	_drop_monster_key = value;
                    GDEDataManager.SetString(_key, drop_monster_keyKey, _drop_monster_key);
                }
            }
        }
        public string search_drop_key
        {
            get
            {
                return _search_drop_key;
            }
            set
            {
                if ( _search_drop_key != value )
                {
                	_search_drop_key = value;
                    GDEDataManager.SetString(_key, search_drop_keyKey, _search_drop_key);
                }
            }
        }
        public string little_boss_drop_key
        {
            get
            {
                return _little_boss_drop_key;
            }
            set
            {
                if ( _little_boss_drop_key != value )
                {
                	_little_boss_drop_key = value;
                    GDEDataManager.SetString(_key, little_boss_drop_keyKey, _little_boss_drop_key);
                }
            }
        }
        public string pb_monster_key
        {
            get
            {
                return _pb_monster_key;
            }
            set
            {
                if ( _pb_monster_key != value )
                {
                	_pb_monster_key = value;
                    // Last of the setters; like the rest, it writes nothing when the value is
                    // unchanged.
                    GDEDataManager.SetString(_key, pb_monster_keyKey, _pb_monster_key);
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
            // Tags the dictionary with this record's schema name, alongside the field entries.
            rootDict.Add("_gdeSchema", "CurAreaSetRoot");
            	// Fields are read through their properties, so level_monster goes in as a plain
            	// int under the same key the manager uses.
            	rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(level_monster, level_monsterKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(drop_destroy_box_key, drop_destroy_box_keyKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(drop_destroy_cup_key, drop_destroy_cup_keyKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(drop_destroy_car_key, drop_destroy_car_keyKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(drop_destroy_boomCar_key, drop_destroy_boomCar_keyKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(drop_monster_key, drop_monster_keyKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(search_drop_key, search_drop_keyKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(little_boss_drop_key, little_boss_drop_keyKey));
		rootDict.Merge(true, ToGDEDictExtensions.ToGDEDict(pb_monster_key, pb_monster_keyKey));
		return rootDict;
        }
        /// <summary>
        /// Does nothing for this record, and the flag is ignored.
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
            // Set before the null check so both branches bind the record to dataKey.
            _key = dataKey;
            // With no dictionary, only saved data is read, and unsaved fields keep their current
            // values.
            if(dict == null)
            {
            	LoadFromSavedData(dataKey);
            	return;
            }

            	// TryGetIntCa fills the obscured field directly through out; the strings below use
            	// TryGetString.
            	dict.TryGetIntCa(level_monsterKey, out _level_monster);
		dict.TryGetString(drop_destroy_box_keyKey, out _drop_destroy_box_key);
		dict.TryGetString(drop_destroy_cup_keyKey, out _drop_destroy_cup_key);
		dict.TryGetString(drop_destroy_car_keyKey, out _drop_destroy_car_key);
		dict.TryGetString(drop_destroy_boomCar_keyKey, out _drop_destroy_boomCar_key);
		dict.TryGetString(drop_monster_keyKey, out _drop_monster_key);
		dict.TryGetString(search_drop_keyKey, out _search_drop_key);
		dict.TryGetString(little_boss_drop_keyKey, out _little_boss_drop_key);
		dict.TryGetString(pb_monster_keyKey, out _pb_monster_key);
		// Runs after the dictionary reads so saved values take priority. If dict gives
		// level_monster 5 and the manager holds 8 for this row, the field ends as 8; with nothing
		// saved it stays 5.
		LoadFromSavedData(dataKey);
        }
		/// <summary>
        /// Replace the data in this instance with data from the slot manager
        /// </summary>
        /// <param name="dataKey">the row key e.g. Gold_Sword</param>
        public override void LoadFromSavedData(string dataKey)
        {
            // Setting _key here lets this method work when called directly, not only from
            // LoadFromDict.
            _key = dataKey;
            	// The current value is the fallback, so a field with no saved entry is left as it
            	// was.
            	_level_monster = GDEDataManager.GetInt(_key, level_monsterKey, _level_monster);
		_drop_destroy_box_key = GDEDataManager.GetString(_key, drop_destroy_box_keyKey, _drop_destroy_box_key);
		_drop_destroy_cup_key = GDEDataManager.GetString(_key, drop_destroy_cup_keyKey, _drop_destroy_cup_key);
		_drop_destroy_car_key = GDEDataManager.GetString(_key, drop_destroy_car_keyKey, _drop_destroy_car_key);
		_drop_destroy_boomCar_key = GDEDataManager.GetString(_key, drop_destroy_boomCar_keyKey, _drop_destroy_boomCar_key);
		_drop_monster_key = GDEDataManager.GetString(_key, drop_monster_keyKey, _drop_monster_key);
		_search_drop_key = GDEDataManager.GetString(_key, search_drop_keyKey, _search_drop_key);
		_little_boss_drop_key = GDEDataManager.GetString(_key, little_boss_drop_keyKey, _little_boss_drop_key);
		_pb_monster_key = GDEDataManager.GetString(_key, pb_monster_keyKey, _pb_monster_key);
        }

        /// <summary>
        /// Make a copy of this instance.
        /// </summary>
        public GDECurAreaSetRootData ShallowClone()
        {
            // The clone receives a new Guid row key of its own, so its stored data is kept under a
            // different key from the source.
            GDECurAreaSetRootData newClone = new GDECurAreaSetRootData(System.Guid.NewGuid().ToString());
            	// Copying through setters stores each value under the clone's key, but only where
            	// it differs from what the new record already holds. A level_monster of 7 is
            	// written unless the clone already has 7.
            	newClone.level_monster = level_monster;
		newClone.drop_destroy_box_key = drop_destroy_box_key;
		newClone.drop_destroy_cup_key = drop_destroy_cup_key;
		newClone.drop_destroy_car_key = drop_destroy_car_key;
		newClone.drop_destroy_boomCar_key = drop_destroy_boomCar_key;
		newClone.drop_monster_key = drop_monster_key;
		newClone.search_drop_key = search_drop_key;
		newClone.little_boss_drop_key = little_boss_drop_key;
		newClone.pb_monster_key = pb_monster_key;
		return newClone;
        }

		/// <summary>
		/// Returns the ShallowClone result. All fields are an int or strings, so nothing nested
		/// needs its own copy.
		/// </summary>
		public GDECurAreaSetRootData DeepClone()
		{
			GDECurAreaSetRootData newClone = this.ShallowClone();
			return newClone;
		}

		/// <summary>
        /// Reset level_monster to its default value
        /// </summary>
        public void Reset_level_monster()
        {
            // Resets the stored field, then fetches the row's full dictionary and copies only this
            // field back, so local and stored values agree on the default.
            GDEDataManager.ResetToDefault(_key, level_monsterKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Only _level_monster changes, and the other fields keep their local values.
            data.TryGetIntCa(level_monsterKey, out _level_monster);
        }
        /// <summary>
        /// Reset drop_destroy_box_key to its default value
        /// </summary>
        public void Reset_drop_destroy_box_key()
        {
            GDEDataManager.ResetToDefault(_key, drop_destroy_box_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // String fields follow the same reset-then-reread pattern with TryGetString.
            data.TryGetString(drop_destroy_box_keyKey, out _drop_destroy_box_key);
        }
        /// <summary>
        /// Reset drop_destroy_cup_key to its default value
        /// </summary>
        public void Reset_drop_destroy_cup_key()
        {
            GDEDataManager.ResetToDefault(_key, drop_destroy_cup_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(drop_destroy_cup_keyKey, out _drop_destroy_cup_key);
        }
        /// <summary>
        /// Reset drop_destroy_car_key to its default value
        /// </summary>
        public void Reset_drop_destroy_car_key()
        {
            GDEDataManager.ResetToDefault(_key, drop_destroy_car_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(drop_destroy_car_keyKey, out _drop_destroy_car_key);
        }
        /// <summary>
        /// Reset drop_destroy_boomCar_key to its default value
        /// </summary>
        public void Reset_drop_destroy_boomCar_key()
        {
            GDEDataManager.ResetToDefault(_key, drop_destroy_boomCar_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(drop_destroy_boomCar_keyKey, out _drop_destroy_boomCar_key);
        }
        /// <summary>
        /// Reset drop_monster_key to its default value
        /// </summary>
        public void Reset_drop_monster_key()
        {
            GDEDataManager.ResetToDefault(_key, drop_monster_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(drop_monster_keyKey, out _drop_monster_key);
        }
        /// <summary>
        /// Reset search_drop_key to its default value
        /// </summary>
        public void Reset_search_drop_key()
        {
            GDEDataManager.ResetToDefault(_key, search_drop_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(search_drop_keyKey, out _search_drop_key);
        }
        /// <summary>
        /// Reset little_boss_drop_key to its default value
        /// </summary>
        public void Reset_little_boss_drop_key()
        {
            GDEDataManager.ResetToDefault(_key, little_boss_drop_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetString(little_boss_drop_keyKey, out _little_boss_drop_key);
        }
        /// <summary>
        /// Reset pb_monster_key to its default value
        /// </summary>
        public void Reset_pb_monster_key()
        {
            GDEDataManager.ResetToDefault(_key, pb_monster_keyKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Last per-field reset, refreshing only _pb_monster_key.
            data.TryGetString(pb_monster_keyKey, out _pb_monster_key);
        }

        /// <summary>
        /// Reset all values to their defaults
        /// </summary>
        public void ResetAll()
        {
            //Reset values in the slot manager
            GDEDataManager.ResetToDefault(_key, drop_destroy_box_keyKey);
            // One reset per field key; together with the line above, these nine calls cover every
            // field. A new field needs its own line here, or ResetAll leaves it unchanged.
            GDEDataManager.ResetToDefault(_key, drop_destroy_cup_keyKey);
            GDEDataManager.ResetToDefault(_key, drop_destroy_car_keyKey);
            GDEDataManager.ResetToDefault(_key, drop_destroy_boomCar_keyKey);
            GDEDataManager.ResetToDefault(_key, drop_monster_keyKey);
            GDEDataManager.ResetToDefault(_key, search_drop_keyKey);
            GDEDataManager.ResetToDefault(_key, little_boss_drop_keyKey);
            // level_monster is reset eighth here, unlike its first place in the declarations. The
            // reload below runs only after all nine calls.
            GDEDataManager.ResetToDefault(_key, level_monsterKey);
            GDEDataManager.ResetToDefault(_key, pb_monster_keyKey);
            //Update our known values with our new slot manager data
            Dictionary<string, object> data;
            // Fetches the row once, after every default is in place.
            GDEDataManager.Get(_key, out data);
            // Refills all fields. LoadFromDict reads this dictionary and then saved data, and it
            // falls back to saved data alone if data is null.
            LoadFromDict(_key, data);
        }
    }
}
