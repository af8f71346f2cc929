/*
 * Handles the game screen's map switching, paper-note popups, scripted story dialogues and two
 * item-detail panels. A story starts in playStory, which loads a root record and one message
 * record per step into storyMsgRootArr. playStoryNextMsg then shows the message at playStoryIdx
 * and advances the index, and clickStoryOk reads it back through playStoryIdx - 1. playStoryEnd
 * applies the per-story rewards once and clears curStoryRoot and curStoryId. The paper popup saves
 * a follow-up line in paperCloseSayMsg, which the delayed close callback shows. showBaseItemInfo
 * fills a display-only panel and showItemInfo fills the bag panel with its action buttons; both
 * reuse their widgets, so each call first resets labels and buttons.
 */
using UnityEngine;
using Chronos;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

//游戏菜单 界面
public partial class V_Gameing_UI_Root : MonoBehaviour 
{

    /// <summary>
    /// Writes the player state first (difficulty, map, area0, save point 0), then resets the player
    /// view, and only then asks the main service to load the map.
    /// </summary>
    public void goToMap(int go_map_id)
    {
        AudioController.Stop("playerMove1");

        // The range is inclusive, so 601 and 620 both force difficulty 1. A map such as 600 or 621
        // keeps whatever difficulty the player already had.
        if (go_map_id >= 601 && go_map_id <= 620)
        {
            MyGameGolbal.playerObj.setCurDifficult(1);
        }

        MyGameGolbal.playerObj.setCurMapId(go_map_id);
        MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0);
        MyGameGolbal.playerObj.setCurAreaSavePointId(0);
        MyGameGolbal.playerViewJs.loadNewMapReset();
        MyGameGolbal.mainService.GetComponent<V_GameingMainService>().loadMainMap(go_map_id);
    }



    //纸张
    void closePaper1(GameObject btn = null)
    {
        closePaperMsg(1);
    }
    void closePaper2(GameObject btn = null)
    {
        closePaperMsg(2);
    }
    /// <summary>
    /// Any paper_type other than 1 or 2 plays no reverse tween, but both panels are still hidden by
    /// the delayed callback below.
    /// </summary>
    void closePaperMsg(int paper_type)
    {
        closeWindow();
        if (paper_type == 1)
        {            
            paperMsgTween.PlayReverse();
        }
        else if (paper_type == 2)
        {
            paperMsgTween_2.PlayReverse();
        }

        // The 0.12 s delay lets the reverse tween play before the panels are hidden. Both panels
        // are hidden whichever one was open. The follow-up line stored by openPaperMsg is shown
        // only when it is non-empty.
        timeline.Plan(0.12f, () => {
            UI_PAPER_MSG.SetActive(false);
            UI_PAPER_MSG_2.SetActive(false);

            if (paperCloseSayMsg != string.Empty)
            {
                showStroyTxt(paperCloseSayMsg, paperCloseSayMsgTime);
            }
        });

    }

    /// <summary>
    /// Returns early while any window is open. A second call during an open paper is then ignored,
    /// and the previous follow-up message is kept.
    /// </summary>
    public void openPaperMsg(string msg,string closeSayMsg ,float closeSayTime, int paper_type = 1)
    {
        if (isOpenAnyWindow) return;
        openWindow(false, true);

        // Markup characters are swapped in order, so "A@B#C" becomes "A", a newline, "B", a tab
        // and "C".
        msg = msg.Replace('@', '\n');
        msg = msg.Replace('#', '\t');

        // Only 2 selects the second panel; every other value, including the default 1, uses the
        // first.
        if (paper_type == 2)
        {
            UI_PAPER_MSG_2.SetActive(true);
            paperMsgTxt_2.text = msg;
            paperMsgTween_2.ResetToBeginning();
            paperMsgTween_2.PlayForward();
        }
        else
        {
            UI_PAPER_MSG.SetActive(true);
            paperMsgTxt.text = msg;
            paperMsgTween.ResetToBeginning();
            paperMsgTween.PlayForward();
        }

        // Kept for closePaperMsg's delayed callback, which shows this line after the paper closes.
        paperCloseSayMsg = closeSayMsg;
        paperCloseSayMsgTime = closeSayTime;
    }

    
    //剧情相关
    public void playStory(int storyId,GameObject tarObj)
    {
        // Sets the guide flag to 1 and refreshes the guide UI. playStoryEnd puts the flag back to
        // -1 on both normal and cancelled endings.
        MyGameGolbal.isGuide = 1;
        checkGuideShowUI();
        
        AudioController.Stop("playerMove1");
        storyUiObj.SetActive(true);
        playStoryIdx = 0;
        curStoryId = storyId;
        curStoryNpcObj = tarObj;

        // The root record is looked up by "story" plus the id, and its msg_count sets the size of
        // the message array.
        curStoryRoot = new GameDataEditor.GDEStoryRootData("story" + storyId);
        int c = curStoryRoot.msg_count;
        storyMsgRootArr = new GameDataEditor.GDEStoryMsgRootData[c];

        //动画
        if (curStoryRoot.player_sit_type > 0)
        {
            // A positive sit type plays the squat animation with the stored direction. Otherwise
            // the player turns toward tarObj's "blood" child and idles, so tarObj must not be null
            // here.
            MyGameGolbal.playerViewJs.v_playerInput.playSquatAnim(curStoryRoot.player_sit_type, curStoryRoot.player_dir);
        }
        else
        {
            MyGameGolbal.playerViewJs.v_playerInput.dirToOneObject(null,tarObj.transform.Find("blood"));
            MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim();
        }

        // Message keys are 1-based. For storyId 3 with msg_count 2 the keys are "story3_1" and
        // "story3_2", stored at indexes 0 and 1.
        for (int i = 0; i < c; i++)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append("story");
            stb.Append(storyId);
            stb.Append("_");
            stb.Append((i + 1));
            storyMsgRootArr[i] = new GameDataEditor.GDEStoryMsgRootData(stb.ToString());
        }

        // The first message is shown at once, so the UI opens on index 0 and playStoryIdx is
        // already 1 when the player first sees it.
        isPlayingStory = true;
        playStoryNextMsg();
    }

    /// <summary>
    /// Shows the message at playStoryIdx and then increments the index. After each call the index
    /// points one past the message on screen, which clickStoryOk relies on.
    /// </summary>
    public void playStoryNextMsg(GameObject btn = null)
    {
        // Once every message has been shown, the story ends as not cancelled, so rewards apply.
        // With msg_count 0 the first call ends the story immediately.
        if (playStoryIdx == storyMsgRootArr.Length)
        {
            playStoryEnd();
            return;
        }

        GameDataEditor.GDEStoryMsgRootData dataTmp = storyMsgRootArr[playStoryIdx];
        // A step with is_ok 1 is a choice. It shows OK and Cancel, hides Continue, and prints text
        // field 2 in a colour tag followed by blank lines.
        if(dataTmp.is_ok == 1)
        {
            //操作对话
            storyUiOkBtn.SetActive(true);
            storyUiCancelBtn.SetActive(true);
            storyUiGoOnBtn.SetActive(false);
            storyUiTxt.text = "[FFE231]" +  LangUtil.getTrue(dataTmp,2) + "[-]" + "\n" + "\n"+ "\n"; 
        }
        else
        {
            //默认会话
            if(dataTmp.talk_type == 1)
            {
                // talk_type 1 prints "speaker:  text" uncoloured, and 2 prints it in a colour tag.
                // Any other talk_type leaves the previous text on screen.
                storyUiTxt.text = LangUtil.getTrue(dataTmp,1) + ":  " + LangUtil.getTrue(dataTmp,2); 
            }
            else if(dataTmp.talk_type == 2)
            {
                storyUiTxt.text = "[87C3FF]" + LangUtil.getTrue(dataTmp,1) + ":  " + LangUtil.getTrue(dataTmp,2) + "[-]"; 
            }

          
            //根据故事id。设置npc的动作
            if (curStoryId == 2)
            {
                //狗
                if (dataTmp.tip == "dog_call_1")
                {
                    // Only stories 2 and 3 react to a message's tip string by driving the NPC
                    // animator. Tips in other stories are ignored.
                    curStoryNpcObj.GetComponent<Animator>().Play("action2_1");
                }
                else if (dataTmp.tip == "dog_call_2")
                {
                    curStoryNpcObj.GetComponent<Animator>().Play("action2_2");
                }
            }
            else if (curStoryId == 3)
            {
                //男孩
                if (dataTmp.tip == "give_gun")
                {
                    curStoryNpcObj.GetComponent<Animator>().Play("give_gun");
                }
                else if (dataTmp.tip == "get_gun")
                {
                    // The item is added when this message is shown, so a later cancel does not
                    // take it back.
                    CollectObj collectObj = new CollectObj("usp1_1_1",1);
                    MyGameGolbal.playerObj.itemListObj.pickItem(collectObj);
                    curStoryNpcObj.GetComponent<Animator>().Play("idle");
                }
                else if (dataTmp.tip == "shoot_police")
                {
                    curStoryNpcObj.GetComponent<Animator>().Play("dead");
                    AudioController.Play("glock_shoot", transform);
                    MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim();
                }
                else if (dataTmp.tip == "burn_police")
                {
                     // Needs a child named "fire" under the NPC.
                     curStoryNpcObj.transform.Find("fire").gameObject.SetActive(true);
                     AudioController.Play("around_fire_1");
                     MyGameGolbal.playerViewJs.v_playerInput.playSquatAnim(2, 2);
                }
            }
            // Shown messages always leave only Continue visible, whatever the tip branch did.
            storyUiOkBtn.SetActive(false);
            storyUiCancelBtn.SetActive(false);
            storyUiGoOnBtn.SetActive(true);
        }
        
        // Runs for both choice and plain messages, keeping the index one ahead of the message on
        // screen.
        playStoryIdx ++;
    }

    /// <summary>
    /// Always clears the guide flag and hides the story UI. With isCancel the method returns before
    /// any reward, and curStoryRoot and curStoryId keep their values.
    /// </summary>
    public void playStoryEnd(bool isCancel = false)
    {
        MyGameGolbal.isGuide = -1;
        checkGuideShowUI();
        
        storyUiObj.SetActive(false);
        isPlayingStory = false;
        if (isCancel) return;
        

        // Rewards apply only while curStoryRoot is set. It is cleared at the end of this block, so
        // a second end call gives nothing.
        if (curStoryRoot != null)
        {
            // A type-1 root adds a survivor and reports quest progress with (6, 1, 0). This is
            // independent of the id chain below, so a type-1 story that also matches an id branch
            // that adds a survivor adds two.
            if (curStoryRoot.type == 1)
            {
                MyGameGolbal.sysObj.addOneSurvivor();
                MyGameGolbal.playerObj.questListObj.check_one_quest_progress(6, 1, 0);
            }
            
           
            // over_type 1 hides the NPC the story was played on.
            if (curStoryRoot.over_type == 1)
            {
                curStoryNpcObj.SetActive(false);
            }

            if (curStoryId == 1)
            {
                //解救男孩
                MyGameGolbal.sysObj.addOneSurvivor();
            }
            else if (curStoryId == 2)
            {
                //狗
                //获得一只宠物;
                CollectObj collectObj = new CollectObj("pet1_0_2",1);
                // The pet item is picked up first, so its local_key exists when initPet is called
                // with it.
                MyGameGolbal.playerObj.itemListObj.pickItem(collectObj);
                MyGameGolbal.playerObj.initPet("pet1_0_2", collectObj.local_key);
                showAlertTxt("获得一只宠物(帮助拾取物品)", 5);
                // The pet system flag is saved, the pet button's parent is shown, and the grid is
                // repositioned so the button bar lays out the new button.
                SaveUtil.SetOneSysIsOpen(System_Name_All.pet, 1);
                UI_PET_BTN.transform.parent.gameObject.SetActive(true);
                btnBarBg.GetComponent<UIGrid>().Reposition();
            }
            else if (curStoryId == 4)
            {
                //任务npc
                M_Can_Talk m_can_talk = curStoryNpcObj.GetComponent<M_Can_Talk>();
                // The quest system is marked open, then the talk target's linked object is shown
                // and the talk object itself is hidden.
                SaveUtil.SetOneSysIsOpen(System_Name_All.quest,1);
                m_can_talk.sysTarObj.SetActive(true);
                m_can_talk.gameObject.SetActive(false);
            }
            else if (curStoryId == 5)
            {
                //幸存者任务npc
                M_Can_Talk m_can_talk = curStoryNpcObj.GetComponent<M_Can_Talk>();
                SaveUtil.SetOneSysIsOpen(System_Name_All.survior_quest,1);
                m_can_talk.sysTarObj.SetActive(true);
                m_can_talk.gameObject.SetActive(false);
            }
            else if (curStoryRoot.Key == "story11" || curStoryRoot.Key == "story12")
            {
                //追逐目标
                MyGameGolbal.sysObj.addOneSurvivor();
            }
            else if (curStoryRoot.Key == "story17")
            {
                //追逐目标
                MyGameGolbal.sysObj.addOneSurvivor();
                // Stories 11, 12 and 17 are matched by key. That is the same as matching the id,
                // because the key is built from "story" plus the id.
                curStoryNpcObj.GetComponent<Map_2_follower_event>().start_event();
            }
            else if (curStoryId == 18)
            {
                //NPC_B
                M_Can_Talk m_can_talk = curStoryNpcObj.GetComponent<M_Can_Talk>();
                m_can_talk.sysTarObj.SetActive(true);
                m_can_talk.gameObject.SetActive(false);
                // Each recipe key is added to the player's rule list and to the crafting grid. The
                // three keys are added in the order make18, make19, make17.
                MyGameGolbal.playerObj.makeRuleList.Add("make18");
                MyGameGolbal.vGameingUIRoot.addMakePrefabToGrid("make18",true,true);

                MyGameGolbal.playerObj.makeRuleList.Add("make19");
                MyGameGolbal.vGameingUIRoot.addMakePrefabToGrid("make19",true,true);

                MyGameGolbal.playerObj.makeRuleList.Add("make17");
                MyGameGolbal.vGameingUIRoot.addMakePrefabToGrid("make17", true, true);

                 showNormalLevelUp(3, "美食家", "3");

                SaveUtil.SetOneSysIsOpen(System_Name_All.bi_er, 1);

            }
            else if (curStoryId == 21)
            {
                //日记
                SaveUtil.SetOneSysIsOpen(System_Name_All.diary, 1);
                // The diary system is marked open and entry "101" is saved before the diary opens,
                // so it has an entry to show.
                SaveUtil.saveNewDiary("101");
                curStoryNpcObj.SetActive(false);
                openDiary();
                btnDiary.transform.parent.gameObject.SetActive(true);
                btnBarBg.GetComponent<UIGrid>().Reposition();
                showAlertTxt("获得一本日记", 5);

            }
            else if (curStoryId == 22)
            {
                //地雷
                curStoryNpcObj.SetActive(false);
                // The skill button appears at scale 3. One second later, on the global timeline, a
                // tween shrinks it to scale 1 over one second.
                btnSkill1.SetActive(true);
                btnSkill1.transform.localScale = new Vector3(3, 3, 0);
                MyGameGolbal.globalTimeline.Plan(1f, () => {
                    btnSkill1.transform.DOScale(new Vector3(1, 1, 0), 1);
                });
                showAlertTxt("获得新技能：地雷", 8);

            }
            else if (curStoryId == 23)
            {
                //电盾
                curStoryNpcObj.SetActive(false);
                // Same enlarge-then-shrink sequence as story 22, applied to the fourth skill
                // button.
                btnSkill4.SetActive(true);
                btnSkill4.transform.localScale = new Vector3(3, 3, 0);
                MyGameGolbal.globalTimeline.Plan(1f, () =>
                {
                    btnSkill4.transform.DOScale(new Vector3(1, 1, 0), 1);
                });
                showAlertTxt("获得新技能：电磁盾", 8);
            }


            // Clearing these makes the reward block run at most once per playStory.
            curStoryRoot = null;
            curStoryId = 0;
        }

        
    }

    /// <summary>
    /// Reads the choice message just shown, at playStoryIdx - 1. An ok_msg of "0" means no
    /// follow-up text, and the story ends with rewards.
    /// </summary>
    public void clickStoryOk(GameObject btn = null)
    {
        // Any other ok_msg is shown as raw text, without LangUtil or a colour tag. Continue then
        // returns to playStoryNextMsg at the next index.
        if (storyMsgRootArr[playStoryIdx - 1].ok_msg != "0")
        {
            //播放操作后剧情
            storyUiTxt.text = storyMsgRootArr[playStoryIdx - 1].ok_msg;
            storyUiOkBtn.SetActive(false);
            storyUiCancelBtn.SetActive(false);
            storyUiGoOnBtn.SetActive(true);
        }
        else
        {
            playStoryEnd();
        }
    }
    
    public void clickStoryCancel(GameObject btn = null)
    {
        // Ends with isCancel true, so no reward branch runs.
        playStoryEnd(true);
    }


    //界面上的item详情
    void clickBaseItemCloseBtn(GameObject btn = null)
    {
        closeBaseItemInfo();
    }

    public void closeBaseItemInfo()
    {
        // Hides the panel only if it is active; calling this on a hidden panel does nothing.
        if (baseItemInfoMain.activeSelf)
        {
            baseItemInfoMain.SetActive(false);
        }
    }

    /// <summary>
    /// showType 1 hides the close button. showType 2 draws equipment properties in mode 5; every
    /// other value uses mode 4.
    /// </summary>
    public void showBaseItemInfo(CollectObj collectObj, int showType = 0, bool isShowMask = false)
    {
        if (isShowMask)
            baseItemInfoBlackMask.SetActive(true);
        else
            baseItemInfoBlackMask.SetActive(false);
        
        GameDataEditor.GDEItemRootData item = collectObj.baseData;
        int i;

        // Every property label is hidden first, so labels from the previous item don't stay on the
        // reused panel. Only the branches below re-enable the ones they fill.
        for (i = 0; i < baseItemPropertyLabelArr.Length; i++)
        {
            baseItemPropertyLabelArr[i].gameObject.SetActive(false);
        }

        // Sprites are loaded by building a path from the rarity and image id. nextSprite receives
        // whatever Resources.Load returns.
        Sprite rarityNextSprite = (Sprite)Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + item.rarity, typeof(Sprite));
        baseItemRarityBg.nextSprite = rarityNextSprite;
        Sprite iconNextSprite = (Sprite) Resources.Load("Res_Texture/item/item_" + item.imgId, typeof(Sprite));
        baseItemImgIcon.nextSprite = iconNextSprite;


        string name = string.Empty;
        // Type 12 items get a localised prefix before their name.
        if (item.type == 12)
        {
            name += LangUtil.getStr("配件-");
        }
        name += LangUtil.getTrue(item, 1);

        baseItemNameLabel.text = name;
        baseItemNameLabel.color = Util.getColor32ByRarity(item.rarity);
        baseItemCountLabel.text =  "x" + (collectObj.count);
        // A count of 3 shows "x3", while a count of 0 leaves the label empty.
        if (collectObj.count == 0)
        {
            baseItemCountLabel.text = string.Empty;
        }

        if (showType == 1)
        {
            baseItemInfoClose.SetActive(false);
        }
        else
        {
            baseItemInfoClose.SetActive(true);
        }

        // "null" is a string marker here, not a null reference. Unmatched types and pets keep it,
        // so the type image is hidden.
        string typeImg = "null";
        if (item.type == (int)DB_Item_Type.Drug)
        {
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_2"; //药品
        }
        else if (item.type == (int)DB_Item_Type.Food)
        {
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_3"; //食物
        }
        else if (item.type == (int)DB_Item_Type.Drink)
        {
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_3"; //饮品
        }
        else if (item.type == (int)DB_Item_Type.Weapon || item.type == 7)
        {
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_4"; //武器
        }
        else if (item.type == (int)DB_Item_Type.Gem || item.type == 9)
        {
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_5"; //宝石
        }
        else if (item.type == 6)
        {
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_4";
        }
        else if (item.type == (int)DB_Item_Type.Chip_Box)
        {
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_4"; //芯片礼盒
        }
        else if (item.type == (int)DB_Item_Type.Pet)
        {
            typeImg = "null"; //宠物
        }

        if (typeImg != "null")
        {
            Sprite iconNextSprite1 = (Sprite) Resources.Load(typeImg, typeof(Sprite));
            baseItemTypeImg.nextSprite = iconNextSprite1;
            baseItemTypeImg.gameObject.SetActive(true);
        }
        else
        {
            baseItemTypeImg.gameObject.SetActive(false);
        }
        baseItemInfoLabel.gameObject.SetActive(true);
        baseItemInfoLabel.color = Color.white;
        baseItemInfoLabel.text = LangUtil.getTrue(item, 2);

        baseItemLevelIcon.SetActive(false);
        if (item.type == 12)
        {
            baseItemInfoLabel.color = Consts.const_stone_p_txt_color;
        }
        // In the default layout the line sits at y 15 and labels run down from y -5 in steps of
        // 25, so label 0 is at -5, label 1 at -30 and label 2 at -55.
        baseItemInfoLine1.transform.localPosition = new Vector3(0, 15, 0);
        for (i = 0; i < baseItemPropertyLabelArr.Length; i++)
        {
            baseItemPropertyLabelArr[i].transform.localPosition = new Vector3(15.5f, -5 - i * 25, 0);
        }
        if (item.type == (int)DB_Item_Type.Weapon)
        {
            baseItemInfoLabel.gameObject.SetActive(false);
            for (i = 0; i < baseItemPropertyLabelArr.Length; i++)
            {
                // Weapons hide the description and move everything up by 54: labels at 49, 24, -1
                // and the line at 73.
                baseItemPropertyLabelArr[i].transform.localPosition = new Vector3(15.5f, 49 - i * 25, 0);
            }
            baseItemInfoLine1.transform.localPosition = new Vector3(0, 73, 0);
            baseItemInfoLine1.SetActive(true);

            if (showType == 2)
            {
                showEquipP(collectObj, item, 5);
            }
            else
            {
                showEquipP(collectObj, item, 4);
            }
        }
        else if (item.type == 7)
        {
            if (showType == 2)
            {
                showEquipP(collectObj, item, 5);
            }
            else
            {
                showEquipP(collectObj, item, 4);
            }

        }
        else if (item.valueType1 == 4)
        {
            showItemBuffP(collectObj.hasBuffBase, 4);
        }
        else if (item.type == (int)DB_Item_Type.Drug || item.type == (int)DB_Item_Type.Food || item.type == (int)DB_Item_Type.Drink)
        {
            showBaseP(item.valueType1, item.value1, baseItemPropertyLabelArr[0]);
            // The second property label is filled only when a second value type is set.
            if (item.valueType2 != 0)
            {
                showBaseP(item.valueType2, item.value2, baseItemPropertyLabelArr[1]);
            }
        }
        else if (item.type == (int)DB_Item_Type.Pet)
        {
            //获取宠物基础属性描述
            showPetP(collectObj, item, 4);

        }

        // The opening tween plays only on mobile and only when the panel was hidden. A panel
        // already on screen is refreshed in place without animating.
        if (!baseItemInfoMain.activeSelf)
        {
            if (Build_Set.cur_device_type == device_type.MOBILE)
            {
                baseItemInfoTween.enabled = true;
                baseItemInfoTween.ResetToBeginning();
                baseItemInfoTween.PlayForward();
            }
            baseItemInfoMain.SetActive(true);
        }

    }


    //点击关闭属性界面
    void clickItemCloseBtn(GameObject btn = null)
    {
        // Removes the highlight from the last clicked bag cell, if any, before closing.
        if (MyGameGolbal.last_click_bag_item_js != null)
        {
            MyGameGolbal.last_click_bag_item_js.hideChooseBg();
        }
        closeItemInfo();
    }

    public void closeItemInfo()
    {
        // The PC click flag is reset and the stone list is closed even when the panel was already
        // hidden.
        if (itemInfoMain.activeSelf)
        {
            itemInfoMain.SetActive(false);
        }
        MyGameGolbal.is_click_bag_item_on_pc = false;
        stoneListCloseClick();
    }

   
    /// <summary>
    /// leftKey names the quick slot the panel was opened from; the default "NULL" matches no slot.
    /// uiBagItemJs is the bag cell, which is handed to the delete and quick-key buttons.
    /// </summary>
    public void showItemInfo(CollectObj item, string leftKey = "NULL", UI_BagItem uiBagItemJs = null)
    {
        // Records the shown item globally before any panel work.
        MyGameGolbal.last_click_bag_item = item;
        bool isEquiping = item.getEquipType();
        
        // Every action button starts hidden, and the type branches below enable only what fits
        // this item.
        itemInfoDelBtn.SetActive(false);

        int i;
        for (i = 0; i < itemPropertyLabelArr.Length; i++)
        {
            itemPropertyLabelArr[i].gameObject.SetActive(false);
        }

        Sprite rarityNextSprite = (Sprite) Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + item.baseData.rarity, typeof(Sprite));
        itemRarityBg.nextSprite = rarityNextSprite;
        Sprite iconNextSprite = (Sprite) Resources.Load("Res_Texture/item/item_" + item.baseData.imgId, typeof(Sprite));
        itemImgIcon.nextSprite = iconNextSprite;


        string name = string.Empty;
        if (item.baseData.type == 12)
        {
            name += LangUtil.getStr("配件-");
        }
        name += LangUtil.getTrue(item.baseData, 1);

        itemNameLabel.text = name;
        itemNameLabel.color = Util.getColor32ByRarity(item.baseData.rarity);
        itemCountLabel.text =  "x" + (item.count);
        itemInfoLabel.color = Color.white;
        itemInfoLabel.gameObject.SetActive(true);
        itemInfoLabel.text = LangUtil.getTrue(item.baseData, 2);
        
        itemLevelIcon.SetActive(false);

        itemInfoLine1.transform.localPosition = new Vector3(0, 15, 0);
        for (i = 0; i < itemPropertyLabelArr.Length; i++)
        {
            itemPropertyLabelArr[i].transform.localPosition = new Vector3(15.5f, -5 - i * 25, 0);
        }


        itemUseTipLabel.color = Color.white;
        itemInfoUnLockBtn.SetActive(false);
        itemInfoLockBtn.SetActive(false);
        itemInfoClose.SetActive(true);
        itemInfoUseBtn_1.SetActive(false);
        itemInfoUseBtn_10.SetActive(false);
        itemInfoUsePet.SetActive(false);
        itemInfoSellPet.SetActive(false);

        itemUseTipLabel.text = string.Empty;
        bool isBlockUse = false;//是否显示药品和食物热键设置
        bool isHasQuickKey = false;//是否显示设置为热键按钮
        string typeImg = "";

        if (item.baseData.type == (int)DB_Item_Type.Drug)
        {
            itemInfoLine1.SetActive(true);
            itemInfoLine2.SetActive(true);
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_2";//药品
            itemUseTipLabel.text = "双击使用";
            itemInfoUseBtnLabel.text = "使 用";
            itemInfoSetQuickQBtnLabel.text = "药品热键";
            // A consumable can get the quick-key button unless it was opened from its own slot: Q
            // for drugs, O for food, P for drinks.
            if (leftKey != "Q") isHasQuickKey = true;
        }
        else if (item.baseData.type == (int)DB_Item_Type.Food)
        {
            itemInfoLine1.SetActive(true);
            itemInfoLine2.SetActive(true);
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_3";//食物
            itemUseTipLabel.text = "双击食用";
            itemInfoUseBtnLabel.text = "食 用";
            itemInfoSetQuickQBtnLabel.text = "食物热键";
            if (leftKey != "O") isHasQuickKey = true;
        }
        else if (item.baseData.type == (int)DB_Item_Type.Drink)
        {
            itemInfoLine1.SetActive(true);
            itemInfoLine2.SetActive(true);
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_3";//饮品
            itemUseTipLabel.text = "双击饮用";
            itemInfoUseBtnLabel.text = "饮 用";
            itemInfoSetQuickQBtnLabel.text = "饮品热键";
            if (leftKey != "P") isHasQuickKey = true;
        }
        else if (item.baseData.type == (int)DB_Item_Type.Weapon || item.baseData.type == 7)
        {
            itemInfoLabel.gameObject.SetActive(false);
            for (i = 0; i < itemPropertyLabelArr.Length; i++)
            {
                itemPropertyLabelArr[i].transform.localPosition = new Vector3(15.5f, 49 - i * 25, 0);
            }
            itemInfoLine1.transform.localPosition = new Vector3(0, 73, 0);
            itemInfoLine1.SetActive(true);
            itemInfoLine2.SetActive(true);
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_4";//武器
            // Three states: already equipped (green text, use blocked); level high enough (equip
            // label and delete button); too low (red requirement text, use blocked, delete still
            // offered).
            if (isEquiping)
            {
                //正在装备中
                itemUseTipLabel.text = "已装备";
                itemUseTipLabel.color = new Color32(37, 178, 55, 255);
                isBlockUse = true;
            }
            else if (MyGameGolbal.playerObj.curLevel >= item.hasEquipBase.level)
            {
                itemUseTipLabel.text = "双击装备";
                itemInfoUseBtnLabel.text = "装 备";
                itemInfoDelBtn.SetActive(true);
            }
            else
            {
                //等级不够
                itemUseTipLabel.color = new Color32(255, 92, 92, 255);
                // With an equipment level of 20 and a player at 15, this branch runs and the text
                // includes 20.
                StringBuilder stb = new StringBuilder();
                stb.Append("玩家达到");
                stb.Append(item.hasEquipBase.level);
                stb.Append("级可使用");
                itemUseTipLabel.text = stb.ToString();
                isBlockUse = true;
                itemInfoDelBtn.SetActive(true);
                // Level-locked weapons move the alert point to (118, -208). A shown use button
                // moves it to (92, -183) instead; otherwise it keeps its last position.
                itemAlertPoint.transform.localPosition = new Vector3(118, -208, 0);
            }

            //显示解锁
            if (!isEquiping && item.baseData.rarity >= 4)
            {
                if (item.isLock)
                {
                    itemInfoUnLockBtn.SetActive(true);
                }
                else
                {
                    itemInfoLockBtn.SetActive(true);
                }
            }
        }
        else if (item.baseData.type == (int)DB_Item_Type.Gem || item.baseData.type == 9 || item.baseData.type == 14)
        {
            itemInfoLine1.SetActive(false);
            itemInfoLine2.SetActive(false);
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_5";//宝石
            itemUseTipLabel.text = string.Empty;
            isBlockUse = true;
        }
        else if (item.baseData.type == 6)
        {
            itemInfoLine1.SetActive(false);
            itemInfoLine2.SetActive(false);
            typeImg = "Res_Texture/ui/ui_mobile_bag_type_4";//武器
            itemUseTipLabel.text = string.Empty;
            isBlockUse = true;
        }
        else if (item.baseData.type == (int)DB_Item_Type.Chip_Box)
        {
            typeImg = "null";//框
            itemInfoLine1.SetActive(false);
            itemInfoLine2.SetActive(false);
            // Sub-types 31 to 34 inclusive show the 1x and 10x buttons and block the single use
            // button. Other chip boxes get the single button with the open label.
            if (item.baseData.subType >= 31 && item.baseData.subType <= 34)
            {
                isBlockUse = true;
                itemInfoUseBtn_1.SetActive(true);
                itemInfoUseBtn_10.SetActive(true);
            }
            else
            {
                isBlockUse = false;
                itemInfoUseBtnLabel.text = "开 启";
            }
        }
        else if (item.baseData.type == (int)DB_Item_Type.Pet)
        {
            //宠物
            itemInfoLine1.SetActive(true);
            itemInfoLine2.SetActive(true);
            typeImg = "null";
            isBlockUse = true;
            // The active pet shows a status line. Every other pet gets the deploy and sell
            // buttons. The close button is hidden for all pets.
            if(MyGameGolbal.playerObj.curPet == item)
            {
                itemUseTipLabel.text = "已上阵";
                itemUseTipLabel.color = new Color32(37, 178, 55, 255);
            }
            else
            {
                isBlockUse = true;
                itemInfoUsePet.SetActive(true);
                itemInfoSellPet.SetActive(true);
            }
            itemInfoClose.SetActive(false);
        }
        else if(item.baseData.type == 12)
        {
            itemInfoLine1.SetActive(false);
            itemInfoLine2.SetActive(false);

            typeImg = "null";
          
            if (item.myStoneHasByUse)
            {
                itemUseTipLabel.text = "已使用";
                itemUseTipLabel.color = new Color32(37, 178, 55, 255);
                isBlockUse = true;
            }
            else
            {
                itemUseTipLabel.text = "未使用";
                isBlockUse = true;
            }

            // For type 12 the description is replaced by text field 4 of myStoneBase, drawn in the
            // stone text colour.
            itemInfoLabel.text = LangUtil.getTrue(item.myStoneBase,4);
            itemInfoLabel.color = Consts.const_stone_p_txt_color;
        }
        else if(item.baseData.type == 13)
        {
            itemInfoLine1.SetActive(true);
            itemInfoLine2.SetActive(true);
            typeImg = "null";
            itemUseTipLabel.text = "双击使用";
            itemInfoUseBtnLabel.text = "使 用";
            isBlockUse = false;
        }

        //显示按键
        if (leftKey == "Q")
        {
            // The quick-slot hint is applied after the type branches, so it overrides their tip.
            // Slots "2" and "3" share the same text.
            itemUseTipLabel.text = "按Q使用该药品";
        }
        else if(leftKey == "1")
        {
            itemUseTipLabel.text = "鼠标左键攻击";
        }
        else if (leftKey == "2")
        {
            itemUseTipLabel.text = "鼠标左键射击";
        }
        else if (leftKey == "3")
        {
            itemUseTipLabel.text = "鼠标左键射击";
        }


        // Uses the same "null" marker as the base panel: type 12, 13 and pet items, chip boxes and
        // unmatched types hide the type image.
        if (typeImg != "null")
        {
            Sprite typeNextSprite = (Sprite) Resources.Load(typeImg, typeof(Sprite));
            itemTypeImg.nextSprite = typeNextSprite;
            itemTypeImg.gameObject.SetActive(true);
        }
        else
        {
            itemTypeImg.gameObject.SetActive(false);
        }


        if (item.baseData.type == (int)DB_Item_Type.Weapon || item.baseData.type == 7)
        {
            // The bag panel draws equipment in mode 1 and passes isEquiping, unlike the base
            // panel's modes 4 and 5.
            showEquipP(item, null, 1, isEquiping);
        }
        else if (item.baseData.valueType1 == 4)
        {
            //显示buff属性
            showItemBuffP(item.hasBuffBase, 1);
        }
        else if (item.baseData.type == (int)DB_Item_Type.Drug || item.baseData.type == (int)DB_Item_Type.Food || item.baseData.type == (int)DB_Item_Type.Drink)
        {
            showBaseP(item.baseData.valueType1, item.baseData.value1, itemPropertyLabelArr[0]);
            if (item.baseData.valueType2 != 0)
            {
                showBaseP(item.baseData.valueType2, item.baseData.value2, itemPropertyLabelArr[1]);
            }
        }
        else if (item.baseData.type == (int)DB_Item_Type.Pet)
        {
            //显示宠物
            showPetP(item, null, 1);
        }


        // The delete button always gets the bag cell, even when it is null.
        itemInfoDelBtn.GetComponent<UI_ItemInfoDelBtn>().uiBagItemJs = uiBagItemJs;

        // On mobile an unblocked item gets the use button in place of the tip text. Elsewhere the
        // tip text is always shown.
        if (Build_Set.cur_device_type == device_type.MOBILE && !isBlockUse)
        {
            itemInfoUseBtn.SetActive(true);
            itemAlertPoint.transform.localPosition = new Vector3(92, -183, 0);
            itemUseTipLabel.gameObject.SetActive(false);
        }
        else
        {
            itemInfoUseBtn.SetActive(false);
            itemUseTipLabel.gameObject.SetActive(true);
        }




        //只有药品和食物 可以设置热键
        if (isHasQuickKey)
        {
            // Consumables never set isBlockUse, so on mobile the quick-key button depends only on
            // having a bag cell. On PC, or without a cell, the tip and quick-key hint are shown
            // instead.
            if (Build_Set.cur_device_type == device_type.MOBILE && !isBlockUse && uiBagItemJs != null)
            {
                itemInfoSetQuickQBtn.SetActive(true);
                itemInfoSetQuickQBtn.GetComponent<UI_ItemInfoSetQuick_Q>().uiBagItemJs = uiBagItemJs;
                itemUseTipLabel.gameObject.SetActive(false);
                itemInfoSetQuickQTip.gameObject.SetActive(false);
            }
            else
            {
                itemInfoSetQuickQBtn.SetActive(false);
                itemUseTipLabel.gameObject.SetActive(true);
                itemInfoSetQuickQTip.gameObject.SetActive(true);
            }
        }else
        {
            itemInfoSetQuickQBtn.SetActive(false);
            itemInfoSetQuickQTip.gameObject.SetActive(false);
        }

        if (!itemInfoMain.activeSelf)
        {
            // Same open rule as the base panel: animate only on mobile and only when opening from
            // hidden.
            if (Build_Set.cur_device_type == device_type.MOBILE)
            {
                itemInfoTween.enabled = true;
                itemInfoTween.ResetToBeginning();
                itemInfoTween.PlayForward();
            }
            itemInfoMain.SetActive(true);
        }



        // The alert point mirrors the bag cell's new icon and is hidden when there is no cell.
        if (uiBagItemJs != null && uiBagItemJs.new_icon.activeSelf)
        {
            itemAlertPoint.SetActive(true);
        }
        else
        {
            itemAlertPoint.SetActive(false); 
        }


        //显示当前宝石
        if ((item.baseData.type == 4 || item.baseData.type == 7)  && item.hasEquipBase.level >= 15 && Build_Set.blood_level != 3)
        {
            if (item.hasStone != null)
            {
                // A fitted stone shows its small rarity frame, its "_s" icon and its name coloured
                // by rarity. Without one, the icon is hidden and the name cleared, but the frame
                // stays visible.
                GameDataEditor.GDEItemRootData cur_stone_base = item.hasStone.baseData;
                Sprite iconNextSprite1 = (Sprite) Resources.Load("Res_Texture/ui/ui_item_rarity_mini_" + cur_stone_base.rarity, typeof(Sprite));
                curStoneRarity.nextSprite = iconNextSprite1;

                Sprite iconNextSprite2 = (Sprite)Resources.Load("Res_Texture/item/item_" + cur_stone_base.imgId + "_s", typeof(Sprite));
                curStoneIcon.nextSprite = iconNextSprite2;
                curStoneIcon.gameObject.SetActive(true);

                curStoneName.text = LangUtil.getTrue(cur_stone_base,1);
                curStoneName.color = Util.getColor32ByRarity(cur_stone_base.rarity);
            }
            else
            {
                curStoneIcon.gameObject.SetActive(false);
                curStoneName.text = string.Empty;
            }

            curStoneRarity.gameObject.SetActive(true);
        }
        else
        {
            // For all other items the frame is reset to the rarity-1 sprite and hidden, and the
            // stone name is cleared.
            Sprite iconNextSprite1 = (Sprite) Resources.Load("Res_Texture/ui/ui_item_rarity_mini_1", typeof(Sprite));
            curStoneRarity.nextSprite = iconNextSprite1;
            curStoneRarity.gameObject.SetActive(false);
            curStoneName.text = string.Empty;
        }
    }



}
