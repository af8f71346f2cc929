/*
 * A quest list entry: init stores the quest and calls updateInfo, which sets the finished or
 * in-progress tip, the new marker, rarity frame, icon, progress text and name. Clicking makes this
 * the single highlighted quest via MyGameGolbal.last_click_quest_item_js and opens its details.
 */
using UnityEngine;

public class UI_QuestItem : MonoBehaviour
{
	//基本任务信息
	public QuestObj questObj;

	public UI2DSprite rairty_img;

	public UI2DSprite quest_icon;

	public GameObject choose_img;

	public UILabel questName;

	public UILabel progress_txt;

	public GameObject hasOverTip;
	public GameObject doingTip;

	public GameObject new_icon;


	//初始化页面
	public void init(QuestObj questObj_){
		questObj = questObj_;

		updateInfo();
	}


	//隐藏new 提示
	public void closeNewTip()
	{
		new_icon.SetActive(false);
	}

	
	//变成未选中状态
	public void hideChooseBg(){
		choose_img.SetActive(false);
	}
	
	//被选中
	public void showChooseBg(){
		
		choose_img.SetActive(true);
		
	}

	public void updateInfo(){


		if(questObj.isOver){//is over

			hasOverTip.SetActive(true);
			doingTip.SetActive(false);

			// A finished quest is marked new only while hasGet is 0; unfinished quests never show
			// the marker.
			if(questObj.hasGet == 0){
				new_icon.SetActive(true);
			}else{
				new_icon.SetActive(false);
			}

		}else{
			hasOverTip.SetActive(false);
			doingTip.SetActive(true);
			new_icon.SetActive(false);
		}


		Sprite rairtySprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + questObj.baseData.rariry, typeof(Sprite)) as Sprite;
		
		rairty_img.nextSprite = rairtySprite;
		
		Sprite toIcon;
		
		var itemUrl = "Res_Texture/achieve/" + questObj.baseData.imgId;
		
		toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		quest_icon.nextSprite = toIcon;


		// Shows current progress over the target value1, for example 3/10.
		progress_txt.text = "进度: " + questObj.curProgress + "/" + questObj.baseData.value1;


		questName.text = LangUtil.getTrue(questObj.baseData,1);

		// Type 1 quests replace the localized name with a chapter text built from the absolute
		// value of paramVal, so -2 and 2 both read as chapter 2.
		if(questObj.baseData.type == 1){//通关地球
			questName.text = "通关第" + Mathf.Abs((int)questObj.paramVal) + "章一次";
		}

	}

	void OnClick()
	{
		if(MyGameGolbal.last_click_quest_item_js != null){
			MyGameGolbal.last_click_quest_item_js.hideChooseBg();
		}
		
		MyGameGolbal.last_click_quest_item_js = this;
		
		MyGameGolbal.vGameingUIRoot.showQuestInfo(this);
		showChooseBg();

	}


}
