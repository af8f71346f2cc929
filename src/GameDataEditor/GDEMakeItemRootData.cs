/*
 * Keeps one data-store record's fields in private backing fields and mirrors every change into
 * GDEDataManager under the record's key. Loading runs in two layers: LoadFromDict copies values
 * from a supplied dictionary, then LoadFromSavedData lays whatever the store has saved for the
 * same key on top of them, so saved values win. Setters write to the store only when a value
 * actually changes. The Reset methods first return a field to its default in the store and then
 * read it back from the store's dictionary. SaveToDict flattens all fields into a schema-tagged
 * dictionary, and ShallowClone copies them into a new record under a fresh GUID key.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDEMakeItemRootData : IGDEData
	{
		/// <summary>
		/// Each static string is a field name used as the store's field key and as the dictionary
		/// key in SaveToDict, LoadFromDict and the Reset methods, so renaming one means data kept
		/// under the old name is no longer found.
		/// </summary>
		private static string open_levelKey = "open_level";
		/// <summary>
		/// Numeric fields use obscured types, so the plain number is not held as raw bits; the
		/// properties convert to and from int or float through the types' implicit conversions.
		/// </summary>
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _open_level;
		private static string make_countKey = "make_count";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _make_count;
		private static string count_1Key = "count_1";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_1;
		private static string count_2Key = "count_2";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_2;
		private static string count_3Key = "count_3";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_3;
		private static string count_4Key = "count_4";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_4;
		private static string count_5Key = "count_5";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_5;
		private static string count_6Key = "count_6";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _count_6;
		private static string value_1Key = "value_1";
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat _value_1;
		private static string group_keyKey = "group_key";
		/// <summary>
		/// String fields are plain strings and stay null until a load or a setter fills them.
		/// </summary>
		private string _group_key;
		private static string item_keyKey = "item_key";
		private string _item_key;
		private static string cd_timeKey = "cd_time";
		/// <summary>
		/// cd_time is kept as text, not a number; nothing in this record parses it, and the store
		/// and SaveToDict handle it like the other strings.
		/// </summary>
		private string _cd_time;
		private static string key_1Key = "key_1";
		private string _key_1;
		private static string key_2Key = "key_2";
		private string _key_2;
		private static string key_3Key = "key_3";
		private string _key_3;
		private static string key_4Key = "key_4";
		private string _key_4;
		private static string key_5Key = "key_5";
		private string _key_5;
		private static string key_6Key = "key_6";
		private string _key_6;
		private static string descKey = "desc";
		private string _desc;
		private static string desc_enKey = "desc_en";
		private string _desc_en;
		
		/// <summary>
		/// The key given here identifies this record in the store, and the constructor registers it
		/// under this schema's name. Fields stay at 0, 0f or null until LoadFromDict or
		/// LoadFromSavedData runs.
		/// </summary>
		public GDEMakeItemRootData( string key ) : base( key )
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
			
		}
		
		//---------------------------------------------------------
		// open_level
		//---------------------------------------------------------
		public int open_level
		{
			get
			{
				// Reading converts the obscured value back into a plain int.
				return _open_level; 
			}
			set
			{
				// An equal assignment stops here, so repeated sets of the same value never reach
				// the store; setting open_level to 5 twice writes only once.
				if( _open_level != value )
				{
					_open_level = value;
					// The write goes under _key, so it lands in this record's entry in the store
					// under this field's name.
					GDEDataManager.SetInt( _key, open_levelKey, _open_level );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// make_count
		//---------------------------------------------------------
		public int make_count
		{
			get
			{
				return _make_count; 
			}
			set
			{
				if( _make_count != value )
				{
					_make_count = value;
					GDEDataManager.SetInt( _key, make_countKey, _make_count );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// count_1
		//---------------------------------------------------------
		public int count_1
		{
			get
			{
				return _count_1; 
			}
			set
			{
				if( _count_1 != value )
				{
					_count_1 = value;
					GDEDataManager.SetInt( _key, count_1Key, _count_1 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// count_2
		//---------------------------------------------------------
		public int count_2
		{
			get
			{
				return _count_2; 
			}
			set
			{
				if( _count_2 != value )
				{
					_count_2 = value;
					GDEDataManager.SetInt( _key, count_2Key, _count_2 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// count_3
		//---------------------------------------------------------
		public int count_3
		{
			get
			{
				return _count_3; 
			}
			set
			{
				if( _count_3 != value )
				{
					_count_3 = value;
					GDEDataManager.SetInt( _key, count_3Key, _count_3 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// count_4
		//---------------------------------------------------------
		public int count_4
		{
			get
			{
				return _count_4; 
			}
			set
			{
				if( _count_4 != value )
				{
					_count_4 = value;
					GDEDataManager.SetInt( _key, count_4Key, _count_4 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// count_5
		//---------------------------------------------------------
		public int count_5
		{
			get
			{
				return _count_5; 
			}
			set
			{
				if( _count_5 != value )
				{
					_count_5 = value;
					GDEDataManager.SetInt( _key, count_5Key, _count_5 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// count_6
		//---------------------------------------------------------
		public int count_6
		{
			get
			{
				return _count_6; 
			}
			set
			{
				if( _count_6 != value )
				{
					_count_6 = value;
					GDEDataManager.SetInt( _key, count_6Key, _count_6 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// value_1
		//---------------------------------------------------------
		public float value_1
		{
			get
			{
				return _value_1; 
			}
			set
			{
				// Float equality is exact: assigning 1.5f over 1.5f skips the write, but a value
				// that differs only in its last bit counts as a change and is written.
				if( _value_1 != value )
				{
					_value_1 = value;
					GDEDataManager.SetFloat( _key, value_1Key, _value_1 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// group_key
		//---------------------------------------------------------
		public string group_key
		{
			get
			{
				return _group_key; 
			}
			set
			{
				// C# compares strings here by value, not by reference, so an equal string built
				// elsewhere skips the write. Null over null also skips, while an empty string over
				// null counts as a change.
				if( _group_key != value )
				{
					_group_key = value;
					GDEDataManager.SetString( _key, group_keyKey, _group_key );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// item_key
		//---------------------------------------------------------
		public string item_key
		{
			get
			{
				return _item_key; 
			}
			set
			{
				if( _item_key != value )
				{
					_item_key = value;
					GDEDataManager.SetString( _key, item_keyKey, _item_key );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// cd_time
		//---------------------------------------------------------
		public string cd_time
		{
			get
			{
				return _cd_time; 
			}
			set
			{
				if( _cd_time != value )
				{
					_cd_time = value;
					GDEDataManager.SetString( _key, cd_timeKey, _cd_time );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// key_1
		//---------------------------------------------------------
		public string key_1
		{
			get
			{
				return _key_1; 
			}
			set
			{
				if( _key_1 != value )
				{
					_key_1 = value;
					GDEDataManager.SetString( _key, key_1Key, _key_1 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// key_2
		//---------------------------------------------------------
		public string key_2
		{
			get
			{
				return _key_2; 
			}
			set
			{
				if( _key_2 != value )
				{
					_key_2 = value;
					GDEDataManager.SetString( _key, key_2Key, _key_2 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// key_3
		//---------------------------------------------------------
		public string key_3
		{
			get
			{
				return _key_3; 
			}
			set
			{
				if( _key_3 != value )
				{
					_key_3 = value;
					GDEDataManager.SetString( _key, key_3Key, _key_3 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// key_4
		//---------------------------------------------------------
		public string key_4
		{
			get
			{
				return _key_4; 
			}
			set
			{
				if( _key_4 != value )
				{
					_key_4 = value;
					GDEDataManager.SetString( _key, key_4Key, _key_4 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// key_5
		//---------------------------------------------------------
		public string key_5
		{
			get
			{
				return _key_5; 
			}
			set
			{
				if( _key_5 != value )
				{
					_key_5 = value;
					GDEDataManager.SetString( _key, key_5Key, _key_5 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// key_6
		//---------------------------------------------------------
		public string key_6
		{
			get
			{
				return _key_6; 
			}
			set
			{
				if( _key_6 != value )
				{
					_key_6 = value;
					GDEDataManager.SetString( _key, key_6Key, _key_6 );
					
				}
			}
		}
		
		//---------------------------------------------------------
		// desc
		//---------------------------------------------------------
		public string desc
		{
			get
			{
				return _desc; 
			}
			set
			{
				if( _desc != value )
				{
					_desc = value;
					GDEDataManager.SetString( _key, descKey, _desc );
					
				}
			}
		}

		/// <summary>
		/// Returns the backing field directly, so it always matches the desc property;
		/// get_col_desc_en does the same for desc_en.
		/// </summary>
		public override string get_col_desc()
		{
			return this._desc;
		}

		public override string get_col_desc_en()
		{
			return this._desc_en;
		}
		
		//---------------------------------------------------------
		// desc_en
		//---------------------------------------------------------
		public string desc_en
		{
			get
			{
				return _desc_en; 
			}
			set
			{
				if( _desc_en != value )
				{
					_desc_en = value;
					GDEDataManager.SetString( _key, desc_enKey, _desc_en );
					
				}
			}
		}
		

		
		//---------------------------------------------------------
		// Serialization
		//---------------------------------------------------------
		public override Dictionary< string, object > SaveToDict()
		{
			// A new dictionary is built on each call, so the caller owns the result and changing
			// it leaves this record untouched.
			var dict = new Dictionary< string, object >();
			// Tags the dictionary with this record's schema name next to the field entries.
			dict.Add( "_gdeSchema", "MakeItemRoot" );	
			
			// Each value is read through its property, so obscured numbers go into the dictionary
			// as plain values. Each ToGDEDict call yields an entry keyed by the field name, and
			// since all field names differ, no merge meets a key that is already there.
			dict.Merge( true, open_level.ToGDEDict( open_levelKey ) );
			dict.Merge( true, make_count.ToGDEDict( make_countKey ) );
			dict.Merge( true, count_1.ToGDEDict( count_1Key ) );
			dict.Merge( true, count_2.ToGDEDict( count_2Key ) );
			dict.Merge( true, count_3.ToGDEDict( count_3Key ) );
			dict.Merge( true, count_4.ToGDEDict( count_4Key ) );
			dict.Merge( true, count_5.ToGDEDict( count_5Key ) );
			dict.Merge( true, count_6.ToGDEDict( count_6Key ) );
			dict.Merge( true, value_1.ToGDEDict( value_1Key ) );
			dict.Merge( true, group_key.ToGDEDict( group_keyKey ) );
			dict.Merge( true, item_key.ToGDEDict( item_keyKey ) );
			dict.Merge( true, cd_time.ToGDEDict( cd_timeKey ) );
			dict.Merge( true, key_1.ToGDEDict( key_1Key ) );
			dict.Merge( true, key_2.ToGDEDict( key_2Key ) );
			dict.Merge( true, key_3.ToGDEDict( key_3Key ) );
			dict.Merge( true, key_4.ToGDEDict( key_4Key ) );
			dict.Merge( true, key_5.ToGDEDict( key_5Key ) );
			dict.Merge( true, key_6.ToGDEDict( key_6Key ) );
			dict.Merge( true, desc.ToGDEDict( descKey ) );
			dict.Merge( true, desc_en.ToGDEDict( desc_enKey ) );

			return dict;
		}
		
		/// <summary>
		/// This record holds only ints, a float and strings, with no references to other data
		/// items, so there is nothing here to rebuild.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList = true)
		{
			
		}
			
		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict )
		{
			// _key is set first because both branches, and every later setter and reset, use it.
			_key = dataKey;
			// A null dictionary means there are no dictionary values: fields keep their current
			// contents and only saved data is applied over them.
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}

			// Each TryGet writes straight into its backing field through out, bypassing the
			// setters, so loading never writes back to the store. Because an out argument must
			// always be assigned, a key missing from the dictionary still replaces the field with
			// whatever the helper assigns; it does not keep the old value.
			dict.TryGetIntCa( open_levelKey, out _open_level );
			dict.TryGetIntCa( make_countKey, out _make_count );
			dict.TryGetIntCa( count_1Key, out _count_1 );
			dict.TryGetIntCa( count_2Key, out _count_2 );
			dict.TryGetIntCa( count_3Key, out _count_3 );
			dict.TryGetIntCa( count_4Key, out _count_4 );
			dict.TryGetIntCa( count_5Key, out _count_5 );
			dict.TryGetIntCa( count_6Key, out _count_6 );
			// The float field needs the float variant, because an out argument's type must match
			// the obscured field's type exactly; the int helper would not compile here.
			dict.TryGetFloatCa( value_1Key, out _value_1 );
			dict.TryGetString( group_keyKey, out _group_key );
			dict.TryGetString( item_keyKey, out _item_key );
			dict.TryGetString( cd_timeKey, out _cd_time );
			dict.TryGetString( key_1Key, out _key_1 );
			dict.TryGetString( key_2Key, out _key_2 );
			dict.TryGetString( key_3Key, out _key_3 );
			dict.TryGetString( key_4Key, out _key_4 );
			dict.TryGetString( key_5Key, out _key_5 );
			dict.TryGetString( key_6Key, out _key_6 );
			dict.TryGetString( descKey, out _desc );
			dict.TryGetString( desc_enKey, out _desc_en );
			
			// Runs after the dictionary read so saved values override dictionary values. In the
			// reverse order, the dictionary would overwrite saved changes.
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Each Get passes the field's current value as the fallback. A field with nothing saved
		/// therefore keeps what LoadFromDict put there: if the dictionary gave make_count 1 and
		/// nothing is saved, it stays 1.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			// Set again here because this method is also called directly, for example from the
			// null branch of LoadFromDict, and the Get calls below depend on it.
			_key = dataKey;

			_open_level = GDEDataManager.GetInt( _key, open_levelKey, _open_level);
			_make_count = GDEDataManager.GetInt( _key, make_countKey, _make_count);
			_count_1 = GDEDataManager.GetInt( _key, count_1Key, _count_1);
			_count_2 = GDEDataManager.GetInt( _key, count_2Key, _count_2);
			_count_3 = GDEDataManager.GetInt( _key, count_3Key, _count_3);
			_count_4 = GDEDataManager.GetInt( _key, count_4Key, _count_4);
			_count_5 = GDEDataManager.GetInt( _key, count_5Key, _count_5);
			_count_6 = GDEDataManager.GetInt( _key, count_6Key, _count_6);
			_value_1 = GDEDataManager.GetFloat( _key, value_1Key, _value_1);
			_group_key = GDEDataManager.GetString( _key, group_keyKey, _group_key);
			_item_key = GDEDataManager.GetString( _key, item_keyKey, _item_key);
			_cd_time = GDEDataManager.GetString( _key, cd_timeKey, _cd_time);
			_key_1 = GDEDataManager.GetString( _key, key_1Key, _key_1);
			_key_2 = GDEDataManager.GetString( _key, key_2Key, _key_2);
			_key_3 = GDEDataManager.GetString( _key, key_3Key, _key_3);
			_key_4 = GDEDataManager.GetString( _key, key_4Key, _key_4);
			_key_5 = GDEDataManager.GetString( _key, key_5Key, _key_5);
			_key_6 = GDEDataManager.GetString( _key, key_6Key, _key_6);
			_desc = GDEDataManager.GetString( _key, descKey, _desc);
			_desc_en = GDEDataManager.GetString( _key, desc_enKey, _desc_en);
		}
		
		public GDEMakeItemRootData ShallowClone()
		{
			// A fresh GUID gives the clone its own key, which the constructor registers, so none
			// of the clone's writes reach the source record's entry.
			string key = Guid.NewGuid().ToString();
			GDEMakeItemRootData custom = new GDEMakeItemRootData(key);	
			
			// Values are copied through the setters, so each one is also written to the store
			// under the new key. A value equal to the new record's starting state, such as count_3
			// of 0 or a null key_3, is stopped by the change check, and nothing is written for it.
			custom.open_level = open_level;
			custom.make_count = make_count;
			custom.count_1 = count_1;
			custom.count_2 = count_2;
			custom.count_3 = count_3;
			custom.count_4 = count_4;
			custom.count_5 = count_5;
			custom.count_6 = count_6;
			custom.value_1 = value_1;
			custom.group_key = group_key;
			custom.item_key = item_key;
			custom.cd_time = cd_time;
			custom.key_1 = key_1;
			custom.key_2 = key_2;
			custom.key_3 = key_3;
			custom.key_4 = key_4;
			custom.key_5 = key_5;
			custom.key_6 = key_6;
			custom.desc = desc;
			custom.desc_en = desc_en;
				
			return custom;
		}
		
		/// <summary>
		/// Every field is a number or an immutable string, so the shallow copy shares nothing that
		/// can be changed and the deep clone needs no extra step.
		/// </summary>
		public GDEMakeItemRootData DeepClone()
		{
			GDEMakeItemRootData custom = ShallowClone();
			return custom;
		}
		

		
		public void Reset_open_level()
		{
			// Order matters: the store is reset first, and only then is the record's dictionary
			// fetched, so the backing field takes the default rather than keeping its old value.
			GDEDataManager.ResetToDefault( _key, open_levelKey );
			Dictionary< string, object > dict;
			// Fetches this record's current dictionary from the store by key, after the reset
			// above.
			GDEDataManager.Get( _key, out dict );				
			// Only this one field is refreshed; every other backing field keeps its in-memory
			// value.
			dict.TryGetIntCa( open_levelKey, out _open_level );
		}
		
		public void Reset_make_count()
		{
			GDEDataManager.ResetToDefault( _key, make_countKey );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetIntCa( make_countKey, out _make_count );
		}
		
		public void Reset_count_1()
		{
			GDEDataManager.ResetToDefault( _key, count_1Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetIntCa( count_1Key, out _count_1 );
		}
		
		public void Reset_count_2()
		{
			GDEDataManager.ResetToDefault( _key, count_2Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetIntCa( count_2Key, out _count_2 );
		}
		
		public void Reset_count_3()
		{
			GDEDataManager.ResetToDefault( _key, count_3Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetIntCa( count_3Key, out _count_3 );
		}
		
		public void Reset_count_4()
		{
			GDEDataManager.ResetToDefault( _key, count_4Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetIntCa( count_4Key, out _count_4 );
		}
		
		public void Reset_count_5()
		{
			GDEDataManager.ResetToDefault( _key, count_5Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetIntCa( count_5Key, out _count_5 );
		}
		
		public void Reset_count_6()
		{
			GDEDataManager.ResetToDefault( _key, count_6Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetIntCa( count_6Key, out _count_6 );
		}
		
		public void Reset_value_1()
		{
			GDEDataManager.ResetToDefault( _key, value_1Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			// Same pattern as the integer resets, but read back through the float variant into the
			// obscured float.
			dict.TryGetFloatCa( value_1Key, out _value_1 );
		}
		
		public void Reset_group_key()
		{
			GDEDataManager.ResetToDefault( _key, group_keyKey );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			// String resets read back with the plain TryGetString directly into the backing
			// string.
			dict.TryGetString( group_keyKey, out _group_key );
		}
		
		public void Reset_item_key()
		{
			GDEDataManager.ResetToDefault( _key, item_keyKey );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( item_keyKey, out _item_key );
		}
		
		public void Reset_cd_time()
		{
			GDEDataManager.ResetToDefault( _key, cd_timeKey );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( cd_timeKey, out _cd_time );
		}
		
		public void Reset_key_1()
		{
			GDEDataManager.ResetToDefault( _key, key_1Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( key_1Key, out _key_1 );
		}
		
		public void Reset_key_2()
		{
			GDEDataManager.ResetToDefault( _key, key_2Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( key_2Key, out _key_2 );
		}
		
		public void Reset_key_3()
		{
			GDEDataManager.ResetToDefault( _key, key_3Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( key_3Key, out _key_3 );
		}
		
		public void Reset_key_4()
		{
			GDEDataManager.ResetToDefault( _key, key_4Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( key_4Key, out _key_4 );
		}
		
		public void Reset_key_5()
		{
			GDEDataManager.ResetToDefault( _key, key_5Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( key_5Key, out _key_5 );
		}
		
		public void Reset_key_6()
		{
			GDEDataManager.ResetToDefault( _key, key_6Key );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( key_6Key, out _key_6 );
		}
		
		public void Reset_desc()
		{
			GDEDataManager.ResetToDefault( _key, descKey );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( descKey, out _desc );
		}
		
		public void Reset_desc_en()
		{
			GDEDataManager.ResetToDefault( _key, desc_enKey );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );				
			dict.TryGetString( desc_enKey, out _desc_en );
		}
		
		public void ResetAll()
		{
			// Every field name must appear in this list; any field left out keeps its saved value
			// in the store, and the reload below would bring that value back.
			GDEDataManager.ResetToDefault( _key, group_keyKey );
			GDEDataManager.ResetToDefault( _key, open_levelKey );
			GDEDataManager.ResetToDefault( _key, item_keyKey );
			GDEDataManager.ResetToDefault( _key, make_countKey );
			GDEDataManager.ResetToDefault( _key, cd_timeKey );
			GDEDataManager.ResetToDefault( _key, key_1Key );
			GDEDataManager.ResetToDefault( _key, count_1Key );
			GDEDataManager.ResetToDefault( _key, key_2Key );
			GDEDataManager.ResetToDefault( _key, count_2Key );
			GDEDataManager.ResetToDefault( _key, key_3Key );
			GDEDataManager.ResetToDefault( _key, count_3Key );
			GDEDataManager.ResetToDefault( _key, key_4Key );
			GDEDataManager.ResetToDefault( _key, count_4Key );
			GDEDataManager.ResetToDefault( _key, key_5Key );
			GDEDataManager.ResetToDefault( _key, count_5Key );
			GDEDataManager.ResetToDefault( _key, key_6Key );
			GDEDataManager.ResetToDefault( _key, count_6Key );
			GDEDataManager.ResetToDefault( _key, value_1Key );
			GDEDataManager.ResetToDefault( _key, descKey );
			GDEDataManager.ResetToDefault( _key, desc_enKey );
			
			Dictionary< string, object > dict;
			// The dictionary is fetched only after all resets are done, so it reflects the store's
			// state after every one of them.
			GDEDataManager.Get( _key, out dict );				
			// Reloads through LoadFromDict, which reads this dictionary and then the saved data,
			// so whatever the resets left in the store ends up in every backing field at once.
			LoadFromDict( _key, dict);
		}
    }
}
