/// <summary>
/// On mobile, holding the fire button keeps a global flag set, and every physics step then asks the
/// player view to check for an attack. Pressing also checks at once and shows the pressed overlay.
/// Presses are ignored while MyGameGolbal.isGuide equals 1.
/// </summary>
public class UI_FIRE : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject UI_FIRE_UP;

    private void FixedUpdate()
    {
        if (MyGameGolbal.is_click_attack_key)
        {
            MyGameGolbal.playerViewJs.CheckAttack();
        }
    }

    private void OnPress(bool isOver)
    {
        if (MyGameGolbal.isGuide == 1)
        {
            return;
        }
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            if (isOver)
            {
                MyGameGolbal.is_click_attack_key = true;
                MyGameGolbal.playerViewJs.CheckAttack();
                this.UI_FIRE_UP.SetActive(true);
            }
            else
            {
                MyGameGolbal.is_click_attack_key = false;
                this.UI_FIRE_UP.SetActive(false);
            }
        }
    }
}
