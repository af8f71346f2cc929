/*
 * Holds one story dialogue message record: two tamper-protected integers and four texts. The name
 * and description also have English forms, while the ok message and tip have a single form.
 * LoadFromDict reads the shared data dictionary and then overlays locally saved values. Setters
 * save each changed value at once under the record's key. The resets restore defaults in the
 * manager before re-reading the fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
	/// <summary>
	/// Each field is addressed in the manager by _key together with one of the key strings below.
	/// </summary>
	public class GDEStoryMsgRootData : IGDEData
	{
		///
		// Sim primitive types
		///
		private ObscuredInt _talk_type;
		/// <summary>
		/// ObscuredInt converts implicitly to int, which the properties rely on when they return
		/// and compare these fields.
		/// </summary>
		private ObscuredInt _is_ok;

		///
		// Localized strings
		///
		private string _name;
		/// <summary>
		/// Only name and desc have get_col_ overrides, in base and English form; ok_msg and tip are
		/// reached only through their properties.
		/// </summary>
		public override string get_col_name() { return _name; }

		private string _name_en;
		public override string get_col_name_en() { return _name_en; }

		private string _desc;
		private string _desc_en;
		public override string get_col_desc() { return _desc; }
		public override string get_col_desc_en() { return _desc_en; }

		private string _ok_msg;

		private string _tip;

		///
		// Key strings
		///
		private static string talk_typeKey = "talk_type";
		/// <summary>
		/// These strings name each field in both the data dictionary and the saved entries, so
		/// changing one would strand values saved under the old name.
		/// </summary>
		private static string is_okKey = "is_ok";
		private static string nameKey = "name";
		private static string descKey = "desc";
		private static string ok_msgKey = "ok_msg";
		private static string tipKey = "tip";
		private static string name_enKey = "name_en";
		private static string desc_enKey = "desc_en";
		
		///
		// Constructor
		///
		public GDEStoryMsgRootData( string key ) : base(key) {
			GDEDataManager.RegisterItem( this.SchemaName(), key ); // Auto-register Schema/Key pair
		}
		
		///
		// Properties
		///
		
		// talk_type
		public int talk_type {
			get { return _talk_type; }
			set {
				// The value is saved only on a real change. With talk_type at 1, assigning 1 again
				// does nothing, while assigning 2 stores 2 under talk_typeKey.
				if (_talk_type != value) {
					_talk_type = value;
					GDEDataManager.SetInt(_key, talk_typeKey, _talk_type);
				}
			}
		}

		// is_ok
		public int is_ok {
			get { return _is_ok; }
			set {
				if (_is_ok != value) {
					_is_ok = value;
					GDEDataManager.SetInt(_key, is_okKey, _is_ok);
				}
			}
		}

		// name
		public string name {
			get { return _name; }
			set {
				if (_name != value) {
					_name = value;
					GDEDataManager.SetString(_key, nameKey, _name);
				}
			}
		}
		public string name_en {
			get { return _name_en; }
			set {
				if (_name_en != value) {
					_name_en = value;
					GDEDataManager.SetString(_key, name_enKey, _name_en);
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

		// ok_msg
		public string ok_msg {
			get { return _ok_msg; }
			set {
				if (_ok_msg != value) {
					_ok_msg = value;
					GDEDataManager.SetString(_key, ok_msgKey, _ok_msg);
				}
			}
		}

		// tip
		public string tip {
			get { return _tip; }
			set {
				if (_tip != value) {
					_tip = value;
					GDEDataManager.SetString(_key, tipKey, _tip);
				}
			}
		}

		///
		// Public methods
		///
		public override Dictionary<string, object> SaveToDict() {
			var dict = new Dictionary<string, object>();
			// The schema tag lets a reader rebuild this record type. The English keys are merged
			// last, but each entry is keyed by name, so the order does not affect the result.
			dict.Add("_gdeSchema", "StoryMsgRoot");

			dict.Merge(true, talk_type.ToGDEDict(talk_typeKey));
			dict.Merge(true, is_ok.ToGDEDict(is_okKey));
			dict.Merge(true, name.ToGDEDict(nameKey));
			dict.Merge(true, desc.ToGDEDict(descKey));
			dict.Merge(true, ok_msg.ToGDEDict(ok_msgKey));
			dict.Merge(true, tip.ToGDEDict(tipKey));
			dict.Merge(true, name_en.ToGDEDict(name_enKey));
			dict.Merge(true, desc_en.ToGDEDict(desc_enKey));

			return dict;
		}

		/// <summary>
		/// Every field is an integer or a string, so there is no custom item to update.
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

			// Dictionary values come first and the saved-data overlay comes last, so local changes
			// override the dictionary's values.
			dict.TryGetIntCa(talk_typeKey, out _talk_type);
			dict.TryGetIntCa(is_okKey, out _is_ok);

			dict.TryGetString(nameKey, out _name);
			dict.TryGetString(descKey, out _desc);
			dict.TryGetString(ok_msgKey, out _ok_msg);
			dict.TryGetString(tipKey, out _tip);
			dict.TryGetString(name_enKey, out _name_en);
			dict.TryGetString(desc_enKey, out _desc_en);
			
			// Default load from saved data after data dict fully loaded
			this.LoadFromSavedData(dataKey);
		}

		/// NOTE: This will overwrite the current field values for this key with what's saved locally.
		public override void LoadFromSavedData(string dataKey) {
			this._key = dataKey;
			
			// The current field is the fallback for each lookup, so a key with nothing saved keeps
			// the value read from the dictionary.
			_talk_type = GDEDataManager.GetInt(_key, talk_typeKey, _talk_type);
			_is_ok = GDEDataManager.GetInt(_key, is_okKey, _is_ok);

			_name = GDEDataManager.GetString(_key, nameKey, _name);
			_desc = GDEDataManager.GetString(_key, descKey, _desc);
			_ok_msg = GDEDataManager.GetString(_key, ok_msgKey, _ok_msg);
			_tip = GDEDataManager.GetString(_key, tipKey, _tip);
			_name_en = GDEDataManager.GetString(_key, name_enKey, _name_en);
			_desc_en = GDEDataManager.GetString(_key, desc_enKey, _desc_en);
		}

		public GDEStoryMsgRootData ShallowClone() {
			// The fresh GUID key keeps the copy's writes apart from this record. A field copied
			// with its starting value, such as is_ok 0 or a null tip, makes no store call on the
			// copy.
			var clone = new GDEStoryMsgRootData( Guid.NewGuid().ToString() );

			///
			// Sim primitive types
			///
			clone.talk_type = talk_type;
			clone.is_ok = is_ok;
			clone.name = name;
			clone.desc = desc;
			clone.ok_msg = ok_msg;
			clone.tip = tip;
			clone.name_en = name_en;
			clone.desc_en = desc_en;

			return clone;
		}

		public GDEStoryMsgRootData DeepClone() {
			// All fields are integers or immutable strings, so the shallow copy shares nothing
			// that could change underneath it.
			var clone = this.ShallowClone();

			return clone;
		}
		
		///
		// Reload fields from data dictionary
		///

	public void Reset_talk_type() {
		// The manager's entry is reset before the dictionary is fetched, so the value read back is
		// the restored default. The other Reset_ methods repeat this order.
		GDEDataManager.ResetToDefault(_key, talk_typeKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetIntCa(talk_typeKey, out _talk_type);
	}


	public void Reset_is_ok() {
		GDEDataManager.ResetToDefault(_key, is_okKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetIntCa(is_okKey, out _is_ok);
	}


	public void Reset_name() {
		GDEDataManager.ResetToDefault(_key, nameKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(nameKey, out _name);
	}
	public void Reset_name_en() {
		GDEDataManager.ResetToDefault(_key, name_enKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(name_enKey, out _name_en);
	}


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


	public void Reset_ok_msg() {
		GDEDataManager.ResetToDefault(_key, ok_msgKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(ok_msgKey, out _ok_msg);
	}


	public void Reset_tip() {
		GDEDataManager.ResetToDefault(_key, tipKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(tipKey, out _tip);
	}

		public void ResetAll()	{
		// All eight keys are reset before LoadFromDict runs, so the reload reads defaults for
		// every field and then applies any saved values that still remain.
		GDEDataManager.ResetToDefault(_key, nameKey);
		GDEDataManager.ResetToDefault(_key, descKey);
		GDEDataManager.ResetToDefault(_key, talk_typeKey);
		GDEDataManager.ResetToDefault(_key, is_okKey);
		GDEDataManager.ResetToDefault(_key, ok_msgKey);
		GDEDataManager.ResetToDefault(_key, tipKey);
		GDEDataManager.ResetToDefault(_key, name_enKey);
		GDEDataManager.ResetToDefault(_key, desc_enKey);

			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}

	}
}
