/*
 * Holds the three equipped weapon slots, which are built from saved keys, shown in the game UI and
 * stored. The constructor matches each key against type 4 items in the bag. initView then draws
 * every slot and selects slot 0. changeOneWeapon and addSomeButtle change slots later, and
 * changeOneWeapon saves through saveToLocal in the same '|' and '*' key format that the
 * constructor reads.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


public class WeaponListObj{
	public WeaponObj curWeaponObj;
	/// <summary>
	/// The list always has three entries, and null marks an empty slot. Every loop here indexes 0
	/// to 2.
	/// </summary>
	public List<WeaponObj> weaponArr = new List<WeaponObj>(){null,null,null}; 
	public ObscuredInt curNum = 0;
	/// <summary>
	/// keyArr needs at least three entries. "null" skips a slot, "dataKey*localKey" must match both
	/// keys, and a plain key matches data_key alone. The first match in the bag wins, and the
	/// weapon in slot 0 also becomes the current weapon.
	/// </summary>
	public WeaponListObj(string[] keyArr){
		List <CollectObj> big_bag_arr = MyGameGolbal.playerObj.itemListObj.itemList;  
		for(int i=0;i<3;i++){
			if(keyArr[i] == "null")continue;
			for(int j=0;j<big_bag_arr.Count;j++){
				CollectObj obj = big_bag_arr[j];  
				if(obj.baseData.type == 4){	//枪械类型 
					string[] kArr = keyArr[i].Split('*');
					if(kArr.Length > 1){	//有碎片合成道具组
						if(obj.local_key==kArr[1] && obj.data_key==kArr[0] ){
							WeaponObj ww = new WeaponObj(obj.baseData.link_key,obj);
							obj.updateEquipType(true);
							weaponArr[i] = ww;
							if(i == 0){
								curWeaponObj = ww;
							}
							break;
						} 
					}else{	//无碎片
						if(obj.data_key == keyArr[i]){
							WeaponObj ww = new WeaponObj(obj.baseData.link_key,obj);
							obj.updateEquipType(true);
							weaponArr[i] = ww;
							if(i == 0){
								curWeaponObj = ww;
							}
							break;
						}
					} 
				}
			}
		}
		return;
	}
	public void initView(){  
		for(int i=0;i<3;i++){	//武器列表
			if(weaponArr[i] == null){
				MyGameGolbal.vGameingUIRoot.hideKey(i);
				continue;
			}
			WeaponObj obj = weaponArr[i];
			if(i != 0){
				MyGameGolbal.vGameingUIRoot.updateOneWeaponBullet(i,obj); 
				MyGameGolbal.playerViewJs.updateHandAnimByWeapon(obj.itemObj.baseData.pb_key ,false);
			}else{
				MyGameGolbal.playerViewJs.updateHandAnimByWeapon(obj.itemObj.baseData.pb_key ,true);
			}
			MyGameGolbal.vGameingUIRoot.updateOneWeaponIcon(i,obj);  
		}
		setCurWeapon(0);
	}
	public void addSomeButtle(CollectObj item){ 
		// The loop starts at 1, so slot 0 never takes picked-up ammo. Every other slot whose
		// sub_type equals the item's subType gets it.
		for(int i=1;i<3;i++){	 
			WeaponObj obj = weaponArr[i];
			if(obj == null){continue;}
			
			if(item.baseData.subType == obj.baseData.sub_type){ 
				obj.addButtle(item);
				MyGameGolbal.vGameingUIRoot.updateOneWeaponBullet(i,obj);  
			}
		} 
	}
	public void setCurWeapon(int curNum){	//更改当前武器  
		for(int i=0;i<3;i++){	//武器列表
			if(weaponArr[i] == null){
				continue;
			}
			WeaponObj obj = weaponArr[i]; 
			if(curNum == i){
				curWeaponObj = obj;
				// Only slots 1 and 2 set the shoot point. Selecting slot 0 keeps whatever point
				// was set before.
				if(i >0){
					MyGameGolbal.playerViewJs.updateCurShootPoint(obj.itemObj.baseData.pb_key); 
				}
				MyGameGolbal.vGameingUIRoot.setCurUseWeapon(curNum); 
				MyGameGolbal.playerObj.updateAllCur();
			} 
			this.curNum = curNum;
		}
	}
	public bool pickWeapon(CollectObj item){
		return changeOneWeapon(item,true); 
	}
	/// <summary>
	/// The slot depends only on hasEquipBase.type: 0 goes to slot 0, 1 to slot 1, and 2 or 3 to
	/// slot 2. Any other type returns false. When picking, an occupied target slot is skipped, so
	/// false means nothing changed.
	/// </summary>
	public bool changeOneWeapon(CollectObj item,bool  isPick=false,UI_BagItem lastBagItemJs=null){
		for(int i=0;i<3;i++){	//武器列表
			if((isPick && weaponArr[i] == null) || isPick == false){
				int t_type = item.hasEquipBase.type;	
				int canChangeKey = -1;
				if(i==0 && t_type==0) {
					canChangeKey = i; 
				}else if(i==1 && t_type==1){
					canChangeKey = i; 
				}else if(i==2){
					if(t_type == 2 || t_type == 3){	//冲锋枪&步枪 
						canChangeKey = i; 
					}
				}
				if(canChangeKey >= 0){	//可以替换武器
					WeaponObj obj = new WeaponObj(item.baseData.link_key,item); 
					item.updateEquipType(true);
					// When a weapon is replaced, the old item is marked as not equipped and put
					// back in the bag grid before the slot is overwritten.
					if(weaponArr[i] != null){	//原来对应位置有武器
						weaponArr[i].itemObj.updateEquipType(false);	//更改装备类型
						MyGameGolbal.vGameingUIRoot.addItemPrefabToGrid(weaponArr[i].itemObj,true,lastBagItemJs);	//放回到背包中  
					} 
					if(i >0){
						MyGameGolbal.playerViewJs.updateHandAnimByWeapon(obj.itemObj.baseData.pb_key ,false);
					}
					weaponArr[i] = obj;	//更新对应位置的武器
					
					if(curNum == i){
						curWeaponObj = obj;
						MyGameGolbal.playerViewJs.updateCurShootPoint(obj.itemObj.baseData.pb_key); 
					}
					
					MyGameGolbal.playerViewJs.updateHandAnimByWeapon(curWeaponObj.itemObj.baseData.pb_key,true);
					MyGameGolbal.vGameingUIRoot.updateOneWeaponBullet(canChangeKey,obj); 
					MyGameGolbal.vGameingUIRoot.updateOneWeaponIcon(canChangeKey,obj); 
					
					if(isPick){
						MyGameGolbal.playerViewJs.v_playerInput.changeCurUseWeapon(i);	//手动调用界面更新方法 
					}
					
					MyGameGolbal.playerObj.achieveListObj.check_Achieve_Equip_rarity_all();
					saveToLocal();
					MyGameGolbal.playerObj.updateAllCur();
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// For example, slot A, an empty slot, and B with local key 7 as the current weapon give
	/// "A|null|B*7|B*7". One entry is kept per equipment group index.
	/// </summary>
	public void saveToLocal(){
		System.String str = string.Empty;
		for(int i=0;i<3;i++){	//武器列表
			if(weaponArr[i] != null){
				str += weaponArr[i].baseData.item_key;
				if(weaponArr[i].itemObj.local_key != null){
					str = str+"*"+weaponArr[i].itemObj.local_key; 
				}
			}else{
				str += "null"; 
			}
			str+="|";
		}
		if(curWeaponObj != null){
			str += curWeaponObj.baseData.item_key;
			if(curWeaponObj.itemObj.local_key != null){
				str = str+"*"+curWeaponObj.itemObj.local_key; 
			} 
		} 
		ObscuredPrefs.SetString(Consts.const_localstorge_key+"cur_weapon_list_key_"+MyGameGolbal.playerObj.curUseEquipGroupIdx,str);
	}
} 
