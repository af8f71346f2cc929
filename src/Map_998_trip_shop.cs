/*
 * Times a travelling shop. After init loads or creates the next refresh time, Update polls every
 * 0.3 seconds, and once the local clock passes nextRefreshTime it asks PlayFab for the server
 * time. If the server confirms that the stored server deadline has passed, genNextTime sets the
 * next deadline on both clocks, may regenerate the shop list and show the NPC, and saves
 * everything. isNeting keeps only one check request in flight.
 */
using UnityEngine;
using PlayFab.ClientModels;
using System;

public class Map_998_trip_shop : MonoBehaviour
{
	public DateTime nextRefreshTime;
	public DateTime nextRefreshTimeServer;

	[HideInInspector]
	public bool isInitSucc = false;

	public GameObject npc;
	[HideInInspector]
	public bool isShowNpcIng;

	private bool isNeting = false;
	private bool isFirstIn;

	private float updateDelayTip;
	private bool isSkipTwoHour;

	/// <summary>
	/// Set to "1" when the last due time refreshed the shop and "0" otherwise, so refreshes
	/// alternate with skipped due times unless more than two periods have passed.
	/// </summary>
	private string lastStepHasRefreah = "0";

	void Start () {
		npc.SetActive(false);
		init();
	}

	private void init() {
		var tripShopTimeStr = SaveUtil.getTripShopTime();
		if(tripShopTimeStr == string.Empty)
		{
			isFirstIn = true;
			// On a first run the deadline is set, but because isFirstIn is true no refresh
			// happens.
			genNextTimeForServer();
		}
		else
		{
			var tripShopTimeArr = tripShopTimeStr.Split('|');
			nextRefreshTime = ClacUtil.strToTime(tripShopTimeArr[0]);
			nextRefreshTimeServer = ClacUtil.strToTime(tripShopTimeArr[1]);
			lastStepHasRefreah = tripShopTimeArr[2];
			isInitSucc = true;
		}
	}

	private void genNextTimeForServer()
	{
		MyPlayFabUtil.getServerTime(genNextTimeSucc, genNextTimeError);
	}

	private int netErrReTryIdx;
	private void genNextTimeSucc(GetTimeResult request)
	{
		genNextTime(request.Time, Consts.const_trip_shop_time_long);
	}

	private void genNextTimeError(PlayFab.PlayFabError error)
	{
		// The post-increment allows three retries after the first failure, and the counter is
		// cleared once a time arrives.
		if(netErrReTryIdx++ < 3)
		{
			genNextTimeForServer();
		}
	}

	private void genNextTime(DateTime serverTime, int nextAdd)
	{
		netErrReTryIdx = 0;
		nextRefreshTime = System.DateTime.Now.AddSeconds(nextAdd);
		nextRefreshTimeServer = serverTime.AddSeconds(nextAdd);

		isInitSucc = true;

		if(isFirstIn == false)
		{
			if(lastStepHasRefreah == "0" || isSkipTwoHour == true)
			{
				// This passes unless the roll is 0, so 99 of 100 due times refresh.
				if(UnityEngine.Random.Range(0, 100) > 0)
				{
					lastStepHasRefreah = "1";
					// An open shop window is closed before its list is replaced.
					if(MyGameGolbal.vGameingUIRoot.uiTripShopMain.activeSelf)
						MyGameGolbal.vGameingUIRoot.tripShopCloseBtnClick(null);
					MyGameGolbal.sysObj.tripShopService.genNewShopList();
					npc.SetActive(true);
				}
			}
			else
			{
				lastStepHasRefreah = "0";
			}
		}
		isSkipTwoHour = false;
		isFirstIn = false;

		SaveUtil.saveTripShopTime(nextRefreshTime, nextRefreshTimeServer, lastStepHasRefreah);
	}

	private void checkTime()
	{
		if(isNeting == true)
			return;

		if(isInitSucc == false)
			return;

		updateDelayTip -= Time.deltaTime;
		if(updateDelayTip <= 0) {
			updateDelayTip = 0.3f;
		}else{
			return;
		}

		var localNowTime = System.DateTime.Now;
		var timeOver = ClacUtil.twoTimeSkipSecond(localNowTime, nextRefreshTime);
		if(timeOver >= 0)
		{
			if(isNeting == false)
			{
				isNeting = true;
				// Being late by more than two periods forces a refresh even when the last due time
				// already refreshed.
				if(timeOver > Consts.const_trip_shop_time_long*2)
				{
					isSkipTwoHour = true;
				}
				MyPlayFabUtil.getServerTime(checkNextTimeSucc, checkNextTimeError);
			}
			return ;
		}
	}

	void Update()
	{
		checkTime();
	}

	private void checkNextTimeSucc(GetTimeResult request)
	{
		System.DateTime serverTime = request.Time;
		var timeOver = ClacUtil.twoTimeSkipSecond(serverTime, nextRefreshTimeServer);
		timeOver = timeOver + Consts.const_shop_refresh_time_long;
		// This aligns the next deadline to the period grid: with a period of 7200 and an adjusted
		// overshoot of 9000, 9000 % 7200 = 1800, so the next refresh is 5400 seconds away.
		var next_next_seconds = Consts.const_trip_shop_time_long - System.Convert.ToInt32(timeOver%Consts.const_trip_shop_time_long);

		// The local clock alone is not enough. A server time earlier than the stored server
		// deadline only shows an error text while the monster wave UI is open, and the next poll
		// asks again.
		if(System.DateTime.Compare(serverTime, nextRefreshTimeServer) >= 0)
		{
			genNextTime(serverTime, next_next_seconds);
		}
		else
		{
			if(MyGameGolbal.vGameingUIRoot.uiMonsterWaveMain.activeSelf)
				MyGameGolbal.vGameingUIRoot.showErrTxt("时间验证错误", 4f);
		}
		
		isNeting = false;
	}
	
	private void checkNextTimeError(PlayFab.PlayFabError error)
	{
		if(MyGameGolbal.vGameingUIRoot.uiMonsterWaveMain.activeSelf)
			MyGameGolbal.vGameingUIRoot.showErrTxt("刷新失败,请确保网络通畅", 4f);
		isNeting = false;
	}
}
