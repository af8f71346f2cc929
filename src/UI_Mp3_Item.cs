/*
 * A music-track entry in a list: init stores the item data, wires the OK button and draws the
 * name, small icon and rarity frame. Pressing OK plays that track as background music and swaps
 * button and tip between the previously chosen entry and this one, tracked through
 * MyGameGolbal.last_click_mp3_item_js.
 */
using UnityEngine;

public class UI_Mp3_Item : MonoBehaviour
{
	private GameDataEditor.GDEItemRootData mp3_base;

	public UILabel mp3_name;

	public UI2DSprite item_icon;

	public UI2DSprite item_rarity;

	public GameObject okBtn;

	public UILabel playBtnTxt;

	public UILabel tipTxt;



	public void init(GameDataEditor.GDEItemRootData itemBase){

		mp3_base = itemBase;

		UIEventListener.Get(okBtn).onClick = clickOkBtn;

		updateInfo();
	}

	//点击确认按钮
	void clickOkBtn(GameObject btn){
		AudioController.Play("ui_click");

		if(MyGameGolbal.last_click_mp3_item_js != null){
			MyGameGolbal.last_click_mp3_item_js.okBtn.SetActive(true);

			MyGameGolbal.last_click_mp3_item_js.tipTxt.gameObject.SetActive(false);
		}

		okBtn.SetActive(false);

		tipTxt.gameObject.SetActive(true);

		//Play bg music

		AudioController.StopAmbienceSound();

		AudioController.StopMusic();

		// The clip name is built from subType and is loaded into the sound control before
		// PlayMusic asks for it.
		AudioUitl.loadSoundControl("music_" + mp3_base.subType);

		AudioController.PlayMusic("music_" + mp3_base.subType , 1 , 0 , 0);

		MyGameGolbal.last_click_mp3_item_js = this;
	}

	//更新UI数据
	public void updateInfo(){

		mp3_name.text = LangUtil.getTrue(mp3_base , 1);
		
		Sprite toIcon;
		
		var itemUrl = "Res_Texture/item/item_" + mp3_base.imgId + "_s";
		
		toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		item_icon.nextSprite = toIcon;
		
		var rairtyUrl = "Res_Texture/ui/ui_mobile_bag_rarity_" + mp3_base.rarity;
		
		toIcon = Resources.Load(rairtyUrl, typeof(Sprite)) as Sprite;
		
		item_rarity.nextSprite = toIcon;

	}



}
