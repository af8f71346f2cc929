/*
 * Shows one mail reward entry with its item, rarity frame, count, title and body, and lets the
 * player claim it. init must run first: it wires the claim button and stores the item, list index
 * and mail key that clickGetReward later uses to grant the item, drop the saved mail and, when the
 * key is not "0", record the server mail key.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_MailItem : MonoBehaviour
{
	public CollectObj collectObj;//物品信息

	public UI2DSprite rairty_img;

	public UI2DSprite item_icon;

	public UILabel countLabel;

	public UILabel mail_name;

	public UILabel mail_txt;


	public UIButton getRewardBtn;

	private string mail_key;

	[HideInInspector]
	public ObscuredInt idx;

	public void init(CollectObj collectObj , string mailName , string mailInfo , int idx ,string key){

		UIEventListener.Get(getRewardBtn.gameObject).onClick = clickGetReward;

		this.collectObj = collectObj;

		this.idx = idx;

		updateInfo(mailName , mailInfo);

		mail_key = key;

	}

	public void updateInfo(string mailName , string mailInfo){
		//美工UI修改

		GameDataEditor.GDEItemRootData itemBase = collectObj.baseData;

		Sprite rairtySprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + itemBase.rarity, typeof(Sprite)) as Sprite;

		rairty_img.nextSprite = rairtySprite;


		Sprite toIcon;
		
		var itemUrl = "Res_Texture/item/item_" + itemBase.imgId;
		
		toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		item_icon.nextSprite = toIcon;

		countLabel.text = "x" + collectObj.count;

		mail_name.text = mailName;

		mail_txt.text = mailInfo;

	}

	private void clickGetReward(GameObject btn){

		AudioController.Play("ui_click");

		MyGameGolbal.vGameingUIRoot.showAlertTxt("领取成功" , 1f);

		
		MyGameGolbal.playerObj.itemListObj.pickItem(collectObj , false , true , true , false);

		// idx identifies both the saved mail and the UI row, so the same value goes to the save
		// layer and to the root UI.
		SaveUtil.delOneMail(idx);

		MyGameGolbal.vGameingUIRoot.getOneRewardOver(idx);

		//删除服务器邮件
		if(mail_key != "0"){
			SaveUtil.saveOneServerMail(mail_key);
		}

	}


}
