/*
 * Wraps PlayFab client calls for the game: fetching title news and saving "mail" entries as local
 * mail, reading server time, the leaderboard and other players' publisher data, renaming the
 * player, and pushing the base-city level as a leaderboard statistic. While isTest is set, each
 * request method returns before contacting PlayFab. A successful statistic update chains into
 * updateMyData. updateMyData saves items locally, optionally checks a title-data switch that can
 * quit the app, and then uploads pipe-delimited snapshots of the player's base info, items and
 * stats. All game state is read from MyGameGolbal and SaveUtil.
 */
using UnityEngine;

using System.Collections.Generic;

using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

using System;
using System.Text;
using System.Security.Cryptography;

public static class MyPlayFabUtil
{
    /// <summary>
    /// When true, every request method here returns early, so any callbacks passed in are never
    /// invoked; updateMyData still does its local saves and optional version check before stopping.
    /// </summary>
    public static bool isTest = false;
    public static void getTitleNews()
    {
        if (isTest)
        {
            return;
        }
        var request = new GetTitleNewsRequest();
        PlayFabClientAPI.GetTitleNews(request, getTitleNewsResultSucc, getTitleNewsResultErr, null, null);
        
    }

    /// <summary>
    /// Saves a news item only if its title contains "mail", that title is not already in the saved
    /// server mail list, and no saved mail has the same first body field.
    /// </summary>
    public static void getTitleNewsResultSucc(GetTitleNewsResult result)
    {
        string[] metailTips;
        string[] allMailTips;

        // Holds the titles of mails already received; checkMailHasGet compares each news title
        // against it.
        metailTips = SaveUtil.loadServerMail();

        allMailTips = SaveUtil.loadAllMail();
        
        var news = result.News; //Can cache this data for future use
        if (news.Count > 0)
        {
            for (var i = 0; i < news.Count; i++)
            {
                TitleNewsItem item = news[i];
                string body = item.Body;
                // HANBAI_03_0_0 ,  03_0_0 ,  0 , 0 
                string[] mailArr = body.Split('_');

                // saveOneMail below reads the first four underscore-separated body fields, so a
                // mail body is expected to have at least four parts; titles without "mail"
                // anywhere in them are ignored.
                if (item.Title.IndexOf("mail") >= 0)
                {
                    if (!checkMailHasGet(item.Title, metailTips))
                    {
                        bool isReWrite = false;
                        // A null list means no mail is saved yet, so nothing can count as a
                        // duplicate.
                        if (allMailTips == null)
                        { isReWrite = false; }
                        else
                        {
                            // A saved entry matches when its text before the first '#' equals the
                            // body's first field; one match is enough to skip saving this item.
                            for (int i2 = 0; i2 < allMailTips.Length; i2++)
                            {
                                if (allMailTips[i2].Split('#')[0] == mailArr[0])
                                {
                                    isReWrite = true;
                                }

                            }
                        }


                        if (isReWrite == false)
                        {
                            SaveUtil.saveOneMail(mailArr[0], mailArr[1], mailArr[2], mailArr[3], item.Title);

                        }
                    }

                }
            }

        }
    }

    /// <summary>
    /// Exact, case-sensitive string comparison against every element; a null array returns false.
    /// </summary>
    public static bool checkMailHasGet(string key, string[] serverMailArr)
    {
        if (serverMailArr == null)
        {
            return false;
        }
        for (int i = 0; i < serverMailArr.Length; i++)
        {
            string str = serverMailArr[i];
            if (str == key)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// Failures are only logged and the request is not retried.
    /// </summary>
    public static void getTitleNewsResultErr(PlayFabError result)
    {
        Debug.Log(" getTitleNews err");
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    public static void getServerTime(System.Action<GetTimeResult> resultCallback, System.Action<PlayFabError> errorCallback)
    {
        if (isTest)
        {
            return;
        }
        var request = new GetTimeRequest();
        // The caller's callbacks are passed straight through, so the caller handles both result
        // and error.
        PlayFabClientAPI.GetTime(request, resultCallback, errorCallback, null, null);
    }

    public static void getRank(System.Action<GetLeaderboardResult> resultCallback, System.Action<PlayFabError> errorCallback)
    {
        if (isTest)
        {
            return;
        }
        // Reads the top 100 entries from position 0 of the same statistic that
        // updateBaseCityLevelForRnak writes.
        GetLeaderboardRequest request = new GetLeaderboardRequest
        {
            MaxResultsCount = 100,
            StartPosition = 0,
            StatisticName = Build_Set.cur_package_rank_key
        };

        PlayFabClientAPI.GetLeaderboard(request, resultCallback, errorCallback, null, null);
    }
    /// <summary>
    /// 修改名称
    /// </summary>
    public static void updateDisplayName(string name)
    {
        if (isTest)
        {
            return;
        }
        var request = new UpdateUserTitleDisplayNameRequest
        {
            DisplayName = name
        };
        PlayFabClientAPI.UpdateUserTitleDisplayName(request, updateDisplayNameSucc, updateDisplayNameErr, null, null);
    }

    /// <summary>
    /// Order matters: the name is stored on the player object before SaveUtil.saveName persists it,
    /// then the rename UI closes, the base info opens, and the loading animation is hidden.
    /// </summary>
    public static void updateDisplayNameSucc(UpdateUserTitleDisplayNameResult result)
    {

        MyGameGolbal.playerObj.playerName = result.DisplayName;
        SaveUtil.saveName();
        MyGameGolbal.vGameingUIRoot.closeRename(null);
        MyGameGolbal.vGameingUIRoot.openMyBaseCityInfo(true);
        SaveUtil.reportNameSuccSave();
        MyGameGolbal.vGameingUIRoot.hideUiLoadingAnim();
    }

    public static void updateDisplayNameErr(PlayFabError error)
    {
        // The same message is shown for any PlayFab error, and the loading animation is hidden on
        // this path as well.
        MyGameGolbal.vGameingUIRoot.showErrTxt("名称重复或者含有特殊字符!请重新输入", 10f);
        MyGameGolbal.vGameingUIRoot.hideUiLoadingAnim();
    }
        /// <summary>
    /// 修改key-value值
    /// </summary>
    public static void updateBaseCityLevelForRnak()
    {
        if (isTest)
        {
            return;
        }
        // The statistic value is the current base-city level; the leaderboard in getRank ranks
        // players by it.
        var request = new UpdatePlayerStatisticsRequest
        {
            Statistics = new List<StatisticUpdate>
            {
                new StatisticUpdate
                {
                    StatisticName = Build_Set.cur_package_rank_key,
                    Value = MyGameGolbal.sysObj.curBaseCityLevel
                }
            }
        };

        PlayFabClientAPI.UpdatePlayerStatistics(request, updateLevelForRnakSucc, updateLevelForRnakErr, null, null);
    }

    /// <summary>
    /// Each successful statistic update triggers a full profile upload through updateMyData.
    /// </summary>
    public static void updateLevelForRnakSucc(UpdatePlayerStatisticsResult result)
    {
        updateMyData();
    }

    public static void updateLevelForRnakErr(PlayFabError error)
    {
        Debug.Log(error.GenerateErrorReport());
    }

    /// <summary>
    /// Quits only when the version key exists and its value is anything but "open"; a missing key
    /// leaves the app running.
    /// </summary>
    public static void onGetVersionSuccess(GetTitleDataResult data)
    {
        if (data.Data.ContainsKey(Build_Set.device_version_key))
        {

            if (data.Data[Build_Set.device_version_key] == "open")
            {

            }
            else
            {
                Application.Quit();
            }

        }
    }

    public static void onGetVersionError(PlayFabError error)
    {

    }

    public static void updateMyData()
    {

        // Nothing is saved or uploaded until the player's base city is open.
        if(!MyGameGolbal.playerObj.isOpenBaseCity)
        {
            return;
        }

        SaveUtil.SavePlayerItemList();
        MyGameGolbal.playerObj.weaponListObj.saveToLocal();
        MyGameGolbal.playerObj.equipListObj.saveToLocal();

        // Sends the title-data request with a null request object; onGetVersionSuccess decides
        // whether the app keeps running.
        if (Build_Set.is_check_version_def_huck)
        {
            PlayFabClientAPI.GetTitleData(null, MyPlayFabUtil.onGetVersionSuccess, MyPlayFabUtil.onGetVersionError, null, null);
        }
        if (isTest)
        {
            return;
        }
        Dictionary<string, string> perUserDataDict = new Dictionary<string, string>();
        

        // base_info has nine '|' fields: name, base-city level, player level, achievement count
        // times ten, "difficulty,chapter", science points, a literal 0, the deep-hole id, and the
        // survivor count; for example, name A, city 3, level 12 and 5 achievements begin
        // "A|3|12|50|".
        StringBuilder sb = new StringBuilder();
        
        sb.Append(MyGameGolbal.playerObj.playerName);
        sb.Append('|');
        sb.Append(MyGameGolbal.sysObj.curBaseCityLevel.ToString());
        sb.Append('|');
        sb.Append(MyGameGolbal.playerObj.curLevel.ToString());
        sb.Append('|');
        sb.Append((MyGameGolbal.Achieve_get_count*10).ToString());
        sb.Append('|');
        sb.Append(MyGameGolbal.playerObj.getCurDifficultProcessId() + "," + MyGameGolbal.playerObj.getChapterProcessId(0));
        sb.Append('|');
        sb.Append(MyGameGolbal.playerObj.scienceListObj.getAllPointCount().ToString());
        sb.Append('|');
        sb.Append("0");//引导id
        sb.Append('|');
        sb.Append(MyGameGolbal.playerObj.getCurDeepHole1000ProcessId());//深海最后挑战成功的id
        sb.Append('|');
        sb.Append(MyGameGolbal.sysObj.curBaseCitySurvivorCount.ToString());
        perUserDataDict.Add("base_info", sb.ToString());
        // These strings come from SaveUtil, which the local saves at the top of this method have
        // just refreshed.
        perUserDataDict.Add("equip_list", SaveUtil.loadEquipList());
        perUserDataDict.Add("weapon_list", SaveUtil.loadWeaponList());

        // Each non-null equip and then each non-null weapon adds its save_str and a '|', followed
        // by its stone's save_str and a '|' if it has one; "end" closes the list, so one equip
        // with a stone and no weapons gives "E|S|end".
        StringBuilder sbItem = new StringBuilder();

        for (int i = 0; i < MyGameGolbal.playerObj.equipListObj.equipArr.Count; i++)
        {
            EquipObj curEquip = MyGameGolbal.playerObj.equipListObj.equipArr[i];
            if (curEquip != null)
            {
                sbItem.Append(curEquip.itemObj.save_str);
                sbItem.Append('|');

                if (curEquip.itemObj.hasStone !=null)
                {
                    sbItem.Append(curEquip.itemObj.hasStone.save_str);
                    sbItem.Append('|');
                }
                
            }
        }

        for (int i = 0; i < MyGameGolbal.playerObj.weaponListObj.weaponArr.Count; i++)
        {
            WeaponObj curWeapon = MyGameGolbal.playerObj.weaponListObj.weaponArr[i];
            if (curWeapon != null)
            {
                sbItem.Append(curWeapon.itemObj.save_str);
                sbItem.Append('|');

                if (curWeapon.itemObj.hasStone != null)
                {
                    sbItem.Append(curWeapon.itemObj.hasStone.save_str);
                    sbItem.Append('|');
                }
                
            }
        }
        sbItem.Append("end");
        perUserDataDict.Add("item_about_list", sbItem.ToString());

        // prop_info lists curLevel, curAtk, curDef, maxHp, curShanbiRate, curMingzhongRate,
        // curCrticalRate and curCrticalDamageRate, separated by '|' with no trailing separator.
        StringBuilder sbProp = new StringBuilder();

        sbProp.Append(MyGameGolbal.playerObj.curLevel.ToString());
        sbProp.Append('|');
        sbProp.Append(MyGameGolbal.playerObj.curAtk.ToString());
        sbProp.Append('|');
        sbProp.Append(MyGameGolbal.playerObj.curDef.ToString());
        sbProp.Append('|');
        sbProp.Append(MyGameGolbal.playerObj.maxHp.ToString());
        sbProp.Append('|');
        sbProp.Append(MyGameGolbal.playerObj.curShanbiRate.ToString());
        sbProp.Append('|');
        sbProp.Append(MyGameGolbal.playerObj.curMingzhongRate.ToString());
        sbProp.Append('|');
        sbProp.Append(MyGameGolbal.playerObj.curCrticalRate.ToString());
        sbProp.Append('|');
        sbProp.Append(MyGameGolbal.playerObj.curCrticalDamageRate.ToString());
        perUserDataDict.Add("prop_info", sbProp.ToString());

        UpdateUserDataRequest req;
        // Public permission lets other players read these keys through getPlayerData.
        req = new UpdateUserDataRequest
        {
            Data = perUserDataDict,
            Permission = UserDataPermission.Public
        };

        PlayFabClientAPI.UpdateUserPublisherData(req, updateMyDataSucc, updateMyDataErr, null, null);
    }
    /// <summary>
    /// The upload result is not acted on, whether it succeeds or fails.
    /// </summary>
    public static void updateMyDataSucc(UpdateUserDataResult result)
    {

    }

    public static void updateMyDataErr(PlayFabError error)
    {

    }

    /// <summary>
    /// Reads another player's publisher data by PlayFab id; this is the store updateMyData writes
    /// base_info, equip_list, weapon_list, item_about_list and prop_info to.
    /// </summary>
    public static void getPlayerData(string playerId, System.Action<GetUserDataResult> resultCallback, System.Action<PlayFabError> errorCallback)
    {
        if (isTest)
        {
            return;
        }
        var request = new GetUserDataRequest()
        {
            PlayFabId = playerId
        };
        PlayFabClientAPI.GetUserPublisherData(request, resultCallback, errorCallback, null, null);
    }
}
