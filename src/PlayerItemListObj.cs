/*
 * Keeps the player's bag as a list of item stacks loaded from and saved through SaveUtil, with
 * cached gold and silver totals. Items enter through pickItem or addItem, which merges stackable
 * items by data key, triggers type-specific hooks such as equipment, weapons, food, drink and
 * achievements, saves, and updates the bag view. Removal methods save, refresh any quick-slot item
 * that matches, and update the view. Gold and silver live as ordinary items keyed "other2" and
 * "other3"; useMoney checks the cached counts and re-reads them after spending. The other methods
 * look up items or reorder the list.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerItemListObj
{
		public List<CollectObj> itemList;
		public ObscuredInt goldCount;
		public ObscuredInt silverCount;

		public ObscuredInt curWeight = 0;

		/// <summary>
		/// After loading, each item's hasStoneLocalKey is resolved back to the loaded item with
		/// that local key.
		/// </summary>
		public PlayerItemListObj ()
		{
				this.itemList = SaveUtil.LoadPlayerItemList ();
				for (int for_i = 0; for_i < itemList.Count; for_i++) {
						var stone_key = itemList [for_i].hasStoneLocalKey;
						if (stone_key != string.Empty) {
								itemList [for_i].hasStone = getItemByLocalKey (stone_key); 
						}
				}

				this.goldCount = getGoldCount ();
				this.silverCount = getSilverCount ();

		}

		/// <summary>
		/// With isCheckFull the item is added only if the weight check passes. The pick text is
		/// still shown in either case whenever isShowPickTxt is set.
		/// </summary>
		public void pickItem (CollectObj collectObj, bool isCheckFull = false, bool isShowPickTxt = true, bool isSaveNow = true, bool isUpdateViewNow = false)
		{
				if (isCheckFull) {
						if (MyGameGolbal.playerObj.checkWeightCanPick (collectObj)) {
								this.addItem (collectObj, isSaveNow, isUpdateViewNow);
						} 
				} else {
						this.addItem (collectObj, isSaveNow, isUpdateViewNow);
				}

				if (isShowPickTxt) {
						MyGameGolbal.vGameingUIRoot.showGetItemTxt (collectObj);
				}
		}

		public void addItem (CollectObj collectObj, bool isSaveNow = true, bool isUpdateViewNow = false)
		{ 
				// Talent points go to the talent list and never enter the bag.
				if (collectObj.data_key == "talent_point") {
						MyGameGolbal.playerObj.talentListObj.getOnePoint ();
						return;
				} 
				CollectObj isHas = null;
				int totalCount = 0;
				// Weapons, equipment, animals and stones always get their own entry; other types
				// add their count to the first entry with the same data_key.
				if (collectObj.baseData.type != (int)ItemType.WEAPON &&
						collectObj.baseData.type != (int)ItemType.EQUIP &&
						collectObj.baseData.type != (int)ItemType.ANIMAL && collectObj.baseData.type != (int)BagItemType.STONE) {
						for (int i = 0; i < itemList.Count; i++) {
								CollectObj temp = itemList [i];
								if (temp.data_key == collectObj.data_key) {
										temp.count += collectObj.count;
										totalCount = (int)temp.count;
										isHas = temp;
										if (isUpdateViewNow) {
												MyGameGolbal.vGameingUIRoot.updateOneBagView (temp.data_key);
										}
										break;
								}
						}
				}
				if (isHas == null) {
						// New entries go to the front of the list.
						this.itemList.Insert (0, collectObj);
						totalCount = (int)collectObj.count;
				}

				bool isUpdateView = false;
				if (collectObj.baseData.type == (int)ItemType.EQUIP) {
						isUpdateView = MyGameGolbal.playerObj.equipListObj.pickEquip (collectObj);
						if (collectObj.baseData.rarity == (int)Rarity.EPIC) {
								MyGameGolbal.playerObj.achieveListObj.check_Achieve_pick_epic_item_count ();
						}
				} else if (collectObj.baseData.type == (int)ItemType.WEAPON) {
						isUpdateView = MyGameGolbal.playerObj.weaponListObj.pickWeapon (collectObj);
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_pick_up_weapon_count ();
						if (collectObj.baseData.rarity == (int)Rarity.EPIC) {
								MyGameGolbal.playerObj.achieveListObj.check_Achieve_pick_epic_item_count ();
						}
				} else if (collectObj.baseData.type == (int)BagItemType.TALENT_BOOK) {
						MyGameGolbal.playerObj.weaponListObj.addSomeButtle (collectObj);
				} else if (collectObj.baseData.type == (int)BagItemType.RESOURCE) {
						MyGameGolbal.playerObj.checkQByAddItem (collectObj);
				} else if (collectObj.baseData.type == (int)BagItemType.FOOD) {
						MyGameGolbal.playerObj.checkFoodByAddItem (collectObj);
				} else if (collectObj.baseData.type == (int)BagItemType.DRINKS) {
						MyGameGolbal.playerObj.checkWaterByAddItem (collectObj);
				} else if (collectObj.baseData.type == (int)BagItemType.COIN) {
						// For a merged stack, totalCount is the new total, so the cached coin
						// count matches the stored item.
						if (collectObj.baseData.pb_key == "other2") {
								//金币
								this.goldCount = totalCount;
						} else if (collectObj.baseData.pb_key == "other3") {
								//银币
								this.silverCount = totalCount;
						}
				} else if (collectObj.baseData.type == (int)ItemType.ANIMAL) {
						// Setting this to false keeps animals from being added to the bag grid
						// below.
						isUpdateViewNow = false;
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_pet_count (collectObj.baseData.pb_key);
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_pet_rarity (collectObj);
				} else if (collectObj.baseData.type == (int)ItemType.DIARY) {
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_get_cd_diary_count (collectObj.baseData.pb_key);
				}

				if (isSaveNow) {
						SaveUtil.SavePlayerItemList ();
				}
				// The grid gets a new prefab only for a new entry, and only when no equip or
				// weapon hook updated the view and the caller asked for an update.
				if (!isUpdateView) {
						if (isHas == null) {
								if (isUpdateViewNow) {
										MyGameGolbal.vGameingUIRoot.addItemPrefabToGrid (collectObj, true, null, true);
								}
						}
				}
		}

		/// <summary>
		/// Subtracts the absolute count from the first matching stack but leaves the entry in the
		/// list even at zero or below. Quick slots are compared by reference here. Returns false
		/// when the key is absent.
		/// </summary>
		public bool delAnyItemByKey (string key, int count)
		{
				count = Mathf.Abs (count);
				CollectObj getObj = getItem (key);
				if (getObj != null) {
						getObj.count -= count;
						SaveUtil.SavePlayerItemList ();
						if (MyGameGolbal.playerObj.Q_item == getObj) {
								MyGameGolbal.playerObj.updateQItem ();
								MyGameGolbal.playerObj.initQItemView ();
						}
						if (MyGameGolbal.playerObj.FOOD_KEY_item == getObj) {
								MyGameGolbal.playerObj.updateFoodItem ();
								MyGameGolbal.playerObj.initFoodItemView ();
						}
						if (MyGameGolbal.playerObj.WATER_KEY_item == getObj) {
								MyGameGolbal.playerObj.updateWaterItem ();
								MyGameGolbal.playerObj.initWaterItemView ();
						}
						return true;
				}
				return false;
		}

		/// <summary>
		/// Quick slots are matched by data_key, so a different stack of the same item also triggers
		/// a refresh.
		/// </summary>
		public void delItem (CollectObj obj)
		{
				this.itemList.Remove (obj);
				SaveUtil.SavePlayerItemList ();
				if (MyGameGolbal.playerObj.Q_item != null && MyGameGolbal.playerObj.Q_item.data_key == obj.data_key) {
						MyGameGolbal.playerObj.updateQItem ();
						MyGameGolbal.playerObj.initQItemView ();
				}
				if (MyGameGolbal.playerObj.FOOD_KEY_item != null && MyGameGolbal.playerObj.FOOD_KEY_item.data_key == obj.data_key) {
						MyGameGolbal.playerObj.updateFoodItem ();
						MyGameGolbal.playerObj.initFoodItemView ();
				}
				if (MyGameGolbal.playerObj.WATER_KEY_item != null && MyGameGolbal.playerObj.WATER_KEY_item.data_key == obj.data_key) {
						MyGameGolbal.playerObj.updateWaterItem ();
						MyGameGolbal.playerObj.initWaterItemView ();
				}
				MyGameGolbal.vGameingUIRoot.delItemFromBag (obj.myPb);
		}

		public CollectObj getItemByLocalKey (string localKey)
		{
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].local_key == localKey) {
								return itemList [i];
						}
				}
				return null;
		}

		/// <summary>
		/// Returns true if any item's base type equals type_.
		/// </summary>
		public bool checkHasItemByType (int type_)
		{
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].baseData.type == type_) {
								return true;
						}
				}
				return false; 
		}

		public CollectObj getItem (string key)
		{
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].data_key == key) {
								return itemList [i];
						}
				}
				return null;
		}

		/// <summary>
		/// Missing keys are skipped, and results follow the order of key_arr.
		/// </summary>
		public List<CollectObj> getItems (string[] key_arr)
		{
				List<CollectObj> tempList = new List<CollectObj> ();
				for (int forK = 0; forK < key_arr.Length; forK++) {
						var thisKey = key_arr [forK];
						var getObj = this.getItem (thisKey);
						if (getObj != null) {
								tempList.Add (getObj);
						} 
				}
				return tempList;
		}

		public List<CollectObj> getItemsByType (int type_)
		{
				List<CollectObj> tempList = new List<CollectObj> ();
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].baseData.type == type_) {
								tempList.Add (itemList [i]);
						}
				}
				return tempList; 
		}

		public int getItemCount (string key)
		{
				CollectObj getObj = getItem (key);
				if (getObj != null) {
						return (int)getObj.count;
				}
				return 0;
		}

		private int getGoldCount ()
		{
				return getItemCount ("other2");
		}
		private int getSilverCount ()
		{
				return getItemCount ("other3");
		}

		/// <summary>
		/// The delete call does not touch the cache, so the count is read again here.
		/// </summary>
		private void useGold (int count)
		{
				this.delAnyItemByKey ("other2", count);
				this.goldCount = getGoldCount ();
		}

		private void useSilver (int count)
		{
				this.delAnyItemByKey ("other3", count);
				this.silverCount = getSilverCount ();
		}

		/// <summary>
		/// Returns false and takes nothing when the balance is short or the price type is unknown.
		/// </summary>
		public bool useMoney (int price, int priceType)
		{
				// Uses the cached counts, e.g. a price of 50 gold with 40 held returns false.
				if (priceType == (int)Money.GOLD && this.goldCount >= price) {
						this.useGold (price);
						return true;
				} else if (priceType == (int)Money.SILVER && this.silverCount >= price) {
						this.useSilver (price);
						return true;
				} else {
						return false;
				}
		}

		/// <summary>
		/// Rebuilds the list in this order: diaries and pets, weapons, equipment, then one item for
		/// each key in Consts.bagSortBaseArr in that order, then stones, then the rest in their
		/// current order. Each in-loop removal is followed by i-- so the next element is not
		/// skipped.
		/// </summary>
		public void sortAllItem ()
		{
				List<CollectObj> tempList = new List<CollectObj> ();
				//日记、宠物
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].baseData.type == (int)ItemType.DIARY || itemList [i].baseData.type == (int)ItemType.PET) {
								tempList.Add (itemList [i]);
								itemList.Remove (itemList [i]); 
								i--; 
						}
				}
				//武器
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].baseData.type == (int)ItemType.WEAPON) {
								tempList.Add (itemList [i]);
								itemList.Remove (itemList [i]); 
								i--; 
						}
				}
				//装备
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].baseData.type == (int)ItemType.EQUIP) {
								tempList.Add (itemList [i]);
								itemList.Remove (itemList [i]); 
								i--; 
						}
				}
				//食物类
				for (int i = 0; i < Consts.bagSortBaseArr.Length; i++) {
						if (itemList.Count == 0) {
								break;
						}
						for (int j = 0; j < itemList.Count; j++) {
								if (Consts.bagSortBaseArr [i] == itemList [j].data_key) { 
										tempList.Add (itemList [j]);
										itemList.Remove (itemList [j]);
										// Only the first item matching each key is moved.
										break;
								}
						}
				}

				//宝石
				for (int i = 0; i < itemList.Count; i++) {
						if (itemList [i].baseData.type == (int)BagItemType.STONE) {
								tempList.Add (itemList [i]);
								itemList.Remove (itemList [i]); 
								i--; 
						}
				}

				// The step decrements and then increments, so i stays 0 and the loop moves the
				// head item until the list is empty.
				for (int i = 0; i < itemList.Count; i--, i++) {
						tempList.Add (itemList [i]);
						itemList.Remove (itemList [i]); 
				}
				this.itemList = tempList;
				SaveUtil.SavePlayerItemList ();
		}

		/// <summary>
		/// Returns five unused stones of the lowest rarity that has at least five. For example,
		/// with 3 of rarity 1 and 6 of rarity 2, it returns five of rarity 2.
		/// </summary>
		public List<CollectObj> oneKeyGetStoneM5 ()
		{
				List<CollectObj> resultList = new List<CollectObj> ();
				for (int i = 1; i <= (int)Rarity.EPIC; i++) {
						resultList.Clear ();
						int rarity = i; 
						for (int j = 0; j < itemList.Count; j++) {
								CollectObj temp = itemList [j];
								if (temp.baseData.type == (int)BagItemType.STONE && !temp.myStoneHasByUse && temp.baseData.rarity == rarity) {
										resultList.Add (temp);
										if (resultList.Count == 5) {
												break;
										}
								}

						}
						if (resultList.Count == 5) {
								break;
						}
				}

				// If no rarity has five, returns every unused stone of the lowest rarity that has
				// any, or an empty list when there are none.
				if (resultList.Count != 5) {
						resultList.Clear ();
						for (int i = 1; i <= (int)Rarity.EPIC; i++) {
								int rarity = i; 
								for (int j = 0; j < itemList.Count; j++) {
										CollectObj temp = itemList [j];
										if (temp.baseData.type == (int)BagItemType.STONE && !temp.myStoneHasByUse && temp.baseData.rarity == rarity) {
												resultList.Add (temp); 
										}

								}
								if (resultList.Count > 0) {
										break;
								}
						}
				}

				return resultList;
		}

}
