/*
 * Shows one active debuff's icon and remaining time, and names it in an alert when tapped.
 */
using UnityEngine;

public class UI_PlayerBuff : MonoBehaviour
{
	public BuffObj buffObj;

	public UILabel leftTimeLabel;

	public UI2DSprite buff_icon;


	public void updateInfo(){

		Sprite toIcon;
		
		var itemUrl = "Res_Texture/debuff/ui_debuff_" + buffObj.baseData.imgId;
		
		toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		buff_icon.nextSprite = toIcon;
	}

	public void updateTimeTxt(float leftTime){
		// Rounds up, so the label reads 3 when 2.1 seconds are left.
		leftTimeLabel.text = Mathf.CeilToInt(leftTime) + "秒";
	}

	//点击显示当前Debuff名字
	void OnClick() {
		MyGameGolbal.vGameingUIRoot.showAlertTxt("负面状态:" + buffObj.baseData.name , 3f);
	}

}
