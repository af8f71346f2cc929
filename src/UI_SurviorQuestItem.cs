/*
 * Shows one survivor quest in a list: rarity frame, icon, required survivors and hours, plus tips
 * and buttons chosen by the quest's state. Clicking the row selects it through a global
 * last-clicked reference. The go button checks free survivors and any pending refresh, then asks
 * PlayFab for the server time and starts the quest with that time. The speed-up button stores this
 * row globally and opens the timer item panel. isStartQuestReadyNeting blocks a second time
 * request until one of the two callbacks clears it.
 */
using UnityEngine;
using GameDataEditor;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using PlayFab.ClientModels;
using PlayFab;

public class UI_SurviorQuestItem : MonoBehaviour {

	public SurviorQuestObj surviorQuestObj;
	public UI2DSprite rairty_img;
	public UI2DSprite quest_icon;
	public GameObject choose_img;
	
	public UILabel questName;
	public UILabel p1_txt;
	public UILabel p2_txt;
	public UILabel time_txt;
	
	public GameObject hasOverTip;
	public GameObject doingTip;
	public GameObject new_icon;
	public GameObject goBtn;
	public GameObject speedUpBtn;
	/// <summary>
	/// True while a server time request is pending; it is set in startQuestBtnClick and cleared in
	/// both callbacks.
	/// </summary>
	private ObscuredBool isStartQuestReadyNeting = false;
	
	/// <summary>
	/// The quest must be stored before updateInfo reads it.
	/// </summary>
	public void init(SurviorQuestObj surviorQuestObj_){
		this.surviorQuestObj = surviorQuestObj_;
		this.updateInfo ();
		UIEventListener.Get (this.goBtn).onClick = this.startQuestBtnClick;
		UIEventListener.Get(this.speedUpBtn).onClick = spped_up_btn_click;
	}
	
	public void closeNewTip(){
		this.new_icon.SetActive (false);
	}
	
	public void hideChooseBg(){
		this.choose_img.SetActive (false);
	}
	
	public void showChooseBg(){
		this.choose_img.SetActive (true);
	}
	
	/// <summary>
	/// doing_type 1 shows the go button, 2 the doing tip and speed-up button, 3 the over tip and
	/// new icon, 4 the over tip only; any other value leaves visibility as it was.
	/// </summary>
	public void updateInfo(){
		if (this.surviorQuestObj.doing_type == 4) {
			this.hasOverTip.SetActive (true);
			this.doingTip.SetActive (false);
			this.new_icon.SetActive(false);
			this.goBtn.SetActive (false);
			this.speedUpBtn.SetActive (false);
		}else if(this.surviorQuestObj.doing_type == 3){
			this.hasOverTip.SetActive (true);
			this.doingTip.SetActive (false);
			this.new_icon.SetActive(true);
			this.goBtn.SetActive (false);
			this.speedUpBtn.SetActive (false);
		}else if(this.surviorQuestObj.doing_type == 2){
			this.hasOverTip.SetActive (false);
			this.doingTip.SetActive (true);
			this.new_icon.SetActive(false);
			this.goBtn.SetActive (false);
			this.speedUpBtn.SetActive (true);
		}else if(this.surviorQuestObj.doing_type == 1){
			this.hasOverTip.SetActive (false);
			this.doingTip.SetActive (false);
			this.new_icon.SetActive(false);
			this.goBtn.SetActive (true);
			this.speedUpBtn.SetActive (false);
		}




		Sprite tragetSprite = Resources.Load ("Res_Texture/ui/ui_mobile_bag_rarity_"+this.surviorQuestObj.baseData.rariry, typeof(Sprite)) as Sprite;
		this.rairty_img.nextSprite = tragetSprite;
		Sprite tragetIconSprite = Resources.Load ("Res_Texture/achieve/"+this.surviorQuestObj.baseData.imgId, typeof(Sprite)) as Sprite;
		this.quest_icon.nextSprite = tragetIconSprite;
		this.p1_txt.text = "需要人数: "+this.surviorQuestObj.baseData.value1;
		this.p2_txt.text = "需要用时: "+this.surviorQuestObj.baseData.value2 +"小时";
		this.questName.text = LangUtil.getTrue(this.surviorQuestObj.baseData);
		this.questName.color = Util.getColor32ByRarity(this.surviorQuestObj.baseData.rariry);
	}
	
	/// <summary>
	/// Hides the previous row's highlight before storing this row as the selection.
	/// </summary>
	void OnClick(){
		if (MyGameGolbal.last_click_survior_quest_item_js != null) {
			MyGameGolbal.last_click_survior_quest_item_js.hideChooseBg();
		}
		MyGameGolbal.last_click_survior_quest_item_js = this;
		MyGameGolbal.vGameingUIRoot.showSurviorQuestInfo (this);
		this.showChooseBg ();
	}
	
	/// <summary>
	/// Stores this row globally so that code handling the timer panel opened with type 3 can reach
	/// it.
	/// </summary>
	void spped_up_btn_click(GameObject btn){
		MyGameGolbal.last_click_survior_quest_speed_up_js = this;
		MyGameGolbal.vGameingUIRoot.openTimerItem(3);
	}
	
	void startQuestBtnClick(GameObject btn){
		// value1 is the required survivor count, the same value shown in p1_txt.
		if (MyGameGolbal.sysObj.curFreeSurvivorCount < surviorQuestObj.baseData.value1) {
			MyGameGolbal.vGameingUIRoot.showAlertTxt("任务所需幸存者数量不足!",3f);
			return;
		}
		if (MyGameGolbal.vGameingUIRoot.isReadySurviorQuestRefreshNeting) {
			MyGameGolbal.vGameingUIRoot.showAlertTxt("通信中，请稍后",3f);
			return;
		}
		// Taps while a request is pending are ignored.
		if (!isStartQuestReadyNeting) {
			isStartQuestReadyNeting = true;
			MyGameGolbal.vGameingUIRoot.showUiLoadingAnim ();
			MyPlayFabUtil.getServerTime(startSurviorQuestTimeReadySucc,startSurviorQuestTimeReadyError);
		}
	}

	/// <summary>
	/// Clears the flag and loading animation first, and clears the error text with an empty string
	/// before starting.
	/// </summary>
	void startSurviorQuestTimeReadySucc(GetTimeResult request){
		isStartQuestReadyNeting = false;
		MyGameGolbal.vGameingUIRoot.hideUiLoadingAnim ();
		MyGameGolbal.vGameingUIRoot.showErrTxt (string.Empty, 1f);
		startQuestNow (request.Time);
	}
	
	void startSurviorQuestTimeReadyError(PlayFabError error){
		isStartQuestReadyNeting = false;
		MyGameGolbal.vGameingUIRoot.hideUiLoadingAnim ();
		MyGameGolbal.vGameingUIRoot.showErrTxt ("无法排遣幸存者,请确保网络通畅", 4f);
	}
	
	/// <summary>
	/// The quest starts with the server time; free survivors are recomputed before the UI count is
	/// refreshed. The row's tips and buttons are then set directly rather than through updateInfo,
	/// and quest progress (15, 1, 0) and achievements are checked last.
	/// </summary>
	void startQuestNow(DateTime serverTime){
		this.surviorQuestObj.startNow(serverTime);
		MyGameGolbal.sysObj.updateCurFreePeople ();
		MyGameGolbal.vGameingUIRoot.updateSurviorFreePeople ();
		this.doingTip.SetActive (true);
		this.goBtn.SetActive (false);
		this.speedUpBtn.SetActive (true);
		MyGameGolbal.vGameingUIRoot.showAlertTxt (this.surviorQuestObj.baseData.value1+"名幸存者前往执行任务!",3f);
		AudioController.Play ("ui_science_start");
		this.surviorQuestObj.checkOverTime ();
		MyGameGolbal.playerObj.questListObj.check_one_quest_progress (15,1,0);
		MyGameGolbal.playerObj.achieveListObj.check_Achieve_survior_quest_count ();
	}
}
