/*
 * Runs several in-game dialogs and timed actions on the main UI object: crafting material slots, a
 * yes/no confirmation dialog, a two-button choice dialog, a panel for using several speed-up items
 * at once, applying those items to running timers, a piggy bank and a rest action that both read
 * server time, and a jump to a fixed map. The two dialogs work in pairs: an open method stores a
 * type code in a global field, the button handler branches on that code, and a close method resets
 * it to 0. The code must therefore be stored before the button is pressed. Map switches follow one
 * fixed order: set the map, area and save point, raise MyGameGolbal.isChangeMapIng, reset the
 * player view, then ask the main service to load the map. The piggy bank and rest actions each use
 * a busy flag. The flag is cleared in both the success and the error callback, so only one
 * server-time request of each kind is pending at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime;
using PlayFab.ClientModels;
using PlayFab;
using System.Text;
using UnityEngine.UI;
public partial class V_Gameing_UI_Root : MonoBehaviour
{
    /// <summary>
    /// Fills crafting slot idx for material key needing count units and returns 1 when the slot is
    /// satisfied, otherwise 0. A count of 0 counts as satisfied and hides the slot. Only non-zero
    /// slots append key to makeSysMerArr, and the click handlers read that list by slot number
    /// minus one.
    /// </summary>
    private int updateMakeSysMetrial(int count, string key, int idx)
    {
        int isPass = 0;
        if (count != 0)
        {
            makeSysMerArr.Add(key);
            GameDataEditor.GDEItemRootData curBaseItemData = ClacUtil.ClacTrueItemBaseData(key);
            Sprite NewSprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + curBaseItemData.rarity, typeof(Sprite)) as Sprite;
            makeSysMaterialRarityArr[idx].nextSprite = NewSprite;
            Sprite NewSprite1 = Resources.Load("Res_Texture/item/item_" + curBaseItemData.imgId, typeof(Sprite)) as Sprite;
            makeSysMaterialIconArr[idx].nextSprite = NewSprite1;
            int bagHave = 0;
            // A material the bag does not hold returns null, so the owned amount stays 0.
            CollectObj tmpItem = MyGameGolbal.playerObj.itemListObj.getItem(key);
            if (tmpItem != null)
            {
                bagHave = (int)tmpItem.count;
            }
            // Example: needing 3 with 5 owned shows "3/5" and passes. With 2 owned, the owned
            // number is wrapped in a bracketed colour tag that ends with [-], and the slot fails.
            if (bagHave >= count)
            {
                isPass = 1;
                makeSysMaterialNumArr[idx].text = count.ToString() + "/" + bagHave;
            }
            else
            {
                makeSysMaterialNumArr[idx].text = count.ToString() + "/[FF082B]" + bagHave + "[-]";
            }
            makeSysMaterialIconArr[idx].gameObject.SetActive(true);
            makeSysMaterialNumArr[idx].gameObject.SetActive(true);
        }
        else
        {
            // An unused slot still passes, so it never blocks the total. Its rarity frame falls
            // back to the rarity-1 sprite so no old material's frame is left behind.
            isPass = 1;
            makeSysMaterialIconArr[idx].gameObject.SetActive(false);
            makeSysMaterialNumArr[idx].gameObject.SetActive(false);
            Sprite NewSprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_1", typeof(Sprite)) as Sprite;
            makeSysMaterialRarityArr[idx].nextSprite = NewSprite;
        }
        return isPass;
    }

    /// <summary>
    /// Each of these six handlers maps one slot button to its 1-based slot number.
    /// </summary>
    private void makeSysMateriaClick1(GameObject btn)
    {
        makeSysMateriaClick(1);
    }
    private void makeSysMateriaClick2(GameObject btn)
    {
        makeSysMateriaClick(2);
    }
    private void makeSysMateriaClick3(GameObject btn)
    {
        makeSysMateriaClick(3);
    }
    private void makeSysMateriaClick4(GameObject btn)
    {
        makeSysMateriaClick(4);
    }
    private void makeSysMateriaClick5(GameObject btn)
    {
        makeSysMateriaClick(5);
    }
    private void makeSysMateriaClick6(GameObject btn)
    {
        makeSysMateriaClick(6);
    }

    /// <summary>
    /// idx is 1-based. The Count check keeps idx - 1 inside makeSysMerArr, so a click on a slot
    /// past the listed materials does nothing. The info view gets a count of 0 because it shows
    /// only the material's base data.
    /// </summary>
    private void makeSysMateriaClick(int idx)
    {
        if (makeSysMerArr.Count >= idx)
        {
            showBaseItemInfo(new CollectObj(makeSysMerArr[idx - 1], 0), 0, true);
        }
    }




    #region 二次确认
    /// <summary>
    /// Stores type in MyGameGolbal.gb_cur_twice_ok_type so that twiceOkBtnClick knows which action
    /// to run, then shows the panel. value is used only by type 4 (chapter number) and type 14
    /// (sale price). An unmatched type still shows the panel, with the text and stored type left as
    /// they were.
    /// </summary>
    public void openTwiceOk(int type, int value = 0)
    {
        AudioController.Play("ui_alert");
        if (type == 1)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 1;
            twiceOkTxt.text = "确定要分解该道具吗？\n(分解后无法恢复)";
        }
        else if (type == 2)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 2;
            twiceOkTxt.text = "确定消耗1个天赋点升级该天赋吗？";
        }
        else if (type == 3)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 3;
            twiceOkTxt.text = "确定要返回避难所吗？";
        }
        else if (type == 4)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 4;
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("确定要快速探索第");
            sb1.Append(value);
            sb1.Append("章吗？");
            twiceOkTxt.text = sb1.ToString();
        }
        else if (type == 5)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 5;
            string costTxt = string.Empty;
            if (MyGameGolbal.playerObj.isOpenBaseCity)
            {
                costTxt = "\n(消耗10点健康值)";
            }
            twiceOkTxt.text = "确定要重新开始该章节吗？" + costTxt;
        }
        else if (type == 6)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 6;
            twiceOkTxt.text = "确定离开游戏吗？\n(游戏已自动存档到最近的存储点)";
        }
        else if (type == 7)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 7;
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("确定要快速探索1至");
            // The range ends one below the current progress id, so it lists only floors already
            // passed. Example: a progress id of 12 gives floors 1 to 11.
            sb1.Append(MyGameGolbal.playerObj.getCurDeepHole1000ProcessId() - 1);
            sb1.Append("层吗？");
            twiceOkTxt.text = sb1.ToString();
        }
        else if (type == 8)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 8;
            twiceOkTxt.text = "确定要返回营地吗？";
        }
        else if (type == 9)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 9;
            twiceOkTxt.text = "确定前往下一章吗？";
        }
        else if (type == 10)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 10;
            twiceOkTxt.text = "确定重置天赋吗？";
        }
        else if (type == 11)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 11;
            twiceOkTxt.text = "是否立刻休息？\n(可恢复50点健康值)";
        }
        else if (type == 12)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 12;
            twiceOkTxt.text = "是否打开存钱罐？\n(每隔一段时间可领取一些硬币)";
        }
        else if (type == 13)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 13;
            twiceOkTxt.text = "你的背包中有新的唱片，\n是否放入唱片机？";
        }
        else if (type == 14)
        {
            MyGameGolbal.gb_cur_twice_ok_type = 14;
            twiceOkTxt.text = "确定要出售该宠物吗?\n售价:"+ value + "硬币";
        }
        twiceOkBg.SetActive(true);
    }
    /// <summary>
    /// Runs the action for the stored confirmation type. Most branches fall through to closeTwiceOk
    /// and the click sound. Type 4 with too little health returns before closing, so the dialog
    /// stays open. Type 1 with a blocked item and type 5 with too little health close it themselves
    /// before returning.
    /// </summary>
    public void twiceOkBtnClick(GameObject btn)
    {
        if (MyGameGolbal.gb_cur_twice_ok_type == 1)//分解该装备
        {
            if (MyGameGolbal.gb_cur_del_item != null)
            {
                // An item for which getEquipTypeInAll is true is refused, as the message says, and
                // stays in the bag.
                if (MyGameGolbal.gb_cur_del_item.collectObj.getEquipTypeInAll())
                {
                    showErrTxt("该装备在另一组套装中，无法分解", 3f);
                    closeTwiceOk();
                    AudioController.Play("ui_click");
                    return;
                }
                else
                {
                    MyGameGolbal.gb_cur_del_item.resolveThisItem();
                    // The pending item is cleared right after it is resolved, so a later
                    // confirmation cannot resolve it again.
                    MyGameGolbal.gb_cur_del_item = null;
                    AudioController.Play("ui_del");
                }
            }
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 2)
        {
            //学习该天赋
            if (MyGameGolbal.last_click_talent_item_js != null)
            {
                TalentObj curTalentObj = MyGameGolbal.last_click_talent_item_js.talentObj_a;
                // Level 5 is the cap. At the cap nothing changes, but the dialog still closes.
                if ((int)curTalentObj.curLevel < 5)
                {
                    //强化多一颗健康就加血上限
                    int beforeStrHp = (int)MyGameGolbal.playerObj.maxHp;
                    curTalentObj.curLevel++;
                    MyGameGolbal.playerObj.talentListObj.useOnePoint();
                    SaveUtil.SavePlayerTalentList(MyGameGolbal.last_click_talent_item_js.curColArr, (int)curTalentObj.col);
                    MyGameGolbal.playerObj.talentListObj.updateTalentSkill();
                    MyGameGolbal.playerObj.updateAllCur();
                    updateTalentListView();
                    talent_free_point_txt.text = "剩余点数: " + MyGameGolbal.playerObj.talentListObj.freeTalentPoint.ToString();
                    showTalentInfo(MyGameGolbal.last_click_talent_item_js);
                    showAlertTxt("升级天赋成功!", 1.0f);
                    if (curTalentObj.baseData.type == 2)
                    {
                        // maxHp was read before the level rose, and updateAllCur recomputed it.
                        // For type-2 talents the gain is added to current HP. Example: a maximum
                        // going from 100 to 120 also heals 20.
                        int addMaxHp = (int)MyGameGolbal.playerObj.maxHp - beforeStrHp;
                        MyGameGolbal.playerObj.changeHp(addMaxHp);
                    }
                }
            }
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 3)
        {
            goToBaseCity();
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 4)
        {
            // Quick chapter exploration needs at least 20 health. The check runs here, on confirm,
            // not when the dialog opens.
            if (MyGameGolbal.cur_player_heal < 20)
            {
                MyGameGolbal.vGameingUIRoot.showErrTxt("健康值不足，需要至少20点，请等待恢复.", 2f);
                return;
            }
            rushNow();
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 5)
        {
            //重新开始，需要窗口已载入地图完毕才开始，重新运行地图
            //重新开始该章节
            closePauseBtnClick(null);
            //需要消耗10点健康值
            if (MyGameGolbal.cur_player_heal >= 10)
            {
                // The 10 points are taken and saved before the map reloads.
                MyGameGolbal.cur_player_heal -= 10;
                SaveUtil.savePlayerHeal();
            }
            else
            {
                MyGameGolbal.vGameingUIRoot.showErrTxt("健康值不足，需要至少10点，请等待恢复.", 2f);
                closeTwiceOk();
                return;
            }
            AudioController.Stop("playerMove1");
            int curMapId = MyGameGolbal.playerObj.getCurMapId();
            MyGameGolbal.playerObj.setCurMapId(curMapId, false);
            // Chapter 1 restarts in area1, and every other chapter in area0.
            if (curMapId == 1)
            {
                MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area1, false);
            }
            else
            {
                MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
            }
            // Of the three position setters, only the save point call passes true. The map and
            // area calls before it pass false.
            MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
            // A non-zero testRestartAreaId replaces the area chosen above, after the save point
            // has been reset.
            if (testRestartAreaId != 0)
            {
                MyGameGolbal.playerObj.setCurAreaId(testRestartAreaId, true);
            }

            // The map-changing flag is raised before the view reset and the map load, which
            // matches the other map switches in this file.
            MyGameGolbal.isChangeMapIng = true;
            MyGameGolbal.playerViewJs.loadNewMapReset();
            MyGameGolbal.mainService.GetComponent<V_GameingMainService>().loadMainMap(curMapId);
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 6)
        {
           Application.Quit();
        }
        else if(MyGameGolbal.gb_cur_twice_ok_type == 7)
        {
            rushDeepHole1000Now();
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 8)
        {
            goToBaseCity(2);
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 9)
        {
            goToMap(2);
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 10)
        {
            // Talent reset is paid with the last clicked bag item. Its count drops by one, its
            // slot refreshes, and then the bag records the use before the item info closes.
            MyGameGolbal.playerObj.talentListObj.resetAllTalent();
            MyGameGolbal.playerObj.updateAllCur();
            updateTalentListView();
            MyGameGolbal.last_click_bag_item_js.collectObj.count--;
            MyGameGolbal.last_click_bag_item_js.updateInfo();
            MyGameGolbal.playerObj.useItemForBag(MyGameGolbal.last_click_bag_item_js.collectObj);
            closeItemInfo();
            showAlertTxt("天赋已重置", 5f);
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 11)
        {
            sleepNow();
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 12)
        {
            openPiggyNow();
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 13)
        {
            // Every type-14 item in the bag is registered in the record list by its data key and
            // removed from the bag. The player view then reopens.
            List<CollectObj> allItemList = MyGameGolbal.playerObj.itemListObj.getItemsByType(14);
            for (int i = 0; i < allItemList.Count; i++)
            {
                SaveUtil.addMp3Info((string)allItemList[i].data_key);
                MyGameGolbal.playerObj.itemListObj.delItem(allItemList[i]);
            }
            openMp3(null, false);
        }
        else if (MyGameGolbal.gb_cur_twice_ok_type == 14)
        {
            // Selling adds sell_price as an "other3" item and then removes the pet from both the
            // item list and the on-screen pet list.
            UI_PetItem last_item = MyGameGolbal.last_click_pet_item_js;
            showAlertTxt(LangUtil.getTrue(last_item.collectObj.baseData, 1) + "出售成功，获得" + last_item.sell_price + "硬币", 5f);
            MyGameGolbal.playerObj.itemListObj.pickItem(new CollectObj("other3", last_item.sell_price), false);
            MyGameGolbal.playerObj.itemListObj.delItem(last_item.collectObj);
            MyGameGolbal.vGameingUIRoot.delOnePetInList(last_item);
        }
        closeTwiceOk();
        AudioController.Play("ui_click");
    }
    public void twiceCancelBtnClick(GameObject btn)
    {
        // For type 13, cancelling also reopens the view without moving any items.
        if (MyGameGolbal.gb_cur_twice_ok_type == 13)
        {
            //取消删除
            openMp3(null, false);
        }
        closeTwiceOk();
        AudioController.Play("ui_click");
    }
    /// <summary>
    /// Clears the pending item and resets the type to 0, so a stale type cannot trigger on a later
    /// confirm.
    /// </summary>
    public void closeTwiceOk()
    {
        MyGameGolbal.gb_cur_del_item = null;
        MyGameGolbal.gb_cur_twice_ok_type = 0;
        twiceOkBg.SetActive(false);
    }
    #endregion

    #region 二次选择 object type
    /// <summary>
    /// Shows the two-button choice and stores its type in MyGameGolbal.gb_cur_choose_type and value
    /// in choose_tmp_value. The button handlers read both, and closeChoose resets them.
    /// </summary>
    public void openChoose(int type, int value = 0)
    {
        AudioController.Play("ui_alert");
        choose_close_btn.SetActive(true);
        if (type == 1)
        {
            MyGameGolbal.gb_cur_choose_type = 1;
            chooseTxt.text = "前往下一章或返回避难所?\n(进入下一章消耗10点健康值)";
            chooseBtnTxt1.text = "下一章";
            chooseBtnTxt2.text = "避难所";
            choose_tmp_value = value;
            // On map 8 the close button is hidden, so the player has to pick one of the two
            // buttons.
            if (MyGameGolbal.playerObj.getCurMapId() == 8)
            {
                choose_close_btn.SetActive(false);
            }
            //将主角传送门改为选定章节
            if (value == 3 || value == 5 || value == 7 || value == 9 || value == 11 || value == 13 || value == 15 || value == 17)
            {
                if (value > Consts.const_cur_version_chapter_open_number)
                {
                    value = Consts.const_cur_version_chapter_open_number;
                }
                MyGameGolbal.playerObj.setCurMapId(value, false);
                MyGameGolbal.playerObj.setChapterProcessId(value);
                MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
                MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
            }
        }
        else if (type == 2)
        {
            MyGameGolbal.gb_cur_choose_type = 2;
            chooseTxt.text = "发现上次进行该章节的进度存储，\n是否继续该进度？";
            chooseBtnTxt1.text = "重头开始";
            chooseBtnTxt2.text = "继续进度";
            choose_tmp_value = value;
        }
        else if (type == 3)
        {
            MyGameGolbal.gb_cur_choose_type = 3;
            chooseTxt.text = "前往下一章，或选择指定章节？";
            chooseBtnTxt1.text = "选择章节";
            chooseBtnTxt2.text = "下一章";
        }
        chooseBg.SetActive(true);
        // Paired with the closeWindow call in closeChoose.
        openWindow(false, true);
    }
    public void chooseCloseBtnClick(GameObject btn)
    {
        if (chooseBg.activeSelf)
        {
            closeChoose();
        }
    }
    /// <summary>
    /// Type 1 costs 10 health before moving to the stored chapter. If health is short it returns
    /// with the dialog still open. Type 2 restarts the last clicked chapter from its start at that
    /// chapter's difficulty. Type 3 closes the dialog and opens chapter selection.
    /// </summary>
    public void chooseBtn1Click(GameObject btn)
    {
        AudioController.Play("ui_click");
        if (MyGameGolbal.gb_cur_choose_type == 1)
        {
            if (MyGameGolbal.cur_player_heal >= 10)
            {
                MyGameGolbal.cur_player_heal -= 10;
                SaveUtil.savePlayerHeal();
                goToMap(choose_tmp_value);
            }
            else
            {
                MyGameGolbal.vGameingUIRoot.showErrTxt("健康值不足，需要至少10点，请等待恢复.", 2f);             
                return;
            }
            closeChoose();
        }
        else if (MyGameGolbal.gb_cur_choose_type == 2)
        {
            int curMapId = MyGameGolbal.last_click_chapter_item_js.chapterBase.chapter_id;
            MyGameGolbal.playerObj.setCurDifficult(MyGameGolbal.last_click_chapter_item_js.chapterBase.difficult, false);
            MyGameGolbal.playerObj.setCurMapId(curMapId, false);
            // As in the restart path, chapter 1 begins in area1 and every other chapter in area0.
            if (curMapId == 1)
            {
                MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area1, false);
            }
            else
            {
                MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
            }
            MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
            chapterCloseBtnClick(null);
            //重新开始该章节
            MyGameGolbal.isChangeMapIng = true;
            MyGameGolbal.playerViewJs.loadNewMapReset();
            MyGameGolbal.mainService.GetComponent<V_GameingMainService>().loadMainMap(curMapId);
            closeChoose();
        }
        else if (MyGameGolbal.gb_cur_choose_type == 3)
        {
            closeChoose();
            //打开二次选择 - 选择章节
            MyGameGolbal.vGameingUIRoot.openChapter(1);
        }
    }

    /// <summary>
    /// Type 1 returns to the camp map. Type 2 resumes saved chapter progress. Type 3 costs 10
    /// health to go to map 4. If health is short, type 3 returns with the dialog still open.
    /// </summary>
    public void chooseBtn2Click(GameObject btn)
    {
        AudioController.Play("ui_click");
        if (MyGameGolbal.gb_cur_choose_type == 1)
        {
            goToBaseCity();
        }
        else if (MyGameGolbal.gb_cur_choose_type == 2)
        {
            //继续进度
            string[] lastProInfo = SaveUtil.loadLastChapterProgress();
            int diff = int.Parse(lastProInfo[0]);
            int mapId = int.Parse(lastProInfo[1]);
            Player_in_area_id areaId = (Player_in_area_id)System.Enum.Parse(typeof(Player_in_area_id), lastProInfo[2]);
            int checkPointId = int.Parse(lastProInfo[3]);
            MyGameGolbal.playerObj.setCurDifficult(diff, false);
            MyGameGolbal.playerObj.setCurMapId(mapId, false);
            MyGameGolbal.playerObj.setCurAreaId(areaId, false);
            MyGameGolbal.playerObj.setCurAreaSavePointId(checkPointId, true);
            chapterCloseBtnClick(null);
            MyGameGolbal.isChangeMapIng = true;
            MyGameGolbal.playerViewJs.loadNewMapReset();
            MyGameGolbal.mainService.GetComponent<V_GameingMainService>().loadMainMap(mapId);
        }
        else if (MyGameGolbal.gb_cur_choose_type == 3)
        {
            if (MyGameGolbal.cur_player_heal >= 10)
            {
                MyGameGolbal.cur_player_heal -= 10;
                SaveUtil.savePlayerHeal();
                goToMap(4);
            }
            else
            {
                MyGameGolbal.vGameingUIRoot.showErrTxt("健康值不足，需要至少10点，请等待恢复.", 2f);
                return;
            }
        }
        closeChoose();
    }
    /// <summary>
    /// Resets the choice type and stored value so the next openChoose starts clean.
    /// </summary>
    public void closeChoose()
    {
        MyGameGolbal.gb_cur_choose_type = 0;
        choose_tmp_value = 0;
        chooseBg.SetActive(false);
        closeWindow(false, false, false);
    }
    #endregion

    #region 使用道具增加计时器功能
    /// <summary>
    /// Prepares the quantity panel for speed-up item item. type picks the deadline being shortened.
    /// The panel starts at the largest useful count, which is the number of items needed to cover
    /// the remaining wait, capped at what the bag holds.
    /// </summary>
    public void openUseMore(CollectObj item, int type/*1计时器工作，2计时器升级，3幸存者任务加速*/)
    {
        AudioController.Play("ui_alert");
        curUseMoreCount = 1;
        GameDataEditor.GDEItemRootData curBaseData = item.baseData;
        use_more_item_name.text = LangUtil.getTrue(curBaseData, 1);
        //设置图标
        Sprite NewSprite = Resources.Load("Res_Texture/item/item_" + curBaseData.imgId, typeof(Sprite)) as Sprite;
        use_more_item_icon.nextSprite = NewSprite;
        //设置品质背景
        NewSprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + curBaseData.rarity, typeof(Sprite)) as Sprite;
        use_more_item_rarity.nextSprite = NewSprite;
        // Types other than 1 to 3 keep this default, the work timer's deadline.
        DateTime workCellTime = curWorkScienceOverTime;
        if (type == 1)
        {
            workCellTime = curWorkScienceOverTime;
        }
        else if (type == 2)
        {
            workCellTime = curBaseCityLevelUpOverTime;
        }
        else if (type == 3)
        {
            workCellTime = MyGameGolbal.last_click_survior_quest_speed_up_js.surviorQuestObj.overTime;
        }
        // Only the size of the gap is kept, not which way it points.
        int waitSecond = Mathf.Abs(Convert.ToInt32(ClacUtil.twoTimeSkipSecond(DateTime.Now, workCellTime)));
        // value2 is the number of seconds one item removes.
        curOneSpeedSecond = Convert.ToInt32(item.baseData.value2);
        // The division is done in floating point so the ceiling rounds the count up: 250 s left
        // at 100 s per item gives 3.
        curUseMoreMaxCount = Mathf.CeilToInt(waitSecond / (float)curOneSpeedSecond);
        // Example: 3 items are needed but only 2 owned, so the maximum becomes 2.
        if (curUseMoreMaxCount > (int)item.count)
        {
            curUseMoreMaxCount = (int)item.count;
        }
        use_more_item_count_txt.text = "使用数量: " + curUseMoreMaxCount + "/" + curUseMoreMaxCount;
        use_more_item_time_txt.text = "加速时间: " + ClacUtil.getTimeStrBySecond(curUseMoreMaxCount * curOneSpeedSecond);
        curUseMoreCount = curUseMoreMaxCount;
        // A zero maximum means either no wait remains or the bag
        // count is zero. No panel opens in that case, and the add and remove buttons ignore
        // clicks.
        if (curUseMoreMaxCount == 0)
        {
            showAlertTxt("无需再使用多个，只需1个即可完成", 3.0f);
            return;
        }
        useMoreMain.SetActive(true);
    }
    public void useMoreCloseBtnClick(GameObject btn)
    {
        if (useMoreMain.activeSelf)
        {
            useMoreMain.SetActive(false);
        }
    }
    /// <summary>
    /// Lowers the count but never below 1. The slider is kept at count / max. Example: 2 of 4 sets
    /// 0.5.
    /// </summary>
    private void useMoreDelBtnClick(GameObject btn)
    {
        if (curUseMoreMaxCount == 0)
        {
            return;
        }
        curUseMoreCount--;
        if (curUseMoreCount == 0)
        {
            curUseMoreCount = 1;
        }
        use_more_item_pro.value = curUseMoreCount / (float)curUseMoreMaxCount;
        updateUseMoreTxt();
    }
    /// <summary>
    /// Raises the count up to the maximum and updates the slider and texts in the same way as the
    /// remove button.
    /// </summary>
    private void useMoreAddBtnClick(GameObject btn)
    {
        if (curUseMoreMaxCount == 0)
        {
            return;
        }
        curUseMoreCount++;
        if (curUseMoreCount > curUseMoreMaxCount)
        {
            curUseMoreCount = curUseMoreMaxCount;
        }
        use_more_item_pro.value = curUseMoreCount / (float)curUseMoreMaxCount;
        updateUseMoreTxt();
    }
    /// <summary>
    /// Applies the chosen count to the last clicked timer item, refreshes that item's button, and
    /// hides the panel. A count of 0, which the slider can produce, is refused.
    /// </summary>
    private void useMoreBtnClick(GameObject btn)
    {
        if (curUseMoreCount == 0)
        {
            showAlertTxt("至少使用1个", 1f);
            return;
        }
        useTimerItemNow(MyGameGolbal.last_click_timer_item_js.collectObj, curUseMoreCount);
        MyGameGolbal.last_click_timer_item_js.updateBtn();
        if (useMoreMain.activeSelf)
        {
            useMoreMain.SetActive(false);
        }
    }
    /// <summary>
    /// Turns the slider position back into a count by rounding up. Example: a maximum of 4 at 0.3
    /// gives ceil(1.2) = 2. A value of 0 gives 0, which the use button then rejects.
    /// </summary>
    public void useMoreSliderChangeValue()
    {
        int newCur = Mathf.CeilToInt(curUseMoreMaxCount * use_more_item_pro.value);
        if (curUseMoreCount != newCur)
        {
            curUseMoreCount = newCur;
            use_more_item_count_txt.text = "使用数量: " + newCur + "/" + curUseMoreMaxCount;
            use_more_item_time_txt.text = "加速时间: " + ClacUtil.getTimeStrBySecond(newCur * curOneSpeedSecond);
        }
    }
    public void updateUseMoreTxt()
    {
        use_more_item_count_txt.text = "使用数量: " + curUseMoreCount + "/" + curUseMoreMaxCount;
        use_more_item_time_txt.text = "加速时间: " + ClacUtil.getTimeStrBySecond(curUseMoreCount * curOneSpeedSecond);
    }
    #endregion

    #region 使用计时器功能
    /// <summary>
    /// Shortens a running deadline by value2 × useCount seconds, then removes useCount items from
    /// the bag. Subtype 4 targets the work timer. Subtype 5 targets the base upgrade when
    /// curTimerUseType is 2, or the selected survivor quest when it is 3. Both the local deadline
    /// and its server copy move, and then both are saved.
    /// </summary>
    public void useTimerItemNow(CollectObj item, int useCount)
    {
        if (item.baseData.subType == 4)
        {
            //道具为计时器工作类型
            double hadWaitTime = ClacUtil.twoTimeSkipSecond(DateTime.Now, curWorkScienceOverTime);
            // Zero or more means the deadline has passed. The method returns before any item is
            // removed.
            if (hadWaitTime >= 0)
            {
                //超时，无需使用
                showAlertTxt("已无需使用", 1f);
                return;
            }
            else
            {
                //小于0则仍在计时
                curWorkScienceOverTime = curWorkScienceOverTime.AddSeconds(-Convert.ToInt32(item.baseData.value2 * useCount));
                // Example: value2 of 600 with 3 items moves both deadlines 1800 seconds earlier.
                curWorkScienceOverTimeServer = curWorkScienceOverTimeServer.AddSeconds(-Convert.ToInt32(item.baseData.value2 * useCount));
                SaveUtil.saveWorkScienceTime(curWorkScienceOverTime, curWorkScienceOverTimeServer);
            }
        }
        else if (item.baseData.subType == 5)
        {
            if (curTimerUseType == 2)
            {
                double hadWaitTime = ClacUtil.twoTimeSkipSecond(DateTime.Now, curBaseCityLevelUpOverTime);
                if (hadWaitTime >= 0)
                {
                    //超时，无需使用
                    showAlertTxt("已无需使用", 1f);
                    return;
                }
                else
                {
                    //小于0则仍在计时
                    curBaseCityLevelUpOverTime = curBaseCityLevelUpOverTime.AddSeconds(-Convert.ToInt32(item.baseData.value2 * useCount));
                    curBaseCityLevelUpOverTimeServer = curBaseCityLevelUpOverTimeServer.AddSeconds(-Convert.ToInt32(item.baseData.value2 * useCount));
                    SaveUtil.saveBaseCityLevelUpEndTime(curBaseCityLevelUpOverTime, curBaseCityLevelUpOverTimeServer);
                }
            }
            else if (curTimerUseType == 3)
            {
                SurviorQuestObj curObj = MyGameGolbal.last_click_survior_quest_speed_up_js.surviorQuestObj;
                double hadWaitTime = ClacUtil.twoTimeSkipSecond(DateTime.Now, curObj.overTime);
                if (hadWaitTime >= 0)
                {
                    //超时，无需使用
                    showAlertTxt("已无需使用", 1f);
                    return;
                }
                else
                {
                    curObj.overTime = curObj.overTime.AddSeconds(-Convert.ToInt32(item.baseData.value2 * useCount));
                    curObj.overTimeServer = curObj.overTimeServer.AddSeconds(-Convert.ToInt32(item.baseData.value2 * useCount));
                    SaveUtil.saveSurviorQuestAbout();
                }
            }
        }
        // Items are removed at the end of every path that does not return early.
        MyGameGolbal.playerObj.delItemAnyForBag(item, useCount);
        showAlertTxt("加速成功", 1f);
    }
    #endregion
    #region 存钱罐
    /// <summary>
    /// Asks for server time so that elapsed time does not come from the device clock.
    /// openPiggyNeting blocks a second request while one is pending.
    /// </summary>
    private void openPiggyNow()
    {
        if (openPiggyNeting)
        {
            return;
        }
        openPiggyNeting = true;
        showAlertTxt("正在开启存钱罐...", 2f);
        MyPlayFabUtil.getServerTime(getPiggyTimeSucc, getPiggyTimeError);
    }

    /// <summary>
    /// Pays coins for the time since the last saved opening. With no saved time, 280 coins are
    /// given. Otherwise the coins are the elapsed seconds divided, as whole numbers, by
    /// Consts.piggy_bag_grow_one_coin_time, made positive and capped at 10000. Example: 3600
    /// seconds at 60 per coin gives 60.
    /// </summary>
    private void getPiggyTimeSucc(GetTimeResult request)
    {
        DateTime curContinueTime = request.Time;
        openPiggyNeting = false;
        showErrTxt(string.Empty, 1f);
        string curTxt = SaveUtil.loadPiggyTime();
        int curGetCount = 0;
        if (curTxt == string.Empty)
        {
            //首次免费
            curGetCount = 280;
        }
        else if (curTxt != string.Empty)
        {
            //计算相差时间
            double tmpTime = ClacUtil.twoTimeSkipSecond(ClacUtil.strToTime(curTxt), curContinueTime);
            curGetCount = Convert.ToInt32(tmpTime) / Consts.piggy_bag_grow_one_coin_time;
        }
        curGetCount = Mathf.Abs(curGetCount);
        if (curGetCount > 10000)
        {
            curGetCount = 10000;
        }
        if (curGetCount == 0)
        {
            showAlertTxt("尚未获得硬币", 2f);
        }
        else
        {
            MyGameGolbal.playerObj.itemListObj.pickItem(new CollectObj("other3", curGetCount), false);
            showAlertTxt("获得硬币x" + curGetCount, 2f);
            // The time is saved only when coins are paid. A partial interval that pays 0 keeps
            // building toward the next coin.
            SaveUtil.savePiggyTime(curContinueTime);
        }
    }

    /// <summary>
    /// Clears the busy flag so that the player can try again.
    /// </summary>
    private void getPiggyTimeError(PlayFabError error)
    {
        openPiggyNeting = false;
        hideUiLoadingAnim();
        showErrTxt("无法打开存钱罐,请确保网络通畅", 4f);
    }
    #endregion

    #region 休息
    /// <summary>
    /// Shows the loading animation and requests server time. sleepNowNeting stops overlapping
    /// requests and is cleared in both callbacks.
    /// </summary>
    private void sleepNow()
    {
        if (sleepNowNeting)
        {
            return;
        }
        showUiLoadingAnim();
        sleepNowNeting = true;
        MyPlayFabUtil.getServerTime(getSleepTimeSucc, getSleepTimeError);
    }

    /// <summary>
    /// Allows two rests per local calendar day, each adding 50 health. The save holds "time|count".
    /// The same local date as the saved time keeps the count. A new date resets it to 0. Example: a
    /// saved count of 1 today allows one more rest, sets the count to 2 and shows 0 left.
    /// </summary>
    private void getSleepTimeSucc(GetTimeResult request)
    {
        DateTime curSleepTime = request.Time;
        sleepNowNeting = false;
        hideUiLoadingAnim();
        showErrTxt(string.Empty, 1f);
        string curTxt = SaveUtil.loadSleepTime();
        bool canAddHp = false;
        int curCount = 0;
        if (curTxt == string.Empty)
        {
            curCount = 0;
            canAddHp = true;
        }
        else if (curTxt != string.Empty)
        {
            string[] tmpArr = curTxt.Split('|');
            DateTime curContinueTime = ClacUtil.strToTime(tmpArr[0]);
            curCount = int.Parse(tmpArr[1]);
            DateTime curContinueTimeLocal = ClacUtil.timeToLocal(curContinueTime);
            if (curContinueTimeLocal.Date == ClacUtil.timeToLocal(curSleepTime).Date)
            {
                if (curCount < 2)
                {
                    canAddHp = true;
                }
                else
                {
                    canAddHp = false;
                }
            }
            else
            {
                canAddHp = true;
                curCount = 0;
            }
        }
        if (canAddHp)
        {
            MyGameGolbal.cur_player_heal += 50;
            SaveUtil.savePlayerHeal();
            curCount++;
            showAlertTxt("休息完成，恢复50点健康值(今日剩余" + (2-curCount) + "次)", 10f);
            // The time and count are written only after a successful rest, so a refusal leaves the
            // save unchanged.
            SaveUtil.saveSleepTime(curSleepTime, curCount);
        }
        else
        {
            showErrTxt("今日已休息2次，无法再次使用", 3f); 
        }
    }

    /// <summary>
    /// Clears the busy flag and hides the loading animation that sleepNow showed.
    /// </summary>
    private void getSleepTimeError(PlayFabError error)
    {
        sleepNowNeting = false;
        hideUiLoadingAnim();
        showErrTxt("无法完成,请确保网络通畅", 4f);
    }
    #endregion

    #region 改版加入判定
    /// <summary>
    /// Moves the player to a fixed map: 999 for type 1 and 998 for type 2, as the inline comments
    /// label them. If the player is already on that map, it plays the click sound, shows a notice
    /// and does nothing else.
    /// </summary>
    public void goToBaseCity(int type = 1)
    {
        int haveOpenMapId = 999;//已开放地图Id 营地
        if (type == 2)
        {
            haveOpenMapId = 998;//已开放地图Id 抵达地图
        }
        if (MyGameGolbal.playerObj.getCurMapId() == haveOpenMapId)
        {
            AudioController.Play("ui_click");
            showAlertTxt("当前已抵达", 1f);
            return;
        }
        closePauseBtnClick(null);
        AudioController.Stop("playerMove1");
        //恢复复活读取的默认值
        MyGameGolbal.playerObj.setCurMapId(haveOpenMapId, false);
        MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
        MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
        MyGameGolbal.isChangeMapIng = true;
        MyGameGolbal.playerViewJs.loadNewMapReset();
        MyGameGolbal.mainService.GetComponent<V_GameingMainService>().loadMainMap(haveOpenMapId);
    }


    #endregion
}
