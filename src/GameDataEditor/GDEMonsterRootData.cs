/*
 * Keeps one monster record's thirteen numeric stats, nine ints and four floats, in ObscuredInt and
 * ObscuredFloat fields so they are held encrypted in memory, and mirrors them into GDEDataManager
 * under the record's _key. Every setter writes through to the manager at once. LoadFromDict and
 * LoadFromSavedData pull values back in, reading the dictionary first and the store second. The
 * per-stat Reset methods and ResetAll restore the store's defaults and then read them back into
 * the fields. ShallowClone copies the stats to a record under a fresh key, which the constructor
 * registers before any setter runs.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	using GameDataEditor;
	using CodeStage.AntiCheat.ObscuredTypes;

	/// <summary>
	/// Every stat follows one pattern: a private obscured field, a public property whose setter
	/// saves to the store, a Reset_ method and a static key string. Adding a stat means touching
	/// all of these, plus SaveToDict, LoadFromDict, LoadFromSavedData, ShallowClone and ResetAll.
	/// </summary>
	public class GDEMonsterRootData : IGDEData
	{

		/// <summary>
		/// These fields hold whatever LoadFromDict, LoadFromSavedData or a setter last put in them;
		/// the public properties convert them to and from plain int.
		/// </summary>
		private ObscuredInt _level;
		private ObscuredInt _hp_1;
		private ObscuredInt _atk_1;
		private ObscuredInt _hp_2;
		private ObscuredInt _atk_2;
		private ObscuredInt _hp_9;
		private ObscuredInt _atk_9;
		private ObscuredInt _hp_8;
		private ObscuredInt _atk_8;
		/// <summary>
		/// The four rates use ObscuredFloat and are saved and read with SetFloat and GetFloat
		/// instead of the int calls.
		/// </summary>
		private ObscuredFloat _mingzhongRate;
		private ObscuredFloat _crticalRate;
		private ObscuredFloat _shanbiRate;
		private ObscuredFloat _deCrticalRate;

        // Constructor
        public GDEMonsterRootData(string key)
            : base( key )
        {

            // Runs on every construction, clones included, so each instance is registered under
            // its key before any setter writes under it.
            GDEDataManager.RegisterItem(this.SchemaName(), key);

        }

        public int level
		{
			get { return (int)_level; }
			set
			{
				// The write-through only happens on a change: setting level to 5 when it already
				// holds 5 makes no SetInt call. Every property below repeats this
				// compare-then-save pattern.
				if ( _level != (ObscuredInt)value )
				{	
					_level = (ObscuredInt)value;
					// Saves the plain int under this record's _key and levelKey, keeping the store
					// in step with the field.
					GDEDataManager.SetInt( _key, levelKey, (int)_level);
				}
			}
		}
		public int hp_1
		{
			get { return (int)_hp_1; }
			set
			{
				if ( _hp_1 != (ObscuredInt)value )
				{	
					_hp_1 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, hp_1Key, (int)_hp_1);
				}
			}
		}
		public int atk_1
		{
			get { return (int)_atk_1; }
			set
			{
				if ( _atk_1 != (ObscuredInt)value )
				{	
					_atk_1 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, atk_1Key, (int)_atk_1);
				}
			}
		}
		public int hp_2
		{
			get { return (int)_hp_2; }
			set
			{
				if ( _hp_2 != (ObscuredInt)value )
				{	
					_hp_2 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, hp_2Key, (int)_hp_2);
				}
			}
		}
		public int atk_2
		{
			get { return (int)_atk_2; }
			set
			{
				if ( _atk_2 != (ObscuredInt)value )
				{	
					_atk_2 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, atk_2Key, (int)_atk_2);
				}
			}
		}
		public int hp_9
		{
			get { return (int)_hp_9; }
			set
			{
				if ( _hp_9 != (ObscuredInt)value )
				{	
					_hp_9 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, hp_9Key, (int)_hp_9);
				}
			}
		}
		public int atk_9
		{
			get { return (int)_atk_9; }
			set
			{
				if ( _atk_9 != (ObscuredInt)value )
				{	
					_atk_9 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, atk_9Key, (int)_atk_9);
				}
			}
		}
		public int hp_8
		{
			get { return (int)_hp_8; }
			set
			{
				if ( _hp_8 != (ObscuredInt)value )
				{	
					_hp_8 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, hp_8Key, (int)_hp_8);
				}
			}
		}
		public int atk_8
		{
			get { return (int)_atk_8; }
			set
			{
				if ( _atk_8 != (ObscuredInt)value )
				{	
					_atk_8 = (ObscuredInt)value;
					GDEDataManager.SetInt( _key, atk_8Key, (int)_atk_8);
				}
			}
		}
		public float mingzhongRate
		{
			get { return (float)_mingzhongRate; }
			set
			{
				if ( _mingzhongRate != (ObscuredFloat)value )
				{	
					_mingzhongRate = (ObscuredFloat)value;
					GDEDataManager.SetFloat( _key, mingzhongRateKey, (float)_mingzhongRate);
				}
			}
		}
		public float crticalRate
		{
			get { return (float)_crticalRate; }
			set
			{
				if ( _crticalRate != (ObscuredFloat)value )
				{	
					_crticalRate = (ObscuredFloat)value;
					GDEDataManager.SetFloat( _key, crticalRateKey, (float)_crticalRate);
				}
			}
		}
		public float shanbiRate
		{
			get { return (float)_shanbiRate; }
			set
			{
				if ( _shanbiRate != (ObscuredFloat)value )
				{	
					_shanbiRate = (ObscuredFloat)value;
					GDEDataManager.SetFloat( _key, shanbiRateKey, (float)_shanbiRate);
				}
			}
		}
		public float deCrticalRate
		{
			get { return (float)_deCrticalRate; }
			set
			{
				if ( _deCrticalRate != (ObscuredFloat)value )
				{	
					_deCrticalRate = (ObscuredFloat)value;
					GDEDataManager.SetFloat( _key, deCrticalRateKey, (float)_deCrticalRate);
				}
			}
		}

         /// <summary>
         /// Builds a fresh dictionary tagged "MonsterRoot" under "_gdeSchema", then merges in one
         /// entry per stat, each built by ToGDEDict from the current property value and its key
         /// string.
         /// </summary>
         public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();

            dict.Add("_gdeSchema", "MonsterRoot");

            dict.Merge(true, level.ToGDEDict(levelKey));
            dict.Merge(true, hp_1.ToGDEDict(hp_1Key));
            dict.Merge(true, atk_1.ToGDEDict(atk_1Key));
            dict.Merge(true, hp_2.ToGDEDict(hp_2Key));
            dict.Merge(true, atk_2.ToGDEDict(atk_2Key));
            dict.Merge(true, hp_9.ToGDEDict(hp_9Key));
            dict.Merge(true, atk_9.ToGDEDict(atk_9Key));
            dict.Merge(true, hp_8.ToGDEDict(hp_8Key));
            dict.Merge(true, atk_8.ToGDEDict(atk_8Key));
            dict.Merge(true, mingzhongRate.ToGDEDict(mingzhongRateKey));
            dict.Merge(true, crticalRate.ToGDEDict(crticalRateKey));
            dict.Merge(true, shanbiRate.ToGDEDict(shanbiRateKey));
            dict.Merge(true, deCrticalRate.ToGDEDict(deCrticalRateKey));

            return dict;
        }
        /// <summary>
        /// The body is empty, so rebuildKeyList has no effect here.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // Sets _key first because LoadFromSavedData and the Reset methods all read and write
            // through it.
            _key = dataKey;

            // With no dictionary, the fields keep whatever they held, and only the store read
            // runs.
            if(dict ==  null)
            {
                // There is no data available in Resources or on disk
                LoadFromSavedData(dataKey);
            }
            else
            {
                // Order matters here. These out writes put the dictionary's values into the
                // fields, and LoadFromSavedData then passes those field values into each GetInt or
                // GetFloat call. The field ends as that call's result: with level 3 in the
                // dictionary, GetInt is called with 3, and _level becomes whatever GetInt returns.
                dict.TryGetIntCa(levelKey, out _level);
                dict.TryGetIntCa(hp_1Key, out _hp_1);
                dict.TryGetIntCa(atk_1Key, out _atk_1);
                dict.TryGetIntCa(hp_2Key, out _hp_2);
                dict.TryGetIntCa(atk_2Key, out _atk_2);
                dict.TryGetIntCa(hp_9Key, out _hp_9);
                dict.TryGetIntCa(atk_9Key, out _atk_9);
                dict.TryGetIntCa(hp_8Key, out _hp_8);
                dict.TryGetIntCa(atk_8Key, out _atk_8);
                dict.TryGetFloatCa(mingzhongRateKey, out _mingzhongRate);
                dict.TryGetFloatCa(crticalRateKey, out _crticalRate);
                dict.TryGetFloatCa(shanbiRateKey, out _shanbiRate);
                dict.TryGetFloatCa(deCrticalRateKey, out _deCrticalRate);

                // Now set the data from the good dictionary
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Reads every stat from the store for dataKey and casts each result back into an obscured
        /// field. Each call passes the field's current value as its last argument, so the result
        /// for a key can depend on what LoadFromDict or an earlier load left there.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _level = (ObscuredInt)GDEDataManager.GetInt(_key, levelKey, (int)_level);
            _hp_1 = (ObscuredInt)GDEDataManager.GetInt(_key, hp_1Key, (int)_hp_1);
            _atk_1 = (ObscuredInt)GDEDataManager.GetInt(_key, atk_1Key, (int)_atk_1);
            _hp_2 = (ObscuredInt)GDEDataManager.GetInt(_key, hp_2Key, (int)_hp_2);
            _atk_2 = (ObscuredInt)GDEDataManager.GetInt(_key, atk_2Key, (int)_atk_2);
            _hp_9 = (ObscuredInt)GDEDataManager.GetInt(_key, hp_9Key, (int)_hp_9);
            _atk_9 = (ObscuredInt)GDEDataManager.GetInt(_key, atk_9Key, (int)_atk_9);
            _hp_8 = (ObscuredInt)GDEDataManager.GetInt(_key, hp_8Key, (int)_hp_8);
            _atk_8 = (ObscuredInt)GDEDataManager.GetInt(_key, atk_8Key, (int)_atk_8);
            _mingzhongRate = (ObscuredFloat)GDEDataManager.GetFloat(_key, mingzhongRateKey, (float)_mingzhongRate);
            _crticalRate = (ObscuredFloat)GDEDataManager.GetFloat(_key, crticalRateKey, (float)_crticalRate);
            _shanbiRate = (ObscuredFloat)GDEDataManager.GetFloat(_key, shanbiRateKey, (float)_shanbiRate);
            _deCrticalRate = (ObscuredFloat)GDEDataManager.GetFloat(_key, deCrticalRateKey, (float)_deCrticalRate);

		}

        public GDEMonsterRootData ShallowClone()
        {
            // The clone gets a new GUID string as its key, so later setter calls on the clone and
            // on the source write under different store keys.
            string uniqueKey = System.Guid.NewGuid().ToString();
            GDEMonsterRootData clone = new GDEMonsterRootData(uniqueKey);
            
            // Copies go through the setters, so each one also writes to the store under the
            // clone's key. This only happens for values that differ from what the new instance's
            // fields already hold; a stat equal to that starting value is not written.
            clone.level = level;
            clone.hp_1 = hp_1;
            clone.atk_1 = atk_1;
            clone.hp_2 = hp_2;
            clone.atk_2 = atk_2;
            clone.hp_9 = hp_9;
            clone.atk_9 = atk_9;
            clone.hp_8 = hp_8;
            clone.atk_8 = atk_8;
            clone.mingzhongRate = mingzhongRate;
            clone.crticalRate = crticalRate;
            clone.shanbiRate = shanbiRate;
            clone.deCrticalRate = deCrticalRate;
            
            return clone;
        }

        /// <summary>
        /// Returns the ShallowClone result unchanged; every stat is a value field, so no further
        /// copying is done.
        /// </summary>
        public GDEMonsterRootData DeepClone()
        {
            GDEMonsterRootData clone = ShallowClone();

			return clone;
        }


		/// <summary>
		/// Resets the store's level entry before fetching the record's dictionary, so the value
		/// read back into _level is the reset one. No other field is re-read.
		/// </summary>
		public void Reset_level ()
		{
			GDEDataManager.ResetToDefault(_key,levelKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(levelKey, out _level);
		}

		public void Reset_hp_1 ()
		{
			GDEDataManager.ResetToDefault(_key,hp_1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(hp_1Key, out _hp_1);
		}

		public void Reset_atk_1 ()
		{
			GDEDataManager.ResetToDefault(_key,atk_1Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(atk_1Key, out _atk_1);
		}

		public void Reset_hp_2 ()
		{
			GDEDataManager.ResetToDefault(_key,hp_2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(hp_2Key, out _hp_2);
		}

		public void Reset_atk_2 ()
		{
			GDEDataManager.ResetToDefault(_key,atk_2Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(atk_2Key, out _atk_2);
		}

		public void Reset_hp_9 ()
		{
			GDEDataManager.ResetToDefault(_key,hp_9Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(hp_9Key, out _hp_9);
		}

		public void Reset_atk_9 ()
		{
			GDEDataManager.ResetToDefault(_key,atk_9Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(atk_9Key, out _atk_9);
		}

		public void Reset_hp_8 ()
		{
			GDEDataManager.ResetToDefault(_key,hp_8Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(hp_8Key, out _hp_8);
		}

		public void Reset_atk_8 ()
		{
			GDEDataManager.ResetToDefault(_key,atk_8Key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntCa(atk_8Key, out _atk_8);
		}

		/// <summary>
		/// Float resets read back with TryGetFloatCa into the ObscuredFloat field and otherwise
		/// match Reset_level.
		/// </summary>
		public void Reset_mingzhongRate ()
		{
			GDEDataManager.ResetToDefault(_key,mingzhongRateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(mingzhongRateKey, out _mingzhongRate);
		}

		public void Reset_crticalRate ()
		{
			GDEDataManager.ResetToDefault(_key,crticalRateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(crticalRateKey, out _crticalRate);
		}

		public void Reset_shanbiRate ()
		{
			GDEDataManager.ResetToDefault(_key,shanbiRateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(shanbiRateKey, out _shanbiRate);
		}

		public void Reset_deCrticalRate ()
		{
			GDEDataManager.ResetToDefault(_key,deCrticalRateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatCa(deCrticalRateKey, out _deCrticalRate);
		}

		/// <summary>
		/// Resets all thirteen keys in the store first, then fetches the dictionary once and
		/// reloads through LoadFromDict. Every field is refreshed in one pass instead of thirteen
		/// separate Get calls.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key,levelKey);
			GDEDataManager.ResetToDefault(_key,hp_1Key);
			GDEDataManager.ResetToDefault(_key,atk_1Key);
			GDEDataManager.ResetToDefault(_key,hp_2Key);
			GDEDataManager.ResetToDefault(_key,atk_2Key);
			GDEDataManager.ResetToDefault(_key,hp_9Key);
			GDEDataManager.ResetToDefault(_key,atk_9Key);
			GDEDataManager.ResetToDefault(_key,hp_8Key);
			GDEDataManager.ResetToDefault(_key,atk_8Key);
			GDEDataManager.ResetToDefault(_key,mingzhongRateKey);
			GDEDataManager.ResetToDefault(_key,crticalRateKey);
			GDEDataManager.ResetToDefault(_key,shanbiRateKey);
			GDEDataManager.ResetToDefault(_key,deCrticalRateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// If Get yields a null dictionary, LoadFromDict takes its null branch and reads the
			// fields from the store alone.
			LoadFromDict(_key, dict);
		}

		//Keys
		private static string levelKey ="level";
		/// <summary>
		/// These strings, with levelKey above, name each stat's entry in the store and in
		/// SaveToDict output. If one is changed, entries saved under the old string are no longer
		/// read for that stat.
		/// </summary>
		private static string hp_1Key ="hp_1";
		private static string atk_1Key ="atk_1";
		private static string hp_2Key ="hp_2";
		private static string atk_2Key ="atk_2";
		private static string hp_9Key ="hp_9";
		private static string atk_9Key ="atk_9";
		private static string hp_8Key ="hp_8";
		private static string atk_8Key ="atk_8";
		private static string mingzhongRateKey ="mingzhongRate";
		private static string crticalRateKey ="crticalRate";
		private static string shanbiRateKey ="shanbiRate";
		private static string deCrticalRateKey ="deCrticalRate";
	}
}
