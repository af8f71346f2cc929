/*
 * Holds two integer hit-point values for one keyed record in obscured fields and mirrors every
 * change into GDEDataManager under that record's key. Values arrive through LoadFromDict or
 * LoadFromSavedData, and SaveToDict flattens them back out with a schema tag. Clones get a fresh
 * GUID key and copy values through the setters. The reset methods ask the manager to reset a
 * field, then re-read the record.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
    public class GDEDestroyRootData : IGDEData
    {
        private ObscuredInt _hpStart;
        private ObscuredInt _hpEnd;

        // --- Properties --- //
        public int hpStart
        {
            get { return _hpStart; }
            set
            {
                // The store is written only on a real change, so assigning the current value
                // triggers no SetInt call.
                if( _hpStart != value )
                {
                    _hpStart = value;
                    GDEDataManager.SetInt(_key, hpStartKey, _hpStart);
                }
            }
        }
        
        public int hpEnd
        {
            get { return _hpEnd; }
            set
            {
                if( _hpEnd != value )
                {
                    _hpEnd = value;
                    GDEDataManager.SetInt(_key, hpEndKey, _hpEnd);
                }
            }
        }
        

        // --- Keys --- //
        static string hpStartKey = "hpStart";
        static string hpEndKey = "hpEnd";
        

        // --- Constructor --- //
        public GDEDestroyRootData( string key ) : base(key)
        {
            // Every instance registers its key at construction, including each clone.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        

        // --- Save / Load --- //
        public override Dictionary<string, object> SaveToDict()
        {
            // Don't save the primary key, it's redundant. 
            Dictionary<string,object> dict = new Dictionary<string,object>();
            dict.Add("_gdeSchema", "DestroyRoot");
            dict.Merge(true, hpStart.ToGDEDict(hpStartKey));
            dict.Merge(true, hpEnd.ToGDEDict(hpEndKey));

            return dict;
        }
        
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            // Stub method that can be overridden.
        }
        
        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {
            _key = dataKey;
            if( dict == null )
            {
                // With no dictionary, values come only from saved data, and the current field
                // values serve as fallbacks.
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetIntCa(hpStartKey, out _hpStart);
            dict.TryGetIntCa(hpEndKey, out _hpEnd);

            // Saved data is read after the dictionary, so a stored value wins. For example,
            // dictionary hpStart 10 and stored 4 gives 4.
            LoadFromSavedData(dataKey);
        }
        
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _hpStart    = GDEDataManager.GetInt(_key, hpStartKey, _hpStart);
            _hpEnd    = GDEDataManager.GetInt(_key, hpEndKey, _hpEnd);
        }
        
        // --- Clone Data --- //
        public GDEDestroyRootData ShallowClone()
        {
            // A new GUID key keeps the clone from sharing the original's store entry.
            string dataKey = System.Guid.NewGuid().ToString();
            
            GDEDestroyRootData newData  = new GDEDestroyRootData(dataKey);
            // Assigning through the setters writes the copied values to the store under the new
            // key whenever they differ.
            newData.hpStart                = this.hpStart;
            newData.hpEnd                = this.hpEnd;

            return newData;
        }
        
        public GDEDestroyRootData DeepClone()
        {
            // With only two integers to copy, a deep clone is the same as a shallow one.
            GDEDestroyRootData newData  = ShallowClone();

            return newData;
        }
        
        
        // --- Resetting --- //
        public void Reset_hpStart()
        {
            GDEDataManager.ResetToDefault(_key, hpStartKey);
            Dictionary<string,object> dict;
            // The whole record is fetched, but only hpStart is re-read, so hpEnd is left
            // unchanged.
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(hpStartKey, out _hpStart);
        }
        
        public void Reset_hpEnd()
        {
            GDEDataManager.ResetToDefault(_key, hpEndKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntCa(hpEndKey, out _hpEnd);
        }
        

        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, hpStartKey);
            GDEDataManager.ResetToDefault(_key, hpEndKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            // LoadFromDict also re-applies saved data after reading the dictionary.
            LoadFromDict(_key, dict);
        }
    }
}
