/*
 * Shows one item in the trip shop: a bought label or a buy button, icon and rarity frame, bundle
 * size, owned count, and price with a gold or silver icon. Clicking the row selects it through a
 * global reference and opens the item's details. The buy button acts only once Time.time has
 * passed the UI root's timeCanOpenWindow, and it refreshes the row and the shop's money display
 * when buyThisItem succeeds.
 */
using UnityEngine;
using GameDataEditor;

public class UI_TripShopItem : MonoBehaviour {
	public ShopItemObj shopItemObj;
	public GDEItemRootData itemBase;
	public UI2DSprite rairty_img;
	public UI2DSprite item_icon;
	public UILabel countLabel;
	public UILabel curCountLabel;
	public UILabel priceLabel;
	public UILabel itemName;
	public GameObject goldIcon;
	public GameObject silverIcon;
	public GameObject hasBuyLbl;
	public GameObject buyBtn;
	public UI2DSprite choose_img;
	
	/// <summary>
	/// itemBase comes from the shop item's collectObj, which has to be set before updateInfo reads
	/// it.
	/// </summary>
	public void init(ShopItemObj shopItemObj){
		UIEventListener.Get(this.buyBtn).onClick = clickBuyItem;
		this.shopItemObj = shopItemObj;
		this.itemBase = this.shopItemObj.collectObj.baseData;
		this.updateInfo ();
	}

	public void hideChooseBg(){
		this.choose_img.gameObject.SetActive (false);
	}
	
	public void showChooseBg(){
		this.choose_img.gameObject.SetActive (true);
	}

	
	public void updateInfo(){
		// A bought item swaps the buy button for the bought label.
		if ((bool)this.shopItemObj.hasBuy) {
			this.hasBuyLbl.SetActive(true);
			this.buyBtn.SetActive(false);
		}else{
			this.hasBuyLbl.SetActive(false);
			this.buyBtn.SetActive(true);
		}
		Sprite tragetSprite = Resources.Load ("Res_Texture/ui/ui_mobile_bag_rarity_"+this.itemBase.rarity, typeof(Sprite)) as Sprite;
		this.rairty_img.nextSprite = tragetSprite;
		Sprite tragetIconSprite = Resources.Load ("Res_Texture/item/item_"+this.itemBase.imgId, typeof(Sprite)) as Sprite;
		this.item_icon.nextSprite = tragetIconSprite;
		this.countLabel.text = "x"+this.shopItemObj.count;
		// Item types 4 and 7 show no owned count.
		if (this.itemBase.type == 4 || this.itemBase.type == 7) {
			this.curCountLabel.text = string.Empty;
		}else{
			this.curCountLabel.text = "拥有: "+MyGameGolbal.playerObj.itemListObj.getItemCount (this.shopItemObj.keyStr);
		}
		this.priceLabel.text = "价格:    "+this.shopItemObj.price;
		this.itemName.text = LangUtil.getTrue (this.itemBase);
		this.itemName.color = Util.getColor32ByRarity (this.itemBase.rarity);
		// priceType 1 shows the gold icon and 2 the silver icon, each adding its currency word;
		// any other value leaves icon visibility unchanged and adds no word.
		if (this.shopItemObj.priceType == 1) {
			this.goldIcon.SetActive (true);
			this.silverIcon.SetActive (false);
			this.priceLabel.text += "金币";
		} else if (this.shopItemObj.priceType == 2) {
			this.goldIcon.SetActive (false);
			this.silverIcon.SetActive (true);
			this.priceLabel.text += "硬币";
		} else if (this.shopItemObj.priceType == 3) {

		}
	}

	void OnClick(){
		if (MyGameGolbal.last_click_trip_shop_item_js != null) {
			MyGameGolbal.last_click_trip_shop_item_js.hideChooseBg();
		}
		MyGameGolbal.last_click_trip_shop_item_js = this;
		MyGameGolbal.vGameingUIRoot.showBaseItemInfo (this.shopItemObj.collectObj, 1,false);
		this.showChooseBg ();
	}
	
	void clickBuyItem(GameObject btn){
		// Clicks before timeCanOpenWindow are ignored, with no sound.
		if (Time.time > MyGameGolbal.vGameingUIRoot.timeCanOpenWindow) {
			AudioController.Play ("ui_click");
			if(this.shopItemObj.buyThisItem()){
				this.updateInfo();
				MyGameGolbal.vGameingUIRoot.updateTripShopMoneyCount();
			}
		}
	}
}
