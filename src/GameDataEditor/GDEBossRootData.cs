/*
 * Stores one boss record as tamper-resistant fields and keeps it in step with GDEDataManager under
 * this item's key. It follows the same cycle as the base-level record: load dictionary values, lay
 * saved data over them, write changed values back through the setters, and rebuild a tagged
 * dictionary on save. Its one float value is obscured and handled with float reads, writes and
 * resets.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDataEditor
{
    /// <summary>
    /// Every access uses the inherited _key to address this boss's data in the manager.
    /// </summary>
    public class GDEBossRootData : IGDEData
    {
        private static string rarityKey = "rarity";
        private static string block_hp_rateKey = "block_hp_rate";
        private static string block_appear_strKey = "block_appear_str";
        private static string attack_orderKey = "attack_order";

        /// <summary>
        /// The numeric fields use ObscuredInt and ObscuredFloat so the plain numbers are not held
        /// in memory. The two strings are kept plain.
        /// </summary>
        private ObscuredInt _rarity;
        private ObscuredFloat _block_hp_rate;
        private string _block_appear_str;
        private string _attack_order;

        public GDEBossRootData( string key ) : base( key )
        {
            GDEDataManager.RegisterItem( this.SchemaName(), key );
        }

        public int rarity
        {
            get { return (int)this._rarity; }
            set
            {
                if ((int)this._rarity != value)
                {
                    this._rarity = value;
                    GDEDataManager.SetInt( _key, rarityKey, (int)this._rarity );
                }
            }
        }

        public float block_hp_rate
        {
            get { return (float)this._block_hp_rate; }
            set
            {
                // Uses exact float equality, so a value that differs in only its last bit still
                // counts as a change and is written.
                if ((float)this._block_hp_rate != value)
                {
                    this._block_hp_rate = value;
                    GDEDataManager.SetFloat( _key, block_hp_rateKey, (float)this._block_hp_rate );
                }
            }
        }

        public string block_appear_str
        {
            get { return this._block_appear_str; }
            set
            {
                if (this._block_appear_str != value)
                {
                    this._block_appear_str = value;
                    GDEDataManager.SetString( _key, block_appear_strKey, this._block_appear_str );
                }
            }
        }

        public string attack_order
        {
            get { return this._attack_order; }
            set
            {
                if (this._attack_order != value)
                {
                    this._attack_order = value;
                    GDEDataManager.SetString( _key, attack_orderKey, this._attack_order );
                }
            }
        }

        /// <summary>
        /// Output is tagged "BossRoot", and each value is merged under its field name with
        /// overwrite enabled.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add( "_gdeSchema", "BossRoot" );

            dict.Merge( true, rarity.ToGDEDict( rarityKey ) );

            dict.Merge( true, block_hp_rate.ToGDEDict( block_hp_rateKey ) );

            dict.Merge( true, block_appear_str.ToGDEDict( block_appear_strKey ) );

            dict.Merge( true, attack_order.ToGDEDict( attack_orderKey ) );

            return dict;
        }

        /// <summary>
        /// None of these fields point to other GDE items, so there is nothing to update.
        /// </summary>
        public override void UpdateCustomItems( bool rebuildKeyList )
        {
        }

        /// <summary>
        /// Dictionary values are read first, and then LoadFromSavedData lays saved overrides over
        /// them. With a null dictionary, only the saved data applies.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if( dict == null )
            {
                LoadFromSavedData( dataKey );
            }
            else
            {

                dict.TryGetIntCa( rarityKey, out this._rarity );
                dict.TryGetFloatCa( block_hp_rateKey, out this._block_hp_rate );
                dict.TryGetString( block_appear_strKey, out this._block_appear_str );
                dict.TryGetString( attack_orderKey, out this._attack_order );

                LoadFromSavedData( dataKey );
            }
        }


        /// <summary>
        /// Each stored value falls back to the field's current value when no override exists, which
        /// is why this step runs after the dictionary reads.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            this._rarity = GDEDataManager.GetInt( _key, rarityKey, (int)this._rarity );

            this._block_hp_rate = GDEDataManager.GetFloat( _key, block_hp_rateKey, (float)this._block_hp_rate );

            this._block_appear_str = GDEDataManager.GetString( _key, block_appear_strKey, this._block_appear_str );

            this._attack_order = GDEDataManager.GetString( _key, attack_orderKey, this._attack_order );
        }


        /// <summary>
        /// Copies the values under a new GUID key through the setters, so only values that differ
        /// from zero or null are written for the clone.
        /// </summary>
        public GDEBossRootData ShallowClone()
        {
            string dataKey = System.Guid.NewGuid().ToString();
            GDEBossRootData newItem = new GDEBossRootData( dataKey );

            newItem.rarity = this.rarity;

            newItem.block_hp_rate = this.block_hp_rate;

            newItem.block_appear_str = this.block_appear_str;

            newItem.attack_order = this.attack_order;

            return newItem;
        }


        /// <summary>
        /// All fields are numbers or strings, so the shallow copy is already a full copy.
        /// </summary>
        public GDEBossRootData DeepClone()
        {
            GDEBossRootData newItem = this.ShallowClone();

            return newItem;
        }

        /// <summary>
        /// Clears the stored override and then rereads the default into the backing field without
        /// writing it back.
        /// </summary>
        public void Reset_rarity()
        {
            GDEDataManager.ResetToDefault( _key, rarityKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetIntCa( rarityKey, out this._rarity );
        }

        public void Reset_block_hp_rate()
        {
            GDEDataManager.ResetToDefault( _key, block_hp_rateKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Uses the float reader to match the field's type. An int reader here would leave the
            // obscured float unread.
            dict.TryGetFloatCa( block_hp_rateKey, out this._block_hp_rate );
        }

        public void Reset_block_appear_str()
        {
            GDEDataManager.ResetToDefault( _key, block_appear_strKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( block_appear_strKey, out this._block_appear_str );
        }

        public void Reset_attack_order()
        {
            GDEDataManager.ResetToDefault( _key, attack_orderKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( attack_orderKey, out this._attack_order );
        }

        /// <summary>
        /// Clears all four overrides and then reloads the whole item from the manager's dictionary,
        /// which now holds only defaults.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, rarityKey );
            GDEDataManager.ResetToDefault( _key, block_appear_strKey );
            GDEDataManager.ResetToDefault( _key, block_hp_rateKey );
            GDEDataManager.ResetToDefault( _key, attack_orderKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            this.LoadFromDict( _key, dict );

        }

    }

}
