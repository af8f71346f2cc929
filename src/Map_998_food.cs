/*
 * Restores a group of camp plots from the saved camp food string. Each '|' field holds a time and
 * a grow flag separated by ','. food_type picks the first field: type 1 starts at 0, type 2 at 11,
 * type 3 at 14 and type 4 at 18.
 */
using UnityEngine;

public class Map_998_food : MonoBehaviour
{
	public GameObject[] food_arr;
	public int food_type;

	public void init()
	{
		var info = SaveUtil.getCampFoodInfo();
		if(info == string.Empty)
		{
			// With no save, every plot starts with count 3 and grow flag 1.
			for(var i=0; i<food_arr.Length; ++i)
			{
				food_arr[i].GetComponent<camp_one_food>().updateCount(3, 1);
			}
		}
		else
		{
			var arr = info.Split('|');
			var startIdx = 0;
			if(food_type == 2)
			{
				startIdx = 11;
			}
			else if(food_type == 3)
			{
				startIdx = 14;
			}
			else if(food_type == 4)
			{
				startIdx = 18;
			}
			
			for(var i=0; i<food_arr.Length; ++i)
			{
				var str_food = arr[startIdx + i];
				var str_food_arr = str_food.Split(',');
				var count = clacGenNum(str_food_arr[0]);
				food_arr[i].GetComponent<camp_one_food>().updateCount(count, int.Parse(str_food_arr[1]));
			}
		}
	}

	private int clacGenNum(string lastTime)
	{
		// The saved time is completed with ':00:00' before parsing. Whole elapsed hours become the
		// count, so 2.7 hours gives 2, and camp_one_food caps it at 3.
		lastTime += ":00:00";
		double skip_hour = ClacUtil.twoTimeSkipHour(MyGameGolbal.gb_server_time, ClacUtil.strToTime(lastTime));
		var count = Mathf.FloorToInt((float)skip_hour);
		return count;
	}
}
