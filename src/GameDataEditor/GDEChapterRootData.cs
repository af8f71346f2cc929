/*
 * Keeps one ChapterRoot record in memory and mirrors every change into GDEDataManager under the
 * record's key. Ints are held as ObscuredInt and strings as plain fields; each property setter
 * compares against the current value and writes through only when it differs. LoadFromDict seeds
 * the fields from a schema dictionary and then LoadFromSavedData overlays any saved values, so
 * saved data wins over the dictionary. The Reset methods restore manager defaults and pull them
 * back into the fields, while SaveToDict and the clone methods read and write through the public
 * properties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Each instance is tied to one record key, held in _key by the base type, and every read or
    /// write to GDEDataManager goes through that key, so two instances built with the same key
    /// share stored values.
    /// </summary>
    public class GDEChapterRootData : IGDEData
    {
        /// <summary>
        /// Integer fields are ObscuredInt, so each value sits encoded in memory; it is converted to
        /// int on every read and back on every assignment.
        /// </summary>
        private ObscuredInt _difficult;
        private ObscuredInt _chapter_id;
        private ObscuredInt _img_id;
        private ObscuredInt _monster_count;
        private ObscuredInt _s_monster_count;
        private ObscuredInt _search_count;
        private ObscuredInt _car_count;
        private ObscuredInt _boom_car_count;
        private ObscuredInt _box_count;
        private ObscuredInt _cup_count;
        /// <summary>
        /// String fields stay null until LoadFromDict, LoadFromSavedData, a Reset method or a
        /// setter fills them.
        /// </summary>
        private string _first_name;
        private string _first_name_en;
        private string _name;
        private string _name_en;
        /// <summary>
        /// The five s_item slots are handled identically, each with its own key, property and reset
        /// method.
        /// </summary>
        private string _s_item_1;
        private string _s_item_2;
        private string _s_item_3;
        private string _s_item_4;
        private string _s_item_5;
    
        /// <summary>
        /// The base constructor receives the key, and the record is then registered with
        /// GDEDataManager under this type's schema name, so constructing an instance has a side
        /// effect even if no value is ever set.
        /// </summary>
        public GDEChapterRootData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName<GDEChapterRootData>(), key);
        }
    
        #region Properties (Backed by saved data, changes are saved when values are changed)

        /// <summary>
        /// Setting an equal value does nothing. A new value first updates the obscured field and
        /// then writes the plain int to GDEDataManager, so the in-memory value and the stored value
        /// stay the same. All the int properties below follow this pattern, each with its own key.
        /// </summary>
        public int difficult
        {
            get { return (int) _difficult; }
            set
            {
                // The check compares as int because the field holds an encoded value. Skipping
                // equal values is also what makes ShallowClone leave unchanged fields unwritten.
                if ((int) _difficult != value)
                {
                    _difficult = value;
                    GDEDataManager.SetInt(_key, difficultKey, (int) _difficult);
                }
            }
        }
        public int chapter_id
        {
            get { return (int) _chapter_id; }
            set
            {
                if ((int) _chapter_id != value)
                {
                    _chapter_id = value;
                    GDEDataManager.SetInt(_key, chapter_idKey, (int) _chapter_id);
                }
            }
        }
        public int img_id
        {
            get { return (int) _img_id; }
            set
            {
                if ((int) _img_id != value)
                {
                    _img_id = value;
                    GDEDataManager.SetInt(_key, img_idKey, (int) _img_id);
                }
            }
        }
        public int monster_count
        {
            get { return (int) _monster_count; }
            set
            {
                if ((int) _monster_count != value)
                {
                    _monster_count = value;
                    GDEDataManager.SetInt(_key, monster_countKey, (int) _monster_count);
                }
            }
        }
        public int s_monster_count
        {
            get { return (int) _s_monster_count; }
            set
            {
                if ((int) _s_monster_count != value)
                {
                    _s_monster_count = value;
                    GDEDataManager.SetInt(_key, s_monster_countKey, (int) _s_monster_count);
                }
            }
        }
        public int search_count
        {
            get { return (int) _search_count; }
            set
            {
                if ((int) _search_count != value)
                {
                    _search_count = value;
                    GDEDataManager.SetInt(_key, search_countKey, (int) _search_count);
                }
            }
        }
        public int car_count
        {
            get { return (int) _car_count; }
            set
            {
                if ((int) _car_count != value)
                {
                    _car_count = value;
                    GDEDataManager.SetInt(_key, car_countKey, (int) _car_count);
                }
            }
        }
        public int boom_car_count
        {
            get { return (int) _boom_car_count; }
            set
            {
                if ((int) _boom_car_count != value)
                {
                    _boom_car_count = value;
                    GDEDataManager.SetInt(_key, boom_car_countKey, (int) _boom_car_count);
                }
            }
        }
        public int box_count
        {
            get { return (int) _box_count; }
            set
            {
                if ((int) _box_count != value)
                {
                    _box_count = value;
                    GDEDataManager.SetInt(_key, box_countKey, (int) _box_count);
                }
            }
        }
        public int cup_count
        {
            get { return (int) _cup_count; }
            set
            {
                if ((int) _cup_count != value)
                {
                    _cup_count = value;
                    GDEDataManager.SetInt(_key, cup_countKey, (int) _cup_count);
                }
            }
        }
        /// <summary>
        /// String properties compare with the string != operator, which tests value equality.
        /// Assigning an equal string, or null over null, therefore writes nothing.
        /// </summary>
        public string first_name
        {
            get { return _first_name; }
            set
            {
                if (_first_name != value)
                {
                    _first_name = value;
                    GDEDataManager.SetString(_key, first_nameKey, _first_name);
                }
            }
        }
        /// <summary>
        /// The override returns the same backing field as the first_name getter and never writes
        /// anything.
        /// </summary>
        public override string get_col_first_name()
        {
            return _first_name;
        }
        public override string get_col_first_name_en()
        {
            return _first_name_en;
        }
        public string first_name_en
        {
            get { return _first_name_en; }
            set
            {
                if (_first_name_en != value)
                {
                    _first_name_en = value;
                    GDEDataManager.SetString(_key, first_name_enKey, _first_name_en);
                }
            }
        }
        /// <summary>
        /// name and name_en are separate fields; get_col_name and get_col_name_en return them to
        /// callers that hold only a base-type reference.
        /// </summary>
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
        /// <summary>
        /// Like the property getter, this reads the field directly and does not consult
        /// GDEDataManager.
        /// </summary>
        public override string get_col_name()
        {
            return _name;
        }
        public override string get_col_name_en()
        {
            return _name_en;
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
        public string s_item_1
        {
            get { return _s_item_1; }
            set
            {
                if (_s_item_1 != value)
                {
                    _s_item_1 = value;
                    GDEDataManager.SetString(_key, s_item_1Key, _s_item_1);
                }
            }
        }
        public string s_item_2
        {
            get { return _s_item_2; }
            set
            {
                if (_s_item_2 != value)
                {
                    _s_item_2 = value;
                    GDEDataManager.SetString(_key, s_item_2Key, _s_item_2);
                }
            }
        }
        public string s_item_3
        {
            get { return _s_item_3; }
            set
            {
                if (_s_item_3 != value)
                {
                    _s_item_3 = value;
                    GDEDataManager.SetString(_key, s_item_3Key, _s_item_3);
                }
            }
        }
        public string s_item_4
        {
            get { return _s_item_4; }
            set
            {
                if (_s_item_4 != value)
                {
                    _s_item_4 = value;
                    GDEDataManager.SetString(_key, s_item_4Key, _s_item_4);
                }
            }
        }
        public string s_item_5
        {
            get { return _s_item_5; }
            set
            {
                if (_s_item_5 != value)
                {
                    _s_item_5 = value;
                    GDEDataManager.SetString(_key, s_item_5Key, _s_item_5);
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a fresh dictionary tagged with the schema name ChapterRoot and merges in one
        /// entry per field. Each entry comes from ToGDEDict under the same key string that
        /// LoadFromDict reads, so the output can be fed back into LoadFromDict. Values are read
        /// through the getters, so the current in-memory values are exported.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "ChapterRoot");
            dict.Merge(true, this.difficult.ToGDEDict(difficultKey));
            dict.Merge(true, this.chapter_id.ToGDEDict(chapter_idKey));
            dict.Merge(true, this.img_id.ToGDEDict(img_idKey));
            dict.Merge(true, this.monster_count.ToGDEDict(monster_countKey));
            dict.Merge(true, this.s_monster_count.ToGDEDict(s_monster_countKey));
            dict.Merge(true, this.search_count.ToGDEDict(search_countKey));
            dict.Merge(true, this.car_count.ToGDEDict(car_countKey));
            dict.Merge(true, this.boom_car_count.ToGDEDict(boom_car_countKey));
            dict.Merge(true, this.box_count.ToGDEDict(box_countKey));
            dict.Merge(true, this.cup_count.ToGDEDict(cup_countKey));
            dict.Merge(true, this.first_name.ToGDEDict(first_nameKey));
            dict.Merge(true, this.first_name_en.ToGDEDict(first_name_enKey));
            dict.Merge(true, this.name.ToGDEDict(nameKey));
            dict.Merge(true, this.name_en.ToGDEDict(name_enKey));
            dict.Merge(true, this.s_item_1.ToGDEDict(s_item_1Key));
            dict.Merge(true, this.s_item_2.ToGDEDict(s_item_2Key));
            dict.Merge(true, this.s_item_3.ToGDEDict(s_item_3Key));
            dict.Merge(true, this.s_item_4.ToGDEDict(s_item_4Key));
            dict.Merge(true, this.s_item_5.ToGDEDict(s_item_5Key));
            return dict;
        }
        /// <summary>
        /// The body is empty. The record holds only ints and strings, so neither value of
        /// rebuildKeyList changes anything here.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        
        /// <summary>
        /// With a null dictionary, only saved data is read. Otherwise every field is first taken
        /// from the dictionary, and then LoadFromSavedData overlays saved values, using the
        /// dictionary value as the fallback. For example, a dictionary cup_count of 3 with a saved
        /// cup_count of 5 ends at 5; with nothing saved it stays 3.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // _key must be set before either branch, because the saved-data lookups use it.
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else
            {
                // Because these are out arguments, the calls always assign the field, so whatever
                // the helper yields for a missing key replaces the previous value. Fields are
                // written directly rather than through the setters, so nothing is written back to
                // GDEDataManager here.
                dict.TryGetIntCa(difficultKey, out _difficult);
                dict.TryGetIntCa(chapter_idKey, out _chapter_id);
                dict.TryGetIntCa(img_idKey, out _img_id);
                dict.TryGetIntCa(monster_countKey, out _monster_count);
                dict.TryGetIntCa(s_monster_countKey, out _s_monster_count);
                dict.TryGetIntCa(search_countKey, out _search_count);
                dict.TryGetIntCa(car_countKey, out _car_count);
                dict.TryGetIntCa(boom_car_countKey, out _boom_car_count);
                dict.TryGetIntCa(box_countKey, out _box_count);
                dict.TryGetIntCa(cup_countKey, out _cup_count);
                dict.TryGetString(first_nameKey, out _first_name);
                dict.TryGetString(first_name_enKey, out _first_name_en);
                dict.TryGetString(nameKey, out _name);
                dict.TryGetString(name_enKey, out _name_en);
                dict.TryGetString(s_item_1Key, out _s_item_1);
                dict.TryGetString(s_item_2Key, out _s_item_2);
                dict.TryGetString(s_item_3Key, out _s_item_3);
                dict.TryGetString(s_item_4Key, out _s_item_4);
                dict.TryGetString(s_item_5Key, out _s_item_5);
                // This has to run after the dictionary reads so that saved values take precedence
                // over dictionary values.
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Each lookup passes the field's current value as the default, so a field with no saved
        /// entry keeps what it already held, such as a value just copied from a dictionary. _key is
        /// assigned first because every lookup uses it.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            
            // The int returned by GDEDataManager is cast back to ObscuredInt so the field stays
            // encoded in memory.
            _difficult = (ObscuredInt) GDEDataManager.GetInt(_key, difficultKey, (int) _difficult);
            _chapter_id = (ObscuredInt) GDEDataManager.GetInt(_key, chapter_idKey, (int) _chapter_id);
            _img_id = (ObscuredInt) GDEDataManager.GetInt(_key, img_idKey, (int) _img_id);
            _monster_count = (ObscuredInt) GDEDataManager.GetInt(_key, monster_countKey, (int) _monster_count);
            _s_monster_count = (ObscuredInt) GDEDataManager.GetInt(_key, s_monster_countKey, (int) _s_monster_count);
            _search_count = (ObscuredInt) GDEDataManager.GetInt(_key, search_countKey, (int) _search_count);
            _car_count = (ObscuredInt) GDEDataManager.GetInt(_key, car_countKey, (int) _car_count);
            _boom_car_count = (ObscuredInt) GDEDataManager.GetInt(_key, boom_car_countKey, (int) _boom_car_count);
            _box_count = (ObscuredInt) GDEDataManager.GetInt(_key, box_countKey, (int) _box_count);
            _cup_count = (ObscuredInt) GDEDataManager.GetInt(_key, cup_countKey, (int) _cup_count);
            _first_name = GDEDataManager.GetString(_key, first_nameKey, _first_name);
            _first_name_en = GDEDataManager.GetString(_key, first_name_enKey, _first_name_en);
            _name = GDEDataManager.GetString(_key, nameKey, _name);
            _name_en = GDEDataManager.GetString(_key, name_enKey, _name_en);
            _s_item_1 = GDEDataManager.GetString(_key, s_item_1Key, _s_item_1);
            _s_item_2 = GDEDataManager.GetString(_key, s_item_2Key, _s_item_2);
            _s_item_3 = GDEDataManager.GetString(_key, s_item_3Key, _s_item_3);
            _s_item_4 = GDEDataManager.GetString(_key, s_item_4Key, _s_item_4);
            _s_item_5 = GDEDataManager.GetString(_key, s_item_5Key, _s_item_5);

        }  

        /// <summary>
        /// Creates a new record under a fresh key, which the constructor registers, and copies
        /// values through the setters, so each copied value is also written to GDEDataManager under
        /// the new key. Because the setters skip unchanged values, a field equal to the new
        /// object's starting value, such as a null string, is not written for the clone. A
        /// chapter_id of 3, by contrast, leads to SetInt(newKey, chapter_idKey, 3).
        /// </summary>
        public GDEChapterRootData ShallowClone()
        {
            // A new GUID string keeps the clone's saved data apart from the source record's
            // entries.
            var newKey = Guid.NewGuid().ToString();
            var data = new GDEChapterRootData(newKey);
                data.difficult = difficult;
                data.chapter_id = chapter_id;
                data.img_id = img_id;
                data.monster_count = monster_count;
                data.s_monster_count = s_monster_count;
                data.search_count = search_count;
                data.car_count = car_count;
                data.boom_car_count = boom_car_count;
                data.box_count = box_count;
                data.cup_count = cup_count;
                data.first_name = first_name;
                data.first_name_en = first_name_en;
                data.name = name;
                data.name_en = name_en;
                data.s_item_1 = s_item_1;
                data.s_item_2 = s_item_2;
                data.s_item_3 = s_item_3;
                data.s_item_4 = s_item_4;
                data.s_item_5 = s_item_5;
            return data;
        }

        /// <summary>
        /// Returns the ShallowClone result as it is. Every field is an int or an immutable string,
        /// so there is no nested object that a deeper copy would need to duplicate.
        /// </summary>
        public GDEChapterRootData DeepClone()
        {
            var data = ShallowClone();
            return data; 
        }

        /// <summary>
        /// Asks GDEDataManager to restore the stored difficult value to its default, then fetches
        /// the whole record dictionary and copies that one entry into the field. The field is
        /// assigned directly rather than through the setter, so no further save is triggered. The
        /// other Reset_ methods repeat these steps for their own key.
        /// </summary>
        public void Reset_difficult()
        {
            GDEDataManager.ResetToDefault(_key, difficultKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            // Only this field is refreshed; the other fields keep their in-memory values even if
            // the fetched record holds something different.
            outDict.TryGetIntCa(difficultKey, out _difficult);
        }
        public void Reset_chapter_id()
        {
            GDEDataManager.ResetToDefault(_key, chapter_idKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(chapter_idKey, out _chapter_id);
        }
        public void Reset_img_id()
        {
            GDEDataManager.ResetToDefault(_key, img_idKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(img_idKey, out _img_id);
        }
        public void Reset_monster_count()
        {
            GDEDataManager.ResetToDefault(_key, monster_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(monster_countKey, out _monster_count);
        }
        public void Reset_s_monster_count()
        {
            GDEDataManager.ResetToDefault(_key, s_monster_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(s_monster_countKey, out _s_monster_count);
        }
        public void Reset_search_count()
        {
            GDEDataManager.ResetToDefault(_key, search_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(search_countKey, out _search_count);
        }
        public void Reset_car_count()
        {
            GDEDataManager.ResetToDefault(_key, car_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(car_countKey, out _car_count);
        }
        public void Reset_boom_car_count()
        {
            GDEDataManager.ResetToDefault(_key, boom_car_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(boom_car_countKey, out _boom_car_count);
        }
        public void Reset_box_count()
        {
            GDEDataManager.ResetToDefault(_key, box_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(box_countKey, out _box_count);
        }
        public void Reset_cup_count()
        {
            GDEDataManager.ResetToDefault(_key, cup_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetIntCa(cup_countKey, out _cup_count);
        }
        public void Reset_first_name()
        {
            GDEDataManager.ResetToDefault(_key, first_nameKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            // String resets read with TryGetString, the same way LoadFromDict reads string fields.
            outDict.TryGetString(first_nameKey, out _first_name);
        }
        public void Reset_first_name_en()
        {
            GDEDataManager.ResetToDefault(_key, first_name_enKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(first_name_enKey, out _first_name_en);
        }
        public void Reset_name()
        {
            GDEDataManager.ResetToDefault(_key, nameKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(nameKey, out _name);
        }
        public void Reset_name_en()
        {
            GDEDataManager.ResetToDefault(_key, name_enKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(name_enKey, out _name_en);
        }
        public void Reset_s_item_1()
        {
            GDEDataManager.ResetToDefault(_key, s_item_1Key);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(s_item_1Key, out _s_item_1);
        }
        public void Reset_s_item_2()
        {
            GDEDataManager.ResetToDefault(_key, s_item_2Key);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(s_item_2Key, out _s_item_2);
        }
        public void Reset_s_item_3()
        {
            GDEDataManager.ResetToDefault(_key, s_item_3Key);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(s_item_3Key, out _s_item_3);
        }
        public void Reset_s_item_4()
        {
            GDEDataManager.ResetToDefault(_key, s_item_4Key);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(s_item_4Key, out _s_item_4);
        }
        public void Reset_s_item_5()
        {
            GDEDataManager.ResetToDefault(_key, s_item_5Key);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            outDict.TryGetString(s_item_5Key, out _s_item_5);
        }
        /// <summary>
        /// Restores every field's stored value to its default and then reloads the whole record.
        /// Each key is reset independently, so the order of these calls does not matter. The reload
        /// goes through LoadFromDict, which takes the fields from the fetched dictionary and then
        /// overlays saved data, so afterwards the fields reflect whatever GDEDataManager holds
        /// after the resets.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, difficultKey);
            GDEDataManager.ResetToDefault(_key, chapter_idKey);
            GDEDataManager.ResetToDefault(_key, first_nameKey);
            GDEDataManager.ResetToDefault(_key, first_name_enKey);
            GDEDataManager.ResetToDefault(_key, nameKey);
            GDEDataManager.ResetToDefault(_key, name_enKey);
            GDEDataManager.ResetToDefault(_key, img_idKey);
            GDEDataManager.ResetToDefault(_key, s_item_1Key);
            GDEDataManager.ResetToDefault(_key, s_item_2Key);
            GDEDataManager.ResetToDefault(_key, s_item_3Key);
            GDEDataManager.ResetToDefault(_key, s_item_4Key);
            GDEDataManager.ResetToDefault(_key, s_item_5Key);
            GDEDataManager.ResetToDefault(_key, monster_countKey);
            GDEDataManager.ResetToDefault(_key, s_monster_countKey);
            GDEDataManager.ResetToDefault(_key, search_countKey);
            GDEDataManager.ResetToDefault(_key, car_countKey);
            GDEDataManager.ResetToDefault(_key, boom_car_countKey);
            GDEDataManager.ResetToDefault(_key, box_countKey);
            GDEDataManager.ResetToDefault(_key, cup_countKey);
            Dictionary<string, object> outDict;
            GDEDataManager.Get(_key, out outDict);
            // If Get yields no dictionary, LoadFromDict takes its null branch and reads only saved
            // data.
            LoadFromDict(_key, outDict);
        }

        /// <summary>
        /// These strings are the field names used both in schema dictionaries and as saved-data
        /// keys in GDEDataManager. The setters, SaveToDict, LoadFromDict, LoadFromSavedData and the
        /// Reset methods all look values up by them, so changing one would stop data stored under
        /// the old name from loading.
        /// </summary>
        private static string difficultKey = "difficult";
        private static string chapter_idKey = "chapter_id";
        private static string img_idKey = "img_id";
        private static string monster_countKey = "monster_count";
        private static string s_monster_countKey = "s_monster_count";
        private static string search_countKey = "search_count";
        private static string car_countKey = "car_count";
        private static string boom_car_countKey = "boom_car_count";
        private static string box_countKey = "box_count";
        private static string cup_countKey = "cup_count";
        private static string first_nameKey = "first_name";
        private static string first_name_enKey = "first_name_en";
        private static string nameKey = "name";
        private static string name_enKey = "name_en";
        private static string s_item_1Key = "s_item_1";
        private static string s_item_2Key = "s_item_2";
        private static string s_item_3Key = "s_item_3";
        private static string s_item_4Key = "s_item_4";
        private static string s_item_5Key = "s_item_5";
    }
}
