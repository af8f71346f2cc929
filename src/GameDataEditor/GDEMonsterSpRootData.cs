/*
 * Holds one stored enemy combat-behaviour record, keyed by a string, with ten int values, five
 * float values and four string values. The numeric values are kept in Anti-Cheat Toolkit obscured
 * types and the strings as plain strings. LoadFromDict fills a record from its dictionary as the
 * base, then lets LoadFromSavedData overlay any values saved for the same key through
 * GDEDataManager. Every property setter writes back to GDEDataManager only when the value changes,
 * so saved data follows in-memory edits. SaveToDict exports the current values, the clone methods
 * copy them under a new random key, and the Reset methods restore defaults in saved data and then
 * read them back.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Each instance works on the record named by _key, which both load methods overwrite with
    /// their dataKey. Every GDEDataManager read, write and reset below uses that key, so the same
    /// object always reads and saves one entry.
    /// </summary>
    public class GDEMonsterSpRootData : IGDEData
    {
        /// <summary>
        /// Registers the key under this record's schema name with GDEDataManager, so a record built
        /// in code, as ShallowClone does, is registered before any value is written for it.
        /// </summary>
        public GDEMonsterSpRootData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        #region GDE_DATA

        /// <summary>
        /// Each static key string names its field's entry in the loaded dictionary, in saved data
        /// and in SaveToDict output, so renaming one changes where the value is read and stored.
        /// The int and float backing fields are Anti-Cheat Toolkit obscured types, which keep the
        /// value encoded in memory and convert implicitly to and from plain int and float.
        /// </summary>
        private static string target_typeKey = "target_type";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _target_type;
        private static string isHighHpKey = "isHighHp";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isHighHp;
        private static string isLowHpKey = "isLowHp";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isLowHp;
        private static string isHighDeCrticalKey = "isHighDeCrtical";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isHighDeCrtical;
        private static string isHighMingZhongKey = "isHighMingZhong";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isHighMingZhong;
        private static string isHighShanbiKey = "isHighShanbi";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isHighShanbi;
        private static string isHighAtkKey = "isHighAtk";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isHighAtk;
        private static string isLowAtkKey = "isLowAtk";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isLowAtk;
        private static string isHighDefKey = "isHighDef";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isHighDef;
        private static string isFastAtkKey = "isFastAtk";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _isFastAtk;
        private static string moveSpeedKey = "moveSpeed";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _moveSpeed;
        private static string attack_rangeKey = "attack_range";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _attack_range;
        private static string flee_speedKey = "flee_speed";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _flee_speed;
        private static string flee_timeKey = "flee_time";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _flee_time;
        private static string flee_distanceKey = "flee_distance";
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _flee_distance;
        /// <summary>
        /// The four string fields are held as plain strings, so unlike the numeric fields they
        /// start as null rather than zero on a fresh instance.
        /// </summary>
        private static string attack_spKey = "attack_sp";
        private string _attack_sp;
        private static string attack_sp_valueKey = "attack_sp_value";
        private string _attack_sp_value;
        private static string attack_sp_2Key = "attack_sp_2";
        private string _attack_sp_2;
        private static string attack_sp_value_2Key = "attack_sp_value_2";
        private string _attack_sp_value_2;

        /// <summary>
        /// Like every property below, the getter decodes the obscured field through its implicit
        /// conversion, and the setter skips the write when nothing changes. Assigning 3 when the
        /// field already holds 3 calls nothing, while assigning 4 stores 4 and saves it under this
        /// record's key.
        /// </summary>
        public int target_type
        {
            get
            {
                return _target_type;
            }
            set
            {
                if (_target_type != value)
                {
                    _target_type = value;
                    // SetInt receives the obscured field, which converts back to the plain int
                    // just assigned, so saved data and memory hold the same value.
                    GDEDataManager.SetInt(_key, target_typeKey, _target_type);
                }
            }
        }

        /// <summary>
        /// Same change-only write as target_type; the comparison is made on the decoded int, not on
        /// the encoded form.
        /// </summary>
        public int isHighHp
        {
            get
            {
                return _isHighHp;
            }
            set
            {
                if (_isHighHp != value)
                {
                    _isHighHp = value;
                    GDEDataManager.SetInt(_key, isHighHpKey, _isHighHp);
                }
            }
        }

        public int isLowHp
        {
            get
            {
                return _isLowHp;
            }
            set
            {
                if (_isLowHp != value)
                {
                    _isLowHp = value;
                    GDEDataManager.SetInt(_key, isLowHpKey, _isLowHp);
                }
            }
        }

        public int isHighDeCrtical
        {
            get
            {
                return _isHighDeCrtical;
            }
            set
            {
                if (_isHighDeCrtical != value)
                {
                    _isHighDeCrtical = value;
                    GDEDataManager.SetInt(_key, isHighDeCrticalKey, _isHighDeCrtical);
                }
            }
        }

        public int isHighMingZhong
        {
            get
            {
                return _isHighMingZhong;
            }
            set
            {
                if (_isHighMingZhong != value)
                {
                    _isHighMingZhong = value;
                    GDEDataManager.SetInt(_key, isHighMingZhongKey, _isHighMingZhong);
                }
            }
        }

        public int isHighShanbi
        {
            get
            {
                return _isHighShanbi;
            }
            set
            {
                if (_isHighShanbi != value)
                {
                    _isHighShanbi = value;
                    GDEDataManager.SetInt(_key, isHighShanbiKey, _isHighShanbi);
                }
            }
        }

        /// <summary>
        /// As with the other int properties, setting a value equal to the current one leaves saved
        /// data untouched.
        /// </summary>
        public int isHighAtk
        {
            get
            {
                return _isHighAtk;
            }
            set
            {
                if (_isHighAtk != value)
                {
                    _isHighAtk = value;
                    GDEDataManager.SetInt(_key, isHighAtkKey, _isHighAtk);
                }
            }
        }

        public int isLowAtk
        {
            get
            {
                return _isLowAtk;
            }
            set
            {
                if (_isLowAtk != value)
                {
                    _isLowAtk = value;
                    GDEDataManager.SetInt(_key, isLowAtkKey, _isLowAtk);
                }
            }
        }

        public int isHighDef
        {
            get
            {
                return _isHighDef;
            }
            set
            {
                if (_isHighDef != value)
                {
                    _isHighDef = value;
                    GDEDataManager.SetInt(_key, isHighDefKey, _isHighDef);
                }
            }
        }

        public int isFastAtk
        {
            get
            {
                return _isFastAtk;
            }
            set
            {
                if (_isFastAtk != value)
                {
                    _isFastAtk = value;
                    GDEDataManager.SetInt(_key, isFastAtkKey, _isFastAtk);
                }
            }
        }

        /// <summary>
        /// The float change check is exact: setting 2.5 when 2.5 is stored writes nothing, but a
        /// value differing only by rounding, such as 2.5000002, counts as a change and is saved
        /// through SetFloat.
        /// </summary>
        public float moveSpeed
        {
            get
            {
                return _moveSpeed;
            }
            set
            {
                if (_moveSpeed != value)
                {
                    _moveSpeed = value;
                    GDEDataManager.SetFloat(_key, moveSpeedKey, _moveSpeed);
                }
            }
        }

        public float attack_range
        {
            get
            {
                return _attack_range;
            }
            set
            {
                if (_attack_range != value)
                {
                    _attack_range = value;
                    // attack_range and the remaining float properties follow the same
                    // exact-comparison pattern as moveSpeed.
                    GDEDataManager.SetFloat(_key, attack_rangeKey, _attack_range);
                }
            }
        }

        public float flee_speed
        {
            get
            {
                return _flee_speed;
            }
            set
            {
                if (_flee_speed != value)
                {
                    _flee_speed = value;
                    GDEDataManager.SetFloat(_key, flee_speedKey, _flee_speed);
                }
            }
        }

        public float flee_time
        {
            get
            {
                return _flee_time;
            }
            set
            {
                if (_flee_time != value)
                {
                    _flee_time = value;
                    GDEDataManager.SetFloat(_key, flee_timeKey, _flee_time);
                }
            }
        }

        public float flee_distance
        {
            get
            {
                return _flee_distance;
            }
            set
            {
                if (_flee_distance != value)
                {
                    _flee_distance = value;
                    GDEDataManager.SetFloat(_key, flee_distanceKey, _flee_distance);
                }
            }
        }

        /// <summary>
        /// String comparison uses value equality, so assigning an equal string built elsewhere
        /// writes nothing. Null and an empty string count as different, so changing one to the
        /// other is saved through SetString.
        /// </summary>
        public string attack_sp
        {
            get
            {
                return _attack_sp;
            }
            set
            {
                if (_attack_sp != value)
                {
                    _attack_sp = value;
                    GDEDataManager.SetString(_key, attack_spKey, _attack_sp);
                }
            }
        }

        public string attack_sp_value
        {
            get
            {
                return _attack_sp_value;
            }
            set
            {
                if (_attack_sp_value != value)
                {
                    _attack_sp_value = value;
                    GDEDataManager.SetString(_key, attack_sp_valueKey, _attack_sp_value);
                }
            }
        }

        /// <summary>
        /// attack_sp_2 and attack_sp_value_2 mirror the first pair with their own keys, so each of
        /// the two pairs is saved and reset independently.
        /// </summary>
        public string attack_sp_2
        {
            get
            {
                return _attack_sp_2;
            }
            set
            {
                if (_attack_sp_2 != value)
                {
                    _attack_sp_2 = value;
                    GDEDataManager.SetString(_key, attack_sp_2Key, _attack_sp_2);
                }
            }
        }

        public string attack_sp_value_2
        {
            get
            {
                return _attack_sp_value_2;
            }
            set
            {
                if (_attack_sp_value_2 != value)
                {
                    _attack_sp_value_2 = value;
                    GDEDataManager.SetString(_key, attack_sp_value_2Key, _attack_sp_value_2);
                }
            }
        }

        #endregion GDE_DATA




        #region DATA_UTILITY

        /// <summary>
        /// Fills the fields in two passes: first from the given dictionary, then from saved data
        /// with those values as fallbacks, so a value saved for this key overrides the dictionary
        /// one. For example, if the dictionary holds moveSpeed 2 and saved data holds 3, moveSpeed
        /// ends as 3; with nothing saved it stays 2.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            // With no dictionary there is no base to start from, so only saved data is read,
            // falling back to whatever the fields already hold.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }

            // The out parameters write straight into the backing fields, bypassing the setters, so
            // loading never triggers a save of the values just read.
            dict.TryGetIntCa(target_typeKey, out _target_type);
            dict.TryGetIntCa(isHighHpKey, out _isHighHp);
            dict.TryGetIntCa(isLowHpKey, out _isLowHp);
            dict.TryGetIntCa(isHighDeCrticalKey, out _isHighDeCrtical);
            dict.TryGetIntCa(isHighMingZhongKey, out _isHighMingZhong);
            dict.TryGetIntCa(isHighShanbiKey, out _isHighShanbi);
            dict.TryGetIntCa(isHighAtkKey, out _isHighAtk);
            dict.TryGetIntCa(isLowAtkKey, out _isLowAtk);
            dict.TryGetIntCa(isHighDefKey, out _isHighDef);
            dict.TryGetIntCa(isFastAtkKey, out _isFastAtk);
            // Float keys are read with TryGetFloatCa and string keys with TryGetString, matching
            // the type each setter saves them as.
            dict.TryGetFloatCa(moveSpeedKey, out _moveSpeed);
            dict.TryGetFloatCa(attack_rangeKey, out _attack_range);
            dict.TryGetFloatCa(flee_speedKey, out _flee_speed);
            dict.TryGetFloatCa(flee_timeKey, out _flee_time);
            dict.TryGetFloatCa(flee_distanceKey, out _flee_distance);
            dict.TryGetString(attack_spKey, out _attack_sp);
            dict.TryGetString(attack_sp_valueKey, out _attack_sp_value);
            dict.TryGetString(attack_sp_2Key, out _attack_sp_2);
            dict.TryGetString(attack_sp_value_2Key, out _attack_sp_value_2);
            // This must run after the dictionary reads; in the other order the dictionary values
            // would replace anything saved for this key.
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Each GetInt, GetFloat and GetString call is given the field's current value as its
        /// default, so a field with no saved entry keeps what it held. On a fresh instance that is
        /// 0, 0f or null.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            // _key is set first because every read below is made under it, and the setters later
            // save under the same key.
            _key = dataKey;
            _target_type = GDEDataManager.GetInt(_key, target_typeKey, _target_type);
            _isHighHp = GDEDataManager.GetInt(_key, isHighHpKey, _isHighHp);
            _isLowHp = GDEDataManager.GetInt(_key, isLowHpKey, _isLowHp);
            _isHighDeCrtical = GDEDataManager.GetInt(_key, isHighDeCrticalKey, _isHighDeCrtical);
            _isHighMingZhong = GDEDataManager.GetInt(_key, isHighMingZhongKey, _isHighMingZhong);
            _isHighShanbi = GDEDataManager.GetInt(_key, isHighShanbiKey, _isHighShanbi);
            _isHighAtk = GDEDataManager.GetInt(_key, isHighAtkKey, _isHighAtk);
            _isLowAtk = GDEDataManager.GetInt(_key, isLowAtkKey, _isLowAtk);
            _isHighDef = GDEDataManager.GetInt(_key, isHighDefKey, _isHighDef);
            _isFastAtk = GDEDataManager.GetInt(_key, isFastAtkKey, _isFastAtk);
            _moveSpeed = GDEDataManager.GetFloat(_key, moveSpeedKey, _moveSpeed);
            _attack_range = GDEDataManager.GetFloat(_key, attack_rangeKey, _attack_range);
            _flee_speed = GDEDataManager.GetFloat(_key, flee_speedKey, _flee_speed);
            _flee_time = GDEDataManager.GetFloat(_key, flee_timeKey, _flee_time);
            _flee_distance = GDEDataManager.GetFloat(_key, flee_distanceKey, _flee_distance);
            _attack_sp = GDEDataManager.GetString(_key, attack_spKey, _attack_sp);
            _attack_sp_value = GDEDataManager.GetString(_key, attack_sp_valueKey, _attack_sp_value);
            _attack_sp_2 = GDEDataManager.GetString(_key, attack_sp_2Key, _attack_sp_2);
            _attack_sp_value_2 = GDEDataManager.GetString(_key, attack_sp_value_2Key, _attack_sp_value_2);
        }

        /// <summary>
        /// Builds a new dictionary holding the schema name under _gdeSchema, then merges in the
        /// dictionaries that ToGDEDict produces for each property under its key. Values are read
        /// through the properties, so the export holds plain ints, floats and strings rather than
        /// obscured types.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
            // The schema name is a fixed literal here rather than a value taken from SchemaName().
            dict.Add("_gdeSchema", "MonsterSpRoot");
            // A property added to the record must also be added to this call, or it is left out of
            // the exported dictionary.
            dict.Merge(true, target_type.ToGDEDict(target_typeKey), isHighHp.ToGDEDict(isHighHpKey), isLowHp.ToGDEDict(isLowHpKey), isHighDeCrtical.ToGDEDict(isHighDeCrticalKey), isHighMingZhong.ToGDEDict(isHighMingZhongKey), isHighShanbi.ToGDEDict(isHighShanbiKey), isHighAtk.ToGDEDict(isHighAtkKey), isLowAtk.ToGDEDict(isLowAtkKey), isHighDef.ToGDEDict(isHighDefKey), isFastAtk.ToGDEDict(isFastAtkKey), moveSpeed.ToGDEDict(moveSpeedKey), attack_range.ToGDEDict(attack_rangeKey), flee_speed.ToGDEDict(flee_speedKey), flee_time.ToGDEDict(flee_timeKey), flee_distance.ToGDEDict(flee_distanceKey), attack_sp.ToGDEDict(attack_spKey), attack_sp_value.ToGDEDict(attack_sp_valueKey), attack_sp_2.ToGDEDict(attack_sp_2Key), attack_sp_value_2.ToGDEDict(attack_sp_value_2Key));
            return dict;
        }

        /// <summary>
        /// Updates the custom items.
        /// </summary>
        /// <param name="rebuildKeyList">If set to <c>true</c> rebuild key list.</param>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }

        //copy every thing from another one
        public GDEMonsterSpRootData ShallowClone()
        {
            // A fresh GUID string gives the copy its own key, so the copy's saves never touch the
            // source record's saved data. Each assignment goes through the copy's setter, which
            // compares with the new instance's starting values (0, 0f, null). A source isHighHp of
            // 0 therefore writes nothing, while 1 is saved as SetInt(newKey, "isHighHp", 1).
            var key = System.Guid.NewGuid().ToString();
            GDEMonsterSpRootData ret = new GDEMonsterSpRootData(key);
            ret.target_type = target_type;
            ret.isHighHp = isHighHp;
            ret.isLowHp = isLowHp;
            ret.isHighDeCrtical = isHighDeCrtical;
            ret.isHighMingZhong = isHighMingZhong;
            ret.isHighShanbi = isHighShanbi;
            ret.isHighAtk = isHighAtk;
            ret.isLowAtk = isLowAtk;
            ret.isHighDef = isHighDef;
            ret.isFastAtk = isFastAtk;
            ret.moveSpeed = moveSpeed;
            ret.attack_range = attack_range;
            ret.flee_speed = flee_speed;
            ret.flee_time = flee_time;
            ret.flee_distance = flee_distance;
            ret.attack_sp = attack_sp;
            ret.attack_sp_value = attack_sp_value;
            ret.attack_sp_2 = attack_sp_2;
            ret.attack_sp_value_2 = attack_sp_value_2;

            return ret;
        }

        /// <summary>
        /// Returns the same result as ShallowClone. Every field is an int, float or string, and
        /// strings are immutable, so there is no nested data a deeper copy would need to duplicate.
        /// </summary>
        public GDEMonsterSpRootData DeepClone()
        {
            GDEMonsterSpRootData ret = ShallowClone();
            return ret;
        }

        /// <summary>
        /// Resets the saved entry first, then reads the value back from the record's dictionary
        /// straight into the backing field, so the setter does not run. Calling the setter with the
        /// default instead would pass it to SetInt whenever it differed from the current value.
        /// </summary>
        public void Reset_target_type()
        {
            GDEDataManager.ResetToDefault(_key, target_typeKey);
            Dictionary<string, object> _dict;
            // The dictionary is fetched only after the reset, so the value read back reflects the
            // reset rather than the earlier saved change.
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(target_typeKey, out _target_type);
        }

        public void Reset_isHighHp()
        {
            GDEDataManager.ResetToDefault(_key, isHighHpKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isHighHpKey, out _isHighHp);
        }

        public void Reset_isLowHp()
        {
            GDEDataManager.ResetToDefault(_key, isLowHpKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isLowHpKey, out _isLowHp);
        }

        public void Reset_isHighDeCrtical()
        {
            GDEDataManager.ResetToDefault(_key, isHighDeCrticalKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isHighDeCrticalKey, out _isHighDeCrtical);
        }

        public void Reset_isHighMingZhong()
        {
            GDEDataManager.ResetToDefault(_key, isHighMingZhongKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isHighMingZhongKey, out _isHighMingZhong);
        }

        public void Reset_isHighShanbi()
        {
            GDEDataManager.ResetToDefault(_key, isHighShanbiKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isHighShanbiKey, out _isHighShanbi);
        }

        public void Reset_isHighAtk()
        {
            GDEDataManager.ResetToDefault(_key, isHighAtkKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isHighAtkKey, out _isHighAtk);
        }

        public void Reset_isLowAtk()
        {
            GDEDataManager.ResetToDefault(_key, isLowAtkKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isLowAtkKey, out _isLowAtk);
        }

        public void Reset_isHighDef()
        {
            GDEDataManager.ResetToDefault(_key, isHighDefKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isHighDefKey, out _isHighDef);
        }

        public void Reset_isFastAtk()
        {
            GDEDataManager.ResetToDefault(_key, isFastAtkKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetIntCa(isFastAtkKey, out _isFastAtk);
        }

        /// <summary>
        /// Float resets follow the same reset-then-read order as the int ones, reading back through
        /// TryGetFloatCa.
        /// </summary>
        public void Reset_moveSpeed()
        {
            GDEDataManager.ResetToDefault(_key, moveSpeedKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetFloatCa(moveSpeedKey, out _moveSpeed);
        }

        public void Reset_attack_range()
        {
            GDEDataManager.ResetToDefault(_key, attack_rangeKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetFloatCa(attack_rangeKey, out _attack_range);
        }

        public void Reset_flee_speed()
        {
            GDEDataManager.ResetToDefault(_key, flee_speedKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetFloatCa(flee_speedKey, out _flee_speed);
        }

        public void Reset_flee_time()
        {
            GDEDataManager.ResetToDefault(_key, flee_timeKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetFloatCa(flee_timeKey, out _flee_time);
        }

        public void Reset_flee_distance()
        {
            GDEDataManager.ResetToDefault(_key, flee_distanceKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetFloatCa(flee_distanceKey, out _flee_distance);
        }

        /// <summary>
        /// String resets read back with TryGetString, matching the plain string backing fields.
        /// </summary>
        public void Reset_attack_sp()
        {
            GDEDataManager.ResetToDefault(_key, attack_spKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetString(attack_spKey, out _attack_sp);
        }

        public void Reset_attack_sp_value()
        {
            GDEDataManager.ResetToDefault(_key, attack_sp_valueKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetString(attack_sp_valueKey, out _attack_sp_value);
        }

        public void Reset_attack_sp_2()
        {
            GDEDataManager.ResetToDefault(_key, attack_sp_2Key);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetString(attack_sp_2Key, out _attack_sp_2);
        }

        public void Reset_attack_sp_value_2()
        {
            GDEDataManager.ResetToDefault(_key, attack_sp_value_2Key);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetString(attack_sp_value_2Key, out _attack_sp_value_2);
        }

        /// <summary>
        /// Resets every saved entry for this key, then reloads all fields at once through
        /// LoadFromDict instead of reading each one back as the single-field resets do. The reset
        /// calls are independent, so their order does not matter. Every field key must appear here,
        /// though, or the later saved-data pass would bring back that field's changed value.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, target_typeKey);
            GDEDataManager.ResetToDefault(_key, moveSpeedKey);
            GDEDataManager.ResetToDefault(_key, attack_rangeKey);
            GDEDataManager.ResetToDefault(_key, flee_speedKey);
            GDEDataManager.ResetToDefault(_key, flee_timeKey);
            GDEDataManager.ResetToDefault(_key, flee_distanceKey);
            GDEDataManager.ResetToDefault(_key, attack_spKey);
            GDEDataManager.ResetToDefault(_key, attack_sp_valueKey);
            GDEDataManager.ResetToDefault(_key, attack_sp_2Key);
            GDEDataManager.ResetToDefault(_key, attack_sp_value_2Key);
            GDEDataManager.ResetToDefault(_key, isHighHpKey);
            GDEDataManager.ResetToDefault(_key, isLowHpKey);
            GDEDataManager.ResetToDefault(_key, isHighDeCrticalKey);
            GDEDataManager.ResetToDefault(_key, isHighMingZhongKey);
            GDEDataManager.ResetToDefault(_key, isHighShanbiKey);
            GDEDataManager.ResetToDefault(_key, isHighAtkKey);
            GDEDataManager.ResetToDefault(_key, isLowAtkKey);
            GDEDataManager.ResetToDefault(_key, isHighDefKey);
            GDEDataManager.ResetToDefault(_key, isFastAtkKey);
            // LoadFromDict uses the fetched dictionary as the base and then overlays saved data;
            // if Get yields no dictionary, it reads saved data alone.
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            LoadFromDict(_key, _dict);
        }

        #endregion DATA_UTILITY
    }
}
