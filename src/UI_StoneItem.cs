/*
 * An inventory entry for a stored item: updateInfo draws rarity frame, highlight frame, icon and
 * count, updateCountNum refreshes only the count, and a click highlights this entry via
 * MyGameGolbal.last_click_stone_item_js and opens its details in a mode picked by windowType.
 */
using UnityEngine;

public class UI_StoneItem : MonoBehaviour
{
	public CollectObj collectObj;

	public UI2DSprite item_icon;

	public UI2DSprite choose_img;

	public UILabel countLabel;

	private int lastRarity;

	public UI2DSprite rairty_img;

	//窗口类型   1 = 仓库窗口   2 = 保险箱窗口
	public int windowType = 1;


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

		// lastRarity caches the rarity whose frame sprites are loaded, so those two loads repeat
		// only when rarity changes; it starts at 0, so the first call loads them unless rarity is
		// 0.
		if(lastRarity != collectObj.baseData.rarity){


			lastRarity = (int)collectObj.baseData.rarity;

			Sprite toIcon;
			
			var itemUrl = "Res_Texture/ui/ui_mobile_bag_rarity_" + collectObj.baseData.rarity;
			
			toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
			
			rairty_img.nextSprite = toIcon;


			var itemUrlTwo = "Res_Texture/ui/ui_mobile_bag_choose_" + collectObj.baseData.rarity;
			
			toIcon = Resources.Load(itemUrlTwo, typeof(Sprite)) as Sprite;
			
			choose_img.nextSprite = toIcon;

		}




		Sprite itemIcon;
		
		var itemUrl2 = "Res_Texture/item/item_" + collectObj.baseData.imgId;
		
		itemIcon = Resources.Load(itemUrl2, typeof(Sprite)) as Sprite;
		
		item_icon.nextSprite = itemIcon;



		countLabel.text = "x" + collectObj.count.ToString();

	}

	//更新数量
	public void updateCountNum(){
		countLabel.text = "x" + collectObj.count.ToString();
	}

	//被点击的点击事件
	void OnClick() {
		
		if(MyGameGolbal.last_click_stone_item_js != null){
			MyGameGolbal.last_click_stone_item_js.hideChooseBg();
		}

		// The storage window uses detail mode 2 and the safe window uses mode 4.
		int showType = 2;
		if(windowType == 2){
			showType = 4;
		}
		
		MyGameGolbal.vGameingUIRoot.showStoneInfo(collectObj , showType);
		
		MyGameGolbal.last_click_stone_item_js = this;
		
		showChooseBg();
	}

	//使用这个材料
	public void useThisItem(){

		

	}

	
}
