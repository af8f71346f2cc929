/*
 * Holds one equipment-stone record: five tamper-protected integers, two tamper-protected floats,
 * and two description texts, each with a base and an English form. LoadFromDict reads values from
 * the shared data dictionary and then overlays anything saved locally under the same key. Each
 * property setter writes a changed value straight back to the data manager under the record's key.
 * The Reset_ methods and ResetAll first restore defaults in the manager and then re-read the
 * fields, so the fields follow the manager's entries. SaveToDict and the clones read through the
 * properties.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
	/// <summary>
	/// Every setter, load and reset addresses the manager by _key. _key is the key the record was
	/// built with or last loaded under.
	/// </summary>
	public class GDEStoneRootData : IGDEData
	{
		///
		// Sim primitive types
		///
		private ObscuredInt _type;
		/// <summary>
		/// The obscured types convert implicitly to int and float, so the properties can return and
		/// compare these fields directly.
		/// </summary>
		private ObscuredInt _get_rate;
		private ObscuredInt _use_in_part;
		private ObscuredInt _level;
		private ObscuredInt _can_eq_count;

		private ObscuredFloat _value1;
		private ObscuredFloat _value1_ps;

		///
		// Localized strings
		///
		private string _desc;
		private string _desc_en;
		/// <summary>
		/// The get_col_ overrides return the stored text directly for callers that work through
		/// IGDEData, without going through the properties.
		/// </summary>
		public override string get_col_desc() { return _desc; }
		public override string get_col_desc_en() { return _desc_en; }

		private string _desc_more;
		private string _desc_more_en;
		public override string get_col_desc_more() { return _desc_more; }
		public override string get_col_desc_more_en() { return _desc_more_en; }

		///
		// Key strings
		///
		private static string typeKey = "type";
		/// <summary>
		/// These names are the field keys in both the data dictionary and the locally saved
		/// entries. Renaming one would leave values saved earlier under the old name unread.
		/// </summary>
		private static string get_rateKey = "get_rate";
		private static string use_in_partKey = "use_in_part";
		private static string levelKey = "level";
		private static string can_eq_countKey = "can_eq_count";
		private static string value1Key = "value1";
		private static string value1_psKey = "value1_ps";
		private static string descKey = "desc";
		private static string desc_enKey = "desc_en";
		private static string desc_moreKey = "desc_more";
		private static string desc_more_enKey = "desc_more_en";
		
		///
		// Constructor
		///
		public GDEStoneRootData( string key ) : base(key) {
			// Because registration happens in the constructor, a clone built with a fresh GUID key
			// is also registered with the manager.
			GDEDataManager.RegisterItem( this.SchemaName(), key ); // Auto-register Schema/Key pair
		}
		
		///
		// Properties
		///
		
		// type
		public int type {
			get { return _type; }
			set {
				// The setter writes through only when the value changes. With type at 3, assigning
				// 3 again makes no store call, while assigning 4 updates the field and saves 4
				// under typeKey.
				if (_type != value) {
					_type = value;
					GDEDataManager.SetInt(_key, typeKey, _type);
				}
			}
		}

		// get_rate
		public int get_rate {
			get { return _get_rate; }
			set {
				if (_get_rate != value) {
					_get_rate = value;
					GDEDataManager.SetInt(_key, get_rateKey, _get_rate);
				}
			}
		}

		// use_in_part
		public int use_in_part {
			get { return _use_in_part; }
			set {
				if (_use_in_part != value) {
					_use_in_part = value;
					GDEDataManager.SetInt(_key, use_in_partKey, _use_in_part);
				}
			}
		}

		// level
		public int level {
			get { return _level; }
			set {
				if (_level != value) {
					_level = value;
					GDEDataManager.SetInt(_key, levelKey, _level);
				}
			}
		}

		// can_eq_count
		public int can_eq_count {
			get { return _can_eq_count; }
			set {
				if (_can_eq_count != value) {
					_can_eq_count = value;
					GDEDataManager.SetInt(_key, can_eq_countKey, _can_eq_count);
				}
			}
		}

		// value1
		public float value1 {
			get { return _value1; }
			set {
				if (_value1 != value) {
					_value1 = value;
					GDEDataManager.SetFloat(_key, value1Key, _value1);
				}
			}
		}

		// value1_ps
		public float value1_ps {
			get { return _value1_ps; }
			set {
				if (_value1_ps != value) {
					_value1_ps = value;
					GDEDataManager.SetFloat(_key, value1_psKey, _value1_ps);
				}
			}
		}

		// desc
		public string desc {
			get { return _desc; }
			set {
				if (_desc != value) {
					_desc = value;
					GDEDataManager.SetString(_key, descKey, _desc);
				}
			}
		}
		public string desc_en {
			get { return _desc_en; }
			set {
				if (_desc_en != value) {
					_desc_en = value;
					GDEDataManager.SetString(_key, desc_enKey, _desc_en);
				}
			}
		}

		// desc_more
		public string desc_more {
			get { return _desc_more; }
			set {
				if (_desc_more != value) {
					_desc_more = value;
					GDEDataManager.SetString(_key, desc_moreKey, _desc_more);
				}
			}
		}
		public string desc_more_en {
			get { return _desc_more_en; }
			set {
				if (_desc_more_en != value) {
					_desc_more_en = value;
					GDEDataManager.SetString(_key, desc_more_enKey, _desc_more_en);
				}
			}
		}

		///
		// Public methods
		///
		public override Dictionary<string, object> SaveToDict() {
			var dict = new Dictionary<string, object>();
			// The _gdeSchema entry tells a reader which record type the dictionary belongs to.
			// Each field then adds one entry named by its key string.
			dict.Add("_gdeSchema", "StoneRoot");

			dict.Merge(true, type.ToGDEDict(typeKey));
			dict.Merge(true, get_rate.ToGDEDict(get_rateKey));
			dict.Merge(true, use_in_part.ToGDEDict(use_in_partKey));
			dict.Merge(true, level.ToGDEDict(levelKey));
			dict.Merge(true, can_eq_count.ToGDEDict(can_eq_countKey));
			dict.Merge(true, value1.ToGDEDict(value1Key));
			dict.Merge(true, value1_ps.ToGDEDict(value1_psKey));
			dict.Merge(true, desc.ToGDEDict(descKey));
			dict.Merge(true, desc_en.ToGDEDict(desc_enKey));
			dict.Merge(true, desc_more.ToGDEDict(desc_moreKey));
			dict.Merge(true, desc_more_en.ToGDEDict(desc_more_enKey));

			return dict;
		}

		/// <summary>
		/// Every field here is a number or a string, so there is nothing custom to rebuild.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList) {

		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
			this._key = dataKey;
			
			// Without a data dict only the locally saved data is loaded
			if (dict == null) {
				this.LoadFromSavedData(dataKey);
				return;
			}

			// Dictionary values are read before the saved-data overlay at the end, so locally
			// saved changes win over the dictionary values. Swapping the two steps would discard
			// those changes.
			dict.TryGetIntCa(typeKey, out _type);
			dict.TryGetIntCa(get_rateKey, out _get_rate);
			dict.TryGetIntCa(use_in_partKey, out _use_in_part);
			dict.TryGetIntCa(levelKey, out _level);
			dict.TryGetIntCa(can_eq_countKey, out _can_eq_count);
			dict.TryGetFloatCa(value1Key, out _value1);
			dict.TryGetFloatCa(value1_psKey, out _value1_ps);

			dict.TryGetString(descKey, out _desc);
			dict.TryGetString(desc_enKey, out _desc_en);
			dict.TryGetString(desc_moreKey, out _desc_more);
			dict.TryGetString(desc_more_enKey, out _desc_more_en);
			
			// Default load from saved data after data dict fully loaded
			this.LoadFromSavedData(dataKey);
		}

		/// NOTE: This will overwrite the current field values for this key with what's saved locally.
		public override void LoadFromSavedData(string dataKey) {
			this._key = dataKey;
			
			// Each lookup passes the current field as the fallback, so a field with nothing saved
			// keeps its value. For example, a level of 2 read from the dictionary stays 2 unless a
			// saved level exists for this key.
			_type = GDEDataManager.GetInt(_key, typeKey, _type);
			_get_rate = GDEDataManager.GetInt(_key, get_rateKey, _get_rate);
			_use_in_part = GDEDataManager.GetInt(_key, use_in_partKey, _use_in_part);
			_level = GDEDataManager.GetInt(_key, levelKey, _level);
			_can_eq_count = GDEDataManager.GetInt(_key, can_eq_countKey, _can_eq_count);
			_value1 = GDEDataManager.GetFloat(_key, value1Key, _value1);
			_value1_ps = GDEDataManager.GetFloat(_key, value1_psKey, _value1_ps);

			_desc = GDEDataManager.GetString(_key, descKey, _desc);
			_desc_en = GDEDataManager.GetString(_key, desc_enKey, _desc_en);
			_desc_more = GDEDataManager.GetString(_key, desc_moreKey, _desc_more);
			_desc_more_en = GDEDataManager.GetString(_key, desc_more_enKey, _desc_more_en);
		}

		public GDEStoneRootData ShallowClone() {
			// The copy gets a new GUID key, so its setters write to separate entries and never
			// touch this record's saved data. The setters run on a fresh object whose fields start
			// at 0, 0f and null. A value equal to that start, such as level 0, makes no store
			// call, while level 5 is saved under the new key at once.
			var clone = new GDEStoneRootData( Guid.NewGuid().ToString() );

			///
			// Sim primitive types
			///
			clone.type = type;
			clone.get_rate = get_rate;
			clone.use_in_part = use_in_part;
			clone.level = level;
			clone.can_eq_count = can_eq_count;
			clone.value1 = value1;
			clone.value1_ps = value1_ps;
			clone.desc = desc;
			clone.desc_en = desc_en;
			clone.desc_more = desc_more;
			clone.desc_more_en = desc_more_en;

			return clone;
		}

		public GDEStoneRootData DeepClone() {
			// Every field is a number or an immutable string, so the shallow copy already shares
			// no mutable state with this record.
			var clone = this.ShallowClone();

			return clone;
		}
		
		///
		// Reload fields from data dictionary
		///

	public void Reset_type() {
		// The manager's entry is reset first, then the record's dictionary is fetched and the
		// field is read back from it, so the field matches the reset entry. Every Reset_ method
		// below follows this same two-step order.
		GDEDataManager.ResetToDefault(_key, typeKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetIntCa(typeKey, out _type);
	}


	public void Reset_get_rate() {
		GDEDataManager.ResetToDefault(_key, get_rateKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetIntCa(get_rateKey, out _get_rate);
	}


	public void Reset_use_in_part() {
		GDEDataManager.ResetToDefault(_key, use_in_partKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetIntCa(use_in_partKey, out _use_in_part);
	}


	public void Reset_level() {
		GDEDataManager.ResetToDefault(_key, levelKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetIntCa(levelKey, out _level);
	}


	public void Reset_can_eq_count() {
		GDEDataManager.ResetToDefault(_key, can_eq_countKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetIntCa(can_eq_countKey, out _can_eq_count);
	}


	/// <summary>
	/// The float fields go through TryGetFloatCa rather than the integer reader, matching how
	/// LoadFromDict reads them.
	/// </summary>
	public void Reset_value1() {
		GDEDataManager.ResetToDefault(_key, value1Key);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloatCa(value1Key, out _value1);
	}


	public void Reset_value1_ps() {
		GDEDataManager.ResetToDefault(_key, value1_psKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloatCa(value1_psKey, out _value1_ps);
	}


	/// <summary>
	/// String fields are read back with TryGetString, the same reader LoadFromDict uses for text.
	/// </summary>
	public void Reset_desc() {
		GDEDataManager.ResetToDefault(_key, descKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(descKey, out _desc);
	}
	public void Reset_desc_en() {
		GDEDataManager.ResetToDefault(_key, desc_enKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(desc_enKey, out _desc_en);
	}


	public void Reset_desc_more() {
		GDEDataManager.ResetToDefault(_key, desc_moreKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(desc_moreKey, out _desc_more);
	}
	public void Reset_desc_more_en() {
		GDEDataManager.ResetToDefault(_key, desc_more_enKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(desc_more_enKey, out _desc_more_en);
	}

		public void ResetAll()	{
		// All eleven keys are reset in the manager before any field is re-read, so LoadFromDict
		// sees only default entries and then overlays whatever the manager still holds locally for
		// this key.
		GDEDataManager.ResetToDefault(_key, typeKey);
		GDEDataManager.ResetToDefault(_key, get_rateKey);
		GDEDataManager.ResetToDefault(_key, use_in_partKey);
		GDEDataManager.ResetToDefault(_key, levelKey);
		GDEDataManager.ResetToDefault(_key, value1Key);
		GDEDataManager.ResetToDefault(_key, value1_psKey);
		GDEDataManager.ResetToDefault(_key, can_eq_countKey);
		GDEDataManager.ResetToDefault(_key, descKey);
		GDEDataManager.ResetToDefault(_key, desc_enKey);
		GDEDataManager.ResetToDefault(_key, desc_moreKey);
		GDEDataManager.ResetToDefault(_key, desc_more_enKey);

			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}

	}
}
