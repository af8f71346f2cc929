/*
 * Keeps one EquipRoot record, mostly integer stats and float rates plus one string key, in
 * obscured fields that mirror GDEDataManager's saved data under the record's _key. Setters write
 * each changed value straight through to the manager. LoadFromDict reads definition values and
 * then lets saved values win, while LoadFromSavedData alone uses the current fields as fallbacks.
 * SaveToDict builds a schema-tagged dictionary of decoded values for export. The per-field Reset
 * methods and ResetAll clear saved overrides and pull defaults back in, so _key must be set by the
 * constructor or a load before they or any setter run.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataEditor;
using System;
using System.Collections.Generic;


namespace GameDataEditor
{
	/// <summary>
	/// Seven integer and six float fields use obscured types, while item_key stays a plain string;
	/// all of them are reached through the static key names below.
	/// </summary>
	public class
        GDEEquipRootData : IGDEData
    {
        // Fields

        ObscuredInt _level;
        ObscuredInt _atk;
        ObscuredInt _def;
        ObscuredInt _hp;
        ObscuredInt _danjia;
        ObscuredInt _type;
        ObscuredInt _sub_type;
        ObscuredFloat _mingzhongRate;
        ObscuredFloat _crticalRate;
        ObscuredFloat _crticalDamageRate;
        ObscuredFloat _shanbiRate;
        ObscuredFloat _waitSpeed;
        ObscuredFloat _reloadSpeed;
        string _item_key;

        /// <summary>
        /// Each name is used both as a dictionary key and as a GDEDataManager field name, so
        /// renaming one moves where that value is read from and saved to everywhere in this class.
        /// </summary>
        static string levelKey = "level";
        static string atkKey = "atk";
        static string defKey = "def";
        static string hpKey = "hp";
        static string danjiaKey = "danjia";
        static string typeKey = "type";
        static string sub_typeKey = "sub_type";
        static string mingzhongRateKey = "mingzhongRate";
        static string crticalRateKey = "crticalRate";
        static string crticalDamageRateKey = "crticalDamageRate";
        static string shanbiRateKey = "shanbiRate";
        static string waitSpeedKey = "waitSpeed";
        static string reloadSpeedKey = "reloadSpeed";
        static string item_keyKey = "item_key";


        // Methods

        public
        GDEEquipRootData( string key )
            : base( key )
        {
			// Registers the key under this class's schema name; ShallowClone's GUID-keyed copies
			// pass through here too and are registered the same way.
			GDEDataManager.RegisterItem( this.SchemaName(), key );
        }


        // C# properties

        public int
        level
        {
            get { return ( int )_level; }
            // The value is decoded before comparing, and the manager write is skipped when nothing
            // changes, so repeating an assignment has no effect on saved data.
            set { if ( ( int )_level != value )
                {
                    _level = value;
                    GDEDataManager.SetInt( _key, levelKey, _level );
                }
            }
        }

        public int
        atk
        {
            get { return ( int )_atk; }
            set { if ( ( int )_atk != value )
                {
                    _atk = value;
                    GDEDataManager.SetInt( _key, atkKey, _atk );
                }
            }
        }

        public int
        def
        {
            get { return ( int )_def; }
            set { if ( ( int )_def != value )
                {
                    _def = value;
                    GDEDataManager.SetInt( _key, defKey, _def );
                }
            }
        }

        public int
        hp
        {
            get { return ( int )_hp; }
            set { if ( ( int )_hp != value )
                {
                    _hp = value;
                    GDEDataManager.SetInt( _key, hpKey, _hp );
                }
            }
        }

        public int
        danjia
        {
            get { return ( int )_danjia; }
            // Like the other integer setters, a changed value is written to the manager at once
            // and not batched, so every assignment that changes danjia costs one SetInt call.
            set { if ( ( int )_danjia != value )
                {
                    _danjia = value;
                    GDEDataManager.SetInt( _key, danjiaKey, _danjia );
                }
            }
        }

        public int
        type
        {
            get { return ( int )_type; }
            set { if ( ( int )_type != value )
                {
                    _type = value;
                    GDEDataManager.SetInt( _key, typeKey, _type );
                }
            }
        }

        public int
        sub_type
        {
            get { return ( int )_sub_type; }
            set { if ( ( int )_sub_type != value )
                {
                    _sub_type = value;
                    GDEDataManager.SetInt( _key, sub_typeKey, _sub_type );
                }
            }
        }

        public float
        mingzhongRate
        {
            get { return ( float )_mingzhongRate; }
            // Float comparison is exact, so 0.1f and a value that differs only in its last bit are
            // treated as different and the new one is saved.
            set { if ( ( float )_mingzhongRate != value )
                {
                    _mingzhongRate = value;
                    GDEDataManager.SetFloat( _key, mingzhongRateKey, _mingzhongRate );
                }
            }
        }

        public float
        crticalRate
        {
            get { return ( float )_crticalRate; }
            set { if ( ( float )_crticalRate != value )
                {
                    _crticalRate = value;
                    GDEDataManager.SetFloat( _key, crticalRateKey, _crticalRate );
                }
            }
        }

        public float
        crticalDamageRate
        {
            get { return ( float )_crticalDamageRate; }
            set { if ( ( float )_crticalDamageRate != value )
                {
                    _crticalDamageRate = value;
                    GDEDataManager.SetFloat( _key, crticalDamageRateKey, _crticalDamageRate );
                }
            }
        }

        public float
        shanbiRate
        {
            get { return ( float )_shanbiRate; }
            set { if ( ( float )_shanbiRate != value )
                {
                    _shanbiRate = value;
                    GDEDataManager.SetFloat( _key, shanbiRateKey, _shanbiRate );
                }
            }
        }

        public float
        waitSpeed
        {
            get { return ( float )_waitSpeed; }
            set { if ( ( float )_waitSpeed != value )
                {
                    _waitSpeed = value;
                    GDEDataManager.SetFloat( _key, waitSpeedKey, _waitSpeed );
                }
            }
        }

        public float
        reloadSpeed
        {
            get { return ( float )_reloadSpeed; }
            set { if ( ( float )_reloadSpeed != value )
                {
                    _reloadSpeed = value;
                    GDEDataManager.SetFloat( _key, reloadSpeedKey, _reloadSpeed );
                }
            }
        }

        public string
        item_key
        {
            get { return _item_key; }
            // Strings compare by value; assigning an equal string, or null over null, skips the
            // write.
            set { if ( _item_key != value )
                {
                    _item_key = value;
                    GDEDataManager.SetString( _key, item_keyKey, _item_key );
                }
            }
        }

        

        public 
        override Dictionary<string, object>
        SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();

            // The schema tag here is "EquipRoot", which is how the dictionary is told apart from
            // the EquipEpicRoot record's output.
            dict.Add( "_gdeSchema", "EquipRoot" );

            // Values come from the getters, so the dictionary holds decoded ints, floats and the
            // string, not obscured values.
            dict.Merge( true, level.ToGDEDict( levelKey ) );
            dict.Merge( true, atk.ToGDEDict( atkKey ) );
            dict.Merge( true, def.ToGDEDict( defKey ) );
            dict.Merge( true, hp.ToGDEDict( hpKey ) );
            dict.Merge( true, danjia.ToGDEDict( danjiaKey ) );
            dict.Merge( true, type.ToGDEDict( typeKey ) );
            dict.Merge( true, sub_type.ToGDEDict( sub_typeKey ) );
            dict.Merge( true, mingzhongRate.ToGDEDict( mingzhongRateKey ) );
            dict.Merge( true, crticalRate.ToGDEDict( crticalRateKey ) );
            dict.Merge( true, crticalDamageRate.ToGDEDict( crticalDamageRateKey ) );
            dict.Merge( true, shanbiRate.ToGDEDict( shanbiRateKey ) );
            dict.Merge( true, waitSpeed.ToGDEDict( waitSpeedKey ) );
            dict.Merge( true, reloadSpeed.ToGDEDict( reloadSpeedKey ) );
            dict.Merge( true, item_key.ToGDEDict( item_keyKey ) );

            return dict;
        }

        /// <summary>
        /// Has no body, so calling it leaves this record unchanged.
        /// </summary>
        public 
        override void
        UpdateCustomItems( bool rebuildKeyList )
        {
        }

        public 
        override void
        LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
			_key = dataKey;

            // Without a dictionary, only saved data is read, with the fields' current values as
            // fallbacks.
            if ( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // Definition values are loaded first and then used as defaults by LoadFromSavedData,
            // so saved data overrides them key by key. For example, dict atk 10 and saved atk 12
            // leaves _atk at 12; if no atk was saved it stays 10.
            dict.TryGetIntCa( levelKey, out _level );
            dict.TryGetIntCa( atkKey, out _atk );
            dict.TryGetIntCa( defKey, out _def );
            dict.TryGetIntCa( hpKey, out _hp );
            dict.TryGetIntCa( danjiaKey, out _danjia );
            dict.TryGetIntCa( typeKey, out _type );
            dict.TryGetIntCa( sub_typeKey, out _sub_type );
            dict.TryGetFloatCa( mingzhongRateKey, out _mingzhongRate );
            dict.TryGetFloatCa( crticalRateKey, out _crticalRate );
            dict.TryGetFloatCa( crticalDamageRateKey, out _crticalDamageRate );
            dict.TryGetFloatCa( shanbiRateKey, out _shanbiRate );
            dict.TryGetFloatCa( waitSpeedKey, out _waitSpeed );
            dict.TryGetFloatCa( reloadSpeedKey, out _reloadSpeed );
            dict.TryGetString( item_keyKey, out _item_key );

            // Running this after the dictionary reads is what gives saved values priority;
            // swapping the order would let definition values overwrite saved progress.
            LoadFromSavedData( dataKey );
        }

        public 
        override void
        LoadFromSavedData( string dataKey )
        {
			_key = dataKey;

            // Every read passes the current field as its default, so a key with no saved entry
            // keeps the value already in the field.
            _level = GDEDataManager.GetInt( _key, levelKey, _level );
            _atk = GDEDataManager.GetInt( _key, atkKey, _atk );
            _def = GDEDataManager.GetInt( _key, defKey, _def );
            _hp = GDEDataManager.GetInt( _key, hpKey, _hp );
            _danjia = GDEDataManager.GetInt( _key, danjiaKey, _danjia );
            _type = GDEDataManager.GetInt( _key, typeKey, _type );
            _sub_type = GDEDataManager.GetInt( _key, sub_typeKey, _sub_type );
            _mingzhongRate = GDEDataManager.GetFloat( _key, mingzhongRateKey, _mingzhongRate );
            _crticalRate = GDEDataManager.GetFloat( _key, crticalRateKey, _crticalRate );
            _crticalDamageRate = GDEDataManager.GetFloat( _key, crticalDamageRateKey, _crticalDamageRate );
            _shanbiRate = GDEDataManager.GetFloat( _key, shanbiRateKey, _shanbiRate );
            _waitSpeed = GDEDataManager.GetFloat( _key, waitSpeedKey, _waitSpeed );
            _reloadSpeed = GDEDataManager.GetFloat( _key, reloadSpeedKey, _reloadSpeed );
            _item_key = GDEDataManager.GetString( _key, item_keyKey, _item_key );
        }

        public
        GDEEquipRootData ShallowClone()
        {

            // The new GUID key gives the copy its own saved slot, keeping it independent of the
            // original. Each assignment goes through the setter, so values differing from the
            // copy's new fields are saved under the new key right away.
            GDEEquipRootData instance = new GDEEquipRootData(Guid.NewGuid().ToString());
            instance.level = this.level;
            instance.atk = this.atk;
            instance.def = this.def;
            instance.hp = this.hp;
            instance.danjia = this.danjia;
            instance.type = this.type;
            instance.sub_type = this.sub_type;
            instance.mingzhongRate = this.mingzhongRate;
            instance.crticalRate = this.crticalRate;
            instance.crticalDamageRate = this.crticalDamageRate;
            instance.shanbiRate = this.shanbiRate;
            instance.waitSpeed = this.waitSpeed;
            instance.reloadSpeed = this.reloadSpeed;
            instance.item_key = this.item_key;

            return instance;
        }

        public
        GDEEquipRootData DeepClone()
        {
            // No nested or list fields exist here, so this returns exactly what ShallowClone
            // produced.
            GDEEquipRootData instance = ShallowClone();

            

            return instance;
        }

        public
        void
        Reset_level()
        {
			// Clearing the saved value comes first so the dictionary fetched next holds the
			// default. That default is then written into the field directly, bypassing the setter
			// so it is not saved again.
			GDEDataManager.ResetToDefault( _key, levelKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( levelKey, out _level );
        }

        public
        void
        Reset_atk()
        {
			GDEDataManager.ResetToDefault( _key, atkKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( atkKey, out _atk );
        }

        public
        void
        Reset_def()
        {
			GDEDataManager.ResetToDefault( _key, defKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( defKey, out _def );
        }

        public
        void
        Reset_hp()
        {
			GDEDataManager.ResetToDefault( _key, hpKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( hpKey, out _hp );
        }

        public
        void
        Reset_danjia()
        {
			GDEDataManager.ResetToDefault( _key, danjiaKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( danjiaKey, out _danjia );
        }

        public
        void
        Reset_type()
        {
			GDEDataManager.ResetToDefault( _key, typeKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( typeKey, out _type );
        }

        public
        void
        Reset_sub_type()
        {
			GDEDataManager.ResetToDefault( _key, sub_typeKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( sub_typeKey, out _sub_type );
        }

        public
        void
        Reset_mingzhongRate()
        {
			GDEDataManager.ResetToDefault( _key, mingzhongRateKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Float defaults are read back with TryGetFloatCa, the same call LoadFromDict uses for
            // this key, so the field gets the same type of value either way.
            dict.TryGetFloatCa( mingzhongRateKey, out _mingzhongRate );
        }

        public
        void
        Reset_crticalRate()
        {
			GDEDataManager.ResetToDefault( _key, crticalRateKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloatCa( crticalRateKey, out _crticalRate );
        }

        public
        void
        Reset_crticalDamageRate()
        {
			GDEDataManager.ResetToDefault( _key, crticalDamageRateKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloatCa( crticalDamageRateKey, out _crticalDamageRate );
        }

        public
        void
        Reset_shanbiRate()
        {
			GDEDataManager.ResetToDefault( _key, shanbiRateKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloatCa( shanbiRateKey, out _shanbiRate );
        }

        public
        void
        Reset_waitSpeed()
        {
			GDEDataManager.ResetToDefault( _key, waitSpeedKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloatCa( waitSpeedKey, out _waitSpeed );
        }

        public
        void
        Reset_reloadSpeed()
        {
			GDEDataManager.ResetToDefault( _key, reloadSpeedKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloatCa( reloadSpeedKey, out _reloadSpeed );
        }

        public
        void
        Reset_item_key()
        {
			GDEDataManager.ResetToDefault( _key, item_keyKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // item_key is read with the plain TryGetString because it is an ordinary string field,
            // not an obscured one.
            dict.TryGetString( item_keyKey, out _item_key );
        }

        public
        void
        ResetAll()
        {
            // The keys are reset in a different order from the field list, but every reset
            // finishes before the single reload below, so the order does not change the result.
            GDEDataManager.ResetToDefault( _key, item_keyKey );
            GDEDataManager.ResetToDefault( _key, levelKey );
            GDEDataManager.ResetToDefault( _key, atkKey );
            GDEDataManager.ResetToDefault( _key, defKey );
            GDEDataManager.ResetToDefault( _key, hpKey );
            GDEDataManager.ResetToDefault( _key, mingzhongRateKey );
            GDEDataManager.ResetToDefault( _key, crticalRateKey );
            GDEDataManager.ResetToDefault( _key, crticalDamageRateKey );
            GDEDataManager.ResetToDefault( _key, shanbiRateKey );
            GDEDataManager.ResetToDefault( _key, waitSpeedKey );
            GDEDataManager.ResetToDefault( _key, reloadSpeedKey );
            GDEDataManager.ResetToDefault( _key, danjiaKey );
            GDEDataManager.ResetToDefault( _key, typeKey );
            GDEDataManager.ResetToDefault( _key, sub_typeKey );

			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            // LoadFromDict reads the fetched defaults and then lays any saved data still present
            // over them; if Get returns no dictionary, it falls back to saved data alone.
            LoadFromDict( _key, dict );
        }

    }
}
