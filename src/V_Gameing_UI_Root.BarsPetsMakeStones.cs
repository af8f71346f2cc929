/*
 * Drives several in-game HUD pieces and panels from this partial UI root: weapon slot icons,
 * HP/food/water bars with their floating change numbers, the pet list, the make (crafting) list
 * with category tabs, a five-slot stone combining panel, and a monster-wave panel.
 * checkHpBarShine, checkAddNumHide and checkMakeCd count down or toggle state using Time.deltaTime
 * or per-call flips, so they expect to be called on each frame by other parts of the class. The
 * panels share one opening protocol: a panel opens only once Time.time passes timeCanOpenWindow,
 * usually only when isOpenAnyWindow is false, and only if openWindow accepts; the same trigger
 * closes a panel that is already open. List panels build child prefabs into NGUI grids, keep their
 * scripts in lists, and remember the highlighted entry in a MyGameGolbal field.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameDataEditor;

public partial class V_Gameing_UI_Root : MonoBehaviour {

    /// <summary>
    /// Picks the slot sprite by curNum (0, 1 or 2) and activates slot objects, then sets the slot's
    /// next sprite from the weapon item's image id. Slot 0's object is activated for every slot
    /// number. Filling slot 2 therefore shows slots 0 and 2 but leaves slot 1's object as it was.
    /// </summary>
    public void updateOneWeaponIcon(int curNum, WeaponObj wp)
    {
        UI2DSprite icon = null;
        if (curNum == 0)
        {
            icon = weapon_0_icon;
            weapon_0_OBJ.SetActive(true);
        }
        else if (curNum == 1) { 
            icon = weapon_1_icon;
            weapon_0_OBJ.SetActive(true);
            weapon_1_OBJ.SetActive(true);
        } else if (curNum == 2) { 
            icon = weapon_2_icon;
            weapon_0_OBJ.SetActive(true);
            weapon_2_OBJ.SetActive(true);
        }


        // Builds the resource path from the item's imgId; for example, imgId 12 loads
        // Res_Texture/item/item_12.
        Sprite sprite1 = (Sprite)Resources.Load("Res_Texture/item/item_" + wp.itemObj.baseData.imgId, typeof(Sprite));
        icon.nextSprite = sprite1;
    }

    

    public void openHealBar()
    {
        // The heal bar opens only on maps 998 or 999; on any other map this call does nothing.
        if (MyGameGolbal.playerObj.getCurMapId() == 998 || MyGameGolbal.playerObj.getCurMapId() == 999)
        {
            UI_HEAL.showMy();
        }
    }
    public void closeHealBar()
    {
        UI_HEAL.hideMy();
    }

    // HP屏幕红色特效
    private void checkHpBarShine()
    {
        // hpShinePro mirrors the HP fill set in updateBar. Below 0.35, each call flips the tween
        // direction, so repeated calls pulse the red effect forward and back. At 0.35 or above,
        // the effect is only reversed if it was playing.
        if (hpShinePro.value < 0.35f)
        {
            // 新手
            if (MyGameGolbal.playerObj.curLevel <= 5)
            {
                // Players at level 5 or lower get this 3-second message on every low-HP call.
                showErrTxt("血量低，尽快使用药品!", 3f);
            }
            // isHpSine records the direction the tween last played; true means it was last played
            // forward.
            if (isHpSine)
            {
                isHpSine = false;
                hpShineTween.PlayReverse();
            }
            else
            {
                isHpSine = true;
                hpShineTween.enabled = true;
                hpShineTween.PlayForward();                
            }
        }
        else { 
            if(isHpSine)
            {
                isHpSine = false;
                hpShineTween.PlayReverse();
            }
        }
    }
    /// <summary>
    /// Hides each floating change label after its own countdown. updateBar sets a countdown to 2
    /// seconds. Each call subtracts the frame time, and at zero or below the label is hidden and
    /// the timer returns to -1. At 60 fps a label disappears after about 120 calls.
    /// </summary>
    private void checkAddNumHide()
    {
        // -1 is the idle marker, assigned exactly, so the exact float comparison holds. An idle
        // timer is never decremented.
        if (hpAddNumTip != -1f)
        {
            hpAddNumTip -= UnityEngine.Time.deltaTime;
            if (hpAddNumTip <= 0f)
            {
                hpAddNumTip = -1f;
                hpAddNum.gameObject.SetActive(false);
            }
        }
        if (foodAddNumTip != -1f)
        {
            foodAddNumTip -= UnityEngine.Time.deltaTime;
            if (foodAddNumTip <= 0f)
            {
                foodAddNumTip = -1f;
                foodAddNum.gameObject.SetActive(false);
            }
        }
        if (waterAddNumTip != -1f)
        {
            waterAddNumTip -= UnityEngine.Time.deltaTime;
            if (waterAddNumTip <= 0f)
            {
                waterAddNumTip = -1f;
                waterAddNum.gameObject.SetActive(false);
            }
        }
        if (powerAddNumTip != -1f)
        {
            powerAddNumTip -= UnityEngine.Time.deltaTime;
            if (powerAddNumTip <= 0f)
            {
                powerAddNumTip = -1f;
                powerAddNum.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refreshes all three stat bars from MyGameGolbal.playerObj on every call. type only chooses
    /// which floating label to animate, and only when addNum is positive or isByItem is set. A
    /// non-positive addNum with isByItem is shown in red without a plus sign: -5 shows "-5" and 0
    /// shows "0".
    /// </summary>
    public void updateBar(int addNum = 0, int type = 0, bool isByItem = false) { //type0 all type1hp type2food type3water
        hpNum.text = MyGameGolbal.playerObj.curHp.ToString();
        // Casting to float before dividing makes 30 of 120 HP give 0.25 instead of integer
        // division's 0.
        hpPro.value = (float)MyGameGolbal.playerObj.curHp / MyGameGolbal.playerObj.maxHp;
        // Copied so checkHpBarShine can test the same fill against its 0.35 threshold.
        hpShinePro.value = hpPro.value;
        // Zero is detected from the rendered text, so the red colour always matches what the label
        // shows.
        if (hpNum.text == "0")
        {
            hpNum.color = Color.red;
        } else {
            hpNum.color = Color.white;
        }
        if (type == 1)
        {
            if (addNum > 0 || isByItem)
            {
                hpAddNum.gameObject.SetActive(true);
                if (addNum > 0)
                {
                    hpAddNum.color = new Color32(52, 255, 36, 255);
                    hpAddNum.text = "+" + addNum;
                }
                else {
                    hpAddNum.color = new Color32(255, 92, 92, 255);
                    hpAddNum.text = addNum.ToString();
                }
                hpAddNumTs.enabled = true;
                hpAddNumTs.PlayForward();
                // Cancels the previous planned reverse so an earlier change's timer cannot cut
                // this new pop-in short. The new plan reverses the tween 0.12 seconds later, and
                // the 2-second tip timer hides the label later through checkAddNumHide.
                if (hpAddNumOc != null)
                {
                    timeline.Cancel(hpAddNumOc);
                }
                hpAddNumOc = timeline.Plan(0.12f, () =>
                {
                    this.hpAddNumTs.PlayReverse();
                });
                hpAddNumTip = 2f;
            }
        }

        // Shows remaining block HP as a fraction of its initial value, so 40 of 160 gives 0.25.
        // Zero or negative remaining HP pins the bar at 0 without dividing.
        if (MyGameGolbal.playerViewJs.skillBlockHasHp > 0)
        {
            skillBlockBarPro.value = (float)MyGameGolbal.playerViewJs.skillBlockHasHp / MyGameGolbal.playerViewJs.initSkillBlockHasHp;
        }
        else {
            skillBlockBarPro.value = 0f;
        }


        foodNum.text = MyGameGolbal.playerObj.curFood.ToString();
        foodPro.value = (float)MyGameGolbal.playerObj.curFood / MyGameGolbal.playerObj.maxFood;
        if (foodNum.text == "0")
        {
            foodNum.color = Color.red;
            // At zero food outside maps 998 and 999, shows a 2-second message. Level 15 or above
            // selects the first text and lower levels the second. The same warning repeats on
            // every updateBar call while food stays at zero.
            if (MyGameGolbal.playerObj.getCurMapId() != 999 && MyGameGolbal.playerObj.getCurMapId() != 998)
            {
                if (MyGameGolbal.playerObj.curLevel >= 15)
                {
                    showErrTxt("饥饿减速，尽快使用食物!", 2f);
                }
                else {
                    showErrTxt("饥饿失血，尽快使用食物!", 2f);
                }
            }
        }
        else {
            foodNum.color = Color.white;
        }
        // Same floating-label sequence as the HP branch, using the food label, tween, planned
        // callback and timer.
        if (type == 2)
        {
            if (addNum > 0 || isByItem)
            {
                foodAddNum.gameObject.SetActive(true);
                if (addNum > 0)
                {
                    foodAddNum.color = new Color32(52, 255, 36, 255);
                    foodAddNum.text = "+" + addNum;
                }
                else {
                    foodAddNum.color = new Color32(255, 92, 92, 255);
                    foodAddNum.text = addNum.ToString();
                }
                foodAddNumTs.enabled = true;
                foodAddNumTs.PlayForward();
                if (foodAddNumOc != null)
                {
                    timeline.Cancel(foodAddNumOc);
                }
                foodAddNumOc = timeline.Plan(0.12f, () =>
                {
                    this.foodAddNumTs.PlayReverse();
                });
                foodAddNumTip = 2f;
            }
        }

        waterNum.text = MyGameGolbal.playerObj.curWater.ToString();
        waterPro.value = (float)MyGameGolbal.playerObj.curWater / MyGameGolbal.playerObj.maxWater;
        if (waterNum.text == "0")
        {
            waterNum.color = Color.red;
            if (MyGameGolbal.playerObj.getCurMapId() != 999 && MyGameGolbal.playerObj.getCurMapId() != 998)
            {
                if (MyGameGolbal.playerObj.curLevel >= 15)
                {
                    showErrTxt("口渴减速，尽快饮用水!", 2f);
                }
                else {
                    showErrTxt("口渴失血，尽快饮用水!", 2f);
                }
            }
        }
        else {

            waterNum.color = Color.white;
            // lostHpLabel is cleared only here, with water non-zero and food also non-zero. Food's
            // label was already refreshed earlier in this call, so both checks see current values.
            if (waterNum.text != "0" && foodNum.text != "0")
            {
                lostHpLabel.text = string.Empty;
            }
        }
        // Water version of the floating-label sequence, with the same 0.12-second reverse and
        // 2-second hide.
        if (type == 3)
        {
            if (addNum > 0 || isByItem)
            {
                waterAddNum.gameObject.SetActive(true);
				if (addNum > 0)
				{
					waterAddNum.color = new Color32(52, 255, 36, 255);
					waterAddNum.text = "+" + addNum;
				}
				else {
					waterAddNum.color = new Color32(255, 92, 92, 255);
					waterAddNum.text = addNum.ToString();
				}
				waterAddNumTs.enabled = true;
				waterAddNumTs.PlayForward();
				if (waterAddNumOc != null)
				{
					timeline.Cancel(waterAddNumOc);
				}
				waterAddNumOc = timeline.Plan(0.12f, () =>
					{
						this.waterAddNumTs.PlayReverse();
					});
				waterAddNumTip = 2f;
            }
        }
    }


    // pet
    public void openPetNewIcon()
    {
        // Shows the pet badge and also the button-bar badge through openBtnBarPoint.
        petNewIcon.SetActive(true);
        openBtnBarPoint();
    }
    public void closePetNewIcon()
    {
        petNewIcon.SetActive(false);
    }
    public void initPet()
    {
        // repositionNow makes the grid lay out on its next update, and hideInactive makes layout
        // skip disabled children.
        petGrid.repositionNow = true;
        petGrid.hideInactive = true;
        UIEventListener.Get(pet_close_btn).onClick = petCloseBtnClick;
    }
    public void addPetPrefabToGrid(CollectObj item) {
        // Creates one pet entry under uiPetGrid, binds the item and refreshes its display. The
        // script goes into uiPetItemJsList, which the close and delete paths use to find and
        // destroy entries. The grid is not repositioned here; openPetBtnClick does that once after
        // adding all entries.
        GameObject itemPrefab = NGUITools.AddChild(uiPetGrid, petItemPb);
        UI_PetItem itemPrefabScript = itemPrefab.GetComponent<UI_PetItem>();
        itemPrefabScript.collectObj = item;
        itemPrefabScript.updateInfo();

        uiPetItemJsList.Add(itemPrefabScript);
    }
    public void petCloseBtnClick(GameObject btn = null) {
        // closeWindow receives btn != null as its second argument, so the toggle path from
        // openPetBtnClick, which passes null, sends false.
        closeItemInfo();
        closeWindow(true, btn != null, false);
        uiPetObj.SetActive(false);

        // 清理prefab
        closePetNewIcon();

        

        // Removes the highlight from the remembered entry before entries are destroyed below, and
        // clears the global reference.
        if (MyGameGolbal.last_click_pet_item_js != null)
        {
            MyGameGolbal.last_click_pet_item_js.hideChooseBg();
            MyGameGolbal.last_click_pet_item_js = null;
        }
        // Pet entries are rebuilt on every open, so closing destroys them all. DestroyImmediate
        // removes each one at once, and clearing the list afterwards lets the next open start
        // empty.
        for (int i = 0; i < uiPetItemJsList.Count; i++)
        {
            petGrid.RemoveChild(uiPetItemJsList[i].transform);
            DestroyImmediate(uiPetItemJsList[i].gameObject);
        }
        uiPetItemJsList.Clear();

    }
    private void openPetBtnClick(GameObject btn) {
        // Toggles the pet panel. It opens after timeCanOpenWindow has passed, when no other window
        // is open and openWindow accepts. An already open panel is closed instead.
        if (Time.time > timeCanOpenWindow)
        {
            if (!uiPetObj.activeSelf)
            {
                if (isOpenAnyWindow)
                {
                    return;
                }
                if (!openWindow(true, true))
                {
                    return;
                }
                uiPetObj.SetActive(true);

                // 添加子项
                for (int i = 0; i < MyGameGolbal.playerObj.itemListObj.itemList.Count; i++)
                {
                    CollectObj collectItem = MyGameGolbal.playerObj.itemListObj.itemList[i];
                    // Only inventory items whose base type is 10 are listed, and the whole item
                    // list is scanned on every open.
                    if (collectItem.baseData.type == 10)
                    {
                        addPetPrefabToGrid(collectItem);
                    }
                }
                // Scroll position and layout are reset after all entries exist, so the grid lays
                // them out together and the view starts at the top.
                petScrollView.ResetPosition();
                petGrid.Reposition();
                
              

                // show 第一个
                if (uiPetItemJsList.Count > 0)
                {
                    // Selects the first entry by default: shows its details, highlights it, and
                    // stores it so the next selection can remove its highlight.
                    showItemInfo(uiPetItemJsList[0].collectObj, "NULL", null);
                    uiPetItemJsList[0].showChooseBg();
                    MyGameGolbal.last_click_pet_item_js = uiPetItemJsList[0];
                }


                AudioController.Play("ui_open_achieve");
            }
            else
            {
                petCloseBtnClick(null);
            }
        }
    }
    /// <summary>
    /// Removes one entry from the grid, the scene and the list, then re-lays out the grid. The new
    /// first entry is selected only when entries remain.
    /// </summary>
    public void delOnePetInList(UI_PetItem petItemJs) {
        petGrid.RemoveChild(petItemJs.transform);
        DestroyImmediate(petItemJs.gameObject);
        uiPetItemJsList.Remove(petItemJs);
        petScrollView.ResetPosition();
        petGrid.Reposition();

        if (uiPetItemJsList.Count > 0)
        {
            showItemInfo(uiPetItemJsList[0].collectObj, "NULL", null);
            uiPetItemJsList[0].showChooseBg();
            MyGameGolbal.last_click_pet_item_js = uiPetItemJsList[0];
        }
    }



    // make
    public void openMakeNewIcon()
    {
        // Shows the make badge and the button-bar badge through openBtnBarPoint.
        makePoint.SetActive(true);
        openBtnBarPoint();
    }
    public void closeMakeNewIcon()
    {
        makePoint.SetActive(false);
    }
    public void initMake()
    {

        // When the save marks the make system open, shows the make button and wires its close
        // button. It then builds one entry per known make rule with isRefresh false and
        // repositions once at the end. Otherwise the button's parent is hidden. Unlike pet
        // entries, make entries are built here and kept across openings.
        if(SaveUtil.GetOneSysIsOpen(System_Name_All.make)) {
            makeGrid.repositionNow = true;
            makeGrid.hideInactive = true;

            btnM.transform.parent.gameObject.SetActive(true);
            // The button bar must be re-laid out because showing the make button changes its set
            // of active children.
            btnBarBg.GetComponent<UIGrid>().Reposition();
            UIEventListener.Get(make_close_btn).onClick = makeCloseBtnClick;

            for (int i = 0; i < MyGameGolbal.playerObj.makeRuleList.Count; i++)
            {
            
                addMakePrefabToGrid(MyGameGolbal.playerObj.makeRuleList[i], false);
            }
            makeScrollView.ResetPosition();
            makeGrid.Reposition();
        } else {
            btnM.transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Creates one make entry from a rule key. isNewGet sets isNew before updateInfo runs.
    /// isRefresh repositions the grid immediately; initMake turns it off while adding many entries.
    /// </summary>
    public void addMakePrefabToGrid(string key, bool isRefresh = true, bool isNewGet = false) {
        GameObject itemPrefab = NGUITools.AddChild(uiMakeGrid, makeItemPb);
        UI_MakeItem itemPrefabScript = itemPrefab.GetComponent<UI_MakeItem>();
        itemPrefabScript.init(key);

        if(isNewGet) {
            itemPrefabScript.isNew = true;   
        }

        itemPrefabScript.updateInfo();


        uiMakeItemJsList.Add(itemPrefabScript);

		if (isRefresh)
		{
			makeGrid.Reposition();
		}
    }
    private void makeCloseBtnClick(GameObject btn) {
        // Closes the base item, make info and item info popups along with the panel, hides the
        // make badge and clears the remembered entry. The entries themselves are kept.
        closeBaseItemInfo();
        closeWindow(true,btn != null, false);
        closeMakeInfo();
        closeItemInfo();

        uiMakeObj.SetActive(false);
        closeMakeNewIcon();
        if (MyGameGolbal.last_click_make_item_js != null)
        {
            MyGameGolbal.last_click_make_item_js.hideChooseBg();
            MyGameGolbal.last_click_make_item_js = null;
        }
    }
    private void makeOpenBtnClick(GameObject btn) {
        // Button path into checkOpenMake. isClick true bypasses the M key test and the
        // other-window check.
        checkOpenMake(true);
    }
    /// <summary>
    /// The five tab handlers differ only in the index passed to makeTabClick, and each plays the
    /// click sound.
    /// </summary>
    private void makeTabClick1(GameObject tab) {
        makeTabClick(1);
        AudioController.Play("ui_click");
    }
    private void makeTabClick2(GameObject tab)
    {
        makeTabClick(2);
        AudioController.Play("ui_click");
    }
    private void makeTabClick3(GameObject tab)
    {
        makeTabClick(3);
        AudioController.Play("ui_click");
    }
    private void makeTabClick4(GameObject tab)
    {
        makeTabClick(4);
        AudioController.Play("ui_click");
    }
    private void makeTabClick5(GameObject tab)
    {
        makeTabClick(5);
        AudioController.Play("ui_click");
    }

    /// <summary>
    /// Filters entries by base item type: tab 1 shows all, tab 2 type 1, tab 3 types 2 and 3, tab 4
    /// types 4 and 7, and tab 5 type 5. Types outside these sets, such as 6, appear only under tab
    /// 1. An index outside 1 to 5 leaves every entry's visibility unchanged.
    /// </summary>
    private void makeTabClick(int idx) {
        for (int i = 0; i < uiMakeItemJsList.Count; i++) {
            UI_MakeItem itemJs = uiMakeItemJsList[i];
            GameObject itemJsObj = itemJs.gameObject;
            GDEItemRootData itemBase = itemJs.itemBase;

            if(idx == 1) {
                itemJsObj.SetActive(true);
            }
            // 武器
            else if(idx == 2) {
                if(itemBase.type == 1) {
                    itemJsObj.SetActive(true);   
                }
                else {
                    itemJsObj.SetActive(false);
                }
            }
            // 资源
            else if (idx == 3)
            {
                if (itemBase.type == 2 || itemBase.type == 3)
                {
                    itemJsObj.SetActive(true);
                }
                else
                {
                    itemJsObj.SetActive(false);
                }
            }
            // 生存
            else if (idx == 4)
            {
                if (itemBase.type == 4 || itemBase.type == 7)
                {
                    itemJsObj.SetActive(true);
                }
                else
                {
                    itemJsObj.SetActive(false);
                }
            }
            // 宝林
            else if (idx == 5)
            {
                if (itemBase.type == 5)
                {
                    itemJsObj.SetActive(true);
                }
                else
                {
                    itemJsObj.SetActive(false);
                }
            }
        }

        // choose
        for (int i = 0; i < 5; i++)
        {
            // Tab i+1 shows its selected sprite and hides its normal one, while every other tab
            // does the reverse. For idx 1 to 5 exactly one tab looks selected.
            if (i + 1 == idx)
            {
                MAKE_TAB_CHOOSE_ARR[i].SetActive(true);
                MAKE_TAB_ARR[i].SetActive(false);
            }
            else {
                MAKE_TAB_CHOOSE_ARR[i].SetActive(false);
                MAKE_TAB_ARR[i].SetActive(true);
            }
        }

        // Repositions after filtering so hidden entries, which hideInactive skips, leave no gaps.
        makeScrollView.ResetPosition();
        makeGrid.Reposition();
    }

    // Make进度条
    private void checkMakeCd()
    {
        // While timeCanMakeCdTip is non-negative, it counts down and the current entry's CD bar
        // shows remaining time over makeCd minus 0.36 seconds. With makeCd 2 and 0.82 seconds
        // left, the bar shows 0.82 / 1.64 = 0.5. Once the countdown drops below zero, the bar is
        // no longer updated.
        if (timeCanMakeCdTip >= 0f)
        {
            timeCanMakeCdTip -= UnityEngine.Time.deltaTime;

            float makeCdTmp = makeCd;
            makeCdTmp -= 0.36f;

            curMakeItemJs.UI_CD.value = timeCanMakeCdTip / makeCdTmp;
        }
    }


    private void checkOpenMake(bool isClick = false)
    {
        
        // Input.GetKey stays true on every frame M is held. Within this method, only the
        // timeCanOpenWindow test limits repeated toggling.
        if (Input.GetKey(KeyCode.M) || isClick)
        {
            if (UnityEngine.Time.time > timeCanOpenWindow)
            {
                // While the save marks the make system as not open, nothing happens, including no
                // close.
                if (!SaveUtil.GetOneSysIsOpen(System_Name_All.make))
                {
                    return;
                }
                if (!uiMakeObj.activeSelf)
                {
                    // A click may open the panel even when another window is open; only the key
                    // path is blocked.
                    if (isOpenAnyWindow && !isClick)
                    {
                        return;
                    }
                    if (!openWindow(true, true))
                    {
                        return;
                    }
                    uiMakeObj.SetActive(true);

                    
                    makeScrollView.ResetPosition();
                    makeGrid.Reposition();

                    // Stale make info is closed and tab 1 (all entries) is chosen before the first
                    // entry is selected, so the default selection is never a filtered-out entry.
                    closeMakeInfo();
                    makeTabClick(1); // 默认显示全部

                    // show 第一个
                    if (uiMakeItemJsList.Count > 0)
                    {
                        showMakeInfo(uiMakeItemJsList[0]);
                        uiMakeItemJsList[0].showChooseBg();
                        MyGameGolbal.last_click_make_item_js = uiMakeItemJsList[0];
                    }


                    AudioController.Play("ui_open_make");
                }
                else
                {
                    makeCloseBtnClick(null);
                }
            }
        }
    }







    /// <summary>
    /// Wires the stone panel once. Each of the five slots has a clear button and a click target on
    /// its rarity frame, and both route to index helpers 0 to 4. The button and frame arrays
    /// therefore need at least five elements.
    /// </summary>
    public void initStoneLevelUp()
    {
        UIEventListener.Get(stone_level_up_btn).onClick = stoneLevelUpClick;
        UIEventListener.Get(stone_level_up_one_key_btn).onClick = stoneOneKeyClick;
        
        UIEventListener.Get(stone_level_up_close_btn).onClick = stoneLevelUpCloseBtnClick;
        UIEventListener.Get(stone_level_up_help_btn).onClick = stoneLevelUpHelpClick;

        UIEventListener.Get(stone_level_up_close_btn_arr[0]).onClick = closeOneStoneM1;
        UIEventListener.Get(stone_level_up_close_btn_arr[1]).onClick = closeOneStoneM2;
        UIEventListener.Get(stone_level_up_close_btn_arr[2]).onClick = closeOneStoneM3;
        UIEventListener.Get(stone_level_up_close_btn_arr[3]).onClick = closeOneStoneM4;
        UIEventListener.Get(stone_level_up_close_btn_arr[4]).onClick = closeOneStoneM5;

        UIEventListener.Get(stone_level_up_rarity_arr[0].gameObject).onClick = clickStoneLevelUpM1;
        UIEventListener.Get(stone_level_up_rarity_arr[1].gameObject).onClick = clickStoneLevelUpM2;
        UIEventListener.Get(stone_level_up_rarity_arr[2].gameObject).onClick = clickStoneLevelUpM3;
        UIEventListener.Get(stone_level_up_rarity_arr[3].gameObject).onClick = clickStoneLevelUpM4;
        UIEventListener.Get(stone_level_up_rarity_arr[4].gameObject).onClick = clickStoneLevelUpM5;
    }
    private void stoneLevelUpHelpClick(GameObject btn)
    {
        openNormalHelp(4);
    }
    private void stoneOneKeyClick(GameObject btn)
    {
        // Fills slots in order from oneKeyGetStoneM5, overwriting slots 0 to n-1, then refreshes
        // the preview. If fewer than five stones come back, the remaining slots keep what they
        // held. An empty result only shows a 1-second alert.
        List<CollectObj> oneKeyList = MyGameGolbal.playerObj.itemListObj.oneKeyGetStoneM5();
        if(oneKeyList.Count == 0) {
            showAlertTxt("无任何可添加的配件", 1f);
            return;
        }
        for(int i = 0;i<oneKeyList.Count;i++) {
            stone_level_up_m_list[i] = oneKeyList[i];
            fillOneStoneLevelUpM(i);
        }

        updateOverStone();
    }
    private void stoneLevelUpClick(GameObject btn)
    {
		// updateOverStone both validates the slots and refreshes the preview. Code 1 means an
		// empty slot, 2 means mismatched rarities, and 0 means the combine goes ahead.
		int code = updateOverStone();
		if (code == 1)
		{   
			showErrTxt("材料不足5件", 1f);
		}
		else if (code == 2)
		{   
			showErrTxt("5件材料必须品质相同", 1f);
		}
		else if (code == 0)
		{  
			// 成功合成
			int newRarity = stone_level_up_m_list[0].baseData.rarity+1;
            // The result rarity is one above the shared input rarity, so five rarity-2 stones ask
            // DropUtil.levelUpOneStone for a rarity-3 item id.
            string newItemId = DropUtil.levelUpOneStone(stone_level_up_m_list, newRarity);
            CollectObj itemN = new CollectObj(newItemId, 1, null);
            Sprite spriteN = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + newRarity, typeof(Sprite));
            stone_level_up_over_rarity.nextSprite = spriteN;
            Sprite spriteN1 = (Sprite)Resources.Load("Res_Texture/item/item_" + itemN.baseData.imgId, typeof(Sprite));
            stone_level_up_over_icon.nextSprite = spriteN1;
            stone_level_up_over_name.text = LangUtil.getTrue(itemN.baseData, 1);
            stone_level_up_over_name.color = Util.getColor32ByRarity(itemN.baseData.rarity);

            // Reveals the result icon and hides stone_level_up_over_wenhao. The frame, icon and
            // name set just above then stay visible until the next preview refresh.
            stone_level_up_over_icon.gameObject.SetActive(true);
            stone_level_up_over_wenhao.SetActive(false);
            
            // The new item is added to the inventory before the five inputs are deleted below.
            MyGameGolbal.playerObj.itemListObj.pickItem(itemN, false, true, true, false);

            // 清理
            for (int i = 0; i < 5; i++) {
                // Each input is removed from the inventory and its slot reset to the rarity-1
                // frame with the + marker shown, leaving the panel ready for new stones.
                MyGameGolbal.playerObj.itemListObj.delItem(stone_level_up_m_list[i]);

                stone_level_up_m_list[i] = null;
                Sprite spriteL = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_1", typeof(Sprite));
                stone_level_up_rarity_arr[i].nextSprite = spriteL;
                stone_level_up_icon_arr[i].gameObject.SetActive(false);

                stone_level_up_add_arr[i].gameObject.SetActive(true); // +
            }
        }
    }
    /// <summary>
    /// Empties one slot and refreshes the preview. An already empty slot is left alone, with no
    /// preview refresh.
    /// </summary>
    private void closeOneStoneM(int idx) {
        if(stone_level_up_m_list[idx] != null) {
            Sprite spriteL = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_1", typeof(Sprite));
            stone_level_up_rarity_arr[idx].nextSprite = spriteL;
            stone_level_up_icon_arr[idx].gameObject.SetActive(false);
            stone_level_up_add_arr[idx].gameObject.SetActive(true); // +
            stone_level_up_m_list[idx] = null;
            updateOverStone();
        }
    }
    private void closeOneStoneM1(GameObject btn)
    {
        closeOneStoneM(0);
    }
    private void closeOneStoneM2(GameObject btn)
    {
        closeOneStoneM(1);
    }
    private void closeOneStoneM3(GameObject btn)
    {
        closeOneStoneM(2);
    }
    private void closeOneStoneM4(GameObject btn)
    {
        closeOneStoneM(3);
    }
    private void closeOneStoneM5(GameObject btn)
    {
        closeOneStoneM(4);
    }
    /// <summary>
    /// Only an empty slot reacts. Its index is stored in stone_level_up_m_cur_idx before
    /// openStoneList(2) is called. Clicking a filled slot does nothing; its clear button empties
    /// it.
    /// </summary>
    private void clickStoneLevelUpM(int idx)
    {
        if (stone_level_up_m_list[idx] == null)
        {
            stone_level_up_m_cur_idx = idx;
            openStoneList(2);
        }

    }
    private void clickStoneLevelUpM1(GameObject btn)
    {
        clickStoneLevelUpM(0);
    }
    private void clickStoneLevelUpM2(GameObject btn)
    {
        clickStoneLevelUpM(1);
    }
    private void clickStoneLevelUpM3(GameObject btn)
    {
        clickStoneLevelUpM(2);
    }
    private void clickStoneLevelUpM4(GameObject btn)
    {
        clickStoneLevelUpM(3);
    }
    private void clickStoneLevelUpM5(GameObject btn)
    {
        clickStoneLevelUpM(4);
    }
    /// <summary>
    /// Closing resets all slots through resetStoneLevelUp. In the code here, only a successful
    /// combine calls delItem on slotted stones, so closing takes nothing from the inventory.
    /// </summary>
    private void stoneLevelUpCloseBtnClick(GameObject btn)
    {
        closeWindow(true, btn != null, false);
        stone_level_up_Main.SetActive(false);
        resetStoneLevelUp();
    }
    /// <summary>
    /// Toggles the stone panel under the same timeCanOpenWindow, isOpenAnyWindow and openWindow
    /// gate as the other panels.
    /// </summary>
    public void openStoneLevelUp() {
        if (UnityEngine.Time.time > timeCanOpenWindow)
        {
            if (!stone_level_up_Main.activeSelf)
            {
                if (isOpenAnyWindow)
                {
                    return;
                }
                if (!openWindow(true, true))
                {
                    return;
                }
                stone_level_up_Main.SetActive(true);
                AudioController.Play("ui_open_achieve");
            }
            else
            {
                stoneLevelUpCloseBtnClick(null);
            }
        }
    }
    /// <summary>
    /// Returns all five slots and the result preview to their empty look and nulls the slot list,
    /// without touching the inventory.
    /// </summary>
    private void resetStoneLevelUp() {
        for(int i = 0;i<5;i++){
            Sprite spriteL = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_1", typeof(Sprite));
            stone_level_up_rarity_arr[i].nextSprite = spriteL;
            stone_level_up_icon_arr[i].gameObject.SetActive(false);

            stone_level_up_add_arr[i].gameObject.SetActive(true); // +
            stone_level_up_m_list[i] = null;
        }
        Sprite spriteL1 = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_1", typeof(Sprite));
        stone_level_up_over_rarity.nextSprite = spriteL1;
        stone_level_up_over_icon.gameObject.SetActive(false);
        stone_level_up_over_wenhao.SetActive(true);
    }
    /// <summary>
    /// Draws the stone held in slot idx: the rarity frame (rarity 3 loads ui_mobile_bag_rarity_3),
    /// the item icon, and the localized name coloured by rarity, then hides the + marker. An empty
    /// slot is skipped.
    /// </summary>
    private void fillOneStoneLevelUpM(int idx) {
        CollectObj item = stone_level_up_m_list[idx];
        if(item == null) {
            return;
        }
        Sprite sprite2 = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + item.baseData.rarity, typeof(Sprite));
        stone_level_up_rarity_arr[idx].nextSprite = sprite2;
        Sprite sprite1 = (Sprite)Resources.Load("Res_Texture/item/item_" + item.baseData.imgId, typeof(Sprite));
        stone_level_up_icon_arr[idx].nextSprite = sprite1;
        stone_level_up_name_arr[idx].text = LangUtil.getTrue(item.baseData, 1);
        stone_level_up_name_arr[idx].color = Util.getColor32ByRarity(item.baseData.rarity);

        stone_level_up_add_arr[idx].gameObject.SetActive(false); // +
        stone_level_up_icon_arr[idx].gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns 1 if any slot is empty, otherwise 2 unless all five rarities match, otherwise 0. The
    /// preview frame shows the next rarity only on 0: four rarity-2 stones plus an empty slot give
    /// code 1 and frame 1, while five rarity-2 stones give code 0 and frame 3. The result icon is
    /// hidden and the name cleared on every call, so a shown combine result disappears at the next
    /// slot change.
    /// </summary>
    private int  updateOverStone() {
        int code = 0;
        for(int i = 0;i<5;i++) {
            if(stone_level_up_m_list[i] == null) {
                code = 1;
            }
        }
        if(code == 0) {
            // Comparing the four neighbouring pairs is enough for all five slots to share one
            // rarity.
            if (stone_level_up_m_list[0].baseData.rarity == stone_level_up_m_list[1].baseData.rarity && stone_level_up_m_list[1].baseData.rarity == stone_level_up_m_list[2].baseData.rarity && stone_level_up_m_list[2].baseData.rarity == stone_level_up_m_list[3].baseData.rarity && stone_level_up_m_list[3].baseData.rarity == stone_level_up_m_list[4].baseData.rarity) {
                code = 0;
            } else {
                code = 2;
            }
        }
        int rarity = 0;
        if(code ==0 ) {
            rarity = stone_level_up_m_list[0].baseData.rarity + 1;
        } else {
            rarity = 1;
        }
        Sprite spriteL = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_"+rarity, typeof(Sprite));
        stone_level_up_over_rarity.nextSprite = spriteL;
        stone_level_up_over_icon.gameObject.SetActive(false);
        stone_level_up_over_wenhao.SetActive(true);
        stone_level_up_over_name.text = string.Empty;
        return code;
    }




    // 丧尸攻城
    private void monsterWaveCloseBtnClick(GameObject btn)
    {
        closeWindow(true, btn != null, false);
        uiMonsterWaveMain.SetActive(false);
                
    }
    /// <summary>
    /// Refuses with a 2-second error when the wave data is missing or not initialised, before the
    /// time gate is checked. Otherwise it toggles like the other panels and fills its time texts on
    /// opening.
    /// </summary>
    public void openMonsterWave() {
        if (MyGameGolbal.map_999_monster_wave == null || !MyGameGolbal.map_999_monster_wave.isInitSucc) {
            showErrTxt("刷新失败，请确保网络通畅", 2f);
            return;
        }
        if (Time.time > timeCanOpenWindow)
        {
            if (!uiMonsterWaveMain.activeSelf)
            {
                if (isOpenAnyWindow)
                {
                    return;
                }
                if (!openWindow(true, true))
                {
                    return;
                }
                uiMonsterWaveMain.SetActive(true);

                AudioController.Play("ui_open_achieve");

                // 刷新时间相关内容
                refreshMonsterWaveTimeAbout();
            }
            else
            {
                monsterWaveCloseBtnClick(null);
            }
        }
    }

    /// <summary>
    /// Returns early while the panel is hidden. In battle it shows waveMax and the time to
    /// nextWaveTime. Otherwise it shows the reward count and a countdown.
    /// </summary>
    private void refreshMonsterWaveTimeAbout()
    {
        if (!uiMonsterWaveMain.activeSelf) {
            return;
        }

        if (MyGameGolbal.map_999_monster_wave.is_battle_ing)
        {
            monsterWave_is_battle_ing.SetActive(true);
            monsterWave_is_no_battle_ing.SetActive(false);

            monsterWave_battle_ing_monster_Tip.text = "剩余丧尸数量: " + MyGameGolbal.map_999_monster_wave.waveMax;
            
            // Positive differences are clamped to 0 and negative ones shown by magnitude, so -90
            // is formatted from 90 seconds and +5 from 0.
            double lTime = ClacUtil.twoTimeSkipSecond(System.DateTime.Now, MyGameGolbal.map_999_monster_wave.nextWaveTime);
            if (lTime > 0)
            {
                lTime = 0;
            }
            monsterWave_battle_ing_cd_Tip.text = "预计战斗时长: " + ClacUtil.getTimeStrBySecond(Math.Abs(lTime)); // 肯定是负值
        }
        else {
            monsterWave_is_battle_ing.SetActive(false);
            monsterWave_is_no_battle_ing.SetActive(true);
            monsterWaveCanGetRewardTip.text = "抵御入侵次数: " + MyGameGolbal.map_999_monster_wave.canGetRewardCount;

            // 怪物波次刷新
            double lTime = ClacUtil.twoTimeSkipSecond(System.DateTime.Now, MyGameGolbal.map_999_monster_wave.nextWaveTime.AddSeconds(-(Convert.ToInt32(Consts.const_monster_wave_battle_long))));
            if (lTime > 0)
            {
                lTime = 0;
            }
            monsterWaveNextTimeCdTip.text = ClacUtil.getTimeStrBySecond(Math.Abs(lTime)); // 肯定是负值
        }
    }
    /// <summary>
    /// With at least one recorded defence, plays the click sound and opens result view 3. It then
    /// zeroes the count and saves, so the same count cannot be claimed twice. A count of zero or
    /// less only shows a 3-second error.
    /// </summary>
    public void monsterWaveGetRewardBtnClick(GameObject btn) {
        if (MyGameGolbal.map_999_monster_wave.canGetRewardCount <= 0)
        {
            showErrTxt("暂未抵御过丧尸潮", 3f);
            return;
        }

        AudioController.Play("ui_click");
        openRushResult(3);
        
        MyGameGolbal.map_999_monster_wave.canGetRewardCount = 0;
        MyGameGolbal.map_999_monster_wave.saveCurInfo();
    }
}
