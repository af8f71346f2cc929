/*
 * Tracks one survivor dispatch quest through numbered states: a new quest starts at 1 or a saved
 * state, startNow moves it to 2 with local and server deadlines, a server time check moves it to
 * 3, and getQuestReward moves it to 4 after granting the drops. checkOverTime drives that check
 * and the countdown text on the bound UI item. Completion is accepted only once the PlayFab server
 * time reaches overTimeServer, and each state change is followed by
 * SaveUtil.saveSurviorQuestAbout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;

using CodeStage.AntiCheat.ObscuredTypes;

public class SurviorQuestObj {

	public GDEQuestRootData baseData;
	public ObscuredString data_key;
	public ObscuredInt doing_type;
	public List<CollectObj> drop_list = new List<CollectObj>();

	public UI_SurviorQuestItem ui_SurviorQuestItem;

	public DateTime overTime;
	public DateTime overTimeServer;

	/// <summary>
	/// Set while a server time request is pending, so repeated checkOverTime calls send only one;
	/// both PlayFab callbacks clear it.
	/// </summary>
	private ObscuredBool isReadySurviorQuestRefreshNeting = false;

    public SurviorQuestObj(GDEQuestRootData data, int doing_type_ = 1, string reward_str = "0", string time_str = "0"){
		baseData = data;
		data_key = data.Key;
		doing_type = doing_type_;

        // reward_str is a saved drop list such as "ammo*5#food*3", split into key and count pairs;
        // "0" means nothing was saved, so fresh drops are rolled from baseData.
        if (reward_str != "0")
        {
			string[] dropList;
			dropList = reward_str.Split('#');
			
			foreach(var item in dropList)
			{
				string[] item_value_arr = item.Split('*');
				drop_list.Add(new CollectObj(
					item_value_arr[0], 
					int.Parse(item_value_arr[1]),
					null
				));
			}
        }
        else
        {
            genDropResult();
        }

        // time_str holds "local#server" deadlines; "0" leaves both at the DateTime default.
        if (time_str != "0")
        {
			string[] time_str_arr = time_str.Split('#');
			overTime = ClacUtil.strToTime(time_str_arr[0]);
			overTimeServer = ClacUtil.strToTime(time_str_arr[1]);
        }
    }

	public void startNow(DateTime serverTime){
		doing_type = 2;

		DateTime localTime = DateTime.Now;

		// value2 is the duration in hours: 2 gives 7200 seconds, added to both clocks.
		localTime = localTime.AddSeconds(baseData.value2 * 3600);
		serverTime = serverTime.AddSeconds(baseData.value2 * 3600);

		overTime = localTime;
		overTimeServer = serverTime;

		SaveUtil.saveSurviorQuestAbout();	

		// Only rariry 6 or higher schedules a local notification at the local deadline.
		if (baseData.rariry >= 6)
		{
			Util.localPush("高级幸存者任务已完成!",overTime);
		}
	}

	public void checkOverTime(){
		// A non-negative result is treated as the local deadline having passed; a negative one is
		// shown as time left.
		double seconds_out = ClacUtil.twoTimeSkipSecond(DateTime.Now , overTime);
			
		if(seconds_out >= 0 && isReadySurviorQuestRefreshNeting != true){
			isReadySurviorQuestRefreshNeting = true;

            MyPlayFabUtil.getServerTime(		
				surviorQuestRefreshReadySucc,
				surviorQuestRefreshReadyError
			);
		}

		if (ui_SurviorQuestItem != null && ui_SurviorQuestItem.gameObject.activeSelf )
		{
			if (seconds_out >= 0)
			{
				ui_SurviorQuestItem.time_txt.text = "剩余: 00:00:00";
			}
			else
			{
				var sb = new System.Text.StringBuilder();
	            sb.Append("剩余: ");
	            sb.Append(
	            	ClacUtil.getTimeStrBySecond(
	                    Math.Abs(seconds_out)
	            	)
	            );

	            ui_SurviorQuestItem.time_txt.text = sb.ToString();
	        }
		}
	}

    /// <summary>
    /// The server clock, not the device clock, decides completion: while request.Time is before
    /// overTimeServer the quest stays in state 2, and the flag reset lets the next check retry.
    /// </summary>
    void surviorQuestRefreshReadySucc(PlayFab.ClientModels.GetTimeResult request)
    {
        if(  System.DateTime.Compare(request.Time,overTimeServer) >= 0){
			
			MyGameGolbal.vGameingUIRoot.showErrTxt("派遣结束" ,1f);

			doing_type = 3;
			SaveUtil.saveSurviorQuestAbout();

			// Free survivor counts are recomputed after the state leaves 2, since SysObj counts
			// only quests in state 2 as busy.
			MyGameGolbal.sysObj.updateCurFreePeople();
			MyGameGolbal.vGameingUIRoot.updateSurviorFreePeople();

			if (ui_SurviorQuestItem != null && ui_SurviorQuestItem.gameObject.activeSelf)
			{
				MyGameGolbal.vGameingUIRoot.showSurviorQuestInfo(ui_SurviorQuestItem);
			}

			if (ui_SurviorQuestItem != null && ui_SurviorQuestItem.gameObject.activeSelf)
			{
				ui_SurviorQuestItem.hasOverTip.SetActive(true);
				ui_SurviorQuestItem.doingTip.SetActive(false);        
				ui_SurviorQuestItem.new_icon.SetActive(true);
				ui_SurviorQuestItem.speedUpBtn.SetActive(false);
			}
		}else{
			if (ui_SurviorQuestItem != null && ui_SurviorQuestItem.gameObject.activeSelf )
			{
				MyGameGolbal.vGameingUIRoot.showErrTxt("时间验证错误,重试中",4);
			}
		}

		isReadySurviorQuestRefreshNeting = false;
    }

    void surviorQuestRefreshReadyError(PlayFab.PlayFabError error)
    {
		if (ui_SurviorQuestItem != null && ui_SurviorQuestItem.gameObject.activeSelf )
		{
			MyGameGolbal.vGameingUIRoot.showErrTxt("时间验证失败,请确保网络通畅",4);
		}

		isReadySurviorQuestRefreshNeting = false;
    }

    private void genDropResult(){
		if(baseData.reward_1 != "0"){
			drop_list.Add(dropOne(baseData.reward_1,baseData.reward_count_1));
		}
		if(baseData.reward_2 != "0"){
			drop_list.Add(dropOne(baseData.reward_2,baseData.reward_count_2));
		}
		if(baseData.reward_3 != "0"){
			drop_list.Add(dropOne(baseData.reward_3,baseData.reward_count_3));
		}
    }	

	private CollectObj dropOne(string key , int count){
		int value = 0;
		string item_key = "";

		// Keys containing "equip" or "weapon" roll one new item and give a count of 1.
		if(key.IndexOf("equip")  >= 0 || key.IndexOf("weapon") >= 0){
			item_key = genEq(key);
			value = 1;
		}else{
			item_key = key;
			// Unity's integer Random.Range excludes the upper bound: count 10 gives 10 to 14.
			value = UnityEngine.Random.Range(count,Mathf.RoundToInt(count * 1.5f));
		}
		
		return new CollectObj(
			item_key,
			value,
			null
		);
	}

	private string genEq(string type){
		string item_key = "";

		if(type == "equip")
		{
			item_key = DropUtil.dropOneEquip(6);
		}
		else if(type == "weapon")
		{
			item_key = DropUtil.dropOneWeapon(6);
		}
		else if(type == "equip2")
		{
			int curRarity = 6;
			// Range(0,100) yields 0 to 99, so below 20 is a 20% chance of rarity 7 instead of 6.
			if(UnityEngine.Random.Range(0,100) < 20){
				curRarity = 7;
			}

			item_key = DropUtil.dropOneEquip(curRarity);
		}
		else if(type == "weapon2")
		{
			int curRarity = 6;
			if(UnityEngine.Random.Range(0,100) < 20){
				curRarity = 7;
			}

			item_key = DropUtil.dropOneWeapon(curRarity);
		}

		return item_key;
	}

	/// <summary>
	/// Adds every drop to the player's items, then marks the quest 4 and saves.
	/// </summary>
	public void getQuestReward(){
		
		for (int i = 0; i < drop_list.Count; i++)
		{
			MyGameGolbal.playerObj.itemListObj.pickItem(drop_list[i]);
		}

		doing_type = 4;
		SaveUtil.saveSurviorQuestAbout();

    }
}
