/*
 * Tracks one equipped gun's loaded magazine (danJiaCount) and its reserve (bulletCount). The
 * counts start from matching ammo in the bag, and the UI is refreshed after shots, supply and
 * reloads. Type 0 weapons get a 99999 magazine and skip the ammo logic.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic ; 


public class WeaponObj{
	public GameDataEditor.GDEEquipRootData baseData; 
	public ObscuredString data_key;
	public CollectObj bulletItemObj;     //子弹对象
	public CollectObj itemObj;     //武器道具对象    

	public ObscuredInt bulletCount = 0;	//子弹数量
	public ObscuredInt danJiaCount = 0;	//弹夹数量 
	public WeaponObj(string key,CollectObj itemObj){
		baseData = itemObj.hasEquipBase;
		data_key = key;
		this.itemObj = itemObj;
		initBullet();
	}
	private void initBullet(){
		if(baseData.type == 0){
			danJiaCount = 99999;
			bulletItemObj = null;
			return;
		}
		List<CollectObj> big_bag_arr = MyGameGolbal.playerObj.itemListObj.itemList;  
		// Each type 6 item with a matching subType resets the counts, so the last such item in the
		// bag wins.
		for(int j=0;j<big_bag_arr.Count;j++){
			CollectObj obj = big_bag_arr[j];
			if(obj.baseData.type == 6 && obj.baseData.subType == baseData.sub_type){	//子弹类型 
				initBulletCount(obj); 
			}
		}
	} 
	public void initBulletCount(CollectObj item){
		bulletItemObj = item;
		int cur_bullet_c = (int)item.count;
		// One magazine is filled and the rest goes to reserve. With danjia 30, 45 rounds give 30
		// loaded and 15 in reserve, and 20 rounds give 20 and 0.
		if(baseData.danjia <= cur_bullet_c){	//够一个弹夹
			danJiaCount = baseData.danjia;
			bulletCount = cur_bullet_c - baseData.danjia; 
		}else{
			danJiaCount = cur_bullet_c;
			bulletCount = 0; 
		}
	}
	public void shootOneBullet(int wpIdx){	//射击等效果
		danJiaCount = danJiaCount-1;
		MyGameGolbal.vGameingUIRoot.updateOneWeaponBullet(wpIdx,this); 
	}
	public void supplyBullet(int count,int wpIdx){	 
		// Any shortfall comes out of the magazine. A reserve of 5 minus 8 leaves -3, so the
		// magazine drops by 3 and the reserve becomes 0.
		bulletCount = (int)bulletCount - count;
		if(bulletCount < 0){
			danJiaCount -= Mathf.Abs(bulletCount);
			bulletCount = 0;
		}
		MyGameGolbal.vGameingUIRoot.updateOneWeaponBullet(wpIdx,this); 
	}
	public void addButtle(CollectObj item){//捡到了子弹的
		bool isNotNull = false;
		if(baseData.type == 0){	//手枪为0的
			return;
		}
		// If both counts are empty, the counts are set again from this item alone, which replaces
		// the addition below.
		if(danJiaCount == 0  && bulletCount == 0){
			isNotNull = true;
		}
		bulletCount = bulletCount + (int)item.count;
		if(isNotNull){
			initBulletCount(item);
		}
	}
	public bool checkCanChangeDanjia(){
		if(baseData.type == 0){
			return false;
		}
		if(danJiaCount == baseData.danjia){
			MyGameGolbal.vGameingUIRoot.showAlertTxt("弹夹已满，无需更换");
			return false;
		}
		if(bulletCount == 0){
			AudioController.Play("nullBullet");
			return false;
		}
		return true;
	}
	public void changeDanjia(){    
		if(baseData.type == 0){
			return ;
		}
		// For example, with danjia 30, 12 loaded and 10 in reserve, 18 are needed, so all 10 move
		// in, giving 22 and 0.
		int count = baseData.danjia- danJiaCount; 
		if(bulletCount >= count){
			bulletCount = bulletCount - count;
			danJiaCount = danJiaCount + count;
		}else{
			danJiaCount = danJiaCount + bulletCount;
			bulletCount = 0;
		} 
		MyGameGolbal.vGameingUIRoot.updateOneWeaponBullet(MyGameGolbal.playerObj.weaponListObj.curNum,this); 
	}
}
