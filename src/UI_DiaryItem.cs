/*
 * Represents one tab in the diary tab strip. init gives it a position and a diary id, picks one of
 * three background pairs and the localized name, and starts it unselected. A click reports both
 * values to the UI root, and choose and disChoose swap between the normal and highlighted
 * backgrounds.
 */
using UnityEngine;

public class UI_DiaryItem : UnityEngine.MonoBehaviour
{
    [HideInInspector]
    public string diary_id;
    private int arr_idx;
    public UI2DSprite tab_bg;
    public UI2DSprite tab_choose_bg;
    public UILabel tab_name;
    public UILabel tab_choose_name;

    private void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = new UIEventListener.VoidDelegate(this.tab_click);
    }

    public void choose()
    {
        this.tab_bg.gameObject.SetActive(false);
        this.tab_choose_bg.gameObject.SetActive(true);
    }

    public void disChoose()
    {
        this.tab_bg.gameObject.SetActive(true);
        this.tab_choose_bg.gameObject.SetActive(false);
    }

    public void init(int idx, string diary_id_)
    {
        this.arr_idx = idx;
        // Backgrounds cycle through three pairs by position: idx 0, 1 and 2 give 1, 2 and 3, and
        // idx 3 starts again at 1. The +3 keeps the result in range for idx down to -3.
        int bgIdx = ((idx + 3) % 3) + 1;
        Sprite tabSprite = Resources.Load("Res_Texture/ui/diary_" + bgIdx, typeof(Sprite)) as Sprite;
        this.tab_bg.nextSprite = tabSprite;
        Sprite tabLightSprite = Resources.Load("Res_Texture/ui/diary_" + bgIdx + "_light", typeof(Sprite)) as Sprite;
        this.tab_choose_bg.nextSprite = tabLightSprite;
        this.diary_id = diary_id_;
        this.tab_name.text = LangUtil.getDiaryName(this.diary_id);
        this.tab_choose_name.text = LangUtil.getDiaryName(this.diary_id);
        this.disChoose();
    }

    private void tab_click(UnityEngine.GameObject btn)
    {
        MyGameGolbal.vGameingUIRoot.diaryTabClick(this.arr_idx, this.diary_id);
    }
}
