/*
 * Handles the delete button in the item info panel. A locked item is refused with an alert;
 * otherwise the slot is stored in MyGameGolbal.gb_cur_del_item and openTwiceOk is called with 1
 * and 0.
 */
using UnityEngine;

public class UI_ItemInfoDelBtn : UnityEngine.MonoBehaviour
{
    [HideInInspector]
    public UI_BagItem uiBagItemJs;

    private void OnClick()
    {
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (this.uiBagItemJs.collectObj.isLock)
        {
            MyGameGolbal.vGameingUIRoot.showAlertTxt("锁定装备无法删除，请先解锁", 3f);
            return;
        }
        this.delOkBtn();
    }

    public void delOkBtn()
    {
        MyGameGolbal.gb_cur_del_item = this.uiBagItemJs;
        MyGameGolbal.vGameingUIRoot.openTwiceOk(1, 0);
    }
}
