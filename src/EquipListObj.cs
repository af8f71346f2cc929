/*
 * Holds the five equipped slots of one equipment group. The constructor rebuilds them from saved
 * keys by matching inventory items. changeOneEquip places an item into the slot for its type and
 * saves. saveToLocal writes the slots back as a pipe string under a key per group index.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;

public class EquipListObj
{
	public List<EquipObj> equipArr;

	public EquipListObj (string[] keyArr)
	{
		// Slot index is fixed by type: 0 head, 1 body, 2 hand, 3 foot, 4 special; null means
		// empty.
		equipArr = new List<EquipObj> {null, null, null, null, null};
		List<CollectObj> itemListObj = MyGameGolbal.playerObj.itemListObj.itemList;
		for (int i = 0; i < 5; i++) {
			if (keyArr [i] == "null") {
				continue;
			}
			for (int j = 0; j < itemListObj.Count; j++) {
				CollectObj collectObj = itemListObj [j];
				if (collectObj.baseData.type == ItemType.EQUIP) {
					//本地数据中只保留了数据key = eq1  
					//地下室数据中有 eq1 & eq1*local_key1
					//一般装备情况，数组中的数据为 eq1
					//部分装备没有local_key，此时装备key = eq1
					//部分装备Bug产生，此时装备key = eq1*local_key1
					//装备检测时要首先进行eq1划分，然后根据参数，判断是否检查eq1*local_key1
					string[] localEquipKey = keyArr [i].Split ('*');
					if (localEquipKey.Length > 1) {
						//存档结构 : eqkey1*equipKey1
						if (collectObj.local_key == localEquipKey [1] &&
							collectObj.data_key == localEquipKey [0]) {
							EquipObj equipObj = new EquipObj (collectObj.baseData.link_key, collectObj);
							collectObj.updateEquipType (true);
							equipArr [i] = equipObj;
							break;
						}
					} else {
						//存档结构 = 只有equipKey
						if ((string)collectObj.data_key == keyArr [i]) {
							EquipObj equipObj = new EquipObj (collectObj.baseData.link_key, collectObj);
							collectObj.updateEquipType (true);
							equipArr [i] = equipObj;
							break;
						}
					}
				}
			}
		}
	}

	public bool pickEquip (CollectObj item)
	{
		return changeOneEquip (item, true); 
	}

	/// <summary>
	/// In pick mode only an empty slot for the item's type is filled; otherwise the slot is
	/// replaced and its old item goes back to the bag grid. Returns false when no slot fits, or
	/// when the item's level exceeds the player's, before anything changes.
	/// </summary>
	public bool changeOneEquip (CollectObj item, bool isPick = false, UI_BagItem lastBagItemJs = null)
	{
		for (int i = 0; i < 5; i++) {
			if ((isPick && this.equipArr [i] == null) || !isPick) {
				int type = item.hasEquipBase.type;
				int idx = -1;
				if (i == 0 && type == (int)EquipType.HEAD) {
					idx = i;
				} else if (i == 1 && type == (int)EquipType.BODY) {
					idx = i;
				} else if (i == 2 && type == (int)EquipType.HAND) {
					idx = i;
				} else if (i == 3 && type == (int)EquipType.FOOT) {
					idx = i;
				} else if (i == 4 && type == (int)EquipType.SPE) {
					idx = i;
				}
				if (idx >= 0) {
					EquipObj equipObj = new EquipObj (item.baseData.link_key, item);
					if (equipObj.baseData.level > (int)MyGameGolbal.playerObj.curLevel) {
						return false;
					}
					item.updateEquipType (true);
					if (isPick) {
						MyGameGolbal.vGameingUIRoot.showEquipNewIcon (equipObj.baseData.type);
					}
					if (this.equipArr [i] != null) {
						this.equipArr [i].itemObj.updateEquipType (false);
						MyGameGolbal.vGameingUIRoot.addItemPrefabToGrid (
							this.equipArr [i].itemObj, true, lastBagItemJs, false);
					}
					this.equipArr [i] = equipObj;
					saveToLocal ();
					MyGameGolbal.playerObj.updateAllCur ();
					MyGameGolbal.vGameingUIRoot.updateBar (0, 0, false);
					MyGameGolbal.playerObj.achieveListObj.check_Achieve_Equip_rarity_all ();
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Writes five slot entries, each followed by |, then null|null, e.g.
	/// eq1*lk|null|null|null|null|null|null.
	/// </summary>
	public void saveToLocal ()
	{
		string saveStr = string.Empty;
		for (int i = 0; i < 5; i++) {
			if (this.equipArr [i] != null) {
				//存储装备对象key
				saveStr += this.equipArr [i].baseData.item_key;
				if (this.equipArr [i].itemObj.local_key != null) {
					//存储装备对象key
					saveStr += "*" + (string)this.equipArr [i].itemObj.local_key;
				}
			} else {
				saveStr += "null";
			}
			saveStr += "|";
		}

		//增加药品组
		saveStr += "null|null";

		//存档中保存某一组的装备列表
		ObscuredPrefs.SetString (
			Consts.const_localstorge_key + "cur_equip_list_key_" + MyGameGolbal.playerObj.curUseEquipGroupIdx, saveStr);
	}
}
