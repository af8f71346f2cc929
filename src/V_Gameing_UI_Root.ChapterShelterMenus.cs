/*
 * Drives several menus of the in-game UI root: chapter selection with quick exploration (rush),
 * the endless abyss, shelter upgrades, renaming, the record player, the charge list, special
 * quests and a guidance arrow. The chapter, abyss, charge and quest windows open the same way:
 * they do nothing until Time.time passes timeCanOpenWindow and no other window is open, call
 * openWindow, then fill an NGUI grid with prefab children that the matching close method detaches
 * and destroys. Both rush paths run click checks, a confirmation dialog, a PlayFab server-time
 * request, payRushHeal, drop rolls straight into the inventory, and finally openRushResult.
 * openRushResult shows the report lines gathered in the shared cur_rush_chapter_enemy_list.
 * Shelter upgrades and quest refreshes also read PlayFab server time and keep a server deadline
 * beside a local one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GameDataEditor;
using PlayFab;
using PlayFab.ClientModels;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
    //快速探索消耗健康值，进入章节消耗健康值
    private const int RUSH_NEED_HEAL = 20;
    /// <summary>
    /// Entry cost is compared with "&lt;" before it is deducted, so exactly 10 health is enough and
    /// leaves 0. The rush cost is checked on the abyss rush button, but for chapters only after the
    /// second confirmation.
    /// </summary>
    private const int ENTER_NEED_HEAL = 10;
    //每日特殊任务次数
    private const int ACTIVE_QUEST_DAY_TIMES = 2;

    //下次特殊任务次数刷新时间（服务器时间）
    private DateTime nextActiveQuestRefreshTimeServer;
    //唱片机中已放入的唱片
    private List<string> mp3OwnKeyList = new List<string>();
    //等待放入唱片机的唱片
    private List<string> mp3ReadyAddKeyList = new List<string>();

    #region 章节选择 / 快速探索
    /// <summary>
    /// Resets the chapter window and rush report to hidden and idle; the grid is set to skip
    /// inactive children and to lay itself out again.
    /// </summary>
    public void initRushChapter()
    {
        chapterGrid.repositionNow = true;
        chapterGrid.hideInactive = true;
        uiChapterMain.SetActive(false);
        uiRushChapterResultMain.SetActive(false);
        cur_rush_chapter_enemy_list.Clear();
        is_rush_chapter_ing = false;
    }

    /// <summary>
    /// type 1 选择章节进入, type 2 摩托车快速探索
    /// </summary>
    public void openChapter(int type)
    {
        // Before timeCanOpenWindow, clicks neither open nor close the window.
        if (Time.time > timeCanOpenWindow)
        {
            // Toggles: a call while the window is already shown closes it through the close
            // handler.
            if (!uiChapterMain.activeSelf)
            {
                if (isOpenAnyWindow)
                {
                    return;
                }
                // When openWindow refuses, the window stays hidden and no mode state changes.
                if (!openWindow(true, true))
                {
                    return;
                }
                // Any type other than 2 falls back to 0, the plain enter mode, so type 1 becomes
                // 0; later code only tests for 2.
                chapter_window_type = (type == 2) ? 2 : 0;
                uiChapterMain.SetActive(true);
                bool isRush = chapter_window_type == 2;
                chapterEnterBtn.SetActive(!isRush);
                chapterRushBtn.SetActive(isRush);
                chapterTimeIcon.SetActive(isRush);
                chapterTimeTxt.gameObject.SetActive(isRush);
                motorLevelUpBtn.SetActive(isRush);
                if (isRush)
                {
                    chapterTitleLabel.text = "快速探索 (摩托车" + SaveUtil.GetOneSysLevel(System_Name_All.motor) + "级)";
                }
                else
                {
                    chapterTitleLabel.text = "选择章节";
                }
                updateChapterHealTxt();

                // 只显示已解锁的难度
                int openDiff = Mathf.Min(MyGameGolbal.playerObj.getCurDifficultProcessId(), Consts.const_cur_version_difficult_open_number);
                // Tab i stands for difficulty i+1, so with openDiff = 3 only tabs 0, 1 and 2 are
                // shown; a zero openDiff hides them all.
                for (int i = 0; i < CHAPTER_TAB_ARR.Length; i++)
                {
                    CHAPTER_TAB_ARR[i].SetActive(i < openDiff);
                }
                chapter_tab_grid.Reposition();
                chapter_tab_scrollView.ResetPosition();

                // An out-of-range start falls back to the highest unlocked difficulty, e.g.
                // current difficulty 5 with openDiff 3 starts on 3, and so does 0.
                int startDiff = MyGameGolbal.playerObj.getCurDifficult();
                if (startDiff < 1 || startDiff > openDiff)
                {
                    startDiff = openDiff;
                }
                // Builds the chapter list and selects its last entry, which also fills the info
                // panel.
                chapterTabClick(startDiff);
                // Shows the cooldown text at once instead of waiting for the next periodic
                // refresh; it does nothing in enter mode.
                checkRushCanUseCD();
                AudioController.Play("ui_open_achieve");
            }
            else
            {
                chapterCloseBtnClick(null);
            }
        }
    }

    /// <summary>
    /// closeWindow runs only if the window was visible, and btn != null tells it whether a button
    /// triggered the close. The list teardown and selection reset then run either way.
    /// </summary>
    public void chapterCloseBtnClick(GameObject btn)
    {
        if (uiChapterMain.activeSelf)
        {
            closeWindow(true, btn != null);
        }
        uiChapterMain.SetActive(false);
        closeBaseItemInfo();
        clearChapterList();
        // With no selection, the enter, rush and rushNow methods all return early, so a stale item
        // cannot be used after closing.
        MyGameGolbal.last_click_chapter_item_js = null;
    }

    /// <summary>
    /// Each item is detached from the grid before DestroyImmediate, then the list is emptied so
    /// chapterTabClick can rebuild from scratch.
    /// </summary>
    private void clearChapterList()
    {
        for (int i = 0; i < uiChapterItemJsList.Count; i++)
        {
            chapterGrid.RemoveChild(uiChapterItemJsList[i].transform);
            UnityEngine.Object.DestroyImmediate(uiChapterItemJsList[i].gameObject);
        }
        uiChapterItemJsList.Clear();
    }

    /// <summary>
    /// The eight tab handlers map buttons to difficulties 1 through 8; the difficulty, not the tab
    /// index, is passed on.
    /// </summary>
    private void chapterTabClick1(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(1); }
    private void chapterTabClick2(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(2); }
    private void chapterTabClick3(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(3); }
    private void chapterTabClick4(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(4); }
    private void chapterTabClick5(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(5); }
    private void chapterTabClick6(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(6); }
    private void chapterTabClick7(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(7); }
    private void chapterTabClick8(GameObject btn) { AudioController.Play("ui_click"); chapterTabClick(8); }

    /// <summary>
    /// 切换难度标签：列出该难度已解锁的章节 chapter_{难度}_{章节}，并选中最新的一章
    /// </summary>
    private void chapterTabClick(int difficult)
    {
        // Only the highlight at index difficult-1 is shown, e.g. difficulty 3 lights index 2.
        for (int i = 0; i < CHAPTER_TAB_CHOOSE_ARR.Length; i++)
        {
            CHAPTER_TAB_CHOOSE_ARR[i].SetActive(i == difficult - 1);
        }
        clearChapterList();
        MyGameGolbal.last_click_chapter_item_js = null;

        // Chapters run from 1 to the smaller of player progress and the version cap, e.g. progress
        // 5 and cap 4 lists chapter_2_1 to chapter_2_4 on difficulty 2.
        int maxChapter = Mathf.Min(MyGameGolbal.playerObj.getChapterProcessId(difficult), Consts.const_cur_version_chapter_open_number);
        for (int i = 1; i <= maxChapter; i++)
        {
            // A key whose data has a null name is skipped without breaking the loop, so later
            // chapters can still appear.
            string key = "chapter_" + difficult + "_" + i;
            // 没有数据的章节不显示
            if (new GDEChapterRootData(key).name == null)
            {
                continue;
            }
            GameObject chapterGo = NGUITools.AddChild(uiChapterGrid, chapterItemPb);
            UI_ChapterItem chapterJs = chapterGo.GetComponent<UI_ChapterItem>();
            chapterJs.init(key);
            chapterJs.hideChooseBg();
            uiChapterItemJsList.Add(chapterJs);
        }
        chapterScrollView.ResetPosition();
        chapterGrid.Reposition();

        // The last added item is the highest listed chapter, and it becomes the global selection
        // used by the enter and rush buttons.
        if (uiChapterItemJsList.Count > 0)
        {
            UI_ChapterItem lastJs = uiChapterItemJsList[uiChapterItemJsList.Count - 1];
            MyGameGolbal.last_click_chapter_item_js = lastJs;
            lastJs.showChooseBg();
            showChapterInfo(lastJs);
        }
        else
        {
            // With nothing listed, the text fields are blanked and the tip reports the difficulty
            // as locked; the selection stays null.
            chapterInfoName.text = string.Empty;
            chapterInfoDesc.text = string.Empty;
            chapterInfoP1.text = string.Empty;
            chapterInfoP2.text = string.Empty;
            chapterInfoP3.text = string.Empty;
            chapterInfoTip.text = "该难度尚未解锁";
        }
    }

    /// <summary>
    /// Fills the info panel from the item's chapter data. In rush mode the tip checks clearing
    /// first and motor level second, the same order chapterRushBtnClick uses to refuse.
    /// </summary>
    public void showChapterInfo(UI_ChapterItem chapterJs)
    {
        GDEChapterRootData chapterBase = chapterJs.chapterBase;
        // Joins two localized fields of the chapter data with a space.
        chapterInfoName.text = LangUtil.getTrue(chapterBase, 3) + " " + LangUtil.getTrue(chapterBase, 1);
        chapterInfoDesc.text = LangUtil.getChapterDesc(chapterBase.chapter_id);
        // The big icon is loaded from Resources by img_id; if no sprite is found, the "as Sprite"
        // cast leaves nextSprite null.
        chapterInfoIcon.nextSprite = Resources.Load("Res_Texture/chapter/icon_b/" + chapterBase.img_id, typeof(Sprite)) as Sprite;
        chapterInfoP1.text = LangUtil.getChapterP(1, chapterBase.difficult);
        chapterInfoP2.text = LangUtil.getChapterP(2, chapterBase.difficult);
        // Difficulties are 1-based and the name array is 0-based, so difficulty 1 reads index 0.
        chapterInfoP3.text = "难度: " + Consts.const_difficult_name_all[chapterBase.difficult - 1];
        if (chapter_window_type == 2)
        {
            int motorLv = SaveUtil.GetOneSysLevel(System_Name_All.motor);
            // The motor level needed equals the chapter id, e.g. chapter 3 needs motor level 3 or
            // more.
            if (!isChapterCleared(chapterBase))
            {
                chapterInfoTip.text = "通关该章节后才可快速探索";
            }
            else if (motorLv < chapterBase.chapter_id)
            {
                chapterInfoTip.text = "需要摩托车" + chapterBase.chapter_id + "级才可快速探索该章节";
            }
            else
            {
                chapterInfoTip.text = "快速探索消耗" + RUSH_NEED_HEAL + "点健康值";
            }
        }
        else
        {
            chapterInfoTip.text = "进入章节消耗" + ENTER_NEED_HEAL + "点健康值";
        }
        chapterInfoDescScrollView.ResetPosition();
    }

    private void updateChapterHealTxt()
    {
        // The int cast drops any fraction, so 12.7 health shows as 12.
        chapterHealNumTxt.text = "健康值: " + (int)MyGameGolbal.cur_player_heal;
    }

    // 已通关：之前的难度全部通关，当前难度低于章节进度
    private bool isChapterCleared(GDEChapterRootData chapterBase)
    {
        // Every chapter of a lower difficulty than the current progress counts as cleared. On the
        // same difficulty, a chapter counts only when its id is below the chapter progress; e.g.
        // progress 4 clears chapters 1 to 3, but not 4. Higher difficulties are never cleared.
        if (chapterBase.difficult < MyGameGolbal.playerObj.getCurDifficultProcessId())
        {
            return true;
        }
        return chapterBase.difficult == MyGameGolbal.playerObj.getCurDifficultProcessId()
            && chapterBase.chapter_id < MyGameGolbal.playerObj.getChapterProcessId(0);
    }

    /// <summary>
    /// Checks the selection and entry health, then deducts and saves the cost before choosing
    /// between continuing and restarting.
    /// </summary>
    public void chapterEnterBtnClick(GameObject btn)
    {
        UI_ChapterItem chapterJs = MyGameGolbal.last_click_chapter_item_js;
        if (chapterJs == null)
        {
            return;
        }
        if (MyGameGolbal.cur_player_heal < ENTER_NEED_HEAL)
        {
            showErrTxt("健康值不足，需要至少" + ENTER_NEED_HEAL + "点，请等待恢复.", 2f);
            return;
        }
        AudioController.Play("ui_click");
        // The cost is spent and saved here, before either branch below runs.
        MyGameGolbal.cur_player_heal -= ENTER_NEED_HEAL;
        SaveUtil.savePlayerHeal();

        int difficult = chapterJs.chapterBase.difficult;
        int mapId = chapterJs.chapterBase.chapter_id;
        // 有该章节的进度存储时，由玩家选择继续或重头开始（必须二选一）
        string[] lastProInfo = SaveUtil.loadLastChapterProgress();
        // A saved progress entry matches only if it has at least four fields and its first two
        // fields equal this difficulty and chapter id as strings.
        if (lastProInfo != null && lastProInfo.Length >= 4
            && lastProInfo[0] == difficult.ToString() && lastProInfo[1] == mapId.ToString())
        {
            openChoose(2, mapId);
            // Hiding the dialog's close button forces the player to pick one of its two options.
            choose_close_btn.SetActive(false);
            return;
        }

        // 没有进度时与选择“重头开始”相同
        MyGameGolbal.gb_cur_choose_type = 2;
        chooseBtn1Click(null);
    }

    /// <summary>
    /// Refuses in this order: no selection, chapter not cleared, motor level too low, local
    /// cooldown still running. Only then does it open confirmation dialog 4 with the chapter id.
    /// </summary>
    public void chapterRushBtnClick(GameObject btn)
    {
        UI_ChapterItem chapterJs = MyGameGolbal.last_click_chapter_item_js;
        if (chapterJs == null)
        {
            return;
        }
        AudioController.Play("ui_click");
        if (!isChapterCleared(chapterJs.chapterBase))
        {
            showErrTxt("通关该章节后才可快速探索", 2f);
            return;
        }
        if (SaveUtil.GetOneSysLevel(System_Name_All.motor) < chapterJs.chapterBase.chapter_id)
        {
            showErrTxt("摩托车等级不足，需要" + chapterJs.chapterBase.chapter_id + "级", 2f);
            return;
        }
        // A negative result means the local cooldown has not ended; its absolute value is the
        // remaining seconds shown to the player.
        double skip = ClacUtil.twoTimeSkipSecond(DateTime.Now, nextCanRushChapterTime);
        if (skip < 0)
        {
            showErrTxt(ClacUtil.getTimeStrBySecond(Math.Abs(skip)) + "后才可再次快速探索", 2f);
            return;
        }
        // 健康值在二次确认时检查
        openTwiceOk(4, chapterJs.chapterBase.chapter_id);
    }

    /// <summary>
    /// 二次确认后快速探索：服务器时间验证冷却后扣健康值，结算章节中的怪物、搜索和破坏物掉落
    /// </summary>
    private void rushNow()
    {
        // The pending flag stops a second server request while one is in flight.
        if (isRushNowNeting || MyGameGolbal.last_click_chapter_item_js == null)
        {
            return;
        }
        // The chapter data is captured now, so rushNowSucc settles the chapter that was confirmed
        // even if the selection changes during the request.
        curRushChapterBase = MyGameGolbal.last_click_chapter_item_js.chapterBase;
        isRushNowNeting = true;
        showUiLoadingAnim();
        // Exactly one of the two callbacks resumes the flow; both clear the pending flags.
        MyPlayFabUtil.getServerTime(rushNowSucc, rushErr);
    }

    private void rushNowSucc(GetTimeResult request)
    {
        // When the server time is still before the stored server deadline, payRushHeal has already
        // shown an error, and no health, drops or experience are granted.
        if (!payRushHeal(request, ref nextCanRushChapterTime, ref nextCanRushChapterTimeServer, Consts.const_rush_chapter_can_use_time_long))
        {
            return;
        }

        GDEChapterRootData chapterBase = curRushChapterBase;
        int difficult = chapterBase.difficult;
        // 章节的各区域设置 hard{d}_map{m}_area{n}_area_set
        List<GDECurAreaSetRootData> areaList = new List<GDECurAreaSetRootData>();
        // Tries area keys 0 through 6, seven in all, such as "hard2_map3_area0_area_set", and
        // keeps only those that have a monster drop key.
        for (int i = 0; i <= 6; i++)
        {
            GDECurAreaSetRootData areaSet = new GDECurAreaSetRootData("hard" + difficult + "_map" + chapterBase.chapter_id + "_area" + i + "_area_set");
            if (areaSet.drop_monster_key != null)
            {
                areaList.Add(areaSet);
            }
        }
        // Stored in a field because rushShareCount reads its length.
        curRushAreaSet = areaList.ToArray();

        // The report list is cleared first, because the abyss and monster-wave reports use the
        // same list.
        cur_rush_chapter_enemy_list.Clear();
        cur_rush_chapter_enemy_list.Add(Consts.const_difficult_name_all[difficult - 1] + " " + LangUtil.getTrue(chapterBase, 3) + " " + LangUtil.getTrue(chapterBase, 1));
        cur_rush_chapter_enemy_list.Add("消耗健康值: " + RUSH_NEED_HEAL);
        List<string> keyList = new List<string>();
        Dictionary<string, int> countDict = new Dictionary<string, int>();
        int allExp = 0;
        // rushShareCount divides by the area count, so the share loop runs only when at least one
        // area exists; with none, no exp or items are granted.
        if (curRushAreaSet.Length > 0)
        {
            // 各类数量平均分到每个区域，余数放到前面的区域
            for (int a = 0; a < curRushAreaSet.Length; a++)
            {
                GDECurAreaSetRootData areaSet = curRushAreaSet[a];
                // Normal and special monster counts are split across areas separately, and both
                // earn exp at that area's monster level.
                int monsterTimes = rushShareCount(chapterBase.monster_count, a);
                int sMonsterTimes = rushShareCount(chapterBase.s_monster_count, a);
                for (int m = 0; m < monsterTimes + sMonsterTimes; m++)
                {
                    allExp += MyGameGolbal.playerObj.getExp(0, areaSet.level_monster);
                }
                // Normal monsters roll the area's monster table and special monsters its
                // little-boss table, both at the area's monster level. Searches and the four
                // destroyable kinds roll their own tables at level 0.
                rushDropItem(areaSet.drop_monster_key, difficult, areaSet.level_monster, monsterTimes, keyList, countDict);
                rushDropItem(areaSet.little_boss_drop_key, difficult, areaSet.level_monster, sMonsterTimes, keyList, countDict);
                rushDropItem(areaSet.search_drop_key, difficult, 0, rushShareCount(chapterBase.search_count, a), keyList, countDict);
                rushDropItem(areaSet.drop_destroy_car_key, difficult, 0, rushShareCount(chapterBase.car_count, a), keyList, countDict);
                rushDropItem(areaSet.drop_destroy_boomCar_key, difficult, 0, rushShareCount(chapterBase.boom_car_count, a), keyList, countDict);
                rushDropItem(areaSet.drop_destroy_box_key, difficult, 0, rushShareCount(chapterBase.box_count, a), keyList, countDict);
                rushDropItem(areaSet.drop_destroy_cup_key, difficult, 0, rushShareCount(chapterBase.cup_count, a), keyList, countDict);
            }
        }
        // Totals come straight from the chapter data; when areas exist they equal the summed
        // shares, because the shares of each count add back up to it.
        cur_rush_chapter_enemy_list.Add("消灭丧尸 x" + (chapterBase.monster_count + chapterBase.s_monster_count));
        cur_rush_chapter_enemy_list.Add("搜索物资 x" + chapterBase.search_count);
        cur_rush_chapter_enemy_list.Add("获得经验: " + allExp);
        // Saves the inventory once and appends one line per item type obtained.
        addRushItemLines(keyList, countDict);

        openRushResult(1);
    }

    // 章节和无尽深渊的快速探索共用：服务器时间获取失败
    private void rushErr(PlayFabError error)
    {
        // Clears both rush flags because the chapter and abyss requests share this error handler.
        isRushNowNeting = false;
        isRushDeepHole1000NowNeting = false;
        hideUiLoadingAnim();
        showErrTxt("快速探索失败,请确保网络通畅", 3f);
    }

    /// <summary>
    /// 章节和无尽深渊的快速探索共用：以服务器时间为准验证冷却（改本地时间无法跳过），再扣除快速探索的健康值
    /// （健康值已在快速探索前检查）并开始cdTime秒的冷却；冷却未到时提示并返回false
    /// </summary>
    private bool payRushHeal(GetTimeResult request, ref DateTime nextCanRushTime, ref DateTime nextCanRushTimeServer, int cdTime)
    {
        // Flags and loading animation are cleared before the check, so a refused rush also
        // unblocks the buttons.
        isRushNowNeting = false;
        isRushDeepHole1000NowNeting = false;
        hideUiLoadingAnim();
        // Only the server time decides here; the local deadline is used for display and the
        // click-time check.
        if (DateTime.Compare(request.Time, nextCanRushTimeServer) < 0)
        {
            showErrTxt("快速探索失败,时间验证错误", 3f);
            return false;
        }
        // The cost is deducted without another balance check here.
        MyGameGolbal.cur_player_heal -= RUSH_NEED_HEAL;
        SaveUtil.savePlayerHeal();
        // Two deadlines are kept: the local one for DateTime.Now comparisons and the server one
        // for this check. E.g. cdTime 600 with server time 12:00 sets the server deadline to
        // 12:10.
        nextCanRushTime = DateTime.Now.AddSeconds(cdTime);
        nextCanRushTimeServer = request.Time.AddSeconds(cdTime);
        return true;
    }

    // 第idx个区域分到的数量
    private int rushShareCount(int allCount, int idx)
    {
        // Remainder goes to the first areas: 10 items over 3 areas gives 10/3 = 3 each plus 1 for
        // index 0 (since 10 % 3 = 1), so 4, 3, 3, which sums back to 10.
        int areaCount = curRushAreaSet.Length;
        return allCount / areaCount + ((idx < allCount % areaCount) ? 1 : 0);
    }

    /// <summary>
    /// 按掉落表掉落times次，物品直接放入背包（不逐个提示），并按物品累计数量
    /// </summary>
    private void rushDropItem(string dropKey, int difficult, int level, int times, List<string> keyList, Dictionary<string, int> countDict)
    {
        // null, "0", "null" and the empty string all mean the area has no such drop table, and
        // nothing is rolled.
        if (dropKey == null || dropKey == "0" || dropKey == "null" || dropKey == string.Empty)
        {
            return;
        }
        for (int i = 0; i < times; i++)
        {
            // A new DropSerObj is built for each of the times requested, so every kill or search
            // gets its own roll.
            DropSerObj dropSerObj = new DropSerObj(dropKey, difficult, "null", level);
            for (int j = 0; j < dropSerObj.dropList.Count; j++)
            {
                CollectObj item = dropSerObj.dropList[j];
                // Entries with a count of zero or less are ignored and not reported.
                if ((int)item.count <= 0)
                {
                    continue;
                }
                MyGameGolbal.playerObj.itemListObj.pickItem(item, false, false, false, false);
                string key = (string)item.data_key;
                // keyList keeps the order each key was first seen in, for the report, and
                // countDict sums the amounts; e.g. drops of 3 and 2 of one key report x5.
                if (!countDict.ContainsKey(key))
                {
                    countDict[key] = 0;
                    keyList.Add(key);
                }
                countDict[key] += (int)item.count;
            }
        }
    }

    private void addRushItemLines(List<string> keyList, Dictionary<string, int> countDict)
    {
        // 背包只在结算完后保存一次
        SaveUtil.SavePlayerItemList();
        // Even when nothing dropped, the inventory is saved first and one "nothing obtained" line
        // is added.
        if (keyList.Count == 0)
        {
            cur_rush_chapter_enemy_list.Add("没有获得任何物品");
            return;
        }
        for (int i = 0; i < keyList.Count; i++)
        {
            // Each line wraps the name in the rarity color, and NGUI's "[-]" closes that color.
            GDEItemRootData itemBase = ClacUtil.ClacTrueItemBaseData(keyList[i]);
            StringBuilder line = new StringBuilder();
            line.Append("获得: ");
            line.Append(Util.getColorByRarity(itemBase.rarity));
            line.Append(LangUtil.getTrue(itemBase, 1));
            line.Append(" x");
            line.Append(countDict[keyList[i]]);
            line.Append("[-]");
            cur_rush_chapter_enemy_list.Add(line.ToString());
        }
    }

    /// <summary>
    /// 显示战报：1 章节快速探索 2 无尽深渊快速探索 3 尸潮战利品（此时结算）。逐行显示由checkRushChapterResltTxt完成
    /// </summary>
    public void openRushResult(int type)
    {
        // Only type 3 builds its report here; types 1 and 2 expect cur_rush_chapter_enemy_list to
        // be filled already.
        if (type == 3)
        {
            genMonsterWaveReward();
            uiRushResulTitleLabel.text = "尸潮战报";
        }
        else if (type == 2)
        {
            uiRushResulTitleLabel.text = "无尽深渊探索报告";
        }
        else
        {
            uiRushResulTitleLabel.text = "快速探索报告";
        }
        uiRushChapterResultMain.SetActive(true);
        uiRushChapterResultLabel.text = string.Empty;
        curRushShowLines = 0;
        is_rush_chapter_ing = type == 1;
        is_rush_deep_hope_1000_ing = type == 2;
        is_rush_monster_wave_ing = type == 3;
        uiRushChapterResultScrollView.ResetPosition();
        // 避难所未开启时Update不会逐行显示，直接全部显示
        if (!MyGameGolbal.playerObj.isOpenBaseCity)
        {
            // The count is read once; each call appends the next line, and after the loop the
            // counter equals the count, so the next call clears the flags.
            int lineCount = cur_rush_chapter_enemy_list.Count;
            for (int i = 0; i < lineCount; i++)
            {
                checkRushChapterResltTxt();
            }
        }
        // Shows the health left after the rush cost was deducted.
        updateChapterHealTxt();
        AudioController.Play("get_achieve");
    }

    // 尸潮：每次成功抵御的入侵，按避难所等级的尸潮数量结算经验和战利品
    private void genMonsterWaveReward()
    {
        // Kills are waves times the shelter's wave size, e.g. 3 waves × 20 = 60 monster rolls plus
        // 3 little-boss rolls, all at difficulty 1 from one fixed area set.
        int waveTimes = MyGameGolbal.map_999_monster_wave.canGetRewardCount;
        int killCount = waveTimes * MyGameGolbal.sysObj.baseCity.monster_wave_count;
        GDECurAreaSetRootData waveArea = new GDECurAreaSetRootData("hard1_map999_area0_area_set");
        // Clears the shared report list here, because openRushResult(3) does not clear it before
        // this call.
        cur_rush_chapter_enemy_list.Clear();
        cur_rush_chapter_enemy_list.Add("抵御尸潮入侵 " + waveTimes + " 次");
        cur_rush_chapter_enemy_list.Add("消灭丧尸 x" + killCount);
        int allExp = 0;
        for (int i = 0; i < killCount; i++)
        {
            allExp += MyGameGolbal.playerObj.getExp(0, waveArea.level_monster);
        }
        cur_rush_chapter_enemy_list.Add("获得经验: " + allExp);
        List<string> keyList = new List<string>();
        Dictionary<string, int> countDict = new Dictionary<string, int>();
        rushDropItem(waveArea.drop_monster_key, 1, waveArea.level_monster, killCount, keyList, countDict);
        rushDropItem(waveArea.little_boss_drop_key, 1, waveArea.level_monster, waveTimes, keyList, countDict);
        addRushItemLines(keyList, countDict);
    }

    /// <summary>
    /// 每帧显示一行战报，显示完后结束
    /// </summary>
    private void checkRushChapterResltTxt()
    {
        // With no report flag set, nothing is shown.
        if (!is_rush_chapter_ing && !is_rush_deep_hope_1000_ing && !is_rush_monster_wave_ing)
        {
            return;
        }
        // Once the window is hidden or every line is shown, all flags are cleared, and later calls
        // return at the first check.
        if (!uiRushChapterResultMain.activeSelf || curRushShowLines >= cur_rush_chapter_enemy_list.Count)
        {
            is_rush_chapter_ing = false;
            is_rush_deep_hope_1000_ing = false;
            is_rush_monster_wave_ing = false;
            return;
        }
        string line = cur_rush_chapter_enemy_list[curRushShowLines];
        // The first line replaces the label text; each later line is added after a newline.
        uiRushChapterResultLabel.text = (curRushShowLines == 0) ? line : uiRushChapterResultLabel.text + "\n" + line;
        curRushShowLines++;
    }

    /// <summary>
    /// The click sound plays only for a real button press. Clearing the flags stops any lines not
    /// yet shown.
    /// </summary>
    private void closeRushBtnClick(GameObject btn)
    {
        if (btn != null)
        {
            AudioController.Play("ui_click");
        }
        uiRushChapterResultMain.SetActive(false);
        is_rush_chapter_ing = false;
        is_rush_deep_hope_1000_ing = false;
        is_rush_monster_wave_ing = false;
        updateChapterHealTxt();
    }

    /// <summary>
    /// 快速探索冷却显示（每0.5秒）
    /// </summary>
    private void checkRushCanUseCD()
    {
        // Updates the chapter cooldown text only while the chapter window is open in rush mode.
        if (uiChapterMain.activeSelf && chapter_window_type == 2)
        {
            showRushCD(chapterTimeTxt, nextCanRushChapterTime);
        }
    }

    // 章节和无尽深渊的快速探索共用的冷却显示
    private void showRushCD(UILabel timeTxt, DateTime nextCanRushTime)
    {
        // Uses only the local deadline. A result of zero or more reads as ready; a negative one
        // shows the remaining time.
        double skip = ClacUtil.twoTimeSkipSecond(DateTime.Now, nextCanRushTime);
        if (skip >= 0)
        {
            timeTxt.text = "可快速探索";
        }
        else
        {
            timeTxt.text = ClacUtil.getTimeStrBySecond(Math.Abs(skip)) + "后可快速探索";
        }
    }

    /// <summary>
    /// Closes the chapter window, with its selection and list, before opening the motor upgrade
    /// screen.
    /// </summary>
    private void motorLevelUpBtnClick(GameObject btn)
    {
        AudioController.Play("ui_click");
        chapterCloseBtnClick(null);
        showMakeSys(System_Name_All.motor_level_up, null, null);
    }
    #endregion

    #region 无尽深渊
    /// <summary>
    /// Hides the abyss window and clears its report flag.
    /// </summary>
    public void initDeepHole1000RushChapter()
    {
        uiDeepHole1000Main.SetActive(false);
        is_rush_deep_hope_1000_ing = false;
    }

    public void openDeepHole1000()
    {
        if (Time.time > timeCanOpenWindow)
        {
            if (!uiDeepHole1000Main.activeSelf)
            {
                if (isOpenAnyWindow)
                {
                    return;
                }
                if (!openWindow(true, true))
                {
                    return;
                }
                uiDeepHole1000Main.SetActive(true);
                // The rush covers floors 1 to curFloor-1, e.g. floor 6 offers floors 1 to 5; on
                // floor 1 there is nothing to rush yet.
                int curFloor = MyGameGolbal.playerObj.getCurDeepHole1000ProcessId();
                deepHole1000EnterTip.text = "进入第" + curFloor + "层 (消耗" + ENTER_NEED_HEAL + "点健康值)";
                if (curFloor > 1)
                {
                    deepHole1000RushTip.text = "快速探索1至" + (curFloor - 1) + "层 (消耗" + RUSH_NEED_HEAL + "点健康值)";
                }
                else
                {
                    deepHole1000RushTip.text = "通过第1层后可快速探索";
                }
                checkDeepHole1000RushCanUseCD();
                AudioController.Play("ui_open_achieve");
            }
            else
            {
                deepHole1000CloseBtnClick(null);
            }
        }
    }

    /// <summary>
    /// Unlike the chapter close, closeWindow is called here whether or not the window was visible.
    /// </summary>
    private void deepHole1000CloseBtnClick(GameObject btn)
    {
        closeWindow(true, btn != null);
        uiDeepHole1000Main.SetActive(false);
    }

    // 进入历史最高层，随机一个战斗区域
    private void deepHole1000EnterBtnClick(GameObject btn)
    {
        // Checks health, deducts and saves the entry cost, closes the window, then loads a new
        // abyss map.
        if (MyGameGolbal.cur_player_heal < ENTER_NEED_HEAL)
        {
            showErrTxt("健康值不足，需要至少" + ENTER_NEED_HEAL + "点，请等待恢复.", 2f);
            return;
        }
        AudioController.Play("ui_click");
        MyGameGolbal.cur_player_heal -= ENTER_NEED_HEAL;
        SaveUtil.savePlayerHeal();
        deepHole1000CloseBtnClick(null);
        M_goto_map_point.loadDeepHole1000NewMap();
    }

    /// <summary>
    /// Refuses in this order: still on floor 1, local cooldown running, health below the rush cost.
    /// Then it opens confirmation dialog 7.
    /// </summary>
    private void deepHole1000RushBtnClick(GameObject btn)
    {
        AudioController.Play("ui_click");
        if (MyGameGolbal.playerObj.getCurDeepHole1000ProcessId() <= 1)
        {
            showErrTxt("通过第1层后可快速探索", 2f);
            return;
        }
        double skip = ClacUtil.twoTimeSkipSecond(DateTime.Now, nextCanRushDeepHole1000Time);
        if (skip < 0)
        {
            showErrTxt(ClacUtil.getTimeStrBySecond(Math.Abs(skip)) + "后才可再次快速探索", 2f);
            return;
        }
        if (MyGameGolbal.cur_player_heal < RUSH_NEED_HEAL)
        {
            showErrTxt("健康值不足，需要至少" + RUSH_NEED_HEAL + "点，请等待恢复.", 2f);
            return;
        }
        openTwiceOk(7);
    }

    private void rushDeepHole1000Now()
    {
        // Stops a second server request while one is pending.
        if (isRushDeepHole1000NowNeting)
        {
            return;
        }
        isRushDeepHole1000NowNeting = true;
        showUiLoadingAnim();
        MyPlayFabUtil.getServerTime(rushDeepHole1000Succ, rushErr);
    }

    /// <summary>
    /// 从1层快速探索到历史最高层的前一层：每层5个战斗区域各一只丧尸，另有1只精英和1次搜索
    /// </summary>
    private void rushDeepHole1000Succ(GetTimeResult request)
    {
        if (!payRushHeal(request, ref nextCanRushDeepHole1000Time, ref nextCanRushDeepHole1000TimeServer, Consts.const_rush_deep_hole_1000_can_use_time_long))
        {
            return;
        }

        // floorCount is the number of floors passed, e.g. progress 11 gives 10 floors. That means
        // 50 normal monsters, 10 elites (60 kills for exp), 10 search rolls, all from one shared
        // area set at difficulty 1.
        int floorCount = MyGameGolbal.playerObj.getCurDeepHole1000ProcessId() - 1;
        GDECurAreaSetRootData areaSet = new GDECurAreaSetRootData("deep_hole_1000_area_set");
        int monsterCount = floorCount * 5;
        cur_rush_chapter_enemy_list.Clear();
        cur_rush_chapter_enemy_list.Add("无尽深渊 1至" + floorCount + "层");
        cur_rush_chapter_enemy_list.Add("消耗健康值: " + RUSH_NEED_HEAL);
        cur_rush_chapter_enemy_list.Add("消灭丧尸 x" + (monsterCount + floorCount));
        int allExp = 0;
        for (int i = 0; i < monsterCount + floorCount; i++)
        {
            allExp += MyGameGolbal.playerObj.getExp(0, areaSet.level_monster);
        }
        cur_rush_chapter_enemy_list.Add("获得经验: " + allExp);
        List<string> keyList = new List<string>();
        Dictionary<string, int> countDict = new Dictionary<string, int>();
        rushDropItem(areaSet.drop_monster_key, 1, areaSet.level_monster, monsterCount, keyList, countDict);
        rushDropItem(areaSet.little_boss_drop_key, 1, areaSet.level_monster, floorCount, keyList, countDict);
        rushDropItem(areaSet.search_drop_key, 1, 0, floorCount, keyList, countDict);
        addRushItemLines(keyList, countDict);

        openRushResult(2);
        // Refreshes the cooldown text at once with the new local deadline.
        checkDeepHole1000RushCanUseCD();
    }

    /// <summary>
    /// 无尽深渊快速探索冷却显示（每0.5秒）；服务器时间在快速探索时再验证
    /// </summary>
    private void checkDeepHole1000RushCanUseCD()
    {
        // Updates the abyss cooldown text only while its window is open.
        if (uiDeepHole1000Main.activeSelf)
        {
            showRushCD(deepHole1000TimeTxt, nextCanRushDeepHole1000Time);
        }
    }
    #endregion

    #region 避难所升级
    /// <summary>
    /// Hides the shelter panels and computes supply progress. A non-empty saved end time means an
    /// upgrade was running, so it is resumed.
    /// </summary>
    public void initMyBaseCityInfo()
    {
        baseCityLevelUpMain.SetActive(false);
        baseCityInfoMoreMain.SetActive(false);
        renameMain.SetActive(false);
        updateBaseCityLevelUpPro();
        // 继续重启前开始的升级
        string endTime = SaveUtil.getBaseCityLevelUpEndTime();
        if (endTime != string.Empty)
        {
            // The saved value holds two times joined by '|': the local end time first, then the
            // server end time.
            string[] arr = endTime.Split('|');
            curBaseCityLevelUpOverTime = ClacUtil.strToTime(arr[0]);
            curBaseCityLevelUpOverTimeServer = ClacUtil.strToTime(arr[1]);
            is_baseCity_levelUp_ing = true;
        }
    }

    /// <summary>
    /// 升级所需的四类补给（与补给站四个标签相同）：0食物饮用水 1弹药 2药品 3材料。
    /// 进度来自补给站上缴的记录，全部补足后isSupplyOver为true
    /// </summary>
    private void updateBaseCityLevelUpPro()
    {
        // The two supply groups hold progress entries in the order of their non-zero needs. Needs
        // of 0 do not use an entry, e.g. with no food need the water progress is read from entry
        // 0.
        GDEBaseCityRootData baseCity = MyGameGolbal.sysObj.baseCity;
        int[] pro1 = SaveUtil.getSupplyGroupPro(1);
        int[] pro2 = SaveUtil.getSupplyGroupPro(2);
        int[] rowHave = new int[4];
        int[] rowNeed = new int[4];
        bool isAllOver = true;
        // 顺序与补给站保存进度的顺序一致
        int idx1 = 0;
        addBaseCityNeedPro(baseCity.need_food, pro1, ref idx1, 0, rowHave, rowNeed, ref isAllOver);
        addBaseCityNeedPro(baseCity.need_water, pro1, ref idx1, 0, rowHave, rowNeed, ref isAllOver);
        addBaseCityNeedPro(baseCity.need_bullet1, pro1, ref idx1, 1, rowHave, rowNeed, ref isAllOver);
        addBaseCityNeedPro(baseCity.need_bullet2, pro1, ref idx1, 1, rowHave, rowNeed, ref isAllOver);
        int idx2 = 0;
        addBaseCityNeedPro(baseCity.need_hp, pro2, ref idx2, 2, rowHave, rowNeed, ref isAllOver);
        addBaseCityNeedPro(baseCity.need_m1, pro2, ref idx2, 3, rowHave, rowNeed, ref isAllOver);
        addBaseCityNeedPro(baseCity.need_m2, pro2, ref idx2, 3, rowHave, rowNeed, ref isAllOver);
        addBaseCityNeedPro(baseCity.need_m3, pro2, ref idx2, 3, rowHave, rowNeed, ref isAllOver);
        // True only when every non-zero need is fully met.
        isSupplyOver = isAllOver;

        string[] rowTitle = new string[] { "食物、饮用水:", "弹药:", "药品:", "材料:" };
        // Rows with no need are hidden. The bar uses capped totals, e.g. food 30/40 and water
        // 50/50 shows 80/90 (about 0.89).
        for (int i = 0; i < 4 && i < baseCityLevelUpProcessArr.Length; i++)
        {
            if (rowNeed[i] == 0)
            {
                baseCityLevelUpProcessArr[i].SetActive(false);
                continue;
            }
            baseCityLevelUpProcessArr[i].SetActive(true);
            baseCityLevelUpProTitleArr[i].text = rowTitle[i];
            baseCityLevelUpProArr[i].value = (float)rowHave[i] / (float)rowNeed[i];
            baseCityLevelUpProNumArr[i].text = rowHave[i] + "/" + rowNeed[i];
        }
    }

    /// <summary>
    /// Adds one need to its display row. have is capped at need so a surplus in one item cannot
    /// hide a shortage in another item of the same row. A missing progress entry counts as 0.
    /// </summary>
    private void addBaseCityNeedPro(int need, int[] pro, ref int proIdx, int row, int[] rowHave, int[] rowNeed, ref bool isAllOver)
    {
        if (need == 0)
        {
            return;
        }
        int have = (pro != null && proIdx < pro.Length) ? pro[proIdx] : 0;
        // The index advances only for non-zero needs, keeping it in step with the saved progress
        // order.
        proIdx++;
        if (have > need)
        {
            have = need;
        }
        rowHave[row] += have;
        rowNeed[row] += need;
        if (have < need)
        {
            isAllOver = false;
        }
    }

    /// <summary>
    /// Refuses while an upgrade is running or at the version's level cap. Otherwise it refreshes
    /// progress and shows the upgrade time, cd_time converted to whole seconds.
    /// </summary>
    private void openBaseCityLevelUp(GameObject btn)
    {
        if (btn != null)
        {
            AudioController.Play("ui_click");
        }
        if (is_baseCity_levelUp_ing)
        {
            showErrTxt("避难所正在升级中", 2f);
            return;
        }
        if (MyGameGolbal.sysObj.curBaseCityLevel >= Consts.const_cur_version_baseCity_lv_open_number)
        {
            showAlertTxt("避难所已满级", 2f);
            return;
        }
        baseCityLevelUpMain.SetActive(true);
        updateBaseCityLevelUpPro();
        baseCityLevelUpTimeTxt.text = "升级耗时: " + ClacUtil.getTimeStrBySecond(Convert.ToInt32(MyGameGolbal.sysObj.baseCity.cd_time));
    }

    private void baseCitylevelUpCloseClick(GameObject btn)
    {
        if (btn != null)
        {
            AudioController.Play("ui_click");
        }
        baseCityLevelUpMain.SetActive(false);
    }

    /// <summary>
    /// 补给全部补足后开始升级：结束时间按服务器时间保存，由checkBaseCityLevelUpOver完成升级
    /// </summary>
    private void clickBaseCityLevelUp(GameObject btn)
    {
        // Stops double starts, and recomputes progress first so the supply check uses current
        // saved data.
        if (is_baseCity_levelUp_ing || isReadyBaseCityLevelUpNeting)
        {
            return;
        }
        updateBaseCityLevelUpPro();
        if (!isSupplyOver)
        {
            showErrTxt("物资不足，请先到补给站上缴物资", 3f);
            return;
        }
        AudioController.Play("ui_click");
        isReadyBaseCityLevelUpNeting = true;
        showUiLoadingAnim();
        MyPlayFabUtil.getServerTime(baseCityLevelUpStartSucc, baseCityLevelUpStartErr);
    }

    private void baseCityLevelUpStartSucc(GetTimeResult request)
    {
        isReadyBaseCityLevelUpNeting = false;
        hideUiLoadingAnim();
        // The end time is cd_time seconds after both local now and server time; both are saved so
        // initMyBaseCityInfo can resume after a restart.
        int cdTime = Convert.ToInt32(MyGameGolbal.sysObj.baseCity.cd_time);
        curBaseCityLevelUpOverTime = DateTime.Now.AddSeconds(cdTime);
        curBaseCityLevelUpOverTimeServer = request.Time.AddSeconds(cdTime);
        SaveUtil.saveBaseCityLevelUpEndTime(curBaseCityLevelUpOverTime, curBaseCityLevelUpOverTimeServer);
        is_baseCity_levelUp_ing = true;
        baseCityLevelUpMain.SetActive(false);
        // Swaps the info buttons to the upgrading state right away.
        baseCityInfoUpBtn.SetActive(false);
        baseCityInfoUpingBg.SetActive(true);
        baseCityInfoLevelFull.SetActive(false);
        showAlertTxt("避难所开始升级!", 3f);
        AudioController.Play("repair_success");
        checkBaseCityLevelUpOver();
    }

    /// <summary>
    /// Only clears the pending state; no upgrade starts.
    /// </summary>
    private void baseCityLevelUpStartErr(PlayFabError error)
    {
        isReadyBaseCityLevelUpNeting = false;
        hideUiLoadingAnim();
        showErrTxt("无法升级,请确保网络通畅", 4f);
    }

    // 当前等级与下一级的对比
    private void openBaseCityMorInfo(GameObject btn)
    {
        if (btn != null)
        {
            AudioController.Play("ui_click");
        }
        // The next level's data is read by key, e.g. level 3 reads "baseCity_4". The motor cap
        // shown equals the shelter level.
        GDEBaseCityRootData cur = MyGameGolbal.sysObj.baseCity;
        GDEBaseCityRootData next = new GDEBaseCityRootData("baseCity_" + (MyGameGolbal.sysObj.curBaseCityLevel + 1));
        baseCityInfoMoreCurTxt1.text = "避难所等级: " + (int)MyGameGolbal.sysObj.curBaseCityLevel;
        baseCityInfoMoreCurTxt2.text = "幸存者上限: " + cur.survivor_count;
        baseCityInfoMoreCurTxt3.text = "尸潮规模: " + cur.monster_wave_count;
        baseCityInfoMoreCurTxt4.text = "摩托车等级上限: " + (int)MyGameGolbal.sysObj.curBaseCityLevel;
        baseCityInfoMoreCurTxt5.text = "升级耗时: " + ClacUtil.getTimeStrBySecond(Convert.ToInt32(cur.cd_time));
        // A next level of 0 is treated as no further level, the same as reaching the version cap;
        // both show the "full level" text.
        if (next.level == 0 || MyGameGolbal.sysObj.curBaseCityLevel >= Consts.const_cur_version_baseCity_lv_open_number)
        {
            baseCityInfoMoreNextTxt1.text = "已满级";
            baseCityInfoMoreNextTxt2.text = string.Empty;
            baseCityInfoMoreNextTxt3.text = string.Empty;
            baseCityInfoMoreNextTxt4.text = string.Empty;
            baseCityInfoMoreNextTxt5.text = string.Empty;
        }
        else
        {
            baseCityInfoMoreNextTxt1.text = "避难所等级: " + next.level;
            baseCityInfoMoreNextTxt2.text = "幸存者上限: " + next.survivor_count;
            baseCityInfoMoreNextTxt3.text = "尸潮规模: " + next.monster_wave_count;
            baseCityInfoMoreNextTxt4.text = "摩托车等级上限: " + next.level;
            baseCityInfoMoreNextTxt5.text = "升级耗时: " + ClacUtil.getTimeStrBySecond(Convert.ToInt32(next.cd_time));
        }
        baseCityInfoMoreMain.SetActive(true);
    }

    /// <summary>
    /// Hides the comparison panel; the sound plays only for a real button press.
    /// </summary>
    private void baseCityInfoMoreCloseClick(GameObject btn)
    {
        if (btn != null)
        {
            AudioController.Play("ui_click");
        }
        baseCityInfoMoreMain.SetActive(false);
    }
    #endregion

    #region 改名
    /// <summary>
    /// Clears the input and hides the gold cost icon, so renaming is shown as free.
    /// </summary>
    public void openRename()
    {
        if (!openWindow(false, true))
        {
            return;
        }
        renameMain.SetActive(true);
        renameInput.value = string.Empty;
        // 首次命名免费
        renameGoldIcon.SetActive(false);
        renameLabel.text = "请输入避难所主人的名字";
        AudioController.Play("ui_open_achieve");
    }

    /// <summary>
    /// closeWindow runs only if the panel was visible.
    /// </summary>
    public void closeRename(GameObject btn)
    {
        if (renameMain.activeSelf)
        {
            closeWindow(false, btn != null);
        }
        renameMain.SetActive(false);
    }

    /// <summary>
    /// The input is trimmed and rejected if empty or "NULL". It must be 3 to 12 characters by
    /// string Length, and contain no '|' or '#'; e.g. "  Ann " becomes "Ann" and passes.
    /// </summary>
    private void renameBtnClick(GameObject btn)
    {
        string newName = renameInput.value == null ? string.Empty : renameInput.value.Trim();
        if (newName == string.Empty || newName == "NULL")
        {
            showErrTxt("请输入名字", 2f);
            return;
        }
        if (newName.Length < 3 || newName.Length > 12 || newName.IndexOf('|') >= 0 || newName.IndexOf('#') >= 0)
        {
            showErrTxt("名字需要3至12个字，且不能含有特殊字符", 3f);
            return;
        }
        AudioController.Play("ui_click");
        // 服务器确认名字可用后（updateDisplayNameSucc）才保存名字并关闭窗口
        showUiLoadingAnim();
        MyPlayFabUtil.updateDisplayName(newName);
    }
    #endregion

    #region 唱片机
    /// <summary>
    /// Wires the close button and loads the saved list of owned records into mp3OwnKeyList.
    /// </summary>
    public void initMp3()
    {
        UIEventListener.Get(mp3_close_btn).onClick = mp3CloseBtnClick;
        mp3Grid.repositionNow = true;
        mp3Grid.hideInactive = true;
        uiMp3Main.SetActive(false);
        mp3OwnKeyList.Clear();
        mp3OwnKeyList.AddRange(SaveUtil.loadMp3Info());
    }

    /// <summary>
    /// isCheckNew: 背包中有新唱片时先询问是否放入唱片机（二次确认13），确认后再次以false打开
    /// </summary>
    public void openMp3(GameObject btn, bool isCheckNew)
    {
        // A call while the window is open closes it, whatever isCheckNew is.
        if (uiMp3Main.activeSelf)
        {
            mp3CloseBtnClick(null);
            return;
        }
        // Only this path checks the window timer and other open windows. Type 14 items are queued
        // and confirmation 13 is asked; opening resumes on a later call with false.
        if (isCheckNew)
        {
            if (Time.time <= timeCanOpenWindow || isOpenAnyWindow)
            {
                return;
            }
            List<CollectObj> newList = MyGameGolbal.playerObj.itemListObj.getItemsByType(14);
            if (newList.Count > 0)
            {
                mp3ReadyAddKeyList.Clear();
                for (int i = 0; i < newList.Count; i++)
                {
                    mp3ReadyAddKeyList.Add((string)newList[i].data_key);
                }
                openTwiceOk(13);
                return;
            }
        }
        // 确认放入后唱片已从背包移除（SaveUtil.addMp3Info已记录），取消则仍在背包中
        for (int i = 0; i < mp3ReadyAddKeyList.Count; i++)
        {
            // A queued key counts as owned only once it is gone from the inventory, and it is
            // added once, so declined records stay in the bag and duplicates are avoided.
            string key = mp3ReadyAddKeyList[i];
            if (MyGameGolbal.playerObj.itemListObj.getItem(key) == null && !mp3OwnKeyList.Contains(key))
            {
                mp3OwnKeyList.Add(key);
            }
        }
        // The queue is emptied even if openWindow then refuses; the owned list has already been
        // updated.
        mp3ReadyAddKeyList.Clear();
        if (!openWindow(true, true))
        {
            return;
        }
        uiMp3Main.SetActive(true);
        // One item per owned record; mp3CloseBtnClick destroys them, so every open rebuilds the
        // list.
        for (int i = 0; i < mp3OwnKeyList.Count; i++)
        {
            GameObject mp3Go = NGUITools.AddChild(uiMp3Grid, mp3ItemPb);
            mp3Go.GetComponent<UI_Mp3_Item>().init(new GDEItemRootData(mp3OwnKeyList[i]));
            uiMp3ItemList.Add(mp3Go);
        }
        mp3_null_tip.SetActive(mp3OwnKeyList.Count == 0);
        mp3ScrollView.ResetPosition();
        mp3Grid.Reposition();
        AudioController.Play("ui_open_achieve");
    }

    /// <summary>
    /// Destroys the record items and clears the selected record.
    /// </summary>
    private void mp3CloseBtnClick(GameObject btn)
    {
        closeWindow(true, btn != null);
        uiMp3Main.SetActive(false);
        for (int i = 0; i < uiMp3ItemList.Count; i++)
        {
            mp3Grid.RemoveChild(uiMp3ItemList[i].transform);
            UnityEngine.Object.DestroyImmediate(uiMp3ItemList[i]);
        }
        uiMp3ItemList.Clear();
        MyGameGolbal.last_click_mp3_item_js = null;
    }
    #endregion

    #region 充值
    /// <summary>
    /// Builds one item per charge record once, at init, after destroying any earlier items.
    /// openCharge only shows and lays out these same items.
    /// </summary>
    public void initCharge()
    {
        UIEventListener.Get(charge_close_btn).onClick = chargeCloseBtnClick;
        chargeGrid.repositionNow = true;
        chargeGrid.hideInactive = true;
        for (int i = 0; i < uiChargeItemList.Count; i++)
        {
            chargeGrid.RemoveChild(uiChargeItemList[i].transform);
            UnityEngine.Object.DestroyImmediate(uiChargeItemList[i]);
        }
        uiChargeItemList.Clear();
        List<GDEChargeRootData> chargeList = GDEDataManager.GetAllItems<GDEChargeRootData>();
        if (chargeList != null)
        {
            for (int i = 0; i < chargeList.Count; i++)
            {
                GameObject chargeGo = NGUITools.AddChild(uiChargeGrid, chargeItemPb);
                chargeGo.GetComponent<UI_ChargeItem>().init(chargeList[i]);
                uiChargeItemList.Add(chargeGo);
            }
        }
        chargeScrollView.ResetPosition();
        chargeGrid.Reposition();
        uiChargeMain.SetActive(false);
    }

    public void openCharge(GameObject btn)
    {
        if (Time.time > timeCanOpenWindow)
        {
            if (!uiChargeMain.activeSelf)
            {
                // Through short-circuit evaluation, openWindow is not called at all when another
                // window is already open.
                if (isOpenAnyWindow || !openWindow(true, true))
                {
                    return;
                }
                uiChargeMain.SetActive(true);
                chargeScrollView.ResetPosition();
                chargeGrid.Reposition();
                AudioController.Play("ui_open_achieve");
            }
            else
            {
                chargeCloseBtnClick(null);
            }
        }
    }

    /// <summary>
    /// Hides the charge window and any open item-info panel.
    /// </summary>
    private void chargeCloseBtnClick(GameObject btn)
    {
        closeWindow(true, btn != null);
        uiChargeMain.SetActive(false);
        closeBaseItemInfo();
    }
    #endregion

    #region 特殊任务
    /// <summary>
    /// Keeps only quest records whose key starts with "active_quest_". Each slot of
    /// activeQuestOverArr takes its saved count from the '|'-separated string, and falls back to
    /// the daily count when the entry is missing or not a number. E.g. "1|abc" with two slots gives
    /// 1 and 2.
    /// </summary>
    public void initActiveQuest()
    {
        UIEventListener.Get(active_quest_close_btn).onClick = activeQuestCloseClick;
        activeQuestGrid.repositionNow = true;
        activeQuestGrid.hideInactive = true;
        uiActiveQuestMain.SetActive(false);
        activeQuestList.Clear();
        List<GDEQuestRootData> allQuest = GDEDataManager.GetAllItems<GDEQuestRootData>();
        if (allQuest != null)
        {
            for (int i = 0; i < allQuest.Count; i++)
            {
                if (allQuest[i].Key.StartsWith("active_quest_"))
                {
                    activeQuestList.Add(allQuest[i]);
                }
            }
        }
        string[] overArr = SaveUtil.loadActiveQuestAbout().Split('|');
        for (int i = 0; i < activeQuestOverArr.Length; i++)
        {
            // 已保存的剩余次数
            int saved;
            activeQuestOverArr[i] = (i < overArr.Length && int.TryParse(overArr[i], out saved)) ? saved : ACTIVE_QUEST_DAY_TIMES;
        }
    }

    /// <summary>
    /// Opening waits for the server time, and the pending flag blocks repeat requests until a
    /// callback clears it.
    /// </summary>
    public void openActiveQuest()
    {
        if (Time.time <= timeCanOpenWindow)
        {
            return;
        }
        if (uiActiveQuestMain.activeSelf)
        {
            activeQuestCloseClick(null);
            return;
        }
        if (isOpenAnyWindow || isReadyOpenActiveQuestNeting)
        {
            return;
        }
        isReadyOpenActiveQuestNeting = true;
        showUiLoadingAnim();
        MyPlayFabUtil.getServerTime(openActiveQuestSucc, openActiveQuestErr);
    }

    /// <summary>
    /// 按服务器时间的星期排序：今天开放的任务在前（前2个可进行，各有每日次数），其余显示开放时间
    /// </summary>
    private void openActiveQuestSucc(GetTimeResult request)
    {
        isReadyOpenActiveQuestNeting = false;
        hideUiLoadingAnim();
        // 每天早晨5点刷新次数
        if (DateTime.Compare(request.Time, nextActiveQuestRefreshTimeServer) >= 0)
        {
            // The refresh time is unset (DateTime.MinValue) on the first open after start, so
            // saved counts are kept and only the next refresh time is set. On later opens past
            // that time, every slot resets to the daily count and is saved.
            if (nextActiveQuestRefreshTimeServer != DateTime.MinValue)
            {
                for (int i = 0; i < activeQuestOverArr.Length; i++)
                {
                    activeQuestOverArr[i] = ACTIVE_QUEST_DAY_TIMES;
                }
                SaveUtil.saveActiveQuestAbout();
            }
            nextActiveQuestRefreshTimeServer = ClacUtil.getMorning5Time(request.Time);
        }
        // The count refresh has already happened even if the window then fails to open.
        if (isOpenAnyWindow || !openWindow(true, true))
        {
            return;
        }
        uiActiveQuestMain.SetActive(true);
        // A quest is open today when value1 ≤ today ≤ value2. At most activeQuestOverArr.Length
        // quests open, so with 2 slots a third matching quest goes to the closed list.
        int today = ClacUtil.getDayOfWeek(request.Time);
        List<GDEQuestRootData> openList = new List<GDEQuestRootData>();
        List<GDEQuestRootData> closeList = new List<GDEQuestRootData>();
        for (int i = 0; i < activeQuestList.Count; i++)
        {
            GDEQuestRootData quest = activeQuestList[i];
            if (openList.Count < activeQuestOverArr.Length && quest.value1 <= today && today <= quest.value2)
            {
                openList.Add(quest);
            }
            else
            {
                closeList.Add(quest);
            }
        }
        // Open quests come first, followed by the closed ones in their original order.
        openList.AddRange(closeList);
        for (int i = 0; i < openList.Count; i++)
        {
            // Open quests get index 0..k-1, which matches their slot in activeQuestOverArr. Closed
            // quests get Length + i, so with 1 open, 3 closed and 2 slots the indexes are 0, 3, 4,
            // 5.
            GameObject questGo = NGUITools.AddChild(uiActiveQuestGrid, activeQuestItemPb);
            UI_ActiveQuestItem questJs = questGo.GetComponent<UI_ActiveQuestItem>();
            // 今天不开放的任务序号从2开始，只显示开放时间
            questJs.init(openList[i], i < openList.Count - closeList.Count ? i : activeQuestOverArr.Length + i);
            uiActiveQuestItemList.Add(questGo);
        }
        activeQuestScrollView.ResetPosition();
        activeQuestGrid.Reposition();
        AudioController.Play("ui_open_achieve");
    }

    /// <summary>
    /// Only clears the pending state and reports the network error; the window stays closed.
    /// </summary>
    private void openActiveQuestErr(PlayFabError error)
    {
        isReadyOpenActiveQuestNeting = false;
        hideUiLoadingAnim();
        showErrTxt("刷新失败，请确保网络通畅", 2f);
    }

    /// <summary>
    /// Destroys the quest items so the next open can rebuild them from fresh server time.
    /// </summary>
    public void activeQuestCloseClick(GameObject btn)
    {
        if (uiActiveQuestMain.activeSelf)
        {
            closeWindow(true, btn != null);
        }
        uiActiveQuestMain.SetActive(false);
        closeBaseItemInfo();
        for (int i = 0; i < uiActiveQuestItemList.Count; i++)
        {
            activeQuestGrid.RemoveChild(uiActiveQuestItemList[i].transform);
            UnityEngine.Object.DestroyImmediate(uiActiveQuestItemList[i]);
        }
        uiActiveQuestItemList.Clear();
    }
    #endregion

    #region 路径指引箭头
    /// <summary>
    /// Sets the show flag and applies the arrow state at once.
    /// </summary>
    public void showWayArrow()
    {
        isShowArrow = true;
        updateWayArrowDir();
    }

    /// <summary>
    /// 关闭设置时只隐藏箭头，保留指引，重新打开设置后箭头恢复
    /// </summary>
    public void hideWayArrow()
    {
        // The flag is cleared only while a guide target setting is active; the arrow image is
        // hidden either way.
        if (curArrowSet)
        {
            isShowArrow = false;
        }
        way_arrow_img.gameObject.SetActive(false);
    }

    /// <summary>
    /// 箭头指向MyGameGolbal.wayArrowTarget（箭头图片朝右为0度）
    /// </summary>
    private void updateWayArrowDir()
    {
        // The arrow needs the show flag, curArrowSet, a target and the player view. Its active
        // state is changed only when it differs.
        bool isShow = isShowArrow && curArrowSet && MyGameGolbal.wayArrowTarget != null && MyGameGolbal.playerViewJs != null;
        if (way_arrow_img.gameObject.activeSelf != isShow)
        {
            way_arrow_img.gameObject.SetActive(isShow);
        }
        if (!isShow)
        {
            return;
        }
        // Uses the world-space offset from player to target and ignores z. Atan2 gives 90° for a
        // target straight up, 180° for one to the left and -90° for one below, matching an image
        // that faces right at 0°.
        Vector3 dir = MyGameGolbal.wayArrowTarget.position - MyGameGolbal.playerViewJs.transform.position;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        way_arrow_img.localEulerAngles = new Vector3(0f, 0f, angle);
    }
    #endregion
}
