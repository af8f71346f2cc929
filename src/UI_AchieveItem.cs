/*
 * One cell in the achievement list. init stores the achievement and works out its current progress
 * and maximum from global counters, player lists or saved strings chosen by the type id. It then
 * fetches the per-type reward info. updateInfo reads curProgress, curProgressMax and curInfo, so
 * init must run first. It sets the sprites, completed or progress state and new badge, and returns
 * true when rewards are still to claim. OnClick moves the selection highlight through the global
 * last-clicked item and opens the info panel for this cell.
 */
using UnityEngine;
using System.Text;

public class UI_AchieveItem : MonoBehaviour {
    public AchieveObj achieveObj;

    public AchieveCurInfo curInfo;



    public UI2DSprite achieve_icon;
    public UI2DSprite icon_rarity_bg;
    public UILabel levelTxt;

    public GameObject choose_img;
    public GameObject new_icon;
    public GameObject hasOverIcon;
    public GameObject[] chapterNum;

    public GameObject pro_bg;
    public UISlider pro;

    /// <summary>
    /// Filled by updateCurPorgress during init, and the matching maximum comes from baseData.value1
    /// except for types 503, 304 and 506.
    /// </summary>
    [HideInInspector]
    public int curProgress = 0;
    [HideInInspector]
    public int curProgressMax = 0;
    /// <summary>
    /// Only types 304 and 506 set this, listing which parts or pets are done or missing.
    /// </summary>
    [HideInInspector]
    public string curProgressText;

    

    public void init(AchieveObj achieveObj)
    {
        this.achieveObj = achieveObj;

        updateCurPorgress();
        

        curInfo = MyGameGolbal.playerObj.achieveListObj.getAchieveCurInfoByType(achieveObj.baseData.type);
    }

    public void hideChooseBg()
    {
        choose_img.gameObject.SetActive(false);
    }

    public void showChooseBg()
    {
        choose_img.gameObject.SetActive(true);
    }

    public bool updateInfo()
    {
        bool isRetTrueNeedUpdateLeftMenu = false;

        //计算稀有度
        int rarityInt = (achieveObj.baseData.level + 1) / 2;
        // Integer division maps levels 1 and 2 to 1, 3 and 4 to 2, and so on. From level 15 the
        // result would exceed 7 and is held at 7.
        if (rarityInt > 7)
        {
            rarityInt = 7;
        }
        Sprite rarityBg = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + rarityInt, typeof(Sprite)) as Sprite;
        icon_rarity_bg.nextSprite = rarityBg;

        
        Sprite sprite = Resources.Load("Res_Texture/achieve/" + achieveObj.baseData.imgId, typeof(Sprite)) as Sprite;
        achieve_icon.nextSprite = sprite;



        // Finished achievements are greyed to (156,156,156) and lose the progress area.
        if (achieveObj.isOver)
        {
            hasOverIcon.SetActive(true);

            achieve_icon.color = new Color32(156, 156, 156, 255);

            pro_bg.SetActive(false);
            
        }
        else
        {
            hasOverIcon.SetActive(false);

            achieve_icon.color = Color.white;

            pro_bg.SetActive(true);
            
            // Zero progress hides the bar. Otherwise the fill is progress over maximum, so 30 of
            // 100 gives 0.3.
            if (curProgress == 0)
            {
                pro.gameObject.SetActive(false);
            }
            else
            {
                pro.gameObject.SetActive(true);
                pro.value = (float)curProgress / curProgressMax;
            }
        }

        // Only code 2 makes the method return true, telling the caller the left menu needs its
        // badge refreshed.
        int getType = curInfo.getRewardType(achieveObj.baseData);
        if (getType == 3)
        {
            //可以领取，但已经全部领取完毕 

            new_icon.SetActive(false);
        }
        else if(getType == 2)
        {
            isRetTrueNeedUpdateLeftMenu = true;
            //可以领取，还没领取完
            new_icon.SetActive(true);
        }
        else if (getType == 1)
        {
            //不可领取
            new_icon.SetActive(false);
        }

        int typeId = achieveObj.baseData.type;
        // Types 104 and 207 show value1 as a level figure. Other types leave levelTxt as it is.
        if (typeId == 104)
        {
            levelTxt.gameObject.SetActive(true);
            levelTxt.text = achieveObj.baseData.value1.ToString();
        }
        else if(typeId == 207)
        {
            levelTxt.gameObject.SetActive(true);
            levelTxt.text = achieveObj.baseData.value1.ToString();
        }
        // value1 is a chapter number counting from 1, so chapter 1 lights chapterNum[0].
        if (typeId == 105)
        {
            chapterNum[achieveObj.baseData.value1 - 1].SetActive(true);
        }

        return isRetTrueNeedUpdateLeftMenu;
    }

    public void closeNewTip()
    {
        new_icon.SetActive(false);
    }

    void OnClick()
    {
        // The previous cell's highlight is hidden before this cell becomes the new selection.
        if (MyGameGolbal.last_click_achieve_item_js != null)
        {
            MyGameGolbal.last_click_achieve_item_js.hideChooseBg();
        }
        MyGameGolbal.vGameingUIRoot.closeBaseItemInfo();
        MyGameGolbal.vGameingUIRoot.showAchieveInfo(this);
        MyGameGolbal.last_click_achieve_item_js = this;
        showChooseBg();
    }

    private void updateCurPorgress()
    {
        // Each type id picks its own progress source. An id matched by no branch leaves
        // curProgress at its earlier value.
        int typeId = achieveObj.baseData.type;
        if (typeId == 101)
        {
            curProgress = (int)MyGameGolbal.Achieve_kill_monster_count;
        }
        else if (typeId == 102)
        {
            curProgress = (int)MyGameGolbal.Achieve_kill_little_boss_count;
        }
        else if (typeId == 103)
        {
            curProgress = (int)MyGameGolbal.Achieve_kill_boss_count;
        }
        else if (typeId == 104)
        {
            curProgress = (int)MyGameGolbal.playerObj.curLevel;
        }
        else if (typeId == 105)
        {
            curProgress = achieveObj.baseData.value1 - 1;
        }
        else if (typeId == 503)
        {
            curProgress = 0;
        }
        else if (typeId == 107)
        {
            curProgress = (int)MyGameGolbal.Achieve_dead_crtical_kill_monster_count;
        }
        else if (typeId == 501)
        {
            curProgress = (int)MyGameGolbal.sysObj.curBaseCityLevel;
        }
        else if (typeId == 502)
        {
            curProgress = MyGameGolbal.playerObj.scienceListObj.getAllPointCount();
        }

        else if (typeId == 201)
        {
            curProgress = (int)MyGameGolbal.Achieve_kill_box_count;
        }
        else if (typeId == 202)
        {
            curProgress = (int)MyGameGolbal.Achieve_kill_car_count;
        }
        else if (typeId == 203)
        {
            curProgress = (int)MyGameGolbal.Achieve_little_fallDown_count;
        }
        else if (typeId == 204)
        {
            curProgress = (int)MyGameGolbal.Achieve_search_count;
        }
        else if (typeId == 205)
        {
            curProgress = (int)MyGameGolbal.Achieve_pick_up_weapon_count;
        }
        else if (typeId == 206)
        {
            // Counts every equipment and weapon slot that is empty or below rarity value2, then
            // subtracts that count from value1. With value1 8, two empty slots and one low item,
            // progress is 5.
            int qual = achieveObj.baseData.value2;
            int count = 0;

            for (int i = 0; i < MyGameGolbal.playerObj.equipListObj.equipArr.Count; i++)
            {
                EquipObj equip_ = MyGameGolbal.playerObj.equipListObj.equipArr[i];
                if (equip_ == null || qual > equip_.itemObj.baseData.rarity)
                {
                    count++;
                }
            }
            for (int i = 0; i < MyGameGolbal.playerObj.weaponListObj.weaponArr.Count; i++)
            {
                WeaponObj weapon_ = MyGameGolbal.playerObj.weaponListObj.weaponArr[i];
                if (weapon_ == null || qual > weapon_.itemObj.baseData.rarity)
                {
                    count++;
                }
            }
            curProgress = achieveObj.baseData.value1 - count;
        }
        else if (typeId == 207)
        {
            curProgress = (int)MyGameGolbal.Achieve_get_count;
        }
        else if (typeId == 208)
        {
            curProgress = (int)MyGameGolbal.Achieve_pick_item_count;
        }
        else if (typeId == 209)
        {
            curProgress = (int)MyGameGolbal.Achieve_pick_epic_item_count;
        }
        
        
        else if (typeId == 301)
        {
            curProgress = (int)MyGameGolbal.Achieve_make_heal_count;
        }
        else if (typeId == 302)
        {
            curProgress = (int)MyGameGolbal.Achieve_make_food_count;
        }
        else if (typeId == 303)
        {
            curProgress = (int)MyGameGolbal.Achieve_make_equip_count;
        }
        else if (typeId == 304)
        {
            AchieveCurInfo achieveInfo = MyGameGolbal.playerObj.achieveListObj.curAchieveDict[304];

            // The saved string lists groups split by '|', each with fields split by '_'. The first
            // field names the group, and fields 1 to 5 are "1" when that part is done.
            string equipAbout = SaveUtil.loadAchieveGroupEquipAbout();
            string[] groupArr = equipAbout.Split('|');
            string[] curGroupEquipAbout = null;
            for (int i = 0; i < groupArr.Length; i++)
            {
                string[] tmp = groupArr[i].Split('_');
                // Achievement level L matches the group named "group" + (L + 1). If several
                // entries match, the last one wins.
                if (tmp[0] == "group" + (achieveObj.baseData.level + 1))
                {
                    curGroupEquipAbout = tmp;
                }
            }

            int resultCurPro = 0;
            StringBuilder retInfo = new StringBuilder();
            retInfo.Append("已制作完成部位：");
            if (curGroupEquipAbout == null)
            {
                retInfo.Append("暂无完成部位");
                resultCurPro = 0;
            }
            else
            {
                // With "group2_1_0_1" at level 1, parts 1 and 3 count, so progress is 2 and the
                // text lists those two parts.
                for (int i = 1; i < curGroupEquipAbout.Length; i++)
                {
                    if (curGroupEquipAbout[i] == "1")
                    {
                        resultCurPro++;
                        if ( i == 1) {
                            retInfo.Append("衣服完成 ");
                        } else if (i == 2) {
                            retInfo.Append("鞋完成 ");
                        } else if (i == 3) {
                            retInfo.Append("裤子完成 ");
                        } else if (i == 4) {
                            retInfo.Append("帽子完成 ");                            
                        } else if (i == 5) {
                            retInfo.Append("防弹衣完成 ");
                        }
                    }
                }
            }
            curProgress = resultCurPro;
            curProgressText = retInfo.ToString();
        }

        else if (typeId == 501)
        {
            curProgress = (int)MyGameGolbal.sysObj.curBaseCityLevel;
        }
        else if (typeId == 502)
        {
            curProgress = MyGameGolbal.playerObj.scienceListObj.getAllPointCount();
        }
        else if (typeId == 503)
        {
            curProgress = 0;
        }
        else if (typeId == 504)
        {
            curProgress = (int)MyGameGolbal.Achieve_survior_quest_count;
        }
        else if (typeId == 505)
        {
            string petAbout = SaveUtil.loadAchievePetAbout();

            // Splitting an empty string still yields one element, so the empty case is checked
            // first to report 0.
            if (petAbout == string.Empty)
            {
                curProgress = 0;
            }
            else
            {
                string[] petAboutArr = petAbout.Split('|');
                curProgress = petAboutArr.Length;
            }
        }
        else if (typeId == 506)
        {
            // Each of the first const_open_pet_max_count saved rarities is parsed. Pets at or
            // above value1 count toward progress, and the rest have their names added to the text.
            string[] petRarityAboutArr = SaveUtil.loadAchievePetRarityAbout();
            StringBuilder achieve_pet_rarity_track_ = new StringBuilder();
            achieve_pet_rarity_track_.Append("品质未达到：");
            int needRarity = achieveObj.baseData.value1;
            int okPetCount = 0;
            for (int i = 0; i < Consts.const_open_pet_max_count; i++)
            {
                
                if (System.Int32.Parse(petRarityAboutArr[i]) >= needRarity)
                {
                    okPetCount++;
                }
                else
                {
                    // Pet names come from game data keyed "pet" + number + "_0_1", with numbers
                    // starting at 1.
                    string petId = "pet" + (i + 1) + "_0_1";
                    GameDataEditor.GDEItemRootData itemdata = new GameDataEditor.GDEItemRootData(petId);
                    achieve_pet_rarity_track_.Append(LangUtil.getTrue(itemdata, 1) + " ");
                }
            }

            curProgress = okPetCount;
            curProgressText = achieve_pet_rarity_track_.ToString();
        }

        else if (typeId == 507)
        {
            string cdDiaryAbout = SaveUtil.loadCdDiaryAbout();
            

            // Each '|'-separated entry counts once. The empty check avoids the one-element result
            // of splitting "".
            if (cdDiaryAbout == string.Empty)
            {
                curProgress = 0;
            }
            else
            {
                string[] cdDiaryAboutArr = cdDiaryAbout.Split('|');
                
                curProgress = cdDiaryAboutArr.Length;
            }
        }

        // Type 503 is a single step, 304 has five parts and 506 needs every open pet, while other
        // types use value1 as the target.
        if (typeId == 503)
        {
            curProgressMax = 1;
        }
        else if (typeId == 304)
        {
            curProgressMax = 5;
        }
        else if (typeId == 506)
        {
            curProgressMax = Consts.const_open_pet_max_count;
        }
        else
        {
            curProgressMax = achieveObj.baseData.value1;
        }
    }
}
