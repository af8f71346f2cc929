/*
 * Runs the in-game bag window and the skill buttons of the gameplay UI root. Opening the bag
 * builds a fresh grid of item views from the player's item list, leaving out equipped gear. Tabs,
 * sorting, bulk breakdown and equipment-group switching then work on that grid through
 * uiBagItemList and bagGrid. Closing the bag or sorting destroys the grid and clears the shared
 * click-selection state in MyGameGolbal, so the grid must be rebuilt through updateBagGrid before
 * bagGrid or uiBagItemList is used again. updatePlayerInfo fills the character panel with weapon
 * slots, equipment slots and stat lines.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using GameDataEditor;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
	/// <summary>
	/// Handles a press on one of four skill buttons. skill_base_list[skill_id - 1] supplies the
	/// cooldown in value1, so ids 1 to 4 map to entries 0 to 3. Any other id does nothing. A skill
	/// fires only when its cooldown counter is at or below zero. Otherwise, like every blocked
	/// case, it plays the error sound.
	/// </summary>
	private void skillBtnClick(int skill_id)
	{
		// Every skill is blocked while the game is over, in guide step 1, while driving, or while
		// any window is open.
		if(MyGameGolbal.isGameOver || MyGameGolbal.isGuide == 1 || MyGameGolbal.isDrive || MyGameGolbal.vGameingUIRoot.isOpenAnyWindow){
			AudioController.Play("ui_error");
			return;
		}

		if(skill_id == 1){
			if(skill1_cd_times <= 0){
				//设置核弹
				set_one_land_boom();
				skill1_cd_times = skill_base_list[skill_id - 1].value1;
				AudioController.Play("skill1");
				// Press feedback used by every skill button: shrink to 0.8 over 0.12 s, then a
				// timeline callback scales it back to 1 after the same 0.12 s.
				DG.Tweening.ShortcutExtensions.DOScale(btnSkill1.transform, new Vector3(0.8f,0.8f,0f), 0.12f);
				MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
					DG.Tweening.ShortcutExtensions.DOScale(btnSkill1.transform, new Vector3(1,1,0), 0.12f);
				});
			}else{
				AudioController.Play("ui_error");
			}
		}else if(skill_id == 2){
			if(skill2_cd_times <= 0){
				// Talent roll: with skill2_up_rate 0.3, a roll of 0.25 grants 100 power and 0.4
				// does not. A zero rate skips the roll, and it never triggers while the player is
				// already powering.
				if(MyGameGolbal.playerObj.talentListObj.skill2_up_rate != 0 && UnityEngine.Random.Range(0f, 1f) <= MyGameGolbal.playerObj.talentListObj.skill2_up_rate && !MyGameGolbal.playerObj.isPowering){
					MyGameGolbal.playerViewJs.getPower(100);
				}
				// value2 of the skill entry sets the near-attack box, and value1 restarts the
				// cooldown below.
				MyGameGolbal.playerViewJs.EnableSkillNearAttackBox(skill_base_list[skill_id - 1].value2);
				MyGameGolbal.playerViewJs.openSkill2PowerBoomEffect();
				skill2_cd_times = skill_base_list[skill_id - 1].value1;
				AudioController.Play("skill2");
				DG.Tweening.ShortcutExtensions.DOScale(btnSkill2.transform, new Vector3(0.8f,0.8f,0f), 0.12f);
				MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
					DG.Tweening.ShortcutExtensions.DOScale(btnSkill2.transform, new Vector3(1,1,0), 0.12f);
				});
			}else{
				AudioController.Play("ui_error");
			}
		}else if(skill_id == 3){
			if(skill3_cd_times <= 0){
				// A duration of -1 is passed for the main skill-3 buff, unlike the timed talent
				// buffs below.
				BuffObj buffObj = new BuffObj(skill_base_list[skill_id - 1].buff1, -1);
				MyGameGolbal.playerObj.addBuff(buffObj);
				// Cooldown is shortened by the talent rate: value1 60 with skill3_cd_down_rate 0.2
				// gives 60 - 12 = 48.
				skill3_cd_times = skill_base_list[skill_id - 1].value1 - skill_base_list[skill_id - 1].value1 * MyGameGolbal.playerObj.talentListObj.skill3_cd_down_rate;
				// At most one extra buff is added; a non-zero hit-count talent takes precedence
				// and the dodge-count talent is checked only when it is zero.
				if(MyGameGolbal.playerObj.talentListObj.skill3_mingzhong_times != 0){
					BuffObj buffObj2 = new BuffObj("buff91121", MyGameGolbal.playerObj.talentListObj.skill3_mingzhong_times);
					MyGameGolbal.playerObj.addBuff(buffObj2);
				}else if(MyGameGolbal.playerObj.talentListObj.skill3_shanbi_times != 0){
					BuffObj buffObj2 = new BuffObj("buff91161", MyGameGolbal.playerObj.talentListObj.skill3_shanbi_times);
					MyGameGolbal.playerObj.addBuff(buffObj2);
				}
				// Zooms the camera in to ortho size 2.25 over 0.6 s. The follow-up tween starts
				// once that finishes and returns to the mobile default size over 2 s.
				DG.Tweening.ShortcutExtensions.DOOrthoSize(MyGameGolbal.mainCamera, 2.25f, 0.6f);
				MyGameGolbal.globalTimeline.Plan(0.6f, delegate(){
					DG.Tweening.ShortcutExtensions.DOOrthoSize(MyGameGolbal.mainCamera, Consts.CameraSize_mobile, 2f);
				});
				AudioController.Play("skill3");
				DG.Tweening.ShortcutExtensions.DOScale(btnSkill3.transform, new Vector3(0.8f,0.8f,0f), 0.12f);
				MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
					DG.Tweening.ShortcutExtensions.DOScale(btnSkill3.transform, new Vector3(1,1,0), 0.12f);
				});
			}else{
				AudioController.Play("ui_error");
			}
		}else if(skill_id == 4){
			if(skill4_cd_times <= 0){
				MyGameGolbal.playerViewJs.openGetBuffNormalEffect();
				MyGameGolbal.playerViewJs.openSkillBlockEffect(skill_base_list[skill_id - 1].value2);
				// Same cooldown reduction as skill 3, using the skill-4 talent rate instead.
				skill4_cd_times = skill_base_list[skill_id - 1].value1 - skill_base_list[skill_id - 1].value1 * MyGameGolbal.playerObj.talentListObj.skill4_cd_down_rate;
				AudioController.Play("skill4");
				DG.Tweening.ShortcutExtensions.DOScale(btnSkill4.transform, new Vector3(0.8f,0.8f,0f), 0.12f);
				MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
					DG.Tweening.ShortcutExtensions.DOScale(btnSkill4.transform, new Vector3(1,1,0), 0.12f);
				});
			}else{
				AudioController.Play("ui_error");
			}
		}
	}

	/// <summary>
	/// Sorts the bag by rebuilding it. The current grid is destroyed, the selection is cleared, the
	/// player's item list is sorted, a new grid is built and the active tab filter is applied
	/// again.
	/// </summary>
	private void bagSortNow(GameObject btn){
		// timeCanOpenWindow is the same throttle checkOpenBag uses, so a sort also delays the next
		// bag toggle by 0.2 s.
		if(Time.time < timeCanOpenWindow) return;
		DG.Tweening.ShortcutExtensions.DOScale(uiBagSortBtn.transform, new Vector3(0.8f,0.8f,0f), 0.12f);
		MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
			DG.Tweening.ShortcutExtensions.DOScale(uiBagSortBtn.transform, new Vector3(1,1,0), 0.12f);
		});
		timeCanOpenWindow = Time.time + 0.2f;
		AudioController.Play("ui_open_bag");
		// DestroyImmediate is used so the old grid is gone before updateBagGrid adds the new one
		// under the same scroll view.
		GameObject.DestroyImmediate(uiBagGrid);
		uiBagGrid = null;
		bagGrid = null;
		MyGameGolbal.last_click_bag_item_js = null;
		MyGameGolbal.is_click_bag_item_on_pc = false;
		// The list must be emptied because addItemPrefabToGrid inserts into it rather than
		// replacing entries.
		uiBagItemList.Clear();
		MyGameGolbal.playerObj.itemListObj.sortAllItem();
		updateBagGrid();
		bagTabClick(curOpenBagTabIdx);
		showAlertTxt("整理完成", 1);
	}

	/// <summary>
	/// Requires MyGameGolbal.last_click_bag_item_js to be set, as it is while an item's info panel
	/// is showing. The lock and unlock buttons are swapped so only the opposite action stays
	/// visible.
	/// </summary>
	private void bagLockOneItem(GameObject btn){
		AudioController.Play("ui_click");
		MyGameGolbal.last_click_bag_item_js.lockItem();
		itemInfoUnLockBtn.SetActive(true);
		itemInfoLockBtn.SetActive(false);
		showAlertTxt("已锁定。", 1);
	}

	private void bagUnLockOneItem(GameObject btn){
		AudioController.Play("ui_click");
		MyGameGolbal.last_click_bag_item_js.unLockItem();
		itemInfoUnLockBtn.SetActive(false);
		itemInfoLockBtn.SetActive(true);
		showAlertTxt("已解锁。", 1);
	}

	/// <summary>
	/// Only shows the confirmation dialog; nothing is broken down until its OK button runs
	/// bagDelAllNow.
	/// </summary>
	private void bagDelAllClick(GameObject btn){
		uiBagDelAllTwiceAlert.SetActive(true);
		AudioController.Play("ui_alert");
		DG.Tweening.ShortcutExtensions.DOScale(uiBagDelAllBtn.transform, new Vector3(0.8f,0.8f,0f), 0.12f);
		MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
			DG.Tweening.ShortcutExtensions.DOScale(uiBagDelAllBtn.transform, new Vector3(1,1,0), 0.12f);
		});
	}

	private void uiBagDelAllOkBtnClick(GameObject btn){
		bagDelAllNow();
		uiBagDelAllTwiceAlert.SetActive(false);
	}

	private void uiBagDelAllOffBtnClick(GameObject btn){
		uiBagDelAllTwiceAlert.SetActive(false);
	}

	/// <summary>
	/// Advances the rarity threshold for bulk breakdown through the four labels in a loop, rarity 1
	/// to 2 to 3 to 4 and back to 1. The text is recoloured from Util.getColor32ByRarity with the
	/// matching number. bagDelAllNow later reads the label text back into that number, so both
	/// methods must use the same four strings.
	/// </summary>
	private void uiBagDelAllRaritySetBtnClick(GameObject btn){
		// Icon1 is hidden for the 0.12 s press animation, so a click during that window fails this
		// check and is ignored.
		if(uiBagDelAllRarityIcon1.activeSelf){
			uiBagDelAllRarityIcon2.SetActive(true);
			uiBagDelAllRarityIcon1.SetActive(false);
			MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
				uiBagDelAllRarityIcon1.SetActive(true);
				uiBagDelAllRarityIcon2.SetActive(false);
			});
			if(uiBagDelAllRarityTxt.text == "白"){
				uiBagDelAllRarityTxt.text = "绿";
				uiBagDelAllRarityTxt.color = (Color)Util.getColor32ByRarity(2);
				uiBagDelAllRarityShowTxt.text = "绿色及以下品质";
			}else if(uiBagDelAllRarityTxt.text == "绿"){
				uiBagDelAllRarityTxt.text = "蓝";
				uiBagDelAllRarityTxt.color = (Color)Util.getColor32ByRarity(3);
				uiBagDelAllRarityShowTxt.text = "蓝色及以下品质";
			}else if(uiBagDelAllRarityTxt.text == "蓝"){
				uiBagDelAllRarityTxt.text = "紫";
				uiBagDelAllRarityTxt.color = (Color)Util.getColor32ByRarity(4);
				uiBagDelAllRarityShowTxt.text = "紫色及以下品质";
			}else if(uiBagDelAllRarityTxt.text == "紫"){
				uiBagDelAllRarityTxt.text = "白";
				uiBagDelAllRarityTxt.color = (Color)Util.getColor32ByRarity(1);
				uiBagDelAllRarityShowTxt.text = "白色及以下品质";
			}
		}
	}

	/// <summary>
	/// Toggles whether bulk breakdown only takes gear below the player's level; bagDelAllNow treats
	/// only the "on" label as enabling that check.
	/// </summary>
	private void uiBagDelAllLevelSetBtnClick(GameObject btn){
		if(uiBagDelAllLevelIcon1.activeSelf){
			uiBagDelAllLevelIcon2.SetActive(true);
			uiBagDelAllLevelIcon1.SetActive(false);
			MyGameGolbal.globalTimeline.Plan(0.12f, delegate(){
				uiBagDelAllLevelIcon1.SetActive(true);
				uiBagDelAllLevelIcon2.SetActive(false);
			});
			if(uiBagDelAllLevelTxt.text == "关"){
				uiBagDelAllLevelTxt.text = "开";
				uiBagDelAllLevelShowTxt.text = "低于自身级别装备";
			}else{
				uiBagDelAllLevelTxt.text = "关";
				uiBagDelAllLevelShowTxt.text = "全部级别装备";
			}
		}
	}

	/// <summary>
	/// Turns the two dialog labels back into parameters. An unknown rarity label falls back to 1,
	/// the lowest threshold.
	/// </summary>
	private void bagDelAllNow(){
		bool isCheckLevel = false;
		int checkRarity = 1;
		if(uiBagDelAllLevelTxt.text == "开"){
			isCheckLevel = true;
		}
		if(uiBagDelAllRarityTxt.text == "白"){
			checkRarity = 1;
		}else if(uiBagDelAllRarityTxt.text == "绿"){
			checkRarity = 2;
		}else if(uiBagDelAllRarityTxt.text == "蓝"){
			checkRarity = 3;
		}else if(uiBagDelAllRarityTxt.text == "紫"){
			checkRarity = 4;
		}

		int resolveCount = 0;
		// The index steps back after a success, so the loop only moves on if checkResolve has
		// removed that entry from uiBagItemList. The next item then shifts into the same index and
		// is checked in turn.
		for (int i = 0; i < uiBagItemList.Count; i++) {
			if(uiBagItemList[i].checkResolve(isCheckLevel, checkRarity)){
				resolveCount += 1;
				i--;
			}
		}
		if(resolveCount == 0){
			showAlertTxt("无可分解的装备。", 1);
			AudioController.Play("ui_error");
		}else{
			// After a breakdown the selected item may no longer exist, so the selection and the
			// info panel are cleared.
			MyGameGolbal.is_click_bag_item_on_pc = false;
			MyGameGolbal.last_click_bag_item_js = null;
			MyGameGolbal.vGameingUIRoot.closeItemInfo();
			AudioController.Play("ui_del");
			showAlertTxt("成功分解" + resolveCount + "件装备,并获得分解材料", 6);
		}
	}

	private void uiBagEquipGroupBtnClick1(GameObject btn){
		uiBagEquipGroupBtnClick(1);
	}

	private void uiBagEquipGroupBtnClick2(GameObject btn){
		uiBagEquipGroupBtnClick(2);
	}

	/// <summary>
	/// Switches between the two saved equipment groups. It is locked below player level 20, and
	/// choosing the group already in use does nothing. Otherwise it saves the new index, closes the
	/// bag, re-creates the equipment and recomputes stats. Then mustOpen reopens the bag so the
	/// grid and panel reflect the new group.
	/// </summary>
	private void uiBagEquipGroupBtnClick(int idx){
		if(MyGameGolbal.playerObj.curLevel < 20){
			showAlertTxt("20级开启一键换装", 3);
			return;
		}

		if(idx == MyGameGolbal.playerObj.curUseEquipGroupIdx){
			return;
		}
		MyGameGolbal.playerObj.curUseEquipGroupIdx = (ObscuredInt)idx;
		SaveUtil.savePlayerEquipGroupIdx();
		updateBagEquipGroupBtn(idx);
		bagCloseBtnClick();
		MyGameGolbal.playerObj.initEquip();
		MyGameGolbal.playerObj.updateAllCur();
		checkOpenBag(true, true);
		
		showAlertTxt("切换套装" + idx + "完成", 1);
	}

	private void updateBagEquipGroupBtn(int idx){
		// Both sprites are loaded on every call. Group 1 gets the highlighted sprite when idx is
		// 1; any other idx highlights group 2.
		Sprite s = Resources.Load("Res_Texture/ui/quick_equip_group", typeof(Sprite)) as Sprite;
		Sprite s2 = Resources.Load("Res_Texture/ui/quick_equip_group_choose", typeof(Sprite)) as Sprite;
		if(idx == 1){
			uiBagEquipGroupBtn1.nextSprite = s2;
			uiBagEquipGroupBtn2.nextSprite = s;
		}else{
			uiBagEquipGroupBtn1.nextSprite = s;
			uiBagEquipGroupBtn2.nextSprite = s2;
		}
	}

	#region 背包基础操作

	public void openBagNewIcon(){
		bagPoint.SetActive(true);
	}

	public void closeBagNewIcon(){
		bagPoint.SetActive(false);
	}

	public void initBag(){
		UIEventListener.Get(bag_close_btn).onClick = bagCloseBtnClick;
	}

	/// <summary>
	/// Creates one item view under the current grid and links it both ways with its CollectObj
	/// through myPb and collectObj. If lastBagItemJs is found in uiBagItemList, the new view goes
	/// in front of it in the list. It also takes its sibling slot, which pushes the old one back by
	/// one. If lastBagItemJs is null or not found, the view is put at the front of the list and
	/// stays the last child unless isAddFirst moves it first. Batch callers pass isRefresh false
	/// and call Reposition once themselves.
	/// </summary>
	public void addItemPrefabToGrid(CollectObj collectObj, bool isRefresh = true, UI_BagItem lastBagItemJs = null, bool isAddFirst = false){
		GameObject itemObj = NGUITools.AddChild(uiBagGrid, bagItemPb);
		collectObj.myPb = itemObj;
		UI_BagItem bagItemJs = itemObj.GetComponent<UI_BagItem>();
		bagItemJs.collectObj = collectObj;
		bagItemJs.updateInfo();
		int idx = -1;
		int siblingIdx = -1;
		if(lastBagItemJs != null){
			idx = uiBagItemList.IndexOf(lastBagItemJs);
			siblingIdx = lastBagItemJs.transform.GetSiblingIndex();
		}
		if(idx == -1){
			uiBagItemList.Insert(0, bagItemJs);
		}else{
			uiBagItemList.Insert(idx, bagItemJs);
			itemObj.transform.SetSiblingIndex(siblingIdx);
		}
		if(isAddFirst){
			itemObj.transform.SetSiblingIndex(0);
		}
		if(isRefresh){
			bagGrid.Reposition();
		}
	}

	/// <summary>
	/// Only acts while the bag is visible, since the grid exists only then. The object is detached
	/// and deactivated before Destroy so the Reposition below no longer lays it out. Reposition
	/// still runs when obj is null.
	/// </summary>
	public void delItemFromBag(GameObject obj){
		if(uiBagObj.activeSelf){
			if(obj != null){
				UI_BagItem bagItemJs = obj.GetComponent<UI_BagItem>();
				bagGrid.RemoveChild(obj.transform);
				obj.SetActive(false);
				uiBagItemList.Remove(bagItemJs);
				GameObject.Destroy(obj);
			}
			bagGrid.Reposition();
		}
	}

	/// <summary>
	/// Used both by the close button and by code. The second closeWindow argument is true only for
	/// a real button click. The grid, the view list and the shared selection are all torn down
	/// here, so reopening always rebuilds from the item list.
	/// </summary>
	private void bagCloseBtnClick(GameObject btn = null){
		closeWindow(true, (btn != null));
		closeItemInfo();
		closePlayerInfoClick();
		uiBagItemList.Clear();
		GameObject.DestroyImmediate(uiBagGrid);
		uiBagGrid = null;
		bagGrid = null;
		MyGameGolbal.last_click_bag_item_js = null;
		uiBagObj.SetActive(false);
		MyGameGolbal.is_click_bag_item_on_pc = false;
		closeEquipNewIcon();
	}

	private void bagOpenBtnClick(GameObject btn){
		checkOpenBag(true);
	}

	private void tabClick1(GameObject tab){
		AudioController.Play("ui_click");
		bagTabClick(1);
	}
	private void tabClick2(GameObject tab){
		AudioController.Play("ui_click");
		bagTabClick(2);
	}
	private void tabClick3(GameObject tab){
		AudioController.Play("ui_click");
		bagTabClick(3);
	}
	private void tabClick4(GameObject tab){
		AudioController.Play("ui_click");
		bagTabClick(4);
	}
	private void tabClick5(GameObject tab){
		AudioController.Play("ui_click");
		bagTabClick(5);
	}

	/// <summary>
	/// Filters the grid by item type: tab 1 shows all, tab 2 type 1, tab 3 types 2 and 3, tab 4
	/// types 4, 6, 7 and 12, tab 5 types 5, 8 and 9. Hidden items are left out of the layout
	/// because updateBagGrid sets hideInactive. A tab index outside 1 to 5 leaves visibility
	/// unchanged.
	/// </summary>
	private void bagTabClick(int idx){
		curOpenBagTabIdx = idx;
		for (int i = 0; i < uiBagItemList.Count; i++) {
			UI_BagItem bagItemJs = uiBagItemList[i];
			GameObject itemObj = bagItemJs.gameObject;
			GDEItemRootData itemRootData = bagItemJs.collectObj.baseData;
			if(idx == 1){
				itemObj.SetActive(true);
			}else if(idx == 2){
				if(itemRootData.type == 1){
					itemObj.SetActive(true);
				}else{
					itemObj.SetActive(false);
				}
			}else if(idx == 3){
				if(itemRootData.type == 2 || itemRootData.type == 3){
					itemObj.SetActive(true);
				}else{
					itemObj.SetActive(false);
				}
			}else if(idx == 4){
				if(itemRootData.type == 4 || itemRootData.type == 6 || itemRootData.type == 7 || itemRootData.type == 12){
					itemObj.SetActive(true);
				}else{
					itemObj.SetActive(false);
				}
			}else if(idx == 5){
				if(itemRootData.type == 5 || itemRootData.type == 8 || itemRootData.type == 9){
					itemObj.SetActive(true);
				}else{
					itemObj.SetActive(false);
				}
			}
		}

		// TAB_CHOOSE_ARR and TAB_ARR are indexed 0 to 4 for tabs 1 to 5; exactly one tab shows its
		// chosen state.
		for (int i = 0; i < 5; i++) {
			if(i + 1 == idx){
				TAB_CHOOSE_ARR[i].SetActive(true);
				TAB_ARR[i].SetActive(false);
			}else{
				TAB_CHOOSE_ARR[i].SetActive(false);
				TAB_ARR[i].SetActive(true);
			}
		}

		bagScrollView.ResetPosition();
		bagGrid.Reposition();
	}

	/// <summary>
	/// Toggles the bag. Because &amp;&amp; binds before ||, the condition means (B held or clicked)
	/// and past the throttle, or mustOpen. So mustOpen skips both the key check and
	/// timeCanOpenWindow.
	/// </summary>
	private void checkOpenBag(bool isClick = false, bool mustOpen = false){
		if ((Input.GetKey(KeyCode.B) || isClick) && Time.time > timeCanOpenWindow || mustOpen) {
			if(!uiBagObj.activeSelf){
				if(isOpenAnyWindow && !isClick){ //isClick是手机点击 仅做为强制开启
					return;
				}
				// Opening stops here if openWindow refuses. Once it succeeds, the panel is filled
				// before the grid is built, and the grid starts on tab 1.
				if(!openWindow(true, true)){
					return;
				}
				updateBagEquipGroupBtn(MyGameGolbal.playerObj.curUseEquipGroupIdx);
				updatePlayerInfo();
				uiBagObj.SetActive(true);
				updateBagGrid();
				bagTabClick(1);
				closeBagNewIcon();
				AudioController.Play("ui_open_bag");
			}else{
				bagCloseBtnClick();
			}
		}
	}

	private void playerEqClick1(GameObject btn){
		playerEqClick(0);
	}

	private void playerEqClick2(GameObject btn){
		playerEqClick(1);
	}

	private void playerEqClick3(GameObject btn){
		playerEqClick(2);
	}

	private void playerEqClick4(GameObject btn){
		playerEqClick(3);
	}

	private void playerEqClick5(GameObject btn){
		playerEqClick(4);
	}

	private void playerWpClick1(GameObject btn){
		playerWpClick(0);
	}

	private void playerWpClick2(GameObject btn){
		playerWpClick(1);
	}
	private void playerWpClick3(GameObject btn){
		playerWpClick(2);
	}


	/// <summary>
	/// Runs the bag item-use cooldown shown on curBagUseItemJs. The bar's maximum is the type's
	/// cooldown minus 0.36 s. With a 1.0 s cooldown that maximum is 0.64, so 0.32 s remaining fills
	/// it halfway. Near the start the value can go above 1.
	/// </summary>
	private void checkBagUseCd(){
		if(timeCanBagUseCdTip >= 0){
			timeCanBagUseCdTip -= Time.deltaTime;

			if(curBagUseItemJs != null){
				float maxCDTime = 0f;
				if(curBagUseItemJs.collectObj.baseData.type == 1){
					maxCDTime = Consts.const_delay_eat_heal_cd;
				}else if(curBagUseItemJs.collectObj.baseData.type == 2 || curBagUseItemJs.collectObj.baseData.type == 3){
					maxCDTime = Consts.const_delay_eat_food_water_cd;
				}else{
					maxCDTime = Consts.const_delay_use_item_default_cd;
				}
				maxCDTime -= 0.36f; //显示区间
				curBagUseItemJs.UI_CD.value = timeCanBagUseCdTip/maxCDTime;
			}
		}
	}

	/// <summary>
	/// Slots 0 to 4 index equipArr. An empty slot does nothing, and below level 10 viewing an item
	/// also clears the new-equipment marker.
	/// </summary>
	public void playerEqClick(int idx){
		if(MyGameGolbal.playerObj.equipListObj.equipArr[idx] != null){
			showItemInfo(MyGameGolbal.playerObj.equipListObj.equipArr[idx].itemObj);
			if(MyGameGolbal.playerObj.curLevel < 10){
				closeEquipNewIcon();
			}
		}
	}

	/// <summary>
	/// Reads three_weapon_obj_arr, which updatePlayerInfo fills. Slot 0 holds the current weapon.
	/// </summary>
	public void playerWpClick(int idx){
		if(three_weapon_obj_arr [idx] != null) {
			showItemInfo (three_weapon_obj_arr [idx].itemObj);
		}
	}

	/// <summary>
	/// Refreshes every view whose CollectObj has the given data_key, not just the first match.
	/// </summary>
	public void updateOneBagView(string key){
		for (int i = 0; i < uiBagItemList.Count; i++) {
			if (uiBagItemList[i].collectObj.data_key == key) {
				uiBagItemList[i].updateInfo ();
			}
		}
	}

	/// <summary>
	/// Builds a new grid under the scroll view and adds an item view for each entry in the player's
	/// item list. Callers must have destroyed any previous grid first. hideInactive is what lets
	/// the tab filter remove hidden items from the layout. The closing closeItemInfo drops any
	/// panel tied to views that are no longer shown.
	/// </summary>
	public void updateBagGrid(){
		uiBagGrid = NGUITools.AddChild(bagScrollView.gameObject, uiBagGridPb);
		bagGrid = uiBagGrid.GetComponent<UIGrid>();
		bagGrid.repositionNow = true;
		bagGrid.hideInactive = true;
		int itemLen = MyGameGolbal.playerObj.itemListObj.itemList.Count;
		for (int i = 0; i < itemLen; i++) {
			CollectObj collectObj = MyGameGolbal.playerObj.itemListObj.itemList[i];
			// Type 10 items never get a bag view.
			if(collectObj.baseData.type == 10){
				continue;
			}
			bool isEquipedIcon = false;
			// Weapons (type 4) and equipment (type 7) that are currently worn are shown on the
			// character panel, not in the grid. Each is found by comparing itemObj with the
			// CollectObj.
			if(collectObj.baseData.type == 4){
				List<WeaponObj> weaponArr = MyGameGolbal.playerObj.weaponListObj.weaponArr;
				for (int wi = 0; wi < weaponArr.Count; wi++) {
					if(weaponArr[wi] != null && weaponArr[wi].itemObj == collectObj){
						isEquipedIcon = true;
						break;
					}
				}
			}else if(collectObj.baseData.type == 7){
				List<EquipObj> equipArr = MyGameGolbal.playerObj.equipListObj.equipArr;
				for (int wi = 0; wi < equipArr.Count; wi++) {
					if(equipArr[wi] != null && equipArr[wi].itemObj == collectObj){
						isEquipedIcon = true;
						break;
					}
				}
			}
			if(!isEquipedIcon){
				// Each view is added with isRefresh false and goes to the front of uiBagItemList,
				// so the list ends up in reverse item-list order. A single Reposition follows
				// below.
				addItemPrefabToGrid(collectObj, false);
			}
		}
		bagScrollView.ResetPosition();
		bagGrid.Reposition();
		closeItemInfo();
	}

	/// <summary>
	/// Fills the character panel. Slot 0 shows the current weapon; the player's other weapons fill
	/// slots 1 upward in weaponArr order. Equipment slots follow equipArr index for index. Stars
	/// and a stone marker show which special bases and stone each item has, and the stone sprite is
	/// chosen by the stone's rarity.
	/// </summary>
	public void updatePlayerInfo(){
		WeaponObj curPlayerWeaponObj = MyGameGolbal.playerObj.weaponListObj.curWeaponObj;
		StringBuilder sb = new StringBuilder();
		if(curPlayerWeaponObj != null){
			sb.Append("Res_Texture/ui/ui_mobile_equip_rarity_");
			sb.Append(curPlayerWeaponObj.itemObj.baseData.rarity);
			Sprite s = Resources.Load(sb.ToString(), typeof(Sprite)) as Sprite;
			player_weapon_rarity_arr[0].nextSprite = s;
			
			// Setting Length to 0 empties the StringBuilder so one instance builds every path and
			// label.
			sb.Length = 0;
			sb.Append("Res_Texture/item/item_");
			sb.Append(curPlayerWeaponObj.itemObj.baseData.imgId);
			Sprite s2 = Resources.Load(sb.ToString(), typeof(Sprite)) as Sprite;
			player_weapon_icon_arr[0].nextSprite = s2;
			three_weapon_obj_arr [0] = curPlayerWeaponObj;
			
			if(curPlayerWeaponObj.itemObj.hasSuperEpicBase1 != null){
				player_weapon_star_1_arr[0].SetActive(true);
			}else{
				player_weapon_star_1_arr[0].SetActive(false);
			}
			
			if(curPlayerWeaponObj.itemObj.hasSuperEpicBase2 != null){
				player_weapon_star_2_arr[0].SetActive(true);
			}else{
				player_weapon_star_2_arr[0].SetActive(false);
			}
			
			if(curPlayerWeaponObj.itemObj.hasStone != null){
				player_weapon_star_stone_arr[0].gameObject.SetActive(true);
				Sprite st = Resources.Load("Res_Texture/ui/stone_tip_"+curPlayerWeaponObj.itemObj.hasStone.baseData.rarity, typeof(Sprite)) as Sprite;
					player_weapon_star_stone_arr[0].nextSprite = st;
			}else{
				player_weapon_star_stone_arr[0].gameObject.SetActive(false);
			}
		}
		
		// player_p_arr places the stats by index: 0 level, 1 defence, 2 dodge, 3 hit, 4 damage, 5
		// health, 6 crit rate, 7 crit damage. The first four are not shown in display order.
		sb.Length = 0;
		sb.Append("等级: ");
		sb.Append(MyGameGolbal.playerObj.curLevel);
		player_p_arr [0].text = sb.ToString();
		
		sb.Length = 0;
		sb.Append("伤害: ");
		sb.Append((int)MyGameGolbal.playerObj.curAtk);
		player_p_arr [4].text = sb.ToString();
		
		sb.Length = 0;
		sb.Append("防御: ");
		sb.Append((int)MyGameGolbal.playerObj.curDef);
		player_p_arr [1].text = sb.ToString();
		
		sb.Length = 0;
		sb.Append("生命: ");
		sb.Append((int)MyGameGolbal.playerObj.maxHp);
		player_p_arr [5].text = sb.ToString();
		
		sb.Length = 0;
		sb.Append("闪避: ");
		sb.Append(valRateTxt((float)MyGameGolbal.playerObj.curShanbiRate, 1));
		player_p_arr [2].text = sb.ToString();
		
		sb.Length = 0;
		sb.Append("暴击: ");
		sb.Append(valRateTxt((float)MyGameGolbal.playerObj.curCrticalRate, 1));
		player_p_arr [6].text = sb.ToString();
		
		sb.Length = 0;
		sb.Append("命中: ");
		sb.Append(valRateTxt((float)MyGameGolbal.playerObj.curMingzhongRate, 1));
		player_p_arr [3].text = sb.ToString();
		
		sb.Length = 0;
		sb.Append("暴击伤害:");
		sb.Append(valRateTxt((float)MyGameGolbal.playerObj.curCrticalDamageRate, 1));
		player_p_arr [7].text = sb.ToString();
		
		
		// Starts at 1 because slot 0 holds the current weapon. Slots are filled and shown only for
		// weapons that exist; slots past the last one are not reset here.
		int threeWeaponIndex = 1;
		for (int i = 0; i < MyGameGolbal.playerObj.weaponListObj.weaponArr.Count; i++) {
			WeaponObj weaponObj = MyGameGolbal.playerObj.weaponListObj.weaponArr[i];
			if(weaponObj != null  && weaponObj != curPlayerWeaponObj){
				sb.Length = 0;
				sb.Append("Res_Texture/ui/ui_mobile_equip_rarity_");
				sb.Append(weaponObj.itemObj.baseData.rarity);
				Sprite s = Resources.Load(sb.ToString(), typeof(Sprite)) as Sprite;
				player_weapon_rarity_arr[threeWeaponIndex].nextSprite = s;
				player_weapon_rarity_arr[threeWeaponIndex].gameObject.SetActive(true);
				
				sb.Length = 0;
				sb.Append("Res_Texture/item/item_");
				sb.Append(weaponObj.itemObj.baseData.imgId);
				Sprite s2 = Resources.Load(sb.ToString(), typeof(Sprite)) as Sprite;
				player_weapon_icon_arr[threeWeaponIndex].nextSprite = s2;
				player_weapon_arr[threeWeaponIndex].SetActive(true);
				three_weapon_obj_arr [threeWeaponIndex] = weaponObj;
				
				if(weaponObj.itemObj.hasSuperEpicBase1 != null){
					player_weapon_star_1_arr[threeWeaponIndex].SetActive(true);
				}else{
					player_weapon_star_1_arr[threeWeaponIndex].SetActive(false);
				}
				
				if(weaponObj.itemObj.hasSuperEpicBase2 != null){
					player_weapon_star_2_arr[threeWeaponIndex].SetActive(true);
				}else{
					player_weapon_star_2_arr[threeWeaponIndex].SetActive(false);
				}
				
				if(weaponObj.itemObj.hasStone != null){
					player_weapon_star_stone_arr[threeWeaponIndex].gameObject.SetActive(true);
					Sprite st = Resources.Load("Res_Texture/ui/stone_tip_"+weaponObj.itemObj.hasStone.baseData.rarity, typeof(Sprite)) as Sprite;
					player_weapon_star_stone_arr[threeWeaponIndex].nextSprite = st;
				}else{
					player_weapon_star_stone_arr[threeWeaponIndex].gameObject.SetActive(false);
				}
				
				threeWeaponIndex++;
			}
		}
		
		// The loop bound comes from the UI array length, and equipArr is read at the same indexes.
		// Empty equipment slots are skipped, so their icons keep whatever state they already had.
		for (int i = 0; i < player_equip_rarity_arr.Length; i++) {
			EquipObj equipObj = MyGameGolbal.playerObj.equipListObj.equipArr[i];
			if(equipObj != null){
				sb.Length = 0;
				sb.Append("Res_Texture/ui/ui_mobile_equip_rarity_");
				sb.Append(equipObj.itemObj.baseData.rarity);
				// The loaded path is built by concatenation; the StringBuilder contents above are
				// not the ones used for this sprite.
				Sprite s = Resources.Load("Res_Texture/ui/ui_mobile_equip_rarity_"+equipObj.itemObj.baseData.rarity, typeof(Sprite)) as Sprite;
				player_equip_rarity_arr[i].nextSprite = s;
				
				sb.Length = 0;
				sb.Append("Res_Texture/item/item_");
				sb.Append(equipObj.itemObj.baseData.imgId);
				Sprite s2 = Resources.Load("Res_Texture/item/item_"+equipObj.itemObj.baseData.imgId, typeof(Sprite)) as Sprite;
				player_equip_icon_arr[i].nextSprite = s2;

				player_equip_rarity_arr[i].gameObject.SetActive(true);
				player_equip_icon_arr[i].gameObject.SetActive(true);

				if(equipObj.itemObj.hasSuperEpicBase1 != null){
					equip_star_1_arr[i].SetActive(true);
				}else{
					equip_star_1_arr[i].SetActive(false);
				}

				if(equipObj.itemObj.hasSuperEpicBase2 != null){
					equip_star_2_arr[i].SetActive(true);
				}else{
					equip_star_2_arr[i].SetActive(false);
				}

				if(equipObj.itemObj.hasStone != null){
					equip_star_stone_arr[i].gameObject.SetActive(true);
					Sprite st = Resources.Load("Res_Texture/ui/stone_tip_"+equipObj.itemObj.hasStone.baseData.rarity, typeof(Sprite)) as Sprite;
					equip_star_stone_arr[i].nextSprite = st;
				}else{
					equip_star_stone_arr[i].gameObject.SetActive(false);
				}
			}
		}
	}
	#endregion
}
