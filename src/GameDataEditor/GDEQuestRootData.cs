/*
 * Wraps one quest record from the game data store in typed properties: eight integer fields kept
 * as ObscuredInt and seven string fields, each bound to a fixed field name. Every property setter
 * writes a changed value straight back through GDEDataManager under this item's _key, so the store
 * and the object stay in step. LoadFromDict fills fields from a data dictionary and then lets
 * saved values from GDEDataManager override them. The Reset methods restore store defaults and
 * reread them. SaveToDict turns the current values back into a dictionary tagged with the
 * QuestRoot schema.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
// ReSharper disable InconsistentNaming

namespace GameDataEditor
{
	public class GDEQuestRootData : IGDEData
	{
		/// <summary>
		/// These static names are the field names used both in the data dictionary and in
		/// GDEDataManager's per-item storage, so renaming one breaks loading of existing data under
		/// the old name.
		/// </summary>
		private static string typeKey = "type";
		private static string rariryKey = "rariry";
		private static string imgIdKey = "imgId";
		private static string value1Key = "value1";
		private static string value2Key = "value2";
		private static string reward_count_1Key = "reward_count_1";
		private static string reward_count_2Key = "reward_count_2";
		private static string reward_count_3Key = "reward_count_3";
		private static string nameKey = "name";
		private static string descKey = "desc";
		private static string reward_1Key = "reward_1";
		private static string reward_2Key = "reward_2";
		private static string reward_3Key = "reward_3";
		private static string name_enKey = "name_en";
		private static string desc_enKey = "desc_en";

		/// <summary>
		/// Integer fields are held as ObscuredInt and convert implicitly to and from int at each
		/// property boundary.
		/// </summary>
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _type;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _rariry;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _imgId;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _value1;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _value2;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_count_1;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_count_2;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _reward_count_3;
		private string _name;
		private string _desc;
		private string _reward_1;
		private string _reward_2;
		private string _reward_3;
		private string _name_en;
		private string _desc_en;

		/// <summary>
		/// Registers the new key with GDEDataManager under this class's schema name as soon as the
		/// object is built, before any field is set.
		/// </summary>
		public GDEQuestRootData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
		/// <summary>
		/// Each property setter compares first and only calls GDEDataManager when the value really
		/// changes, so assigning the same value twice stores nothing.
		/// </summary>
		public int type
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
					GDEDataManager.SetInt( _key, typeKey, _type);
				}
			}
		}
		public int rariry
		{
			get { return _rariry; }
			set
			{
				if (_rariry != value)
				{
					_rariry = value;
					GDEDataManager.SetInt( _key, rariryKey, _rariry);
				}
			}
		}
		public int imgId
		{
			get { return _imgId; }
			set
			{
				if (_imgId != value)
				{
					_imgId = value;
					GDEDataManager.SetInt( _key, imgIdKey, _imgId);
				}
			}
		}
		public int value1
		{
			get { return _value1; }
			set
			{
				if (_value1 != value)
				{
					_value1 = value;
					GDEDataManager.SetInt( _key, value1Key, _value1);
				}
			}
		}
		public int value2
		{
			get { return _value2; }
			set
			{
				if (_value2 != value)
				{
					_value2 = value;
					GDEDataManager.SetInt( _key, value2Key, _value2);
				}
			}
		}
		public int reward_count_1
		{
			get { return _reward_count_1; }
			set
			{
				if (_reward_count_1 != value)
				{
					_reward_count_1 = value;
					GDEDataManager.SetInt( _key, reward_count_1Key, _reward_count_1);
				}
			}
		}
		public int reward_count_2
		{
			get { return _reward_count_2; }
			set
			{
				if (_reward_count_2 != value)
				{
					_reward_count_2 = value;
					GDEDataManager.SetInt( _key, reward_count_2Key, _reward_count_2);
				}
			}
		}
		public int reward_count_3
		{
			get { return _reward_count_3; }
			set
			{
				if (_reward_count_3 != value)
				{
					_reward_count_3 = value;
					GDEDataManager.SetInt( _key, reward_count_3Key, _reward_count_3);
				}
			}
		}
		/// <summary>
		/// String comparison here is by value, so setting null over null or "a" over "a" triggers
		/// no store write.
		/// </summary>
		public string name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					GDEDataManager.SetString( _key, nameKey, _name);
				}
			}
		}
		/// <summary>
		/// The column accessors expose name, name_en, desc and desc_en through overrides of the
		/// base class, letting shared code read the default or English text without knowing this
		/// type.
		/// </summary>
		public override string get_col_name()
		{
			return name;
		}

		public override string get_col_name_en()
		{
			return name_en;
		}

		public string desc
		{
			get { return _desc; }
			set
			{
				if (_desc != value)
				{
					_desc = value;
					GDEDataManager.SetString( _key, descKey, _desc);
				}
			}
		}
		public override string get_col_desc()
		{
			return desc;
		}

		public override string get_col_desc_en()
		{
			return desc_en;
		}

		public string reward_1
		{
			get { return _reward_1; }
			set
			{
				if (_reward_1 != value)
				{
					_reward_1 = value;
					GDEDataManager.SetString( _key, reward_1Key, _reward_1);
				}
			}
		}
		public string reward_2
		{
			get { return _reward_2; }
			set
			{
				if (_reward_2 != value)
				{
					_reward_2 = value;
					GDEDataManager.SetString( _key, reward_2Key, _reward_2);
				}
			}
		}
		public string reward_3
		{
			get { return _reward_3; }
			set
			{
				if (_reward_3 != value)
				{
					_reward_3 = value;
					GDEDataManager.SetString( _key, reward_3Key, _reward_3);
				}
			}
		}
		public string name_en
		{
			get { return _name_en; }
			set
			{
				if (_name_en != value)
				{
					_name_en = value;
					GDEDataManager.SetString( _key, name_enKey, _name_en);
				}
			}
		}
		public string desc_en
		{
			get { return _desc_en; }
			set
			{
				if (_desc_en != value)
				{
					_desc_en = value;
					GDEDataManager.SetString( _key, desc_enKey, _desc_en);
				}
			}
		}
		/// <summary>
		/// Builds a fresh dictionary on each call: first the schema tag, then one entry per field
		/// under its key name, in the same order the fields are declared.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			var dict = new Dictionary<string, object>();
			// This tag must equal GDESchemaKeys.QuestRoot so the saved record is read back as a
			// quest.
			dict.Add("_gdeSchema", "QuestRoot");
			dict.Merge(true, type.ToGDEDict(typeKey));
			dict.Merge(true, rariry.ToGDEDict(rariryKey));
			dict.Merge(true, imgId.ToGDEDict(imgIdKey));
			dict.Merge(true, value1.ToGDEDict(value1Key));
			dict.Merge(true, value2.ToGDEDict(value2Key));
			dict.Merge(true, reward_count_1.ToGDEDict(reward_count_1Key));
			dict.Merge(true, reward_count_2.ToGDEDict(reward_count_2Key));
			dict.Merge(true, reward_count_3.ToGDEDict(reward_count_3Key));
			dict.Merge(true, name.ToGDEDict(nameKey));
			dict.Merge(true, desc.ToGDEDict(descKey));
			dict.Merge(true, reward_1.ToGDEDict(reward_1Key));
			dict.Merge(true, reward_2.ToGDEDict(reward_2Key));
			dict.Merge(true, reward_3.ToGDEDict(reward_3Key));
			dict.Merge(true, name_en.ToGDEDict(name_enKey));
			dict.Merge(true, desc_en.ToGDEDict(desc_enKey));
			return dict;
		}

		/// <summary>
		/// Left empty because every field here is a plain int or string, with no nested data items
		/// to rebuild.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
			
		}

		/// <summary>
		/// Sets _key first because the null branch and the final LoadFromSavedData call both read
		/// from GDEDataManager by that key.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			// With no dictionary, only saved data is used, and fields absent from it keep whatever
			// values they already hold.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// Values read from the dictionary act as defaults; the LoadFromSavedData call at the
			// end overrides any of them that has a saved value.
			dict.TryGetIntCa(typeKey, out _type);
			dict.TryGetIntCa(rariryKey, out _rariry);
			dict.TryGetIntCa(imgIdKey, out _imgId);
			dict.TryGetIntCa(value1Key, out _value1);
			dict.TryGetIntCa(value2Key, out _value2);
			dict.TryGetIntCa(reward_count_1Key, out _reward_count_1);
			dict.TryGetIntCa(reward_count_2Key, out _reward_count_2);
			dict.TryGetIntCa(reward_count_3Key, out _reward_count_3);
			dict.TryGetString(nameKey, out _name);
			dict.TryGetString(descKey, out _desc);
			dict.TryGetString(reward_1Key, out _reward_1);
			dict.TryGetString(reward_2Key, out _reward_2);
			dict.TryGetString(reward_3Key, out _reward_3);
			dict.TryGetString(name_enKey, out _name_en);
			dict.TryGetString(desc_enKey, out _desc_en);
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Each GetInt and GetString call passes the current field as its fallback, so a field
		/// without a saved value keeps the value it already had, for example one just taken from
		/// the dictionary.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			_type = GDEDataManager.GetInt( _key, typeKey, _type);
			_rariry = GDEDataManager.GetInt( _key, rariryKey, _rariry);
			_imgId = GDEDataManager.GetInt( _key, imgIdKey, _imgId);
			_value1 = GDEDataManager.GetInt( _key, value1Key, _value1);
			_value2 = GDEDataManager.GetInt( _key, value2Key, _value2);
			_reward_count_1 = GDEDataManager.GetInt( _key, reward_count_1Key, _reward_count_1);
			_reward_count_2 = GDEDataManager.GetInt( _key, reward_count_2Key, _reward_count_2);
			_reward_count_3 = GDEDataManager.GetInt( _key, reward_count_3Key, _reward_count_3);
			_name = GDEDataManager.GetString( _key, nameKey, _name);
			_desc = GDEDataManager.GetString( _key, descKey, _desc);
			_reward_1 = GDEDataManager.GetString( _key, reward_1Key, _reward_1);
			_reward_2 = GDEDataManager.GetString( _key, reward_2Key, _reward_2);
			_reward_3 = GDEDataManager.GetString( _key, reward_3Key, _reward_3);
			_name_en = GDEDataManager.GetString( _key, name_enKey, _name_en);
			_desc_en = GDEDataManager.GetString( _key, desc_enKey, _desc_en);
		}
		/// <summary>
		/// Copies into a new item under a fresh GUID key, which the constructor registers.
		/// Assignment goes through the setters, so each copied value that differs from the new
		/// object's default (0 or null) is also written to the store under the new key; a source
		/// value of 0 is not written.
		/// </summary>
		public GDEQuestRootData ShallowClone()
		{
			var newKey = Guid.NewGuid().ToString();
			var newData = new GDEQuestRootData(newKey);
			newData.type = type;
			newData.rariry = rariry;
			newData.imgId = imgId;
			newData.value1 = value1;
			newData.value2 = value2;
			newData.reward_count_1 = reward_count_1;
			newData.reward_count_2 = reward_count_2;
			newData.reward_count_3 = reward_count_3;
			newData.name = name;
			newData.desc = desc;
			newData.reward_1 = reward_1;
			newData.reward_2 = reward_2;
			newData.reward_3 = reward_3;
			newData.name_en = name_en;
			newData.desc_en = desc_en;
			return newData;
		}
		/// <summary>
		/// Same as ShallowClone, since no field refers to another data item that would need its own
		/// copy.
		/// </summary>
		public GDEQuestRootData DeepClone()
		{
			var newData = ShallowClone();
			return newData;
		}
		/// <summary>
		/// Order matters: the stored value must be reset before the item's dictionary is fetched,
		/// otherwise the field would reread the old value.
		/// </summary>
		public void Reset_type()
		{
			GDEDataManager.ResetToDefault(_key, typeKey);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(typeKey, out _type);
		}
		public void Reset_rariry()
		{
			GDEDataManager.ResetToDefault(_key, rariryKey);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(rariryKey, out _rariry);
		}
		public void Reset_imgId()
		{
			GDEDataManager.ResetToDefault(_key, imgIdKey);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(imgIdKey, out _imgId);
		}
		public void Reset_value1()
		{
			GDEDataManager.ResetToDefault(_key, value1Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(value1Key, out _value1);
		}
		public void Reset_value2()
		{
			GDEDataManager.ResetToDefault(_key, value2Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(value2Key, out _value2);
		}
		public void Reset_reward_count_1()
		{
			GDEDataManager.ResetToDefault(_key, reward_count_1Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(reward_count_1Key, out _reward_count_1);
		}
		public void Reset_reward_count_2()
		{
			GDEDataManager.ResetToDefault(_key, reward_count_2Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(reward_count_2Key, out _reward_count_2);
		}
		public void Reset_reward_count_3()
		{
			GDEDataManager.ResetToDefault(_key, reward_count_3Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetIntCa(reward_count_3Key, out _reward_count_3);
		}
		/// <summary>
		/// String resets follow the same reset, fetch and reread steps as the integer ones, using
		/// TryGetString in place of TryGetIntCa.
		/// </summary>
		public void Reset_name()
		{
			GDEDataManager.ResetToDefault(_key, nameKey);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(nameKey, out _name);
		}
		public void Reset_desc()
		{
			GDEDataManager.ResetToDefault(_key, descKey);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(descKey, out _desc);
		}
		public void Reset_reward_1()
		{
			GDEDataManager.ResetToDefault(_key, reward_1Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(reward_1Key, out _reward_1);
		}
		public void Reset_reward_2()
		{
			GDEDataManager.ResetToDefault(_key, reward_2Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(reward_2Key, out _reward_2);
		}
		public void Reset_reward_3()
		{
			GDEDataManager.ResetToDefault(_key, reward_3Key);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(reward_3Key, out _reward_3);
		}
		public void Reset_name_en()
		{
			GDEDataManager.ResetToDefault(_key, name_enKey);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(name_enKey, out _name_en);
		}
		public void Reset_desc_en()
		{
			GDEDataManager.ResetToDefault(_key, desc_enKey);
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(desc_enKey, out _desc_en);
		}
		/// <summary>
		/// Resets all fifteen field keys in the store, then reloads every field at once through
		/// LoadFromDict instead of rereading them one by one.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, typeKey);
			GDEDataManager.ResetToDefault(_key, nameKey);
			GDEDataManager.ResetToDefault(_key, rariryKey);
			GDEDataManager.ResetToDefault(_key, descKey);
			GDEDataManager.ResetToDefault(_key, imgIdKey);
			GDEDataManager.ResetToDefault(_key, value1Key);
			GDEDataManager.ResetToDefault(_key, value2Key);
			GDEDataManager.ResetToDefault(_key, reward_1Key);
			GDEDataManager.ResetToDefault(_key, reward_count_1Key);
			GDEDataManager.ResetToDefault(_key, reward_2Key);
			GDEDataManager.ResetToDefault(_key, reward_count_2Key);
			GDEDataManager.ResetToDefault(_key, reward_3Key);
			GDEDataManager.ResetToDefault(_key, reward_count_3Key);
			GDEDataManager.ResetToDefault(_key, name_enKey);
			GDEDataManager.ResetToDefault(_key, desc_enKey);
			
			Dictionary<string, object> _dict;
			GDEDataManager.Get(_key, out _dict);
			// If Get returns a null dictionary, LoadFromDict falls back to LoadFromSavedData, so
			// fields are still refreshed from the store.
			LoadFromDict(_key, _dict);
		}
	}
}
