/*
 * Drives one bag slot. It draws a CollectObj as an icon, rarity frame, count, star and stone
 * badges and a new-gear badge, and it turns clicks, hovers, right-presses and double-clicks into
 * calls on the shared MyGameGolbal state and the gameplay UI root. Selection is tracked through
 * MyGameGolbal.last_click_bag_item_js, so each click clears the previous slot's highlight before
 * setting its own. On PC a click also pins that selection against hover until resolveThisItem
 * clears it. updateInfo must run after collectObj is set or changes.
 */
using UnityEngine;

public class UI_BagItem : UnityEngine.MonoBehaviour
{
    public CollectObj collectObj;
    public UI2DSprite item_icon;
    public UI2DSprite choose_img;
    public UISlider UI_CD;
    public UILabel countLabel;
    private TweenScale tween;
    /// <summary>
    /// Holds the rarity whose frame and selection sprites were last loaded; updateInfo reloads
    /// those two sprites only when the item's rarity differs from it.
    /// </summary>
    private int lastRarity;
    public UI2DSprite rairty_img;
    public UnityEngine.GameObject new_icon;
    public UnityEngine.GameObject star_1;
    public UnityEngine.GameObject star_2;
    public UI2DSprite star_stone;

    private void Start()
    {
        this.reset();
    }

    private void reset()
    {
        // Cached here because useThisItem plays this tween; a slot used before Start has run fetches
        // it on first use.
        this.tween = this.item_icon.GetComponent<TweenScale>();
    }

    /// <summary>
    /// Lock state lives on the CollectObj, and both lock methods save the whole item list at once,
    /// so the flag persists without a later save step.
    /// </summary>
    public void lockItem()
    {
        this.collectObj.isLock = true;
        SaveUtil.SavePlayerItemList();
    }

    public void unLockItem()
    {
        this.collectObj.isLock = false;
        SaveUtil.SavePlayerItemList();
    }

    public void hideChooseBg()
    {
        this.choose_img.gameObject.SetActive(false);
    }

    public void showChooseBg()
    {
        this.choose_img.gameObject.SetActive(true);
    }

    public void updateInfo()
    {
        if (this.lastRarity != this.collectObj.baseData.rarity)
        {
            this.lastRarity = this.collectObj.baseData.rarity;
            Sprite raritySprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_rarity_" + this.collectObj.baseData.rarity, typeof(Sprite)) as Sprite;
            this.rairty_img.nextSprite = raritySprite;
            Sprite chooseSprite = Resources.Load("Res_Texture/ui/ui_mobile_bag_choose_" + this.collectObj.baseData.rarity, typeof(Sprite)) as Sprite;
            this.choose_img.nextSprite = chooseSprite;
        }
        Sprite iconSprite = Resources.Load("Res_Texture/item/item_" + this.collectObj.baseData.imgId, typeof(Sprite)) as Sprite;
        this.item_icon.nextSprite = iconSprite;
        // The count is shown as x followed by the number, so a count of 3 gives x3; updateCountNum
        // refreshes only this label.
        this.countLabel.text = "x" + this.collectObj.count.ToString();
        this.checkShowNewIcon();
        // Each star shows when its super-epic base is present, and the stone badge takes its
        // sprite from the fitted stone's own rarity.
        if (this.collectObj.hasSuperEpicBase1 != null)
        {
            this.star_1.SetActive(true);
        }
        else
        {
            this.star_1.SetActive(false);
        }
        if (this.collectObj.hasSuperEpicBase2 != null)
        {
            this.star_2.SetActive(true);
        }
        else
        {
            this.star_2.SetActive(false);
        }
        if (this.collectObj.hasStone != null)
        {
            Sprite stoneSprite = Resources.Load("Res_Texture/ui/stone_tip_" + this.collectObj.hasStone.baseData.rarity, typeof(Sprite)) as Sprite;
            this.star_stone.nextSprite = stoneSprite;
            this.star_stone.gameObject.SetActive(true);
        }
        else
        {
            this.star_stone.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the same stone-badge logic as the end of updateInfo, for callers that need only that
    /// badge refreshed.
    /// </summary>
    public void updateHasStoneTip()
    {
        if (this.collectObj.hasStone != null)
        {
            Sprite stoneSprite = Resources.Load("Res_Texture/ui/stone_tip_" + this.collectObj.hasStone.baseData.rarity, typeof(Sprite)) as Sprite;
            this.star_stone.nextSprite = stoneSprite;
            this.star_stone.gameObject.SetActive(true);
        }
        else
        {
            this.star_stone.gameObject.SetActive(false);
        }
    }

    public void updateCountNum()
    {
        this.countLabel.text = "x" + this.collectObj.count.ToString();
    }

    /// <summary>
    /// The previous slot is un-highlighted before this one is highlighted, so clicking the already
    /// selected slot leaves it selected. On PC, is_click_bag_item_on_pc pins the selection so that
    /// OnHover stops swapping the info panel.
    /// </summary>
    private void OnClick()
    {
        if (MyGameGolbal.last_click_bag_item_js != null)
        {
            MyGameGolbal.last_click_bag_item_js.hideChooseBg();
        }
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            MyGameGolbal.vGameingUIRoot.showItemInfo(this.collectObj, "NULL", this);
            MyGameGolbal.last_click_bag_item_js = this;
        }
        else if (Build_Set.cur_device_type == device_type.PC)
        {
            MyGameGolbal.is_click_bag_item_on_pc = true;
            MyGameGolbal.last_click_bag_item_js = this;
            MyGameGolbal.vGameingUIRoot.showItemInfo(this.collectObj, "NULL", this);
        }
        this.showChooseBg();
    }

    private void OnPress()
    {
        // If the right mouse button is held when the press arrives on a type 1 item, the item is
        // bound to the Q slot, the binding is saved and the Q button is refreshed.
        if (Build_Set.cur_device_type == device_type.PC && this.collectObj.baseData.type == 1 && Input.GetKey(KeyCode.Mouse1))
        {
            MyGameGolbal.playerObj.Q_item = this.collectObj;
            SaveUtil.saveQuickQKey();
            MyGameGolbal.vGameingUIRoot.updateQBtn(this.collectObj);
            MyGameGolbal.vGameingUIRoot.showAlertTxt("设置成功!按Q键使用", 2f);
        }
    }

    private void OnDoubleClick()
    {
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (Build_Set.cur_device_type == device_type.PC)
        {
            this.useThisItem(false);
        }
    }

    private void OnHover(bool isOver)
    {
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (Build_Set.cur_device_type == device_type.PC)
        {
            // While a click selection is pinned, hovering only re-asserts the pinned slot's
            // highlight and leaves the info panel alone.
            if (MyGameGolbal.is_click_bag_item_on_pc)
            {
                MyGameGolbal.last_click_bag_item_js.showChooseBg();
                return;
            }
            if (isOver)
            {
                this.showChooseBg();
                MyGameGolbal.vGameingUIRoot.showItemInfo(this.collectObj, "NULL", this);
            }
            else
            {
                this.hideChooseBg();
                MyGameGolbal.vGameingUIRoot.closeItemInfo();
            }
        }
    }

    /// <summary>
    /// Removes the item from the player's list when its auto-resolve check passes for the given
    /// options and reports whether it did so; the slot's display is not touched here.
    /// </summary>
    public bool checkResolve(bool isLowLevel, int delRarity)
    {
        if (this.collectObj.checkByAutoResolve(isLowLevel, delRarity))
        {
            MyGameGolbal.playerObj.itemListObj.delItem(this.collectObj);
            return true;
        }
        return false;
    }

    public void resolveThisItem()
    {
        // The click globals are cleared first so that no pinned selection or last-click reference
        // points at a slot whose item is being removed.
        MyGameGolbal.is_click_bag_item_on_pc = false;
        MyGameGolbal.last_click_bag_item_js = null;
        this.collectObj.resolveItem();
        MyGameGolbal.playerObj.itemListObj.delItem(this.collectObj);
        MyGameGolbal.vGameingUIRoot.closeItemInfo();
    }

    public void useThisItem(bool isNoBagUse = false)
    {
        // useOneBagItem reports whether the use happened, and nothing below runs when it returns
        // false.
        if (MyGameGolbal.vGameingUIRoot.useOneBagItem(this.collectObj, this, isNoBagUse))
        {
            MyGameGolbal.vGameingUIRoot.closeItemInfo();
            // The slot is refreshed and pulsed only while items remain and the item is not type 4
            // or 7; otherwise the info panel stays closed.
            if (this.collectObj.count >= 1 && this.collectObj.baseData.type != 4 && this.collectObj.baseData.type != 7)
            {
                this.updateInfo();
                MyGameGolbal.vGameingUIRoot.showItemInfo(this.collectObj, "NULL", this);
                if (this.tween == null)
                {
                    this.reset();
                }
                this.tween.enabled = true;
                this.tween.ResetToBeginning();
                this.tween.PlayForward();
                // Gives a short pulse by playing the scale tween forward and, 0.12 s later on the
                // global timeline, back again. The null check relies on Unity reporting a
                // destroyed component as null, so a slot removed within that time is skipped.
                MyGameGolbal.globalTimeline.Plan(0.12f, new Chronos.ForwardAction(() =>
                {
                    if (this != null && this.tween != null)
                    {
                        this.tween.PlayReverse();
                    }
                }));
            }
        }
    }

    private void showNewIcon()
    {
        this.new_icon.SetActive(true);
    }

    private void hideNewIcon()
    {
        this.new_icon.SetActive(false);
    }

    public void checkShowNewIcon()
    {
        // Only types 4 and 7 get the new-gear badge; for other types the badge is hidden.
        if (this.collectObj.baseData.type == 4 || this.collectObj.baseData.type == 7)
        {
            GameDataEditor.GDEEquipRootData newEquipBase = this.collectObj.hasEquipBase;
            GameDataEditor.GDEEquipRootData wornEquipBase = null;
            int wornRarity = 0;
            // The equipment type picks the worn slot: types below 11 index weaponArr directly, and
            // higher types index equipArr at type minus 11, so type 13 reads equipArr[2].
            if (newEquipBase.type < 11)
            {
                WeaponObj wornWeapon = MyGameGolbal.playerObj.weaponListObj.weaponArr[newEquipBase.type];
                if (wornWeapon != null)
                {
                    wornEquipBase = wornWeapon.baseData;
                    wornRarity = wornWeapon.itemObj.baseData.rarity;
                }
            }
            else
            {
                EquipObj wornEquip = MyGameGolbal.playerObj.equipListObj.equipArr[newEquipBase.type - 11];
                if (wornEquip != null)
                {
                    wornEquipBase = wornEquip.baseData;
                    wornRarity = wornEquip.itemObj.baseData.rarity;
                }
            }
            // The new item counts as better if the slot is empty, if the worn item has a lower
            // level, or if the levels tie and the worn rarity is lower. For example, a worn item
            // of level 5 and rarity 2 against a new item of level 5 and rarity 3 shows the badge,
            // while a new level 4 item hides it.
            bool isBetter = false;
            if (wornEquipBase != null)
            {
                if (wornEquipBase.level < newEquipBase.level || (wornEquipBase.level == newEquipBase.level && wornRarity < this.collectObj.baseData.rarity))
                {
                    isBetter = true;
                }
            }
            else
            {
                isBetter = true;
            }
            if (isBetter)
            {
                this.showNewIcon();
            }
            else
            {
                this.hideNewIcon();
            }
        }
        else
        {
            this.hideNewIcon();
        }
    }
}
