/*
 * Holds one DropRoot game-data record as nine float rates and thirteen string fields, each paired
 * with a static key name used for every exchange with GDEDataManager. An instance is bound to a
 * data key. The constructor registers it, LoadFromDict or LoadFromSavedData fills the backing
 * fields, and each property setter writes a changed value straight back through GDEDataManager
 * under that key. SaveToDict turns the cached values into a schema-tagged dictionary. ShallowClone
 * copies them into a newly registered instance under a GUID key. The Reset methods ask
 * GDEDataManager to restore defaults and then reread the affected fields. Properties return the
 * cached backing fields, so they reflect stored data only after a load method has run.
 */
using System;
using System.Collections.Generic;
using CodeStage;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Overrides the save, load and custom-item hooks of IGDEData; the _key used throughout is not
    /// declared here and comes from that base type.
    /// </summary>
    public class GDEDropRootData : IGDEData
    {
		/// <summary>
		/// Each static key string names its field both in GDEDataManager and in the dictionaries
		/// used by SaveToDict and LoadFromDict. Changing one changes which stored entry the field
		/// reads and writes.
		/// </summary>
		private static string rate1Key = "rate1";
		/// <summary>
		/// The rates are kept as ObscuredFloat and converted to and from plain float by cast on
		/// every property access, so callers only ever see float.
		/// </summary>
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate1;
		private static string rate2Key = "rate2";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate2;
		private static string rate3Key = "rate3";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate3;
		private static string rate4Key = "rate4";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate4;
		private static string rate5Key = "rate5";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate5;
		private static string rate6Key = "rate6";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate6;
		private static string rate7Key = "rate7";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate7;
		private static string rate8Key = "rate8";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate8;
		private static string rate99Key = "rate99";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _rate99;
		private static string drop_timesKey = "drop_times";
		/// <summary>
		/// String fields stay null until a load assigns them. To the setters' inequality check,
		/// null and an empty string are different values.
		/// </summary>
		private string _drop_times;
		private static string rate2_inKey = "rate2_in";
		private string _rate2_in;
		private static string rate3_inKey = "rate3_in";
		private string _rate3_in;
		private static string rate4_inKey = "rate4_in";
		private string _rate4_in;
		private static string rate6_inKey = "rate6_in";
		private string _rate6_in;
		private static string rate7_inKey = "rate7_in";
		private string _rate7_in;
		private static string rate8_inKey = "rate8_in";
		private string _rate8_in;
		private static string rate99_inKey = "rate99_in";
		private string _rate99_in;
		private static string speical_drop1Key = "speical_drop1";
		private string _speical_drop1;
		private static string speical_drop2Key = "speical_drop2";
		private string _speical_drop2;
		private static string speical_drop3Key = "speical_drop3";
		private string _speical_drop3;
		private static string speical_drop4Key = "speical_drop4";
		private string _speical_drop4;
		private static string speical_drop5Key = "speical_drop5";
		private string _speical_drop5;

		public GDEDropRootData(string key) : 
				base(key)
		{
			// This runs before any field is loaded, so in ShallowClone the new key is already
			// registered when the object initializer's setters write under it.
			GDEDataManager.RegisterItem(this.SchemaName<GDEDropRootData>(), key);
		}
	#region Members
		/// <summary>
		/// A setter writes through to GDEDataManager only when the new value differs from the
		/// cached one, so assigning an equal value makes no store call. Because NaN never equals
		/// itself, assigning NaN always counts as a change and always writes. The cached field is
		/// updated first, and the value sent is read back from it.
		/// </summary>
		public float rate1 {
			get { return (float)_rate1; }
			set {
				if ((float)_rate1 != value) {
					_rate1 = value;
					GDEDataManager.SetFloat(_key, rate1Key, (float)_rate1);
				}
			}
		}
		public float rate2 {
			get { return (float)_rate2; }
			set {
				if ((float)_rate2 != value) {
					_rate2 = value;
					GDEDataManager.SetFloat(_key, rate2Key, (float)_rate2);
				}
			}
		}
		public float rate3 {
			get { return (float)_rate3; }
			set {
				if ((float)_rate3 != value) {
					_rate3 = value;
					GDEDataManager.SetFloat(_key, rate3Key, (float)_rate3);
				}
			}
		}
		public float rate4 {
			get { return (float)_rate4; }
			set {
				if ((float)_rate4 != value) {
					_rate4 = value;
					GDEDataManager.SetFloat(_key, rate4Key, (float)_rate4);
				}
			}
		}
		public float rate5 {
			get { return (float)_rate5; }
			set {
				if ((float)_rate5 != value) {
					_rate5 = value;
					GDEDataManager.SetFloat(_key, rate5Key, (float)_rate5);
				}
			}
		}
		public float rate6 {
			get { return (float)_rate6; }
			set {
				if ((float)_rate6 != value) {
					_rate6 = value;
					GDEDataManager.SetFloat(_key, rate6Key, (float)_rate6);
				}
			}
		}
		public float rate7 {
			get { return (float)_rate7; }
			set {
				if ((float)_rate7 != value) {
					_rate7 = value;
					GDEDataManager.SetFloat(_key, rate7Key, (float)_rate7);
				}
			}
		}
		public float rate8 {
			get { return (float)_rate8; }
			set {
				if ((float)_rate8 != value) {
					_rate8 = value;
					GDEDataManager.SetFloat(_key, rate8Key, (float)_rate8);
				}
			}
		}
		public float rate99 {
			get { return (float)_rate99; }
			set {
				if ((float)_rate99 != value) {
					_rate99 = value;
					GDEDataManager.SetFloat(_key, rate99Key, (float)_rate99);
				}
			}
		}
		/// <summary>
		/// String setters apply the same change check using C# string equality by value. For
		/// example, assigning null over a null field does nothing, while assigning an empty string
		/// over null stores the empty string.
		/// </summary>
		public string drop_times {
			get { return _drop_times; }
			set {
				if (_drop_times != value) {
					_drop_times = value;
					GDEDataManager.SetString(_key, drop_timesKey, _drop_times);
				}
			}
		}
		public string rate2_in {
			get { return _rate2_in; }
			set {
				if (_rate2_in != value) {
					_rate2_in = value;
					GDEDataManager.SetString(_key, rate2_inKey, _rate2_in);
				}
			}
		}
		public string rate3_in {
			get { return _rate3_in; }
			set {
				if (_rate3_in != value) {
					_rate3_in = value;
					GDEDataManager.SetString(_key, rate3_inKey, _rate3_in);
				}
			}
		}
		public string rate4_in {
			get { return _rate4_in; }
			set {
				if (_rate4_in != value) {
					_rate4_in = value;
					GDEDataManager.SetString(_key, rate4_inKey, _rate4_in);
				}
			}
		}
		public string rate6_in {
			get { return _rate6_in; }
			set {
				if (_rate6_in != value) {
					_rate6_in = value;
					GDEDataManager.SetString(_key, rate6_inKey, _rate6_in);
				}
			}
		}
		public string rate7_in {
			get { return _rate7_in; }
			set {
				if (_rate7_in != value) {
					_rate7_in = value;
					GDEDataManager.SetString(_key, rate7_inKey, _rate7_in);
				}
			}
		}
		public string rate8_in {
			get { return _rate8_in; }
			set {
				if (_rate8_in != value) {
					_rate8_in = value;
					GDEDataManager.SetString(_key, rate8_inKey, _rate8_in);
				}
			}
		}
		public string rate99_in {
			get { return _rate99_in; }
			set {
				if (_rate99_in != value) {
					_rate99_in = value;
					GDEDataManager.SetString(_key, rate99_inKey, _rate99_in);
				}
			}
		}
		public string speical_drop1 {
			get { return _speical_drop1; }
			set {
				if (_speical_drop1 != value) {
					_speical_drop1 = value;
					GDEDataManager.SetString(_key, speical_drop1Key, _speical_drop1);
				}
			}
		}
		public string speical_drop2 {
			get { return _speical_drop2; }
			set {
				if (_speical_drop2 != value) {
					_speical_drop2 = value;
					GDEDataManager.SetString(_key, speical_drop2Key, _speical_drop2);
				}
			}
		}
		public string speical_drop3 {
			get { return _speical_drop3; }
			set {
				if (_speical_drop3 != value) {
					_speical_drop3 = value;
					GDEDataManager.SetString(_key, speical_drop3Key, _speical_drop3);
				}
			}
		}
		public string speical_drop4 {
			get { return _speical_drop4; }
			set {
				if (_speical_drop4 != value) {
					_speical_drop4 = value;
					GDEDataManager.SetString(_key, speical_drop4Key, _speical_drop4);
				}
			}
		}
		public string speical_drop5 {
			get { return _speical_drop5; }
			set {
				if (_speical_drop5 != value) {
					_speical_drop5 = value;
					GDEDataManager.SetString(_key, speical_drop5Key, _speical_drop5);
				}
			}
		}
	#endregion
	#region Custom Properties
	#endregion
		/// <summary>
		/// Reads through the public properties, so it serializes the cached values rather than
		/// rereading GDEDataManager.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// The schema tag goes in first. Each field then contributes the entry that ToGDEDict
			// builds under that field's key name.
			dict.Add("_gdeSchema", "DropRoot");
			dict.Merge(true, rate1.ToGDEDict(rate1Key));
			dict.Merge(true, rate2.ToGDEDict(rate2Key));
			dict.Merge(true, rate3.ToGDEDict(rate3Key));
			dict.Merge(true, rate4.ToGDEDict(rate4Key));
			dict.Merge(true, rate5.ToGDEDict(rate5Key));
			dict.Merge(true, rate6.ToGDEDict(rate6Key));
			dict.Merge(true, rate7.ToGDEDict(rate7Key));
			dict.Merge(true, rate8.ToGDEDict(rate8Key));
			dict.Merge(true, rate99.ToGDEDict(rate99Key));
			dict.Merge(true, drop_times.ToGDEDict(drop_timesKey));
			dict.Merge(true, rate2_in.ToGDEDict(rate2_inKey));
			dict.Merge(true, rate3_in.ToGDEDict(rate3_inKey));
			dict.Merge(true, rate4_in.ToGDEDict(rate4_inKey));
			dict.Merge(true, rate6_in.ToGDEDict(rate6_inKey));
			dict.Merge(true, rate7_in.ToGDEDict(rate7_inKey));
			dict.Merge(true, rate8_in.ToGDEDict(rate8_inKey));
			dict.Merge(true, rate99_in.ToGDEDict(rate99_inKey));
			dict.Merge(true, speical_drop1.ToGDEDict(speical_drop1Key));
			dict.Merge(true, speical_drop2.ToGDEDict(speical_drop2Key));
			dict.Merge(true, speical_drop3.ToGDEDict(speical_drop3Key));
			dict.Merge(true, speical_drop4.ToGDEDict(speical_drop4Key));
			dict.Merge(true, speical_drop5.ToGDEDict(speical_drop5Key));
			return dict;
		}

		/// <summary>
		/// This record has no custom-typed fields, so there is nothing to rebuild and
		/// rebuildKeyList goes unused.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// _key is set before the null check, so both paths bind the instance to dataKey.
			_key = dataKey;
			if (dict == null ) {
				// Without a dictionary, values come only from GDEDataManager, with the current
				// fields passed as fallbacks.
				LoadFromSavedData(dataKey);
				return;
			}
			// Dictionary values go straight into the backing fields and bypass the setters, so
			// loading sends nothing back to the store.
			dict.TryGetFloatCa(rate1Key, out _rate1);
			dict.TryGetFloatCa(rate2Key, out _rate2);
			dict.TryGetFloatCa(rate3Key, out _rate3);
			dict.TryGetFloatCa(rate4Key, out _rate4);
			dict.TryGetFloatCa(rate5Key, out _rate5);
			dict.TryGetFloatCa(rate6Key, out _rate6);
			dict.TryGetFloatCa(rate7Key, out _rate7);
			dict.TryGetFloatCa(rate8Key, out _rate8);
			dict.TryGetFloatCa(rate99Key, out _rate99);
			dict.TryGetString(drop_timesKey, out _drop_times);
			dict.TryGetString(rate2_inKey, out _rate2_in);
			dict.TryGetString(rate3_inKey, out _rate3_in);
			dict.TryGetString(rate4_inKey, out _rate4_in);
			dict.TryGetString(rate6_inKey, out _rate6_in);
			dict.TryGetString(rate7_inKey, out _rate7_in);
			dict.TryGetString(rate8_inKey, out _rate8_in);
			dict.TryGetString(rate99_inKey, out _rate99_in);
			dict.TryGetString(speical_drop1Key, out _speical_drop1);
			dict.TryGetString(speical_drop2Key, out _speical_drop2);
			dict.TryGetString(speical_drop3Key, out _speical_drop3);
			dict.TryGetString(speical_drop4Key, out _speical_drop4);
			dict.TryGetString(speical_drop5Key, out _speical_drop5);
			// This runs after the dictionary reads so that each value taken from dict becomes the
			// fallback argument to GetFloat or GetString, and whatever GDEDataManager returns for
			// that key replaces it.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// Each call passes the current field as the third argument, so the value left by a
			// dictionary load or by earlier state is what GDEDataManager receives as the default
			// for that key.
			_rate1 = GDEDataManager.GetFloat(_key, rate1Key, _rate1);
			_rate2 = GDEDataManager.GetFloat(_key, rate2Key, _rate2);
			_rate3 = GDEDataManager.GetFloat(_key, rate3Key, _rate3);
			_rate4 = GDEDataManager.GetFloat(_key, rate4Key, _rate4);
			_rate5 = GDEDataManager.GetFloat(_key, rate5Key, _rate5);
			_rate6 = GDEDataManager.GetFloat(_key, rate6Key, _rate6);
			_rate7 = GDEDataManager.GetFloat(_key, rate7Key, _rate7);
			_rate8 = GDEDataManager.GetFloat(_key, rate8Key, _rate8);
			_rate99 = GDEDataManager.GetFloat(_key, rate99Key, _rate99);
			_drop_times = GDEDataManager.GetString(_key, drop_timesKey, _drop_times);
			_rate2_in = GDEDataManager.GetString(_key, rate2_inKey, _rate2_in);
			_rate3_in = GDEDataManager.GetString(_key, rate3_inKey, _rate3_in);
			_rate4_in = GDEDataManager.GetString(_key, rate4_inKey, _rate4_in);
			_rate6_in = GDEDataManager.GetString(_key, rate6_inKey, _rate6_in);
			_rate7_in = GDEDataManager.GetString(_key, rate7_inKey, _rate7_in);
			_rate8_in = GDEDataManager.GetString(_key, rate8_inKey, _rate8_in);
			_rate99_in = GDEDataManager.GetString(_key, rate99_inKey, _rate99_in);
			_speical_drop1 = GDEDataManager.GetString(_key, speical_drop1Key, _speical_drop1);
			_speical_drop2 = GDEDataManager.GetString(_key, speical_drop2Key, _speical_drop2);
			_speical_drop3 = GDEDataManager.GetString(_key, speical_drop3Key, _speical_drop3);
			_speical_drop4 = GDEDataManager.GetString(_key, speical_drop4Key, _speical_drop4);
			_speical_drop5 = GDEDataManager.GetString(_key, speical_drop5Key, _speical_drop5);
		}

		public GDEDropRootData ShallowClone()
		{
			// The GUID gives the clone its own key, so later writes through the clone's setters go
			// to a different entry from this instance's.
			string key = Guid.NewGuid().ToString();

			// The initializer assigns through the setters, not the fields. Each copied value that
			// differs from the clone's unloaded field is therefore written to GDEDataManager under
			// the new key. For strings, a null source leaves the clone's null field alone and
			// writes nothing, while any non-null source is stored.
			GDEDropRootData new_DropRootData = new GDEDropRootData(key) {
				rate1 = rate1,
				rate2 = rate2,
				rate3 = rate3,
				rate4 = rate4,
				rate5 = rate5,
				rate6 = rate6,
				rate7 = rate7,
				rate8 = rate8,
				rate99 = rate99,
				drop_times = drop_times,
				rate2_in = rate2_in,
				rate3_in = rate3_in,
				rate4_in = rate4_in,
				rate6_in = rate6_in,
				rate7_in = rate7_in,
				rate8_in = rate8_in,
				rate99_in = rate99_in,
				speical_drop1 = speical_drop1,
				speical_drop2 = speical_drop2,
				speical_drop3 = speical_drop3,
				speical_drop4 = speical_drop4,
				speical_drop5 = speical_drop5,
			};
			return new_DropRootData;
		}

		public GDEDropRootData DeepClone()
		{
			// Every field is a float or an immutable string, so the shallow copy shares nothing
			// mutable and also serves as the deep copy.
			return ShallowClone();
		}

		public void Reset_rate1()
		{
			// Restores the default for this one key, fetches the whole record for _key, and
			// rereads only rate1 into its backing field. The other cached fields keep their
			// values.
			GDEDataManager.ResetToDefault(_key, rate1Key);
			Dictionary<string, object> dict;
			// This Get must follow ResetToDefault; fetching first would read back the value from
			// before the reset.
			GDEDataManager.Get(_key, out dict);
			// The field is assigned directly, not through the property, so no SetFloat call
			// follows the reset.
			dict.TryGetFloatCa(rate1Key, out _rate1);
		}
		public void Reset_rate2()
		{
			GDEDataManager.ResetToDefault(_key, rate2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate2Key, out _rate2);
		}
		public void Reset_rate3()
		{
			GDEDataManager.ResetToDefault(_key, rate3Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate3Key, out _rate3);
		}
		public void Reset_rate4()
		{
			GDEDataManager.ResetToDefault(_key, rate4Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate4Key, out _rate4);
		}
		public void Reset_rate5()
		{
			GDEDataManager.ResetToDefault(_key, rate5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate5Key, out _rate5);
		}
		public void Reset_rate6()
		{
			GDEDataManager.ResetToDefault(_key, rate6Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate6Key, out _rate6);
		}
		public void Reset_rate7()
		{
			GDEDataManager.ResetToDefault(_key, rate7Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate7Key, out _rate7);
		}
		public void Reset_rate8()
		{
			GDEDataManager.ResetToDefault(_key, rate8Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate8Key, out _rate8);
		}
		public void Reset_rate99()
		{
			GDEDataManager.ResetToDefault(_key, rate99Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rate99Key, out _rate99);
		}
		public void Reset_drop_times()
		{
			GDEDataManager.ResetToDefault(_key, drop_timesKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// String resets follow the same reset, fetch and reread order, and likewise assign the
			// field directly so no SetString call is made.
			dict.TryGetString(drop_timesKey, out _drop_times);
		}
		public void Reset_rate2_in()
		{
			GDEDataManager.ResetToDefault(_key, rate2_inKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rate2_inKey, out _rate2_in);
		}
		public void Reset_rate3_in()
		{
			GDEDataManager.ResetToDefault(_key, rate3_inKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rate3_inKey, out _rate3_in);
		}
		public void Reset_rate4_in()
		{
			GDEDataManager.ResetToDefault(_key, rate4_inKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rate4_inKey, out _rate4_in);
		}
		public void Reset_rate6_in()
		{
			GDEDataManager.ResetToDefault(_key, rate6_inKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rate6_inKey, out _rate6_in);
		}
		public void Reset_rate7_in()
		{
			GDEDataManager.ResetToDefault(_key, rate7_inKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rate7_inKey, out _rate7_in);
		}
		public void Reset_rate8_in()
		{
			GDEDataManager.ResetToDefault(_key, rate8_inKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rate8_inKey, out _rate8_in);
		}
		public void Reset_rate99_in()
		{
			GDEDataManager.ResetToDefault(_key, rate99_inKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rate99_inKey, out _rate99_in);
		}
		public void Reset_speical_drop1()
		{
			GDEDataManager.ResetToDefault(_key, speical_drop1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(speical_drop1Key, out _speical_drop1);
		}
		public void Reset_speical_drop2()
		{
			GDEDataManager.ResetToDefault(_key, speical_drop2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(speical_drop2Key, out _speical_drop2);
		}
		public void Reset_speical_drop3()
		{
			GDEDataManager.ResetToDefault(_key, speical_drop3Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(speical_drop3Key, out _speical_drop3);
		}
		public void Reset_speical_drop4()
		{
			GDEDataManager.ResetToDefault(_key, speical_drop4Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(speical_drop4Key, out _speical_drop4);
		}
		public void Reset_speical_drop5()
		{
			GDEDataManager.ResetToDefault(_key, speical_drop5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// The reread is limited to speical_drop5, so any other field changed in the store
			// since the last load keeps its older cached value.
			dict.TryGetString(speical_drop5Key, out _speical_drop5);
		}
		public void ResetAll()
		{
			// All 22 key names are reset before a single fetch, and LoadFromDict then refreshes
			// every field in one pass instead of one Get per field as the single-field resets do.
			GDEDataManager.ResetToDefault(_key, drop_timesKey);
			GDEDataManager.ResetToDefault(_key, rate1Key);
			GDEDataManager.ResetToDefault(_key, rate2Key);
			GDEDataManager.ResetToDefault(_key, rate3Key);
			GDEDataManager.ResetToDefault(_key, rate4Key);
			GDEDataManager.ResetToDefault(_key, rate5Key);
			GDEDataManager.ResetToDefault(_key, rate6Key);
			GDEDataManager.ResetToDefault(_key, rate7Key);
			GDEDataManager.ResetToDefault(_key, rate8Key);
			GDEDataManager.ResetToDefault(_key, rate99Key);
			GDEDataManager.ResetToDefault(_key, rate2_inKey);
			GDEDataManager.ResetToDefault(_key, rate3_inKey);
			GDEDataManager.ResetToDefault(_key, rate4_inKey);
			GDEDataManager.ResetToDefault(_key, rate6_inKey);
			GDEDataManager.ResetToDefault(_key, rate7_inKey);
			GDEDataManager.ResetToDefault(_key, rate8_inKey);
			GDEDataManager.ResetToDefault(_key, rate99_inKey);
			GDEDataManager.ResetToDefault(_key, speical_drop1Key);
			GDEDataManager.ResetToDefault(_key, speical_drop2Key);
			GDEDataManager.ResetToDefault(_key, speical_drop3Key);
			GDEDataManager.ResetToDefault(_key, speical_drop4Key);
			GDEDataManager.ResetToDefault(_key, speical_drop5Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// If Get yields a null dictionary, LoadFromDict falls back to LoadFromSavedData alone.
			// Otherwise it reads the fetched record and then overlays whatever GDEDataManager
			// holds for each key.
			LoadFromDict(_key, dict);

		}
    }
}
