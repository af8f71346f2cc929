/*
 * Shows one cell of a talent tree, holding one talent (a) or a pair (a and b) in the same slot.
 * init stores the talents and picks the column dictionary from talentObj_a.col; updateInfo loads
 * the icons and uses getTalentShowType to show each talent either with its level or greyed out.
 * getTalentShowType builds a state code from the row number and from the levels of talents in
 * earlier rows, both in this column and across all three columns. Cells flagged isSubA or isSubB
 * ask the UI_TalentItem on their parent transform for that code. Clicking a cell selects it
 * through a global last-clicked reference.
 */
using UnityEngine;
using GameDataEditor;
using System;
using System.Collections.Generic;

public class UI_TalentItem : MonoBehaviour {
	
	public TalentObj talentObj_a;
	public UI2DSprite talent_icon_a;
	public UILabel talent_level_a;
	public GameObject talent_level_obj_a;
	public GameObject choose_img_a;

	public TalentObj talentObj_b;
	public UI2DSprite talent_icon_b;
	public UILabel talent_level_b;
	public GameObject talent_level_obj_b;
	public GameObject choose_img_b;

	public GameObject arrow;

	/// <summary>
	/// Column dictionary keyed "row_N", each entry a list of one or two talents.
	/// </summary>
	public Dictionary<string,List<TalentObj>> curColArr;
	/// <summary>
	/// If either flag is set, init skips updateInfo and getTalentShowType asks the parent's
	/// UI_TalentItem instead.
	/// </summary>
	public bool isSubA = false;
	public bool isSubB = false;
	
	public void init(TalentObj talentObj_a, TalentObj talentObj_b = null){
		this.talentObj_a = talentObj_a;
		this.talentObj_b = talentObj_b;
		curColArr = this.getCurColArr ();

		if (!isSubB && !isSubA) {
			this.updateInfo ();
		}
	}


	public void hideChooseBg(){
		this.choose_img_a.gameObject.SetActive (false);
	}
	
	public void showChooseBg(){
		this.choose_img_a.gameObject.SetActive (true);
	}

	
	public void updateInfo(){
		Sprite tragetSprite = Resources.Load ("Res_Texture/talent/"+this.talentObj_a.baseData.imgId, typeof(Sprite)) as Sprite;
		this.talent_icon_a.nextSprite = tragetSprite;
		int talentType = this.getTalentShowType ();
		// Codes 1 and 7 show talent a with its level, 2, 3, 4 and 8 grey it out; the level label
		// is green below 5 and white at 5 or more.
		if (talentType == 1 || talentType == 7) {
			this.talent_level_obj_a.SetActive(true);
			this.talent_level_a.text = this.talentObj_a.curLevel+"";
			if(this.talentObj_a.curLevel < 5){
				this.talent_level_a.color = Color.green;
			}else{
				this.talent_level_a.color = Color.white;
			}
			this.talent_icon_a.color = new Color32(255,255,255,255);
		} else if(talentType == 2 || talentType == 3 || talentType == 4 || talentType == 8){
			this.talent_level_obj_a.SetActive(false);
			this.talent_icon_a.color = new Color32(128,128,128,255);
		}

		if (talentObj_b != null) {
			Sprite tragetSprite_b = Resources.Load ("Res_Texture/talent/"+this.talentObj_b.baseData.imgId, typeof(Sprite)) as Sprite;
			this.talent_icon_b.nextSprite = tragetSprite_b;
			// For b the split differs: codes 1 and 8 show it, 2, 3, 4 and 7 grey it out, so 7 and
			// 8 light up only one half of a pair.
			if (talentType == 1 || talentType == 8) {
				this.talent_level_obj_b.SetActive(true);
				this.talent_level_b.text = this.talentObj_b.curLevel+"";
				if(this.talentObj_b.curLevel < 5){
					this.talent_level_b.color = Color.green;
				}else{
					this.talent_level_b.color = Color.white;
				}
				this.talent_icon_b.color = new Color32(255,255,255,255);
			} else if(talentType == 2 || talentType == 3 || talentType == 4 || talentType == 7){
				this.talent_level_obj_b.SetActive(false);
				this.talent_icon_b.color = new Color32(128,128,128,255);
			}
		}
		// The arrow is hidden when the row number equals the count of entries in the column
		// dictionary.
		if (this.talentObj_a.row == this.curColArr.Count) {
			this.arrow.SetActive (false);
		}
	}

	/// <summary>
	/// Codes: 1 open, 2 a needed earlier talent is below level 5, 3 column 3 of row 2 with too few
	/// levels in columns 1 and 2, 4 the earlier row is maxed but totals are under 10, 7 and 8
	/// choose one half of a pair.
	/// </summary>
	public int getTalentShowType(){
		if (this.isSubA || this.isSubB) {
			return transform.parent.GetComponent<UI_TalentItem> ().getTalentShowType ();
		}
		int result = 1;
		if (this.talentObj_a.row == 1) {
			result = 1;
		} else if (this.talentObj_a.row == 2) {
			if(this.talentObj_a.col == 1 || this.talentObj_a.col == 2){
				// Row 2 in columns 1 and 2 opens once the first talent of "row_0" in this column
				// reaches level 5.
				TalentObj tmpTalentObj = curColArr["row_0"][0];
				if(tmpTalentObj.curLevel == 5){
					result = 1;
				}else{
					result = 2;
				}
			}else{
				// Column 3 of row 2 opens when the first "row_0" talents of columns 1 and 2 total
				// at least 5, e.g. levels 3 and 2.
				if(MyGameGolbal.playerObj.talentListObj.col_1_arr["row_0"][0].curLevel + MyGameGolbal.playerObj.talentListObj.col_2_arr["row_0"][0].curLevel >= 5){
					result = 1;
				}else{
					result = 3;
				}
			}
		} else {
			// From row 3 on, entry "row_(row-2)" is checked, e.g. row 4 checks "row_2": one of its
			// talents must be level 5, then all its talents across the three columns must total at
			// least 10.
			List<TalentObj> preColArr = curColArr["row_"+(this.talentObj_a.row - 2)];
			if(preColArr[0].curLevel == 5 || (preColArr.Count > 1 && preColArr[1].curLevel == 5)){
				int preLevelSum = 0;
				List<TalentObj> col_1_Arr = MyGameGolbal.playerObj.talentListObj.col_1_arr["row_"+(this.talentObj_a.row - 2)];
				List<TalentObj> col_2_Arr = MyGameGolbal.playerObj.talentListObj.col_2_arr["row_"+(this.talentObj_a.row - 2)];
				List<TalentObj> col_3_Arr = MyGameGolbal.playerObj.talentListObj.col_3_arr["row_"+(this.talentObj_a.row - 2)];
				preLevelSum += col_1_Arr[0].curLevel;
				if(col_1_Arr.Count > 1){
					preLevelSum += col_1_Arr[1].curLevel;
				}
				preLevelSum += col_2_Arr[0].curLevel;
				if(col_2_Arr.Count > 1){
					preLevelSum += col_2_Arr[1].curLevel;
				}
				preLevelSum += col_3_Arr[0].curLevel;
				if(col_3_Arr.Count > 1){
					preLevelSum += col_3_Arr[1].curLevel;
				}
				if(preLevelSum >= 10){
					// For a pair, 7 if a has any level, else 8 if b has; if neither has, the code
					// stays 1 and both are shown open.
					if(talentObj_b != null){
						if(this.talentObj_a.curLevel > 0){
							result = 7;
						}else if(this.talentObj_b.curLevel > 0){
							result = 8;
						}
					}else{
						result = 1;
					}
				}else{
					result = 4;
				}
			}else{
				result = 2;
			}
		}
		return result;
	}
	
	void OnClick(){
		if (MyGameGolbal.last_click_talent_item_js != null) {
			MyGameGolbal.last_click_talent_item_js.hideChooseBg();
		}
		MyGameGolbal.vGameingUIRoot.showTalentInfo (this);
		MyGameGolbal.last_click_talent_item_js = this;
		this.showChooseBg ();
	}

	/// <summary>
	/// Columns 1 and 2 are matched directly; any other col value uses column 3.
	/// </summary>
	Dictionary<string, List<TalentObj>> getCurColArr(){
		if (this.talentObj_a.col == 1) {
			return MyGameGolbal.playerObj.talentListObj.col_1_arr;
		} else if (this.talentObj_a.col == 2) {
			return MyGameGolbal.playerObj.talentListObj.col_2_arr;
		} else {
			return MyGameGolbal.playerObj.talentListObj.col_3_arr;
		}
	}
}
