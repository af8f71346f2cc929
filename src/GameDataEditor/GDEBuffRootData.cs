/*
 * Holds one buff record: two flags, five integers, four float values, and a name with an English
 * name, all bound to a record key in GDEDataManager. The integers and floats are kept as
 * Anti-Cheat Toolkit obscured types, while the flags and names stay plain. Loading reads a
 * dictionary for starting values and then lets the manager's saved data override them. Each setter
 * writes its change back through the manager at once, and the reset methods restore defaults in
 * the manager before re-reading them. name and name_en also feed the base class's column-name
 * accessors.
 */
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
	public class GDEBuffRootData : IGDEData
	{
		/// <summary>
		/// Registers the key with the manager under this class's schema name. The fields stay at
		/// their type defaults until a load method runs.
		/// </summary>
		public GDEBuffRootData( string key ) : base(key)
        {
			GDEDataManager.RegisterItem(this.SchemaName<GDEBuffRootData>(),key);
        }
        /// <summary>
        /// The setter, SaveToDict, both loaders and Reset_is_show_icon all share this entry name.
        /// Every field below pairs a static entry name with its backing field the same way.
        /// </summary>
        private static string is_show_iconKey = "is_show_icon";
        private bool _is_show_icon;
		public bool is_show_icon {
			get {
				return _is_show_icon;
			}
			set {
				// Only a real change reaches the manager. Assigning true over true makes no
				// SetBool call, while true over false stores it under this record's key and
				// "is_show_icon".
				if (_is_show_icon != value) {
					_is_show_icon = value;
					 GDEDataManager.SetBool(_key, is_show_iconKey, _is_show_icon );
				}
			} 
		}
        private static string is_save_localKey = "is_save_local";
        private bool _is_save_local;
		public bool is_save_local {
			get {
				return _is_save_local;
			}
			set {
				if (_is_save_local != value) {
					_is_save_local = value;
					 GDEDataManager.SetBool(_key, is_save_localKey, _is_save_local );
				}
			} 
		}
        private static string main_typeKey = "main_type";
        /// <summary>
        /// ObscuredInt keeps the number encoded in memory. The setter casts before comparing, so
        /// two ObscuredInt values are compared, and the getter converts back to int implicitly.
        /// </summary>
        private ObscuredInt _main_type;
		public int main_type {
			get {
				return _main_type;
			}
			set {
				if (_main_type != (ObscuredInt)value) {
					_main_type = (ObscuredInt)value;
					// The (int) cast hands the manager the decoded number rather than the encoded
					// struct.
					GDEDataManager.SetInt (_key, main_typeKey , (int)_main_type );
				}
			} 
		}
        private static string imgIdKey = "imgId";
        private ObscuredInt _imgId;
		public int imgId {
			get {
				return _imgId;
			}
			set {
				if (_imgId != (ObscuredInt)value) {
					_imgId = (ObscuredInt)value;
					GDEDataManager.SetInt (_key, imgIdKey , (int)_imgId );
				}
			} 
		}
        private static string sub_typeKey = "sub_type";
        private ObscuredInt _sub_type;
		public int sub_type {
			get {
				return _sub_type;
			}
			set {
				if (_sub_type != (ObscuredInt)value) {
					_sub_type = (ObscuredInt)value;
					GDEDataManager.SetInt (_key, sub_typeKey , (int)_sub_type );
				}
			} 
		}
        private static string type_sub_levelKey = "type_sub_level";
        private ObscuredInt _type_sub_level;
		public int type_sub_level {
			get {
				return _type_sub_level;
			}
			set {
				if (_type_sub_level != (ObscuredInt)value) {
					_type_sub_level = (ObscuredInt)value;
					GDEDataManager.SetInt (_key, type_sub_levelKey , (int)_type_sub_level );
				}
			} 
		}
        private static string max_floorKey = "max_floor";
        private ObscuredInt _max_floor;
		public int max_floor {
			get {
				return _max_floor;
			}
			set {
				if (_max_floor != (ObscuredInt)value) {
					_max_floor = (ObscuredInt)value;
					GDEDataManager.SetInt (_key, max_floorKey , (int)_max_floor );
				}
			} 
		}
        private static string value1Key = "value1";
        private ObscuredFloat _value1;
		public float value1 {
			get {
				return _value1;
			}
			set {
				if (_value1 != (ObscuredFloat)value) {
					_value1 = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, value1Key , (float)_value1 );
				}
			} 
		}
        private static string value2Key = "value2";
        private ObscuredFloat _value2;
		public float value2 {
			get {
				return _value2;
			}
			set {
				if (_value2 != (ObscuredFloat)value) {
					_value2 = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, value2Key , (float)_value2 );
				}
			} 
		}
        private static string cast_skipKey = "cast_skip";
        private ObscuredFloat _cast_skip;
		public float cast_skip {
			get {
				return _cast_skip;
			}
			set {
				if (_cast_skip != (ObscuredFloat)value) {
					_cast_skip = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, cast_skipKey , (float)_cast_skip );
				}
			} 
		}
        private static string timesKey = "times";
        private ObscuredFloat _times;
		public float times {
			get {
				return _times;
			}
			set {
				if (_times != (ObscuredFloat)value) {
					_times = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, timesKey , (float)_times );
				}
			} 
		}
        private static string nameKey = "name";
        private string _name;
		public string name {
			get {
				return _name;
			}
			set {
				// Strings compare by value, so setting an equal name, or null over null, skips
				// SetString.
				if (_name != value) {
					_name = value;
					 GDEDataManager.SetString(_key, nameKey, _name );
				}
			} 
		}

		/// <summary>
		/// Exposes name through the base accessor. It returns null until a name is loaded or set,
		/// because _name starts null.
		/// </summary>
		public override string get_col_name(   )
		{
			return name;
		}
        private static string name_enKey = "name_en";
        private string _name_en;
		public string name_en {
			get {
				return _name_en;
			}
			set {
				if (_name_en != value) {
					_name_en = value;
					 GDEDataManager.SetString(_key, name_enKey, _name_en );
				}
			} 
		}
		/// <summary>
		/// The English counterpart of get_col_name, with the same null case before loading.
		/// </summary>
		public override string get_col_name_en(   )
		{
			return name_en;
		}

		/// <summary>
		/// Exports a "BuffRoot" schema tag plus each field's ToGDEDict entries. The values are read
		/// through the public getters, so the numbers are stored decoded.
		/// </summary>
		public override Dictionary<string,object> SaveToDict() {
			var retVal = new Dictionary<string,object>();
			retVal.Add("_gdeSchema","BuffRoot");
			retVal.Merge(true, is_show_icon.ToGDEDict(is_show_iconKey));
			retVal.Merge(true, is_save_local.ToGDEDict(is_save_localKey));
			retVal.Merge(true, main_type.ToGDEDict(main_typeKey));
			retVal.Merge(true, imgId.ToGDEDict(imgIdKey));
			retVal.Merge(true, sub_type.ToGDEDict(sub_typeKey));
			retVal.Merge(true, type_sub_level.ToGDEDict(type_sub_levelKey));
			retVal.Merge(true, max_floor.ToGDEDict(max_floorKey));
			retVal.Merge(true, value1.ToGDEDict(value1Key));
			retVal.Merge(true, value2.ToGDEDict(value2Key));
			retVal.Merge(true, cast_skip.ToGDEDict(cast_skipKey));
			retVal.Merge(true, times.ToGDEDict(timesKey));
			retVal.Merge(true, name.ToGDEDict(nameKey));
			retVal.Merge(true, name_en.ToGDEDict(name_enKey));
			return retVal;
		}


		/// <summary>
		/// Empty, because every field is a flag, number or string and none points at another
		/// record.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		/// <summary>
		/// Loads in two stages. Dictionary values are read first, then offered to the manager as
		/// fallbacks for any saved values.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			// With no dictionary, the current field values become the fallbacks and only the
			// saved-data pass runs.
			if (dict == null) {
				LoadFromSavedData(dataKey);
				return;
			}
			
            dict.TryGetBool(is_show_iconKey, out this._is_show_icon );
            dict.TryGetBool(is_save_localKey, out this._is_save_local );
            // The Ca readers fill the obscured int and float fields directly through out
            // parameters; the bools and strings use the plain readers.
            dict.TryGetIntCa(main_typeKey, out this._main_type );
            dict.TryGetIntCa(imgIdKey, out this._imgId );
            dict.TryGetIntCa(sub_typeKey, out this._sub_type );
            dict.TryGetIntCa(type_sub_levelKey, out this._type_sub_level );
            dict.TryGetIntCa(max_floorKey, out this._max_floor );
            dict.TryGetFloatCa(value1Key, out this._value1 );
            dict.TryGetFloatCa(value2Key, out this._value2 );
            dict.TryGetFloatCa(cast_skipKey, out this._cast_skip );
            dict.TryGetFloatCa(timesKey, out this._times );
            dict.TryGetString(nameKey, out this._name );
            dict.TryGetString(name_enKey, out this._name_en );
			// Must follow the dictionary reads, so the manager receives the dictionary values as
			// fallbacks.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
            // Each call passes the current field as the value to keep when the manager has nothing
            // stored for that entry.
            this._is_show_icon = GDEDataManager.GetBool(_key,is_show_iconKey,this._is_show_icon );
            this._is_save_local = GDEDataManager.GetBool(_key,is_save_localKey,this._is_save_local );
            this._main_type = GDEDataManager.GetInt(_key,main_typeKey,this._main_type );
            this._imgId = GDEDataManager.GetInt(_key,imgIdKey,this._imgId );
            this._sub_type = GDEDataManager.GetInt(_key,sub_typeKey,this._sub_type );
            this._type_sub_level = GDEDataManager.GetInt(_key,type_sub_levelKey,this._type_sub_level );
            this._max_floor = GDEDataManager.GetInt(_key,max_floorKey,this._max_floor );
            this._value1 = GDEDataManager.GetFloat(_key,value1Key,this._value1 );
            this._value2 = GDEDataManager.GetFloat(_key,value2Key,this._value2 );
            this._cast_skip = GDEDataManager.GetFloat(_key,cast_skipKey,this._cast_skip );
            this._times = GDEDataManager.GetFloat(_key,timesKey,this._times );
            this._name = GDEDataManager.GetString(_key,nameKey,this._name );
            this._name_en = GDEDataManager.GetString(_key,name_enKey,this._name_en );
		}

		/// <summary>
		/// Copies through the public setters, so every value that differs from the clone's fresh
		/// field is also written to the manager under the new key.
		/// </summary>
		public GDEBuffRootData ShallowClone()
		{
			// A new random key keeps the clone's stored entries apart from this record's. The
			// constructor registers that key.
			string newKey = Guid.NewGuid().ToString();
			var clone = new GDEBuffRootData(newKey);
		    clone.is_show_icon = this.is_show_icon;
		    clone.is_save_local = this.is_save_local;
		    clone.main_type = this.main_type;
		    clone.imgId = this.imgId;
		    clone.sub_type = this.sub_type;
		    clone.type_sub_level = this.type_sub_level;
		    clone.max_floor = this.max_floor;
		    clone.value1 = this.value1;
		    clone.value2 = this.value2;
		    clone.cast_skip = this.cast_skip;
		    clone.times = this.times;
		    clone.name = this.name;
		    clone.name_en = this.name_en;
			return clone;
		}

		/// <summary>
		/// Returns the shallow copy, because bools, obscured numbers and immutable strings leave
		/// nothing deeper to copy.
		/// </summary>
		public GDEBuffRootData DeepClone()
		{
			var clone = this.ShallowClone();
			return clone;
		}
		
        /// <summary>
        /// Resets this one entry. The manager restores its default, then the record's dictionary is
        /// fetched and only this field is re-read. The out read bypasses the setter, so no SetBool
        /// call follows.
        /// </summary>
        public void Reset_is_show_icon()
        {
			GDEDataManager.ResetToDefault(_key,is_show_iconKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(is_show_iconKey, out _is_show_icon );
        }

        public void Reset_is_save_local()
        {
			GDEDataManager.ResetToDefault(_key,is_save_localKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(is_save_localKey, out _is_save_local );
        }

        /// <summary>
        /// Same pattern for an obscured int: the out read writes the encoded backing field
        /// directly, without a SetInt call.
        /// </summary>
        public void Reset_main_type()
        {
			GDEDataManager.ResetToDefault(_key,main_typeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(main_typeKey, out _main_type );
        }

        public void Reset_imgId()
        {
			GDEDataManager.ResetToDefault(_key,imgIdKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(imgIdKey, out _imgId );
        }

        public void Reset_sub_type()
        {
			GDEDataManager.ResetToDefault(_key,sub_typeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(sub_typeKey, out _sub_type );
        }

        public void Reset_type_sub_level()
        {
			GDEDataManager.ResetToDefault(_key,type_sub_levelKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(type_sub_levelKey, out _type_sub_level );
        }

        public void Reset_max_floor()
        {
			GDEDataManager.ResetToDefault(_key,max_floorKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(max_floorKey, out _max_floor );
        }

        public void Reset_value1()
        {
			GDEDataManager.ResetToDefault(_key,value1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(value1Key, out _value1 );
        }

        public void Reset_value2()
        {
			GDEDataManager.ResetToDefault(_key,value2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(value2Key, out _value2 );
        }

        public void Reset_cast_skip()
        {
			GDEDataManager.ResetToDefault(_key,cast_skipKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(cast_skipKey, out _cast_skip );
        }

        public void Reset_times()
        {
			GDEDataManager.ResetToDefault(_key,timesKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(timesKey, out _times );
        }

        public void Reset_name()
        {
			GDEDataManager.ResetToDefault(_key,nameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(nameKey, out _name );
        }

        public void Reset_name_en()
        {
			GDEDataManager.ResetToDefault(_key,name_enKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(name_enKey, out _name_en );
        }

		/// <summary>
		/// Restores all thirteen entries before reloading. The calls run in a different order from
		/// the declarations, but each names only its own entry, so what matters is that none is
		/// left out. An omitted field would keep its changed stored value through the reload.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key,nameKey);
			GDEDataManager.ResetToDefault(_key,main_typeKey);
			GDEDataManager.ResetToDefault(_key,is_show_iconKey);
			GDEDataManager.ResetToDefault(_key,is_save_localKey);
			GDEDataManager.ResetToDefault(_key,imgIdKey);
			GDEDataManager.ResetToDefault(_key,sub_typeKey);
			GDEDataManager.ResetToDefault(_key,type_sub_levelKey);
			GDEDataManager.ResetToDefault(_key,value1Key);
			GDEDataManager.ResetToDefault(_key,value2Key);
			GDEDataManager.ResetToDefault(_key,max_floorKey);
			GDEDataManager.ResetToDefault(_key,cast_skipKey);
			GDEDataManager.ResetToDefault(_key,timesKey);
			GDEDataManager.ResetToDefault(_key,name_enKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Re-reads every field and then runs the saved-data pass. A null dictionary falls back
			// to that pass alone.
			LoadFromDict(_key,dict);
		}

	}
}
