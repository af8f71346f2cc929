/*
 * A row in the active quest list. init stores the quest data, its index into the shared
 * activeQuestOverArr and the three reward keys, hooks the go button and calls updateInfo. Rows
 * with index 0 or 1 show remaining tries and a go button, and later rows show opening days built
 * from value1 and value2. Going to the quest spends 15 health and one try, saves both, closes the
 * quest panel and loads the map for the quest type. Each reward icon opens that item's info when
 * clicked.
 */
using UnityEngine;
using System.Text;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_ActiveQuestItem : MonoBehaviour {
	public GDEQuestRootData activeQuestBase = null;

	public UI2DSprite chapter_icon;
	public UILabel chapter_name;
    public UI2DSprite chapter_rarity;

    private string item_key_1 = string.Empty;
    public UI2DSprite item_icon_1;

    private string item_key_2 = string.Empty;
    public UI2DSprite item_icon_2;

    private string item_key_3 = string.Empty;
    public UI2DSprite item_icon_3;

    public GameObject goBtn;
    public UILabel times_count_lbl;

    /// <summary>
    /// Indexes activeQuestOverArr for the try count and also picks the row layout in updateInfo.
    /// </summary>
    public ObscuredInt list_idx = 0;

    public UILabel open_info_lbl;
    
    public void init( GDEQuestRootData activeQuestBase_, int idx)
	{
		activeQuestBase = activeQuestBase_;
        list_idx = idx;

        item_key_1 = activeQuestBase.reward_1;
        item_key_2 = activeQuestBase.reward_2;
        item_key_3 = activeQuestBase.reward_3;

        UIEventListener.Get(goBtn).onClick = clickGoBtn;

		updateInfo();
	}

    void clickGoBtn(GameObject btn)
    {
        int cnt_ = MyGameGolbal.vGameingUIRoot.activeQuestOverArr[list_idx];
        // Tries are checked before health. Too little health returns early, so no try is spent.
        if (cnt_ > 0)
        {
            if (MyGameGolbal.cur_player_heal >= 15)
            {
                MyGameGolbal.cur_player_heal -= 15;
                SaveUtil.savePlayerHeal();
            }
            else
            {
                MyGameGolbal.vGameingUIRoot.showErrTxt("健康值不足，需要至少15点，请等待恢复.", 2);
                return;
            }
            // The try count is lowered and saved only after health has been paid.
            MyGameGolbal.vGameingUIRoot.activeQuestOverArr[list_idx]--;
            SaveUtil.saveActiveQuestAbout();
            // The quest panel is closed before the map load starts.
            MyGameGolbal.vGameingUIRoot.activeQuestCloseClick(null);
            MyGameGolbal.vGameingUIRoot.goToMap(activeQuestBase.type);
        }
        else
        {
            MyGameGolbal.vGameingUIRoot.showErrTxt("次数不足", 2);
        }
    }

    void clickShowItemBaseInfo(string key)
    {
        MyGameGolbal.vGameingUIRoot.showBaseItemInfo(new CollectObj(key, 0, null), 0, false);
    }

    void clickShowItemBaseInfo1(GameObject btn = null)
    {
        clickShowItemBaseInfo(item_key_1);
    }

    void clickShowItemBaseInfo2(GameObject btn = null)
    {
        clickShowItemBaseInfo(item_key_2);
    }

    void clickShowItemBaseInfo3(GameObject btn = null)
    {
        clickShowItemBaseInfo(item_key_3);
    }

    public void updateInfo()
    {
        // Only the first two rows have a try counter and go button.
        if (list_idx < 2)
        {
            goBtn.SetActive(true);
            open_info_lbl.gameObject.SetActive(false);
			times_count_lbl.text = "次数: " + MyGameGolbal.vGameingUIRoot.activeQuestOverArr[list_idx];
        }
        else
        {
            goBtn.SetActive(false);
            open_info_lbl.gameObject.SetActive(true);

            StringBuilder openStr_ = new StringBuilder();
            // The text reads as a span of days, with day 7 shown as "日". value1 6 and value2 7
            // give "周6周日开放".
            openStr_.Append("周");
            if (activeQuestBase.value1 == 7)
            {
                openStr_.Append("日");
            }
            else
            {
                openStr_.Append(activeQuestBase.value1);
            }
            openStr_.Append("周");
            if (activeQuestBase.value2 == 7)
            {
                openStr_.Append("日");
            }
            else
            {
                openStr_.Append(activeQuestBase.value2);
            }
            openStr_.Append("开放");

            open_info_lbl.text = openStr_.ToString();
        }
		chapter_name.text = "任务: " + LangUtil.getTrue(activeQuestBase,1);

		// The first reward is used with no "0" check. It sets the chapter icon, the rarity frame
		// and the first small icon.
		GDEItemRootData gDEItemData_ = new GDEItemRootData(item_key_1);
        Sprite sprite = Resources.Load("Res_Texture/item/item_" + gDEItemData_.imgId, typeof(Sprite)) as Sprite;
		chapter_icon.nextSprite = sprite;

        Sprite rarity = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + gDEItemData_.rarity, typeof(Sprite)) as Sprite;
        chapter_rarity.nextSprite = rarity;

        // The small icon uses the same image id with an "_s" suffix.
        Sprite icon_t = Resources.Load("Res_Texture/item/item_" + gDEItemData_.imgId + "_s", typeof(Sprite)) as Sprite;
        item_icon_1.nextSprite = icon_t;
        UIEventListener.Get(item_icon_1.gameObject).onClick = clickShowItemBaseInfo1;

        // A key of "0" means no reward, and the whole slot, the icon's parent, is hidden.
        if (item_key_2 != "0")
        {
            GDEItemRootData gDEItemData_2 = new GDEItemRootData(item_key_2);
            Sprite icon_t2 = Resources.Load("Res_Texture/item/item_" + gDEItemData_2.imgId + "_s", typeof(Sprite)) as Sprite;
            item_icon_2.nextSprite = icon_t2;
            UIEventListener.Get(item_icon_2.gameObject).onClick = clickShowItemBaseInfo2;
            item_icon_2.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            item_icon_2.transform.parent.gameObject.SetActive(false);
        }

        if (item_key_3 != "0")
        {
            GDEItemRootData gDEItemData_3 = new GDEItemRootData(item_key_3);
            Sprite icon_t3 = Resources.Load("Res_Texture/item/item_" + gDEItemData_3.imgId + "_s", typeof(Sprite)) as Sprite;
            item_icon_3.nextSprite = icon_t3;
            UIEventListener.Get(item_icon_3.gameObject).onClick = clickShowItemBaseInfo3;
            item_icon_3.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            item_icon_3.transform.parent.gameObject.SetActive(false);
        }
    }
}
