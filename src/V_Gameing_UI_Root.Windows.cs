/*
 * Adds in-game HUD behaviour for pickup messages, the food and water high labels, and opening or
 * closing windows. Pickup messages use six fixed label objects, claimed through itemTxtShowArr and
 * released by a timeline callback after 4.1 seconds. openWindow and closeWindow are a pair:
 * openWindow hides the HUD buttons and disables the mobile controls or the PC camera component,
 * and closeWindow turns them back on.
 */
using UnityEngine;
using DG.Tweening;
using Chronos;
using UltimatePooling;

public partial class V_Gameing_UI_Root : MonoBehaviour {

	public void showGetItemTxt(CollectObj collectObj) {
			AudioController.Play ("player_pickUp_item");
			int curIdx = -1;
			// The first free slot of six is taken. When all six are busy, the sound still plays
			// but no message appears.
			for (int i = 0; i < 6; i++) {
				if (!itemTxtShowArr [i]) {
					itemTxtShowArr [i] = true;
					curIdx = i;
					break;
				}
			}
			if (curIdx != -1) {
				GameObject getItemObj = null;
				if (curIdx == 0) {
					getItemObj = getItemTxt1;
				} else if (curIdx == 1) {
					getItemObj = getItemTxt2;
				} else if (curIdx == 2) {
					getItemObj = getItemTxt3;
				} else if (curIdx == 3) {
					getItemObj = getItemTxt4;
				} else if (curIdx == 4) {
					getItemObj = getItemTxt5;
				} else if (curIdx == 5) {
					getItemObj = getItemTxt6;
				}
				getItemObj.SetActive (true);
				getItemObj.GetComponent<TweenAlpha> ().ResetToBeginning ();
				getItemObj.GetComponent<TweenAlpha> ().PlayForward ();
				// The shared StringBuilder is cleared by setting Length to 0. The trailing [-]
				// closes the NGUI colour started by the rarity colour string.
				MyGameGolbal.sb.Length = 0;
				MyGameGolbal.sb.Append (LangUtil.getStr ("获得:"));
				MyGameGolbal.sb.Append (" ");
				MyGameGolbal.sb.Append (Util.getColorByRarity (collectObj.baseData.rarity));
				MyGameGolbal.sb.Append (LangUtil.getTrue (collectObj.baseData));
				MyGameGolbal.sb.Append (" x");
				MyGameGolbal.sb.Append ((int)collectObj.count);
				MyGameGolbal.sb.Append ("[-]");
				getItemObj.GetComponent<UILabel> ().text = MyGameGolbal.sb.ToString ();
				timeline.Plan (4.1f, delegate() {
					getItemObj.SetActive (false);
					itemTxtShowArr [curIdx] = false;
				});
			}
	}

	public void showHighLife(int type,bool isShow){
		if (!isShow) {
			foodHighLabel.SetActive (false);
			waterHighLabel.SetActive (false);
		}
		// Type 1 shows the food label, type 2 the water label, and type 3 both with the same text.
		// Other types only get the hiding step.
		if (type == 1) {
			foodHighLabel.GetComponent<UILabel> ().text = LangUtil.getStr ("大运动量");
			foodHighLabel.SetActive (true);
		} else if (type == 2) {
			waterHighLabel.GetComponent<UILabel> ().text = LangUtil.getStr ("炎热");
			waterHighLabel.SetActive (true);
		} else if (type == 3) {
			foodHighLabel.GetComponent<UILabel> ().text = LangUtil.getStr ("压抑");
			waterHighLabel.GetComponent<UILabel> ().text = LangUtil.getStr ("压抑");
			foodHighLabel.SetActive (true);
			waterHighLabel.SetActive (true);
		}
	}

	public bool openWindow(bool isResetLeftBar=true,bool isHideHeal=true){
		// Opening is refused while driving, after game over or at guide step 1, and this is
		// reported by returning false.
		if (MyGameGolbal.isDrive || MyGameGolbal.isGameOver||MyGameGolbal.isGuide==1) {
			return false;
		}
		if(isHideHeal){
			closeHealBar ();
		}

		AudioController.Stop ("playerMove1");

		isOpenAnyWindow=true;
		if (isResetLeftBar) {
			resetLeftBarPos (true);
		}
		timeCanOpenWindow = Time.time + 0.2f;
		UI_BTN_GROUP.SetActive (false);
		btnPause.SetActive (false);
		if (Build_Set.cur_device_type == device_type.MOBILE) {
			MyGameGolbal.mobile_ten_control.SetActive (false);
			UI_FIRE.SetActive (false);
		} else if (Build_Set.cur_device_type == device_type.PC) {
			MyGameGolbal.mainCameraHuanDong.enabled = false;
		}
		closeBtnBarClick (null);
		return true;
	}
	public void closeWindow(bool isResetLeftBar=true,bool isClick=false,bool isSecondLayer=false){
		timeCanOpenWindow = Time.time + 0.2f;
		if (isClick) {
			AudioController.Play ("ui_click");
		}
		isOpenAnyWindow=false;
		if (isResetLeftBar) {
			resetLeftBarPos (false);
		}
		UI_BTN_GROUP.SetActive (true);
		btnPause.SetActive (true);
		openHealBar ();
		showTen ();
		if (Build_Set.cur_device_type == device_type.MOBILE) {
			// A second-layer close does not restore the mobile controls or the PC camera, so they
			// stay disabled as openWindow set them.
			if (!isSecondLayer) {
				MyGameGolbal.mobile_ten_control.SetActive (true);
				UI_FIRE.SetActive (true);
			}
		} else if (Build_Set.cur_device_type == device_type.PC) {
			if (!isSecondLayer) {
				MyGameGolbal.mainCameraHuanDong.enabled = true;
			}
		}
	}
}
