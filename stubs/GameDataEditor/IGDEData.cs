// Stand-in for Game Data Editor's runtime base class IGDEData (namespace GameDataEditor), with the
// game's own column getters (get_col_name/_en, get_col_desc/_en, get_col_first_name/_en,
// get_col_desc_more/_en) that LangUtil.getTrue reads; a record without such a column answers null.
using System.Collections.Generic;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public IGDEData()
        {
        }

        /// <summary>
        /// Loads the record stored under key: its values from the data file (none for a key the file
        /// lacks, e.g. a clone's Guid key), then the changed values kept by GDEDataManager. The game
        /// reads a record right after constructing it (e.g. new GDEItemRootData(key).name).
        /// </summary>
        public IGDEData(string key)
        {
            _key = key;
            Dictionary<string, object> dict;
            GDEDataManager.Get(key, out dict);
            LoadFromDict(key, dict);
        }

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
        public abstract Dictionary<string, object> SaveToDict();
        public abstract void UpdateCustomItems(bool rebuildKeyList);

        public virtual string get_col_name() { return null; }
        public virtual string get_col_name_en() { return null; }
        public virtual string get_col_desc() { return null; }
        public virtual string get_col_desc_en() { return null; }
        public virtual string get_col_first_name() { return null; }
        public virtual string get_col_first_name_en() { return null; }
        public virtual string get_col_desc_more() { return null; }
        public virtual string get_col_desc_more_en() { return null; }
    }

    public static class IGDEDataExtensions
    {
        /// <summary>The schema name of a GDE data class: its name without "GDE" and "Data" (GDEBuffRootData -> "BuffRoot").</summary>
        public static string SchemaName<T>(this T data) where T : IGDEData
        {
            return GDEDataManager.SchemaNameOf(data != null ? data.GetType() : typeof(T));
        }
    }
}
