using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

namespace GameDataEditor
{
    [System.Serializable]
    public class GDEAchieveRootData : IGDEData
    {
        private static string typeKey = "type";
        private static string levelKey = "level";
        private static string max_levelKey = "max_level";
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

        private ObscuredInt _type;
        private ObscuredInt _level;
        private ObscuredInt _max_level;
        private ObscuredInt _imgId;
        private ObscuredInt _value1;
        private ObscuredInt _value2;
        private ObscuredInt _reward_count_1;
        private ObscuredInt _reward_count_2;
        private ObscuredInt _reward_count_3;
        private string _name;
        private string _desc;
        private string _reward_1;
        private string _reward_2;
        private string _reward_3;
        private string _name_en;
        private string _desc_en;

        public int type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    GDEDataManager.SetInt(_key, typeKey, _type);
                }
            }
        }

        public int level
        {
            get { return _level; }
            set
            {
                if (_level != value)
                {
                    _level = value;
                    GDEDataManager.SetInt(_key, levelKey, _level);
                }
            }
        }

        public int max_level
        {
            get { return _max_level; }
            set
            {
                if (_max_level != value)
                {
                    _max_level = value;
                    GDEDataManager.SetInt(_key, max_levelKey, _max_level);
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
                    GDEDataManager.SetInt(_key, imgIdKey, _imgId);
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
                    GDEDataManager.SetInt(_key, value1Key, _value1);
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
                    GDEDataManager.SetInt(_key, value2Key, _value2);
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
                    GDEDataManager.SetInt(_key, reward_count_1Key, _reward_count_1);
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
                    GDEDataManager.SetInt(_key, reward_count_2Key, _reward_count_2);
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
                    GDEDataManager.SetInt(_key, reward_count_3Key, _reward_count_3);
                }
            }
        }

        public string name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    GDEDataManager.SetString(_key, nameKey, _name);
                }
            }
        }
        public override string get_col_name()
        {
            return _name;
        }

        public override string get_col_name_en()
        {
            return _name_en;
        }

        public string desc
        {
            get { return _desc; }
            set
            {
                if (_desc != value)
                {
                    _desc = value;
                    GDEDataManager.SetString(_key, descKey, _desc);
                }
            }
        }
        public override string get_col_desc()
        {
            return _desc;
        }

        public override string get_col_desc_en()
        {
            return _desc_en;
        }

        public string reward_1
        {
            get { return _reward_1; }
            set
            {
                if (_reward_1 != value)
                {
                    _reward_1 = value;
                    GDEDataManager.SetString(_key, reward_1Key, _reward_1);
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
                    GDEDataManager.SetString(_key, reward_2Key, _reward_2);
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
                    GDEDataManager.SetString(_key, reward_3Key, _reward_3);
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
                    GDEDataManager.SetString(_key, name_enKey, _name_en);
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
                    GDEDataManager.SetString(_key, desc_enKey, _desc_en);
                }
            }
        }

        public GDEAchieveRootData( string key ) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "AchieveRoot");
            dict.Merge( type.ToGDEDict(typeKey) );
            dict.Merge( level.ToGDEDict(levelKey) );
            dict.Merge( max_level.ToGDEDict(max_levelKey) );
            dict.Merge( imgId.ToGDEDict(imgIdKey) );
            dict.Merge( value1.ToGDEDict(value1Key) );
            dict.Merge( value2.ToGDEDict(value2Key) );
            dict.Merge( reward_count_1.ToGDEDict(reward_count_1Key) );
            dict.Merge( reward_count_2.ToGDEDict(reward_count_2Key) );
            dict.Merge( reward_count_3.ToGDEDict(reward_count_3Key) );
            dict.Merge( name.ToGDEDict(nameKey) );
            dict.Merge( desc.ToGDEDict(descKey) );
            dict.Merge( reward_1.ToGDEDict(reward_1Key) );
            dict.Merge( reward_2.ToGDEDict(reward_2Key) );
            dict.Merge( reward_3.ToGDEDict(reward_3Key) );
            dict.Merge( name_en.ToGDEDict(name_enKey) );
            dict.Merge( desc_en.ToGDEDict(desc_enKey) );
            return dict;
        }

        public override void UpdateCustomItems( bool rebuildKeyList )
        {
        }

        /// <summary> Load all the values from the supplied dictionary. </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            dict.TryGetIntCa(typeKey, out _type);
            dict.TryGetIntCa(levelKey, out _level);
            dict.TryGetIntCa(max_levelKey, out _max_level);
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
            LoadFromSavedData( dataKey );
        }

        /// <summary> Re-load all the values from the cached saved data. </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            _type = GDEDataManager.GetInt( _key, typeKey, _type );
            _level = GDEDataManager.GetInt( _key, levelKey, _level );
            _max_level = GDEDataManager.GetInt( _key, max_levelKey, _max_level );
            _imgId = GDEDataManager.GetInt( _key, imgIdKey, _imgId );
            _value1 = GDEDataManager.GetInt( _key, value1Key, _value1 );
            _value2 = GDEDataManager.GetInt( _key, value2Key, _value2 );
            _reward_count_1 = GDEDataManager.GetInt( _key, reward_count_1Key, _reward_count_1 );
            _reward_count_2 = GDEDataManager.GetInt( _key, reward_count_2Key, _reward_count_2 );
            _reward_count_3 = GDEDataManager.GetInt( _key, reward_count_3Key, _reward_count_3 );
            _name = GDEDataManager.GetString( _key, nameKey, _name );
            _desc = GDEDataManager.GetString( _key, descKey, _desc );
            _reward_1 = GDEDataManager.GetString( _key, reward_1Key, _reward_1 );
            _reward_2 = GDEDataManager.GetString( _key, reward_2Key, _reward_2 );
            _reward_3 = GDEDataManager.GetString( _key, reward_3Key, _reward_3 );
            _name_en = GDEDataManager.GetString( _key, name_enKey, _name_en );
            _desc_en = GDEDataManager.GetString( _key, desc_enKey, _desc_en );
        }

        /// <summary> Create a copy of this item under a new unique key. </summary>
        public GDEAchieveRootData ShallowClone()
        {
            GDEAchieveRootData GDEAchieveRootDataClone = new GDEAchieveRootData( System.Guid.NewGuid().ToString() );
            GDEAchieveRootDataClone.type = this.type;
            GDEAchieveRootDataClone.level = this.level;
            GDEAchieveRootDataClone.max_level = this.max_level;
            GDEAchieveRootDataClone.imgId = this.imgId;
            GDEAchieveRootDataClone.value1 = this.value1;
            GDEAchieveRootDataClone.value2 = this.value2;
            GDEAchieveRootDataClone.reward_count_1 = this.reward_count_1;
            GDEAchieveRootDataClone.reward_count_2 = this.reward_count_2;
            GDEAchieveRootDataClone.reward_count_3 = this.reward_count_3;
            GDEAchieveRootDataClone.name = this.name;
            GDEAchieveRootDataClone.desc = this.desc;
            GDEAchieveRootDataClone.reward_1 = this.reward_1;
            GDEAchieveRootDataClone.reward_2 = this.reward_2;
            GDEAchieveRootDataClone.reward_3 = this.reward_3;
            GDEAchieveRootDataClone.name_en = this.name_en;
            GDEAchieveRootDataClone.desc_en = this.desc_en;
            return GDEAchieveRootDataClone;
        }

        /// <summary> Create a copy of this item. </summary>
        public GDEAchieveRootData DeepClone()
        {
            GDEAchieveRootData GDEAchieveRootDataClone = ShallowClone();
            return GDEAchieveRootDataClone;
        }

        /// <summary> Reset the 'type' field to the value defined by the schema. </summary>
        public void Reset_type()
        {
            GDEDataManager.ResetToDefault( _key, typeKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(typeKey, out _type);
        }

        /// <summary> Reset the 'level' field to the value defined by the schema. </summary>
        public void Reset_level()
        {
            GDEDataManager.ResetToDefault( _key, levelKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(levelKey, out _level);
        }

        /// <summary> Reset the 'max_level' field to the value defined by the schema. </summary>
        public void Reset_max_level()
        {
            GDEDataManager.ResetToDefault( _key, max_levelKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(max_levelKey, out _max_level);
        }

        /// <summary> Reset the 'imgId' field to the value defined by the schema. </summary>
        public void Reset_imgId()
        {
            GDEDataManager.ResetToDefault( _key, imgIdKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(imgIdKey, out _imgId);
        }

        /// <summary> Reset the 'value1' field to the value defined by the schema. </summary>
        public void Reset_value1()
        {
            GDEDataManager.ResetToDefault( _key, value1Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(value1Key, out _value1);
        }

        /// <summary> Reset the 'value2' field to the value defined by the schema. </summary>
        public void Reset_value2()
        {
            GDEDataManager.ResetToDefault( _key, value2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(value2Key, out _value2);
        }

        /// <summary> Reset the 'reward_count_1' field to the value defined by the schema. </summary>
        public void Reset_reward_count_1()
        {
            GDEDataManager.ResetToDefault( _key, reward_count_1Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(reward_count_1Key, out _reward_count_1);
        }

        /// <summary> Reset the 'reward_count_2' field to the value defined by the schema. </summary>
        public void Reset_reward_count_2()
        {
            GDEDataManager.ResetToDefault( _key, reward_count_2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(reward_count_2Key, out _reward_count_2);
        }

        /// <summary> Reset the 'reward_count_3' field to the value defined by the schema. </summary>
        public void Reset_reward_count_3()
        {
            GDEDataManager.ResetToDefault( _key, reward_count_3Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa(reward_count_3Key, out _reward_count_3);
        }

        /// <summary> Reset the 'name' field to the value defined by the schema. </summary>
        public void Reset_name()
        {
            GDEDataManager.ResetToDefault( _key, nameKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString(nameKey, out _name);
        }

        /// <summary> Reset the 'desc' field to the value defined by the schema. </summary>
        public void Reset_desc()
        {
            GDEDataManager.ResetToDefault( _key, descKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString(descKey, out _desc);
        }

        /// <summary> Reset the 'reward_1' field to the value defined by the schema. </summary>
        public void Reset_reward_1()
        {
            GDEDataManager.ResetToDefault( _key, reward_1Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString(reward_1Key, out _reward_1);
        }

        /// <summary> Reset the 'reward_2' field to the value defined by the schema. </summary>
        public void Reset_reward_2()
        {
            GDEDataManager.ResetToDefault( _key, reward_2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString(reward_2Key, out _reward_2);
        }

        /// <summary> Reset the 'reward_3' field to the value defined by the schema. </summary>
        public void Reset_reward_3()
        {
            GDEDataManager.ResetToDefault( _key, reward_3Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString(reward_3Key, out _reward_3);
        }

        /// <summary> Reset the 'name_en' field to the value defined by the schema. </summary>
        public void Reset_name_en()
        {
            GDEDataManager.ResetToDefault( _key, name_enKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString(name_enKey, out _name_en);
        }

        /// <summary> Reset the 'desc_en' field to the value defined by the schema. </summary>
        public void Reset_desc_en()
        {
            GDEDataManager.ResetToDefault( _key, desc_enKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString(desc_enKey, out _desc_en);
        }

        /// <summary> Reset all the fields in this data item, to the values defined by the schema. </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, typeKey );
            GDEDataManager.ResetToDefault( _key, nameKey );
            GDEDataManager.ResetToDefault( _key, levelKey );
            GDEDataManager.ResetToDefault( _key, max_levelKey );
            GDEDataManager.ResetToDefault( _key, descKey );
            GDEDataManager.ResetToDefault( _key, imgIdKey );
            GDEDataManager.ResetToDefault( _key, value1Key );
            GDEDataManager.ResetToDefault( _key, value2Key );
            GDEDataManager.ResetToDefault( _key, reward_1Key );
            GDEDataManager.ResetToDefault( _key, reward_count_1Key );
            GDEDataManager.ResetToDefault( _key, reward_2Key );
            GDEDataManager.ResetToDefault( _key, reward_count_2Key );
            GDEDataManager.ResetToDefault( _key, reward_3Key );
            GDEDataManager.ResetToDefault( _key, reward_count_3Key );
            GDEDataManager.ResetToDefault( _key, name_enKey );
            GDEDataManager.ResetToDefault( _key, desc_enKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            LoadFromDict( _key, dict );
        }
    }
}
