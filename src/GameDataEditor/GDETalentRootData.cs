/*
 * Keeps one talent record under a data key: an image id and a type as tamper-protected ints, two
 * tamper-protected float values, and plain strings for a buff, two names and two descriptions. The
 * constructor registers the key under this type's schema. LoadFromDict fills the fields from a
 * dictionary and then lets LoadFromSavedData replace them with what GDEDataManager returns.
 * Setters write through to GDEDataManager only on change, and the Reset methods call
 * ResetToDefault and reread. The get_col_ overrides hand the name and description strings to the
 * base type, and SaveToDict and ShallowClone export or copy the current values.
 */
namespace GameDataEditor
{
    using CodeStage.AntiCheat.ObscuredTypes;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// All nine fields belong to the record named by _key, which both load methods reassign before
    /// reading.
    /// </summary>
    public class GDETalentRootData : IGDEData
    {
        /// <summary>
        /// These static strings key each field in dictionaries, in GDEDataManager calls and in
        /// SaveToDict output. Renaming one breaks the match with data saved or exported under the
        /// old name.
        /// </summary>
        private static string buff1Key = "buff1";
        private static string desc_enKey = "desc_en";
        private static string descKey = "desc";
        private static string imgIdKey = "imgId";
        /// <summary>
        /// Numbers are held as ObscuredInt or ObscuredFloat and cast on every access. The five
        /// strings are kept as ordinary strings with no such protection.
        /// </summary>
        private ObscuredInt _imgId;
        private string _name;
        private string _name_en;
        private string _buff1;
        private ObscuredInt _type;
        private string _desc;
        private ObscuredFloat _value1;
        private ObscuredFloat _value2;
        private string _desc_en;
        private static string name_enKey = "name_en";
        private static string nameKey = "name";
        private static string typeKey = "type";
        private static string value1Key = "value1";
        private static string value2Key = "value2";

        /// <summary>
        /// Registers the key with GDEDataManager under this type's schema name; every clone passes
        /// through here with its own GUID key.
        /// </summary>
        public GDETalentRootData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName<GDETalentRootData>(), key);
        }

        /// <summary>
        /// Returns a ShallowClone. The fields are numbers or strings, and .NET strings are
        /// immutable, so the shared string references cannot change the source through the copy.
        /// </summary>
        public GDETalentRootData DeepClone()
        {
            GDETalentRootData data = this.ShallowClone();
            return data;
        }

        /// <summary>
        /// Reads ints, then floats, then strings from dict, and only then calls LoadFromSavedData,
        /// so values returned by GDEDataManager replace the dictionary ones. With a null dict only
        /// the saved-data pass runs, on the fields' current values.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            this._key = dataKey;
            if (dict == null)
            {
                this.LoadFromSavedData(dataKey);
            }
            else
            {
                dict.TryGetIntCa(imgIdKey, out this._imgId);
                dict.TryGetIntCa(typeKey, out this._type);
                dict.TryGetFloatCa(value1Key, out this._value1);
                dict.TryGetFloatCa(value2Key, out this._value2);
                dict.TryGetString(nameKey, out this._name);
                dict.TryGetString(descKey, out this._desc);
                dict.TryGetString(buff1Key, out this._buff1);
                dict.TryGetString(name_enKey, out this._name_en);
                dict.TryGetString(desc_enKey, out this._desc_en);
                this.LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Each GetInt, GetFloat or GetString call receives the field's current value as its last
        /// argument, so values just read from a dictionary are what it is given to fall back on.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            this._key = dataKey;
            this._imgId = (ObscuredInt) GDEDataManager.GetInt(this._key, imgIdKey, (int) this._imgId);
            this._type = (ObscuredInt) GDEDataManager.GetInt(this._key, typeKey, (int) this._type);
            this._value1 = (ObscuredFloat) GDEDataManager.GetFloat(this._key, value1Key, (float) this._value1);
            this._value2 = (ObscuredFloat) GDEDataManager.GetFloat(this._key, value2Key, (float) this._value2);
            this._name = GDEDataManager.GetString(this._key, nameKey, this._name);
            this._desc = GDEDataManager.GetString(this._key, descKey, this._desc);
            this._buff1 = GDEDataManager.GetString(this._key, buff1Key, this._buff1);
            this._name_en = GDEDataManager.GetString(this._key, name_enKey, this._name_en);
            this._desc_en = GDEDataManager.GetString(this._key, desc_enKey, this._desc_en);
        }

        public int imgId
        {
            get
            {
                return (int) this._imgId;
            }
            set
            {
                // Writes only on a real change: assigning the imgId already held makes no SetInt
                // call. The type property follows the same pattern.
                if (((int) this._imgId) != value)
                {
                    this._imgId = (ObscuredInt) value;
                    GDEDataManager.SetInt(this._key, imgIdKey, (int) this._imgId);
                }
            }
        }

        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                // String != compares content, so an equal string from another source makes no
                // SetString call, and null assigned over null also counts as unchanged. The desc,
                // buff1, name_en and desc_en setters behave identically.
                if (this._name != value)
                {
                    this._name = value;
                    GDEDataManager.SetString(this._key, nameKey, this._name);
                }
            }
        }

        public string desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                if (this._desc != value)
                {
                    this._desc = value;
                    GDEDataManager.SetString(this._key, descKey, this._desc);
                }
            }
        }

        public string buff1
        {
            get
            {
                return this._buff1;
            }
            set
            {
                if (this._buff1 != value)
                {
                    this._buff1 = value;
                    GDEDataManager.SetString(this._key, buff1Key, this._buff1);
                }
            }
        }

        public string name_en
        {
            get
            {
                return this._name_en;
            }
            set
            {
                if (this._name_en != value)
                {
                    this._name_en = value;
                    GDEDataManager.SetString(this._key, name_enKey, this._name_en);
                }
            }
        }

        public string desc_en
        {
            get
            {
                return this._desc_en;
            }
            set
            {
                if (this._desc_en != value)
                {
                    this._desc_en = value;
                    GDEDataManager.SetString(this._key, desc_enKey, this._desc_en);
                }
            }
        }

        public int type
        {
            get
            {
                return (int) this._type;
            }
            set
            {
                if (((int) this._type) != value)
                {
                    this._type = (ObscuredInt) value;
                    GDEDataManager.SetInt(this._key, typeKey, (int) this._type);
                }
            }
        }

        public float value1
        {
            get
            {
                return (float) this._value1;
            }
            set
            {
                // The float comparison is exact. A value off by a rounding step counts as changed
                // and is written, and NaN never equals itself, so assigning NaN calls SetFloat
                // every time. value2 behaves the same.
                if (((float) this._value1) != value)
                {
                    this._value1 = (ObscuredFloat) value;
                    GDEDataManager.SetFloat(this._key, value1Key, (float) this._value1);
                }
            }
        }

        public float value2
        {
            get
            {
                return (float) this._value2;
            }
            set
            {
                if (((float) this._value2) != value)
                {
                    this._value2 = (ObscuredFloat) value;
                    GDEDataManager.SetFloat(this._key, value2Key, (float) this._value2);
                }
            }
        }

		/// <summary>
		/// 获取天赋名字
		/// </summary>
		/// <returns>The col name.</returns>
		public override string get_col_name()
		{
			// Returns the backing field directly, giving the same result as the name getter
			// without converting anything. The other three get_col_ overrides do the same for
			// name_en, desc and desc_en.
			return _name;
		}

		/// <summary>
		/// 获取天赋英语名字
		/// </summary>
		/// <returns>The col name en.</returns>
		public override string get_col_name_en()
		{
			return _name_en;
		}

		/// <summary>
		/// 获取天赋描述
		/// </summary>
		/// <returns>The col desc.</returns>
		public override string get_col_desc()
		{
			return _desc;
		}

		/// <summary>
		/// 获取天赋英文描述
		/// </summary>
		/// <returns>The col desc en.</returns>
		public override string get_col_desc_en()
		{
			return _desc_en;
		}

        /// <summary>
        /// Does nothing: all fields are plain numbers or strings, and rebuildKeyList is ignored.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }


        public GDETalentRootData ShallowClone()
        {
            // The copy gets a fresh GUID key, so it never shares saved entries with the source.
            // Its nine properties are set through the setters, so each value that differs from the
            // new record's current one is written to GDEDataManager under the new key.
            string key = Guid.NewGuid().ToString();
            return new GDETalentRootData(key) { imgId = this.imgId, name = this.name, desc = this.desc, type = this.type, value1 = this.value1, value2 = this.value2, buff1 = this.buff1, name_en = this.name_en, desc_en = this.desc_en };
        }

        public override Dictionary<string, object> SaveToDict()
        {
            // Starts with the _gdeSchema entry, then merges each field in as its own entry, in the
            // same order LoadFromDict reads them.
            Dictionary<string, object> a = new Dictionary<string, object>();
            a.Add("_gdeSchema", "TalentRoot");
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.imgId.ToGDEDict(imgIdKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.type.ToGDEDict(typeKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.value1.ToGDEDict(value1Key) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.value2.ToGDEDict(value2Key) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.name.ToGDEDict(nameKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.desc.ToGDEDict(descKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.buff1.ToGDEDict(buff1Key) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.name_en.ToGDEDict(name_enKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.desc_en.ToGDEDict(desc_enKey) });
            return a;
        }

        /// <summary>
        /// Resets the stored buff1 for this key, then rereads just that field from the dictionary
        /// Get returns. The field is assigned directly, bypassing the setter, so no SetString
        /// follows.
        /// </summary>
        public void Reset_buff1()
        {
            GDEDataManager.ResetToDefault(this._key, buff1Key);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetString(buff1Key, out this._buff1);
        }

        public void Reset_desc()
        {
            GDEDataManager.ResetToDefault(this._key, descKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetString(descKey, out this._desc);
        }

        public void Reset_desc_en()
        {
            GDEDataManager.ResetToDefault(this._key, desc_enKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetString(desc_enKey, out this._desc_en);
        }

        /// <summary>
        /// Numeric resets reread with the matching typed reader: TryGetIntCa for imgId and type,
        /// and TryGetFloatCa for value1 and value2. Mixing them up would load the wrong obscured
        /// type.
        /// </summary>
        public void Reset_imgId()
        {
            GDEDataManager.ResetToDefault(this._key, imgIdKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetIntCa(imgIdKey, out this._imgId);
        }

        public void Reset_name()
        {
            GDEDataManager.ResetToDefault(this._key, nameKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetString(nameKey, out this._name);
        }

        public void Reset_name_en()
        {
            GDEDataManager.ResetToDefault(this._key, name_enKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetString(name_enKey, out this._name_en);
        }

        public void Reset_type()
        {
            GDEDataManager.ResetToDefault(this._key, typeKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetIntCa(typeKey, out this._type);
        }

        public void Reset_value1()
        {
            GDEDataManager.ResetToDefault(this._key, value1Key);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetFloatCa(value1Key, out this._value1);
        }

        public void Reset_value2()
        {
            GDEDataManager.ResetToDefault(this._key, value2Key);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetFloatCa(value2Key, out this._value2);
        }

        /// <summary>
        /// The reset order here differs from the load order, which does not matter: every key is
        /// reset before the single reload, and LoadFromDict then rereads all nine fields and runs
        /// LoadFromSavedData.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(this._key, nameKey);
            GDEDataManager.ResetToDefault(this._key, descKey);
            GDEDataManager.ResetToDefault(this._key, imgIdKey);
            GDEDataManager.ResetToDefault(this._key, typeKey);
            GDEDataManager.ResetToDefault(this._key, value1Key);
            GDEDataManager.ResetToDefault(this._key, value2Key);
            GDEDataManager.ResetToDefault(this._key, buff1Key);
            GDEDataManager.ResetToDefault(this._key, name_enKey);
            GDEDataManager.ResetToDefault(this._key, desc_enKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            this.LoadFromDict(this._key, a);
        }
    }
}
