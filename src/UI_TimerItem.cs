/*
 * Shows one timer item in a list: name, owned count, effect text with a duration in minutes or
 * hours, icon and rarity frame. Use-one applies a single item at once through the UI root and then
 * refreshes the buttons. Use-more stores this row globally and opens a quantity panel with the
 * item and timer_type. Both refuse with an alert when the item is null or its count is 0.
 */
using UnityEngine;
using GameDataEditor;
using System.Text;

public class UI_TimerItem : MonoBehaviour {
	
	public CollectObj collectObj;
	public UI2DSprite item_icon;
	public UI2DSprite item_rarity;
	public UILabel item_name;
	public UILabel item_count;
	public UILabel item_info;
	public GameObject use_one_btn;
	public GameObject use_more_btn;

	/// <summary>
	/// Only passed on to openUseMore.
	/// </summary>
	int timer_type;

	public void init(CollectObj collectObj,int timer_type_){
		this.collectObj = collectObj;
		this.timer_type = timer_type_;
		UIEventListener.Get (this.use_one_btn).onClick = this.useOneClick;
		UIEventListener.Get (this.use_more_btn).onClick = this.useMoreClick;
		this.updateInfo ();
	}

	void useMoreClick(GameObject btn){
		if (this.collectObj == null || this.collectObj.count == 0) {
			MyGameGolbal.vGameingUIRoot.showAlertTxt("道具已耗尽",1f);
			return;
		}
		MyGameGolbal.last_click_timer_item_js = this;
		MyGameGolbal.vGameingUIRoot.openUseMore (this.collectObj,this.timer_type);
	}

	void useOneClick(GameObject btn){
		if (this.collectObj == null || this.collectObj.count == 0) {
			MyGameGolbal.vGameingUIRoot.showAlertTxt("道具已耗尽",1f);
			return;
		}
		MyGameGolbal.vGameingUIRoot.useTimerItemNow (this.collectObj,1);
		// Re-reads the count after use, so reaching 0 shows "x0" and hides both buttons.
		this.updateBtn ();
	}

	public void updateInfo(){
		GDEItemRootData tmpItemObj = this.collectObj.baseData;
		this.item_name.text = LangUtil.getTrue (tmpItemObj);
		this.item_count.text = "x"+this.collectObj.count;
		StringBuilder tmpSb = new StringBuilder ();
		tmpSb.Append(LangUtil.getTrue (tmpItemObj,2));
		// Colour tag for the number; "[-]" after the unit ends it. valueType1 1 means minutes, any
		// other value hours.
		tmpSb.Append("[4CE51B]");
		tmpSb.Append(tmpItemObj.value1);
		if (tmpItemObj.valueType1 == 1) {
			tmpSb.Append("分钟[-]");
		}else{
			tmpSb.Append("小时[-]");
		}
		this.item_info.text = tmpSb.ToString ();
		Sprite tragetSprite = Resources.Load ("Res_Texture/item/item_"+tmpItemObj.imgId, typeof(Sprite)) as Sprite;
		this.item_icon.nextSprite = tragetSprite;
		tragetSprite = Resources.Load ("Res_Texture/ui/ui_mobile_bag_rarity_"+tmpItemObj.rarity, typeof(Sprite)) as Sprite;
		this.item_rarity.nextSprite = tragetSprite;
	}

	public void updateBtn(){
		if (this.collectObj == null || this.collectObj.count == 0) {
			this.item_count.text = "x0";
			this.use_one_btn.SetActive(false);
			this.use_more_btn.SetActive(false);
		} else {
			this.item_count.text = "x"+this.collectObj.count;
			this.use_one_btn.SetActive(true);
			this.use_more_btn.SetActive(true);
		}
	}

}
