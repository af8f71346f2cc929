/*
 * Holds one loot-box drop record: seven rarity rates and a reward pool string, all bound to a
 * record key in GDEDataManager. LoadFromDict reads a dictionary for starting values and then runs
 * LoadFromSavedData, which asks the manager for each field and passes the current value as the
 * fallback. Every property setter writes straight back to the manager, so the fields and the
 * stored data stay in step. The reset methods have the manager restore a default and then re-read
 * it. ShallowClone copies the values into a fresh record under a new random key.
 */
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
	public class GDEBoxDropRootData : IGDEData
	{
		/// <summary>
		/// Registers the key with the manager under this class's schema name. The fields stay at
		/// their type defaults until LoadFromDict or LoadFromSavedData runs.
		/// </summary>
		public GDEBoxDropRootData( string key ) : base(key)
        {
			GDEDataManager.RegisterItem(this.SchemaName<GDEBoxDropRootData>(),key);
        }
        /// <summary>
        /// The setter, SaveToDict, both loaders and the reset method all use this entry name. If it
        /// is changed in only one place, the field loads from one entry and saves to another.
        /// Rarities 2 to 7 below repeat this pattern, each with its own entry name.
        /// </summary>
        private static string rarity_1_rateKey = "rarity_1_rate";
        /// <summary>
        /// An ObscuredFloat keeps the rate in the toolkit's encoded form in memory. The public
        /// property converts to and from a plain float implicitly.
        /// </summary>
        private ObscuredFloat _rarity_1_rate;
		public float rarity_1_rate {
			get {
				return _rarity_1_rate;
			}
			set {
				// Only a real change reaches the manager. Setting 0.25 over 0.25 makes no call,
				// while setting 0.3 stores the encoded value and passes 0.3 to SetFloat under this
				// record's key and "rarity_1_rate".
				if (_rarity_1_rate != (ObscuredFloat)value) {
					_rarity_1_rate = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, rarity_1_rateKey , (float)_rarity_1_rate );
				}
			} 
		}
        private static string rarity_2_rateKey = "rarity_2_rate";
        private ObscuredFloat _rarity_2_rate;
		public float rarity_2_rate {
			get {
				return _rarity_2_rate;
			}
			set {
				if (_rarity_2_rate != (ObscuredFloat)value) {
					_rarity_2_rate = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, rarity_2_rateKey , (float)_rarity_2_rate );
				}
			} 
		}
        private static string rarity_3_rateKey = "rarity_3_rate";
        private ObscuredFloat _rarity_3_rate;
		public float rarity_3_rate {
			get {
				return _rarity_3_rate;
			}
			set {
				if (_rarity_3_rate != (ObscuredFloat)value) {
					_rarity_3_rate = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, rarity_3_rateKey , (float)_rarity_3_rate );
				}
			} 
		}
        private static string rarity_4_rateKey = "rarity_4_rate";
        private ObscuredFloat _rarity_4_rate;
		public float rarity_4_rate {
			get {
				return _rarity_4_rate;
			}
			set {
				if (_rarity_4_rate != (ObscuredFloat)value) {
					_rarity_4_rate = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, rarity_4_rateKey , (float)_rarity_4_rate );
				}
			} 
		}
        private static string rarity_5_rateKey = "rarity_5_rate";
        private ObscuredFloat _rarity_5_rate;
		public float rarity_5_rate {
			get {
				return _rarity_5_rate;
			}
			set {
				if (_rarity_5_rate != (ObscuredFloat)value) {
					_rarity_5_rate = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, rarity_5_rateKey , (float)_rarity_5_rate );
				}
			} 
		}
        private static string rarity_6_rateKey = "rarity_6_rate";
        private ObscuredFloat _rarity_6_rate;
		public float rarity_6_rate {
			get {
				return _rarity_6_rate;
			}
			set {
				if (_rarity_6_rate != (ObscuredFloat)value) {
					_rarity_6_rate = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, rarity_6_rateKey , (float)_rarity_6_rate );
				}
			} 
		}
        private static string rarity_7_rateKey = "rarity_7_rate";
        private ObscuredFloat _rarity_7_rate;
		public float rarity_7_rate {
			get {
				return _rarity_7_rate;
			}
			set {
				if (_rarity_7_rate != (ObscuredFloat)value) {
					_rarity_7_rate = (ObscuredFloat)value;
					GDEDataManager.SetFloat (_key, rarity_7_rateKey , (float)_rarity_7_rate );
				}
			} 
		}
        private static string reward_poolKey = "reward_pool";
        private string _reward_pool;
		public string reward_pool {
			get {
				return _reward_pool;
			}
			set {
				// Strings compare by value, so assigning an equal string, or null over null, skips
				// the SetString call.
				if (_reward_pool != value) {
					_reward_pool = value;
					 GDEDataManager.SetString(_key, reward_poolKey, _reward_pool );
				}
			} 
		}


		/// <summary>
		/// Builds an export dictionary: a "_gdeSchema" tag naming the schema, then the entries that
		/// ToGDEDict produces for each field under that field's own name.
		/// </summary>
		public override Dictionary<string,object> SaveToDict() {
			var retVal = new Dictionary<string,object>();
			retVal.Add("_gdeSchema","BoxDropRoot");
			retVal.Merge(true, rarity_1_rate.ToGDEDict(rarity_1_rateKey));
			retVal.Merge(true, rarity_2_rate.ToGDEDict(rarity_2_rateKey));
			retVal.Merge(true, rarity_3_rate.ToGDEDict(rarity_3_rateKey));
			retVal.Merge(true, rarity_4_rate.ToGDEDict(rarity_4_rateKey));
			retVal.Merge(true, rarity_5_rate.ToGDEDict(rarity_5_rateKey));
			retVal.Merge(true, rarity_6_rate.ToGDEDict(rarity_6_rateKey));
			retVal.Merge(true, rarity_7_rate.ToGDEDict(rarity_7_rateKey));
			retVal.Merge(true, reward_pool.ToGDEDict(reward_poolKey));
			return retVal;
		}


		/// <summary>
		/// Empty, because every field here is a number or a string and none points at another
		/// record.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// Set first, because LoadFromSavedData and every setter reach the manager through
			// _key.
			_key = dataKey;
			// With no dictionary, the fields keep their current values and only the saved-data
			// pass runs.
			if (dict == null) {
				LoadFromSavedData(dataKey);
				return;
			}
			
            dict.TryGetFloatCa(rarity_1_rateKey, out this._rarity_1_rate );
            dict.TryGetFloatCa(rarity_2_rateKey, out this._rarity_2_rate );
            dict.TryGetFloatCa(rarity_3_rateKey, out this._rarity_3_rate );
            dict.TryGetFloatCa(rarity_4_rateKey, out this._rarity_4_rate );
            dict.TryGetFloatCa(rarity_5_rateKey, out this._rarity_5_rate );
            dict.TryGetFloatCa(rarity_6_rateKey, out this._rarity_6_rate );
            dict.TryGetFloatCa(rarity_7_rateKey, out this._rarity_7_rate );
            dict.TryGetString(reward_poolKey, out this._reward_pool );
			// This runs after the dictionary reads, so the dictionary values, not the old field
			// values, become the fallbacks the manager is given.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
            // Each call passes the current field as the third argument, which is the value kept
            // when the manager has nothing stored for that entry.
            this._rarity_1_rate = GDEDataManager.GetFloat(_key,rarity_1_rateKey,this._rarity_1_rate );
            this._rarity_2_rate = GDEDataManager.GetFloat(_key,rarity_2_rateKey,this._rarity_2_rate );
            this._rarity_3_rate = GDEDataManager.GetFloat(_key,rarity_3_rateKey,this._rarity_3_rate );
            this._rarity_4_rate = GDEDataManager.GetFloat(_key,rarity_4_rateKey,this._rarity_4_rate );
            this._rarity_5_rate = GDEDataManager.GetFloat(_key,rarity_5_rateKey,this._rarity_5_rate );
            this._rarity_6_rate = GDEDataManager.GetFloat(_key,rarity_6_rateKey,this._rarity_6_rate );
            this._rarity_7_rate = GDEDataManager.GetFloat(_key,rarity_7_rateKey,this._rarity_7_rate );
            this._reward_pool = GDEDataManager.GetString(_key,reward_poolKey,this._reward_pool );
		}

		/// <summary>
		/// Copies through the public setters, so each value that differs from the clone's fresh
		/// field is also written to the manager under the new key.
		/// </summary>
		public GDEBoxDropRootData ShallowClone()
		{
			// A new random key keeps the clone's stored entries apart from this record's. The
			// constructor registers that key.
			string newKey = Guid.NewGuid().ToString();
			var clone = new GDEBoxDropRootData(newKey);
		    clone.rarity_1_rate = this.rarity_1_rate;
		    clone.rarity_2_rate = this.rarity_2_rate;
		    clone.rarity_3_rate = this.rarity_3_rate;
		    clone.rarity_4_rate = this.rarity_4_rate;
		    clone.rarity_5_rate = this.rarity_5_rate;
		    clone.rarity_6_rate = this.rarity_6_rate;
		    clone.rarity_7_rate = this.rarity_7_rate;
		    clone.reward_pool = this.reward_pool;
			return clone;
		}

		/// <summary>
		/// Returns the shallow copy unchanged, because the fields are value types and immutable
		/// strings with nothing deeper to copy.
		/// </summary>
		public GDEBoxDropRootData DeepClone()
		{
			var clone = this.ShallowClone();
			return clone;
		}
		
        /// <summary>
        /// Resets this one entry only. The manager restores its default, then the record's
        /// dictionary is fetched and the field is re-read from it. The out read fills the backing
        /// field directly, bypassing the setter, so no SetFloat call follows.
        /// </summary>
        public void Reset_rarity_1_rate()
        {
			GDEDataManager.ResetToDefault(_key,rarity_1_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rarity_1_rateKey, out _rarity_1_rate );
        }

        public void Reset_rarity_2_rate()
        {
			GDEDataManager.ResetToDefault(_key,rarity_2_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rarity_2_rateKey, out _rarity_2_rate );
        }

        public void Reset_rarity_3_rate()
        {
			GDEDataManager.ResetToDefault(_key,rarity_3_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rarity_3_rateKey, out _rarity_3_rate );
        }

        public void Reset_rarity_4_rate()
        {
			GDEDataManager.ResetToDefault(_key,rarity_4_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rarity_4_rateKey, out _rarity_4_rate );
        }

        public void Reset_rarity_5_rate()
        {
			GDEDataManager.ResetToDefault(_key,rarity_5_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rarity_5_rateKey, out _rarity_5_rate );
        }

        public void Reset_rarity_6_rate()
        {
			GDEDataManager.ResetToDefault(_key,rarity_6_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rarity_6_rateKey, out _rarity_6_rate );
        }

        public void Reset_rarity_7_rate()
        {
			GDEDataManager.ResetToDefault(_key,rarity_7_rateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(rarity_7_rateKey, out _rarity_7_rate );
        }

        /// <summary>
        /// Same reset pattern for the string field; no other field is touched.
        /// </summary>
        public void Reset_reward_pool()
        {
			GDEDataManager.ResetToDefault(_key,reward_poolKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(reward_poolKey, out _reward_pool );
        }

		/// <summary>
		/// Restores every entry before reloading, so the reload sees all the defaults at once.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key,rarity_1_rateKey);
			GDEDataManager.ResetToDefault(_key,rarity_2_rateKey);
			GDEDataManager.ResetToDefault(_key,rarity_3_rateKey);
			GDEDataManager.ResetToDefault(_key,rarity_4_rateKey);
			GDEDataManager.ResetToDefault(_key,rarity_5_rateKey);
			GDEDataManager.ResetToDefault(_key,rarity_6_rateKey);
			GDEDataManager.ResetToDefault(_key,rarity_7_rateKey);
			GDEDataManager.ResetToDefault(_key,reward_poolKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// LoadFromDict re-reads each field and then runs the saved-data pass. If the manager
			// returns a null dictionary, it runs only that pass.
			LoadFromDict(_key,dict);
		}

	}
}
