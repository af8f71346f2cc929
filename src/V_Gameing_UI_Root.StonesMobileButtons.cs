/*
 * Handles item use from the bag, the stone socketing list, the mobile on-screen action buttons,
 * the buff list and the timed on-screen messages of the in-game UI root. useOneBagItem branches on
 * the item's base type. Consumables pass through cooldowns stored as absolute times in
 * MyGameGolbal, weapons and equipment are swapped in after a level check, and gift boxes are
 * opened into newly picked-up items. The stone list is built from the player's bag; showStoneInfo
 * stores in stone_btn_type what the single action button will do, and stoneInfoBtnClick reads that
 * value, so showStoneInfo must run before the button is pressed. Mobile buttons only raise
 * MyGameGolbal click flags and play a short press animation, and the matching hide methods clear
 * those flags; error, alert and story texts each keep one pending hide handle on timeline.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using System.Linq;
using System.Collections.Generic; 
using DG.Tweening;
using System.Text;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
	#region 界面
	
	/// <summary>
	/// 设置装备是否需要新
	/// </summary>
	public void showEquipNewIcon(int equipType)
	{
		// Maps equipment types 11 to 15 onto slots 0 to 4 of equip_new_icon_arr; for example type
		// 13 lights index 2. Any other value is ignored, and an icon that is already on stays on.
		if (equipType == 11)
		{
			equip_new_icon_arr[0].SetActive(true);
		}
		else if (equipType == 12)
		{
			equip_new_icon_arr[1].SetActive(true);
		}
		else if (equipType == 13)
		{
			equip_new_icon_arr[2].SetActive(true);
		}
		else if (equipType == 14)
		{
			equip_new_icon_arr[3].SetActive(true);
		}
		else if (equipType == 15)
		{
			equip_new_icon_arr[4].SetActive(true);
		}
	}

	/// <summary>
	/// 隐藏所有装备是new新的提示
	/// </summary>
	public void closeEquipNewIcon()
	{
		// Only icons that are currently active are switched off, so already hidden icons get no
		// redundant SetActive call.
		for(int i = 0; i < equip_new_icon_arr.Length; i++)
		{
			if(equip_new_icon_arr[i].activeSelf)
			{
				equip_new_icon_arr[i].SetActive(false);
			}
		}   
	}

	/// <summary>
	/// 使用一个背包物品 可能是装备 可能是食物等
	/// </summary>
    public bool useOneBagItem(CollectObj collectObj, UI_BagItem bagItemJs = null, bool isNoBagUse = false)
    {
    	// A null item or one with a count of exactly zero is rejected before any type check, so
    	// nothing is consumed and no cooldown starts.
    	if(collectObj == null || collectObj.count == 0)
		{
			return false;
		}
		
		// A timeCanBagUseCdTip value of zero or more blocks every use that comes from the bag;
		// hotkey-style uses pass isNoBagUse = true and skip this gate.
		if(!isNoBagUse && timeCanBagUseCdTip >= 0)
		{
			return false;
		}
		
		// Types 1 to 3 are consumables (potion, food, water per the branch comments below) and
		// share the cooldown and count logic of this block.
		if(collectObj.baseData.type <=3)
		{//食物药水
			// Reached only with a negative count, because a count of zero was already rejected
			// above; this case shows an error message, while the early return gives no feedback.
			if(collectObj.count <= 0)
			{
                showErrTxt("已无该物品", 2);
			    return false;
			}
			
			// curCdTime is the cooldown length and overCdTime is the absolute Time.time at which
			// the next use is allowed; potions and food/water keep separate deadlines, so drinking
			// a potion does not delay eating.
			float curCdTime = 0;
			float overCdTime = 0;
			if(collectObj.baseData.type == 1)
			{//药水
				curCdTime = Consts.const_delay_eat_heal_cd;
				overCdTime = MyGameGolbal.canEatHealingCdTime;
			}
			else
			{
				curCdTime = Consts.const_delay_eat_food_water_cd;
				overCdTime = MyGameGolbal.canEatItemCdTime;
			}
			
			// Use is refused while the clock has not yet reached the stored deadline.
			if(Time.time < overCdTime)
			{//时间没到
				// The warning appears only for potions and only once at least 0.32 s have passed
				// since the previous use started the cooldown. With a 5 s cooldown started at t =
				// 10, the deadline is 15, so a press at t = 10.2 fails silently and a press at t =
				// 11 shows the wait message.
				if(Time.time >= overCdTime-curCdTime+0.32 && collectObj.baseData.type == 1)
				{
					StringBuilder failStrLog = new StringBuilder();
                    failStrLog.Append("使用物品冷却中,请等待");
                    failStrLog.Append(curCdTime);
                    failStrLog.Append("秒");
                    showErrTxt(failStrLog.ToString(), 2);
				}
				return false;
			}
			
			//倒计时
			if(collectObj.baseData.type == 1)
			{//药水
				// Stores the new deadline as now plus the cooldown length; it is written before
				// the full-stat checks below, which therefore reset it to 0 when they refuse the
				// use.
				MyGameGolbal.canEatHealingCdTime = curCdTime + Time.time;
			}
			else
			{
				MyGameGolbal.canEatItemCdTime = curCdTime + Time.time;
			}
			
			//播放效果
			if(collectObj.baseData.type == 1)
			{//药水
                // At full health the potion is not consumed, and the healing deadline is cleared
                // to 0 so the refused attempt does not cost a cooldown.
                if (MyGameGolbal.playerObj.curHp == MyGameGolbal.playerObj.maxHp)
                {
                    // At blood_level 3 showStroyTxt returns without showing anything, so the alert
                    // text is used there so that the player still gets feedback.
                    if (Build_Set.blood_level == 3)
                    {
                        showAlertTxt("我无需治疗", 2);
                    }
                    else
                    {
                        showStroyTxt("我无需治疗", 2);
                    }

                    AudioController.Play("ui_error");

                    MyGameGolbal.canEatHealingCdTime = 0;

                    return false;
                }

                // Starts the cooldown shown on the Q button.
                timeCanUseQCdTip = curCdTime;

                //播放治疗声音
                AudioController.Play("player_heal", MyGameGolbal.playerView.transform);

                //治疗效果
				MyGameGolbal.playerViewJs.heal_effect.SetActive(true);
                // The heal effect is switched on now, and the local timeline turns it off again
                // after 1.5 s.
                timeline.Plan(1.5f,
                () =>
                {
                    MyGameGolbal.playerViewJs.heal_effect.SetActive(false);
                    return;
                });
            }
            else if (collectObj.baseData.type == 2)
            {//食物
                // Full food works like full health: nothing is consumed and the shared food/water
                // deadline is cleared.
                if (MyGameGolbal.playerObj.curFood == MyGameGolbal.playerObj.maxFood)
                {
                    if (Build_Set.blood_level == 3)
                    {
                        showAlertTxt("我感觉很饱", 2);
                    }
                    else
                    {
                        showStroyTxt("我无需治疗", 2);
                    }

                    AudioController.Play("ui_error");

                    MyGameGolbal.canEatItemCdTime = 0;

                    return false;
                }
                // Starts the food/water cooldown display; food and water share both this value and
                // canEatItemCdTime.
                timeCanEatFoodWaterCdTip = curCdTime;
                //治疗声音
                AudioController.Play("player_eat", MyGameGolbal.playerView.transform);
            }
            else if (collectObj.baseData.type == 3)
            {//水
                // Full water is refused in the same way and also clears the shared food/water
                // deadline.
                if (MyGameGolbal.playerObj.curWater == MyGameGolbal.playerObj.maxWater)
                {
                    if (Build_Set.blood_level == 3)
                    {
                        showAlertTxt("我并不口渴", 2);
                    }
                    else
                    {
                        showStroyTxt("我无需治疗", 2);
                    }

                    AudioController.Play("ui_error");

                    MyGameGolbal.canEatItemCdTime = 0;

                    return false;
                }
                timeCanEatFoodWaterCdTip = curCdTime;
                //治疗声音
                AudioController.Play("player_drink_water", MyGameGolbal.playerView.transform);
            }
            
            //使用了物品
			collectObj.count--;//返回1最理想 返回0是已经没有
			// Only a use started from the bag starts the bag cooldown that the gate near the top
			// of this method checks.
			if(!isNoBagUse)
			{
				timeCanBagUseCdTip = curCdTime;
			}
			
			//设置物品所选中的ui界面
			curBagUseItemJs = bagItemJs;
			
			//从背包删除使用的物品 并回传 更改物品界面
			MyGameGolbal.playerObj.useItemForBag(collectObj);
            // The count has just changed, so the hotkey button for the matching consumable type is
            // redrawn from the player's currently assigned item.
            if (collectObj.baseData.type == 1)
            {//药水
                updateQBtn(MyGameGolbal.playerObj.Q_item);
            }
            else if (collectObj.baseData.type == 2)
            {//食物
                updateFoodKeyBtn(MyGameGolbal.playerObj.FOOD_KEY_item);
            }
            else if (collectObj.baseData.type == 3)
            {//水
                updateWaterKeyBtn(MyGameGolbal.playerObj.WATER_KEY_item);
            }
        }
        else if (collectObj.baseData.type == 4)
        {//武器
            // The item is refused when the player's level is below the level in hasEquipBase.
            if (MyGameGolbal.playerObj.curLevel < collectObj.hasEquipBase.level)
            {
                showErrTxt("等级不足!");
                return false;
            }
            // The weapon is swapped in and its bag entry is then removed through its prefab
            // reference; updateBagItemNewIcon then rechecks the new-icon state of every weapon and
            // equipment entry against the changed loadout.
            MyGameGolbal.playerObj.weaponListObj.changeOneWeapon(collectObj, false, bagItemJs);
            showAlertTxt("装备成功!", 1);
            AudioController.Play("change_equip");
            updatePlayerInfo();
            delItemFromBag(collectObj.myPb);
            updateBagItemNewIcon();
        }
        else if (collectObj.baseData.type == 7)
        {//装备
            // Unlike weapons, equipment cannot be changed while the player view reports combat.
            if (MyGameGolbal.playerViewJs.isFighting)
            {
                showErrTxt("战斗中无法更换装备", 1);
                return false;
            }
            // The same level rule as for weapons: the player's level must reach the level in
            // hasEquipBase.
            if (MyGameGolbal.playerObj.curLevel < collectObj.hasEquipBase.level)
            {
                showErrTxt("等级不足!");
                return false;
            }
            // Follows the same order as the weapon branch: equip, confirm, sound, refresh stats,
            // remove the bag entry, then refresh the new icons.
            MyGameGolbal.playerObj.equipListObj.changeOneEquip(collectObj, false, bagItemJs);
            showAlertTxt("装备成功!", 1);
            AudioController.Play("change_equip");
            updatePlayerInfo();
            delItemFromBag(collectObj.myPb);
            updateBagItemNewIcon();
        }
        else if (collectObj.baseData.type == 8)
        { //使用礼盒
            // A gift box is consumed like a consumable but always starts the fixed default bag
            // cooldown and does not check isNoBagUse.
            collectObj.count--;    //返回1最理想 返回0是已经没有
            timeCanBagUseCdTip = Consts.const_delay_use_item_default_cd;
            //设置物品所选中的ui界面
            curBagUseItemJs = bagItemJs;
            //从背包删除使用的物品 并回传 更改物品界面  
            MyGameGolbal.playerObj.useItemForBag(collectObj);
            //获得并拾取礼盒里的物品并刷新  
            CollectObj collect = DropUtil.openBox(collectObj.baseData.subType);  //拿到礼盒里的物品  
            // The item from the box, chosen by the box's subType, is added to the inventory right
            // away.
            MyGameGolbal.playerObj.itemListObj.pickItem(collect, false, true, true, true);    //获得礼盒物品  
            // A pet from a box becomes the active pet only when the player has none; otherwise it
            // simply stays in the inventory after pickItem.
            if (collect.baseData.type == 10)
            {  //如果礼盒里的物品是宠物   
                if (MyGameGolbal.playerObj.curPet == null)
                {   //如果已经有宠物了 那么是经验书   
                    MyGameGolbal.playerObj.initPet(collect.data_key, collect.local_key);
                }
            }
        }

        else if (collectObj.baseData.type == 13)
        {//宝箱
            // This branch only calls openTwiceOk(10) and does not change the count here. Types
            // that match no branch still reach the final return true.
            openTwiceOk(10);
        }
        return true;
    }
    #endregion
	
	#region 宝石
    /// <summary>
    /// 打开我的宝石界面
    /// </summary>
    private void curBagItemStoneClick(GameObject btn)
    {
        //检查状态
        if (stoneListMain.activeSelf)
        {
            // When the list is already open, a click only shows the stone socketed in the last
            // clicked bag item again, with the unequip button (showType 1).
            CollectObj stoneCollectObj = MyGameGolbal.last_click_bag_item.hasStone;
            if (stoneCollectObj != null)
            {
                showStoneInfo(stoneCollectObj, 1);
            }
            return;
        }
        // Otherwise the list is built and opened in window mode 1.
        openStoneList(1);
    }


    /// <summary>
    /// 关闭宝石列表
    /// </summary>
    private void stoneListCloseClick(GameObject btn = null)
    {
        // Does nothing if the list is already closed, so it is safe to call from paths that may or
        // may not have opened it.
        if (stoneListMain.activeSelf)
        {
            stoneListMain.SetActive(false);
            // The bag grid that the stone-socketing window hid is shown again.
            if (uiBagGrid != null)
            {
                if (!uiBagGrid.activeSelf)
                {
                    uiBagGrid.SetActive(true);
                }
            } 
            //清空宝物列表
            for (int i = 0; i < uiStoneItemJsList.Count; ++i)
            {
                // Each stone entry is detached and destroyed at once, and the list is then
                // cleared, so the next openStoneList builds every entry from scratch.
                stoneGrid.RemoveChild(uiStoneItemJsList[i].transform);
                DestroyImmediate(uiStoneItemJsList[i].gameObject);
            }
            uiStoneItemJsList.Clear();
            //隐藏选中
            hideCurStoneChoose();

            // The remembered stone entry is cleared because its object was just destroyed.
            MyGameGolbal.last_click_stone_item_js = null;
        }
    }
    #endregion

    #region 宝石弹框公共UI和方法
    /// <summary>
    /// 打开宝石列表
    /// </summary>
    private void openStoneList(int windowType)
    {
        // Building only happens on the closed-to-open transition; a second call while open only
        // refreshes the socketed stone's details, in the else branch at the end.
        if (!stoneListMain.activeSelf)
        {
            stoneListMain.SetActive(true);

            // Remembers whether at least one stone entry was created, so the empty-list text can
            // be switched on or off.
            bool isHaveStone = false;
            //遍历背包中物品
            for (int i = 0; i < MyGameGolbal.playerObj.itemListObj.itemList.Count; i++)
            {
                //获取背包中的物品
                CollectObj collect = MyGameGolbal.playerObj.itemListObj.itemList[i];

                //如果背包中物品是 宝石类型  且不是镶嵌着
                if (collect.baseData.type == (int)CollectType.TYPE_STONE 
                    && !collect.myStoneHasByUse && collect.baseData.rarity < 7)
                {
                    //需要提升的
                    if(windowType == (int)StoneWindowStatus.STATUS_STONE_LEVEL_UP_M)
                    {
                        //判断选择的宝石中是否已经存在该宝石
                        bool isChoose = false;
                        // In level-up mode, stones already placed in a level-up slot are skipped;
                        // the check compares object references, not stone data.
                        for(int m = 0; m < stone_level_up_m_list.Count; ++m)
                        {
                            if(stone_level_up_m_list[m] == collect)
                            {
                                isChoose = true;
                                break;
                            }
                        }
                        // The continue skips creating an entry, so the same stone cannot be
                        // offered for two slots.
                        if(isChoose)
                        {
                            continue;
                        }
                    }

                    //就把宝石实例化列表
                    addStonePrefabToGrid(collect, windowType);
                    isHaveStone = true;
                }
            }

            // With at least one entry, the scroll view is reset to its start and the grid laid out
            // again; with none, only the empty text is shown.
            if (isHaveStone)
            {//重置滚动栏
                stoneScrollView.ResetPosition();
                stoneGrid.Reposition();
                //开启和关闭宝石提示
                uiStoneNullTxt.SetActive(false);
                stoneRarityBg.gameObject.SetActive(true);
            }
            else
            {
                uiStoneNullTxt.SetActive(true);
                stoneRarityBg.gameObject.SetActive(false);
            }   

            
            //开启界面动画
            if ((int)StoneWindowStatus.STATUS_STONE == windowType)
            {
                // In the socketing window the current stone of the bag item takes priority
                // (unequip view); otherwise the first list entry is previewed with install/replace
                // (showType 2) and selected.
                CollectObj stoneCollectObj = MyGameGolbal.last_click_bag_item.hasStone;
                if (stoneCollectObj != null)
                {
                    showStoneInfo(stoneCollectObj, 1);
                }
                else if (uiStoneItemJsList.Count > 0)
                {
                    showStoneInfo(uiStoneItemJsList[0].collectObj, 2);
                    //默认选中第1个
                    uiStoneItemJsList[0].showChooseBg();
                    MyGameGolbal.last_click_stone_item_js = uiStoneItemJsList[0];
                }

                // The bag grid is hidden while this window is open; stoneListCloseClick shows it
                // again.
                uiBagGrid.SetActive(false);

                // ResetToBeginning before PlayForward makes the slide-in start from its first
                // frame each time, even after an earlier partial play.
                stoneListMainTween.enabled = true;
                stoneListMainTween.ResetToBeginning();
                stoneListMainTween.PlayForward(); //播放正向动画
                stoneListBlack.SetActive(false);
                stoneListBlackForBag.SetActive(true);
            }
            else
            {
                // Other window modes preview and select the first entry; the panel is put at a
                // fixed local position instead of being animated.
                if (uiStoneItemJsList.Count > 0)
                {
                    showStoneInfo(uiStoneItemJsList[0].collectObj, (int)StoneWindowStatus.STATUS_STONE_OVER);
                    //默认选中第1个
                    uiStoneItemJsList[0].showChooseBg();
                    MyGameGolbal.last_click_stone_item_js = uiStoneItemJsList[0];
                }

                stoneListMainTween.transform.localPosition = new Vector3(0, -10, 0);
                
                // Each mode switches on its own backdrop and switches off the other one.
                stoneListBlack.SetActive(true);
                stoneListBlackForBag.SetActive(false);
            }

            //音效
            AudioController.Play("ui_open_bag");
        }
        else
        {
            // When already open, only the socketed stone of the last clicked bag item is shown
            // again and highlighted.
            CollectObj stoneCollectObj = MyGameGolbal.last_click_bag_item.hasStone;
            if(stoneCollectObj != null)
            {
                showStoneInfo(stoneCollectObj, 1);
                showCurStoneChoose();
            }
        }
    }

    /// <summary>
    /// 将所装备的宝石显示
    /// </summary>
    public void addStonePrefabToGrid(CollectObj item, int windowType = 1)
    {
        // The new entry is created under uiStoneGrid and added to uiStoneItemJsList, which is the
        // list that openStoneList selects from and stoneListCloseClick destroys.
        GameObject obj = NGUITools.AddChild(uiStoneGrid, stoneItemPb);
        // collectObj is assigned before updateInfo so that the entry draws the given stone.
        UI_StoneItem js = obj.GetComponent<UI_StoneItem>();
        js.collectObj = item;
        js.updateInfo();
        js.windowType = windowType;
        //添加到列表
        uiStoneItemJsList.Add(js);
    }


    /// <summary>
    /// 将所装备的宝石显示
    /// </summary>
    public void showStoneInfo(CollectObj item, int showType)
    {
        // Fills the shared detail panel for one stone and sets stone_btn_type, which decides what
        // stoneInfoBtnClick does.
        GDEStoneRootData stoneBaseObj = item.myStoneBase;

        //背景品质UI
        Sprite spritestoneRarityBg = Resources.Load("Res_Texture/ui/ui_item_rarity_mini_" + item.baseData.rarity, typeof(Sprite)) as Sprite;
        stoneRarityBg.nextSprite = spritestoneRarityBg;
        //图标UI
        Sprite spriteWeaponIcon = Resources.Load("Res_Texture/item/item_" + item.baseData.imgId + "_s", typeof(Sprite)) as Sprite;
        stoneIcon.nextSprite = spriteWeaponIcon;
        //设置名字
        stoneNameLabel.text = LangUtil.getTrue(item.baseData);
        //设置名字颜色
        stoneNameLabel.color = Util.getColor32ByRarity(item.baseData.rarity);
        //设置信息
        stoneInfoLabel.text = LangUtil.getTrue(stoneBaseObj, 4);


        //显示操作按钮
        if (showType == 1)
        {//卸下
            // stone_btn_type 1 makes the next button press remove the socketed stone.
            stoneBtnTxt.text = "卸下";
            stone_btn_type = 1;

            showCurStoneChoose();
        }
        else if (showType == 2)
        {//更换
            // For showType 2 the label and action depend on whether the last clicked bag item
            // already holds a stone: 2 replaces it, 3 installs into an empty socket.
            CollectObj bagItem = MyGameGolbal.last_click_bag_item;
            if (bagItem.hasStone != null)
            {
                stoneBtnTxt.text = "更换";
                stone_btn_type = 2;
            }
            else
            {
                stoneBtnTxt.text = "安装";
                stone_btn_type = 3;
            }

            hideCurStoneChoose();
        }
        else if (showType == 4)
        {
            // stone_btn_type 4 is the pick-for-upgrade action. Any showType other than 1, 2 or 4
            // keeps the previous stone_btn_type and label.
            stoneBtnTxt.text = "选择";
            stone_btn_type = 4;
        }


        //总的显示
        stoneRarityBg.gameObject.SetActive(true);
        // The panel and the action button are shown for every showType; closeStoneInfo hides them
        // again.
        stoneBtn.SetActive(true);
    }

    /// <summary>
    /// Performs the action stored by the last showStoneInfo call on the stone entry or bag item
    /// remembered in MyGameGolbal.
    /// </summary>
    public void stoneInfoBtnClick(GameObject btn)
    {
        //镶嵌到我的装备界面
        if(stone_btn_type == 4)
        {
            // Places the selected stone in the level-up slot chosen by stone_level_up_m_cur_idx,
            // refreshes that slot and the result, then closes the whole list and returns without
            // refreshing the bag item.
            stone_level_up_m_list[stone_level_up_m_cur_idx] = MyGameGolbal.last_click_stone_item_js.collectObj;
            fillOneStoneLevelUpM(stone_level_up_m_cur_idx);
            updateOverStone();
            //关闭宝石列表
            stoneListCloseClick();
            // The return keeps the socketing refresh at the end of this method from running in
            // level-up mode.
            return;
        }

        //将操作列表的宝石   添加或者切换宝石 
        if (stone_btn_type == 1)
        {//卸下

            //实例化 到 宝石背包
            addStonePrefabToGrid(MyGameGolbal.last_click_bag_item.hasStone);

            //将装备得到属性减去  //初始化装备使用中的   
            MyGameGolbal.last_click_bag_item.clearStone();

            //检查是否有无物品了
            uiStoneNullTxt.SetActive(false);

            //成功提示
            showAlertTxt("成功卸下", 1);
        }
        else if (stone_btn_type == 2 || stone_btn_type == 3)
        {//更换
            // On a replace, the old stone is marked as no longer in use and returned to the list
            // as a new entry before the new stone is socketed.
            if (stone_btn_type == 2)
            {
                CollectObj hasStoneCollect = MyGameGolbal.last_click_bag_item.hasStone;
                if (hasStoneCollect != null)
                {
                    hasStoneCollect.myStoneHasByUse = false;
                    
                    //实例化 到 宝石背包
                    addStonePrefabToGrid(hasStoneCollect);

                    //成功提示
                    showAlertTxt("更换成功", 1);

                }
            }
            else if (stone_btn_type == 3)
            {//安装
                //成功提示
                showAlertTxt("安装成功", 1);
            }
            //安装或者切换第2种宝石
            MyGameGolbal.last_click_bag_item.addStone(MyGameGolbal.last_click_stone_item_js.collectObj);

            //删除点击的 宝石背包的节点
            stoneGrid.RemoveChild(MyGameGolbal.last_click_stone_item_js.transform);
            // Destroy only takes effect at the end of the frame, so the entry is also detached and
            // deactivated to make it disappear at once, and removed from uiStoneItemJsList so the
            // list no longer refers to it.
            MyGameGolbal.last_click_stone_item_js.gameObject.SetActive(false);
            uiStoneItemJsList.Remove(MyGameGolbal.last_click_stone_item_js);
            Destroy(MyGameGolbal.last_click_stone_item_js.gameObject);
            //初始化点击的宝石信息
            MyGameGolbal.last_click_stone_item_js = null;

            // Player stats are refreshed only when getEquipType() reports true for the bag item
            // that received the stone.
            if (MyGameGolbal.last_click_bag_item.getEquipType())
            {
                updatePlayerInfo();
            }
        }

        //原来点击的装备进行刷新
        showItemInfo(MyGameGolbal.last_click_bag_item); 
        //关闭宝石列表
        stoneScrollView.ResetPosition();
        // closeStoneInfo hides only the detail panel and button; stoneListMain itself stays open
        // for further choices.
        stoneGrid.Reposition();
        closeStoneInfo();
    }

    /// <summary>
    /// 显示当前选中
    /// </summary>
    private void showCurStoneChoose()
    {
        // curStoneChooseBg is one shared highlight object, not one per entry.
        curStoneChooseBg.SetActive(true);
    }

    /// <summary>
    /// 隐藏当前选中
    /// </summary>
    private void hideCurStoneChoose()
    {
        // Shares curStoneChooseBg with showCurStoneChoose; showStoneInfo and closeStoneInfo also
        // call it.
        curStoneChooseBg.SetActive(false);
    }

    /// <summary>
    /// 关闭宝石信息等
    /// </summary>
    private void closeStoneInfo()
    {
        // Hides the parts that showStoneInfo switches on, so the panel stays empty until the next
        // selection.
        stoneRarityBg.gameObject.SetActive(false);
        stoneBtn.SetActive(false);        
        hideCurStoneChoose();
    }

    #endregion

    #region 控制按钮
    /// <summary>
    /// 手机重新装弹
    /// </summary>
    void btnReloadForMobile(GameObject btn)
    {
        // Like every mobile button handler below, it does nothing after game over or while the
        // guide is in the GUIDE state.
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            MyGameGolbal.playerViewJs.changeDanjia();
            // The press animation shrinks the button to 0.8 over 0.12 s, and the global timeline
            // scales it back to 1 over the next 0.12 s.
            btnReload.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnReload.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }


    /// <summary>
    /// Showing the search button also hides the boom button, so the two never show together through
    /// this call.
    /// </summary>
    public void showBtnSearch()
    {
        // Switched on without any device-type check, unlike the car, boom and music buttons.
        btnSearch.SetActive(true);
        btnBoom.SetActive(false);
    }

    /// <summary>
    /// Clearing is_click_search_key on hide keeps a press that was not yet handled from carrying
    /// over to the next time the button appears.
    /// </summary>
    public void hideBtnSearch()
    {
        // The flag is cleared before the button is hidden.
        MyGameGolbal.is_click_search_key = false;
        btnSearch.SetActive(false);
    }


    /// <summary>
    /// Shown on every device type.
    /// </summary>
    public void showBtnGrowWater()
    {
        // Only the button object is switched on; is_click_grow_water_key is set later by
        // btnGrowWaterForMobile.
        btnGrowWater.SetActive(true);
    }

    /// <summary>
    /// Clears its press flag for the same reason as hideBtnSearch.
    /// </summary>
    public void hideBtnGrowWater()
    {
        // Resetting the flag here keeps an old press from being read after the button goes away.
        MyGameGolbal.is_click_grow_water_key = false;
        btnGrowWater.SetActive(false);
    }


    /// <summary>
    /// Shown on every device type.
    /// </summary>
    public void showBtnGrowBug()
    {
        // Only the button object is switched on; is_click_grow_bug_key is set later by
        // btnGrowBugForMobile.
        btnGrowBug.SetActive(true);
    }

    /// <summary>
    /// Clears its press flag before hiding, like the other grow button.
    /// </summary>
    public void hideBtnGrowBug()
    {
        // Resetting the flag here keeps an old press from being read after the button goes away.
        MyGameGolbal.is_click_grow_bug_key = false;
        btnGrowBug.SetActive(false);
    }

    /// <summary>
    /// Only raises is_click_search_key; whatever reads the flag does the search.
    /// </summary>
    void btnSearchForMobile(GameObject btn)
    {
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            // Set before the press animation starts.
            MyGameGolbal.is_click_search_key = true;

            btnSearch.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnSearch.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }

    /// <summary>
    /// Only raises is_click_grow_water_key, which hideBtnGrowWater clears.
    /// </summary>
    void btnGrowWaterForMobile(GameObject btn)
    {
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            // Set before the press animation starts.
            MyGameGolbal.is_click_grow_water_key = true;

            btnGrowWater.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnGrowWater.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }

    /// <summary>
    /// Only raises is_click_grow_bug_key, which hideBtnGrowBug clears.
    /// </summary>
    void btnGrowBugForMobile(GameObject btn)
    {
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            // Set before the press animation starts.
            MyGameGolbal.is_click_grow_bug_key = true;

            btnGrowBug.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnGrowBug.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }


    /// <summary>
    /// The car button is only ever shown on the mobile device type; on other devices this call does
    /// nothing.
    /// </summary>
    public void showBtnDriveCar()
    {
        // Checked against Build_Set.cur_device_type.
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            btnDriveCar.SetActive(true);
        }
    }

    /// <summary>
    /// Hiding works on every device type.
    /// </summary>
    public void hideBtnDriveCar()
    {
        // No press flag is cleared here, unlike the search and grow buttons.
        btnDriveCar.SetActive(false);
    }

    /// <summary>
    /// 手机召唤马车
    /// </summary>
    void btnDriveCarForMobile(GameObject btn)
    {
        // Plays a click sound and then raises is_click_talk_key, not a car-specific flag.
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            AudioController.Play("ui_click");

            // The same flag is also set by btnTalkForMobile and btnMusicForMobile.
            MyGameGolbal.is_click_talk_key = true;

            btnDriveCar.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnDriveCar.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }


    /// <summary>
    /// On mobile, showing the boom button hides the car button; on other devices nothing changes.
    /// </summary>
    public void showBtnBoom()
    {
        // Checked against Build_Set.cur_device_type.
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            btnBoom.SetActive(true);
            btnDriveCar.SetActive(false);
        }
    }

    /// <summary>
    /// Hides on every device type and leaves is_click_boom_key as it is.
    /// </summary>
    public void hideBtnBoom()
    {
        // No press flag is cleared here.
        btnBoom.SetActive(false);
    }

    /// <summary>
    /// 手机引爆召唤马车
    /// </summary>
    void btnBoomForMobileClick(GameObject btn)
    {
        // Raises is_click_boom_key after the shared game-over and guide checks.
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            AudioController.Play("ui_click");

            // Set after the click sound and before the press animation.
            MyGameGolbal.is_click_boom_key = true;

            btnBoom.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnBoom.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }



    /// <summary>
    /// Mobile only, like the car and boom buttons.
    /// </summary>
    public void showBtnMusic()
    {
        // Checked against Build_Set.cur_device_type.
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            btnMusic.SetActive(true);
        }
    }

    /// <summary>
    /// Hiding works on every device type.
    /// </summary>
    public void hideBtnMusic()
    {
        // No press flag is cleared here.
        btnMusic.SetActive(false);
    }

    /// <summary>
    /// Shown on every device type.
    /// </summary>
    public void showBtnTalk()
    {
        // Only the button object is switched on; is_click_talk_key is set later by
        // btnTalkForMobile.
        btnTalk.SetActive(true);
    }

    /// <summary>
    /// No press flag is cleared here.
    /// </summary>
    public void hideBtnTalk()
    {
        // Only the button object is switched off.
        btnTalk.SetActive(false);
    }

    /// <summary>
    /// Plays a click sound and raises is_click_talk_key.
    /// </summary>
    void btnTalkForMobile(GameObject btn)
    {
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            AudioController.Play("ui_click");

            // Set after the click sound and before the press animation.
            MyGameGolbal.is_click_talk_key = true;

            btnTalk.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnTalk.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }

    /// <summary>
    /// Also raises is_click_talk_key, the same flag as the talk and car buttons.
    /// </summary>
    void btnMusicForMobile(GameObject btn)
    {
        if (!MyGameGolbal.isGameOver && MyGameGolbal.isGuide != (int)GuideProcess.GUIDE)
        {
            AudioController.Play("ui_click");

            // Set after the click sound and before the press animation.
            MyGameGolbal.is_click_talk_key = true;

            btnMusic.transform.DOScale(new Vector3(0.8f, 0.8f, 0), 0.12f);
            MyGameGolbal.globalTimeline.Plan(0.12f,
            () =>
            {
                btnMusic.transform.DOScale(new Vector3(1, 1, 0), 0.12f);
                return;
            });
        }
    }

    #endregion

    #region Views初始化
    /// <summary>
    /// 刷新某些背包物品 是一个都有界面的背包物品
    /// </summary>
    public void updateBagItemSome()
    {
        // Stackable types (mission, Q, food, water, money, bullet) only get their count redrawn,
        // while weapons and equipment only recheck their new icon; other types are left as they
        // are.
        for (int i = 0; i < uiBagItemList.Count; ++i)
        {
            UI_BagItem ibi = uiBagItemList[i];
            // The type comparisons use CollectType values; the entry's count refresh and icon
            // check are chosen by its base type only.
            if (ibi.collectObj.baseData.type == (int)CollectType.TYPE_MISSION
                || ibi.collectObj.baseData.type == (int)CollectType.TYPE_Q_ITEM
                || ibi.collectObj.baseData.type == (int)CollectType.TYPE_FOOD_ITEM
                || ibi.collectObj.baseData.type == (int)CollectType.TYPE_WATER_ITEM
                || ibi.collectObj.baseData.type == (int)CollectType.TYPE_MONEY
                || ibi.collectObj.baseData.type == (int)CollectType.TYPE_BULLET
                )
            {
                ibi.updateCountNum();    //刷新任务物品 药剂物品
            }
            else if (ibi.collectObj.baseData.type == (int)CollectType.TYPE_WEAPON
                || ibi.collectObj.baseData.type == (int)CollectType.TYPE_EQUIP)
            { //刷新武器 刷新配件
                ibi.checkShowNewIcon();
            }
        }
    }

    /// <summary>
    /// 从背包   武器 配件   刷新newIcon
    /// </summary>
    private void updateBagItemNewIcon()
    {
        // A narrower form of updateBagItemSome that touches only weapon and equipment entries,
        // used after a loadout change.
        for (int i = 0; i < uiBagItemList.Count; ++i)
        {
            UI_BagItem ibi = uiBagItemList[i];
            if (ibi.collectObj.baseData.type == (int)CollectType.TYPE_WEAPON
                || ibi.collectObj.baseData.type == (int)CollectType.TYPE_EQUIP)
            { //刷新武器 刷新配件
                ibi.checkShowNewIcon();
            }
        }
    }

	//初始化Buff Views
	public void initBuffView()
	{
		// Creates an icon for every current buff; addBuffPbToView skips the hidden ones.
		int len = MyGameGolbal.playerObj.buffListObj.buffList.Count;
		for(int i = 0; i < len; i++)
		{	
			BuffObj buffObj = MyGameGolbal.playerObj.buffListObj.buffList[i];
			
			addBuffPbToView(buffObj);
		}
	}

    /// <summary>
    /// 添加buff到界面
    /// </summary>
    public void addBuffPbToView(BuffObj buffObj)
    {
        // Buffs whose icon is not shown get no prefab, so their myPb and playerBuffJs stay unset.
        if (!buffObj.baseData.is_show_icon)
        {
            return;
        }
        // The buff and its UI entry are linked both ways, through buffObj.myPb and playerBuffJs,
        // before updateInfo draws it.
        GameObject obj = NGUITools.AddChild(uiPlayerBuffGrid, playerBuffIconPb);
        buffObj.myPb = obj;
        UI_PlayerBuff playerBuffJs = obj.GetComponent<UI_PlayerBuff>();
        playerBuffJs.buffObj = buffObj;
        buffObj.playerBuffJs = playerBuffJs;
        playerBuffJs.updateInfo();
        // The grid is laid out again after each addition.
        UI_DeBuff_Grid.Reposition();

    }

    //删除
    public void delBuffFromView(GameObject obj)
    {
        // DestroyImmediate removes the child at once, so the Reposition that follows already lays
        // out the grid without it; a deferred Destroy would still leave it there for this frame.
        DestroyImmediate(obj);
        UI_DeBuff_Grid.Reposition();
    }
    #endregion

	#region Tips
	/// <summary>
	/// 更新buff的tips time
	/// </summary>
	public void updateBuffShowTxt()
	{
		// All labels are cleared first, so labels beyond the buffs written below end up empty.
		for(int i = 0; i < buff_label_arr.Length; i++)
		{
			if(buff_label_arr[i].text != string.Empty)
			{
				buff_label_arr[i].text = string.Empty;
			}
		}
		
		// cur_idx fills labels one after another in buff-list order, skipping buffs that are not
		// shown, so there are no gaps between labels.
		int cur_idx = 0;
		int len = MyGameGolbal.playerObj.buffListObj.buffList.Count;
		for(int i = 0; i < len; i++)
		{			
			BuffObj buffObj = MyGameGolbal.playerObj.buffListObj.buffList[i];

            //只有部分符合的buff类型才显示
            if (buffObj.baseData.sub_type == 9109 || buffObj.baseData.sub_type == 9110
                || buffObj.baseData.sub_type == 9111 || buffObj.baseData.sub_type == 9112
                || buffObj.baseData.sub_type == 9114 || buffObj.baseData.sub_type == 9115
                || buffObj.baseData.sub_type == 9116 || buffObj.baseData.sub_type == 9117)
            {

				
				// Remaining time is the duration minus the time elapsed since creation; for times
				// = 10, createTime = 100 and Time.time = 108.5 it is 1.5, which shows " 2秒".
				float remainTime = buffObj.times - (Time.time-buffObj.createTime);
				string tenCountStr = string.Empty;
                // A countdown suffix is added only in the last three seconds, rounded up to whole
                // seconds; above 3 or at 0 and below there is no suffix.
                if (remainTime <= 3 && remainTime > 2)
                {
                    tenCountStr = " 3秒";
                }
                else if (remainTime <= 2 && remainTime > 1)
                {
                    tenCountStr = " 2秒";
                }
                else if (remainTime <= 1 && remainTime > 0)
                {
                    tenCountStr = " 1秒";
                }


				// Three of the names come from PlayerBuffSubType values and the rest from the raw
				// sub_type numbers; a sub_type that matches no branch leaves the name empty.
				string buffNameStr = string.Empty;
				if(buffObj.baseData.sub_type == (int)PlayerBuffSubType.SUB_TYPE_ADD_ATTACK_SPEED)
				{//攻速提升
					buffNameStr = "攻速提升";
				}
				else if(buffObj.baseData.sub_type == (int)PlayerBuffSubType.SUB_TYPE_ADD_ATTACK_HURT)
				{//伤害提升
					buffNameStr = "伤害提升";
				}
				else if(buffObj.baseData.sub_type == (int)PlayerBuffSubType.SUB_TYPE_ADD_DEF)
				{//防御提升 怪物
					buffNameStr = "防御提升";
				}
				else if(buffObj.baseData.sub_type == (int)PlayerBuffSubType.SUB_TYPE_ADD_HIT)
				{//命中提升
					buffNameStr = "命中提升";
				}
				else if(buffObj.baseData.sub_type == (int)PlayerBuffSubType.SUB_TYPE_ADD_MOVE_SPEED)
				{//移速提升 怪物
					buffNameStr = "移速提升";
				}
                else if (buffObj.baseData.sub_type == 9115)
                {//无敌
                    buffNameStr = "无敌";
                }
                else if (buffObj.baseData.sub_type == 9116)
                {//闪避提升
                    buffNameStr = "闪避提升";
                }
                else if (buffObj.baseData.sub_type == 9117)
                {//伤害提升
                    buffNameStr = "伤害提升";
                }


                string floorStr = string.Empty;
                // Sub_type 9115 never shows a stack suffix; others show " max" at exactly 5
                // stacks, " xN" for 2 to 4, and " ↑" for a single stack.
                if (buffObj.baseData.sub_type != 9115)
                {
                    if (buffObj.curFloor == 5)
                    {
			            floorStr = " max";
                    }
                    else if(buffObj.curFloor > 1)
                    {
                        floorStr = " x" + buffObj.curFloor;
                    }
                    else
                    {
                        floorStr = " ↑";
                    }

                    // These two data_key values always show " max", whatever their stack count.
                    if (buffObj.data_key == "91161")
                    {//攻速无底线
                        floorStr = " max";
                    }
                    else if (buffObj.data_key == "91121")
                    {//d闪避无底线
                        floorStr = " max";
                    }
                }

		        // For example, a buff with 3 stacks and 2.4 s left gives the name plus " x3 3秒".
		        buff_label_arr[cur_idx].text = buffNameStr+floorStr+tenCountStr;
				cur_idx++;
			}
		}
	}


    /// <summary>
    /// 显示统一背景txt
    /// </summary>
    public void showMapNameTxt(int type = 1)
    {
        // Shows the map or floor title with a typewriter effect and hides it after overTime
        // seconds.
        StringBuilder log = new StringBuilder();
        int curMapId = MyGameGolbal.playerObj.getCurMapId();
        // Map 997 returns before the label is switched on or anything is scheduled.
        if (curMapId == 997)
        {//阶梯副本
            return;
        }

        float overTime = 5;
        mapNameTxt.gameObject.SetActive(true);
        string str = string.Empty;

        // Type 1 builds a chapter key from difficulty and map id; difficulty 2 on map 5 gives
        // "chapter_2_5".
        if (type == 1)
        {
            //剧情检查
            log.Append("chapter_");
            log.Append(MyGameGolbal.playerObj.getCurDifficult());
            log.Append("_");
            log.Append(MyGameGolbal.playerObj.getCurMapId());
            string storyStr = log.ToString();
            // Maps 999 and 998 use a fixed chapter key instead of a difficulty-based one and stay
            // on screen for 3 s instead of 5.
            if (curMapId == 999)
            {//主神空间
                storyStr = "chapter_999";
                overTime = 3;
            }
            else if(curMapId == 998)
            {//新手村
                storyStr = "chapter_998";
                overTime = 3;
            }
            GDEChapterRootData chapter = new GDEChapterRootData(storyStr);
            // Setting Length to 0 empties the builder so it can build the display text.
            log.Length = 0;
            log.Append(chapter.first_name);
            log.Append(":");
            log.Append(LangUtil.getTrue(chapter));
            // The usual title is "first_name:localized chapter text"; maps 999 and 998 replace it
            // with the localized text alone.
            str = log.ToString();
            if (curMapId == 999)
            {
                str = LangUtil.getTrue(chapter);
            }
            else if(curMapId == 998)
            {
                str = LangUtil.getTrue(chapter);
            }
        }
        else if (type == 2)
        {
            // Type 2 shows the abyss floor number; any other type leaves the text empty, so no
            // letters are scheduled and the label only hides after 5 s.
            str = "无尽深渊第" + MyGameGolbal.playerObj.getCurDeepHole1000ProcessId() + "层";
        }

        // Each slot holds a growing prefix of the title; "ABC" gives "A", "AB", "ABC".
        string[] strAarr = new string[str.Length];
        string s = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            s += str[i];
            strAarr[i] = s;
        }

        for (int i = 0; i < strAarr.Length; i++)
        {
            // Prefix i appears after (i + 1) × 0.08 s, so a 10-character title is fully shown at
            // 0.8 s.
            float t = (i + 1) * 0.08f;
            // The prefix is copied into a local variable inside the loop, so each scheduled lambda
            // shows its own prefix.
            string showTxt = strAarr[i];

            timeline.Plan(t,
            ()=>
            {
                mapNameTxt.text = showTxt;
                return;
            });
        }

        // Clearing and hiding is scheduled from the same starting moment as the letters, overTime
        // seconds after the call.
        timeline.Plan(overTime,
        ()=>
        {
            mapNameTxt.text = string.Empty;
            mapNameTxt.gameObject.SetActive(false);
            return;
        });
    }

    /// <summary>
    /// 设置错误Ui
    /// </summary>
    public void showErrTxt(string errTxt, float times = 2)
    {
        // Any pending hide from an earlier error is cancelled, so a new message always stays for
        // its full times value.
        this.errTxt.SetActive(true);
        if(errOc != null)
        {
            timeline.Cancel(errOc);
        }
        // The message passes through LangUtil.getStr before it is shown, and the new hide handle
        // is kept in errOc for the next call.
        this.errTxt.GetComponent<UILabel>().text = LangUtil.getStr(errTxt);
        errOc = timeline.Plan(times, () => { this.errTxt.SetActive(false);});
    }
    
    /// <summary>
    /// 设置提示Ui
    /// </summary>
    public void showAlertTxt(string alertTxt, float times = 2)
    {
        // Uses the same cancel-and-reschedule pattern as showErrTxt, with its own handle alertOc,
        // so alerts and errors time out independently.
        this.alertTxt.SetActive(true);
        if(alertOc != null)
        {
            timeline.Cancel(alertOc);
        }
        this.alertTxt.GetComponent<UILabel>().text =  LangUtil.getStr(alertTxt);
        // The new hide handle is kept in alertOc so the next alert can cancel it.
        alertOc = timeline.Plan(times, () => {this.alertTxt.SetActive(false); });
    }

    /// <summary>
    /// 设置剧情Ui
    /// </summary>
    public void showStroyTxt(string storyTxt, float times)
    {
        // At blood_level 3 story text is never shown; callers such as useOneBagItem switch to
        // showAlertTxt at that level.
        if (Build_Set.blood_level == 3)
        {
            return;
        }

        this.storyTxt.SetActive(true);
        // A pending hide from an earlier story message is cancelled before the new text is set.
        if (storyOc != null)
        {
            timeline.Cancel(storyOc);
        }
        this.storyTxt.GetComponent<UILabel>().text = LangUtil.getStr(storyTxt);
        // The new hide handle is kept in storyOc so the next story message can cancel it.
        storyOc = timeline.Plan(times, () => { this.storyTxt.SetActive(false); });
        
    }

    #endregion
}
