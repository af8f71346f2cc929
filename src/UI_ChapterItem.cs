/*
 * Shows one chapter entry in a chapter list: its name coloured by difficulty, its icon and up to
 * five reward icons, each of which opens a base-item info popup when clicked. init reads the
 * chapter record for a key, pulls out the five reward item keys and then calls updateInfo.
 * Clicking the entry swaps the highlight through MyGameGolbal.last_click_chapter_item_js and hands
 * this component to the UI root's chapter info view.
 */
using UnityEngine;

public class UI_ChapterItem : UnityEngine.MonoBehaviour
{
    public GameDataEditor.GDEChapterRootData chapterBase;
    public UI2DSprite chapter_icon;
    public UnityEngine.GameObject choose_img;
    public UILabel chapter_name;
    public UI2DSprite item_icon_1;
    public UI2DSprite item_icon_2;
    public UI2DSprite item_icon_3;
    public UI2DSprite item_icon_4;
    public UI2DSprite item_icon_5;
    public UILabel heal_val_txt;
    /// <summary>
    /// These are the reward item keys taken from the chapter's s_item fields; the value "0" marks
    /// an unused reward slot.
    /// </summary>
    private string item_key_1;
    private string item_key_2;
    private string item_key_3;
    private string item_key_4;
    private string item_key_5;

    /// <summary>
    /// The keys start empty, so they are non-null strings even for rewards whose field is empty.
    /// </summary>
    public UI_ChapterItem()
    {
        this.item_key_1 = string.Empty;
        this.item_key_2 = string.Empty;
        this.item_key_3 = string.Empty;
        this.item_key_4 = string.Empty;
        this.item_key_5 = string.Empty;
    }

    public void init(string key)
    {
        this.chapterBase = new GameDataEditor.GDEChapterRootData(key);
        // A field that contains '|' gives only the text before the first '|', so "a|b" gives "a".
        // A non-empty field without '|' is used whole, and an empty field leaves the key empty.
        // The same rule repeats for rewards 2 to 5.
        if (this.chapterBase.s_item_1.IndexOf('|') >= 0)
        {
            this.item_key_1 = this.chapterBase.s_item_1.Split('|')[0];
        }
        else if (this.chapterBase.s_item_1 != string.Empty)
        {
            this.item_key_1 = this.chapterBase.s_item_1;
        }
        if (this.chapterBase.s_item_2.IndexOf('|') >= 0)
        {
            this.item_key_2 = this.chapterBase.s_item_2.Split('|')[0];
        }
        else if (this.chapterBase.s_item_2 != string.Empty)
        {
            this.item_key_2 = this.chapterBase.s_item_2;
        }
        if (this.chapterBase.s_item_3.IndexOf('|') >= 0)
        {
            this.item_key_3 = this.chapterBase.s_item_3.Split('|')[0];
        }
        else if (this.chapterBase.s_item_3 != string.Empty)
        {
            this.item_key_3 = this.chapterBase.s_item_3;
        }
        if (this.chapterBase.s_item_4.IndexOf('|') >= 0)
        {
            this.item_key_4 = this.chapterBase.s_item_4.Split('|')[0];
        }
        else if (this.chapterBase.s_item_4 != string.Empty)
        {
            this.item_key_4 = this.chapterBase.s_item_4;
        }
        if (this.chapterBase.s_item_5.IndexOf('|') >= 0)
        {
            this.item_key_5 = this.chapterBase.s_item_5.Split('|')[0];
        }
        else if (this.chapterBase.s_item_5 != string.Empty)
        {
            this.item_key_5 = this.chapterBase.s_item_5;
        }
        this.updateInfo();
    }

    /// <summary>
    /// Wraps the key in a CollectObj with a count of 0, so the shared info popup can show the
    /// item's base data without a real stack.
    /// </summary>
    private void clickShowItemBaseInfo(string key)
    {
        MyGameGolbal.vGameingUIRoot.showBaseItemInfo(new CollectObj(key, 0, null), 0, false);
    }

    private void clickShowItemBaseInfo1(UnityEngine.GameObject btn = null)
    {
        this.clickShowItemBaseInfo(this.item_key_1);
    }

    private void clickShowItemBaseInfo2(UnityEngine.GameObject btn = null)
    {
        // A slot holding "0" has no item, so its click is ignored; handlers 3 to 5 do the same.
        if (this.item_key_2 != "0")
        {
            this.clickShowItemBaseInfo(this.item_key_2);
        }
    }

    private void clickShowItemBaseInfo3(UnityEngine.GameObject btn = null)
    {
        if (this.item_key_3 != "0")
        {
            this.clickShowItemBaseInfo(this.item_key_3);
        }
    }

    private void clickShowItemBaseInfo4(UnityEngine.GameObject btn = null)
    {
        if (this.item_key_4 != "0")
        {
            this.clickShowItemBaseInfo(this.item_key_4);
        }
    }

    private void clickShowItemBaseInfo5(UnityEngine.GameObject btn = null)
    {
        if (this.item_key_5 != "0")
        {
            this.clickShowItemBaseInfo(this.item_key_5);
        }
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
        // The name is two localized fields of the chapter record joined by a space.
        this.chapter_name.text = LangUtil.getTrue(this.chapterBase, 3) + " " + LangUtil.getTrue(this.chapterBase, 1);
        // Difficulty values 2 to 8 each get a fixed colour; any other value leaves the label's
        // current colour in place.
        if (this.chapterBase.difficult == 2)
        {
            this.chapter_name.color = new Color32(72, 172, 0xFB, 0xFF);
        }
        else if (this.chapterBase.difficult == 3)
        {
            this.chapter_name.color = new Color32(0xCD, 26, 0xFF, 0xFF);
        }
        else if (this.chapterBase.difficult == 4)
        {
            this.chapter_name.color = new Color32(0xFF, 232, 49, 0xFF);
        }
        else if (this.chapterBase.difficult == 5)
        {
            this.chapter_name.color = new Color32(0xFF, 109, 15, 0xFF);
        }
        else if (this.chapterBase.difficult == 6)
        {
            this.chapter_name.color = new Color32(0xFD, 140, 140, 0xFF);
        }
        else if (this.chapterBase.difficult == 7)
        {
            this.chapter_name.color = new Color32(0xFD, 70, 50, 0xFF);
        }
        else if (this.chapterBase.difficult == 8)
        {
            this.chapter_name.color = new Color32(0xFD, 0, 0, 0xFF);
        }
        // The chapter icon is loaded from the small icon folder using the chapter's img_id.
        Sprite chapterSprite = Resources.Load("Res_Texture/chapter/icon_s/" + this.chapterBase.img_id, typeof(Sprite)) as Sprite;
        this.chapter_icon.nextSprite = chapterSprite;
        // Each used reward loads its item's small sprite (imgId plus _s) and wires a click
        // handler. Because onClick is assigned with =, an earlier handler is replaced, so repeated
        // updateInfo calls do not stack handlers.
        if (this.item_key_1 != "0")
        {
            GameDataEditor.GDEItemRootData reward1Base = new GameDataEditor.GDEItemRootData(this.item_key_1);
            Sprite reward1Sprite = Resources.Load("Res_Texture/item/item_" + reward1Base.imgId + "_s", typeof(Sprite)) as Sprite;
            this.item_icon_1.nextSprite = reward1Sprite;
            UIEventListener.Get(this.item_icon_1.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo1);
        }
        if (this.item_key_2 != "0")
        {
            GameDataEditor.GDEItemRootData reward2Base = new GameDataEditor.GDEItemRootData(this.item_key_2);
            Sprite reward2Sprite = Resources.Load("Res_Texture/item/item_" + reward2Base.imgId + "_s", typeof(Sprite)) as Sprite;
            this.item_icon_2.nextSprite = reward2Sprite;
            UIEventListener.Get(this.item_icon_2.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo2);
        }
        else
        {
            // An unused reward 2 loses its collider so that the empty icon takes no clicks; reward
            // 3 is handled the same way.
            this.item_icon_2.GetComponent<BoxCollider2D>().enabled = false;
        }
        if (this.item_key_3 != "0")
        {
            GameDataEditor.GDEItemRootData reward3Base = new GameDataEditor.GDEItemRootData(this.item_key_3);
            Sprite reward3Sprite = Resources.Load("Res_Texture/item/item_" + reward3Base.imgId + "_s", typeof(Sprite)) as Sprite;
            this.item_icon_3.nextSprite = reward3Sprite;
            UIEventListener.Get(this.item_icon_3.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo3);
        }
        else
        {
            this.item_icon_3.GetComponent<BoxCollider2D>().enabled = false;
        }
        // Rewards 4 and 5 get an icon and a click handler; their colliders are left as they are.
        if (this.item_key_4 != "0")
        {
            GameDataEditor.GDEItemRootData reward4Base = new GameDataEditor.GDEItemRootData(this.item_key_4);
            Sprite reward4Sprite = Resources.Load("Res_Texture/item/item_" + reward4Base.imgId + "_s", typeof(Sprite)) as Sprite;
            this.item_icon_4.nextSprite = reward4Sprite;
            UIEventListener.Get(this.item_icon_4.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo4);
        }
        if (this.item_key_5 != "0")
        {
            GameDataEditor.GDEItemRootData reward5Base = new GameDataEditor.GDEItemRootData(this.item_key_5);
            Sprite reward5Sprite = Resources.Load("Res_Texture/item/item_" + reward5Base.imgId + "_s", typeof(Sprite)) as Sprite;
            this.item_icon_5.nextSprite = reward5Sprite;
            UIEventListener.Get(this.item_icon_5.gameObject).onClick = new UIEventListener.VoidDelegate(this.clickShowItemBaseInfo5);
        }
    }

    private void OnClick()
    {
        // This is the same selection swap as in the bag slots: the old entry is un-highlighted
        // first, then this one is recorded, its info is shown and it is highlighted.
        if (MyGameGolbal.last_click_chapter_item_js != null)
        {
            MyGameGolbal.last_click_chapter_item_js.hideChooseBg();
        }
        MyGameGolbal.last_click_chapter_item_js = this;
        MyGameGolbal.vGameingUIRoot.showChapterInfo(this);
        this.showChooseBg();
    }
}
