/*
 * Shows one item in a list of supplies for the base city, with how many the player owns and two
 * buttons that hand in one item or a batch of them toward the city's current needs. init wires the
 * buttons, loads the item by key and calls updateInfo, which fills the labels and sizes the batch
 * from the city's outstanding need; updateCount then writes the owned count and the batch button
 * text. A click goes through clickSupply, which caps the count at what is owned and checks the
 * city's needs in a fixed order for this row's group. When a need accepts the item, progress is
 * recorded through SaveUtil.saveSupplyProgress and delItem removes the items and refreshes the
 * panel. supply_5_cur_count is set by updateInfo and read by updateCount and the batch button.
 */
using UnityEngine;
using GameDataEditor;

public class UI_SupplyItem : MonoBehaviour {
	public GDEItemRootData itemBase;
	public UI2DSprite rairty_img;
	public UI2DSprite item_icon;
	public UILabel item_name;
	public UILabel item_count;
	public UILabel item_point;
	public GameObject supply_1_Btn;
	public GameObject supply_5_Btn;
	public UILabel supply_5_Btn_text;

	[HideInInspector]
	public int supplyType;

	/// <summary>
	/// Batch size for the second button; it starts at 5 and updateInfo replaces it with a value
	/// derived from the city's remaining need.
	/// </summary>
	int supply_5_cur_count = 5;

	/// <summary>
	/// Picks which needs clickSupply checks: 1 means food, water and the two bullet needs, 2 means
	/// hp and the three material needs; with any other value a click changes nothing.
	/// </summary>
	int groupType;

	/// <summary>
	/// Must run before either button works, because it sets the handlers and itemBase; it ends by
	/// calling updateInfo, so the row is filled at once.
	/// </summary>
	public void init(string key,int supplyType,int groupType){
		UIEventListener.Get(supply_1_Btn).onClick = clickSupplyBtn1;
		UIEventListener.Get(supply_5_Btn).onClick = clickSupplyBtn5;
		this.itemBase = new GDEItemRootData(key);
		this.supplyType = supplyType;
		this.groupType = groupType;
		this.updateInfo ();
	}
	
	public void updateInfo(){
		Sprite tragetSprite = Resources.Load ("Res_Texture/ui/ui_mobile_bag_rarity_"+this.itemBase.rarity, typeof(Sprite)) as Sprite;
		this.rairty_img.nextSprite = tragetSprite;
		Sprite tragetIconSprite = Resources.Load ("Res_Texture/item/item_"+this.itemBase.imgId, typeof(Sprite)) as Sprite;
		this.item_icon.nextSprite = tragetIconSprite;
		this.item_name.text = LangUtil.getTrue (this.itemBase);
		this.item_name.color = Util.getColor32ByRarity (this.itemBase.rarity);
		GDEBaseCityRootData cityData = MyGameGolbal.sysObj.baseCity;
		// Stays 0 for item types other than 1, 2, 3, 5 and 6, and for materials or bullets that
		// match none of the city's keys; the rounding below then turns 0 into 5.
		int pre_supply_5_cur_count = 0;
		if (this.itemBase.type == 2) {
			this.item_point.text = "可补给食物: "+this.itemBase.point+"点";
			// Food and water need is divided by 10 and then by 5, e.g. need_food 2370 gives 237,
			// then 47.
			pre_supply_5_cur_count = cityData.need_food / 10 / 5;
		} else if (this.itemBase.type == 3) {
			this.item_point.text = "可补给水资源: "+this.itemBase.point+"点";
			pre_supply_5_cur_count = cityData.need_water / 10 / 5;
		} else if (this.itemBase.type == 1) {
			this.item_point.text = "可补给药品: "+this.itemBase.point+"点";
			pre_supply_5_cur_count = cityData.need_hp/15/5;
		} else if (this.itemBase.type == 5) {
			this.item_point.text = "可补给1件该材料";
			if(cityData.m1_key == this.itemBase.Key){
				pre_supply_5_cur_count = cityData.need_m1/5;
			}else if(cityData.m2_key == this.itemBase.Key){
				pre_supply_5_cur_count = cityData.need_m2/5;
			}else if(cityData.m3_key == this.itemBase.Key){
				pre_supply_5_cur_count = cityData.need_m3/5;
			}
		} else if (this.itemBase.type == 6) {
			this.item_point.text = "可补给1件该弹药";
			if(cityData.bulle_key1 == this.itemBase.Key){
				pre_supply_5_cur_count = cityData.need_bullet1/5;
			}else if(cityData.bulle_key2 == this.itemBase.Key){
				pre_supply_5_cur_count = cityData.need_bullet2/5;
			}
		}

		// Rounding: under 10 becomes 5, 10 to 99 rounds down to tens, 100 to 999 to hundreds, 1000
		// to 9999 to thousands, and 10000 or more becomes 10000; e.g. 47 gives 40 and 356 gives
		// 300.
		if(pre_supply_5_cur_count < 10){
			pre_supply_5_cur_count = 5;
		}else if(pre_supply_5_cur_count < 100){
			pre_supply_5_cur_count = pre_supply_5_cur_count / 10 * 10;
		}else if(pre_supply_5_cur_count < 1000){
			pre_supply_5_cur_count = pre_supply_5_cur_count / 100 * 100;
		}else if(pre_supply_5_cur_count < 10000){
			pre_supply_5_cur_count = pre_supply_5_cur_count / 1000 * 1000;
		}else{
			pre_supply_5_cur_count = 10000;
		}
		this.supply_5_cur_count = pre_supply_5_cur_count;
		this.updateCount ();
	}

	/// <summary>
	/// -999 means "read the owned count from the inventory"; delItem passes a computed count so
	/// that lookup is skipped. The batch button text is rewritten from supply_5_cur_count on every
	/// call.
	/// </summary>
	public void updateCount(int curCount = -999){
		if (curCount == -999) {
			curCount = MyGameGolbal.playerObj.itemListObj.getItemCount (this.itemBase.Key);
		}
		this.item_count.text = "拥有: "+curCount;
		this.supply_5_Btn_text.text = "上缴"+this.supply_5_cur_count +"个";
	}

	void clickSupply(int count){
		int curCount = MyGameGolbal.playerObj.itemListObj.getItemCount (this.itemBase.Key);
		if (curCount == 0) {
			MyGameGolbal.vGameingUIRoot.showErrTxt("物品数量不足",2f);
			return;
		}
		// Caps the request at what is owned: asking for 40 with 12 owned supplies 12.
		if (curCount < count) {
			count = curCount;
		}
		// Total points offered, e.g. point 25 and count 4 give 100.
		int fillPoint = this.itemBase.point * count;
		// Slot index passed to saveSupplyProgress; it goes up only for needs that are nonzero, so
		// a need's slot equals the number of nonzero needs checked before it.
		int curkey = 0;
		// Once one need takes the item, the later checks are skipped, so one click feeds at most
		// one need.
		bool isNeed = false;
		GDEBaseCityRootData cityData = MyGameGolbal.sysObj.baseCity;
		if (groupType == 1) {
			if (cityData.need_food != 0) {
				if (System.Array.IndexOf (Consts.supplyFoodDict,this.itemBase.Key) >= 0) {
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_food);
					// saveResult is turned back into an item count rounded up, so the item that
					// completes the need is used and taken (points count in whole items).
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
			if(cityData.need_water != 0 && !isNeed){
				if (System.Array.IndexOf (Consts.supplyWaterDict,this.itemBase.Key) >= 0) {
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_water);
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
			// For bullets, a successful save also reloads the weapon in slot 1 if its subType
			// matches, by the same item count that delItem removes.
			if(cityData.need_bullet1 != 0 && !isNeed){
				if(cityData.bulle_key1 == this.itemBase.Key){
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_bullet1);
					if(saveResult > 0){
						WeaponObj pre_Main_Weapon_Obj = MyGameGolbal.playerObj.weaponListObj.weaponArr[1];
						if(pre_Main_Weapon_Obj != null){
							if(pre_Main_Weapon_Obj.itemObj.baseData.subType == this.itemBase.subType){
								pre_Main_Weapon_Obj.supplyBullet(Mathf.CeilToInt((float)saveResult / this.itemBase.point),1);
							}
						}
					}
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
			// Same as the first bullet need, but for the weapon in slot 2.
			if(cityData.need_bullet2 != 0 && !isNeed){
				if(cityData.bulle_key2 == this.itemBase.Key){
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_bullet2);
					if(saveResult > 0){
						WeaponObj pre_Sub_Weapon_Obj = MyGameGolbal.playerObj.weaponListObj.weaponArr[2];
						if(pre_Sub_Weapon_Obj != null){
							if(pre_Sub_Weapon_Obj.itemObj.baseData.subType == this.itemBase.subType){
								pre_Sub_Weapon_Obj.supplyBullet(Mathf.CeilToInt((float)saveResult / this.itemBase.point),2);
							}
						}
					}
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
		} else if (groupType == 2) {
			// Group 2 starts its own slot count at 0, with hp first and then the three materials.
			if(cityData.need_hp != 0){
				if (System.Array.IndexOf (Consts.supplyHpDict,this.itemBase.Key) >= 0) {
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_hp);
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
			if(cityData.need_m1 != 0 && !isNeed){
				if(cityData.m1_key == this.itemBase.Key){
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_m1);
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
			if(cityData.need_m2 != 0 && !isNeed){
				if(cityData.m2_key == this.itemBase.Key){
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_m2);
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
			if(cityData.need_m3 != 0 && !isNeed){
				if(cityData.m3_key == this.itemBase.Key){
					int saveResult = SaveUtil.saveSupplyProgress(groupType,curkey,fillPoint,(int)cityData.need_m3);
					delItem(saveResult > 0,curCount,Mathf.CeilToInt((float)saveResult / this.itemBase.point));
					isNeed = true;
				}
				curkey++;
			}
		}
	}

	/// <summary>
	/// isSaveSucc is false when saveSupplyProgress returned 0 or less, which is shown as the
	/// supplies already being enough. On a successful removal the group's progress display is
	/// refreshed and the owned count is set to curCount - count, with no second inventory lookup.
	/// </summary>
	void delItem(bool isSaveSucc,int curCount,int count){
		if (!isSaveSucc) {
			MyGameGolbal.vGameingUIRoot.showErrTxt("物资充足，不需要再补给",2f);
		} else {
			if(MyGameGolbal.playerObj.itemListObj.delAnyItemByKey(this.itemBase.Key,count)){
				MyGameGolbal.vGameingUIRoot.showAlertTxt("补给完成",1f);
				MyGameGolbal.vGameingUIRoot.updateSupplyInfoPro(groupType);
				this.updateCount(curCount - count);
			}else{
				MyGameGolbal.vGameingUIRoot.showErrTxt("物品数量不足",2f);
			}
		}
	}
	
	/// <summary>
	/// Plays the click sound, then offers exactly one item.
	/// </summary>
	void clickSupplyBtn1(GameObject btn){
		AudioController.Play ("ui_click");
		this.clickSupply (1);
	}
	
	/// <summary>
	/// Offers the batch size shown on the button; clickSupply may lower it to the owned count.
	/// </summary>
	void clickSupplyBtn5(GameObject btn){
		AudioController.Play ("ui_click");
		this.clickSupply (this.supply_5_cur_count);
	}
}
