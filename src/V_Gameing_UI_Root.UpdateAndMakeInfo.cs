/*
 * Drives the in-game HUD of this partial class: bar layout, which controls show on PC or mobile,
 * loading screens, the power bar, and three crafting panels. Update is the per-frame hub; it stops
 * entirely during game over, the guide or a map change, then runs input and cooldown checks and
 * two 0.5-second throttled groups. The item crafting panel (showMakeInfo) and the base crafting
 * panel (showNpcMakerInfo) fill the same layout from a make record and an item record, each
 * checking up to six material slots against the player's inventory. The facility repair and
 * motorbike upgrade panel is opened by showMakeSys, which stores curMakeSysBase and the two target
 * objects. makeSysNow then spends the materials, records the result and closes the panel.
 */
using UnityEngine;
using System.Text;
using Chronos;
using GameDataEditor;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
    /// <summary>
    /// 重置左上角进度条位置
    /// </summary>
    /// <param name="isTop"></param>
    public void resetLeftBarPos(bool isTop)
    {
        // Anchors use NGUI's Set(relative, absolute): relative 0 is the left edge and 1 the top
        // edge. In top mode the two bars sit side by side along the top edge (food 250 to 430,
        // water 500 to 680 from the left). Otherwise they stack at the left edge, food 25 to 45
        // below the top and water 50 to 70 below.
        if (isTop)
        {
            UI_FOOD.leftAnchor.Set(0, 250); UI_FOOD.rightAnchor.Set(0, 430);
            UI_FOOD.bottomAnchor.Set(1, -20); UI_FOOD.topAnchor.Set(1, 0);
            UI_WATER.leftAnchor.Set(0, 500); UI_WATER.rightAnchor.Set(0, 680);
            UI_WATER.bottomAnchor.Set(1, -20); UI_WATER.topAnchor.Set(1, 0);
        }
        else
        {
            UI_FOOD.leftAnchor.Set(0, 0); UI_FOOD.rightAnchor.Set(0, 180);
            UI_FOOD.bottomAnchor.Set(1, -45); UI_FOOD.topAnchor.Set(1, -25);
            UI_WATER.leftAnchor.Set(0, 0); UI_WATER.rightAnchor.Set(0, 180);
            UI_WATER.bottomAnchor.Set(1, -70); UI_WATER.topAnchor.Set(1, -50);
        }
        // Both bars have their size set and their anchors refreshed here.
        UI_FOOD.width = 180; UI_FOOD.height = 20;//设置宽高
        // Calling UpdateAnchors makes the new anchors take effect at once rather than waiting for
        // NGUI's next anchor pass.
        UI_FOOD.UpdateAnchors();
        UI_WATER.width = 180; UI_WATER.height = 20;
        UI_WATER.UpdateAnchors();
    }

    /// <summary>
    /// 设备显示UI
    /// </summary>
    public void checkDeviceShowUI()
    {
        // This only switches elements on and never off, so the hidden default state of these
        // objects comes from the scene setup.
        if (Build_Set.cur_device_type == device_type.PC)
        {
            weapon_0_label.SetActive(true);
            weapon_1_label.SetActive(true);
            weapon_2_label.SetActive(true);
            Q_label.SetActive(true);
            B_label.SetActive(true);
            M_label.SetActive(true);
        }
        else
        {
            UI_FIRE.SetActive(true);
            UI_PAUSE.SetActive(true);
        }
    }
    /**********************************公用结束****************************/
    /*****************************显示UI菜单相关***********************************/

    private void Update()
    {
        // These three early returns also freeze the isHpSineTip and updateDelayTip countdowns
        // below, because they are only decremented past this point.
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (MyGameGolbal.isGuide >= 1)
        {
            return;
        }
        if (MyGameGolbal.isChangeMapIng)
        {
            return;
        }
        checkAddNumHide();
        checkESCKey();
        checkQKeyCD();
        checkFoodWaterKeyCD();
        check123KeyCD();
        checkMakeCd();
        checkBagUseCd();
        checkSkillCd();
        updateWayArrowDir();
        // isHpSineTip is a countdown: checkHpBarShine runs at most once every 0.5 seconds instead
        // of every frame.
        isHpSineTip -= Time.deltaTime;
        if (isHpSineTip <= 0)
        {
            isHpSineTip = 0.5f;
            checkHpBarShine();
        }

        // Rush result text and rank report are checked every frame, but only while the base city
        // is open.
        if (MyGameGolbal.playerObj.isOpenBaseCity)
        {
            checkRushChapterResltTxt();
            checkReportRankInfo();
        }

        // updateDelayTip counts down even when the base city is closed. The base-city timers
        // inside run at most twice a second.
        updateDelayTip -= Time.deltaTime;
        if(updateDelayTip <= 0)
        {
            updateDelayTip = 0.5f;
            if (MyGameGolbal.playerObj.isOpenBaseCity)
            {
                checkWorkScience();
                checkWorkNpcMaker();
                checkShopRefreshTime();
                checkSurviorQuestRefreshTime();
                checkSurviorQuestOverTime();
                checkRushCanUseCD();
                checkDeepHole1000RushCanUseCD();
                checkBaseCityLevelUpOver();
                refreshMonsterWaveTimeAbout();
            }
        }        
    }

    public void showLoadingUi(int imgId)
    {
        // On mobile the on-screen movement control is hidden under the loading screen;
        // hideLoadingUi turns it back on.
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            MyGameGolbal.mobile_ten_control.SetActive(false);
        }

        int nextImgId = 0;
        // UnityEngine.Random.Range with int arguments excludes the maximum, so imgId 0 picks
        // loading_1 or loading_2. Any other imgId always loads loading_0.
        if (imgId == 0)
        {
            nextImgId = UnityEngine.Random.Range(1,3);
        }
        else
        {
            nextImgId = 0;
        }
        Sprite n = Resources.Load("Res_Texture/LoadingPic/loading_"+nextImgId, typeof(Sprite)) as Sprite;
        loadingUiSprite.nextSprite = n;
        loadingUi.SetActive(true);

    }
    public void hideLoadingUi()
    {
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            MyGameGolbal.mobile_ten_control.SetActive(true);
        }

        loadingUi.SetActive(false);
    }
    public void showUiLoadingAnim()
    {
        uiLoadingAnim.SetActive(true);
    }
    public void hideUiLoadingAnim()
    {
        uiLoadingAnim.SetActive(false);
    }
    /// <summary>
    /// esc狂按按键检测
    /// </summary>
    private void checkESCKey(GameObject btn = null)
    {
        // Input.GetKey is true on every frame the key is held, so openPause is called once per
        // frame for as long as Escape stays down.
        if (Input.GetKey(KeyCode.Escape))
        {
            openPause(null);
        }
    }
    /// <summary>
    /// 新手指导时UI显示
    /// </summary>
    public void checkGuideShowUI()
    {
        // During the guide the HUD panels are made invisible through alpha 0 while staying active.
        // The guide branch hides the mobile fire button, the movement control and the reload
        // button.
        if (MyGameGolbal.isGuide >= 1)
        {
            UI_LEFT_BAR.GetComponent<UIPanel>().alpha = 0f;
            UI_POWER.GetComponent<UIPanel>().alpha = 0f;
            UI_KEY.GetComponent<UIPanel>().alpha = 0f;
            UI_EXP.GetComponent<UIPanel>().alpha = 0f;
            if (Build_Set.cur_device_type == device_type.MOBILE)
            {
                UI_FIRE.SetActive(false);
                MyGameGolbal.mobile_ten_control.SetActive(false);
                btnReload.SetActive(false);
            }
        }
        else
        {
            UI_LEFT_BAR.transform.GetComponent<UIPanel>().alpha = 1f;
            UI_POWER.GetComponent<UIPanel>().alpha = 1f;
            UI_KEY.GetComponent<UIPanel>().alpha = 1f;
            UI_EXP.GetComponent<UIPanel>().alpha = 1f;
            if (Build_Set.cur_device_type == device_type.MOBILE)
            {
                // Leaving the guide resets is_click_attack_key to false and hides UI_FIRE_UP, so
                // attack is not left pressed. The reload button is shown only when
                // weaponListObj.curNum is non-zero.
                UI_FIRE.SetActive(true);
                UI_FIRE_UP.SetActive(false);
                MyGameGolbal.is_click_attack_key = false;
                MyGameGolbal.mobile_ten_control.SetActive(true);
                if(MyGameGolbal.playerObj.weaponListObj.curNum != 0)
                {
                    btnReload.SetActive(true);
                }
            }
        }
    }

    /**********************************显示UI菜单相关结束****************************/

    /*****************************处理玩家驾驶汽车相关***********************************/

    /// <summary>
    /// 开 关车
    /// </summary>
    /// <param name="driveNow"></param>
    public void driveCar(bool driveNow)
    {
        // Unlike checkGuideShowUI, driving deactivates the objects instead of fading them. Leaving
        // the car shows the mobile reload button without checking curNum.
        if (driveNow)
        {
            UI_POWER.SetActive(false);
            UI_KEY.SetActive(false);
            UI_EXP.SetActive(false);
            if (Build_Set.cur_device_type == device_type.MOBILE)
            {
                UI_FIRE.SetActive(false);
                btnReload.SetActive(false);
            }
        }
        else
        {
            UI_KEY.SetActive(true);
            UI_EXP.SetActive(true);
            UI_POWER.SetActive(true);
            if (Build_Set.cur_device_type == device_type.MOBILE)
            {
                UI_FIRE.SetActive(true);
                btnReload.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 更新状态条
    /// </summary>
    public void updatePowerBar(bool isPowering)
    {
        // Only one of the two sliders shows the power at a time; the other is zeroed. The float
        // cast makes the division fractional, so curPower 45 gives a slider value of 0.45.
        if (isPowering)
        {
            power_red_face.SetActive(true);
            power_black_face.SetActive(false);            
            power_pro_down.value = (float)MyGameGolbal.playerObj.curPower / 100;
            power_pro_up.value = 0;
        }
        else
        {
            power_red_face.SetActive(false);
            power_black_face.SetActive(true);            
            power_pro_up.value = (float)MyGameGolbal.playerObj.curPower / 100;
            power_pro_down.value = 0;
        }
    }

    /// <summary>
    /// 力量值发生改变
    /// </summary>
    /// <param name="addNum"></param>
    public void showPowerChangeNum(string addNum)
    {
        powerAddNum.gameObject.SetActive(true);
        // int.Parse throws a FormatException if addNum is not an integer string. Positive values
        // get a green colour and an explicit plus sign. Zero and negative values are red and keep
        // their own sign.
        if (int.Parse(addNum) > 0)
        {
            powerAddNum.color = new Color32((byte)52, (byte)255, (byte)36, (byte)255);
            powerAddNum.text = "怒气 +" + addNum;
        }
        else
        {
            powerAddNum.color = new Color32((byte)255, (byte)66, (byte)33, (byte)255);
            powerAddNum.text = "怒气 " + addNum;
        }
        powerAddNumTs.enabled = true;
        powerAddNumTs.PlayForward();
        // Cancelling the previously planned reverse means only the latest change schedules one.
        // Each new value therefore stays shown for a full 0.12 seconds of Chronos timeline time
        // before the tween reverses.
        if (powerAddNumOc != null)
        {
            timeline.Cancel(powerAddNumOc);
        }
        powerAddNumOc = timeline.Plan(0.12f, () =>
        {
            powerAddNumTs.PlayReverse();
        });
        // Every call resets powerAddNumTip to 3, so a burst of changes restarts that countdown
        // each time.
        powerAddNumTip = 3;
    }
    /*****************************选择建造建筑之武器菜单修改功能相关***********************************/

    public void closeMakeInfo()
    {
        makeInfoMain.SetActive(false);
    }
    /// <summary>
    /// 建造按钮
    /// </summary>
    /// <param name="btn"></param>
    public void makeUseBtnClick(GameObject btn)
    {
        // The cooldown blocks while timeCanMakeCdTip is zero or positive; crafting is allowed
        // again only once it has gone negative. The cooldown restarts only when makeThisItem
        // reports success.
        if (timeCanMakeCdTip >= 0)
        {
            return;
        }
        if (MyGameGolbal.last_click_make_item_js != null)
        {
            curMakeItemJs = MyGameGolbal.last_click_make_item_js;
            if (MyGameGolbal.last_click_make_item_js.makeThisItem(1))
            {
                timeCanMakeCdTip = makeCd;
            }
        }

    }

    public void makeUseBtnClick_10(GameObject btn)
    {
        // curCanMakeCount is the capped amount computed by the last showMakeInfo call. When it is
        // 0 the batch button does nothing.
        if (timeCanMakeCdTip >= 0 || curCanMakeCount == 0)
        {
            return;
        }
        if (MyGameGolbal.last_click_make_item_js != null)
        {
            curMakeItemJs = MyGameGolbal.last_click_make_item_js;
            if (MyGameGolbal.last_click_make_item_js.makeThisItem(curCanMakeCount))
            {
                timeCanMakeCdTip = makeCd;
            }
        }
    }

    /// <summary>
    /// 显示制作信息
    /// </summary>
    public void showMakeInfo(UI_MakeItem uiMakeItemJs)
    {
        GDEMakeItemRootData makeBase = uiMakeItemJs.makeItemBase;
        GDEItemRootData itemBase = uiMakeItemJs.itemBase;
        // All property labels are hidden first so lines from the previously shown item do not
        // linger. Only the branches below switch the needed ones back on.
        for (int i = 0; i < makePropertyLabelArr.Length; i++)
        {
            makePropertyLabelArr[i].gameObject.SetActive(false);
        }
        //图标+名称 
        Sprite t1 = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + itemBase.rarity, typeof(Sprite)) as Sprite;
        makeImgRarity.nextSprite = t1;
        Sprite t2 = Resources.Load("Res_Texture/item/item_" + itemBase.imgId, typeof(Sprite)) as Sprite;
        makeImgIcon.nextSprite = t2;
        makeNameLabel.text = LangUtil.getTrue(itemBase, 1);
        makeNameLabel.color = Util.getColor32ByRarity(itemBase.rarity);
        //数量
        makeCountLabel.text = "x" + makeBase.make_count;

        //类型
        string showImgName = string.Empty;
        // Types 2 and 3 share the type_3 icon, and types 4, 6 and 7 share type_4. For a type
        // matching none of these branches the path stays empty.
        if (itemBase.type == 1)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_2";
        }
        else if (itemBase.type == 2)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_3";
        }
        else if (itemBase.type == 3)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_3";
        }
        else if (itemBase.type == 4 || itemBase.type == 7 || itemBase.type== 6)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_4";
        }
        else if (itemBase.type == 5)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_5";
        }
        Sprite t3 = Resources.Load(showImgName, typeof(Sprite)) as Sprite;
        makeTypeImg.nextSprite = t3;
        //描述
        string makeInfoStr = LangUtil.getTrue(itemBase, 2);
        // A localized description of exactly "0" is treated as no description and shows an empty
        // label.
        if(makeInfoStr == "0") {
            makeInfoLabel.text = string.Empty;
        }else
        {
            makeInfoLabel.text = makeInfoStr;
        }
        

        //前缀
        makeLevelIcon.SetActive(false);
        // Display mode 2 tells showEquipP and showItemBuffP to write into this crafting panel;
        // showNpcMakerInfo passes 3. For a buff item the buff record key is "buff" plus the
        // integer part of value1, so value1 12 gives "buff12".
        if (itemBase.type == 4 || itemBase.type == 7)
        {//装备
            showEquipP(null, itemBase, 2);
        }
        else if (itemBase.valueType1 == (int)ITEM_VALUE_TYPE.BUFF)
        {
            //显示buff物品
            GDEBuffRootData buffData = new GDEBuffRootData("buff" + (int)itemBase.value1);
            showItemBuffP(buffData, 2);
        }
        else if (itemBase.type == 1 || itemBase.type == 2 || itemBase.type == 3)
        {
            //武器子弹医疗
            showBaseP(itemBase.valueType1, itemBase.value1, makePropertyLabelArr[0]);
            if (itemBase.valueType2 != 0)
            {
                showBaseP(itemBase.valueType2, itemBase.value2, makePropertyLabelArr[1]);
            }
        }
        //制作材料
        int b1 = updateMakeMetrial(makeBase.count_1,makeBase.key_1,0);
        // Each call fills one of the six material slots and returns how many crafts that slot
        // allows. The result is 0 when the player is short and 20 when the slot is empty.
        int b2 = updateMakeMetrial(makeBase.count_2, makeBase.key_2, 1);
        int b3 = updateMakeMetrial(makeBase.count_3, makeBase.key_3, 2);
        int b4 = updateMakeMetrial(makeBase.count_4, makeBase.key_4, 3);
        int b5 = updateMakeMetrial(makeBase.count_5, makeBase.key_5, 4);
        int b6 = updateMakeMetrial(makeBase.count_6, makeBase.key_6, 5);

        // Below player level 8 only the single craft button is shown, enabled when every slot
        // allows at least one craft. From level 8 up, the one-item and batch buttons replace it.
        if (MyGameGolbal.playerObj.curLevel < 8)
        {
            if (b1 >= 1 && b2 >= 1 && b3 >= 1 && b4 >= 1 && b5 >= 1 && b6 >= 1)
            {
                makeUseBtn.isEnabled = true;
            }
            else
            {
                makeUseBtn.isEnabled = false;
            }
            makeUseBtn.gameObject.SetActive(true);
            makeUseBtn_1.gameObject.SetActive(false);
            makeUseBtn_10.gameObject.SetActive(false);
        }
        else
        {
            //可制作数量规则如下：
            //分别计算6个道具的可制作数量，
            //若只有一种道具可制作>0 则显示可以该数量制作，显示:“制作X件”
            //若该数量>20，则显示:“制作*20件”
            //若任意道具可制作<=0 则显示“无法制作”

            if (b1 >= 1 && b2 >= 1 && b3 >= 1 && b4 >= 1 && b5 >= 1 && b6 >= 1)
            {
                makeUseBtn_1.isEnabled = true;
                makeUseBtn_1_lbl.text = "制作1件";
            }
            else
            {
                makeUseBtn_1.isEnabled = false;
                makeUseBtn_1_lbl.text = "制作0件";
            }

            //取最小数量
            int cur_min_count = b1;
            if(cur_min_count> b2)
            {
                cur_min_count = b2;
            }
            if (cur_min_count > b3)
            {
                cur_min_count = b3;
            }
            if (cur_min_count > b4)
            {
                cur_min_count = b4;
            }
            if (cur_min_count > b5)
            {
                cur_min_count = b5;
            }
            if (cur_min_count > b6)
            {
                cur_min_count = b6;
            }
            if (cur_min_count >= 1)
            {
                makeUseBtn_10.isEnabled = true;
                if (cur_min_count > 20)
                {
                    cur_min_count = 20;
                }
                makeUseBtn_10_lbl.text = "制作" + cur_min_count + "件";
                curCanMakeCount = cur_min_count;
            }
            else
            {
                makeUseBtn_10.isEnabled = false;
                makeUseBtn_10_lbl.text = "制作0件";
                curCanMakeCount = 0;
            }

            makeUseBtn.gameObject.SetActive(false);
            makeUseBtn_1.gameObject.SetActive(true);
            makeUseBtn_10.gameObject.SetActive(true);

        }
        
        makeInfoMain.SetActive(true);

    }

    private int updateMakeMetrial(int count,string key,int idx)
    {
        int bResult = 0;
        // A count of 0 means the recipe has no material in this slot. Such a slot is hidden and
        // returns 20 so it never limits the batch size.
        if (count != 0)
        {
            GDEItemRootData make_base = ClacUtil.ClacTrueItemBaseData(key);
            //UI改变           
            Sprite t1 = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + make_base.rarity, typeof(Sprite)) as Sprite;
            makeMaterialRarityArr[idx].nextSprite = t1;
            Sprite t2 = Resources.Load("Res_Texture/item/item_" + make_base.imgId, typeof(Sprite)) as Sprite;
            makeMaterialIconArr[idx].nextSprite = t2;
            int cur_num = 0;
            // A missing inventory entry counts as zero owned.
            CollectObj item = MyGameGolbal.playerObj.itemListObj.getItem(key);
            if (item != null)
            {
                cur_num = (int)item.count;
            }
            // When enough is owned, the result is how many whole crafts the stock covers, using
            // integer division: needing 3 with 10 owned gives 3. A material whose pb_key is
            // "other1" always returns 20, whatever the stock.
            if (cur_num >= count)
            {
                bResult = 1;
                if (make_base.pb_key == "other1")
                {
                    bResult =  20;
                }else
                {
                    bResult = cur_num / count;
                }
                makeMaterialNumArr[idx].text = count + "/" + cur_num;
            }
            else
            {
                // When short, the owned amount is wrapped in NGUI colour tags so it shows red; the
                // closing [-] tag restores the label colour.
                makeMaterialNumArr[idx].text = count + "/" + "[FF082B]" + cur_num + "[-]";
            }
            makeMaterialIconArr[idx].gameObject.SetActive(true);
            makeMaterialNumArr[idx].gameObject.SetActive(true);
            // The material record is kept per slot so a click on the slot icon can open its item
            // info. An empty slot stores null, which makeMaterialClick ignores.
            makeMaterialBaseArr[idx] = make_base;
        }
        else
        {
            bResult = 20;//如果配方中这个位置为空数据 则根本无法判断
            makeMaterialIconArr[idx].gameObject.SetActive(false);
            makeMaterialNumArr[idx].gameObject.SetActive(false);
            // An empty slot's frame is reset to the rarity-1 background so a previous item's
            // rarity frame does not remain.
            Sprite t1 = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + 1, typeof(Sprite)) as Sprite;
            makeMaterialRarityArr[idx].nextSprite = t1;
            makeMaterialBaseArr[idx] = null;
        }
        return bResult;
    }
    /// <summary>
    /// Each of the six handlers passes a 1-based slot number; makeMaterialClick subtracts one to
    /// index makeMaterialBaseArr.
    /// </summary>
    private void makeMaterialClick1(GameObject btn)
    {
        makeMaterialClick(1);
    }
    private void makeMaterialClick2(GameObject btn)
    {
        makeMaterialClick(2);
    }
    private void makeMaterialClick3(GameObject btn)
    {
        makeMaterialClick(3);
    }
    private void makeMaterialClick4(GameObject btn)
    {
        makeMaterialClick(4);
    }
    private void makeMaterialClick5(GameObject btn)
    {
        makeMaterialClick(5);
    }
    private void makeMaterialClick6(GameObject btn)
    {
        makeMaterialClick(6);
    }
    private void makeMaterialClick(int idx)
    {
        GDEItemRootData item = makeMaterialBaseArr[idx - 1];
        if (item != null)
        {
            // The info popup is opened for a new CollectObj with count 0 built from the record
            // key, so it shows the base item and not the player's stack.
            showBaseItemInfo(new CollectObj(item.Key, 0, null), 0, false);
        }
    }
    /************************************制作相关结束*************************************/
    /*************************************基地制作系统相关开始*************************************/

    public void closeNpcMakerInfo()
    {
        npcMakerInfoMain.SetActive(false);
    }
    /// <summary>
    /// 显示基地制作系统信息
    /// </summary>
    public void showNpcMakerInfo(UI_NpcMakerItem uiNpcMakerItemJs)
    {
        GDEMakeItemRootData makeBase = uiNpcMakerItemJs.makeItemBase;
        GDEItemRootData itemBase = uiNpcMakerItemJs.itemBase;
        // Mirrors showMakeInfo but writes to the npcMaker widgets and uses display mode 3. Its
        // materials are judged only as satisfied or not, with no batch size.
        for (int i = 0; i < npcMakerPropertyLabelArr.Length; i++)
        {
            npcMakerPropertyLabelArr[i].gameObject.SetActive(false);
        }
        //图标+名称 
        Sprite t1 = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + itemBase.rarity, typeof(Sprite)) as Sprite;
        npcMakerImgRarity.nextSprite = t1;
        Sprite t2 = Resources.Load("Res_Texture/item/item_" + itemBase.imgId, typeof(Sprite)) as Sprite;
        npcMakerImgIcon.nextSprite = t2;
        npcMakerNameLabel.text = LangUtil.getTrue(itemBase, 1);
        npcMakerNameLabel.color = Util.getColor32ByRarity(itemBase.rarity);
        //数量
        npcMakerCountLabel.text = "x" + makeBase.make_count;

        //类型
        string showImgName = string.Empty;
        if (itemBase.type == 1)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_2";
        }
        else if (itemBase.type == 2)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_3";
        }
        else if (itemBase.type == 3)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_3";
        }
        else if (itemBase.type == 4 || itemBase.type == 7 || itemBase.type == 6)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_4";
        }
        else if (itemBase.type == 5)
        {
            showImgName = "Res_Texture/ui/ui_mobile_bag_type_5";
        }
        Sprite t3 = Resources.Load(showImgName, typeof(Sprite)) as Sprite;
        npcMakerTypeImg.nextSprite = t3;
        //描述
        string makeInfoStr = LangUtil.getTrue(itemBase, 2);
        if (makeInfoStr == "0")
        {
            npcMakerInfoLabel.text = string.Empty;
        }
        else
        {
            npcMakerInfoLabel.text = makeInfoStr;
        }


        //前缀
        npcMakerLevelIcon.SetActive(false);
        if (itemBase.type == 4 || itemBase.type == 7)
        {//装备
            showEquipP(null, itemBase, 3);
        }
        else if (itemBase.valueType1 == (int)ITEM_VALUE_TYPE.BUFF)
        {
            //显示buff物品
            GDEBuffRootData buffData = new GDEBuffRootData("buff" + (int)itemBase.value1);
            showItemBuffP(buffData, 3);
        }
        else if (itemBase.type == 1 || itemBase.type == 2 || itemBase.type == 3)
        {
            //武器子弹医疗
            showBaseP(itemBase.valueType1, itemBase.value1, npcMakerPropertyLabelArr[0]);
            if (itemBase.valueType2 != 0)
            {
                showBaseP(itemBase.valueType2, itemBase.value2, npcMakerPropertyLabelArr[1]);
            }
        }
        //制作材料
        int bNeedNum = 0;
        // Each slot adds 1 when satisfied or empty and 0 when short. The sum reaches 6 only when
        // every slot can be paid, and only then is the button enabled.
        bNeedNum += updateNpcMakerMetrial(makeBase.count_1, makeBase.key_1, 0);
        bNeedNum += updateNpcMakerMetrial(makeBase.count_2, makeBase.key_2, 1);
        bNeedNum += updateNpcMakerMetrial(makeBase.count_3, makeBase.key_3, 2);
        bNeedNum += updateNpcMakerMetrial(makeBase.count_4, makeBase.key_4, 3);
        bNeedNum += updateNpcMakerMetrial(makeBase.count_5, makeBase.key_5, 4);
        bNeedNum += updateNpcMakerMetrial(makeBase.count_6, makeBase.key_6, 5);
        if (bNeedNum == 6)
        {
            npcMakerUseBtn.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            npcMakerUseBtn.GetComponent<UIButton>().isEnabled = false;
        }
        //制作时间
        StringBuilder sb = new StringBuilder();
        sb.Append("制作用时:   ");
        // cd_time is converted to whole seconds and formatted by ClacUtil.getTimeStrBySecond for
        // the craft-time label.
        sb.Append(ClacUtil.getTimeStrBySecond(System.Convert.ToInt32(makeBase.cd_time)));
        npcMakerCostTimeLabel.text = sb.ToString();
        npcMakerInfoMain.SetActive(true);

    }

    /// <summary>
    /// Unlike updateMakeMetrial, this returns only 1 or 0. An empty slot also returns 1, so it
    /// never blocks the sum of 6 checked by showNpcMakerInfo.
    /// </summary>
    private int updateNpcMakerMetrial(int count, string key, int idx)
    {
        int bResult = 0;
        if (count != 0)
        {
            GDEItemRootData make_base = ClacUtil.ClacTrueItemBaseData(key);
            //UI改变           
            Sprite t1 = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + make_base.rarity, typeof(Sprite)) as Sprite;
            npcMakerMaterialRarityArr[idx].nextSprite = t1;
            Sprite t2 = Resources.Load("Res_Texture/item/item_" + make_base.imgId, typeof(Sprite)) as Sprite;
            npcMakerMaterialIconArr[idx].nextSprite = t2;
            int cur_num = 0;
            CollectObj item = MyGameGolbal.playerObj.itemListObj.getItem(key);
            if (item != null)
            {
                cur_num = (int)item.count;
            }
            if (cur_num >= count)
            {
                bResult = 1;
                npcMakerMaterialNumArr[idx].text = count +"/"+ cur_num;
            }
            else
            {
                npcMakerMaterialNumArr[idx].text =  count+ "/" + "[FF082B]" + cur_num + "[-]";
            }
            npcMakerMaterialIconArr[idx].gameObject.SetActive(true);
            npcMakerMaterialNumArr[idx].gameObject.SetActive(true);
            npcMakerMaterialBaseArr[idx] = make_base;
        }
        else
        {
            bResult = 1;//如果配方中这个位置为空数据 则根本无法判断
            npcMakerMaterialIconArr[idx].gameObject.SetActive(false);
            npcMakerMaterialNumArr[idx].gameObject.SetActive(false);
            Sprite t1 = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + 1, typeof(Sprite)) as Sprite;
            npcMakerMaterialRarityArr[idx].nextSprite = t1;
            npcMakerMaterialBaseArr[idx] = null;
        }
        return bResult;
    }
    private void npcMakerMaterialClick1(GameObject btn)
    {
        npcMakerMaterialClick(1);
    }
    private void npcMakerMaterialClick2(GameObject btn)
    {
        npcMakerMaterialClick(2);
    }
    private void npcMakerMaterialClick3(GameObject btn)
    {
        npcMakerMaterialClick(3);
    }
    private void npcMakerMaterialClick4(GameObject btn)
    {
        npcMakerMaterialClick(4);
    }
    private void npcMakerMaterialClick5(GameObject btn)
    {
        npcMakerMaterialClick(5);
    }
    private void npcMakerMaterialClick6(GameObject btn)
    {
        npcMakerMaterialClick(6);
    }
    private void npcMakerMaterialClick(int idx)
    {
        GDEItemRootData item = npcMakerMaterialBaseArr[idx - 1];
        if (item != null)
        {
            showBaseItemInfo(new CollectObj(item.Key, 0, null), 0, false);
        }
    }
    /************************************基地制作系统相关结束*************************************/
    /************************************制作基地系统相关开始*************************************/
    /// <summary>
    /// 判断道具是否可删除
    /// </summary>
    private bool delMaterial(string key,int count)
    {
        // A count of 0 marks an empty recipe slot. Together with the "other1" key, it reports
        // success without removing anything from the inventory.
        if(count == 0)
        {
            return true;
        }
        if(key == "other1")
        {
            return true;
        }
        return MyGameGolbal.playerObj.itemListObj.delAnyItemByKey(key, count);
    }

    /// <summary>
    /// 确认制作基地设施
    /// </summary>
    public void makeSysNow(GameObject btn)
    {
        if(curMakeSysBase == null)
        {
            return;
        }
        int mc_level = 0;
        //摩托车升级特殊处理
        if (curMakeSysBase.Key.IndexOf("motor_") >= 0){
            mc_level = SaveUtil.GetOneSysLevel(System_Name_All.motor) ;
            //升级摩托车
            mc_level++;
            if (mc_level > MyGameGolbal.sysObj.curBaseCityLevel)
            {                
                showErrTxt("需要先提升避难所等级",2f);
                return;
            }
        }
        // Every slot's removal is attempted in turn, whatever earlier slots returned. mb_flag ends
        // up false if any of the six delMaterial calls reports failure.
        bool mb_flag = true;
        if (!delMaterial(curMakeSysBase.key_1, curMakeSysBase.count_1))
        {
            mb_flag = false;
        }
        if (!delMaterial(curMakeSysBase.key_2, curMakeSysBase.count_2))
        {
            mb_flag = false;
        }
        if (!delMaterial(curMakeSysBase.key_3, curMakeSysBase.count_3))
        {
            mb_flag = false;
        }
        if (!delMaterial(curMakeSysBase.key_4, curMakeSysBase.count_4))
        {
            mb_flag = false;
        }
        if (!delMaterial(curMakeSysBase.key_5, curMakeSysBase.count_5))
        {
            mb_flag = false;
        }
        if (!delMaterial(curMakeSysBase.key_6, curMakeSysBase.count_6))
        {
            mb_flag = false;
        }
        if (mb_flag)
        {
            if (curMakeSysBase.Key.IndexOf("motor_") >= 0)
            {
                showAlertTxt("摩托车成功升到" + mc_level + "级!",2f);
                // Deactivating and then reactivating the shine object re-triggers its enable,
                // which replays it on each successful upgrade.
                if (MyGameGolbal.motor_repair_shine != null)
                {
                    MyGameGolbal.motor_repair_shine.gameObject.SetActive(false);
                    MyGameGolbal.motor_repair_shine.gameObject.SetActive(true);
                }
                AudioController.Play("repair_success");
                SaveUtil.SetOneSysIsOpen(System_Name_All.motor, mc_level);
            }
            else
            {
                showAlertTxt(curMakeSysBase.item_key + "修复成功!",3f);
                // The system to unlock is picked by enum name inside the record key: keys
                // containing "science", "lab" or "motor" pick that system, and any other key
                // unlocks make.
                System_Name_All sysKey = System_Name_All.make;
                if(curMakeSysBase.Key.IndexOf(System_Name_All.science.ToString()) >= 0)
                {
                    sysKey = System_Name_All.science;
                }else if (curMakeSysBase.Key.IndexOf(System_Name_All.lab.ToString()) >= 0)
                {
                    sysKey = System_Name_All.lab;
                }
                else if (curMakeSysBase.Key.IndexOf(System_Name_All.motor.ToString()) >= 0)
                {
                    sysKey = System_Name_All.motor;
                }
                SaveUtil.SetOneSysIsOpen(sysKey, 1);
                // repairTar and oldTar were stored by showMakeSys. The repaired object replaces
                // the old one, and its "first_open_sys" child is switched on.
                repairTar.SetActive(true);
                oldTar.SetActive(false);
                AudioController.Play("repair_success");                
                repairTar.transform.Find("first_open_sys").gameObject.SetActive(true);
            }
        }
        else
        {
            showErrTxt("修复或升级失败", 3f);   
        }
        // The panel is closed on success and on failure alike, which also clears curMakeSysBase.
        closeMakeSys();
    }
    public void closeMakeSys(GameObject btn = null)
    {
        closeBaseItemInfo();
        // btn != null tells closeWindow whether a button closed the panel or makeSysNow closed it
        // from code. Clearing curMakeSysBase makes a later makeSysNow call return at once.
        closeWindow(false, btn != null, false);
        makeSysMain.SetActive(false);
        curMakeSysBase = null;

    }

    /// <summary>
    /// 显示制作基地系统菜单
    /// </summary>
    public void showMakeSys(System_Name_All sys, GameObject repairTar, GameObject oldTar)
    {
        // Only one window may be open; when another is up, the call is ignored.
        if (isOpenAnyWindow)
        {
            return;
        }
        //摩托车显示特殊处理
        int mc_level = 0;
        // A motorbike upgrade targets the saved level plus one. If that exceeds the configured
        // maximum, only a max-level alert is shown. The shelter-level check happens later in
        // makeSysNow.
        if (sys == System_Name_All.motor_level_up)
        {
            //升级摩托车
            mc_level = SaveUtil.GetOneSysLevel(System_Name_All.motor) + 1;
            if(mc_level > Consts.const_cur_version_motor_lv_open_number)
            {
                showAlertTxt("摩托车已满级",1);
                return;
            }
        }
        GDEMakeItemRootData sysObj;
        // The data key is built from the target. A saved motorbike level of 2 loads
        // "make_sys_motor_3", and the science system loads "make_sys_science".
        if (sys == System_Name_All.motor_level_up)
        {
            sysObj = new GDEMakeItemRootData("make_sys_motor_" + mc_level);
        }
        else
        {
            sysObj = new GDEMakeItemRootData("make_sys_" + sys);
        }

        // A null item_key means no data record was found for the key. The method logs and returns
        // before any window is opened.
        if (sysObj.item_key == null)
        {
            Debug.Log(" 无该制作信息");
            return;
        }
        // openWindow may still refuse, in which case nothing below runs and curMakeSysBase stays
        // unchanged.
        if (!openWindow(false, true))
        {
            return;
        }
        curMakeSysBase = sysObj;
        if (sys == System_Name_All.motor_level_up)
        {
            makeSysNameLabel.text = "摩托车升至" + mc_level + "级";
            makeSysTipLabel.text = "收集以下材料即可升级摩托车";
            makeSysUseBtnLabel.text = "升 级";
        }
        else
        {
            makeSysNameLabel.text = "修复" + sysObj.item_key;
            makeSysTipLabel.text = "收集以下材料即可修复" + sysObj.item_key;
            makeSysUseBtnLabel.text = "修 复";
        }

        makeSysInfoLabel.text = LangUtil.getTrue(sysObj, 2);
        // makeSysMerArr is emptied before the six slots are refilled, so it only reflects the
        // current record.
        makeSysMerArr.Clear();
        int bNeedNum = 0;
        bNeedNum += updateMakeSysMetrial(sysObj.count_1, sysObj.key_1, 0);
        bNeedNum += updateMakeSysMetrial(sysObj.count_2, sysObj.key_2, 1);
        bNeedNum += updateMakeSysMetrial(sysObj.count_3, sysObj.key_3, 2);
        bNeedNum += updateMakeSysMetrial(sysObj.count_4, sysObj.key_4, 3);
        bNeedNum += updateMakeSysMetrial(sysObj.count_5, sysObj.key_5, 4);
        bNeedNum += updateMakeSysMetrial(sysObj.count_6, sysObj.key_6, 5);
        // The button is enabled only when all six slot checks return 1, meaning every material is
        // present or the slot is empty.
        if (bNeedNum == 6)
        {
            makeSysUseBtn.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            makeSysUseBtn.GetComponent<UIButton>().isEnabled = false;
        }
        // The two target objects are stored here for makeSysNow to swap once the repair succeeds.
        this.repairTar = repairTar;
        this.oldTar = oldTar;
        makeSysMain.SetActive(true);

    }
}
