/// <summary>
/// Handles the use button in the mobile item info panel. A selected bag slot takes priority and is
/// used use_count times; otherwise a selected pet is used when use_count is -1 or sold when it is
/// -2. Nothing happens after game over or on PC.
/// </summary>
public class UI_ItemInfoUseBtn : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The default of 1 means one normal use. Values above 1 repeat the use with isNoBagUse set to
    /// true, and -1 and -2 are pet actions.
    /// </summary>
    public int use_count;

    public UI_ItemInfoUseBtn()
    {
        this.use_count = 1;
    }

    private void OnClick()
    {
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            if (MyGameGolbal.last_click_bag_item_js != null)
            {
                if (this.use_count > 1)
                {
                    for (int i = 0; i < this.use_count; i++)
                    {
                        MyGameGolbal.last_click_bag_item_js.useThisItem(true);
                    }
                }
                else
                {
                    MyGameGolbal.last_click_bag_item_js.useThisItem(false);
                }
            }
            else if (MyGameGolbal.last_click_pet_item_js != null)
            {
                if (this.use_count == -1)
                {
                    MyGameGolbal.last_click_pet_item_js.useThisPet();
                }
                else if (this.use_count == -2)
                {
                    MyGameGolbal.last_click_pet_item_js.sellThisPet();
                }
            }
        }
    }
}
