/*
 * Holds the base city state: its level, survivor total and free survivors, plus the level's base
 * city data with costs cut by the player's discount rate. init reads the saved base info and
 * counts busy survivors from the player's survivor quest list, so that list must exist before it
 * runs. Survivor gains and losses and level-ups write back through SaveUtil.saveBaseCityInfo.
 */
using UnityEngine;

using GameDataEditor;

using CodeStage.AntiCheat.ObscuredTypes;

public class SysObj {
    public ObscuredInt curBaseCityLevel;
    public ObscuredInt curBaseCitySurvivorCount;
    public ObscuredInt curFreeSurvivorCount;

	public GDEBaseCityRootData baseCity;

	public ShopService shopService;
	public TripShopService tripShopService;

	public SysObj () {

    }

    public void init(){
        shopService = new ShopService();
        tripShopService = new TripShopService();

        // 基地等级
        string baseInfo = SaveUtil.getBaseCityInfo();
        // The saved string is "level|survivors", for example "3|12".
        string[] baseInfoArr = baseInfo.Split('|');

        curBaseCityLevel = int.Parse(baseInfoArr[0]);
        curBaseCitySurvivorCount = int.Parse(baseInfoArr[1]);

		string data_key = "baseCity_" + curBaseCityLevel;
		var newData = new GDEBaseCityRootData(data_key);
		baseCity = newData.DeepClone();

		// The discount is applied right after each load of the level data, so it reduces freshly
		// loaded values once per load.
		baseCityTimeCostClac();

        updateCurFreePeople();
    }

    public void updateCurFreePeople(){
        int canNotUseCount = 0;
        
        // Quests in state 2 are out on dispatch and hold value1 survivors each: 10 survivors with
        // busy quests needing 3 and 4 leave 3 free.
        for (int i = 0; i < MyGameGolbal.playerObj.surviorQuestListObj.allSurviorQuestList.Count; i++)
        {
            if (MyGameGolbal.playerObj.surviorQuestListObj.allSurviorQuestList[i].doing_type == 2)
            {
                canNotUseCount += MyGameGolbal.playerObj.surviorQuestListObj.allSurviorQuestList[i].baseData.value1;
            }
        }

        curFreeSurvivorCount = curBaseCitySurvivorCount - canNotUseCount;

        // Clamped at 0 and logged when the busy count exceeds the total.
        if(curFreeSurvivorCount < 0){
            curFreeSurvivorCount = 0;
            Debug.Log(" 出错，可用人数小于了0");
        }
    }

    public void baseCityLevelLevelUp(){
        curBaseCityLevel += 1;
        
        SaveUtil.saveBaseCityInfo();

		var data_key = "baseCity_" + curBaseCityLevel;

		var newData = new GDEBaseCityRootData(data_key);
		baseCity = newData.DeepClone();

		baseCityTimeCostClac();
    }

	private void baseCityTimeCostClac(){
		if(MyGameGolbal.playerObj.curDownBaseCityCostRate > 0){
			// The cut is rounded up: need_food 100 at rate 0.125 loses CeilToInt(12.5) = 13,
			// leaving 87.
			baseCity.need_food = baseCity.need_food - Mathf.CeilToInt(baseCity.need_food * MyGameGolbal.playerObj.curDownBaseCityCostRate);
			baseCity.need_water = baseCity.need_water - Mathf.CeilToInt(baseCity.need_water * MyGameGolbal.playerObj.curDownBaseCityCostRate);

			baseCity.need_bullet1 = baseCity.need_bullet1 - Mathf.CeilToInt(baseCity.need_bullet1 * MyGameGolbal.playerObj.curDownBaseCityCostRate);
			baseCity.need_bullet2 = baseCity.need_bullet2 - Mathf.CeilToInt(baseCity.need_bullet2 * MyGameGolbal.playerObj.curDownBaseCityCostRate);
			baseCity.need_hp = baseCity.need_hp - Mathf.CeilToInt(baseCity.need_hp * MyGameGolbal.playerObj.curDownBaseCityCostRate);

			baseCity.need_m1 = baseCity.need_m1 - Mathf.CeilToInt(baseCity.need_m1 * MyGameGolbal.playerObj.curDownBaseCityCostRate);
			baseCity.need_m2 = baseCity.need_m2 - Mathf.CeilToInt(baseCity.need_m2 * MyGameGolbal.playerObj.curDownBaseCityCostRate);
			baseCity.need_m3 = baseCity.need_m3 - Mathf.CeilToInt(baseCity.need_m3 * MyGameGolbal.playerObj.curDownBaseCityCostRate);
		}
	}
    

    /// <summary>
    /// True on a random roll, or on every const_refresh_survivor_low_count-th chapter counted from
    /// 4 (with 3: 4, 7, 10...). Chapter counts under 4 never count.
    /// </summary>
    public bool isCanRefreshSurvior(){
		bool isCan = false;

		// Range(0,100) gives 0 to 99, so const_refresh_survivor_rate acts as a percent chance.
		if (UnityEngine.Random.Range(0,100) < Consts.const_refresh_survivor_rate)
		{
			isCan = true;	
		}

		if (MyGameGolbal.Achieve_cross_chapter_count >= 4 && ((MyGameGolbal.Achieve_cross_chapter_count - 4) % Consts.const_refresh_survivor_low_count ) == 0)
		{
			isCan = true;
		}

		return isCan;
	}

    public void addOneSurvivor(){
        MyGameGolbal.vGameingUIRoot.showAlertTxt("[53F94D]成功营救1名幸存者![-]",3);
		MyGameGolbal.playerObj.achieveListObj.check_Achieve_safe_survivor_count();

		// The alert and achievement check run even when the base is full; only the count stops at
		// survivor_count.
		if(curBaseCitySurvivorCount >= baseCity.survivor_count){
			return;
		}

		curBaseCitySurvivorCount += 1;
        curFreeSurvivorCount += 1;
        
        SaveUtil.saveBaseCityInfo();
    }

	public void delOneSurvivor(){
		MyGameGolbal.vGameingUIRoot.showAlertTxt("战斗中阵亡1名幸存者",3);

		curBaseCitySurvivorCount -= 1;
        curFreeSurvivorCount -= 1;
        
        SaveUtil.saveBaseCityInfo();
    }
}
