using UnityEngine;

public class Aries_GameDataStatisticalAnalysis : MonoBehaviour {

    public static Aries_GameDataStatisticalAnalysis _Instince = null;

    public static string UmengAppKey = "xxx";
    public static string TalkingDataKey = "YOUR_TALKINGDATA_APP_ID";
    public static string[] PlaceName = new string[] {"内部测试","110" };
    public static int PlaceIndex = 0;

    private TDGAAccount account;

    void Awake()
    {
        // The first instance becomes the surviving singleton and is kept across scene loads; later
        // copies destroy themselves.
        if (_Instince == null)
        {
            DontDestroyOnLoad(gameObject);
            _Instince = this;
        }
        else if (_Instince != this)
        {
            Destroy(gameObject);
            return;
        }
        // Init runs only on an instance that is not being destroyed, so the analytics start call
        // happens once.
        Init();
    }


    private void Init()
    {
        //初始化统计分析数据后台实现，注意TalkingDataKey参数是由游戏开发者向TalkingData申请从得到的

        TalkingDataGA.OnStart(TalkingDataKey, PlaceName[PlaceIndex]);
    }

    //登入
    public void Login()
    {
        string user = TalkingDataGA.GetDeviceId();
        // An empty device id falls back to a fixed account name, so such devices are all counted
        // as one account.
        if (user == null || user == string.Empty)
        {
            user = "test_user_001";
        }
		
        account = TDGAAccount.SetAccount(user);
        account.SetAccountType(AccountType.ANONYMOUS);
    }

    //升级
    public void LevelUp(int level)
    {
        // Level changes sent before Login are dropped because no account exists yet.
        if (account != null)
        {
            account.SetLevel(level);
        }
    }

    //进入区域
    public void StartArea(string level)
    {
        TDGAMission.OnBegin(level);//the level is what level you are in currently.
    }

    //完成一个区
    public void FinishArea(string level)
    {
        TDGAMission.OnCompleted(level); //set mission as completed
    }

    //没有挑战成功
    public void FailArea(string level, string cause)
    {
        TDGAMission.OnFailed(level, cause);//set mission as failed
    }

    //商城购买
    public void Buy(string item, int amount, double price)
    {
        Debug.Log("购买道具 ======> "+item+":"+amount+":"+price);
        TDGAItem.OnPurchase(item, amount, price);
    }

    //使用道具
    public void Use(string item, int amount, double price)
    {
        Debug.Log("使用道具 ======> " + item + ":" + amount + ":" + price);
        // Only item and amount are reported for use; the price is logged but not sent.
        TDGAItem.OnUse(item, amount);
    }


}
