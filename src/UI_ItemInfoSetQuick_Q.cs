/*
 * Handles the quick-slot button in the mobile item info panel by binding the slot's item according
 * to its type: type 1 goes to the Q key, type 2 to the food key and type 3 to the water key. Each
 * binding is stored on the player, saved through its own SaveUtil call, shown on the matching
 * button and confirmed with a 2-second alert. Other types, PC builds and game-over do nothing.
 */
using UnityEngine;

public class UI_ItemInfoSetQuick_Q : UnityEngine.MonoBehaviour
{
    [HideInInspector]
    public UI_BagItem uiBagItemJs;

    private void OnClick()
    {
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            if (this.uiBagItemJs.collectObj.baseData.type == 1)
            {
                MyGameGolbal.playerObj.Q_item = this.uiBagItemJs.collectObj;
                SaveUtil.saveQuickQKey();
                MyGameGolbal.vGameingUIRoot.updateQBtn(this.uiBagItemJs.collectObj);
                MyGameGolbal.vGameingUIRoot.showAlertTxt("设置成功!", 2f);
            }
            else if (this.uiBagItemJs.collectObj.baseData.type == 2)
            {
                MyGameGolbal.playerObj.FOOD_KEY_item = this.uiBagItemJs.collectObj;
                SaveUtil.saveQuickFoodKey();
                MyGameGolbal.vGameingUIRoot.updateFoodKeyBtn(this.uiBagItemJs.collectObj);
                MyGameGolbal.vGameingUIRoot.showAlertTxt("设置成功!", 2f);
            }
            else if (this.uiBagItemJs.collectObj.baseData.type == 3)
            {
                MyGameGolbal.playerObj.WATER_KEY_item = this.uiBagItemJs.collectObj;
                SaveUtil.saveQuickWaterKey();
                MyGameGolbal.vGameingUIRoot.updateWaterKeyBtn(this.uiBagItemJs.collectObj);
                MyGameGolbal.vGameingUIRoot.showAlertTxt("设置成功!", 2f);
            }
        }
    }
}
