/*
 * Drives the NGUI panels for three features of the in-game UI root: timed exploration quests for
 * survivors, regular quests with a daily mail bonus, and achievements. Each panel is filled by
 * adding one prefab row per data object to a grid and tracking it in a list. The first row is then
 * selected, and its details, rewards and claim-button state are copied into shared detail widgets;
 * closing or refreshing destroys those rows again. Exploration quests refresh through a polled
 * check of a saved local deadline, then a PlayFab server time confirms it before a new list is
 * generated. Opening the quest panel also fetches server time, which feeds the quest refresh check
 * and the once-a-day mail reward, and static fields on MyGameGolbal hold the selected row of each
 * panel for the reward and claim handlers.
 */
using System;
using System.Text;
using UnityEngine;
using GameDataEditor;
using PlayFab.ClientModels;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
    /// <summary>
    /// Creates a row under uiSurviorQuestGrid and initialises it from the quest object. The row is
    /// stored back on the object so the object can reach its own view later, and it is tracked in
    /// uiSurviorQuestItemList so refreshSurviorQuestNow can destroy it.
    /// </summary>
    public void addSurviorQuestPrefabToGrid(SurviorQuestObj surviorQuestObj)
    {
        GameObject powerItemGo = NGUITools.AddChild(uiSurviorQuestGrid, surviorQuestItemPb);
        UI_SurviorQuestItem uiFightPowerItemJs = powerItemGo.GetComponent<UI_SurviorQuestItem>();
        uiFightPowerItemJs.init(surviorQuestObj);
        surviorQuestObj.ui_SurviorQuestItem = uiFightPowerItemJs;
        this.uiSurviorQuestItemList.Add(uiFightPowerItemJs);
    }

    //展示探索任务详细
    public void showSurviorQuestInfo(UI_SurviorQuestItem surviorQuestItemJs)
    {
        // Sprite paths are built by appending a numeric field to a folder prefix, e.g. rarity 3
        // gives "Res_Texture/ui/ui_mobile_bag_rarity_3". One StringBuilder is reused by setting
        // its Length back to 0 between paths.
        GameDataEditor.GDEQuestRootData surviorQuestRootBase = surviorQuestItemJs.surviorQuestObj.baseData;
        StringBuilder pinjieStr = new StringBuilder();
        pinjieStr.Append("Res_Texture/ui/ui_mobile_bag_rarity_");
        pinjieStr.Append(surviorQuestRootBase.rariry);
        Sprite s2 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
        this.survior_quest_info_icon_rarity_bg.nextSprite = s2;

        pinjieStr.Length = 0;
        pinjieStr.Append("Res_Texture/achieve/");
        pinjieStr.Append(surviorQuestRootBase.imgId);
        Sprite s1 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
        this.survior_quest_info_icon.nextSprite = s1;

        // LangUtil.getTrue is called with 1 for the name and with 2 for the description of the
        // same base data.
        this.survior_quest_info_name.text = LangUtil.getTrue(surviorQuestRootBase, 1) ;
        this.survior_quest_info_name.color = Util.getColor32ByRarity(surviorQuestRootBase.rariry);

        this.survior_quest_info_desc.text = LangUtil.getTrue(surviorQuestRootBase, 2);

        // All three reward slots are rewritten on every call, so nothing left over from the
        // previously shown quest stays visible.
        this.updateSurviorQuestOneReward(0, surviorQuestItemJs.surviorQuestObj);
        this.updateSurviorQuestOneReward(1, surviorQuestItemJs.surviorQuestObj);
        this.updateSurviorQuestOneReward(2, surviorQuestItemJs.surviorQuestObj);

        // The claim button has three states driven by doing_type. HasFinished enables it in the
        // bright colour and lights the main tip icon. HasGot hides it and shows the claimed
        // marker. Any other state shows it grey and disabled.
        if (surviorQuestItemJs.surviorQuestObj.doing_type == SurviorQuestDoingType.HasFinished)
        {//已经通关可以领取
            this.survior_quest_info_get_reward_btn_txt.color = new Color32(253, 255, 122, 255);  //激活颜色
            this.survior_quest_info_get_reward_btn.SetActive(true);
            this.survior_quest_info_get_reward_btn.GetComponent<UIButton>().isEnabled = true;
            this.survior_quest_info_has_get.SetActive(false);

            this.showSurviorQuestBtnTipIconShow(true);
        }
        else if (surviorQuestItemJs.surviorQuestObj.doing_type == SurviorQuestDoingType.HasGot)
        {//已经获取
            // The text colour is set here even though the button itself is hidden in this branch.
            this.survior_quest_info_get_reward_btn_txt.color = new Color32(253, 255, 122, 255);  //激活颜色
            this.survior_quest_info_get_reward_btn.SetActive(false);
            this.survior_quest_info_has_get.SetActive(true);

            this.showSurviorQuestBtnTipIconShow(false);
        }
        else
        {//还没通关
            this.survior_quest_info_get_reward_btn_txt.color = new Color32(173, 173, 173, 255);
            this.survior_quest_info_get_reward_btn.SetActive(true);
            this.survior_quest_info_get_reward_btn.GetComponent<UIButton>().isEnabled = false;
            this.survior_quest_info_has_get.SetActive(false);

            this.showSurviorQuestBtnTipIconShow(false);
        }
    }

    public void updateSurviorFreePeople()
    {
        // The free-survivor count label is only written while the exploration panel is open.
        if (this.surviorQuestMain.activeSelf)
        {
            surviorQuestPeopleCountLbl.text = "可派遣人数: " + MyGameGolbal.sysObj.curFreeSurvivorCount;
        }
    }

    public void showSurviorQuestBtnTipIconShow(bool isShow)
    {
        if (isShow)
        {
            this.survior_quest_main_btn_tip_icon.SetActive(true);
        }
        else
        {
            this.survior_quest_main_btn_tip_icon.SetActive(false);
        }
    }

    /// <summary>
    /// Fills one of the three reward slots, idx 0 to 2. Before rewards are rolled (NewStart or
    /// IsDoing), it previews the configured reward_N entries with the question-mark overlay and no
    /// count. In every other state it shows the actual drop_list entry with its count.
    /// </summary>
    private void updateSurviorQuestOneReward(int idx, SurviorQuestObj surviorQuestObj)
    {
        int imgId = 0;
        int rarity = 0;
        int count = 0;
        string temKey = string.Empty;
        int temCount = 0;
        if (surviorQuestObj.doing_type == SurviorQuestDoingType.NewStart ||
            surviorQuestObj.doing_type == SurviorQuestDoingType.IsDoing) //探索中还没领取
        {
            if (idx == 0)
            {
                temKey = surviorQuestObj.baseData.reward_1;
                temCount = surviorQuestObj.baseData.reward_count_1;
            }
            else if (idx == 1)
            {
                temKey = surviorQuestObj.baseData.reward_2;
                temCount = surviorQuestObj.baseData.reward_count_2;
            }
            else if (idx == 2)
            {
                temKey = surviorQuestObj.baseData.reward_3;
                temCount = surviorQuestObj.baseData.reward_count_3;
            }

            // A configured key of "0" marks an empty slot, so the slot is hidden and the method
            // returns before any sprite is loaded.
            if (temKey == "0")
            {
                this.surviorQuestRewardRarityArr[idx].gameObject.SetActive(false);
                return;
            }
            else if (temKey.IndexOf("equip") >= 0 || temKey.IndexOf("weapon") >= 0)
            {
                imgId = temCount;
                rarity = 6;
            }
            else
            {
                GameDataEditor.GDEItemRootData trueDataTem = new GameDataEditor.GDEItemRootData(temKey);
                imgId = trueDataTem.imgId;
                rarity = trueDataTem.rarity;
            }

            // The count stays 0 in preview mode, so the count label further down is left blank.
            count = 0;

            this.surviorQuestRewardWenHaoArr[idx].SetActive(true);
        }
        else
        {
            // A drop_list shorter than idx + 1 hides this slot, e.g. two drops leave slot 2
            // hidden.
            if (idx >= surviorQuestObj.drop_list.Count)
            {
                this.surviorQuestRewardRarityArr[idx].gameObject.SetActive(false);
                return;
            }

            // Rolled rewards take icon and rarity from each drop's own base data, and the count is
            // cast to int.
            imgId = surviorQuestObj.drop_list[idx].baseData.imgId;
            rarity = surviorQuestObj.drop_list[idx].baseData.rarity;

            count = (int)surviorQuestObj.drop_list[idx].count;

            this.surviorQuestRewardWenHaoArr[idx].SetActive(false);
        }

        StringBuilder pinjieStr = new StringBuilder();
        pinjieStr.Append("Res_Texture/ui/ui_mobile_bag_rarity_");
        pinjieStr.Append(rarity);
        Sprite s2 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
        this.surviorQuestRewardRarityArr[idx].nextSprite = s2;

        pinjieStr.Length = 0;
        pinjieStr.Append("Res_Texture/item/item_");
        pinjieStr.Append(imgId);
        Sprite s1 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
        this.surviorQuestRewardIconArr[idx].nextSprite = s1;

        // A count of 0 gives empty text; otherwise the text is "x" followed by the number, e.g. 5
        // gives "x5".
        if (count == 0)
        {
            this.surviorQuestRewardCountArr[idx].text = string.Empty;
        }
        else
        {
            this.surviorQuestRewardCountArr[idx].text = "x" + count;
        }

        // The slot is switched on again at the end because an earlier call may have hidden it.
        this.surviorQuestRewardRarityArr[idx].gameObject.SetActive(true);
    }
    /// <summary>
    /// Acts on the quest stored in MyGameGolbal.last_click_survior_quest_item_js, so a row must
    /// already be selected. Only a HasFinished quest is claimed. After getQuestReward, the shown
    /// list is updated and the selected row switches to its over state, with the new, doing and
    /// speed-up markers turned off.
    /// </summary>
    private void getSurviorQuestRewardBtnClick(GameObject btn)//领取探索任务奖励
    {
        if (MyGameGolbal.last_click_survior_quest_item_js.surviorQuestObj.doing_type == SurviorQuestDoingType.HasFinished)
        {
            MyGameGolbal.last_click_survior_quest_item_js.surviorQuestObj.getQuestReward();
            MyGameGolbal.playerObj.surviorQuestListObj.updateShowSurviorQuestList();
            this.showAlertTxt("领取成功", 1f);
            this.survior_quest_info_get_reward_btn.SetActive(false);
            this.survior_quest_info_has_get.SetActive(true);

            MyGameGolbal.last_click_survior_quest_item_js.closeNewTip();
            MyGameGolbal.last_click_survior_quest_item_js.hasOverTip.SetActive(true);
            MyGameGolbal.last_click_survior_quest_item_js.doingTip.SetActive(false);
            MyGameGolbal.last_click_survior_quest_item_js.speedUpBtn.SetActive(false);
        }
        else
        {
            this.showErrTxt("未满足条件，不可领取", 2f);
        }
    }

    private void checkSurviorQuestOverTime()//每帧检测探索任务到时
    {
        // Delegates to the player's exploration quest list, which holds the per-quest timers.
        MyGameGolbal.playerObj.surviorQuestListObj.checkSurviorQuestOverTime();
    }

    private void checkSurviorQuestRefreshTime()//每帧检测探索任务刷新时间
    {
        // Compares the current local clock with the saved local deadline; the code treats a result
        // of 0 or more as the deadline having passed.
        double outTime = ClacUtil.twoTimeSkipSecond(DateTime.Now, this.nextSurviorQuestRefreshTime);

        // Once the deadline has passed, a server time request is sent. The flag stops a new
        // request on every poll while one is outstanding, and each callback clears it again.
        if (outTime >= 0 && !isReadySurviorQuestRefreshNeting)
        {
            this.isReadySurviorQuestRefreshNeting = true;
            MyPlayFabUtil.getServerTime(this.surviorQuestRefreshReadySucc, this.surviorQuestRefreshReadyError);
        }

        // The countdown is only written while the panel is open. Past the deadline it stays at
        // 00:00:00 until a confirmed refresh moves the deadline.
        if (surviorQuestMain.activeSelf)
        {
            if (outTime >= 0)
            {
                surviorQuestRefreshTimeLbl.text = "00:00:00";
            }
            else
            {               
                StringBuilder strShow = new StringBuilder();
                // Abs turns the negative value before the deadline into a positive duration, e.g.
                // -90 is formatted as 90 seconds and then followed by the refresh suffix.
                strShow.Append(ClacUtil.getTimeStrBySecond(Math.Abs(outTime)));
                strShow.Append("后刷新任务");

                surviorQuestRefreshTimeLbl.text = strShow.ToString();
            }
        }
    }

    /// <summary>
    /// Success path for a first refresh: the time is not compared with the saved server deadline,
    /// and isFirst true makes the next deadline a full period away.
    /// </summary>
    private void surviorQuestRefreshReadySuccFirst(GetTimeResult request)
    {
        this.showErrTxt(string.Empty, 1f);

        this.refreshSurviorQuestNow(request.Time, true);

        this.isReadySurviorQuestRefreshNeting = false;
    }

    private void surviorQuestRefreshReadySucc(GetTimeResult request)
    {
        // The local deadline only triggers the request. The list is regenerated only when the
        // server time has also reached the server-side deadline, so moving the device clock
        // forward alone does not refresh it. On a mismatch the flag is still cleared, so the next
        // poll asks again.
        if (DateTime.Compare(request.Time, this.nextSurviorQuestRefreshTimeServer) >= 0)
        {
            this.showErrTxt(string.Empty, 1f);
            this.refreshSurviorQuestNow(request.Time, false);
        }
        else
        {
            if (this.surviorQuestMain.activeSelf)  //主面板开着
            {
                this.showErrTxt("刷新失败,时间验证错误,重试中", 4f);
            }
        }

        this.isReadySurviorQuestRefreshNeting = false;
    }

    /// <summary>
    /// The flag is cleared while the local deadline is still past, so the next poll sends a new
    /// request.
    /// </summary>
    private void surviorQuestRefreshReadyError(PlayFab.PlayFabError error)
    {
        if (this.surviorQuestMain.activeSelf)  //主面板开着
        {
            this.showErrTxt("刷新失败,请确保网络通畅", 4f);
        }

        this.isReadySurviorQuestRefreshNeting = false;
    }

    /// <summary>
    /// Two deadlines are kept for the same moment. The local one drives the countdown and the
    /// trigger, and the server one is what surviorQuestRefreshReadySucc checks. Both are persisted
    /// through SaveUtil.
    /// </summary>
    private void refreshSurviorQuestCdTime(DateTime serverTime, int nextAdd)
    {
        this.nextSurviorQuestRefreshTime = DateTime.Now.AddSeconds(nextAdd);
        this.nextSurviorQuestRefreshTimeServer = serverTime.AddSeconds(nextAdd);
        SaveUtil.saveSurviorQuestRefreshTime(this.nextSurviorQuestRefreshTime, this.nextSurviorQuestRefreshTimeServer);    
    }

    private void refreshSurviorQuestNow(DateTime serverTime, bool isFirst)
    {
        // The new list is generated before the deadline is moved, and before any rows are rebuilt.
        MyGameGolbal.playerObj.surviorQuestListObj.genNewSurviorQuestList(false);

        int nextAdd = 0;
        if (!isFirst)
        {
            // For a later refresh, the next deadline is aligned to the old schedule rather than to
            // the current moment. With a period of 3600 and a skip value of 120: 120 + 3600 =
            // 3720, 3720 % 3600 = 120, so nextAdd = 3480. Adding one period first keeps the
            // remainder positive for skip values between -3600 and 0. Convert.ToInt32 rounds the
            // double remainder to the nearest integer.
            double outTimeSkip = ClacUtil.twoTimeSkipSecond(serverTime, this.nextSurviorQuestRefreshTimeServer);
            outTimeSkip += Consts.const_survior_quest_refresh_time_long;

            nextAdd = Consts.const_survior_quest_refresh_time_long - Convert.ToInt32(outTimeSkip % Consts.const_survior_quest_refresh_time_long);
        }
        else
        {
            nextAdd = Consts.const_survior_quest_refresh_time_long;
        }

        this.refreshSurviorQuestCdTime(serverTime, nextAdd);  //重新生成下次的CD时间

        // With the panel open, every row is destroyed and the view is rebuilt. The first row is
        // then selected and shown, which needs refreshSurviorQuestListView to have added at least
        // one row.
        if (this.surviorQuestMain.activeSelf)  //主面板开着
        {
            int i;
            for (i = 0; i < uiSurviorQuestItemList.Count; i++)
            {
                // Each row is detached from the grid and destroyed at once, then the tracking list
                // is cleared so it only holds the rebuilt rows.
                surviorQuestGrid.RemoveChild(uiSurviorQuestItemList[i].transform);
                DestroyImmediate(uiSurviorQuestItemList[i].gameObject);
            }
            uiSurviorQuestItemList.Clear();

            this.refreshSurviorQuestListView();

            UI_SurviorQuestItem firstQuestItemJs = uiSurviorQuestItemList[0];
            this.showSurviorQuestInfo(firstQuestItemJs);
            firstQuestItemJs.showChooseBg();
            MyGameGolbal.last_click_survior_quest_item_js = firstQuestItemJs;

            AudioController.Play("ui_open_achieve");
        }
    }


    #region 任务系统

    public void initQuest()//初始化
    {
        UIEventListener.Get(this.quest_close_btn).onClick = this.questCloseBtnClick; 
    }

    /// <summary>
    /// The second closeWindow argument is true only when a real button triggered the close; code
    /// paths pass null. The selected row is unmarked and its global reference cleared, and every
    /// row is destroyed so the next openQuest rebuilds the grid from scratch.
    /// </summary>
    public void questCloseBtnClick(GameObject btn)//确认关闭
    {
        this.closeWindow(true,(btn != null));

        this.questMain.SetActive(false);
        this.closeBaseItemInfo();

        if (MyGameGolbal.last_click_quest_item_js != null)
        {
            MyGameGolbal.last_click_quest_item_js.hideChooseBg();
            MyGameGolbal.last_click_quest_item_js = null;
        }

        int i;
        for (i = 0; i < uiQuestItemList.Count; i++)
        {
            questGrid.RemoveChild(uiQuestItemList[i].transform);
            DestroyImmediate(uiQuestItemList[i].gameObject);
        }
        uiQuestItemList.Clear();
    }

    public void readyOpenQuest()
    {
        // When a window may open and the quest panel is closed, the call stops if another window
        // is open. Otherwise it runs the close routine with null to drop leftover rows and
        // selection before opening.
        if (Time.time > this.timeCanOpenWindow && !this.questMain.activeSelf)
        {
            if (this.isOpenAnyWindow)
            {
                return;
            }
            else
            {
                this.questCloseBtnClick(null);
            }
        }

        // Server time is fetched before opening. The flag ignores repeated calls until a callback
        // arrives, and the loading animation covers the wait.
        if (!this.isReadyOpenQuestNeting)
        {
            this.isReadyOpenQuestNeting = true;

            this.showUiLoadingAnim();

            MyPlayFabUtil.getServerTime(this.openQuestReadySucc, this.openQuestReadyError);
        }
    }

    private void openQuestReadySucc(GetTimeResult request)
    {
        // The flag is cleared first so a later call can request again. The server time goes to the
        // quest list's refresh check before the panel is built, so the rows reflect any refresh,
        // and then to the daily mail check.
        this.isReadyOpenQuestNeting = false;

        this.hideUiLoadingAnim();
        this.showErrTxt(string.Empty, 1f);

        MyGameGolbal.playerObj.questListObj.checkTimeToRefresh(request.Time);

        this.openQuest();
        this.checkEveryDayMailReward(request.Time);
    }

    private void openQuestReadyError(PlayFab.PlayFabError error)
    {
        // On failure the panel is not opened and only an error text is shown.
        this.isReadyOpenQuestNeting = false;

        this.hideUiLoadingAnim();
        this.showErrTxt("无法开启,请确保网络通畅", 4f);
    }

    //打开任务主系统
    public void openQuest()
    {
        // openWindow decides whether the panel may open; on false nothing is built.
        if(!this.openWindow(true, true))  //不能打开
        {
            return;
        }

        this.questMain.SetActive(true);

        this.showQuestBtnTipIconShow(false);

        // Opening clears the global new-finished flag together with the tip icon.
        MyGameGolbal.Quest_has_new_over_one = false;

        MyGameGolbal.playerObj.questListObj.updateShowQuestList();

        int i;
        // Rows are added in three groups, claimable first, then in progress, then already claimed,
        // and the grid is repositioned afterwards.
        for (i = 0; i < MyGameGolbal.playerObj.questListObj.rewardQuestList.Count; i++)//添加已通关
        {
            this.addQuestPrefabToGrid(MyGameGolbal.playerObj.questListObj.rewardQuestList[i]);
        }

        for (i = 0; i < MyGameGolbal.playerObj.questListObj.progressQuestList.Count; i++)//添加进行中
        {
            this.addQuestPrefabToGrid(MyGameGolbal.playerObj.questListObj.progressQuestList[i]);
        }

        //添加已领取
        for (i = 0; i < MyGameGolbal.playerObj.questListObj.overQuestList.Count; i++)
        {
            this.addQuestPrefabToGrid(MyGameGolbal.playerObj.questListObj.overQuestList[i]);
        }

        questScrollView.ResetPosition();
        questGrid.Reposition(); //重新排序

        //修改UI相关
        UI_QuestItem firstQuestItemJs = uiQuestItemList[0];
        // The first row, uiQuestItemList[0], is shown and selected, so the three lists together
        // must hold at least one quest. The selection is stored in MyGameGolbal for the reward and
        // claim handlers.
        this.showQuestInfo(firstQuestItemJs);
        firstQuestItemJs.showChooseBg();
        MyGameGolbal.last_click_quest_item_js = firstQuestItemJs;

        AudioController.Play("ui_open_achieve");
    }

    public void addQuestPrefabToGrid(QuestObj questObj)
    {
        // Unlike the exploration version, the quest object keeps no link back to its row.
        GameObject powerItemGo = NGUITools.AddChild(uiQuestGrid, questItemPb);
        UI_QuestItem uiFightPowerItemJs = powerItemGo.GetComponent<UI_QuestItem>();
        uiFightPowerItemJs.init(questObj);
        this.uiQuestItemList.Add(uiFightPowerItemJs);
    }

    public void showQuestInfo(UI_QuestItem questItemJs)
    {
        GameDataEditor.GDEQuestRootData questRootBase = questItemJs.questObj.baseData;
        
        StringBuilder pinjieStr = new StringBuilder();
        pinjieStr.Append("Res_Texture/ui/ui_mobile_bag_rarity_");
        pinjieStr.Append(questRootBase.rariry);
        Sprite s2 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
        this.quest_info_icon_rarity_bg.nextSprite = s2;

        pinjieStr.Length = 0;
        pinjieStr.Append("Res_Texture/achieve/");
        pinjieStr.Append(questRootBase.imgId);
        Sprite s1 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
        this.quest_info_icon.nextSprite = s1;

        this.quest_info_name.text = LangUtil.getTrue(questRootBase, 1);
        if (questRootBase.type == 1)  //主线任务名写死
        {
            // Abs makes the chapter number positive, so a paramVal of -3 or 3 both give chapter 3
            // in the text.
            this.quest_info_name.text = "通关第" + Mathf.Abs(questItemJs.questObj.paramVal) + "章一次";
        }
        this.quest_info_desc.text = LangUtil.getTrue(questRootBase, 2);

        // A finished quest shows a full bar and value1/value1, e.g. "10/10", whatever curProgress
        // holds. Otherwise the bar is curProgress divided by value1 as floats, e.g. 4 of 10 gives
        // 0.4 and "4/10".
        if (questItemJs.questObj.isOver)
        {
            this.quest_info_pro.value = 1f;

            pinjieStr.Length = 0;
            pinjieStr.Append(questRootBase.value1);
            pinjieStr.Append("/");
            pinjieStr.Append(questRootBase.value1);
            this.quest_progress_txt.text = pinjieStr.ToString();
        }
        else
        {
            this.quest_info_pro.value = (float)questItemJs.questObj.curProgress / (float)questRootBase.value1;

            pinjieStr.Length = 0;
            pinjieStr.Append(questItemJs.questObj.curProgress);
            pinjieStr.Append("/");
            pinjieStr.Append(questRootBase.value1);
            this.quest_progress_txt.text = pinjieStr.ToString();
        }

        // Rewards come straight from the base data here. Unlike the exploration slots, a zero
        // count clears the slot's contents instead of hiding it.
        this.updateQuestOneReward(0, questRootBase.reward_1, questRootBase.reward_count_1);
        this.updateQuestOneReward(1, questRootBase.reward_2, questRootBase.reward_count_2);
        this.updateQuestOneReward(2, questRootBase.reward_3, questRootBase.reward_count_3);

        // A finished quest with hasGet 0 is claimable, and a finished quest with any other hasGet
        // value counts as claimed. An unfinished quest shows a grey, disabled button.
        if (questItemJs.questObj.isOver)
        {
            if (questItemJs.questObj.hasGet == 0)
            {//已经通关可以领取
                this.quest_info_get_reward_btn_txt.color = new Color32(253, 255, 122, 255);  //激活颜色
                this.quest_info_get_reward_btn.SetActive(true);
                this.quest_info_get_reward_btn.GetComponent<UIButton>().isEnabled = true;
                this.quest_info_has_get.SetActive(false);

                this.showQuestBtnTipIconShow(true);
            }
            else
            {//已经获取
                this.quest_info_get_reward_btn.SetActive(false);
                this.quest_info_has_get.SetActive(true);

                this.showQuestBtnTipIconShow(false);
            }
        }
        else
        {//还没通关
            this.quest_info_get_reward_btn_txt.color = new Color32(173, 173, 173, 255);
            this.quest_info_get_reward_btn.SetActive(true);
            this.quest_info_get_reward_btn.GetComponent<UIButton>().isEnabled = false;
            this.quest_info_has_get.SetActive(false);

            this.showQuestBtnTipIconShow(false);
        }
    }

    public void showQuestBtnTipIconShow(bool isShow)
    {
        if (isShow)
        {
            this.quest_main_btn_tip_icon.SetActive(true);
        }
        else
        {
            this.quest_main_btn_tip_icon.SetActive(false);
        }
    }

    private void updateQuestOneReward(int idx, string key,int count)
    {
        // A zero count means the slot has no reward. The background is reset to rarity 1, and the
        // icon and count text of the previously shown quest are cleared.
        if (count == 0)
        {//无奖励,置为白色
            Sprite s2 = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_1", typeof(Sprite)) as Sprite;
            this.questRewardRarityArr[idx].nextSprite = s2;
            this.questRewardIconArr[idx].nextSprite = null;
            this.questRewardCountArr[idx].text = string.Empty;
        }
        else
        {
            // ClacTrueItemBaseData turns the reward key into item data for rarity and icon. The
            // count text is "x" plus the number, e.g. 20 gives "x20".
            StringBuilder pinjieStr = new StringBuilder();
            GameDataEditor.GDEItemRootData trueDataTem = ClacUtil.ClacTrueItemBaseData(key);

            pinjieStr.Append("Res_Texture/ui/ui_mobile_bag_rarity_");
            pinjieStr.Append(trueDataTem.rarity);
            Sprite s2 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
            this.questRewardRarityArr[idx].nextSprite = s2;

            pinjieStr.Length = 0;
            pinjieStr.Append("Res_Texture/item/item_");
            pinjieStr.Append(trueDataTem.imgId);
            Sprite s1 = Resources.Load(pinjieStr.ToString(), typeof(Sprite)) as Sprite;
            this.questRewardIconArr[idx].nextSprite = s1;

            pinjieStr.Length = 0;
            pinjieStr.Append("x");
            pinjieStr.Append(count.ToString());
            this.questRewardCountArr[idx].text = pinjieStr.ToString();
        }
    }

    /// <summary>
    /// Each of the three handlers opens the item detail for the matching reward key of the selected
    /// quest, built as a CollectObj with count 0.
    /// </summary>
    private void questRewardClick1(GameObject btn)  //查看奖励物品详细
    {
        GameDataEditor.GDEQuestRootData questRootBase = MyGameGolbal.last_click_quest_item_js.questObj.baseData;
        CollectObj coTem = new CollectObj(questRootBase.reward_1, 0, null);
        showBaseItemInfo(coTem, 0, false);
    }

    private void questRewardClick2(GameObject btn)  //查看奖励物品详细
    {
        GameDataEditor.GDEQuestRootData questRootBase = MyGameGolbal.last_click_quest_item_js.questObj.baseData;
        CollectObj coTem = new CollectObj(questRootBase.reward_2, 0, null);
        showBaseItemInfo(coTem, 0, false);
    }

    private void questRewardClick3(GameObject btn)  //查看奖励物品详细
    {
        GameDataEditor.GDEQuestRootData questRootBase = MyGameGolbal.last_click_quest_item_js.questObj.baseData;
        CollectObj coTem = new CollectObj(questRootBase.reward_3, 0, null);
        showBaseItemInfo(coTem, 0, false);
    }

    private void getQuestRewardBtnClick(GameObject btn)//领取任务奖励
    {
        // Eligibility comes from the quest object's canGetReward, not from the button state. After
        // claiming, the row refreshes itself through updateInfo.
        bool isOk = MyGameGolbal.last_click_quest_item_js.questObj.canGetReward();
        if(isOk)
        {
            MyGameGolbal.last_click_quest_item_js.questObj.getQuestReward();

            this.showAlertTxt("领取成功", 1f);
            this.quest_info_get_reward_btn.SetActive(false);
            this.quest_info_has_get.SetActive(true);

            MyGameGolbal.last_click_quest_item_js.closeNewTip();
            MyGameGolbal.last_click_quest_item_js.updateInfo();
        }
        else
        {
            this.showErrTxt("未满足条件，不可领取", 1f);
        }
    }

    #endregion

    private void checkEveryDayMailReward(DateTime serverTime)//打开任务、成就时检查,每天邮件奖励
    {
        // The saved value holds the last send time and a send counter joined by '|'. An empty
        // string means no mail has been sent yet, and the counter then starts at 1.
        string strMailOpenTime = SaveUtil.loadEveryDayMailRewardTime();
        bool isTime = false;
        int sendTime = 0;

        if (strMailOpenTime == string.Empty)   //之前没发过
        {
            sendTime = 1;
            isTime = true;
        }
        else if(strMailOpenTime != string.Empty)
        {
            // Index 0 is parsed as the time and index 1 as the counter; int.Parse throws if the
            // counter part is not a number.
            string[] timeArr = strMailOpenTime.Split('|');
            DateTime preTime = ClacUtil.strToTime(timeArr[0]);
            sendTime = int.Parse(timeArr[1]);

            // Both times are converted to local time and only their Day values (day of month) are
            // compared. A last send on day 5 and a server time on day 6 sends mail; two times on
            // day 6 do not.
            DateTime preLocalTime = ClacUtil.timeToLocal(preTime);
            if (preLocalTime.Day == ClacUtil.timeToLocal(serverTime).Day)  //simple 暂时用day判断
            {//同一天获取
                isTime = false;
            }
            else
            {//写邮件
                isTime = true;
            }
        }

        if (isTime)
        {
            int newSenTime = sendTime;
            // The mail template index runs 1 to 14 and then cycles through the second week.
            // Example: sendTime 15 gives 8, 21 gives 14 and 22 gives 8 again. The stored sendTime
            // itself keeps growing and is still quoted in the third letter.
            if (newSenTime > 14)
            {
                newSenTime = (newSenTime - 8) % 7 + 8;    //从新循环
            }
            // Three mails are written, one per reward of the template mail_reward_N. The counter
            // is then increased and saved with the server time, so a second check on the same day
            // finds a match and sends nothing.
            GameDataEditor.GDEQuestRootData baseDataTem = new GameDataEditor.GDEQuestRootData("mail_reward_" + newSenTime);

            SaveUtil.saveOneMail("老者来信", "感谢你的帮助，救世主！感谢你为大家所做的一切！ ", baseDataTem.reward_1, baseDataTem.reward_count_1.ToString(), "0");
            SaveUtil.saveOneMail("小女孩来信", "哥哥，这是我和小伙伴们找到的金币，送给哥哥！", baseDataTem.reward_2, baseDataTem.reward_count_2.ToString(), "0");
            SaveUtil.saveOneMail("年轻人来信", "你的激励让我又多存活了" + sendTime + "天！我会尽力帮忙!", baseDataTem.reward_3, baseDataTem.reward_count_3.ToString(), "0");
            sendTime++;

            SaveUtil.saveEveryDayMailRewardTime(serverTime, sendTime);
        }
    }

	#region 成就系统

    /// <summary>
    /// Up to three achievement banners can show at once, and slot 0 is skipped while any level-up
    /// banner is active. The first free slot is marked busy, its fade and scale tweens are replayed
    /// from the start, and its texts are filled.
    /// </summary>
    public void showGetNewAchieve(GameDataEditor.GDEAchieveRootData baseData)
    {
        int curCanShow = -1;
        for (int i = 0; i < 3; i++)
        {
            if (i == 0 &&
               (levelUpBg.activeSelf || baseCityLevelUpBg.activeSelf ||
                difficultClearBg.activeSelf || normalLevelUpBg.activeSelf))
            {
                continue;//升级提示其他的不显示
            }

            if (this.getAchieveShowArr[i] == false)
            {
                this.getAchieveShowArr[i] = true;
                curCanShow = i;
                break;
            }
        }

        // If every slot is busy no banner appears, but the mini achievement button (player level 8
        // and above) and the sound still follow.
        if (curCanShow != -1)
        {
            GameObject getAchieveBg = getAchieveBgArr[curCanShow];
            UILabel getAchieveTxt = getAchieveTxtArr[curCanShow];
            UILabel getAchieveInfo = getAchieveInfoArr[curCanShow];
            
            getAchieveBg.SetActive(true);

            TweenAlpha twA = getAchieveBg.GetComponent<TweenAlpha>();
            TweenScale twS = getAchieveBg.GetComponent<TweenScale>();

            twA.ResetToBeginning();
            twA.enabled = true;
            twA.PlayForward();
            twS.ResetToBeginning();
            twS.enabled = true;
            twS.PlayForward();

            getAchieveTxt.text = LangUtil.getTrue(baseData, 1);
            getAchieveInfo.text = LangUtil.getTrue(baseData, 2);

            // After the delay of 6 given to timeline.Plan, the banner is hidden and its slot
            // freed. The lambda captures curCanShow, so it frees exactly the slot it claimed.
            timeline.Plan(6, () =>
            {
                twA.enabled = false;
                getAchieveBg.SetActive(false);
                this.getAchieveShowArr[curCanShow] = false;
            });
        }

        if (MyGameGolbal.playerObj.curLevel >= 8)
        {
            this.showAchieveMini();
        }

        AudioController.Play("get_achieve");
    }
    
    public void initAchieve()
    {
        // With repositionNow and hideInactive set, the grid lays itself out and skips inactive
        // rows, so rows added hidden take no space.
        achieveGrid.repositionNow = true;  //自己排序
        achieveGrid.hideInactive = true;

        UIEventListener.Get(this.achieve_close_btn).onClick = this.achieveCloseBtnClick;
        UIEventListener.Get(this.achieve_progress_info_btn).onClick = this.achieveProgressBtnClick;
    }

    private void achieveOpenBtnClick(GameObject btn)//小窗口打开按钮
    {
        // Both open paths call checkOpenAchieve with isClick true, which skips the J key test and
        // the open-window check; the mini click also switches to tab 2.
        this.checkOpenAchieve(true);
        this.hideAchieveMini();
    }

    private void achieveMiniClick(GameObject btn)
    {
        this.checkOpenAchieve(true);
        this.achieveTabClick2(null);
        this.hideAchieveMini();
    }

    public void showAchieveMini()
    {
        UI_MINI_Achieve.SetActive(true);
    }

    public void hideAchieveMini()
    {
        UI_MINI_Achieve.SetActive(false);
    }

    public void achieveProgressBtnClick(GameObject btn)
    {
        // Shows the selected achievement's progress text for 3 seconds, or does nothing when no
        // row is selected.
        if (MyGameGolbal.last_click_achieve_item_js != null)
        {
            this.showAlertTxt(MyGameGolbal.last_click_achieve_item_js.curProgressText, 3f);
        }
    }

    public void achieveCloseBtnClick(GameObject btn)//确认关闭
    {
        this.closeWindow(true,(btn != null));

        this.achieveMain.SetActive(false);
        this.closeBaseItemInfo();

        if (MyGameGolbal.last_click_achieve_item_js != null)
        {
            MyGameGolbal.last_click_achieve_item_js.hideChooseBg();
            MyGameGolbal.last_click_achieve_item_js = null;
        }

        // The tabs are reset so the first tab is marked chosen and the second is shown as a plain
        // tab for the next open.
        int curIdx = 1;
        for (int i = 0; i < 2; i++)
        {//至少打开过一个标签
            if ((i + 1) == curIdx)
            {
                ACHIEVE_TAB_CHOOSE_ARR[i].SetActive(true);
                ACHIEVE_TAB_ARR[i].SetActive(false);
            }
            else
            {
                ACHIEVE_TAB_CHOOSE_ARR[i].SetActive(false);
                ACHIEVE_TAB_ARR[i].SetActive(true);
            }
        }

        int temI;
        for (temI = 0; temI < uiAchieveItemList.Count; temI++)
        {
            achieveGrid.RemoveChild(uiAchieveItemList[temI].transform);
            DestroyImmediate(uiAchieveItemList[temI].gameObject);
        }
        uiAchieveItemList.Clear();
    }


    //确认检测通关成就时机
    private void checkOpenAchieve(bool isClick = false)
    {
        // Toggles the achievement panel while the J key is down or when isClick is true, but only
        // after timeCanOpenWindow has passed.
        if (Input.GetKey(KeyCode.J) || isClick)
        {
            if (Time.time > this.timeCanOpenWindow)
            {
                // Below level 2 only an alert is shown and nothing opens.
                if (MyGameGolbal.playerObj.curLevel < 2)  //等级解锁成就和任务!!
                {
                    this.showAlertTxt("2级开启成就", 2f);
                    return;
                }

                if (!this.achieveMain.activeSelf)
                {
                    // A keyboard open stops when another window is open, while a click does not;
                    // either way the bag is closed before openWindow is asked.
                    if (this.isOpenAnyWindow && !isClick)
                    {
                        return;
                    }
                    this.bagCloseBtnClick(null);

                    if (!this.openWindow(true, true))  //不能打开
                    {
                        return;
                    }

                    this.achieveMain.SetActive(true);

                    this.showAchieveBtnTipIconShow(false);

                    MyGameGolbal.playerObj.achieveListObj.updateShowAchieveList();

                    // The claimable count adds up the updateInfo results of every row, visible or
                    // hidden, and checkAchieveTipIconShow reads it afterwards.
                    this.achieve_cur_can_get_count = 0;

                    int i;
                    // Only in-progress achievements are added visible; new and claimed ones are
                    // added hidden.
                    for (i = 0; i < MyGameGolbal.playerObj.achieveListObj.progressAchieveList.Count; i++)//添加进行中
                    {
                        if (this.addAchievePrefabToGrid(MyGameGolbal.playerObj.achieveListObj.progressAchieveList[i]))
                        {
                            this.achieve_cur_can_get_count++;
                        }
                    }

                    //添加未领取
                    for (i = 0; i < MyGameGolbal.playerObj.achieveListObj.newAchieveList.Count; i++)
                    {
                        if (this.addAchievePrefabToGrid(MyGameGolbal.playerObj.achieveListObj.newAchieveList[i], true))
                        {
                            this.achieve_cur_can_get_count++;
                        }
                    }

                    //添加已领取
                    for (i = 0; i < MyGameGolbal.playerObj.achieveListObj.overAchieveList.Count; i++)
                    {
                        if (this.addAchievePrefabToGrid(MyGameGolbal.playerObj.achieveListObj.overAchieveList[i], true))
                        {
                            this.achieve_cur_can_get_count++;
                        }
                    }

                    this.checkAchieveTipIconShow();

                    achieveScrollView.ResetPosition();
                    achieveGrid.Reposition(); //重新排序

                    //修改UI相关

                    UI_AchieveItem firstAchieveItemJs = uiAchieveItemList[0];
                    // The first row, uiAchieveItemList[0], is selected, so at least one
                    // achievement must exist; when none is in progress this row is a hidden one.
                    this.showAchieveInfo(firstAchieveItemJs);
                    firstAchieveItemJs.showChooseBg();
                    MyGameGolbal.last_click_achieve_item_js = firstAchieveItemJs;

                    // The points text is ten per Achieve_get_count, e.g. 7 gives "70".
                    achieve_all_point_txt.text = ((int)MyGameGolbal.Achieve_get_count * 10) + string.Empty;
                    AudioController.Play("ui_open_achieve");
                }
                else
                {//已经打开状态
                    // If the panel is already open, the same trigger closes it.
                    this.achieveCloseBtnClick(null);
                }
            }
        }
    }


    public bool addAchievePrefabToGrid(AchieveObj achieveObj,bool isHide = false)
    {
        GameObject achieveItemGo = NGUITools.AddChild(this.uiAchieveGrid, this.achieveItemPb);
        UI_AchieveItem uiAchieveItemJs = achieveItemGo.GetComponent<UI_AchieveItem>();
        uiAchieveItemJs.init(achieveObj);
        // updateInfo refreshes the row and also reports whether it is claimable; that result is
        // returned to the caller's counter. A hidden row is switched off only after init and
        // updateInfo have run.
        bool isCanGet = uiAchieveItemJs.updateInfo();
        this.uiAchieveItemList.Add(uiAchieveItemJs);
        if (isHide)
        {
            achieveItemGo.SetActive(false);
        }
        return isCanGet;
    }

	#endregion
}
