/*
 * A pet entry in a list: updateInfo draws the pet's icon and rarity-colored name and sets
 * sell_price from rarity, a click shows the pet's details and highlights it via
 * MyGameGolbal.last_click_pet_item_js, and useThisPet or sellThisPet act on the pet held in
 * collectObj.
 */
using UnityEngine;

public class UI_PetItem : MonoBehaviour
{
	public CollectObj collectObj;//物品信息

	public UI2DSprite pet_icon;
	
	public UI2DSprite choose_img;
	
	public UILabel petName;

	public GameObject new_icon;

	//卖出价格
	[HideInInspector]
	public int sell_price = 100;

	//变成未选中状态
	public void hideChooseBg(){
		choose_img.gameObject.SetActive(false);
	}
	
	//被选中
	public void showChooseBg(){
		
		choose_img.gameObject.SetActive(true);
		
	}

	//更新UI数据
	public void updateInfo(){

		Sprite toIcon;
		
		var itemUrl = "Res_Texture/item/item_" + collectObj.baseData.imgId;
		
		toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		pet_icon.nextSprite = toIcon;
		
		petName.text = LangUtil.getTrue(collectObj.baseData,1);

		petName.color = Util.getColor32ByRarity(collectObj.baseData.rarity);

		//花费价格
		if(collectObj.baseData.rarity == 2){
			sell_price = 100;
		}else if(collectObj.baseData.rarity == 3){
			sell_price = 200;
		}else if(collectObj.baseData.rarity == 4){
			sell_price = 300;
		}else if(collectObj.baseData.rarity == 5){
			sell_price = 400;
		}else if(collectObj.baseData.rarity == 6){
			sell_price = 500;
		}else if(collectObj.baseData.rarity == 7){
			sell_price = 600;
		}

	}



	//被点击
	void OnClick() {
		
		if(MyGameGolbal.last_click_pet_item_js != null){
			MyGameGolbal.last_click_pet_item_js.hideChooseBg();
		}
		
		MyGameGolbal.vGameingUIRoot.showItemInfo(collectObj , "NULL" , null);
		
		MyGameGolbal.last_click_pet_item_js = this;
		
		showChooseBg();
	}


	//使用这个宠物
	public void useThisPet(){
		//上卡
		MyGameGolbal.playerObj.initPet((string)collectObj.data_key , (string)collectObj.local_key);

		//关闭
		MyGameGolbal.vGameingUIRoot.petCloseBtnClick(null);
		
		MyGameGolbal.vGameingUIRoot.showAlertTxt(LangUtil.getTrue(collectObj.baseData,1) + "上阵成功" , 5f);
		
		MyGameGolbal.playerObj.updateAllCur();

	}

	//卖掉这个宠物
	public void sellThisPet(){

		// sell_price is whatever the last updateInfo set, so updateInfo must have run for this pet
		// first.
		MyGameGolbal.vGameingUIRoot.openTwiceOk(14 , sell_price);


	}



}
