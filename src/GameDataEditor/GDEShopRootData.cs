/*
 * Keeps one ShopRoot record, identified by a string key, in memory and in step with
 * GDEDataManager: twenty-one integers, one float and five strings, each addressed by a fixed key
 * string. Values arrive through LoadFromDict, which copies what a dictionary holds and then hands
 * every field to LoadFromSavedData, whose GDEDataManager.GetInt, GetFloat and GetString results
 * are what the fields finally hold. Every property setter sends a changed value straight back to
 * GDEDataManager. The Reset methods instead ask GDEDataManager to restore a default and then
 * re-read the field without going through the setter. SaveToDict produces the dictionary form, and
 * ShallowClone builds a copy under a fresh GUID key by assigning through the setters.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
	/// <summary>
	/// Numeric fields are held as ObscuredInt and ObscuredFloat from the Anti-Cheat Toolkit, which
	/// keep the value encoded in memory and convert implicitly to and from int and float, so every
	/// public property still exposes plain types.
	/// </summary>
	public class GDEShopRootData : IGDEData
	{
		/// <summary>
		/// The base constructor receives the key first, and the record is then registered with
		/// GDEDataManager under SchemaName() and that key. ShallowClone relies on this to register
		/// each copy under its new GUID before any value is copied into it.
		/// </summary>
		public GDEShopRootData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
		#region Constant Key Strings
		/// <summary>
		/// These strings are the field names used in every GDEDataManager call and in both
		/// SaveToDict and LoadFromDict. They are static, so all instances share them, and changing
		/// one changes which stored entry that field reads and writes.
		/// </summary>
		static string less_countKey = "less_count";
		static string count_1Key = "count_1";
		static string gold_rate_1Key = "gold_rate_1";
		static string gold_price_1Key = "gold_price_1";
		static string silver_price_1Key = "silver_price_1";
		static string count_2Key = "count_2";
		static string gold_rate_2Key = "gold_rate_2";
		static string gold_price_2Key = "gold_price_2";
		static string silver_price_2Key = "silver_price_2";
		static string count_3Key = "count_3";
		static string gold_rate_3Key = "gold_rate_3";
		static string gold_price_3Key = "gold_price_3";
		static string silver_price_3Key = "silver_price_3";
		static string count_4Key = "count_4";
		static string gold_rate_4Key = "gold_rate_4";
		static string gold_price_4Key = "gold_price_4";
		static string silver_price_4Key = "silver_price_4";
		static string count_5Key = "count_5";
		static string gold_rate_5Key = "gold_rate_5";
		static string gold_price_5Key = "gold_price_5";
		static string silver_price_5Key = "silver_price_5";
		static string item_rateKey = "item_rate";
		static string item_key_1Key = "item_key_1";
		static string item_key_2Key = "item_key_2";
		static string item_key_3Key = "item_key_3";
		static string item_key_4Key = "item_key_4";
		static string item_key_5Key = "item_key_5";
		#endregion

		/// <summary>
		/// The load and reset paths write these backing fields directly, bypassing the setters, so
		/// those paths never send a value back to GDEDataManager.
		/// </summary>
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _less_count;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_1;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_rate_1;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_price_1;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _silver_price_1;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_2;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_rate_2;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_price_2;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _silver_price_2;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_3;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_rate_3;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_price_3;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _silver_price_3;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_4;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_rate_4;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_price_4;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _silver_price_4;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_5;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_rate_5;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _gold_price_5;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _silver_price_5;
		/// <summary>
		/// This is the only float field, and it uses the Float variant of every GDEDataManager and
		/// TryGet call.
		/// </summary>
		CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _item_rate;
		/// <summary>
		/// The item keys are plain strings with no obscuring; a new instance starts with them null,
		/// just as the numeric fields start at zero.
		/// </summary>
		string _item_key_1;
		string _item_key_2;
		string _item_key_3;
		string _item_key_4;
		string _item_key_5;
		/// <summary>
		/// Every property below follows the same setter pattern: compare with the stored value, and
		/// only on a difference store it and call GDEDataManager.SetInt with the record key and
		/// field key. Assigning 5 twice in a row therefore makes one SetInt call, not two.
		/// </summary>
		public int less_count
		{
			get { return _less_count; }
			set { if (_less_count != value) { _less_count = value; GDEDataManager.SetInt(_key, less_countKey, _less_count); } }
		}
		public int count_1
		{
			get { return _count_1; }
			set { if (_count_1 != value) { _count_1 = value; GDEDataManager.SetInt(_key, count_1Key, _count_1); } }
		}
		public int gold_rate_1
		{
			get { return _gold_rate_1; }
			set { if (_gold_rate_1 != value) { _gold_rate_1 = value; GDEDataManager.SetInt(_key, gold_rate_1Key, _gold_rate_1); } }
		}
		public int gold_price_1
		{
			get { return _gold_price_1; }
			set { if (_gold_price_1 != value) { _gold_price_1 = value; GDEDataManager.SetInt(_key, gold_price_1Key, _gold_price_1); } }
		}
		public int silver_price_1
		{
			get { return _silver_price_1; }
			set { if (_silver_price_1 != value) { _silver_price_1 = value; GDEDataManager.SetInt(_key, silver_price_1Key, _silver_price_1); } }
		}
		public int count_2
		{
			get { return _count_2; }
			set { if (_count_2 != value) { _count_2 = value; GDEDataManager.SetInt(_key, count_2Key, _count_2); } }
		}
		public int gold_rate_2
		{
			get { return _gold_rate_2; }
			set { if (_gold_rate_2 != value) { _gold_rate_2 = value; GDEDataManager.SetInt(_key, gold_rate_2Key, _gold_rate_2); } }
		}
		public int gold_price_2
		{
			get { return _gold_price_2; }
			set { if (_gold_price_2 != value) { _gold_price_2 = value; GDEDataManager.SetInt(_key, gold_price_2Key, _gold_price_2); } }
		}
		public int silver_price_2
		{
			get { return _silver_price_2; }
			set { if (_silver_price_2 != value) { _silver_price_2 = value; GDEDataManager.SetInt(_key, silver_price_2Key, _silver_price_2); } }
		}
		public int count_3
		{
			get { return _count_3; }
			set { if (_count_3 != value) { _count_3 = value; GDEDataManager.SetInt(_key, count_3Key, _count_3); } }
		}
		public int gold_rate_3
		{
			get { return _gold_rate_3; }
			set { if (_gold_rate_3 != value) { _gold_rate_3 = value; GDEDataManager.SetInt(_key, gold_rate_3Key, _gold_rate_3); } }
		}
		public int gold_price_3
		{
			get { return _gold_price_3; }
			set { if (_gold_price_3 != value) { _gold_price_3 = value; GDEDataManager.SetInt(_key, gold_price_3Key, _gold_price_3); } }
		}
		public int silver_price_3
		{
			get { return _silver_price_3; }
			set { if (_silver_price_3 != value) { _silver_price_3 = value; GDEDataManager.SetInt(_key, silver_price_3Key, _silver_price_3); } }
		}
		public int count_4
		{
			get { return _count_4; }
			set { if (_count_4 != value) { _count_4 = value; GDEDataManager.SetInt(_key, count_4Key, _count_4); } }
		}
		public int gold_rate_4
		{
			get { return _gold_rate_4; }
			set { if (_gold_rate_4 != value) { _gold_rate_4 = value; GDEDataManager.SetInt(_key, gold_rate_4Key, _gold_rate_4); } }
		}
		public int gold_price_4
		{
			get { return _gold_price_4; }
			set { if (_gold_price_4 != value) { _gold_price_4 = value; GDEDataManager.SetInt(_key, gold_price_4Key, _gold_price_4); } }
		}
		public int silver_price_4
		{
			get { return _silver_price_4; }
			set { if (_silver_price_4 != value) { _silver_price_4 = value; GDEDataManager.SetInt(_key, silver_price_4Key, _silver_price_4); } }
		}
		public int count_5
		{
			get { return _count_5; }
			set { if (_count_5 != value) { _count_5 = value; GDEDataManager.SetInt(_key, count_5Key, _count_5); } }
		}
		public int gold_rate_5
		{
			get { return _gold_rate_5; }
			set { if (_gold_rate_5 != value) { _gold_rate_5 = value; GDEDataManager.SetInt(_key, gold_rate_5Key, _gold_rate_5); } }
		}
		public int gold_price_5
		{
			get { return _gold_price_5; }
			set { if (_gold_price_5 != value) { _gold_price_5 = value; GDEDataManager.SetInt(_key, gold_price_5Key, _gold_price_5); } }
		}
		public int silver_price_5
		{
			get { return _silver_price_5; }
			set { if (_silver_price_5 != value) { _silver_price_5 = value; GDEDataManager.SetInt(_key, silver_price_5Key, _silver_price_5); } }
		}
		/// <summary>
		/// The comparison is exact: assigning 0.5f and then 0.5f again makes one SetFloat call,
		/// while 0.5f followed by 0.50001f makes two.
		/// </summary>
		public float item_rate
		{
			get { return _item_rate; }
			set { if (_item_rate != value) { _item_rate = value; GDEDataManager.SetFloat(_key, item_rateKey, _item_rate); } }
		}
		/// <summary>
		/// C# string != compares contents, so assigning an equal string taken from elsewhere makes
		/// no SetString call. Null and an empty string count as different, so switching between
		/// them does call SetString.
		/// </summary>
		public string item_key_1
		{
			get { return _item_key_1; }
			set { if (_item_key_1 != value) { _item_key_1 = value; GDEDataManager.SetString(_key, item_key_1Key, _item_key_1); } }
		}
		public string item_key_2
		{
			get { return _item_key_2; }
			set { if (_item_key_2 != value) { _item_key_2 = value; GDEDataManager.SetString(_key, item_key_2Key, _item_key_2); } }
		}
		public string item_key_3
		{
			get { return _item_key_3; }
			set { if (_item_key_3 != value) { _item_key_3 = value; GDEDataManager.SetString(_key, item_key_3Key, _item_key_3); } }
		}
		public string item_key_4
		{
			get { return _item_key_4; }
			set { if (_item_key_4 != value) { _item_key_4 = value; GDEDataManager.SetString(_key, item_key_4Key, _item_key_4); } }
		}
		public string item_key_5
		{
			get { return _item_key_5; }
			set { if (_item_key_5 != value) { _item_key_5 = value; GDEDataManager.SetString(_key, item_key_5Key, _item_key_5); } }
		}

		/// <summary>
		/// Builds the record as a fresh dictionary. The "_gdeSchema" entry names the schema, then
		/// each field's ToGDEDict output is merged in. Values are read through the properties, so
		/// the obscured fields become plain int and float before conversion.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			var dict = new Dictionary<string, object>() { { "_gdeSchema", "ShopRoot" } };
			// The key strings are the same ones LoadFromDict reads, so each field is written here
			// under the key it is later read back from.
			dict.Merge(true, less_count.ToGDEDict(less_countKey));
			dict.Merge(true, count_1.ToGDEDict(count_1Key));
			dict.Merge(true, gold_rate_1.ToGDEDict(gold_rate_1Key));
			dict.Merge(true, gold_price_1.ToGDEDict(gold_price_1Key));
			dict.Merge(true, silver_price_1.ToGDEDict(silver_price_1Key));
			dict.Merge(true, count_2.ToGDEDict(count_2Key));
			dict.Merge(true, gold_rate_2.ToGDEDict(gold_rate_2Key));
			dict.Merge(true, gold_price_2.ToGDEDict(gold_price_2Key));
			dict.Merge(true, silver_price_2.ToGDEDict(silver_price_2Key));
			dict.Merge(true, count_3.ToGDEDict(count_3Key));
			dict.Merge(true, gold_rate_3.ToGDEDict(gold_rate_3Key));
			dict.Merge(true, gold_price_3.ToGDEDict(gold_price_3Key));
			dict.Merge(true, silver_price_3.ToGDEDict(silver_price_3Key));
			dict.Merge(true, count_4.ToGDEDict(count_4Key));
			dict.Merge(true, gold_rate_4.ToGDEDict(gold_rate_4Key));
			dict.Merge(true, gold_price_4.ToGDEDict(gold_price_4Key));
			dict.Merge(true, silver_price_4.ToGDEDict(silver_price_4Key));
			dict.Merge(true, count_5.ToGDEDict(count_5Key));
			dict.Merge(true, gold_rate_5.ToGDEDict(gold_rate_5Key));
			dict.Merge(true, gold_price_5.ToGDEDict(gold_price_5Key));
			dict.Merge(true, silver_price_5.ToGDEDict(silver_price_5Key));
			dict.Merge(true, item_rate.ToGDEDict(item_rateKey));
			dict.Merge(true, item_key_1.ToGDEDict(item_key_1Key));
			dict.Merge(true, item_key_2.ToGDEDict(item_key_2Key));
			dict.Merge(true, item_key_3.ToGDEDict(item_key_3Key));
			dict.Merge(true, item_key_4.ToGDEDict(item_key_4Key));
			dict.Merge(true, item_key_5.ToGDEDict(item_key_5Key));

			return dict;
		}
        
		/// <summary>
		/// Left empty: every field is a number or a string, with no references to other records to
		/// rebuild.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		/// <summary>
		/// Sets the record key and fills the fields from dict when one is given. In both cases it
		/// ends with LoadFromSavedData, so the values returned by GDEDataManager are what the
		/// fields finally hold.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// A null dict skips the dictionary step entirely. The fields keep whatever they held
			// before and are then passed to LoadFromSavedData as they are.
			if (dict == null)
			{      
				LoadFromSavedData(dataKey);
				return;
			}

			// Each TryGet call fills its field through an out argument, so the call assigns the
			// field even when the key is absent from dict. The Ca variants write straight into the
			// ObscuredInt and ObscuredFloat fields.
			dict.TryGetIntCa<object>(less_countKey, out _less_count);
			dict.TryGetIntCa<object>(count_1Key, out _count_1);
			dict.TryGetIntCa<object>(gold_rate_1Key, out _gold_rate_1);
			dict.TryGetIntCa<object>(gold_price_1Key, out _gold_price_1);
			dict.TryGetIntCa<object>(silver_price_1Key, out _silver_price_1);
			dict.TryGetIntCa<object>(count_2Key, out _count_2);
			dict.TryGetIntCa<object>(gold_rate_2Key, out _gold_rate_2);
			dict.TryGetIntCa<object>(gold_price_2Key, out _gold_price_2);
			dict.TryGetIntCa<object>(silver_price_2Key, out _silver_price_2);
			dict.TryGetIntCa<object>(count_3Key, out _count_3);
			dict.TryGetIntCa<object>(gold_rate_3Key, out _gold_rate_3);
			dict.TryGetIntCa<object>(gold_price_3Key, out _gold_price_3);
			dict.TryGetIntCa<object>(silver_price_3Key, out _silver_price_3);
			dict.TryGetIntCa<object>(count_4Key, out _count_4);
			dict.TryGetIntCa<object>(gold_rate_4Key, out _gold_rate_4);
			dict.TryGetIntCa<object>(gold_price_4Key, out _gold_price_4);
			dict.TryGetIntCa<object>(silver_price_4Key, out _silver_price_4);
			dict.TryGetIntCa<object>(count_5Key, out _count_5);
			dict.TryGetIntCa<object>(gold_rate_5Key, out _gold_rate_5);
			dict.TryGetIntCa<object>(gold_price_5Key, out _gold_price_5);
			dict.TryGetIntCa<object>(silver_price_5Key, out _silver_price_5);
			dict.TryGetFloatCa<object>(item_rateKey, out _item_rate);
			// String fields use TryGetString, whose out argument is a plain string.
			dict.TryGetString<object>(item_key_1Key, out _item_key_1);
			dict.TryGetString<object>(item_key_2Key, out _item_key_2);
			dict.TryGetString<object>(item_key_3Key, out _item_key_3);
			dict.TryGetString<object>(item_key_4Key, out _item_key_4);
			dict.TryGetString<object>(item_key_5Key, out _item_key_5);

			// This call comes after the dictionary reads, so the values just copied from dict are
			// the ones passed to GDEDataManager as the third argument in LoadFromSavedData.
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Reassigns every field from GDEDataManager, using the record key, each field key, and the
		/// field's current value as the third argument. The fields are assigned directly, so no
		/// SetInt, SetFloat or SetString call results.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			// _key is set here as well, so this method also works when called on its own rather
			// than from LoadFromDict.
			_key = dataKey;

			// Each int returned by GetInt goes back into an ObscuredInt by implicit conversion,
			// which encodes it again in memory.
			_less_count = GDEDataManager.GetInt(_key, less_countKey, _less_count);
			_count_1 = GDEDataManager.GetInt(_key, count_1Key, _count_1);
			_gold_rate_1 = GDEDataManager.GetInt(_key, gold_rate_1Key, _gold_rate_1);
			_gold_price_1 = GDEDataManager.GetInt(_key, gold_price_1Key, _gold_price_1);
			_silver_price_1 = GDEDataManager.GetInt(_key, silver_price_1Key, _silver_price_1);
			_count_2 = GDEDataManager.GetInt(_key, count_2Key, _count_2);
			_gold_rate_2 = GDEDataManager.GetInt(_key, gold_rate_2Key, _gold_rate_2);
			_gold_price_2 = GDEDataManager.GetInt(_key, gold_price_2Key, _gold_price_2);
			_silver_price_2 = GDEDataManager.GetInt(_key, silver_price_2Key, _silver_price_2);
			_count_3 = GDEDataManager.GetInt(_key, count_3Key, _count_3);
			_gold_rate_3 = GDEDataManager.GetInt(_key, gold_rate_3Key, _gold_rate_3);
			_gold_price_3 = GDEDataManager.GetInt(_key, gold_price_3Key, _gold_price_3);
			_silver_price_3 = GDEDataManager.GetInt(_key, silver_price_3Key, _silver_price_3);
			_count_4 = GDEDataManager.GetInt(_key, count_4Key, _count_4);
			_gold_rate_4 = GDEDataManager.GetInt(_key, gold_rate_4Key, _gold_rate_4);
			_gold_price_4 = GDEDataManager.GetInt(_key, gold_price_4Key, _gold_price_4);
			_silver_price_4 = GDEDataManager.GetInt(_key, silver_price_4Key, _silver_price_4);
			_count_5 = GDEDataManager.GetInt(_key, count_5Key, _count_5);
			_gold_rate_5 = GDEDataManager.GetInt(_key, gold_rate_5Key, _gold_rate_5);
			_gold_price_5 = GDEDataManager.GetInt(_key, gold_price_5Key, _gold_price_5);
			_silver_price_5 = GDEDataManager.GetInt(_key, silver_price_5Key, _silver_price_5);
			// GetFloat follows the same pattern for the single float field, storing its result
			// back into the ObscuredFloat.
			_item_rate = GDEDataManager.GetFloat(_key, item_rateKey, _item_rate);
			_item_key_1 = GDEDataManager.GetString(_key, item_key_1Key, _item_key_1);
			_item_key_2 = GDEDataManager.GetString(_key, item_key_2Key, _item_key_2);
			_item_key_3 = GDEDataManager.GetString(_key, item_key_3Key, _item_key_3);
			_item_key_4 = GDEDataManager.GetString(_key, item_key_4Key, _item_key_4);
			_item_key_5 = GDEDataManager.GetString(_key, item_key_5Key, _item_key_5);
        
		}

		/// <summary>
		/// Creates a record under a new GUID string key, so the copy and the source never share
		/// stored entries, then copies each value through the public setters. A new instance starts
		/// at 0, 0f and null, so only values that differ from those reach GDEDataManager. For
		/// example, with count_1 = 5 and gold_rate_1 = 0 on the source, the copy makes a SetInt
		/// call for count_1 but none for gold_rate_1.
		/// </summary>
		public GDEShopRootData ShallowClone()
		{
			// The constructor registers the GUID key with GDEDataManager before any setter runs
			// below, so every Set call targets that newly registered key.
			var context = new GDEShopRootData(System.Guid.NewGuid().ToString());
			context.less_count = less_count;
			context.count_1 = count_1;
			context.gold_rate_1 = gold_rate_1;
			context.gold_price_1 = gold_price_1;
			context.silver_price_1 = silver_price_1;
			context.count_2 = count_2;
			context.gold_rate_2 = gold_rate_2;
			context.gold_price_2 = gold_price_2;
			context.silver_price_2 = silver_price_2;
			context.count_3 = count_3;
			context.gold_rate_3 = gold_rate_3;
			context.gold_price_3 = gold_price_3;
			context.silver_price_3 = silver_price_3;
			context.count_4 = count_4;
			context.gold_rate_4 = gold_rate_4;
			context.gold_price_4 = gold_price_4;
			context.silver_price_4 = silver_price_4;
			context.count_5 = count_5;
			context.gold_rate_5 = gold_rate_5;
			context.gold_price_5 = gold_price_5;
			context.silver_price_5 = silver_price_5;
			context.item_rate = item_rate;
			// A null item key on the source equals the copy's starting null, so it makes no
			// SetString call.
			context.item_key_1 = item_key_1;
			context.item_key_2 = item_key_2;
			context.item_key_3 = item_key_3;
			context.item_key_4 = item_key_4;
			context.item_key_5 = item_key_5;

			return context;
		}

		/// <summary>
		/// Returns ShallowClone's result unchanged. With only numbers and immutable strings as
		/// fields, there is nothing further to copy.
		/// </summary>
		public GDEShopRootData DeepClone()
		{
			var context = this.ShallowClone();
            
			return context;
		}

		/// <summary>
		/// Every Reset method below follows the same pattern. It asks GDEDataManager to restore the
		/// default for one field key, fetches the record's dictionary with Get, and reads that one
		/// key back into the backing field. The read comes after ResetToDefault, so the field
		/// receives whatever Get returns once the reset has been requested.
		/// </summary>
		public void Reset_less_count()
		{
			GDEDataManager.ResetToDefault(_key, less_countKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Only this one field is reloaded, and it is written directly rather than through the
			// setter. All other fields keep their in-memory values.
			dict.TryGetIntCa<object>(less_countKey, out _less_count);
		}
		public void Reset_count_1()
		{
			GDEDataManager.ResetToDefault(_key, count_1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(count_1Key, out _count_1);
		}
		public void Reset_gold_rate_1()
		{
			GDEDataManager.ResetToDefault(_key, gold_rate_1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_rate_1Key, out _gold_rate_1);
		}
		public void Reset_gold_price_1()
		{
			GDEDataManager.ResetToDefault(_key, gold_price_1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_price_1Key, out _gold_price_1);
		}
		public void Reset_silver_price_1()
		{
			GDEDataManager.ResetToDefault(_key, silver_price_1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(silver_price_1Key, out _silver_price_1);
		}
		public void Reset_count_2()
		{
			GDEDataManager.ResetToDefault(_key, count_2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(count_2Key, out _count_2);
		}
		public void Reset_gold_rate_2()
		{
			GDEDataManager.ResetToDefault(_key, gold_rate_2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_rate_2Key, out _gold_rate_2);
		}
		public void Reset_gold_price_2()
		{
			GDEDataManager.ResetToDefault(_key, gold_price_2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_price_2Key, out _gold_price_2);
		}
		public void Reset_silver_price_2()
		{
			GDEDataManager.ResetToDefault(_key, silver_price_2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(silver_price_2Key, out _silver_price_2);
		}
		public void Reset_count_3()
		{
			GDEDataManager.ResetToDefault(_key, count_3Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(count_3Key, out _count_3);
		}
		public void Reset_gold_rate_3()
		{
			GDEDataManager.ResetToDefault(_key, gold_rate_3Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_rate_3Key, out _gold_rate_3);
		}
		public void Reset_gold_price_3()
		{
			GDEDataManager.ResetToDefault(_key, gold_price_3Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_price_3Key, out _gold_price_3);
		}
		public void Reset_silver_price_3()
		{
			GDEDataManager.ResetToDefault(_key, silver_price_3Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(silver_price_3Key, out _silver_price_3);
		}
		public void Reset_count_4()
		{
			GDEDataManager.ResetToDefault(_key, count_4Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(count_4Key, out _count_4);
		}
		public void Reset_gold_rate_4()
		{
			GDEDataManager.ResetToDefault(_key, gold_rate_4Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_rate_4Key, out _gold_rate_4);
		}
		public void Reset_gold_price_4()
		{
			GDEDataManager.ResetToDefault(_key, gold_price_4Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_price_4Key, out _gold_price_4);
		}
		public void Reset_silver_price_4()
		{
			GDEDataManager.ResetToDefault(_key, silver_price_4Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(silver_price_4Key, out _silver_price_4);
		}
		public void Reset_count_5()
		{
			GDEDataManager.ResetToDefault(_key, count_5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(count_5Key, out _count_5);
		}
		public void Reset_gold_rate_5()
		{
			GDEDataManager.ResetToDefault(_key, gold_rate_5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_rate_5Key, out _gold_rate_5);
		}
		public void Reset_gold_price_5()
		{
			GDEDataManager.ResetToDefault(_key, gold_price_5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(gold_price_5Key, out _gold_price_5);
		}
		public void Reset_silver_price_5()
		{
			GDEDataManager.ResetToDefault(_key, silver_price_5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa<object>(silver_price_5Key, out _silver_price_5);
		}
		/// <summary>
		/// The steps are the same, with TryGetFloatCa filling the ObscuredFloat field.
		/// </summary>
		public void Reset_item_rate()
		{
			GDEDataManager.ResetToDefault(_key, item_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa<object>(item_rateKey, out _item_rate);
		}
		/// <summary>
		/// The item key resets use TryGetString and write a plain string, with no obscuring.
		/// </summary>
		public void Reset_item_key_1()
		{
			GDEDataManager.ResetToDefault(_key, item_key_1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString<object>(item_key_1Key, out _item_key_1);
		}
		public void Reset_item_key_2()
		{
			GDEDataManager.ResetToDefault(_key, item_key_2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString<object>(item_key_2Key, out _item_key_2);
		}
		public void Reset_item_key_3()
		{
			GDEDataManager.ResetToDefault(_key, item_key_3Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString<object>(item_key_3Key, out _item_key_3);
		}
		public void Reset_item_key_4()
		{
			GDEDataManager.ResetToDefault(_key, item_key_4Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString<object>(item_key_4Key, out _item_key_4);
		}
		public void Reset_item_key_5()
		{
			GDEDataManager.ResetToDefault(_key, item_key_5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString<object>(item_key_5Key, out _item_key_5);
		}

		/// <summary>
		/// Resets every field key, in an order different from the declarations; each call names a
		/// single key, so the order has no bearing on the result. Afterwards a single Get and a
		/// LoadFromDict reload all fields together, and LoadFromDict in turn runs
		/// LoadFromSavedData.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, item_rateKey);
			GDEDataManager.ResetToDefault(_key, less_countKey);
			GDEDataManager.ResetToDefault(_key, item_key_1Key);
			GDEDataManager.ResetToDefault(_key, count_1Key);
			GDEDataManager.ResetToDefault(_key, gold_rate_1Key);
			GDEDataManager.ResetToDefault(_key, gold_price_1Key);
			GDEDataManager.ResetToDefault(_key, silver_price_1Key);
			GDEDataManager.ResetToDefault(_key, item_key_2Key);
			GDEDataManager.ResetToDefault(_key, count_2Key);
			GDEDataManager.ResetToDefault(_key, gold_rate_2Key);
			GDEDataManager.ResetToDefault(_key, gold_price_2Key);
			GDEDataManager.ResetToDefault(_key, silver_price_2Key);
			GDEDataManager.ResetToDefault(_key, item_key_3Key);
			GDEDataManager.ResetToDefault(_key, count_3Key);
			GDEDataManager.ResetToDefault(_key, gold_rate_3Key);
			GDEDataManager.ResetToDefault(_key, gold_price_3Key);
			GDEDataManager.ResetToDefault(_key, silver_price_3Key);
			GDEDataManager.ResetToDefault(_key, item_key_4Key);
			GDEDataManager.ResetToDefault(_key, count_4Key);
			GDEDataManager.ResetToDefault(_key, gold_rate_4Key);
			GDEDataManager.ResetToDefault(_key, gold_price_4Key);
			GDEDataManager.ResetToDefault(_key, silver_price_4Key);
			GDEDataManager.ResetToDefault(_key, item_key_5Key);
			GDEDataManager.ResetToDefault(_key, count_5Key);
			GDEDataManager.ResetToDefault(_key, gold_rate_5Key);
			GDEDataManager.ResetToDefault(_key, gold_price_5Key);
			GDEDataManager.ResetToDefault(_key, silver_price_5Key);

			// If Get leaves dict null, LoadFromDict takes its null branch and reloads every field
			// from GDEDataManager alone.
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
   
	}
}
