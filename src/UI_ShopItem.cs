/*
 * Shows one shop entry as a selectable row with a buy button. init stores the entry and its base
 * data, wires the button and draws the row. Clicking the row un-highlights the previous row
 * through a shared global, highlights this one and opens the item detail view. A successful
 * purchase redraws the row and saves the shop list.
 */
using UnityEngine;
using DG.Tweening;
using GameDataEditor;

public class UI_ShopItem : MonoBehaviour {
	public ShopItemObj shopItemObj;
	public GDEItemRootData itemBase;

	public UI2DSprite rairty_img;
	public UI2DSprite item_icon;
	public UI2DSprite choose_img;

	public UILabel countLabel;
	public UILabel curCountLabel;
	public UILabel priceLabel;
	public UILabel itemName;

	public GameObject goldIcon;
	public GameObject silverIcon;
	public GameObject hasBuyLbl;

	public GameObject buyBtn;

	public void init(ShopItemObj shopItemObj)
	{
		// Assigning onClick rather than adding to it keeps a single handler if init runs again;
		// itemBase must be set before updateInfo reads it.
		UIEventListener.Get(buyBtn).onClick = clickBuyItem;
		this.shopItemObj = shopItemObj;
		this.itemBase = this.shopItemObj.collectObj.baseData;
		updateInfo();
	}

	public void hideChooseBg()
	{
		choose_img.gameObject.SetActive(false);
	}

	public void showChooseBg()
	{
		choose_img.gameObject.SetActive(true);
	}

	// 更新UI 显示
	public void updateInfo()
	{
		// The bought label and the buy button are always shown one at a time.
		if(shopItemObj.hasBuy){
			hasBuyLbl.SetActive(true);
			buyBtn.SetActive(false);
		}else{
			hasBuyLbl.SetActive(false);
			buyBtn.SetActive(true);
		}

		// A missing sprite makes the as-cast yield null.
		Sprite rairty_sp = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_"+itemBase.rarity, typeof(Sprite)) as Sprite;
		this.rairty_img.nextSprite = rairty_sp;

		Sprite item_icon_sp = Resources.Load("Res_Texture/item/item_"+itemBase.imgId, typeof(Sprite)) as Sprite;
		this.item_icon.nextSprite = item_icon_sp;

		countLabel.text = "x"+shopItemObj.count;
		// Entries of type 4 or 7 show no held count.
		if(itemBase.type == 4 || itemBase.type == 7){
			curCountLabel.text = string.Empty;
		}else{
			curCountLabel.text = "拥有: "+MyGameGolbal.playerObj.itemListObj.getItemCount(shopItemObj.keyStr);
		}
		priceLabel.text = "价格:    "+shopItemObj.price;
		itemName.text = LangUtil.getTrue(itemBase, 1);
		itemName.color = Util.getColor32ByRarity(itemBase.rarity);
		// A priceType other than 1 or 2 leaves both icons unchanged and adds no currency text.
		if(shopItemObj.priceType == 1){
			goldIcon.SetActive(true);
			silverIcon.SetActive(false);
			priceLabel.text += "金币";
		}else if(shopItemObj.priceType == 2){
			goldIcon.SetActive(false);
			silverIcon.SetActive(true);
			priceLabel.text += "硬币";
		}

	}


	void OnClick()
	{
		// The shared reference keeps at most one row highlighted.
		if(MyGameGolbal.last_click_shop_item_js != null){
			MyGameGolbal.last_click_shop_item_js.hideChooseBg();
		}
		MyGameGolbal.last_click_shop_item_js = this;
		MyGameGolbal.vGameingUIRoot.showBaseItemInfo(shopItemObj.collectObj, 1, false);
		showChooseBg();
	}

	void clickBuyItem(GameObject btn)
	{
		// Clicks before timeCanOpenWindow are dropped silently, without the click sound.
		if(Time.time>MyGameGolbal.vGameingUIRoot.timeCanOpenWindow)
		{
			AudioController.Play("ui_click");

			// The row is redrawn and saved only when the purchase succeeds.
			if( shopItemObj.buyThisItem() == true ){
				updateInfo();
				MyGameGolbal.sysObj.shopService.saveCurShopList();
			}
		}
	}
}
