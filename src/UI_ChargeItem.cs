/*
 * Renders one recharge offer: its localized name, its price and up to three reward items, each
 * with an icon, rarity frame and count. Reward 1 is always filled, while rewards 2 and 3 are
 * skipped when their key is "0". init stores the record, wires the buy button and fills the view.
 * The buy button only shows an alert for 4 seconds and starts no purchase.
 */
using UnityEngine;

public class UI_ChargeItem : UnityEngine.MonoBehaviour
{
    public GameDataEditor.GDEChargeRootData chargeBase;
    public UILabel charge_name;
    public UI2DSprite item_icon_1;
    public UI2DSprite item_rarity_1;
    public UILabel item_count_1;
    public UI2DSprite item_icon_2;
    public UI2DSprite item_rarity_2;
    public UILabel item_count_2;
    public UI2DSprite item_icon_3;
    public UI2DSprite item_rarity_3;
    public UILabel item_count_3;
    public UnityEngine.GameObject buyBtn;
    public UILabel price_txt;

    public void init(GameDataEditor.GDEChargeRootData chargeBase_)
    {
        this.chargeBase = chargeBase_;
        UIEventListener.Get(this.buyBtn).onClick = new UIEventListener.VoidDelegate(this.clickBuyBtn);
        this.updateInfo();
    }

    private void clickBuyBtn(UnityEngine.GameObject btn)
    {
        MyGameGolbal.vGameingUIRoot.showAlertTxt("充值已关闭", 4f);
    }

    private void clickShowItemBaseInfo(string key)
    {
        MyGameGolbal.vGameingUIRoot.showBaseItemInfo(new CollectObj(key, 0, null), 0, false);
    }

    private void clickShowItemBaseInfo1(UnityEngine.GameObject btn = null)
    {
        // Each reward handler passes the record's reward key to the shared popup, which shows the
        // base data through a CollectObj with a count of 0.
        this.clickShowItemBaseInfo(this.chargeBase.reward_1);
    }

    private void clickShowItemBaseInfo2(UnityEngine.GameObject btn = null)
    {
        this.clickShowItemBaseInfo(this.chargeBase.reward_2);
    }

    private void clickShowItemBaseInfo3(UnityEngine.GameObject btn = null)
    {
        this.clickShowItemBaseInfo(this.chargeBase.reward_3);
    }

    public void updateInfo()
    {
        this.charge_name.text = LangUtil.getTrue(this.chargeBase, 1);
        // The price is the record's price_cn with a currency suffix appended.
        this.price_txt.text = this.chargeBase.price_cn + "元";
        // Reward icons use the item's small sprite (imgId plus _s), and the frame uses the bag's
        // rarity sprite for the same rarity value.
        GameDataEditor.GDEItemRootData reward1Base = new GameDataEditor.GDEItemRootData(this.chargeBase.reward_1);
        Sprite reward1Sprite = Resources.Load("Res_Texture/item/item_" + reward1Base.imgId + "_s", typeof(Sprite)) as Sprite;
        this.item_icon_1.nextSprite = reward1Sprite;
        Sprite reward1RaritySprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + reward1Base.rarity, typeof(Sprite)) as Sprite;
        this.item_rarity_1.nextSprite = reward1RaritySprite;
        // Counts are shown as x followed by the record's count, so 10 gives x10.
        this.item_count_1.text = "x" + this.chargeBase.reward_count_1;
        UIEventListener.Get(this.item_icon_1.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo1);
        // For an unused reward only the rarity frame object is hidden; its icon sprite, count text
        // and click handler are not set here.
        if (this.chargeBase.reward_2 != "0")
        {
            GameDataEditor.GDEItemRootData reward2Base = new GameDataEditor.GDEItemRootData(this.chargeBase.reward_2);
            Sprite reward2Sprite = Resources.Load("Res_Texture/item/item_" + reward2Base.imgId + "_s", typeof(Sprite)) as Sprite;
            this.item_icon_2.nextSprite = reward2Sprite;
            Sprite reward2RaritySprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + reward2Base.rarity, typeof(Sprite)) as Sprite;
            this.item_rarity_2.nextSprite = reward2RaritySprite;
            this.item_count_2.text = "x" + this.chargeBase.reward_count_2;
            UIEventListener.Get(this.item_icon_2.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo2);
            this.item_rarity_2.gameObject.SetActive(true);
        }
        else
        {
            this.item_rarity_2.gameObject.SetActive(false);
        }
        if (this.chargeBase.reward_3 != "0")
        {
            GameDataEditor.GDEItemRootData reward3Base = new GameDataEditor.GDEItemRootData(this.chargeBase.reward_3);
            Sprite reward3Sprite = Resources.Load("Res_Texture/item/item_" + reward3Base.imgId + "_s", typeof(Sprite)) as Sprite;
            this.item_icon_3.nextSprite = reward3Sprite;
            Sprite reward3RaritySprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + reward3Base.rarity, typeof(Sprite)) as Sprite;
            this.item_rarity_3.nextSprite = reward3RaritySprite;
            this.item_count_3.text = "x" + this.chargeBase.reward_count_3;
            UIEventListener.Get(this.item_icon_3.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo3);
            this.item_rarity_3.gameObject.SetActive(true);
        }
        else
        {
            this.item_rarity_3.gameObject.SetActive(false);
        }
    }
}
