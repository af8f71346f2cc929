/*
 * Builds the science detail panel and the talent window of the in-game UI. showScienceInfo takes a
 * clicked science item and reads its base data, current level and next-level cost. It sorts the
 * item into one state: in research, at max level, city level too low, prerequisite unmet, or ready
 * to upgrade. Two flags set by that state decide whether the research time, upgrade button and six
 * material slots appear, and updateLevelUpScienceMetrial fills each slot and reports whether it is
 * covered. The talent grid is built once by initTalent and toggled by checkOpenTalent, which uses
 * the first grid item as the default selection. The current selection is shared through
 * MyGameGolbal.last_click_talent_item_js and cleared on close.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using System.Text;



public partial class V_Gameing_UI_Root : MonoBehaviour {

    /// <summary>
    /// 点击巢穴详情里  学习或者升级科技
    /// </summary>
    public void showScienceInfo(UI_ScienceItem scienceItemJs)
    {
        GDEScienceRootData sBase = scienceItemJs.scienceObj.baseData;
        int curLevel = scienceItemJs.scienceObj.curLevel;
        int nextLevel = curLevel + 1;

        // Cost data for the next level; it is read only when one of the two display flags below
        // ends up true.
        GameDataEditor.GDEScienceCostRootData sCost = scienceItemJs.scienceObj.nextScienceCostRoot;

        // The icon path is built from the item's imgId; if no sprite exists at that path, the
        // as-cast gives null and the icon gets a null sprite.
        Sprite spr = Resources.Load("Res_Texture/science/" + sBase.imgId, typeof(Sprite)) as Sprite;
        science_info_icon.nextSprite = spr;

        science_info_name.text = LangUtil.getTrue(sBase,1);
        science_info_desc.text = LangUtil.getTrue(sBase, 2);

    
        // Both branches give the same text, since level 0 converts to "0" as well.
        if (curLevel == 0)
        {
            science_info_level.text = "0";
        }
        else
        {
            science_info_level.text = curLevel.ToString();
        }


        StringBuilder sb = new StringBuilder();
  

        // isShowMaterial drives the research time, upgrade button and tip visibility;
        // isShowTimeAndNum drives the six material slots. Any showType other than 1 or 2 leaves
        // both false and keeps the previous tip text.
        bool isShowMaterial = false;
        bool isShowTimeAndNum = false;

        // An active working icon wins over showType: an item being researched shows its material
        // slots but no upgrade button or time.
        if (scienceItemJs.working_icon.activeSelf)
        {
            science_info_tip.color = new Color32(118, 249, 255, 255);
            science_info_tip.text = "该科技正在研发中";
            isShowMaterial = false;
            isShowTimeAndNum = true;
        }
        else
        {
            int showType = scienceItemJs.getScienceShowType();
            if (showType == 1)
            {
                // The max-level check comes first, so a maxed item never reaches the city-level
                // test below.
                if (curLevel == sBase.max_level)
                {
                    science_info_tip.color = new Color32(37, 178, 55, 255);
                    science_info_tip.text = "已满级";

                    isShowMaterial = false;
                    isShowTimeAndNum = false;
                }
                else if (MyGameGolbal.sysObj.curBaseCityLevel < sBase.must_city_level + curLevel)
                {
                    science_info_tip.color = new Color32(255, 92, 92, 255);
                    sb.Append("需要先将避难所提升到");
                    sb.Append(sBase.must_city_level + curLevel);
                    sb.Append("级");
                    science_info_tip.text = sb.ToString();

                    isShowMaterial = false;
                    isShowTimeAndNum = false;
                }
                else if (curLevel < sBase.max_level)
                {
                    isShowMaterial = true;
                    isShowTimeAndNum = true;
                }
            }
            else if (showType == 2)
            {//上一级科技没研发上去
                science_info_tip.color = new Color32(255, 92, 92, 255);
                science_info_tip.text = "需要先将上一层科技升到4级";

                isShowMaterial = false;
                isShowTimeAndNum = false;
            }
        }

        int cur_cd;

       
        // The research time is reduced by a rate with the reduction rounded up, e.g. cd_time 100
        // and rate 0.155 give 100 - Ceil(15.5) = 84 seconds.
        if (isShowMaterial)
        {//研发用时
            sb.Length = 0;
            sb.Append("研发用时:   ");
            cur_cd = System.Convert.ToInt32(sCost.cd_time);
            if (MyGameGolbal.playerObj.curDownScienceWorkTimeRate > 0)
            {
                cur_cd -= (Mathf.CeilToInt((cur_cd * MyGameGolbal.playerObj.curDownScienceWorkTimeRate)));
            }

            sb.Append(ClacUtil.getTimeStrBySecond(cur_cd));
            science_info_time_txt.text = sb.ToString();
            science_up_btn.SetActive(true);
            // The tip label and the upgrade button are never shown together; each branch turns one
            // on and the other off.
            science_info_tip.gameObject.SetActive(false);

            science_info_line_1.SetActive(true);
        }
        else
        {
            science_info_tip.gameObject.SetActive(true);
            science_info_time_txt.text = string.Empty;
            science_up_btn.SetActive(false);
            science_info_line_1.SetActive(false);
        }


        int checkMaterialNum;

        // Each slot returns 1 when it is empty or the player holds enough, so a total of 6 means
        // every slot is covered and the button is enabled.
        if (isShowTimeAndNum)
        {
            checkMaterialNum = 0;

            checkMaterialNum += updateLevelUpScienceMetrial(sCost.count_1, sCost.key_1, 0);
            checkMaterialNum += updateLevelUpScienceMetrial(sCost.count_2, sCost.key_2, 1);
            checkMaterialNum += updateLevelUpScienceMetrial(sCost.count_3, sCost.key_3, 2);
            checkMaterialNum += updateLevelUpScienceMetrial(sCost.count_4, sCost.key_4, 3);
            checkMaterialNum += updateLevelUpScienceMetrial(sCost.count_5, sCost.key_5, 4);
            checkMaterialNum += updateLevelUpScienceMetrial(sCost.count_6, sCost.key_6, 5);
           

            if (checkMaterialNum == 6)
            {
                science_up_btn.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                science_up_btn.GetComponent<UIButton>().isEnabled = false;
            }

            // Rarity frames are shown for all slots, including empty ones, which
            // updateLevelUpScienceMetrial sets to the rarity-1 frame.
            for (int i = 0; i < scienceLevelUpMateriaRarityArr.Length; i++)
            {
                scienceLevelUpMateriaRarityArr[i].gameObject.SetActive(true);
            }

        }
        else
        {
            for (int i = 0; i < scienceLevelUpMateriaRarityArr.Length; i++)
            {
                scienceLevelUpMateriaRarityArr[i].gameObject.SetActive(false);
            }
        }

        // At max level there is no next level, so the second effect line is hidden.
        if (curLevel == sBase.max_level)
        {
            science_info_p_2.gameObject.SetActive(false);
        }
        else
        {
            science_info_p_2.gameObject.SetActive(true);
        }

        // sb is cleared and reused for the current total effect; sb2 holds the next-level effect
        // and stays empty at max level.
        sb.Length = 0;
        StringBuilder sb2 = new StringBuilder();
       
        // Each type pairs a label with value1 times the level, formatted by valRateTxt in mode 1;
        // e.g. value1 0.02 at level 3 gives 0.06 now and 0.08 at level 4. Types without a branch
        // here (15 to 18 and others) leave both lines empty.
        if (sBase.type == 1)
        {
            sb.Append("伤害提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }

        }
        else if (sBase.type == 2)
        {
            sb.Append("生命提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 3)
        {
            sb.Append("防御提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 4)
        {
            sb.Append("暴击伤害提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 5)
        {
            sb.Append("命中率提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 6)
        {
            sb.Append("暴击率提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 7)
        {
            sb.Append("闪避率提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 8)
        {
            sb.Append("移动速度提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 9)
        {
            sb.Append("降低持续性伤害");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                // Types 9, 13 and 14 use "reduce" wording for the next-level line instead of
                // "raise".
                sb2.Append("下一级降低");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 10)
        {
            sb.Append("提升治疗效果");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 11)
        {
            sb.Append("对精英怪伤害提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 12)
        {
            sb.Append("对BOSS伤害提升");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 13)
        {
            sb.Append("减少科技研发花费时间");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级减少");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 14)
        {
            sb.Append("减少科技研发资源消耗");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级减少");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 19)
        {
            sb.Append("提升食物、水掉落几率");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 20)
        {
            sb.Append("提升药品掉落几率");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 21)
        {
            sb.Append("提升材料掉落几率");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 22)
        {
            sb.Append("提升装备掉落几率");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 23)
        {
            sb.Append("提升武器掉落几率");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }
        else if (sBase.type == 24)
        {
            sb.Append("提升紫色及以上品质掉落几率");
            sb.Append(valRateTxt(sBase.value1 * curLevel, 1));
            if (curLevel < sBase.max_level)
            {
                sb2.Append("下一级提升");
                sb2.Append(valRateTxt(sBase.value1 * nextLevel, 1));
            }
        }


        // Both labels are written even when empty, which clears any text left from a previously
        // shown item.
        science_info_p_1.text = sb.ToString();

        science_info_p_2.text = sb2.ToString();

    }


   /// <summary>
   /// 更新研发科技需要的材料显示
   /// </summary>
   /// <param name="count"></param>
   /// <param name="key"></param>
   /// <param name="idx"></param>
   /// <returns></returns>
    private int updateLevelUpScienceMetrial(int count, string key, int idx)
    {
        // Returns 1 when the slot needs nothing or the player holds enough, and 0 when short. For
        // a non-empty slot it also sets the slot's sprites and "need/have" text.
        int checkNum = 0;
        if (count != 0)
        {
            GameDataEditor.GDEItemRootData itemBase;
            // The item base data gives both the rarity used for the frame path and the image id
            // used for the icon path.
            itemBase = ClacUtil.ClacTrueItemBaseData(key);

            StringBuilder txtsb = new StringBuilder();

            txtsb.Append("Res_Texture/ui/ui_mobile_bag_rarity_");
            txtsb.Append(itemBase.rarity);
            Sprite spr = Resources.Load(txtsb.ToString(), typeof(Sprite)) as Sprite;
            scienceLevelUpMateriaRarityArr[idx].nextSprite = spr;

            txtsb.Length = 0;
            txtsb.Append("Res_Texture/item/item_");
            txtsb.Append(itemBase.imgId);
            Sprite iconSprite = Resources.Load(txtsb.ToString(), typeof(Sprite)) as Sprite;
            sciencelevelUpMateriaIconArr[idx].nextSprite = iconSprite;

            int haveNum = 0;
            // An item the player does not own counts as zero held.
            CollectObj cj = MyGameGolbal.playerObj.itemListObj.getItem(key);
            if (cj != null)
            {
                haveNum = cj.count;
            }

            // The cost cut is rounded down, so the cost stays rounded up, e.g. count 25 and rate
            // 0.1 give 25 - Floor(2.5) = 23. Both the comparison and the displayed count use this
            // reduced value.
            if (MyGameGolbal.playerObj.curDownScienceWorkCostRate > 0)
            {
                count -= (int)Mathf.Floor((count * MyGameGolbal.playerObj.curDownScienceWorkCostRate));
            }

            // The text reads need/have; when short, the held amount is wrapped in an NGUI colour
            // tag [FF082B]...[-].
            if (haveNum >= count)
            {
                checkNum = 1;
                txtsb.Length = 0;
                txtsb.Append(count.ToString());
                txtsb.Append("/");
                txtsb.Append(haveNum);
                sciencelevelUpMateriaNumArr[idx].text = txtsb.ToString();
            }
            else
            {
                txtsb.Length = 0;
                txtsb.Append(count.ToString());
                txtsb.Append("/[FF082B]");
                txtsb.Append(haveNum);
                txtsb.Append("[-]");
                sciencelevelUpMateriaNumArr[idx].text = txtsb.ToString();
            }

            sciencelevelUpMateriaIconArr[idx].gameObject.SetActive(true);
            sciencelevelUpMateriaNumArr[idx].gameObject.SetActive(true);

            // Only non-empty slots write scienceUpMaterialBaseArr, so an empty slot keeps whatever
            // entry was stored there before.
            scienceUpMaterialBaseArr[idx] = itemBase;
        }
        else
        {
            // An empty slot counts as satisfied so that the total in showScienceInfo can still
            // reach 6.
            checkNum = 1;
            sciencelevelUpMateriaIconArr[idx].gameObject.SetActive(false);
            sciencelevelUpMateriaNumArr[idx].gameObject.SetActive(false);
            Sprite spr = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_1", typeof(Sprite)) as Sprite;
            scienceLevelUpMateriaRarityArr[idx].nextSprite = spr;
        }

        return checkNum;
    }







    /// <summary>
    /// Shows the new-talent marker and then calls openBtnBarPoint.
    /// </summary>
    public void openTalentNewIcon()
    {
        talentNewIcon.SetActive(true);

        openBtnBarPoint();
    }

    public void closeTalentNewIcon()
    {
        talentNewIcon.SetActive(false);
    }

    /// <summary>
    /// Walks row indices 0 to const_talent_col_count - 1 and adds column 1, column 2 and column 3
    /// for each row, in that order, so uiTalentItemList[0] is column 1, row_0. Each "row_" key must
    /// exist in all three column dictionaries, or the indexer throws KeyNotFoundException.
    /// </summary>
    public void initTalent()
    {
        UIEventListener.Get(talent_close_btn).onClick = talentCloseBtnClick;

        for (int i = 0; i < Consts.const_talent_col_count; i++)
        {
            addTalentPrefabToGrid(MyGameGolbal.playerObj.talentListObj.col_1_arr["row_" + i]);
            addTalentPrefabToGrid(MyGameGolbal.playerObj.talentListObj.col_2_arr["row_" + i]);

            if (i == 0)
            {
                // Row 0 of column 3 is still created and listed, but its grid item starts
                // inactive.
                addTalentPrefabToGrid(MyGameGolbal.playerObj.talentListObj.col_3_arr["row_" + i],true);
            }
            else
            {
                addTalentPrefabToGrid(MyGameGolbal.playerObj.talentListObj.col_3_arr["row_" + i]);
            }
        }

        // Scroll view and grid are reset only after all children are added, so the layout covers
        // the full set.
        talentScrollView.ResetPosition();
        talentGrid.Reposition();
    }

    /// <summary>
    /// A list with more than one talent uses the two-slot prefab and only its first two entries are
    /// used; an empty list throws at index 0.
    /// </summary>
    public void addTalentPrefabToGrid(List<TalentObj> talentObjList,bool isHide=false)
    {
        GameObject talentItem;
        if(talentObjList.Count>1){
            talentItem = NGUITools.AddChild(uiTalentGrid, talentItemPb_2);
        }else{
            talentItem = NGUITools.AddChild(uiTalentGrid, talentItemPb);
        }

        UI_TalentItem itemTalentJs = talentItem.GetComponent<UI_TalentItem>();
        uiTalentItemList.Add(itemTalentJs);

        if (talentObjList.Count > 1)
        {//显示一行两个天赋
            // The row script receives both talents, and each icon's parent carries its own
            // UI_TalentItem set up with a single talent. Only the row-level script goes into
            // uiTalentItemList, so updateTalentListView refreshes those row scripts.
            itemTalentJs.init(talentObjList[0], talentObjList[1]);

            //a数据
            UI_TalentItem talentItemAJs = itemTalentJs.talent_icon_a.transform.parent.GetComponent<UI_TalentItem>();
            talentItemAJs.init(talentObjList[0], null);


            //b数据
            UI_TalentItem talentItemBJs = itemTalentJs.talent_icon_b.transform.parent.GetComponent<UI_TalentItem>();
            talentItemBJs.init(talentObjList[1], null);

        }
        else
        {//显示一行一个天赋
            itemTalentJs.init(talentObjList[0], null);
        }

        if (isHide)
        {
            // Hidden after init, so the item still has data and stays in uiTalentItemList.
            talentItem.SetActive(false);
        }
        

    }

    void updateTalentListView()
    {
        for (int i = 0; i < uiTalentItemList.Count; i++)
        {
            uiTalentItemList[i].updateInfo();
        }
    }


    void talentOpenBtnClick(GameObject btn)
    {
        checkOpenTalent(true);
    }

    /// <summary>
    /// Needs at least one free talent point; if so it opens confirmation mode 2 through
    /// openTwiceOk, otherwise it shows an error.
    /// </summary>
    void talentUpClick(GameObject btn)
    {
        if (MyGameGolbal.playerObj.talentListObj.freeTalentPoint >= 1)
        {
            openTwiceOk(2);
        }
        else
        {
            showErrTxt("剩余天赋点不足",2);
        }
    }

    public void talentCloseBtnClick(GameObject btn)
    {
        // btn is null when closing from code, such as the toggle in checkOpenTalent, and that is
        // passed to closeWindow as false.
        closeWindow(true, btn != null);
        talentMain.SetActive(false);

        // Clears the highlighted talent so the next open starts with a fresh selection.
        if (MyGameGolbal.last_click_talent_item_js != null)
        {
            MyGameGolbal.last_click_talent_item_js.hideChooseBg();
            MyGameGolbal.last_click_talent_item_js = null;
        }
    }

    void checkOpenTalent(bool isClick = false)
    {
        // Input.GetKey stays true on every frame while N is held, so timeCanOpenWindow is what
        // keeps the window from toggling on each frame.
        if (Input.GetKey(KeyCode.N) || isClick)
        {
            if (Time.time > timeCanOpenWindow)
            {
                // Players below level 5 only get an alert, and the window state does not change.
                if (MyGameGolbal.playerObj.curLevel < 5)
                {
                    showAlertTxt("5级开启天赋", 2);
                }
                else
                {
                    if (talentMain.activeSelf == false)
                    {
                        // Opening by keyboard is refused while another window is open; a click
                        // goes through, and the bag is closed first.
                        if (isOpenAnyWindow && !isClick)
                        {
                            return;
                        }

                        bagCloseBtnClick(null);

                        // If openWindow refuses, the method stops before any talent UI changes.
                        if (openWindow(true, true) == false)
                        {
                            return;
                        }

                        closeTalentNewIcon();
                        UI_MINI_N.SetActive(false);
                        talentMain.SetActive(true);
                        talentScrollView.ResetPosition();
                        talentGrid.Reposition();

                        // Selects the first grid item by default, which needs initTalent to have
                        // run and added at least one item.
                        UI_TalentItem js = uiTalentItemList[0];
                        showTalentInfo(js);
                        js.showChooseBg();
                        MyGameGolbal.last_click_talent_item_js = js;
                      

                        // The free-point label is rebuilt on each open, so points spent while the
                        // window was closed are shown.
                        StringBuilder sb = new StringBuilder();
                        sb.Append("剩余点数: ");
                        sb.Append(MyGameGolbal.playerObj.talentListObj.freeTalentPoint.ToString());
                        talent_free_point_txt.text = sb.ToString();

                        AudioController.Play("ui_open_talent");
                    }
                    else
                    {
                        // A second trigger while the window is open closes it, passing null as a
                        // code-driven close.
                        talentCloseBtnClick(null);
                    }
                }
            }
        }
    }
}
