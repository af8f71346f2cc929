/*
 * Holds one ItemRoot record: seven integers, two floats and eleven strings. Each value lives in a
 * private field and is addressed in the shared GDEDataManager store by the item's key plus a
 * per-field key name. Creating an instance registers it with the manager. LoadFromDict fills the
 * fields from schema data and then lets saved values override them, while each property setter
 * writes a changed value straight back to the store. SaveToDict turns the record into a flat
 * dictionary tagged with the schema name, ShallowClone copies it under a fresh GUID key, and the
 * Reset methods restore stored defaults and re-read them into the fields.
 */
namespace GameDataEditor
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// All store traffic in this class goes through the inherited _key, which LoadFromDict and
    /// LoadFromSavedData assign; changing _key sends every later setter and reset to a different
    /// record.
    /// </summary>
    public class GDEItemRootData : IGDEData
    {
    	// Constructor
    	public GDEItemRootData(string key)
    		: base(key)
    	{
    		// Registration pairs the schema name from SchemaName() with the given key, so every
    		// new instance is known to the manager from the moment it is constructed, including
    		// each clone that ShallowClone makes with a GUID key.
    		GDEDataManager.RegisterItem( this.SchemaName(), key );
    	}
    
    	// ===========================================================
    	// Public Properties
    	// 
    	// Int = 'int'
    	// Float = 'float'
    	// Bool = 'bool'
    	// String = 'string'
    	// Date = 'date'
    	// Vec2 = 'vec2'
    	// Vec3 = 'vec3'
    	// ===========================================================
    
    	public int type
    	{
    		get
    		{ 
    			// The explicit cast reads the plain int out of the obscured field, so callers
    			// never handle the ObscuredInt itself.
    			return (int)_type; 
    		}
    	
    		set 
    		{ 
    			// The store is written only on a real change, so assigning the same number twice
    			// does not touch it; setting type to 3 twice writes once. The comparison and the
    			// SetInt call both use the plain value.
    			if ((int)_type != value)
    			{
    				// Set the value of the backing property.
    				_type = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetInt(_key, typeKey, (int)_type);
    			}
    		}
    	}
    
    	public int subType
    	{
    		get
    		{ 
    			return (int)_subType; 
    		}
    	
    		set 
    		{ 
    			if ((int)_subType != value)
    			{
    				// Set the value of the backing property.
    				_subType = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetInt(_key, subTypeKey, (int)_subType);
    			}
    		}
    	}
    
    	public int rarity
    	{
    		get
    		{ 
    			return (int)_rarity; 
    		}
    	
    		set 
    		{ 
    			// The field is updated before SetInt is called, so once the setter returns, the
    			// getter and the store hold the same number.
    			if ((int)_rarity != value)
    			{
    				// Set the value of the backing property.
    				_rarity = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetInt(_key, rarityKey, (int)_rarity);
    			}
    		}
    	}
    
    	public int imgId
    	{
    		get
    		{ 
    			return (int)_imgId; 
    		}
    	
    		set 
    		{ 
    			if ((int)_imgId != value)
    			{
    				// Set the value of the backing property.
    				_imgId = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetInt(_key, imgIdKey, (int)_imgId);
    			}
    		}
    	}
    
    	public int valueType1
    	{
    		get
    		{ 
    			return (int)_valueType1; 
    		}
    	
    		set 
    		{ 
    			// valueType1 and value1 are stored under separate keys and are set independently;
    			// nothing in this class keeps the pair consistent with each other.
    			if ((int)_valueType1 != value)
    			{
    				// Set the value of the backing property.
    				_valueType1 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetInt(_key, valueType1Key, (int)_valueType1);
    			}
    		}
    	}
    
    	public int valueType2
    	{
    		get
    		{ 
    			return (int)_valueType2; 
    		}
    	
    		set 
    		{ 
    			if ((int)_valueType2 != value)
    			{
    				// Set the value of the backing property.
    				_valueType2 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetInt(_key, valueType2Key, (int)_valueType2);
    			}
    		}
    	}
    
    	public int point
    	{
    		get
    		{ 
    			return (int)_point; 
    		}
    	
    		set 
    		{ 
    			if ((int)_point != value)
    			{
    				// Set the value of the backing property.
    				_point = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetInt(_key, pointKey, (int)_point);
    			}
    		}
    	}
    
    	public float value1
    	{
    		get
    		{ 
    			return (float)_value1; 
    		}
    	
    		set 
    		{ 
    			// Floats are compared exactly: assigning 1.5f over 1.5f is skipped, but any tiny
    			// rounding difference counts as a change and is written. NaN never equals itself,
    			// so assigning NaN writes to the store every time.
    			if ((float)_value1 != value)
    			{
    				// Set the value of the backing property.
    				_value1 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetFloat(_key, value1Key, (float)_value1);
    			}
    		}
    	}
    
    	public float value2
    	{
    		get
    		{ 
    			return (float)_value2; 
    		}
    	
    		set 
    		{ 
    			if ((float)_value2 != value)
    			{
    				// Set the value of the backing property.
    				_value2 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetFloat(_key, value2Key, (float)_value2);
    			}
    		}
    	}
    
    	public string pb_key
    	{
    		get
    		{ 
    			return _pb_key; 
    		}
    	
    		set 
    		{ 
    			// String inequality compares contents, not references, so assigning an equal copy
    			// is skipped. null and the empty string differ, so replacing null with "" does
    			// write.
    			if (_pb_key != value)
    			{
    				// Set the value of the backing property.
    				_pb_key = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, pb_keyKey, _pb_key);
    			}
    		}
    	}
    
    	public string link_key
    	{
    		get
    		{ 
    			return _link_key; 
    		}
    	
    		set 
    		{ 
    			if (_link_key != value)
    			{
    				// Set the value of the backing property.
    				_link_key = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, link_keyKey, _link_key);
    			}
    		}
    	}
    
    	public string name
    	{
    		get
    		{ 
    			return _name; 
    		}
    	
    		set 
    		{ 
    			// Changing name also changes what get_col_name returns, because both read _name.
    			if (_name != value)
    			{
    				// Set the value of the backing property.
    				_name = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, nameKey, _name);
    			}
    		}
    	}
    
    	// implemented from IGDEData
    	public override string get_col_name()
    	{
    		// Returns the name column exactly as last loaded or set; no fallback is applied when
    		// _name is null or empty.
    		return _name;
    	}
    // implemented from IGDEData
    	public override string get_col_name_en()
    	{
    		// Reads _name_en, the same field the name_en property exposes, so the two always
    		// agree.
    		return _name_en;
    	}
    
    	public string epic1
    	{
    		get
    		{ 
    			return _epic1; 
    		}
    	
    		set 
    		{ 
    			if (_epic1 != value)
    			{
    				// Set the value of the backing property.
    				_epic1 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, epic1Key, _epic1);
    			}
    		}
    	}
    
    	public string epic2
    	{
    		get
    		{ 
    			return _epic2; 
    		}
    	
    		set 
    		{ 
    			if (_epic2 != value)
    			{
    				// Set the value of the backing property.
    				_epic2 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, epic2Key, _epic2);
    			}
    		}
    	}
    
    	public string epic3
    	{
    		get
    		{ 
    			return _epic3; 
    		}
    	
    		set 
    		{ 
    			if (_epic3 != value)
    			{
    				// Set the value of the backing property.
    				_epic3 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, epic3Key, _epic3);
    			}
    		}
    	}
    
    	public string s_epic1
    	{
    		get
    		{ 
    			return _s_epic1; 
    		}
    	
    		set 
    		{ 
    			if (_s_epic1 != value)
    			{
    				// Set the value of the backing property.
    				_s_epic1 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, s_epic1Key, _s_epic1);
    			}
    		}
    	}
    
    	public string s_epic2
    	{
    		get
    		{ 
    			return _s_epic2; 
    		}
    	
    		set 
    		{ 
    			if (_s_epic2 != value)
    			{
    				// Set the value of the backing property.
    				_s_epic2 = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, s_epic2Key, _s_epic2);
    			}
    		}
    	}
    
    	public string desc
    	{
    		get
    		{ 
    			return _desc; 
    		}
    	
    		set 
    		{ 
    			// The desc setter and get_col_desc share _desc, so a change made here shows up in
    			// the description column at once.
    			if (_desc != value)
    			{
    				// Set the value of the backing property.
    				_desc = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, descKey, _desc);
    			}
    		}
    	}
    
    	// implemented from IGDEData
    	public override string get_col_desc()
    	{
    		// Returns the description column text straight from the field, with the same value the
    		// desc property gives.
    		return _desc;
    	}
    // implemented from IGDEData
    	public override string get_col_desc_en()
    	{
    		// The English description comes from _desc_en, which is kept by the desc_en property
    		// below.
    		return _desc_en;
    	}
    
    	public string name_en
    	{
    		get
    		{ 
    			return _name_en; 
    		}
    	
    		set 
    		{ 
    			// The English name set here is what get_col_name_en returns next.
    			if (_name_en != value)
    			{
    				// Set the value of the backing property.
    				_name_en = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, name_enKey, _name_en);
    			}
    		}
    	}
    
    	public string desc_en
    	{
    		get
    		{ 
    			return _desc_en; 
    		}
    	
    		set 
    		{ 
    			if (_desc_en != value)
    			{
    				// Set the value of the backing property.
    				_desc_en = value;
    				// Write the value into the data Dictionary.
    				GDEDataManager.SetString(_key, desc_enKey, _desc_en);
    			}
    		}
    	}
    
    	// implemented from IGDEData
    	public override Dictionary<string, object> SaveToDict()
    	{
    		// Create a new Dictionary to hold the data from this item
    		// and return to the caller to save into the GDE data store
    		var data = new Dictionary<string, object>();
    		
    		// add schema type
    		data.Add( "_gdeSchema", "ItemRoot");
    
    		// string -> object
    		data.Merge(true, type.ToGDEDict(typeKey));
    		// Each field is read through its property, so the obscured numbers enter the
    		// dictionary as plain int or float values. All twenty key names are distinct, so no
    		// two merges here write the same entry.
    		data.Merge(true, subType.ToGDEDict(subTypeKey));
    		data.Merge(true, rarity.ToGDEDict(rarityKey));
    		data.Merge(true, imgId.ToGDEDict(imgIdKey));
    		data.Merge(true, valueType1.ToGDEDict(valueType1Key));
    		data.Merge(true, valueType2.ToGDEDict(valueType2Key));
    		data.Merge(true, point.ToGDEDict(pointKey));
    		data.Merge(true, value1.ToGDEDict(value1Key));
    		data.Merge(true, value2.ToGDEDict(value2Key));
    		data.Merge(true, pb_key.ToGDEDict(pb_keyKey));
    		data.Merge(true, link_key.ToGDEDict(link_keyKey));
    		data.Merge(true, name.ToGDEDict(nameKey));
    		data.Merge(true, epic1.ToGDEDict(epic1Key));
    		data.Merge(true, epic2.ToGDEDict(epic2Key));
    		data.Merge(true, epic3.ToGDEDict(epic3Key));
    		data.Merge(true, s_epic1.ToGDEDict(s_epic1Key));
    		data.Merge(true, s_epic2.ToGDEDict(s_epic2Key));
    		data.Merge(true, desc.ToGDEDict(descKey));
    		data.Merge(true, name_en.ToGDEDict(name_enKey));
    		// The keys merged here must match the names declared at the bottom, the reads in
    		// LoadFromDict and LoadFromSavedData, ShallowClone and the Reset methods. A field left
    		// out of any of these does not round-trip.
    		data.Merge(true, desc_en.ToGDEDict(desc_enKey));
    
    		// return the data Dictionary to the caller
    		return data;
    	}
    
    	// implemented from IGDEData
    	public override void UpdateCustomItems(bool rebuildKeyList)
    	{
    	}
    
    	// implemented from IGDEData
    	public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
    	{
    		// This key is a protected property on the IGDEData class.
    		// It must be set for both restored items and inserted items.
    		_key = dataKey;
    		
    		// If a new item (not read from persisted data store), 
    		// we want to set all class properties to what's in the
    		// dictionary.
    		// However, if the item is read in from persistent data
    		// store, we override the structured values (Dictionary)
    		// with the actual saved values from when the user last
    		// had the game running.
    		if (dict == null)
    		{
    			// no data was passed, so just load from the save store
    			LoadFromSavedData( dataKey );
    			// Returning here skips the schema dictionary entirely. Any field with no saved
    			// value keeps what it held before the call, which for a freshly constructed
    			// instance is its default.
    			return;
    		}
    		
    	// These may get overwritten by LoadFromSavedData.
    	
    		dict.TryGetIntCa( typeKey, out _type);
    		// The schema values are read into the fields only so they can act as fallbacks; the
    		// LoadFromSavedData call below replaces each one that has a saved value. For example,
    		// if dict gives rarity 2 and the store holds rarity 4, _rarity ends as 4; with nothing
    		// saved it stays 2.
    		dict.TryGetIntCa( subTypeKey, out _subType);
    		dict.TryGetIntCa( rarityKey, out _rarity);
    		dict.TryGetIntCa( imgIdKey, out _imgId);
    		dict.TryGetIntCa( valueType1Key, out _valueType1);
    		dict.TryGetIntCa( valueType2Key, out _valueType2);
    		dict.TryGetIntCa( pointKey, out _point);
    		dict.TryGetFloatCa( value1Key, out _value1);
    		dict.TryGetFloatCa( value2Key, out _value2);
    		dict.TryGetString( pb_keyKey, out _pb_key);
    		dict.TryGetString( link_keyKey, out _link_key);
    		dict.TryGetString( nameKey, out _name);
    		dict.TryGetString( epic1Key, out _epic1);
    		dict.TryGetString( epic2Key, out _epic2);
    		dict.TryGetString( epic3Key, out _epic3);
    		dict.TryGetString( s_epic1Key, out _s_epic1);
    		dict.TryGetString( s_epic2Key, out _s_epic2);
    		dict.TryGetString( descKey, out _desc);
    		dict.TryGetString( name_enKey, out _name_en);
    		dict.TryGetString( desc_enKey, out _desc_en);
    
    		// This will overwrite values that were set above.
    		LoadFromSavedData( dataKey );
    	}
    
    	/// <summary>
    	/// Each Get call receives the current field as its fallback, and the result is assigned to
    	/// the field directly rather than through the setter. Loading therefore never writes back
    	/// to the store and never hits the change check.
    	/// </summary>
    	public override void LoadFromSavedData( string dataKey ) 
    	{
    		// This should already be set.
    		_key = dataKey;
    		
    		// Overwrite _variables with saved data (if any)
    		_type = GDEDataManager.GetInt(_key, typeKey, _type);
    		_subType = GDEDataManager.GetInt(_key, subTypeKey, _subType);
    		_rarity = GDEDataManager.GetInt(_key, rarityKey, _rarity);
    		_imgId = GDEDataManager.GetInt(_key, imgIdKey, _imgId);
    		_valueType1 = GDEDataManager.GetInt(_key, valueType1Key, _valueType1);
    		_valueType2 = GDEDataManager.GetInt(_key, valueType2Key, _valueType2);
    		_point = GDEDataManager.GetInt(_key, pointKey, _point);
    		_value1 = GDEDataManager.GetFloat(_key, value1Key, _value1);
    		_value2 = GDEDataManager.GetFloat(_key, value2Key, _value2);
    		_pb_key = GDEDataManager.GetString(_key, pb_keyKey, _pb_key);
    		_link_key = GDEDataManager.GetString(_key, link_keyKey, _link_key);
    		_name = GDEDataManager.GetString(_key, nameKey, _name);
    		_epic1 = GDEDataManager.GetString(_key, epic1Key, _epic1);
    		_epic2 = GDEDataManager.GetString(_key, epic2Key, _epic2);
    		_epic3 = GDEDataManager.GetString(_key, epic3Key, _epic3);
    		_s_epic1 = GDEDataManager.GetString(_key, s_epic1Key, _s_epic1);
    		_s_epic2 = GDEDataManager.GetString(_key, s_epic2Key, _s_epic2);
    		_desc = GDEDataManager.GetString(_key, descKey, _desc);
    		_name_en = GDEDataManager.GetString(_key, name_enKey, _name_en);
    		_desc_en = GDEDataManager.GetString(_key, desc_enKey, _desc_en);
    	}
    
    	// Shallow Clone copies references to reference types (classes)
    	// contained in this instance.
    	public GDEItemRootData ShallowClone()
    	{
    		// Create a new unique key by which to reference
    		// this instance copy of this item.
    		var key = System.Guid.NewGuid().ToString();
    		// The constructor registers the clone under the new GUID key, so each clone gets its
    		// own store entry, separate from the source and from other clones.
    		GDEItemRootData clone = new GDEItemRootData( key );
    		
    		// Copy fields
    		clone.type = this.type;
    		// These copies go through the clone's setters, so each value is also written to the
    		// store under the clone's key. A setter skips the write when the value equals the
    		// clone's fresh field, so source values of 0 or null are not written. With type 5 and
    		// subType 0, only type is stored for the clone.
    		clone.subType = this.subType;
    		clone.rarity = this.rarity;
    		clone.imgId = this.imgId;
    		clone.valueType1 = this.valueType1;
    		clone.valueType2 = this.valueType2;
    		clone.point = this.point;
    		clone.value1 = this.value1;
    		clone.value2 = this.value2;
    		clone.pb_key = this.pb_key;
    		clone.link_key = this.link_key;
    		clone.name = this.name;
    		clone.epic1 = this.epic1;
    		clone.epic2 = this.epic2;
    		clone.epic3 = this.epic3;
    		clone.s_epic1 = this.s_epic1;
    		clone.s_epic2 = this.s_epic2;
    		clone.desc = this.desc;
    		clone.name_en = this.name_en;
    		clone.desc_en = this.desc_en;
    
    		// Return the new instance
    		return clone;
    	}
    	
    	// This item holds no nested reference types,
    	// so a deep clone is the same as a shallow clone.
    	public GDEItemRootData DeepClone()
    	{
    		// Strings are immutable, so the source and the clone can share them without either one
    		// changing the other.
    		GDEItemRootData clone = this.ShallowClone();
    			
    		return clone;
    	}
    		
    	public void Reset_type ()
    	{
    		// ResetToDefault changes only the stored entry. Without the read below, the field
    		// would keep the old value and the getter would return stale data.
    		GDEDataManager.ResetToDefault(_key, typeKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		// Get fills data with this item's current dictionary from the manager, which after the
    		// reset carries the default for type.
    		GDEDataManager.Get(_key, out data);
    
    		// The field is assigned directly, not through the setter, so the refetched default is
    		// not written back to the store a second time.
    		data.TryGetIntCa( typeKey, out _type);
    	}
    	
    	public void Reset_subType ()
    	{
    		GDEDataManager.ResetToDefault(_key, subTypeKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetIntCa( subTypeKey, out _subType);
    	}
    	
    	public void Reset_rarity ()
    	{
    		GDEDataManager.ResetToDefault(_key, rarityKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetIntCa( rarityKey, out _rarity);
    	}
    	
    	public void Reset_imgId ()
    	{
    		GDEDataManager.ResetToDefault(_key, imgIdKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetIntCa( imgIdKey, out _imgId);
    	}
    	
    	public void Reset_valueType1 ()
    	{
    		GDEDataManager.ResetToDefault(_key, valueType1Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetIntCa( valueType1Key, out _valueType1);
    	}
    	
    	public void Reset_valueType2 ()
    	{
    		GDEDataManager.ResetToDefault(_key, valueType2Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetIntCa( valueType2Key, out _valueType2);
    	}
    	
    	public void Reset_point ()
    	{
    		GDEDataManager.ResetToDefault(_key, pointKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetIntCa( pointKey, out _point);
    	}
    	
    	public void Reset_value1 ()
    	{
    		GDEDataManager.ResetToDefault(_key, value1Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		// The float resets pair their key with TryGetFloatCa, so the refetched value lands in
    		// the ObscuredFloat field in the same form LoadFromDict uses.
    		data.TryGetFloatCa( value1Key, out _value1);
    	}
    	
    	public void Reset_value2 ()
    	{
    		GDEDataManager.ResetToDefault(_key, value2Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetFloatCa( value2Key, out _value2);
    	}
    	
    	public void Reset_pb_key ()
    	{
    		GDEDataManager.ResetToDefault(_key, pb_keyKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		// The string resets use plain TryGetString because the string fields are not obscured.
    		data.TryGetString( pb_keyKey, out _pb_key);
    	}
    	
    	public void Reset_link_key ()
    	{
    		GDEDataManager.ResetToDefault(_key, link_keyKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( link_keyKey, out _link_key);
    	}
    	
    	public void Reset_name ()
    	{
    		GDEDataManager.ResetToDefault(_key, nameKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( nameKey, out _name);
    	}
    	
    	public void Reset_epic1 ()
    	{
    		GDEDataManager.ResetToDefault(_key, epic1Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( epic1Key, out _epic1);
    	}
    	
    	public void Reset_epic2 ()
    	{
    		GDEDataManager.ResetToDefault(_key, epic2Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( epic2Key, out _epic2);
    	}
    	
    	public void Reset_epic3 ()
    	{
    		GDEDataManager.ResetToDefault(_key, epic3Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( epic3Key, out _epic3);
    	}
    	
    	public void Reset_s_epic1 ()
    	{
    		GDEDataManager.ResetToDefault(_key, s_epic1Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( s_epic1Key, out _s_epic1);
    	}
    	
    	public void Reset_s_epic2 ()
    	{
    		GDEDataManager.ResetToDefault(_key, s_epic2Key);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( s_epic2Key, out _s_epic2);
    	}
    	
    	public void Reset_desc ()
    	{
    		GDEDataManager.ResetToDefault(_key, descKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( descKey, out _desc);
    	}
    	
    	public void Reset_name_en ()
    	{
    		GDEDataManager.ResetToDefault(_key, name_enKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( name_enKey, out _name_en);
    	}
    	
    	public void Reset_desc_en ()
    	{
    		GDEDataManager.ResetToDefault(_key, desc_enKey);
    		
    		// We need to refetch the value, since we've had to update the stored data
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    
    		data.TryGetString( desc_enKey, out _desc_en);
    	}
    	/// <summary>
    	/// Resets every key first and reloads once, rather than calling the twenty Reset_ methods,
    	/// which would each fetch the dictionary again. The order of the resets does not matter
    	/// because each one touches a separate key.
    	/// </summary>
    	public void ResetAll()
    	{
    GDEDataManager.ResetToDefault(_key, pb_keyKey);
    GDEDataManager.ResetToDefault(_key, link_keyKey);
    GDEDataManager.ResetToDefault(_key, nameKey);
    GDEDataManager.ResetToDefault(_key, typeKey);
    GDEDataManager.ResetToDefault(_key, subTypeKey);
    GDEDataManager.ResetToDefault(_key, rarityKey);
    GDEDataManager.ResetToDefault(_key, imgIdKey);
    GDEDataManager.ResetToDefault(_key, valueType1Key);
    GDEDataManager.ResetToDefault(_key, value1Key);
    GDEDataManager.ResetToDefault(_key, valueType2Key);
    GDEDataManager.ResetToDefault(_key, value2Key);
    GDEDataManager.ResetToDefault(_key, pointKey);
    GDEDataManager.ResetToDefault(_key, epic1Key);
    GDEDataManager.ResetToDefault(_key, epic2Key);
    GDEDataManager.ResetToDefault(_key, epic3Key);
    GDEDataManager.ResetToDefault(_key, s_epic1Key);
    GDEDataManager.ResetToDefault(_key, s_epic2Key);
    GDEDataManager.ResetToDefault(_key, descKey);
    GDEDataManager.ResetToDefault(_key, name_enKey);
    GDEDataManager.ResetToDefault(_key, desc_enKey);
    
    		Dictionary<string, object> data;
    		GDEDataManager.Get(_key, out data);
    		// LoadFromDict treats the freshly reset dictionary as schema values and then applies
    		// LoadFromSavedData on top, so any value still saved after the resets wins over the
    		// dictionary. If Get returns null data, only the saved-data path runs.
    		LoadFromDict(_key, data);
    	}

    	// These are used to write / read from the data store
    	static string typeKey = "type";
    	/// <summary>
    	/// These strings are the field names inside each item's store entry. Renaming one leaves
    	/// earlier saved values under the old name, where LoadFromSavedData no longer finds them.
    	/// They are static and shared by every instance.
    	/// </summary>
    	static string subTypeKey = "subType";
    	static string rarityKey = "rarity";
    	static string imgIdKey = "imgId";
    	static string valueType1Key = "valueType1";
    	static string valueType2Key = "valueType2";
    	static string pointKey = "point";
    	static string value1Key = "value1";
    	static string value2Key = "value2";
    	static string pb_keyKey = "pb_key";
    	static string link_keyKey = "link_key";
    	static string nameKey = "name";
    	static string epic1Key = "epic1";
    	static string epic2Key = "epic2";
    	static string epic3Key = "epic3";
    	static string s_epic1Key = "s_epic1";
    	static string s_epic2Key = "s_epic2";
    	static string descKey = "desc";
    	static string name_enKey = "name_en";
    	static string desc_enKey = "desc_en";
    
    	// Instance Variables
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt 	_type		 	; 		// (type). 
    	/// <summary>
    	/// The numeric fields use obscured types, so their raw memory form differs from the number
    	/// they hold; every read in this class casts to int or float first.
    	/// </summary>
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt 	_subType		 	; 		// (subType). 
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt 	_rarity		 	; 		// (rarity). 
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt 	_imgId		 	; 		// (imgId). 
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt 	_valueType1		 	; 		// (valueType1). 
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt 	_valueType2		 	; 		// (valueType2). 
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt 	_point		 	; 		// (point). 
    	/// <summary>
    	/// The two floats are ObscuredFloat: they are read through (float) casts and written and
    	/// read with SetFloat and GetFloat.
    	/// </summary>
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat 	_value1		 	; 		// (value1). 
    	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat 	_value2		 	; 		// (value2). 
    	/// <summary>
    	/// The string fields are ordinary strings, so unlike the numbers they are held in memory in
    	/// plain form.
    	/// </summary>
    	private string 	_pb_key		 	; 		// (pb_key). 
    	private string 	_link_key		 	; 		// (link_key). 
    	private string 	_name		 	; 		// (name). 
    	private string 	_epic1		 	; 		// (epic1). 
    	private string 	_epic2		 	; 		// (epic2). 
    	private string 	_epic3		 	; 		// (epic3). 
    	private string 	_s_epic1		 	; 		// (s_epic1). 
    	private string 	_s_epic2		 	; 		// (s_epic2). 
    	private string 	_desc		 	; 		// (desc). 
    	private string 	_name_en		 	; 		// (name_en). 
    	private string 	_desc_en		 	; 		// (desc_en). 

    }
    
}
