/*
 * Runs the startup screen. Awake sets the PC display and caps the frame rate. Start initializes
 * notifications, GDE data, DOTween and language settings, and binds the enter button. Update
 * starts the PlayFab login half a second later. A successful login fetches title data, which
 * openStartBtn uses to show the enter button and possibly turn the rank feature off; the enter
 * button then loads the base-area scene. Login failures retry once, and title-data errors only
 * show a message. A separate code-entry path checks typed input against server_code_arr, which
 * onGetServerCodeSuccess fills, and can unlock a test button.
 */
using DG.Tweening;
using Chronos;
using PlayFab.ClientModels;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using UTNotifications;
using GameDataEditor;

internal class MainGame_1 : MonoBehaviour
{
    public UILabel loadingTxt;
    public UILabel conTimeTxt;
    float delayLoadMainTip = 0.5f;
    float delayShowTxtTip = 0.5f;
    public GameObject enter_btn;
    public GameObject code_main;
    public GameObject code_ok_btn;
    public UIInput code_input;
    public GameObject test_high_btn;
    bool isOpenCode = true;

    // Use this for initialization
    void Awake()
    {
        if (Build_Set.cur_device_type == device_type.PC)
        {
            Resolution[] resolutions = Screen.resolutions;
            // Uses the last entry of Screen.resolutions and forces full screen; other device types
            // keep their default display settings.
            Screen.SetResolution(resolutions[resolutions.Length - 1].width, resolutions[resolutions.Length - 1].height, true);
            Screen.fullScreen = true;
        }

        //-启动按钮绑定事件
        if (isOpenCode)
        {
            UIEventListener.Get(code_ok_btn).onClick = code_ok_click;
        }

        // Caps rendering at 35 frames per second on every device type.
        Application.targetFrameRate = 35;
    }

    Timeline timeline;
    /// <summary>
    /// Set once the first failed login has been retried, so OnLoginFailure retries only a single
    /// time.
    /// </summary>
    bool isTryGuestLogin = false;//用于尝试登陆
    void Start()
    {
        UTNotifications.Manager.Instance.Initialize(false, 0, false);
        timeline = GetComponent<Timeline>();
        GDEDataManager.Init("gde_data", needTest: false);
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        LangUtil.initLang();

        Aries_GameDataStatisticalAnalysis._Instince.Login();

        UIEventListener.Get(enter_btn).onClick = enter_btn_click;
    }

    bool is_enter_ing = false;
    void enter_btn_click(GameObject btn)
    {
        // is_enter_ing is never reset in this class, so repeated clicks or the test button cannot
        // queue a second scene load.
        if (!is_enter_ing)
        {
            is_enter_ing = true;
            enter_btn.SetActive(false);
            loadingTxt.text = "活下去，是唯一的选择!";
            // Planned on the Chronos Timeline, so the 0.1 s delay follows that timeline's time
            // scale; unused assets are released just before the single-mode load replaces this
            // scene.
            timeline.Plan(0.1f, () =>
            {
                Resources.UnloadUnusedAssets();
                SceneManager.LoadScene("10_BaseArea");
            });
        }
    }

    void loginNow()
    {
        PlayFabSettings.TitleId = "YOUR_TITLE_ID";
        bool is_guest_login = false;
        if (is_guest_login)
        {
            var request = new LoginWithCustomIDRequest { CustomId = "android_su_test_1", CreateAccount = true };
            PlayFabClientAPI.LoginWithCustomID(request, OnLoginSuccess, OnLoginFailure);
        }
        else
        {
            // Logs in with the device ID from TalkingDataGA and creates a PlayFab account if none
            // exists; both callbacks continue the flow below.
            LoginWithAndroidDeviceIDRequest usrRequest = new LoginWithAndroidDeviceIDRequest();
            usrRequest.AndroidDevice = "andorid";
            usrRequest.AndroidDeviceId = TalkingDataGA.GetDeviceId();
            usrRequest.OS = "andoridX";
            usrRequest.CreateAccount = true;
            PlayFabClientAPI.LoginWithAndroidDeviceID(usrRequest, OnLoginSuccess, OnLoginFailure);
        }
    }

    private void OnLoginFailure(PlayFabError error)
    {
        loadingTxt.text = "连接失败,请确保网络正常.";
        // On the first failure it shows the retry text and logs in again; the flag is set
        // afterwards, so a second failure keeps the plain failure message and stops.
        if (!isTryGuestLogin)
        {
            loadingTxt.text = "连接失败,重试中...";
            loginNow();
            isTryGuestLogin = true;
        }
    }
    private void OnLoginSuccess(LoginResult result)
    {
        checkVersionNow();
    }

    void checkVersionNow()
    {
        // Sends a null request; the returned title data reaches openStartBtn through
        // onGetVersionSuccess.
        PlayFabClientAPI.GetTitleData(null,
        onGetVersionSuccess, onGetVersionError);

    }

    public void onGetVersionSuccess(GetTitleDataResult data)
    {
        openStartBtn(data);

    }
    public void onGetVersionError(PlayFabError error)
    {
        loadingTxt.text = "连接失败,请确保网络正常.";
    }

    #region openStartBtn
    void openStartBtn(GetTitleDataResult data = null)
    {
        enter_btn.SetActive(true);
        loadingTxt.text = string.Empty;//清空  12.8
        // Pushes the Update countdown to infinity so the delayed login can never fire once the
        // button is shown, including when the code path calls this before any login.
        delayLoadMainTip = float.PositiveInfinity;//不执行

        //刷服务器值 2019.6.26
        if (data != null)
        {
            // The value is split on '_' and only a second segment of "0" matters: "2_0" gives
            // ["2","0"] and turns the rank off, while "2_1" or "2" leave it unchanged.
            string[] arr = data.Data[Build_Set.device_version_key].Split('_');
            if (arr != null && arr.Length > 1)
            {
                if (arr[1] == "0")
                {//关闭排行榜
                    MyGameGolbal.SYS_IS_OPEN_RANK = false;
                }
            }
        }

        // isTestCdKey is set by code_ok_click when the entered code equals Consts.test_cd_key.
        if (MyGameGolbal.isTestCdKey)
        {
            test_high_btn.SetActive(true);
            UIEventListener.Get(test_high_btn).onClick = test_high_btn_click;
        }

    }

    void test_high_btn_click(GameObject btn)
    {
        // Sets the account and charge flags and saves diary entries 101 to 104, then enters the
        // game with a null sender, which enter_btn_click ignores.
        Build_Set.gb_is_high_lv_account = true;
        Build_Set.is_open_charge = true;
        SaveUtil.saveNewDiary("101", true);
        SaveUtil.saveNewDiary("102", true);
        SaveUtil.saveNewDiary("103", true);
        SaveUtil.saveNewDiary("104", true);
        test_high_btn.SetActive(false);
        enter_btn_click(null);
    }

    void openInputCode()
    {
        enter_btn_click(null);
    }

    public void onGetServerCodeSuccess(GetTitleDataResult data)
    {
        if (data.Data.ContainsKey(Build_Set.server_test_code_key))
        {
            string serCodeArrStr = data.Data[Build_Set.server_test_code_key];
            // Splits a comma list such as "a,b" into the accepted codes; without the key the array
            // keeps its previous value, which is null until first filled.
            server_code_arr = serCodeArrStr.Split(',');
        }


    }
    public void onGetServerCodeError(PlayFabError error)
    {
        loadingTxt.text = "连接失败,请确保网络正常.";
    }
    #endregion

    private string[] server_code_arr;
    private void code_ok_click(GameObject btn)
    {
        string player_input_code = code_input.value;
        // A null array means the code list never arrived, so the input is rejected with a
        // connection message.
        if (server_code_arr != null)
        {
            bool is_code_ok = false;
            // Uses an exact, case-sensitive string match; the loop has no break, so duplicate
            // entries do no harm.
            for (int i = 0; i < server_code_arr.Length; i++)
            {
                if (server_code_arr[i] == player_input_code)
                {
                    is_code_ok = true;
                }
            }
            if (is_code_ok)
            {
                code_main.SetActive(false);
                if (player_input_code == Consts.test_cd_key)
                {
                    MyGameGolbal.isTestCdKey = true;
                }
                // Called without title data, so on this path the server's rank flag is left alone.
                openStartBtn();
                SaveUtil.saveInputCdKey(player_input_code);
            }
            else
            {
                loadingTxt.text = "激活码无效";
            }
        }
        else
        {
            loadingTxt.text = "连接失败,请稍后再试.";
        }
    }

    // Update is called once per frame
    void Update()
    {
        delayShowTxtTip -= Time.deltaTime;
        if (delayShowTxtTip <= 0)
        {
            delayShowTxtTip = 999f;
        }
        // Counts down from 0.5 s; at zero it is pushed to 9999 so the login fires once rather than
        // every frame.
        delayLoadMainTip -= Time.deltaTime;
        if (delayLoadMainTip <= 0)
        {
            delayLoadMainTip = 9999f;
            loadingTxt.text = "正在连接...";
            // Writes the first-play key only if it is absent, so an existing value is never
            // overwritten.
            if (!PlayerPrefs.HasKey(Consts.const_localstorge_key + "_is_First_Play"))
            {
                PlayerPrefs.SetString(Consts.const_localstorge_key + "_is_First_Play", "yes");
            }
            loginNow();
        }

    }
}
