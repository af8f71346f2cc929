/*
 * Keeps one EquipEpicRoot record in obscured fields and in step with GDEDataManager's saved data.
 * Each property setter writes changes straight through to the manager under the record's _key.
 * LoadFromDict first takes values from a definition dictionary and then lets saved values override
 * them. SaveToDict turns the decoded values back into a dictionary tagged with the schema name.
 * The Reset methods drop saved overrides and reread the defaults, so _key must be set by the
 * constructor or a load before any setter or reset runs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataEditor;
using System;
using System.Collections.Generic;


namespace GameDataEditor
{
	public class
        GDEEquipEpicRootData : IGDEData
    {
        // Fields

        ObscuredInt _type;
        ObscuredInt _get_rate;
        ObscuredInt _use_in_part;
        ObscuredInt _level;
        ObscuredFloat _value1;
        ObscuredFloat _value1_ps;
        string _desc;
        string _desc_en;

        /// <summary>
        /// These names serve both as dictionary keys in SaveToDict and LoadFromDict and as field
        /// names in every GDEDataManager call, so changing one changes where that value is read and
        /// saved throughout the class.
        /// </summary>
        static string typeKey = "type";
        static string get_rateKey = "get_rate";
        static string use_in_partKey = "use_in_part";
        static string levelKey = "level";
        static string value1Key = "value1";
        static string value1_psKey = "value1_ps";
        static string descKey = "desc";
        static string desc_enKey = "desc_en";


        // Methods

        public
        GDEEquipEpicRootData( string key )
            : base( key )
        {
			// Registers the key under this record's schema name with the manager; the GUID-keyed
			// copies made by ShallowClone are registered the same way.
			GDEDataManager.RegisterItem( this.SchemaName(), key );
        }


        // C# properties

        public int
        type
        {
            get { return ( int )_type; }
            // Comparing against the decoded value skips the manager write when nothing changes, so
            // assigning the same value again leaves saved data untouched.
            set { if ( ( int )_type != value )
                {
                    _type = value;
                    GDEDataManager.SetInt( _key, typeKey, _type );
                }
            }
        }

        public int
        get_rate
        {
            get { return ( int )_get_rate; }
            set { if ( ( int )_get_rate != value )
                {
                    _get_rate = value;
                    GDEDataManager.SetInt( _key, get_rateKey, _get_rate );
                }
            }
        }

        public int
        use_in_part
        {
            get { return ( int )_use_in_part; }
            set { if ( ( int )_use_in_part != value )
                {
                    _use_in_part = value;
                    GDEDataManager.SetInt( _key, use_in_partKey, _use_in_part );
                }
            }
        }

        public int
        level
        {
            get { return ( int )_level; }
            set { if ( ( int )_level != value )
                {
                    _level = value;
                    GDEDataManager.SetInt( _key, levelKey, _level );
                }
            }
        }

        public float
        value1
        {
            get { return ( float )_value1; }
            // Floats are compared with exact equality, so any difference, however small, counts as
            // a change and is saved.
            set { if ( ( float )_value1 != value )
                {
                    _value1 = value;
                    GDEDataManager.SetFloat( _key, value1Key, _value1 );
                }
            }
        }

        public float
        value1_ps
        {
            get { return ( float )_value1_ps; }
            set { if ( ( float )_value1_ps != value )
                {
                    _value1_ps = value;
                    GDEDataManager.SetFloat( _key, value1_psKey, _value1_ps );
                }
            }
        }

        public string
        desc
        {
            get { return _desc; }
            // Strings compare by value, so setting an equal string, or null when the field is
            // already null, writes nothing.
            set { if ( _desc != value )
                {
                    _desc = value;
                    GDEDataManager.SetString( _key, descKey, _desc );
                }
            }
        }

        

        /// <summary>
        /// Both column accessors return the backing fields directly and give the same values as the
        /// desc and desc_en properties.
        /// </summary>
        public override string
        get_col_desc()
        {
            return _desc;
        }

        public override string
        get_col_desc_en()
        {
            return _desc_en;
        }

        public string
        desc_en
        {
            get { return _desc_en; }
            set { if ( _desc_en != value )
                {
                    _desc_en = value;
                    GDEDataManager.SetString( _key, desc_enKey, _desc_en );
                }
            }
        }

        

        public 
        override Dictionary<string, object>
        SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();

            dict.Add( "_gdeSchema", "EquipEpicRoot" );

            // Each value is read through its getter, so the dictionary holds plain decoded numbers
            // rather than obscured ones.
            dict.Merge( true, type.ToGDEDict( typeKey ) );
            dict.Merge( true, get_rate.ToGDEDict( get_rateKey ) );
            dict.Merge( true, use_in_part.ToGDEDict( use_in_partKey ) );
            dict.Merge( true, level.ToGDEDict( levelKey ) );
            dict.Merge( true, value1.ToGDEDict( value1Key ) );
            dict.Merge( true, value1_ps.ToGDEDict( value1_psKey ) );
            dict.Merge( true, desc.ToGDEDict( descKey ) );
            dict.Merge( true, desc_en.ToGDEDict( desc_enKey ) );

            return dict;
        }

        /// <summary>
        /// Has no body, so calling it changes nothing for this record.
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

            // With no dictionary there are no definition values, so only saved data is read,
            // falling back to whatever the fields already hold.
            if ( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // Dictionary values are read first so they become the fallbacks for LoadFromSavedData
            // below, where a saved value replaces them and a missing one leaves them. For example,
            // dict level 3 with saved level 5 ends with _level at 5; with no saved level it stays
            // 3.
            dict.TryGetIntCa( typeKey, out _type );
            dict.TryGetIntCa( get_rateKey, out _get_rate );
            dict.TryGetIntCa( use_in_partKey, out _use_in_part );
            dict.TryGetIntCa( levelKey, out _level );
            dict.TryGetFloatCa( value1Key, out _value1 );
            dict.TryGetFloatCa( value1_psKey, out _value1_ps );
            dict.TryGetString( descKey, out _desc );
            dict.TryGetString( desc_enKey, out _desc_en );

            LoadFromSavedData( dataKey );
        }

        public 
        override void
        LoadFromSavedData( string dataKey )
        {
			_key = dataKey;

            // Each read passes the current field as the default, so a field with no saved entry
            // keeps its value.
            _type = GDEDataManager.GetInt( _key, typeKey, _type );
            _get_rate = GDEDataManager.GetInt( _key, get_rateKey, _get_rate );
            _use_in_part = GDEDataManager.GetInt( _key, use_in_partKey, _use_in_part );
            _level = GDEDataManager.GetInt( _key, levelKey, _level );
            _value1 = GDEDataManager.GetFloat( _key, value1Key, _value1 );
            _value1_ps = GDEDataManager.GetFloat( _key, value1_psKey, _value1_ps );
            _desc = GDEDataManager.GetString( _key, descKey, _desc );
            _desc_en = GDEDataManager.GetString( _key, desc_enKey, _desc_en );
        }

        public
        GDEEquipEpicRootData ShallowClone()
        {

            // A fresh GUID key gives the copy its own saved-data slot, so changing the copy never
            // touches the original. Each assignment goes through the setter and is saved under the
            // new key only when it differs from the copy's new field.
            GDEEquipEpicRootData instance = new GDEEquipEpicRootData(Guid.NewGuid().ToString());
            instance.type = this.type;
            instance.get_rate = this.get_rate;
            instance.use_in_part = this.use_in_part;
            instance.level = this.level;
            instance.value1 = this.value1;
            instance.value1_ps = this.value1_ps;
            instance.desc = this.desc;
            instance.desc_en = this.desc_en;

            return instance;
        }

        public
        GDEEquipEpicRootData DeepClone()
        {
            // This record has no nested or list fields, so the deep clone is exactly the shallow
            // clone.
            GDEEquipEpicRootData instance = ShallowClone();

            

            return instance;
        }

        public
        void
        Reset_type()
        {
			// The reset comes first so the dictionary fetched next holds the default, which is
			// then written into the field directly rather than through the setter, so it is not
			// saved again.
			GDEDataManager.ResetToDefault( _key, typeKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( typeKey, out _type );
        }

        public
        void
        Reset_get_rate()
        {
			GDEDataManager.ResetToDefault( _key, get_rateKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( get_rateKey, out _get_rate );
        }

        public
        void
        Reset_use_in_part()
        {
			GDEDataManager.ResetToDefault( _key, use_in_partKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( use_in_partKey, out _use_in_part );
        }

        public
        void
        Reset_level()
        {
			GDEDataManager.ResetToDefault( _key, levelKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( levelKey, out _level );
        }

        public
        void
        Reset_value1()
        {
			GDEDataManager.ResetToDefault( _key, value1Key );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloatCa( value1Key, out _value1 );
        }

        public
        void
        Reset_value1_ps()
        {
			GDEDataManager.ResetToDefault( _key, value1_psKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloatCa( value1_psKey, out _value1_ps );
        }

        public
        void
        Reset_desc()
        {
			GDEDataManager.ResetToDefault( _key, descKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( descKey, out _desc );
        }

        public
        void
        Reset_desc_en()
        {
			GDEDataManager.ResetToDefault( _key, desc_enKey );

			Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( desc_enKey, out _desc_en );
        }

        public
        void
        ResetAll()
        {
            // Every key is reset before a single reload. LoadFromDict then lays any saved data
            // still present over the fetched defaults, and a missing dictionary falls back to
            // saved data alone.
            GDEDataManager.ResetToDefault( _key, typeKey );
            GDEDataManager.ResetToDefault( _key, get_rateKey );
            GDEDataManager.ResetToDefault( _key, use_in_partKey );
            GDEDataManager.ResetToDefault( _key, levelKey );
            GDEDataManager.ResetToDefault( _key, value1Key );
            GDEDataManager.ResetToDefault( _key, value1_psKey );
            GDEDataManager.ResetToDefault( _key, descKey );
            GDEDataManager.ResetToDefault( _key, desc_enKey );

			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            LoadFromDict( _key, dict );
        }

    }
}
