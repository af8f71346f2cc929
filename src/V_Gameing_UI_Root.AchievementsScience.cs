/*
 * Drives the achievement and science (research) panels of the game UI root: filling the
 * achievement detail view, claiming rewards and filtering the list by tab, plus building the
 * science grid, starting research and finishing it. Starting research first fetches server time
 * from PlayFab, then removes the cost materials and saves the researched key with a local end time
 * and a server end time. On later calls, checkWorkScience compares the local clock with the local
 * end time; once it is past, it asks the server for the time and only levels the science up when
 * that time has also reached the saved server end time. Shared fields such as is_science_working,
 * curWorkScienceJs, curWorkScienceKey and the two request-in-flight flags tie these steps
 * together. The last clicked achievement or science item, held in MyGameGolbal, is the target of
 * the reward, material and upgrade buttons.
 */
using UnityEngine;
using System;
using System.Text;


using CodeStage;

using DG.Tweening;
using BehaviorDesigner.Runtime;

using PlayFab;
using PlayFab.ClientModels;

using GameDataEditor;


public partial class V_Gameing_UI_Root : MonoBehaviour
{
    #region 成就相关
    /// <summary>
    /// Fills the achievement detail panel from the clicked list item. Every indicator is reset or
    /// set on each call, because the same widgets are reused for every achievement.
    /// </summary>
    public void showAchieveInfo(UI_AchieveItem achieveItemJs)
    {
        GDEAchieveRootData baseData = achieveItemJs.achieveObj.baseData;
        // Display rarity is half the level, rounded up and capped at 7. For example, level 5 gives
        // 6/2 = 3, level 14 gives 7, and level 20 gives 10, which is capped to 7.
        int rarity1 = (baseData.level + 1) / 2;
        if (rarity1 > 7) rarity1 = 7;
        StringBuilder spachestr = new StringBuilder();
        //品质底图
        spachestr.Append("Res_Texture/ui/ui_mobile_bag_rarity_");
        spachestr.Append(rarity1);
        Sprite rarity_img = Resources.Load(spachestr.ToString(), typeof(Sprite)) as Sprite;
        achieve_info_icon_rarity_bg.nextSprite = rarity_img;
        //成就图
        spachestr.Length = 0;
        spachestr.Append("Res_Texture/achieve/");
        spachestr.Append(baseData.imgId);
        Sprite achieve_img = Resources.Load(spachestr.ToString(), typeof(Sprite)) as Sprite;
        achieve_info_icon.nextSprite = achieve_img;
        //等级或章节名称
        achieve_info_levelTxt.gameObject.SetActive(false);
        for (int ii = 0; ii < achieve_info_chapterNum.Length; ii++)
        {
            achieve_info_chapterNum[ii].SetActive(false);
        }
        int type = baseData.type;
        if (type == 104 || type == 207)
        {//常规等级
            achieve_info_levelTxt.gameObject.SetActive(true);
            achieve_info_levelTxt.text = baseData.value1 + "";
        }
        else if (type == 105)
        {//阅读章节
            // value1 is used as a 1-based chapter number, so value1 = 1 turns on the first marker.
            achieve_info_chapterNum[baseData.value1 - 1].SetActive(true);
        }
        // The progress info button is shown only for types 304 and 506.
        if (type == 304 || type == 506)
        {
            achieve_progress_info_btn.SetActive(true);
        }
        else
        {
            achieve_progress_info_btn.SetActive(false);
        }
        //名称
        achieve_info_name.text = LangUtil.getTrue(baseData, 1);
        // The name colour uses the same capped rarity as the background image.
        achieve_info_name.color = Util.getColor32ByRarity(rarity1);
        //描述
        achieve_info_desc.text = LangUtil.getTrue(baseData, 2);
        //进度
        if (achieveItemJs.achieveObj.isOver)
        {
            // A finished achievement always shows a full bar and "max/max", whatever curProgress
            // holds.
            achieve_info_pro.value = 1f;
            spachestr.Length = 0;
            spachestr.Append(achieveItemJs.curProgressMax);
            spachestr.Append("/");
            spachestr.Append(achieveItemJs.curProgressMax);
            achieve_progress_txt.text = spachestr.ToString();
        }
        else
        {
            // Float division, so 3 of 10 gives a bar value of 0.3 and the text "3/10".
            achieve_info_pro.value = (float)achieveItemJs.curProgress / (float)achieveItemJs.curProgressMax;
            spachestr.Length = 0;
            spachestr.Append(achieveItemJs.curProgress);
            spachestr.Append("/");
            spachestr.Append(achieveItemJs.curProgressMax);
            achieve_progress_txt.text = spachestr.ToString();
        }
        //奖励
        updateAchieveOneReward(0, baseData.reward_1, baseData.reward_count_1);
        updateAchieveOneReward(1, baseData.reward_2, baseData.reward_count_2);
        updateAchieveOneReward(2, baseData.reward_3, baseData.reward_count_3);
        //领取
        int rewardType = achieveItemJs.curInfo.getRewardType(baseData);
        // Type 3 shows the already-claimed mark. Type 2 shows an enabled button with yellow text
        // and the new icon. Type 1 shows the button with grey text and no new icon. Only type 2
        // passes the check in getAchieveRewardBtnClick.
        if (rewardType == 3)
        {
            achieve_info_get_reward_btn.SetActive(false);
            achieve_info_has_get.SetActive(true);
            achieve_main_info_new_icon.SetActive(false);
        }
        else if (rewardType == 2)
        {
            achieve_info_get_reward_btn_txt.color = new Color32(253, 255, 122, 255);
            achieve_info_get_reward_btn.SetActive(true);
            achieve_info_get_reward_btn.GetComponent<UIButton>().isEnabled = true;
            achieve_info_has_get.SetActive(false);
            achieve_main_info_new_icon.SetActive(true);
        }
        else if (rewardType == 1)
        {
            achieve_info_get_reward_btn_txt.color = new Color32(173, 173, 173, 255);
            achieve_info_get_reward_btn.SetActive(true);
            achieve_info_get_reward_btn.GetComponent<UIButton>().isEnabled = true;
            achieve_info_has_get.SetActive(false);
            achieve_main_info_new_icon.SetActive(false);
        }
    }

    public void checkAchieveTipIconShow()
    {
        // Both the tab tip and the detail-panel new icon follow achieve_cur_can_get_count, which
        // getAchieveRewardBtnClick decrements after each claim.
        if (achieve_cur_can_get_count > 0)
        {
            achieve_main_tab_tip_icon.SetActive(true);
            achieve_main_info_new_icon.SetActive(true);
        }
        else
        {
            achieve_main_tab_tip_icon.SetActive(false);
            achieve_main_info_new_icon.SetActive(false);
        }
    }

    public void showAchieveBtnTipIconShow(bool isShow)
    {
        if (isShow)
        {
            achieve_main_btn_tip_icon.SetActive(true);
            // Showing the tip icon also calls openBtnBarPoint.
            openBtnBarPoint();
        }
        else
        {
            achieve_main_btn_tip_icon.SetActive(false);
        }
    }

    void updateAchieveOneReward(int idx, string key, int count)
    {
        // A count of 0 marks an empty reward slot. The quality background is reset to tier 1, and
        // the icon and count text of the last shown achievement are cleared.
        if (count == 0)
        {
            Sprite rarity_img = Resources.Load(
                "Res_Texture/ui/ui_mobile_bag_rarity_1",
                typeof(Sprite)) as Sprite;
            achieveRewardRarityArr[idx].nextSprite = rarity_img;
            achieveRewardIconArr[idx].nextSprite = null;
            achieveRewardCountArr[idx].text = string.Empty;
        }
        else
        {
            StringBuilder spachestr = new StringBuilder();
            // The quality background comes from the item's own rarity, not from the achievement's
            // level.
            GDEItemRootData itemRoot = ClacUtil.ClacTrueItemBaseData(key);
            //品质底图
            spachestr.Append("Res_Texture/ui/ui_mobile_bag_rarity_");
            spachestr.Append(itemRoot.rarity);
            Sprite rarity_img = Resources.Load(spachestr.ToString(), typeof(Sprite)) as Sprite;
            achieveRewardRarityArr[idx].nextSprite = rarity_img;
            //物品图
            spachestr.Length = 0;
            spachestr.Append("Res_Texture/item/item_");
            spachestr.Append(itemRoot.imgId);
            Sprite item_img = Resources.Load(spachestr.ToString(), typeof(Sprite)) as Sprite;
            achieveRewardIconArr[idx].nextSprite = item_img;
            //数量
            spachestr.Length = 0;
            spachestr.Append("x");
            spachestr.Append(count.ToString());
            achieveRewardCountArr[idx].text = spachestr.ToString();
        }
    }
    /// <summary>
    /// The three reward-icon handlers read the achievement from
    /// MyGameGolbal.last_click_achieve_item_js, so they rely on that item being the one shown in
    /// the panel. Each opens the item info with a count of 0.
    /// </summary>
    void achieveRewardClick1(GameObject btn)
    {
        GDEAchieveRootData baseData = MyGameGolbal.last_click_achieve_item_js.achieveObj.baseData;
        showBaseItemInfo(new CollectObj(baseData.reward_1, 0, null), 0, false);
    }
    void achieveRewardClick2(GameObject btn)
    {
        GDEAchieveRootData baseData = MyGameGolbal.last_click_achieve_item_js.achieveObj.baseData;
        showBaseItemInfo(new CollectObj(baseData.reward_2, 0, null), 0, false);
    }
    void achieveRewardClick3(GameObject btn)
    {
        GDEAchieveRootData baseData = MyGameGolbal.last_click_achieve_item_js.achieveObj.baseData;
        showBaseItemInfo(new CollectObj(baseData.reward_3, 0, null), 0, false);
    }

    /// <summary>
    /// The type is computed again at click time instead of trusting the button state, because type
    /// 1 also leaves the button enabled.
    /// </summary>
    void getAchieveRewardBtnClick(GameObject btn)
    {
        GDEAchieveRootData baseData = MyGameGolbal.last_click_achieve_item_js.achieveObj.baseData;
        int rewardType = MyGameGolbal.last_click_achieve_item_js.curInfo.getRewardType(baseData);
        if (rewardType == 2)
        {
            // Claiming is blocked below player level 8 even when the reward is ready.
            if (MyGameGolbal.playerObj.curLevel < 8)
            {
                showAlertTxt("达到8级时可领取成就奖励", 3);
                return;
            }
            MyGameGolbal.playerObj.achieveListObj.getAchieveReward(baseData);
            showAlertTxt("领取成功", 1);
            // After a successful claim the panel is switched to the claimed look directly, the
            // list item's new tip is closed, and the pending count and tip icons are updated.
            achieve_info_get_reward_btn.SetActive(false);
            achieve_info_has_get.SetActive(true);
            MyGameGolbal.last_click_achieve_item_js.closeNewTip();
            achieve_cur_can_get_count--;
            checkAchieveTipIconShow();
        }
        else
        {
            showErrTxt("未满足条件，不可领取", 2);
        }
    }

    void achieveTabClick1(GameObject tab)
    {
        AudioController.Play("ui_click");
        achieveTabClick(1);
    }
    void achieveTabClick2(GameObject tab)
    {
        AudioController.Play("ui_click");
        achieveTabClick(2);
    }

    /// <summary>
    /// Tab 1 shows only achievements that are not finished, and tab 2 shows only finished ones. Any
    /// other index leaves the items untouched and marks neither tab as chosen.
    /// </summary>
    void achieveTabClick(int idx)
    {
        for (int ii = 0; ii < uiAchieveItemList.Count; ii++)
        {
            UI_AchieveItem item = uiAchieveItemList[ii];
            GameObject obj = item.gameObject;
            bool isOver = item.achieveObj.isOver;
            if (idx == 1)
            {
                if (isOver == false)
                {
                    obj.SetActive(true);
                }
                else
                    obj.SetActive(false);
            }
            else if (idx == 2)
            {
                if (isOver == true)
                {
                    obj.SetActive(true);
                }
                else
                    NGUITools.SetActive(obj, false);
            }
        }
        // Exactly two tabs exist. The chosen one shows its highlighted object and hides its normal
        // one, and the other tab does the reverse.
        for (int ii = 0; ii < 2; ii++)
        {
            if (ii + 1 == idx)
            {
                ACHIEVE_TAB_CHOOSE_ARR[ii].SetActive(true);
                ACHIEVE_TAB_ARR[ii].SetActive(false);
            }
            else
            {
                ACHIEVE_TAB_CHOOSE_ARR[ii].SetActive(false);
                ACHIEVE_TAB_ARR[ii].SetActive(true);
            }
        }
        // The scroll view and grid are reflowed because changing visibility alters which children
        // take part in the layout.
        achieveScrollView.ResetPosition();
        achieveGrid.Reposition();
    }

    #endregion

    #region 科技相关
    #region 科技通用
    /// <summary>
    /// Registers the science buttons, restores any research in progress from the save, and creates
    /// one grid item per science.
    /// </summary>
    public void initScience()
    {
        scienceGrid.repositionNow = true;
        // hideInactive makes the NGUI grid skip inactive children when positioning.
        scienceGrid.hideInactive = true;
        UIEventListener.Get(science_close_btn).onClick = scienceCloseBtnClick;
        UIEventListener.Get(science_spped_up_btn).onClick = science_spped_up_btn_click;
        UIEventListener.Get(science_up_btn).onClick = scienceUpClick;

        //获得已开始研发
        string workKeyStr = SaveUtil.getWorkScience();
        // An empty saved string means no research was running.
        if (workKeyStr != string.Empty)
        {//科技正在研发
            // The saved string holds the key, the local end time and the server end time, split by
            // '|' in that order. This is the same order in which startScienceWork passes them to
            // saveWorkScience.
            string[] arr = workKeyStr.Split('|');
            // curWorkScienceKey must be set before the items are created, because
            // addSciencePrefabToGrid compares each item's key with it.
            curWorkScienceKey = arr[0];
            curWorkScienceOverTime = ClacUtil.strToTime(arr[1]);
            curWorkScienceOverTimeServer = ClacUtil.strToTime(arr[2]);
            is_science_working = true;
        }
        else
        {
            is_science_working = false;
        }

        // Items are added row by row, taking one science from each of the four columns col0 to
        // col3 per row.
        for (int ii = 0; ii < Consts.const_science_row_count; ii++)
        {
            ScienceObj scienceObj = MyGameGolbal.playerObj.scienceListObj.col_arr["col0"][ii];
            addSciencePrefabToGrid(scienceObj, false);

            scienceObj = MyGameGolbal.playerObj.scienceListObj.col_arr["col1"][ii];
            addSciencePrefabToGrid(scienceObj, false);

            scienceObj = MyGameGolbal.playerObj.scienceListObj.col_arr["col2"][ii];
            addSciencePrefabToGrid(scienceObj, false);

            scienceObj = MyGameGolbal.playerObj.scienceListObj.col_arr["col3"][ii];
            addSciencePrefabToGrid(scienceObj, false);
        }
        scienceScrollView.ResetPosition();
        scienceGrid.Reposition();
    }

    /// <summary>
    /// Creates the item under uiScienceGrid and links the ScienceObj back to its item script. Later
    /// code reaches items through scienceObj.scienceItemJs.
    /// </summary>
    public void addSciencePrefabToGrid(ScienceObj scienceObj, bool isHide = false)
    {
        GameObject item = NGUITools.AddChild(uiScienceGrid, scienceItemPb);
        UI_ScienceItem item_js = item.GetComponent<UI_ScienceItem>();
        item_js.init(scienceObj);
        item_js.updateInfo();
        scienceObj.scienceItemJs = item_js;
        // Matching the saved key restores the working look and sets curWorkScienceJs. Without it,
        // checkWorkScience would never finish research that was restored from the save.
        if (curWorkScienceKey == scienceObj.baseData.Key)
        {
            curWorkScienceJs = item_js;
            item_js.showWorking();
        }
        if (isHide == true)
        {
            item.SetActive(false);
        }
    }

    //科技升级材料
    void scienceLevelUpMateriaClick1(GameObject btn) { scienceLevelUpMateriaClick(1); }
    void scienceLevelUpMateriaClick2(GameObject btn) { scienceLevelUpMateriaClick(2); }
    void scienceLevelUpMateriaClick3(GameObject btn) { scienceLevelUpMateriaClick(3); }
    void scienceLevelUpMateriaClick4(GameObject btn) { scienceLevelUpMateriaClick(4); }
    void scienceLevelUpMateriaClick5(GameObject btn) { scienceLevelUpMateriaClick(5); }
    void scienceLevelUpMateriaClick6(GameObject btn) { scienceLevelUpMateriaClick(6); }
    /// <summary>
    /// idx is 1-based, so button 1 reads scienceUpMaterialBaseArr[0]. A null entry marks an empty
    /// material slot, and clicking it does nothing.
    /// </summary>
    void scienceLevelUpMateriaClick(int idx)
    {
        GDEItemRootData baseData = scienceUpMaterialBaseArr[idx - 1];
        if (baseData != null)
        {
            showBaseItemInfo(new CollectObj(baseData.Key, 0, null), 0, false);
        }
    }

    public void scienceCloseBtnClick(GameObject btn)
    {
        // The second argument is true only when a real button was clicked. openScience passes null
        // when it toggles the panel closed.
        closeWindow(true, btn != null, false);
        scienceMain.SetActive(false);
        if (MyGameGolbal.last_click_science_item_js != null)
        {
            MyGameGolbal.last_click_science_item_js.hideChooseBg();
            MyGameGolbal.last_click_science_item_js = null;
        }
    }

    /// <summary>
    /// Acts as a toggle: it opens the panel if it is closed and closes it if it is open. Both only
    /// happen once Time.time has passed timeCanOpenWindow, and opening is refused while any other
    /// window is open.
    /// </summary>
    public void openScience()
    {
        if (Time.time > timeCanOpenWindow)
        {
            if (!scienceMain.activeSelf)
            {
                if (isOpenAnyWindow)
                    return;
                AudioController.Play("ui_open_science");
                openWindow(true, true);
                scienceMain.SetActive(true);
                scienceScrollView.ResetPosition();
                scienceGrid.Reposition();
                // On opening, the first science of column col0 is selected and shown.
                UI_ScienceItem showSJs = MyGameGolbal.playerObj.scienceListObj.col_arr["col0"][0].scienceItemJs;
                showScienceInfo(showSJs);
                showSJs.showChooseBg();
                MyGameGolbal.last_click_science_item_js = showSJs;
                updateScienceRightTimeTxt();
            }
            else
            {
                scienceCloseBtnClick(null);
            }
        }
    }

    /// <summary>
    /// timeSkip is at least 0 once the end time has been reached, and negative while time remains.
    /// Its absolute value is therefore the remaining seconds.
    /// </summary>
    void updateScienceRightTimeTxt()
    {
        if (is_science_working)
        {
            if (scienceMain.activeSelf)
            {
                science_free_txt.gameObject.SetActive(false);
                science_ing_obj.gameObject.SetActive(true);
                double timeSkip = ClacUtil.twoTimeSkipSecond(DateTime.Now, curWorkScienceOverTime);
                if (timeSkip >= 0)
                {
                    science_time_ing_txt.text = "00:00:00";
                    science_time_ing_pro.value = 0;
                }
                else
                {
                    science_time_ing_txt.text = ClacUtil.getTimeStrBySecond(Math.Abs(timeSkip));
                    // The total time is reduced by the same ceiling-rounded rate as in
                    // startScienceWork, so the bar matches the duration used when research
                    // started.
                    int totalTime = Convert.ToInt32(curWorkScienceJs.scienceObj.nextScienceCostRoot.cd_time);
                    if (MyGameGolbal.playerObj.curDownScienceWorkTimeRate > 0)
                        totalTime -= Mathf.CeilToInt(totalTime * MyGameGolbal.playerObj.curDownScienceWorkTimeRate);
                    // The bar shows the fraction already elapsed. For example, with a total of 100
                    // s and 30 s left, timeSkip is -30 and the value is (100 - 30) / 100 = 0.7.
                    science_time_ing_pro.value = (totalTime + (float)timeSkip) / totalTime;
                }
                // When the timer item window is open, its countdown text mirrors the panel text.
                if (uiTimerItemMain.activeSelf)
                {
                    timerShowCdTxt.text = science_time_ing_txt.text;
                }
            }
        }
        else
        {
            science_free_txt.gameObject.SetActive(true);
            science_ing_obj.gameObject.SetActive(false);
        }
    }

    void science_spped_up_btn_click(GameObject btn) { openTimerItem(1); }
    void basecity_spped_up_btn_click(GameObject btn) { openTimerItem(2); }
    #endregion
    #region 科技研发倒计时完成
    /// <summary>
    /// 检查科技研发是否完成
    /// </summary>
    void checkWorkScience()
    {
        // The server is only asked once the local clock passes the local end time. The text is
        // refreshed on every call while research runs.
        if (is_science_working && curWorkScienceJs != null)
        {
            if (DateTime.Compare(DateTime.Now, curWorkScienceOverTime) >= 0)
            {
                checkScienceWorkOverServerTime();
            }
            updateScienceRightTimeTxt();
        }
    }

    void checkScienceWorkOverServerTime()
    {
        // The flag stops another server request from starting while one is pending. Both callbacks
        // clear it.
        if (!isScienceOverTimeChecking)
        {
            isScienceOverTimeChecking = true;
            MyPlayFabUtil.getServerTime(scienceTimeOverSucc, scienceTimeOverError);
        }
    }

    void scienceTimeOverSucc(GetTimeResult request)
    {
        isScienceOverTimeChecking = false;
        // The level-up is done only when the server time has reached the saved server end time.
        // Otherwise the flag is cleared, and a later check asks again while the local time is
        // still past the end.
        if (DateTime.Compare(request.Time, curWorkScienceOverTimeServer) >= 0)
        {
            showErrTxt(string.Empty, 1);
            timerItemCloseBtnClick(null);
            scienceWorkOver();
        }
        else
        {
            if (scienceMain.activeSelf)
                showErrTxt("升级失败,时间验证错误,重试中", 4);
        }
    }

    void scienceTimeOverError(PlayFabError error)
    {
        isScienceOverTimeChecking = false;
        if (scienceMain.activeSelf)
            showErrTxt("无法升级,请确保网络通畅", 4);
    }
    #endregion
    #region 科技研发倒计时完成
    /// <summary>
    /// Clears the working state and saved research first, then levels the science up if it is below
    /// max_level. A science already at max only has its working state cleared.
    /// </summary>
    void scienceWorkOver()
    {
        curWorkScienceJs.hideWorking();
        SaveUtil.clearWorkScience();
        is_science_working = false;
        ScienceObj scienceObj = curWorkScienceJs.scienceObj;
        AudioController.Play("repair_success");
        if (scienceObj.curLevel < scienceObj.baseData.max_level)
        {
            scienceObj.curLevel++;
            // The next cost entry is keyed by the level after the new one. For example, if
            // curLevel becomes 3, the key is "science_cost_4".
            scienceObj.nextScienceCostRoot =
                new GDEScienceCostRootData(
                    "science_cost_"
                    + (scienceObj.curLevel + 1));
            //科技升级完成
            showNormalLevelUp(1,
                                scienceObj.baseData.name,
                                scienceObj.curLevel + ""
                                );

            // The science list is saved before updateAllCur recalculates the player's values from
            // it.
            SaveUtil.SavePlayerScienceList(
                MyGameGolbal.playerObj.scienceListObj.col_arr);
            MyGameGolbal.playerObj.updateAllCur();
            //更新其他科技其他
            for (int ii = 0; ii < MyGameGolbal.playerObj.scienceListObj.col_arr.Count; ii++)
            {
                for (int jj = 0; jj < 6; jj++)
                {
                    MyGameGolbal.playerObj.scienceListObj.col_arr["col" + ii][jj].scienceItemJs.scienceObj.reCheckMaxLevel();
                    MyGameGolbal.playerObj.scienceListObj.col_arr["col" + ii][jj].scienceItemJs.updateInfo();
                }
            }
            if (scienceMain.activeSelf)
            {
                updateScienceRightTimeTxt();
                showScienceInfo(MyGameGolbal.last_click_science_item_js);
            }
        }
        // Cleared in both cases, so later checks skip until new research starts. The achievement
        // science-point check also runs even when no level was gained.
        curWorkScienceJs = null;
        MyGameGolbal.playerObj.achieveListObj.check_science_point_count();
    }
    #endregion
    #region 科技升级
    void scienceUpClick(GameObject btn)
    {
        // Only one research can run at a time. The in-flight flag blocks repeat clicks while the
        // server time request is pending.
        if (is_science_working)
        {
            showErrTxt("正在研发中,无法同时研发更多科技!", 2);
            return;
        }
        if (MyGameGolbal.last_click_science_item_js == null)
        {
            return;
        }
        if (!isStartReadyScienceNeting)
        {
            isStartReadyScienceNeting = true;
            showUiLoadingAnim();
            MyPlayFabUtil.getServerTime(scienceTimeReadySucc, scienceTimeReadyError);
        }
    }

    void scienceTimeReadySucc(GetTimeResult request)
    {
        isStartReadyScienceNeting = false;
        hideUiLoadingAnim();
        showErrTxt(string.Empty, 1);
        // The server time received here becomes the base for the server-side end time.
        startScienceWork(request.Time);
    }

    void scienceTimeReadyError(PlayFabError error)
    {
        isStartReadyScienceNeting = false;
        hideUiLoadingAnim();
        if (scienceMain.activeSelf)
            showErrTxt("无法升级,请确保网络通畅", 4);
    }

    /// <summary>
    /// A count of 0 marks an unused slot and counts as success. The cost rate lowers the amount,
    /// rounding the reduction down. For example, 10 items at a rate of 0.25 gives 10 - floor(2.5) =
    /// 8.
    /// </summary>
    bool delScienceUpNeedMaterial(string key, int count)
    {
        if (count == 0)
            return true;
        if (MyGameGolbal.playerObj.curDownScienceWorkCostRate > 0)
        {
            count -= Mathf.FloorToInt(count * MyGameGolbal.playerObj.curDownScienceWorkCostRate);
        }
        return MyGameGolbal.playerObj.itemListObj.delAnyItemByKey(key, count);
    }

    void startScienceWork(DateTime serverTime)
    {
        GDEScienceRootData scienceBD = MyGameGolbal.last_click_science_item_js.scienceObj.baseData;
        GDEScienceCostRootData nextCostBD = MyGameGolbal.last_click_science_item_js.scienceObj.nextScienceCostRoot;

        bool isDelOk = true;
        // All six slots are tried, even after one fails. Any failure makes the start fail with
        // "材料不足".
        if (!delScienceUpNeedMaterial(nextCostBD.key_1, nextCostBD.count_1))
            isDelOk = false;
        if (!delScienceUpNeedMaterial(nextCostBD.key_2, nextCostBD.count_2))
            isDelOk = false;
        if (!delScienceUpNeedMaterial(nextCostBD.key_3, nextCostBD.count_3))
            isDelOk = false;
        if (!delScienceUpNeedMaterial(nextCostBD.key_4, nextCostBD.count_4))
            isDelOk = false;
        if (!delScienceUpNeedMaterial(nextCostBD.key_5, nextCostBD.count_5))
            isDelOk = false;
        if (!delScienceUpNeedMaterial(nextCostBD.key_6, nextCostBD.count_6))
            isDelOk = false;

        if (isDelOk)
        {
            showAlertTxt("开始研发科技!", 1);
            AudioController.Play("ui_science_start");
            if (is_science_working == false)
            {
                is_science_working = true;
                MyGameGolbal.playerObj.questListObj.check_one_quest_progress(4, 1, 0);
                //开始研发
                DateTime nowTime = DateTime.Now;
                DateTime serverTimeTmp = serverTime;
                int spendTime = Convert.ToInt32(nextCostBD.cd_time);
                //计算玩家技能或装备下降的时间比例
                if (MyGameGolbal.playerObj.curDownScienceWorkTimeRate > 0)
                {
                    // The time reduction is rounded up. For example, 100 s at a rate of 0.333
                    // gives 100 - ceil(33.3) = 66 s.
                    spendTime -= Mathf.CeilToInt(spendTime * MyGameGolbal.playerObj.curDownScienceWorkTimeRate);
                }
                // The same duration is added to the local clock and to the server time. Both end
                // times are saved and kept in fields for the two-stage completion check.
                nowTime = nowTime.AddSeconds(spendTime);
                serverTimeTmp = serverTimeTmp.AddSeconds(spendTime);
                SaveUtil.saveWorkScience(scienceBD.Key,
                                            nowTime, serverTimeTmp);
                curWorkScienceOverTime = nowTime;
                curWorkScienceOverTimeServer = serverTimeTmp;
                // curWorkScienceJs and curWorkScienceKey are set here, so checkWorkScience starts
                // tracking this item.
                curWorkScienceJs = MyGameGolbal.last_click_science_item_js;
                curWorkScienceKey = scienceBD.Key;
                MyGameGolbal.last_click_science_item_js.showWorking();
                updateScienceRightTimeTxt();
                showScienceInfo(MyGameGolbal.last_click_science_item_js);
                //研发本地推送
                Util.localPush("科技研发完成", curWorkScienceOverTime);
            }
        }
        else
        {
            showErrTxt("材料不足", 3);
        }
    }
    #endregion
    #endregion
}
