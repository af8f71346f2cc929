/*
 * A tech-tree node: init stores the ScienceObj and caches the list for its column, which
 * getScienceShowType reads to decide whether the node is open or grayed out. updateInfo draws the
 * icon, level and color from that decision, and a click highlights this node via
 * MyGameGolbal.last_click_science_item_js and opens its details. init must run before updateInfo
 * because the cached column list is set there.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ScienceItem : MonoBehaviour
{
	public ScienceObj scienceObj;

	public UI2DSprite science_icon;


	public UILabel science_level;

	public GameObject science_level_obj;

	public GameObject choose_img;

	public GameObject arrow;


	public GameObject working_icon;



	public List<ScienceObj> curColArr;

	//初始化
	public void init(ScienceObj scienceObj){
		this.scienceObj = scienceObj;

		curColArr = getCurColArr();
	}

	//隐藏选中
	public void hideChooseBg(){
		choose_img.gameObject.SetActive(false);
	}

	//选中
	public void showChooseBg(){
		
		choose_img.gameObject.SetActive(true);
		
	}

	public void hideWorking(){
		working_icon.SetActive(false);
	}
	
	public void showWorking(){
		
		working_icon.SetActive(true);
		
	}

	//更新UI数据
	public void updateInfo(){

		Sprite toIcon;
		
		var itemUrl = "Res_Texture/science/" + scienceObj.baseData.imgId;
		
		toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		science_icon.nextSprite = toIcon;

		int showType = getScienceShowType();

		if(showType == 1){//显示正常
			
			science_level_obj.SetActive(true);

			// Levels below 20 are shown in green, 20 and above in white.
			if(scienceObj.curLevel < 20){
				science_level.text = scienceObj.curLevel.ToString();
				science_level.color = Color.green;
			}else{
				science_level.color = Color.white;
				science_level.text = scienceObj.curLevel.ToString();
			}

			science_icon.color = new Color32(255 , 255 , 255 , 255);

		}else if(showType == 2){//显示不能点击
			
			science_level_obj.SetActive(false);

			science_icon.color = new Color32(128 , 128 , 128 , 255);
			
		}




		if(scienceObj.row == 6){
			arrow.SetActive(false);
		}

	}

	//得到科技显示类型
	public int getScienceShowType(){
		int showType = 1;
		
		
		// Row 1 is always open. Any other row looks at index row-2 of the column list, so row 3
		// reads index 1, and is open only if that node's level is at least 4.
		if(scienceObj.row == 1){
			showType = 1;
		}else{
			
			ScienceObj chooseScience = curColArr[(int)scienceObj.row - 2];
			
			if(chooseScience.curLevel >= 4){
				showType = 1;
				
			}else{
				showType = 2;
			}
			
			
		}
		return showType;
	}



	//被点击的点击事件
	void OnClick() {

		if(MyGameGolbal.last_click_science_item_js != null){
			MyGameGolbal.last_click_science_item_js.hideChooseBg();
		}
		
		MyGameGolbal.vGameingUIRoot.showScienceInfo(this);
		
		MyGameGolbal.last_click_science_item_js = this;

		AudioController.Play("ui_science_select");
		
		showChooseBg();
	}

	//得到当前的科技列表
	private List<ScienceObj> getCurColArr(){

		
		List<ScienceObj> tempColArr;

		// Column numbers 1 to 3 pick col0 to col2; every other value falls through to col3.
		if(scienceObj.col == 1){
			tempColArr = MyGameGolbal.playerObj.scienceListObj.col_arr["col0"];
		}else if(scienceObj.col == 2){
			tempColArr = MyGameGolbal.playerObj.scienceListObj.col_arr["col1"];
		}else if(scienceObj.col == 3){
			tempColArr = MyGameGolbal.playerObj.scienceListObj.col_arr["col2"];
		}else{
			tempColArr = MyGameGolbal.playerObj.scienceListObj.col_arr["col3"];
		}

		return tempColArr;
	}

	


}
