/*
 * Stores one base-level record as tamper-resistant fields and keeps them in step with
 * GDEDataManager, which holds the defaults and any saved overrides under this item's key. The
 * usual order is construct, then LoadFromDict, then read or write the properties. Each setter
 * writes only a changed value through to the manager. SaveToDict turns the record back into a
 * schema-tagged dictionary. The Reset methods restore defaults in the manager and then reread
 * them, so that the in-memory fields and the stored data agree again.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
    /// <summary>
    /// Each instance is identified by the inherited _key, and every getter, setter and reset uses
    /// that key to address this item's data in GDEDataManager.
    /// </summary>
    public class GDEBaseCityRootData : IGDEData
    {
        /// <summary>
        /// These names are the field names in the stored data, and the setters, SaveToDict,
        /// LoadFromDict, LoadFromSavedData and the resets all use them. Renaming one here without
        /// renaming the stored field would silently load the zero or null the field already holds.
        /// </summary>
        private static string levelKey = "level";
        private static string survivor_countKey = "survivor_count";
        private static string monster_wave_countKey = "monster_wave_count";
        private static string need_foodKey = "need_food";
        private static string need_waterKey = "need_water";
        private static string need_hpKey = "need_hp";
        private static string need_m1Key = "need_m1";
        private static string need_m2Key = "need_m2";
        private static string need_m3Key = "need_m3";
        private static string need_bullet1Key = "need_bullet1";
        private static string need_bullet2Key = "need_bullet2";
        private static string cd_timeKey = "cd_time";
        private static string m1_keyKey = "m1_key";
        private static string m2_keyKey = "m2_key";
        private static string m3_keyKey = "m3_key";
        private static string bulle_key1Key = "bulle_key1";
        private static string bulle_key2Key = "bulle_key2";

        /// <summary>
        /// The counts are held as ObscuredInt from the Anti-Cheat Toolkit, so the plain number is
        /// not kept in memory. Every read casts to int and every write converts back, which keeps
        /// the encoding out of callers' view.
        /// </summary>
        private ObscuredInt _level;
        private ObscuredInt _survivor_count;
        private ObscuredInt _monster_wave_count;
        private ObscuredInt _need_food;
        private ObscuredInt _need_water;
        private ObscuredInt _need_hp;
        private ObscuredInt _need_m1;
        private ObscuredInt _need_m2;
        private ObscuredInt _need_m3;
        private ObscuredInt _need_bullet1;
        private ObscuredInt _need_bullet2;
        /// <summary>
        /// The string fields are kept as plain strings with no obscuring, unlike the numeric fields
        /// above.
        /// </summary>
        private string _cd_time;
        private string _m1_key;
        private string _m2_key;
        private string _m3_key;
        private string _bulle_key1;
        private string _bulle_key2;

        /// <summary>
        /// Registers this key under the schema name so the manager tracks the item. The constructor
        /// does not load any values, so the fields hold zero or null until LoadFromDict or
        /// LoadFromSavedData runs.
        /// </summary>
        public GDEBaseCityRootData( string key ) : base( key )
        {
            GDEDataManager.RegisterItem( this.SchemaName(), key );
        }

        public int level
        {
            get { return (int)this._level; }
            set
            {
                // The value is compared first, so assigning the value the field already holds
                // makes no SetInt call. For example, setting level to 3 when it is already 3
                // stores nothing.
                if ((int)this._level != value)
                {
                    this._level = value;
                    // Writes the decoded int rather than the ObscuredInt, so the stored data never
                    // holds the obscured form. The same pattern repeats in every int setter below.
                    GDEDataManager.SetInt( _key, levelKey, (int)this._level );
                }
            }
        }

        public int survivor_count
        {
            get { return (int)this._survivor_count; }
            set
            {
                if ((int)this._survivor_count != value)
                {
                    this._survivor_count = value;
                    GDEDataManager.SetInt( _key, survivor_countKey, (int)this._survivor_count );
                }
            }
        }

        public int monster_wave_count
        {
            get { return (int)this._monster_wave_count; }
            set
            {
                if ((int)this._monster_wave_count != value)
                {
                    this._monster_wave_count = value;
                    GDEDataManager.SetInt( _key, monster_wave_countKey, (int)this._monster_wave_count );
                }
            }
        }

        public int need_food
        {
            get { return (int)this._need_food; }
            set
            {
                if ((int)this._need_food != value)
                {
                    this._need_food = value;
                    GDEDataManager.SetInt( _key, need_foodKey, (int)this._need_food );
                }
            }
        }

        public int need_water
        {
            get { return (int)this._need_water; }
            set
            {
                if ((int)this._need_water != value)
                {
                    this._need_water = value;
                    GDEDataManager.SetInt( _key, need_waterKey, (int)this._need_water );
                }
            }
        }

        public int need_hp
        {
            get { return (int)this._need_hp; }
            set
            {
                if ((int)this._need_hp != value)
                {
                    this._need_hp = value;
                    GDEDataManager.SetInt( _key, need_hpKey, (int)this._need_hp );
                }
            }
        }

        public int need_m1
        {
            get { return (int)this._need_m1; }
            set
            {
                if ((int)this._need_m1 != value)
                {
                    this._need_m1 = value;
                    GDEDataManager.SetInt( _key, need_m1Key, (int)this._need_m1 );
                }
            }
        }

        public int need_m2
        {
            get { return (int)this._need_m2; }
            set
            {
                if ((int)this._need_m2 != value)
                {
                    this._need_m2 = value;
                    GDEDataManager.SetInt( _key, need_m2Key, (int)this._need_m2 );
                }
            }
        }

        public int need_m3
        {
            get { return (int)this._need_m3; }
            set
            {
                if ((int)this._need_m3 != value)
                {
                    this._need_m3 = value;
                    GDEDataManager.SetInt( _key, need_m3Key, (int)this._need_m3 );
                }
            }
        }

        public int need_bullet1
        {
            get { return (int)this._need_bullet1; }
            set
            {
                if ((int)this._need_bullet1 != value)
                {
                    this._need_bullet1 = value;
                    GDEDataManager.SetInt( _key, need_bullet1Key, (int)this._need_bullet1 );
                }
            }
        }

        public int need_bullet2
        {
            get { return (int)this._need_bullet2; }
            set
            {
                if ((int)this._need_bullet2 != value)
                {
                    this._need_bullet2 = value;
                    GDEDataManager.SetInt( _key, need_bullet2Key, (int)this._need_bullet2 );
                }
            }
        }

        /// <summary>
        /// cd_time is kept and stored as a string, so any numeric meaning is left to the code that
        /// reads it.
        /// </summary>
        public string cd_time
        {
            get { return this._cd_time; }
            set
            {
                // Uses string equality, so assigning null over null, or an identical string, makes
                // no SetString call.
                if (this._cd_time != value)
                {
                    this._cd_time = value;
                    GDEDataManager.SetString( _key, cd_timeKey, this._cd_time );
                }
            }
        }

        public string m1_key
        {
            get { return this._m1_key; }
            set
            {
                if (this._m1_key != value)
                {
                    this._m1_key = value;
                    GDEDataManager.SetString( _key, m1_keyKey, this._m1_key );
                }
            }
        }

        public string m2_key
        {
            get { return this._m2_key; }
            set
            {
                if (this._m2_key != value)
                {
                    this._m2_key = value;
                    GDEDataManager.SetString( _key, m2_keyKey, this._m2_key );
                }
            }
        }

        public string m3_key
        {
            get { return this._m3_key; }
            set
            {
                if (this._m3_key != value)
                {
                    this._m3_key = value;
                    GDEDataManager.SetString( _key, m3_keyKey, this._m3_key );
                }
            }
        }

        public string bulle_key1
        {
            get { return this._bulle_key1; }
            set
            {
                if (this._bulle_key1 != value)
                {
                    this._bulle_key1 = value;
                    GDEDataManager.SetString( _key, bulle_key1Key, this._bulle_key1 );
                }
            }
        }

        public string bulle_key2
        {
            get { return this._bulle_key2; }
            set
            {
                if (this._bulle_key2 != value)
                {
                    this._bulle_key2 = value;
                    GDEDataManager.SetString( _key, bulle_key2Key, this._bulle_key2 );
                }
            }
        }

        /// <summary>
        /// Builds a fresh dictionary from the current property values in the same shape
        /// LoadFromDict reads. The "_gdeSchema" entry tags it so the record can be matched to its
        /// schema again.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add( "_gdeSchema", "BaseCityRoot" );

            // Each ToGDEDict call yields a one-entry dictionary keyed by the field name, and Merge
            // folds it in with the flag set to true, so a repeated key replaces the earlier value
            // instead of failing.
            dict.Merge( true, level.ToGDEDict( levelKey ) );

            dict.Merge( true, survivor_count.ToGDEDict( survivor_countKey ) );

            dict.Merge( true, monster_wave_count.ToGDEDict( monster_wave_countKey ) );

            dict.Merge( true, need_food.ToGDEDict( need_foodKey ) );

            dict.Merge( true, need_water.ToGDEDict( need_waterKey ) );

            dict.Merge( true, need_hp.ToGDEDict( need_hpKey ) );

            dict.Merge( true, need_m1.ToGDEDict( need_m1Key ) );

            dict.Merge( true, need_m2.ToGDEDict( need_m2Key ) );

            dict.Merge( true, need_m3.ToGDEDict( need_m3Key ) );

            dict.Merge( true, need_bullet1.ToGDEDict( need_bullet1Key ) );

            dict.Merge( true, need_bullet2.ToGDEDict( need_bullet2Key ) );

            dict.Merge( true, cd_time.ToGDEDict( cd_timeKey ) );

            dict.Merge( true, m1_key.ToGDEDict( m1_keyKey ) );

            dict.Merge( true, m2_key.ToGDEDict( m2_keyKey ) );

            dict.Merge( true, m3_key.ToGDEDict( m3_keyKey ) );

            dict.Merge( true, bulle_key1.ToGDEDict( bulle_key1Key ) );

            dict.Merge( true, bulle_key2.ToGDEDict( bulle_key2Key ) );

            return dict;
        }

        /// <summary>
        /// This schema has no fields that point to other GDE items, so there is nothing to refresh
        /// and the override stays empty.
        /// </summary>
        public override void UpdateCustomItems( bool rebuildKeyList )
        {
        }

        /// <summary>
        /// Two-stage load: the given dictionary supplies the base values, and saved data is then
        /// laid over them. With a null dictionary, only the saved data and the zero or null values
        /// already in the fields apply.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if( dict == null )
            {
                LoadFromSavedData( dataKey );
            }
            else
            {

                // These calls write straight into the backing fields rather than through the
                // setters, so loading does not write anything back to the manager.
                dict.TryGetIntCa( levelKey, out this._level );
                dict.TryGetIntCa( survivor_countKey, out this._survivor_count );
                dict.TryGetIntCa( monster_wave_countKey, out this._monster_wave_count );
                dict.TryGetIntCa( need_foodKey, out this._need_food );
                dict.TryGetIntCa( need_waterKey, out this._need_water );
                dict.TryGetIntCa( need_hpKey, out this._need_hp );
                dict.TryGetIntCa( need_m1Key, out this._need_m1 );
                dict.TryGetIntCa( need_m2Key, out this._need_m2 );
                dict.TryGetIntCa( need_m3Key, out this._need_m3 );
                dict.TryGetIntCa( need_bullet1Key, out this._need_bullet1 );
                dict.TryGetIntCa( need_bullet2Key, out this._need_bullet2 );
                dict.TryGetString( cd_timeKey, out this._cd_time );
                dict.TryGetString( m1_keyKey, out this._m1_key );
                dict.TryGetString( m2_keyKey, out this._m2_key );
                dict.TryGetString( m3_keyKey, out this._m3_key );
                dict.TryGetString( bulle_key1Key, out this._bulle_key1 );
                dict.TryGetString( bulle_key2Key, out this._bulle_key2 );

                // Must run after the dictionary reads, because LoadFromSavedData passes each
                // current field value as the fallback. Running it first would let the dictionary
                // values overwrite saved changes.
                LoadFromSavedData( dataKey );
            }
        }


        /// <summary>
        /// Sets the key and then asks the manager for each field, passing the value already in
        /// memory as the default. A field with no saved override keeps its current value. For
        /// example, a _need_food of 5 loaded from the dictionary stays 5 unless a different value
        /// was saved.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            // The ObscuredInt is cast to int for the default, and the returned int is converted
            // back on assignment.
            this._level = GDEDataManager.GetInt( _key, levelKey, (int)this._level );

            this._survivor_count = GDEDataManager.GetInt( _key, survivor_countKey, (int)this._survivor_count );

            this._monster_wave_count = GDEDataManager.GetInt( _key, monster_wave_countKey, (int)this._monster_wave_count );

            this._need_food = GDEDataManager.GetInt( _key, need_foodKey, (int)this._need_food );

            this._need_water = GDEDataManager.GetInt( _key, need_waterKey, (int)this._need_water );

            this._need_hp = GDEDataManager.GetInt( _key, need_hpKey, (int)this._need_hp );

            this._need_m1 = GDEDataManager.GetInt( _key, need_m1Key, (int)this._need_m1 );

            this._need_m2 = GDEDataManager.GetInt( _key, need_m2Key, (int)this._need_m2 );

            this._need_m3 = GDEDataManager.GetInt( _key, need_m3Key, (int)this._need_m3 );

            this._need_bullet1 = GDEDataManager.GetInt( _key, need_bullet1Key, (int)this._need_bullet1 );

            this._need_bullet2 = GDEDataManager.GetInt( _key, need_bullet2Key, (int)this._need_bullet2 );

            this._cd_time = GDEDataManager.GetString( _key, cd_timeKey, this._cd_time );

            this._m1_key = GDEDataManager.GetString( _key, m1_keyKey, this._m1_key );

            this._m2_key = GDEDataManager.GetString( _key, m2_keyKey, this._m2_key );

            this._m3_key = GDEDataManager.GetString( _key, m3_keyKey, this._m3_key );

            this._bulle_key1 = GDEDataManager.GetString( _key, bulle_key1Key, this._bulle_key1 );

            this._bulle_key2 = GDEDataManager.GetString( _key, bulle_key2Key, this._bulle_key2 );
        }


        /// <summary>
        /// Creates an independent copy under a new GUID key, so the copy's later writes never touch
        /// this item's stored data.
        /// </summary>
        public GDEBaseCityRootData ShallowClone()
        {
            // A fresh GUID gives each clone its own key. The constructor registers that key before
            // any value is copied.
            string dataKey = System.Guid.NewGuid().ToString();
            GDEBaseCityRootData newItem = new GDEBaseCityRootData( dataKey );

            // Copying goes through the public setters, so each field whose value differs from the
            // new item's zero or null is written to the manager under the new key. For example, a
            // level of 4 is stored, while a need_hp of 0 matches the fresh field and is not
            // written.
            newItem.level = this.level;

            newItem.survivor_count = this.survivor_count;

            newItem.monster_wave_count = this.monster_wave_count;

            newItem.need_food = this.need_food;

            newItem.need_water = this.need_water;

            newItem.need_hp = this.need_hp;

            newItem.need_m1 = this.need_m1;

            newItem.need_m2 = this.need_m2;

            newItem.need_m3 = this.need_m3;

            newItem.need_bullet1 = this.need_bullet1;

            newItem.need_bullet2 = this.need_bullet2;

            newItem.cd_time = this.cd_time;

            newItem.m1_key = this.m1_key;

            newItem.m2_key = this.m2_key;

            newItem.m3_key = this.m3_key;

            newItem.bulle_key1 = this.bulle_key1;

            newItem.bulle_key2 = this.bulle_key2;

            return newItem;
        }


        /// <summary>
        /// Every field is a number or a string with no nested GDE items, so the shallow copy is
        /// already complete.
        /// </summary>
        public GDEBaseCityRootData DeepClone()
        {
            GDEBaseCityRootData newItem = this.ShallowClone();

            return newItem;
        }

        /// <summary>
        /// Each single-field reset works in three steps: clear the override in the manager, fetch
        /// the item's dictionary again, and read just this field from it into the backing field.
        /// The other fields are left untouched.
        /// </summary>
        public void Reset_level()
        {
            // Changes only the manager's data. Without the reread below, _level would keep its old
            // value and no longer match the stored default.
            GDEDataManager.ResetToDefault( _key, levelKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Reads into the backing field rather than through the setter, so the restored default
            // is not written back as a new saved value.
            dict.TryGetIntCa( levelKey, out this._level );
        }

        public void Reset_survivor_count()
        {
            GDEDataManager.ResetToDefault( _key, survivor_countKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( survivor_countKey, out this._survivor_count );
        }

        public void Reset_monster_wave_count()
        {
            GDEDataManager.ResetToDefault( _key, monster_wave_countKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( monster_wave_countKey, out this._monster_wave_count );
        }

        public void Reset_need_food()
        {
            GDEDataManager.ResetToDefault( _key, need_foodKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_foodKey, out this._need_food );
        }

        public void Reset_need_water()
        {
            GDEDataManager.ResetToDefault( _key, need_waterKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_waterKey, out this._need_water );
        }

        public void Reset_need_hp()
        {
            GDEDataManager.ResetToDefault( _key, need_hpKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_hpKey, out this._need_hp );
        }

        public void Reset_need_m1()
        {
            GDEDataManager.ResetToDefault( _key, need_m1Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_m1Key, out this._need_m1 );
        }

        public void Reset_need_m2()
        {
            GDEDataManager.ResetToDefault( _key, need_m2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_m2Key, out this._need_m2 );
        }

        public void Reset_need_m3()
        {
            GDEDataManager.ResetToDefault( _key, need_m3Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_m3Key, out this._need_m3 );
        }

        public void Reset_need_bullet1()
        {
            GDEDataManager.ResetToDefault( _key, need_bullet1Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_bullet1Key, out this._need_bullet1 );
        }

        public void Reset_need_bullet2()
        {
            GDEDataManager.ResetToDefault( _key, need_bullet2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( need_bullet2Key, out this._need_bullet2 );
        }

        public void Reset_cd_time()
        {
            GDEDataManager.ResetToDefault( _key, cd_timeKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( cd_timeKey, out this._cd_time );
        }

        public void Reset_m1_key()
        {
            GDEDataManager.ResetToDefault( _key, m1_keyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( m1_keyKey, out this._m1_key );
        }

        public void Reset_m2_key()
        {
            GDEDataManager.ResetToDefault( _key, m2_keyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( m2_keyKey, out this._m2_key );
        }

        public void Reset_m3_key()
        {
            GDEDataManager.ResetToDefault( _key, m3_keyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( m3_keyKey, out this._m3_key );
        }

        public void Reset_bulle_key1()
        {
            GDEDataManager.ResetToDefault( _key, bulle_key1Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( bulle_key1Key, out this._bulle_key1 );
        }

        public void Reset_bulle_key2()
        {
            GDEDataManager.ResetToDefault( _key, bulle_key2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( bulle_key2Key, out this._bulle_key2 );
        }

        /// <summary>
        /// Clears every field's override and then reloads the whole item in one pass, instead of
        /// calling each single-field reset.
        /// </summary>
        public void ResetAll()
        {
            // Each reset touches a different field, so the order of these calls does not affect
            // the result.
            GDEDataManager.ResetToDefault( _key, levelKey );
            GDEDataManager.ResetToDefault( _key, cd_timeKey );
            GDEDataManager.ResetToDefault( _key, survivor_countKey );
            GDEDataManager.ResetToDefault( _key, monster_wave_countKey );
            GDEDataManager.ResetToDefault( _key, need_foodKey );
            GDEDataManager.ResetToDefault( _key, need_waterKey );
            GDEDataManager.ResetToDefault( _key, need_hpKey );
            GDEDataManager.ResetToDefault( _key, need_m1Key );
            GDEDataManager.ResetToDefault( _key, m1_keyKey );
            GDEDataManager.ResetToDefault( _key, need_m2Key );
            GDEDataManager.ResetToDefault( _key, m2_keyKey );
            GDEDataManager.ResetToDefault( _key, need_m3Key );
            GDEDataManager.ResetToDefault( _key, m3_keyKey );
            GDEDataManager.ResetToDefault( _key, need_bullet1Key );
            GDEDataManager.ResetToDefault( _key, bulle_key1Key );
            GDEDataManager.ResetToDefault( _key, need_bullet2Key );
            GDEDataManager.ResetToDefault( _key, bulle_key2Key );

            // After all the resets, the manager's dictionary holds the defaults for this key.
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // LoadFromDict reads the defaults into the fields and then lays saved data over them.
            // Because every override was just cleared, the fields end up at their defaults.
            this.LoadFromDict( _key, dict );

        }

    }
}
