/*
 * Pairs an inventory item with its equipment data, taken from the item's hasEquipBase rather than
 * from key.
 */
using UnityEngine;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;

public class EquipObj
{
	public GDEEquipRootData baseData;
	public ObscuredString data_key;
	public CollectObj itemObj;

	public EquipObj (string key,CollectObj itemObj)
	{
		baseData = itemObj.hasEquipBase;
		data_key = key;
		this.itemObj = itemObj;
	}
}
