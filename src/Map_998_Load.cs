/*
 * Fetches the server time on start and stores it globally, and only then initialises each food
 * group, because their counts are measured from that time. On failure the time is set to
 * DateTime.MinValue and the groups stay uninitialised.
 */
using UnityEngine;
using PlayFab.ClientModels;

public class Map_998_Load : MonoBehaviour
{
	public Map_998_food[] food_group_arr;

	void Start ()
	{
		MyPlayFabUtil.getServerTime(getSeverTimeSucc, getSeverTimeErr);
	}

	private void getSeverTimeSucc(GetTimeResult request)
	{
		MyGameGolbal.gb_server_time = request.Time;

		for(var i=0; i<food_group_arr.Length; ++i)
		{
			food_group_arr[i].init();
		}
	}

	private void getSeverTimeErr(PlayFab.PlayFabError error)
	{
		MyGameGolbal.gb_server_time = System.DateTime.MinValue;
	}
}
