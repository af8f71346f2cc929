/*
 * Keeps one story-scene record as five tamper-protected integers tied to a data key, and keeps
 * them in step with GDEDataManager. The constructor registers the key under this type's schema.
 * LoadFromDict fills the fields from a dictionary and then lets LoadFromSavedData replace them
 * with what GDEDataManager returns. Each setter writes to GDEDataManager only when the value
 * changes. The Reset methods call ResetToDefault and reread the fields, and SaveToDict and
 * ShallowClone export or copy the current values.
 */
namespace GameDataEditor
{
    using CodeStage.AntiCheat.ObscuredTypes;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every field belongs to the single record named by _key, which both load methods reassign
    /// before they read anything.
    /// </summary>
    public class GDEStoryRootData : IGDEData
    {
        /// <summary>
        /// The static key strings name each field in incoming dictionaries, in GDEDataManager calls
        /// and in SaveToDict output. Renaming one means earlier saved or exported data for that
        /// field no longer matches.
        /// </summary>
        private static string msg_countKey = "msg_count";
        /// <summary>
        /// Values are held as ObscuredInt and cast to int on every read and write, so the
        /// properties below expose only plain ints.
        /// </summary>
        private ObscuredInt _msg_count;
        private ObscuredInt _over_type;
        private ObscuredInt _player_dir;
        private ObscuredInt _player_sit_type;
        private ObscuredInt _type;
        private static string over_typeKey = "over_type";
        private static string player_dirKey = "player_dir";
        private static string player_sit_typeKey = "player_sit_type";
        private static string typeKey = "type";

        /// <summary>
        /// Registers the key with GDEDataManager under this type's schema name; ShallowClone
        /// depends on this for each fresh GUID key it creates.
        /// </summary>
        public GDEStoryRootData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName<GDEStoryRootData>(), key);
        }

        /// <summary>
        /// Returns a ShallowClone; because every field is an int, that copy already carries all of
        /// the data, under a new key.
        /// </summary>
        public GDEStoryRootData DeepClone()
        {
            GDEStoryRootData data = this.ShallowClone();
            return data;
        }

        /// <summary>
        /// Fields are filled from dict first and LoadFromSavedData runs last, so whatever GetInt
        /// returns for a key replaces the dictionary value. With a null dict only the saved-data
        /// pass runs, starting from the fields' current values.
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
                dict.TryGetIntCa(msg_countKey, out this._msg_count);
                dict.TryGetIntCa(typeKey, out this._type);
                dict.TryGetIntCa(over_typeKey, out this._over_type);
                dict.TryGetIntCa(player_sit_typeKey, out this._player_sit_type);
                dict.TryGetIntCa(player_dirKey, out this._player_dir);
                this.LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Each GetInt call receives the field's current value as its third argument, so values
        /// just taken from a dictionary are what it is given to fall back on.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            this._key = dataKey;
            this._msg_count = (ObscuredInt) GDEDataManager.GetInt(this._key, msg_countKey, (int) this._msg_count);
            this._type = (ObscuredInt) GDEDataManager.GetInt(this._key, typeKey, (int) this._type);
            this._over_type = (ObscuredInt) GDEDataManager.GetInt(this._key, over_typeKey, (int) this._over_type);
            this._player_sit_type = (ObscuredInt) GDEDataManager.GetInt(this._key, player_sit_typeKey, (int) this._player_sit_type);
            this._player_dir = (ObscuredInt) GDEDataManager.GetInt(this._key, player_dirKey, (int) this._player_dir);
        }

        public int msg_count
        {
            get
            {
                return (int) this._msg_count;
            }
            set
            {
                // Writes to GDEDataManager only on a real change: setting msg_count to 3 when it
                // already holds 3 makes no SetInt call. The other four properties follow the same
                // pattern.
                if (((int) this._msg_count) != value)
                {
                    this._msg_count = (ObscuredInt) value;
                    GDEDataManager.SetInt(this._key, msg_countKey, (int) this._msg_count);
                }
            }
        }

        public int over_type
        {
            get
            {
                return (int) this._over_type;
            }
            set
            {
                if (((int) this._over_type) != value)
                {
                    this._over_type = (ObscuredInt) value;
                    GDEDataManager.SetInt(this._key, over_typeKey, (int) this._over_type);
                }
            }
        }

        public int player_dir
        {
            get
            {
                return (int) this._player_dir;
            }
            set
            {
                if (((int) this._player_dir) != value)
                {
                    this._player_dir = (ObscuredInt) value;
                    GDEDataManager.SetInt(this._key, player_dirKey, (int) this._player_dir);
                }
            }
        }

        public int player_sit_type
        {
            get
            {
                return (int) this._player_sit_type;
            }
            set
            {
                if (((int) this._player_sit_type) != value)
                {
                    this._player_sit_type = (ObscuredInt) value;
                    GDEDataManager.SetInt(this._key, player_sit_typeKey, (int) this._player_sit_type);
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

        /// <summary>
        /// Does nothing: the record has only int fields, and rebuildKeyList is ignored.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }


        public GDEStoryRootData ShallowClone()
        {
            // The copy gets a fresh GUID key, so it never shares saved entries with the source.
            // Its properties are set through the setters, so each copied value that differs from
            // the new record's current one is written with SetInt under the new key.
            string key = Guid.NewGuid().ToString();
            return new GDEStoryRootData(key) { msg_count = this.msg_count, type = this.type, over_type = this.over_type, player_sit_type = this.player_sit_type, player_dir = this.player_dir };
        }

        public override Dictionary<string, object> SaveToDict()
        {
            // The _gdeSchema entry names the schema, and each field is then merged in as its own
            // entry under its key.
            Dictionary<string, object> a = new Dictionary<string, object>();
            a.Add("_gdeSchema", "StoryRoot");
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.msg_count.ToGDEDict(msg_countKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.type.ToGDEDict(typeKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.over_type.ToGDEDict(over_typeKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.player_sit_type.ToGDEDict(player_sit_typeKey) });
            a.Merge<string, object>(true, new Dictionary<string, object>[] { this.player_dir.ToGDEDict(player_dirKey) });
            return a;
        }

        /// <summary>
        /// Resets the stored value for this key, then rereads only msg_count from the dictionary
        /// that Get returns. The field is assigned directly, so no SetInt follows. The other
        /// single-field Reset methods work the same way.
        /// </summary>
        public void Reset_msg_count()
        {
            GDEDataManager.ResetToDefault(this._key, msg_countKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetIntCa(msg_countKey, out this._msg_count);
        }

        public void Reset_over_type()
        {
            GDEDataManager.ResetToDefault(this._key, over_typeKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetIntCa(over_typeKey, out this._over_type);
        }

        public void Reset_player_dir()
        {
            GDEDataManager.ResetToDefault(this._key, player_dirKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetIntCa(player_dirKey, out this._player_dir);
        }

        public void Reset_player_sit_type()
        {
            GDEDataManager.ResetToDefault(this._key, player_sit_typeKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetIntCa(player_sit_typeKey, out this._player_sit_type);
        }

        public void Reset_type()
        {
            GDEDataManager.ResetToDefault(this._key, typeKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            a.TryGetIntCa(typeKey, out this._type);
        }

        /// <summary>
        /// Resets all five keys first and reloads once at the end. LoadFromDict then reads every
        /// field from the returned dictionary and runs LoadFromSavedData over them.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(this._key, msg_countKey);
            GDEDataManager.ResetToDefault(this._key, typeKey);
            GDEDataManager.ResetToDefault(this._key, over_typeKey);
            GDEDataManager.ResetToDefault(this._key, player_sit_typeKey);
            GDEDataManager.ResetToDefault(this._key, player_dirKey);
            Dictionary<string, object> a;
            GDEDataManager.Get(this._key, out a);
            this.LoadFromDict(this._key, a);
        }
    }
}
