/*
 * Backs an on-screen key button named by CUR_KEY. On mobile a tap switches weapons for keys 1 to 3
 * or triggers the Q, food (O) or water (P) action, and holding the button past longClickDuration
 * can show a talent description looked up by the key. On PC a double click only shows a hint
 * alert. The long-press timer is shared: OnPress starts and stops it, and Update fires it once.
 */
using UnityEngine;

public class UI_KEY : UnityEngine.MonoBehaviour
{
    public string CUR_KEY;
    public bool isShowSkillInfo;
    public UnityEngine.GameObject infoTxt;
    private float longClickDuration;
    /// <summary>
    /// Holds the Time.time at which the current press began, or -1 when no press is pending; Update
    /// tests it against 0.
    /// </summary>
    private float startLongPress;

    public UI_KEY()
    {
        this.longClickDuration = 0.3f;
        this.startLongPress = -1f;
    }

    private void Start()
    {
        if (this.isShowSkillInfo)
        {
            GameDataEditor.GDETalentRootData talentBase = new GameDataEditor.GDETalentRootData(this.CUR_KEY);
            string info = LangUtil.getTrue(talentBase, 2);
            // Each '@' in the localized text becomes a line break.
            info = info.Replace('@', '\n');
            this.infoTxt.transform.Find("txt").GetComponent<UILabel>().text = info;
        }
    }

    private void Update()
    {
        // Fires once per press: a press at Time.time 10.0 shows the info after 10.3, and resetting
        // the timer to -1 stops it firing again until the next press.
        if (Build_Set.cur_device_type == device_type.MOBILE && this.startLongPress > 0f && (Time.time - this.startLongPress) > this.longClickDuration)
        {
            this.startLongPress = -1f;
            if (this.isShowSkillInfo)
            {
                this.infoTxt.SetActive(true);
            }
        }
    }

    private void OnClick()
    {
        if (MyGameGolbal.isGameOver)
        {
            return;
        }
        if (MyGameGolbal.isDrive)
        {
            return;
        }
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            int weaponIdx = -1;
            if (this.CUR_KEY == "1")
            {
                weaponIdx = 0;
            }
            else if (this.CUR_KEY == "2")
            {
                weaponIdx = 1;
            }
            else if (this.CUR_KEY == "3")
            {
                weaponIdx = 2;
            }
            else
            {
                if (this.CUR_KEY == "Q")
                {
                    MyGameGolbal.vGameingUIRoot.useQ();
                    return;
                }
                if (this.CUR_KEY == "O")
                {
                    MyGameGolbal.vGameingUIRoot.useFoodKey();
                    return;
                }
                if (this.CUR_KEY == "P")
                {
                    MyGameGolbal.vGameingUIRoot.useWaterKey();
                    return;
                }
            }
            // Keys other than 1 to 3 that are not Q, O or P reach this call with weaponIdx still
            // at -1.
            MyGameGolbal.playerViewJs.v_playerInput.changeCurUseWeapon(weaponIdx);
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
            if (this.CUR_KEY == "Q")
            {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("按Q使用该药品", 2f);
            }
            else if (this.CUR_KEY == "1")
            {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("按1键切换该武器", 2f);
            }
            else if (this.CUR_KEY == "2")
            {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("按2键切换该武器", 2f);
            }
            else if (this.CUR_KEY == "3")
            {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("按3键切换该武器", 2f);
            }
        }
    }

    private void OnPress(bool isOver)
    {
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            if (isOver)
            {
                this.startLongPress = Time.time;
            }
            else
            {
                // Releasing cancels any pending long press and hides the info panel, whether or
                // not it had been shown.
                this.startLongPress = -1f;
                if (this.isShowSkillInfo)
                {
                    this.infoTxt.SetActive(false);
                }
            }
        }
    }
}
