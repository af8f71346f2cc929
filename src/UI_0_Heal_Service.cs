/*
 * Tracks a health value that refills over time. On start it reads the saved local and server
 * refill times and current health, or fills health to the maximum when nothing is saved. Update
 * calls checkTime once per second. Once the local refill time is reached, checkTime asks PlayFab
 * for the server time, and the success callback adds 10 health per elapsed interval, capped at the
 * maximum, and saves new refill times. isNeting blocks a second request until either callback
 * clears it, and the label is rewritten every frame while shown.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using PlayFab.ClientModels;
using PlayFab;

public class UI_0_Heal_Service : MonoBehaviour {
    public UILabel heal_val_txt;
    public UI2DSprite heal_icon;

    public DateTime nextAddHealTime;
    public DateTime nextAddHealTimeServer;

    private bool isNeting = false;
    private float updateDelayTip = 0;

    [HideInInspector]
    private bool isShow = true;

	// Use this for initialization
	void Start () {
        init();
    }

    private void init()
    {
        string timestr = SaveUtil.getPlayerHealTime();

        // An empty saved string means no refill has been scheduled, so health starts full and the
        // next check happens at once.
        if (timestr == string.Empty)
        {
            MyGameGolbal.cur_player_heal = (ObscuredInt)Consts.const_player_max_heal;
            nextAddHealTime = DateTime.Now;
        }
        else
        {
            // The saved value holds the local refill time and the server refill time, split by
            // '|'.
            string[] timestrTmp = timestr.Split('|');
            nextAddHealTime = ClacUtil.strToTime(timestrTmp[0]);
            nextAddHealTimeServer = ClacUtil.strToTime(timestrTmp[1]);
            MyGameGolbal.cur_player_heal = (ObscuredInt)SaveUtil.getPlayerHeal();
        }


        checkTime();
    }

    void OnClick ()
    {
        if (isShow)
        {
            // The interval constant is in seconds, so dividing by 60 gives the minutes shown in
            // the hint.
            MyGameGolbal.vGameingUIRoot.showAlertTxt("每" + Consts.const_player_heal_time_long / 60 + "分钟恢复10点健康值。", 5);
        }
    }

    public void showMy()
    {
        heal_val_txt.enabled = true;
        heal_icon.enabled = true;
        isShow = true;
    }

    public void hideMy()
    {
        heal_val_txt.enabled = false;
        heal_icon.enabled = false;
        isShow = false;
    }

    private void updateHealTxt()
    {
        if (isShow)
        {
            heal_val_txt.text = "健康值: " + MyGameGolbal.cur_player_heal;
        }
    }

    /// <summary>
    /// Both clocks are pushed forward by the same number of seconds, and health is saved alongside
    /// them.
    /// </summary>
    private void genNextTime(DateTime serverTime,int nextAdd)
    {
        nextAddHealTime = DateTime.Now.AddSeconds(nextAdd);
        nextAddHealTimeServer = serverTime.AddSeconds(nextAdd);
        SaveUtil.savePlayerHealTime(nextAddHealTime, nextAddHealTimeServer);
        SaveUtil.savePlayerHeal();
    }

    //check if there have to add
    private void checkTime()
    {
        if (isNeting)
        {
            return;
        }


        // Using the local clock here avoids a server call every second, and the server time in the
        // callback decides the real amount.
        double skiptTime = ClacUtil.twoTimeSkipSecond(DateTime.Now, nextAddHealTime);

        if(skiptTime >= 0)
        {
            //long time ago
            if (!isNeting)
            {
                isNeting = true;
                MyPlayFabUtil.getServerTime(checkNextTimeSucc, checkNextTimeError);
            }
            return;
        }

    }

    void checkNextTimeSucc(GetTimeResult request)
    {
        DateTime now = request.Time;

        if (System.DateTime.Compare(now, nextAddHealTimeServer) >= 0)
        {
            // Health rises by 10 for each whole interval elapsed, plus one for the refill that was
            // due. With a 600-second interval and 1300 seconds elapsed, floor(2.16) + 1 = 3 gives
            // +30. The next refill is then 600 - ((1300 + 600) % 600) = 500 seconds away.
            double skiptTime = ClacUtil.twoTimeSkipSecond(now, nextAddHealTimeServer);

            float smamllTime = ((float)skiptTime / Consts.const_player_heal_time_long);
            MyGameGolbal.cur_player_heal = MyGameGolbal.cur_player_heal + (Mathf.Abs(Mathf.FloorToInt(smamllTime)) + 1) * 10;
            if (MyGameGolbal.cur_player_heal > Consts.const_player_max_heal)
            {
                MyGameGolbal.cur_player_heal = Consts.const_player_max_heal;
            }
            skiptTime += Consts.const_player_heal_time_long;
            int nextAdd = System.Convert.ToInt16(Consts.const_player_heal_time_long - (skiptTime % Consts.const_player_heal_time_long));

            genNextTime(now, nextAdd);
        }
        else
        {
            if (MyGameGolbal.vGameingUIRoot.uiMonsterWaveMain.activeSelf)
            {
                //没有进地图直接过的就不显示时间验证错误了
                MyGameGolbal.vGameingUIRoot.showErrTxt("健康值时间验证错误", 3f);
            }
        }

        // Cleared after either branch so the next one-second tick can query again.
        isNeting = false;
    }

    void checkNextTimeError(PlayFabError error)
    {
        if (MyGameGolbal.vGameingUIRoot.uiMonsterWaveMain.activeSelf)
        {
            MyGameGolbal.vGameingUIRoot.showErrTxt("健康值刷新失败,请确保网络通畅", 3f);
            
        }
        isNeting = false;
    }
	
	// Update is called once per frame
	void Update () {
        // Throttles checkTime to roughly once per second.
        updateDelayTip -= Time.deltaTime;
        if (updateDelayTip <= 0)
        {
            updateDelayTip = 1;
            checkTime();
        }
        updateHealTxt();
	}
}
