/*
 * Static helpers for weighted random rolls of stone and epic keys, rarity-based scaling of
 * equipment stats, 2D line geometry, and time formatting and conversion. Every weighted roll works
 * the same way. It builds a cumulative array from get_rate values read through GameDataEditor
 * records. It draws an integer from 0 to the total inclusive. It takes the first bucket whose
 * cumulative bound covers the draw. Epic rolls take a candidate list from MyGameGolbal.playerObj
 * by equipment slot, drop excluded types, pick a type, then pick a level in a rarity range from
 * Consts. Time helpers read Build_Set.cur_language to decide on an eight hour shift.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 一些计算公式 都放这里
/// </summary>
public static class ClacUtil {
	/// <summary>
	/// 按宝石稀有度随机生成一个宝石key
	/// </summary>
	public static string genOneStoneP(int stoneType,int stone_rarity){
		// Rarities 1 to 3 map to a single level each, 4 to levels 4-5, 5 to 6-7, 6 to 8-10 and 7
		// to 11-14; any other rarity leaves the range at 0..0, so only level 0 is read.
		int target_level=0;
		int min_level=0;
		int max_level=0;
		if(stone_rarity==1){
			min_level=1;
			max_level=1;
		}else if(stone_rarity==2){
			min_level=2;
			max_level=2;
		}else if(stone_rarity==3){
			min_level=3;
			max_level=3;
		}else if(stone_rarity==4){
			min_level=4;
			max_level=5;
		}else if(stone_rarity==5){
			min_level=6;
			max_level=7;
		}
		else if(stone_rarity==6){
			min_level=8;
			max_level=10;
		}else if(stone_rarity==7){
			min_level=11;
			max_level=14;
		}
		int[] rates=new int[max_level-min_level+1];
		int p=0;
		int j=0;
		for(int i=min_level;i<=max_level;i++){
			// Each level's record is stone_{type}_{level}; rates[j] holds the running sum, so
			// weights 10 and 20 give [10, 30].
			GameDataEditor.GDEStoneRootData temp_data=new GameDataEditor.GDEStoneRootData("stone_"+stoneType+"_"+i);
			p=p+temp_data.get_rate;
			rates[j++]=p;
		}
		int all_max_rate=rates[rates.Length-1];
		// Random.Range with ints excludes its upper bound, so the +1 makes the total reachable.
		// With [10, 30], draws 0..10 pick the first level (11 values) and 11..30 pick the second.
		// If every weight is zero, the draw is 0 and the first level wins.
		int randRateNum=UnityEngine.Random.Range(0,all_max_rate+1);
		for (int i = 0; i < rates.Length; i++) {
			if(i==0 && randRateNum<=rates[0]){
				target_level=0;
			}
			else if(i!=0 && randRateNum>rates[i-1] && randRateNum<=rates[i]){
				target_level=i;
			}
		}
		// The bucket index is relative to the range, so min_level is added back; index 1 in rarity
		// 4 gives level 5.
		target_level=target_level+min_level;
		return "stone_"+stoneType+"_"+target_level;
	}

	/// <summary>
	/// 生成一个随机的精英 这个在找装备里也要用到
	/// </summary>
	/// <returns>The one epic.</returns>
	public static string genOneEpicP(int equipType,string exclude1,string exclude2,string exclude3,int equipRarity){
		// equipType must be 0 (near), 1 or 2 (gun), 11 to 15, or 999 (pet); any other value leaves
		// list null. Building a new List from the array means the removals below never touch
		// playerObj's own lists.
		List<GameDataEditor.GDEEquipEpicRootData> list=null;
		if(equipType==0){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateForNear.ToArray());
		}else if(equipType==1 || equipType==2){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateForGun.ToArray());
		}else if(equipType==11){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateFor11.ToArray());
		}else if(equipType==12){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateFor12.ToArray());
		}else if(equipType==13){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateFor13.ToArray());
		}else if(equipType==14){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateFor14.ToArray());
		}else if(equipType==15){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateFor15.ToArray());
		}else if(equipType==999){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.epicRateForPet.ToArray());
		}


		// Exclusions are keys whose second '_' part is the epic type, so "epic_3_2" excludes type
		// 3; "0" means no exclusion and leaves the value at 0, which then also removes any entry
		// whose type is 0.
		int tempCur1=0;
		int tempCur2=0;
		int tempCur3=0;
		if(exclude1!="0"){
			tempCur1=int.Parse(exclude1.Split('_')[1]);
		}
		if(exclude2!="0"){
			tempCur2=int.Parse(exclude2.Split('_')[1]);
		}
		if(exclude3!="0"){
			tempCur3=int.Parse(exclude3.Split('_')[1]);
		}
		for (int i = 0; i < list.Count; i++) {
			if(list[i].type==tempCur1){
				list.RemoveAt(i);
				// Removing shifts the next element into slot i, so stepping back makes the loop
				// test it too.
				i--;
				continue;
			}
			if(list[i].type==tempCur2){
				list.RemoveAt(i);
				i--;
				continue;
			}
			if(list[i].type==tempCur3){
				list.RemoveAt(i);
				i--;
				continue;
			}
		}
		// Stays 0 when every candidate was excluded, which makes the method return an empty
		// string.
		int realEpicType = 0;
		// Weighted pick over the remaining types, using the same inclusive cumulative scheme as
		// the stone roll; a single survivor is taken directly without a draw.
		if (list.Count>1) {
			int[] tempRate_ = new int[list.Count];
			int tempRateP=0;
			for (int i = 0; i < list.Count; i++) {
				GameDataEditor.GDEEquipEpicRootData tempData_=list[i];
				tempRateP=tempRateP+tempData_.get_rate;
				tempRate_[i]=tempRateP;
			}
			int tempAllRateP=tempRate_[list.Count - 1];
			int randomRateNum = UnityEngine.Random.Range (0, tempAllRateP + 1);
			for (int i = 0; i < tempRate_.Length; i++) {
				if (i == 0 && randomRateNum <= tempRate_ [0]) {
					realEpicType = list [i].type;
				} else if (i != 0 && randomRateNum > tempRate_ [i - 1] && randomRateNum <= tempRate_ [i]) {
					realEpicType = list [i].type;
				}
			}
		} else if (list.Count==1) {
			realEpicType=list[0].type;
		}

		int real_epicLevel = 0;
		string realEpicStr = string.Empty;
		if (realEpicType != 0) {
			// Rarities outside 4 to 7 keep the range 1..1, so the level is always 1.
			int min_level=1;
			int max_level=1;
			if(equipRarity==4){
				min_level=Consts.const_rarity_4_epic_level_min;
				 max_level=Consts.const_rarity_4_epic_level_max;
			}
			else if(equipRarity==5){
				min_level=Consts.const_rarity_5_epic_level_min;
				max_level=Consts.const_rarity_5_epic_level_max;
			}
			else if(equipRarity==6){
				min_level=Consts.const_rarity_6_epic_level_min;
				max_level=Consts.const_rarity_6_epic_level_max;
			}
			else if(equipRarity==7){
				min_level=Consts.const_rarity_7_epic_level_min;
				max_level=Consts.const_rarity_7_epic_level_max;
			}

			int[] tempRate_ = new int[max_level-min_level+1];
			int tempRateP=0;
			int j=0;
			for(int i=min_level;i<=max_level;i++){
				// Level weights come from the epic_{type}_{level} records, not from the candidate
				// list entry used to pick the type.
				GameDataEditor.GDEEquipEpicRootData tempData_=new GameDataEditor.GDEEquipEpicRootData("epic_"+realEpicType+"_"+i);
				tempRateP=tempRateP+tempData_.get_rate;
				tempRate_[j++]=tempRateP;
			}
			int tempAllRateP=tempRate_[tempRate_.Length - 1];
			int randomRateNum = UnityEngine.Random.Range (0, tempAllRateP + 1);
			for (int i = 0; i < tempRate_.Length; i++) {
				if (i == 0 && randomRateNum <= tempRate_ [0]) {
					real_epicLevel = 0;
				} else if (i != 0 && randomRateNum > tempRate_ [i - 1] && randomRateNum <= tempRate_ [i]) {
					real_epicLevel = i;
				}
			}
			// Level index 2 in a range starting at 3 gives level 5 in the returned
			// "epic_{type}_{level}".
			real_epicLevel=real_epicLevel+min_level;
			if (realEpicType != 0) {
				realEpicStr = "epic_" + realEpicType + "_" + real_epicLevel;
			}
		}
		return realEpicStr;
	}

	/// <summary>
	/// 生成一个随机的超级精英
	/// </summary>
	/// <returns>The one super epic.</returns>
	public static string genOneSuperEpicP(int equipType,string exclude1,string exclude2,int equipRarity){
		// Same flow as genOneEpicP but it reads the s_ candidate lists and takes two exclusions.
		// Valid equipType values and the null list case match genOneEpicP.
		List<GameDataEditor.GDEEquipEpicRootData> list=null;
		if(equipType==0){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateForNear.ToArray());
		}else if(equipType==1 || equipType==2){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateForGun.ToArray());
		}else if(equipType==11){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateFor11.ToArray());
		}else if(equipType==12){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateFor12.ToArray());
		}else if(equipType==13){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateFor13.ToArray());
		}else if(equipType==14){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateFor14.ToArray());
		}else if(equipType==15){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateFor15.ToArray());
		}else if(equipType==999){
			list =new List<GameDataEditor.GDEEquipEpicRootData>(MyGameGolbal.playerObj.s_epicRateForPet.ToArray());
		}


		int tempCur1=0;
		int tempCur2=0;
		if(exclude1!="0"){
			tempCur1=int.Parse(exclude1.Split('_')[1]);
		}
		if(exclude2!="0"){
			tempCur2=int.Parse(exclude2.Split('_')[1]);
		}

		for (int i = 0; i < list.Count; i++) {
			if(list[i].type==tempCur1){
				list.RemoveAt(i);
				i--;
				continue;
			}
			if(list[i].type==tempCur2){
				list.RemoveAt(i);
				i--;
				continue;
			}
		}
		int realEpicType = 0;
		if (list.Count>1) {
			int[] tempRate_ = new int[list.Count];
			int tempRateP=0;
			for (int i = 0; i < list.Count; i++) {
				GameDataEditor.GDEEquipEpicRootData tempData_=list[i];
				tempRateP=tempRateP+tempData_.get_rate;
				tempRate_[i]=tempRateP;
			}
			int tempAllRateP=tempRate_[list.Count - 1];
			int randomRateNum = UnityEngine.Random.Range (0, tempAllRateP + 1);
			for (int i = 0; i < tempRate_.Length; i++) {
				if (i == 0 && randomRateNum <= tempRate_ [0]) {
					realEpicType = list [i].type;
				} else if (i != 0 && randomRateNum > tempRate_ [i - 1] && randomRateNum <= tempRate_ [i]) {
					realEpicType = list [i].type;
				}
			}
		} else if (list.Count==1) {
			realEpicType=list[0].type;
		}

		int real_epicLevel = 0;
		string realEpicStr = string.Empty;
		if (realEpicType != 0) {
			// Unlike genOneEpicP, any rarity other than 5, 6 or 7 falls back to the rarity 4 level
			// range rather than 1..1.
			int min_level=Consts.const_rarity_4_epic_level_min;
			int max_level=Consts.const_rarity_4_epic_level_max;
			if(equipRarity==5){
				min_level=Consts.const_rarity_5_epic_level_min;
				max_level=Consts.const_rarity_5_epic_level_max;
			}
			else if(equipRarity==6){
				min_level=Consts.const_rarity_6_epic_level_min;
				max_level=Consts.const_rarity_6_epic_level_max;
			}
			else if(equipRarity==7){
				min_level=Consts.const_rarity_7_epic_level_min;
				max_level=Consts.const_rarity_7_epic_level_max;
			}


			int[] tempRate_ = new int[max_level-min_level+1];
			int tempRateP=0;
			int j=0;
			for(int i=min_level;i<=max_level;i++){
				GameDataEditor.GDEEquipEpicRootData tempData_=new GameDataEditor.GDEEquipEpicRootData("epic_"+realEpicType+"_"+i);
				tempRateP=tempRateP+tempData_.get_rate;
				tempRate_[j++]=tempRateP;
			}
			int tempAllRateP=tempRate_[tempRate_.Length - 1];
			int randomRateNum = UnityEngine.Random.Range (0, tempAllRateP + 1);
			for (int i = 0; i < tempRate_.Length; i++) {
				if (i == 0 && randomRateNum <= tempRate_ [0]) {
					real_epicLevel = 0;
				} else if (i != 0 && randomRateNum > tempRate_ [i - 1] && randomRateNum <= tempRate_ [i]) {
					real_epicLevel = i;
				}
			}
			real_epicLevel=real_epicLevel+min_level;
			if (realEpicType != 0) {
				realEpicStr = "epic_" + realEpicType + "_" + real_epicLevel;
			}
		}
		return realEpicStr;
	}

	/// <summary>
	/// 如 eq_0_0_1 eq_0_0_2 eq_0_0_3 不同等级的装备都返回的如一样 
	/// </summary>
	public static GameDataEditor.GDEItemRootData ClacTrueItemBaseData(string key){
		// A key that has its own record (pb_key set) is returned as a deep clone. Otherwise the
		// key must split into exactly three parts, or null is returned.
		GameDataEditor.GDEItemRootData origin= new GameDataEditor.GDEItemRootData(key);
		if (origin.pb_key != null) {
			//如果原生的key就存在 只需要返回深拷贝就行了
			return origin.DeepClone();
		}
		string[] param = key.Split('_');
		if (param.Length != 3) {
			return null;
		}

		string tagStr=param[0];
		string exType = param [1];
		string tem_rity = param [2];
		// The base record is the same tag and type with a final part of 1. For key "x_0_3" it
		// reads "x_0_1", then sets link_key to "eq_x_0_3" and rarity to 3.
		string real_key = tagStr+"_"+exType+"_1";
		GameDataEditor.GDEItemRootData real = new GameDataEditor.GDEItemRootData(real_key);
		if(real.pb_key==null){
			UnityEngine.Debug.Log(" 无该道具信息 : "+real_key);
			return null;
		}
		//做个浅拷贝 这样后面的修改不会受其他的影响
		real=real.ShallowClone();

		real.link_key = "eq_" + key;
		real.rarity=int.Parse(tem_rity);
		return real;
	}
	//对基础的装备数据进行浅拷贝 并且返回
	/// <summary>
	/// 如 eq_0_0_1_1 eq_0_0_1_2 eq_0_0_1_3 会返回不同等级的装备
	/// </summary>
	public static GameDataEditor.GDEEquipRootData ClacTrueEquipBaseData (string key)
	{
		// The key needs at least four '_' parts: parts 1 to 3 are type, the middle part and
		// rarity. The base record is always the "_1" variant, for example "eq_0_3_2" reads
		// "eq_0_3_1".
		string[] param = key.Split ('_');
		string exType = param [1];
		string tem_lar = param[2];
		string tem_rity = param [3];
		string real_key = "eq_"+exType+"_"+tem_lar+"_1";
		GameDataEditor.GDEEquipRootData real=new GameDataEditor.GDEEquipRootData(real_key);
		//浅拷贝后再修改 必须要浅拷贝 这样可以一份克隆装备  多份道具  并且不影响原始数据
		real=real.ShallowClone();
		// Rarity is 1-based while the Consts multiplier tables are 0-based, so rarity must be at
		// least 1 and within the table length.
		int index = int.Parse (tem_rity) - 1;



		// Types from 11 up scale hp, def and the four rate stats. The rates use equipPro2Ref and
		// are rounded to three decimals through an F3 string. Integer stats round up, so hp 10
		// times 1.25 becomes 13.
		if (real.type >= 11) {
			//戒指项链等
			real.hp = Mathf.CeilToInt (real.hp * Consts.hpProRef [index]);
			real.def = Mathf.CeilToInt (real.def * Consts.defProRef [index]);
			real.mingzhongRate = float.Parse((real.mingzhongRate * Consts.equipPro2Ref [index]).ToString("F3"));
			real.crticalRate = float.Parse((real.crticalRate * Consts.equipPro2Ref [index]).ToString("F3"));
			real.crticalDamageRate = float.Parse((real.crticalDamageRate * Consts.equipPro2Ref [index]).ToString("F3"));
			real.shanbiRate = float.Parse((real.shanbiRate * Consts.equipPro2Ref [index]).ToString("F3"));
			//只有攻击力不为0的 才增加
			if (real.atk != 0) {
				real.atk = Mathf.CeilToInt (real.atk * Consts.atkProRef [index]);
			}
		} else {
			//武器
			real.atk = Mathf.CeilToInt (real.atk * Consts.atkProRef [index]);
			real.mingzhongRate = float.Parse ((real.mingzhongRate * Consts.weaponPro2Ref [index]).ToString ("F3"));
			real.crticalRate = float.Parse ((real.crticalRate * Consts.weaponPro2Ref [index]).ToString ("F3"));
			real.crticalDamageRate = float.Parse ((real.crticalDamageRate * Consts.weaponPro2Ref [index]).ToString ("F3"));
			// For weapons, rarity 1 clears hit rate and critical damage, and rarity 2 clears
			// critical damage only. This runs after scaling, so it overrides the scaled values.
			if (tem_rity == "1") {
				real.mingzhongRate = 0;
				real.crticalDamageRate = 0;
			}else if(tem_rity=="2"){
				real.crticalDamageRate=0;
			}
		}
		// item_key drops the "eq_" prefix, so "eq_0_3_2" yields "0_3_2".
		real.item_key = exType+"_"+tem_lar+"_"+tem_rity;
		return real;
	}

	/// <summary>
	/// 生成随机的数组
	/// </summary>
	public static List<int> GetRandomArray (int Number, int minNum, int maxNum)
	{
		// Returns Number distinct values in minNum..maxNum inclusive by rejection. A repeated draw
		// decrements j so the slot is drawn again. Number must not exceed maxNum - minNum + 1, or
		// no new value can ever be found.
		int j;
		List<int> b = new List<int> (Number);
		for (j = 0; j < Number; j++) {
			int value = UnityEngine.Random.Range (minNum, maxNum + 1);
			int repeats = 0;
			for (int i = 0; i < j; i++) {
				if (b [i] == value) {
					repeats++;
				}
			}
			if (repeats == 0) {
				b.Add (value);
			} else {
				j--;
			}
		}
		return b;
	}

	/// <summary>
	/// 判断某点在左右 根据向量叉积算法 
	/// </summary>
	/// <param name="poiA">线段的第一个端点</param>
	/// <param name="poiB">线段的第二个端点</param>
	/// <param name="poiM">要判断的点 </param>
	public static string clacRightOrLeft (Vector3 poiA, Vector3 poiB, Vector3 poiM)
	{
		string tag = string.Empty;


		// Only x and y are used; z is ignored.
		double vectSegBxX = poiB.x - poiA.x;
		double vectSegBxY = poiB.y - poiA.y;
		double vectParaxX = poiM.x - poiA.x;
		double vectParaxY = poiM.y - poiA.y;
		// This is the z of the cross product AB × AM. For A(0,0), B(1,0), M(0,1) it is 1*1 - 0*0 =
		// 1, so M is "left" in y-up coordinates. Only an exact zero gives "on".
		double jvzhen = vectSegBxX*vectParaxY - vectSegBxY*vectParaxX;
		//叉乘数组
		if (jvzhen > 0) {
			tag = "left";
		} else if (jvzhen < 0) {
			tag = "right";
		} else {
			tag = "on";
		}
		return tag;
	}




	/// <summary>
	/// 这两个直线需要不平行，用直线参数方程计算点是否在直线段上的函数
	/// </summary>
	/// <param name="lineFirstStar">线一起点</param>
	/// <param name="lineFirstEnd">线一终点</param>
	/// <param name="lineSecondStar">线二起点</param>
	/// <param name="lineSecondEnd">线二终点</param>
	/// <returns></returns>
	public static Vector3 GetCrossPoint(Vector3 lineFirstStar,Vector3 lineFirstEnd,Vector3 lineSecondStar,Vector3 lineSecondEnd){
		// Treats both pairs as infinite lines in the x-y plane, ignores z and returns z 0. It does
		// not check whether the point lies within either segment.
		Vector2 crossPoint = Vector2.zero;
		float lineFirstK = 0;
		float lineSecondK = 0;
		//利用两点式求直线方程，求出K
		int point = 0;
		if (lineFirstStar.x!=lineFirstEnd.x) //斜率存在
		{
			lineFirstK=(lineFirstEnd.y - lineFirstStar.y)/(lineFirstEnd.x-lineFirstStar.x);
			point |= 1;	
		}

		if (lineSecondStar.x!=lineSecondEnd.x)
		{
			lineSecondK=(lineSecondEnd.y - lineSecondStar.y)/(lineSecondEnd.x-lineSecondStar.x);
			point |=2;
		}
		switch (point)
		{
		// Two vertical lines, whether coincident or parallel, yield (0,0), the same value as a
		// real crossing at the origin.
		case 0:   //L1与L2都平行Y轴
			if (lineFirstStar.x==lineSecondStar.x)   //重合
			{
				crossPoint = new Vector2(0,0);
			}
			else //平行
			{
				crossPoint = new Vector2(0,0);
			}
			break;
		case 1:  //L1存在斜率, L2平行于Y轴
			float x=lineSecondStar.x;
			// Evaluates the first line at the second line's x: (x1 - x) * -k + y1 equals k * (x -
			// x1) + y1.
			float y=(lineFirstStar.x-x)*-lineFirstK+lineFirstStar.y;
			crossPoint=new Vector2(x,y);
			break;
		case 2:  //L1平行于Y轴，L2存在斜率
			float x1 = lineFirstStar.x;
			float y1=(lineSecondStar.x-x1)*-lineSecondK+lineSecondStar.y;
			crossPoint=new Vector2(x1,y1);
			break;
		case 3:  //L1与L2斜率都存在
			// Slopes are compared exactly as floats; equal slopes give (0,0).
			if (lineFirstK==lineSecondK) //平行
			{
				crossPoint = new Vector2(0,0);
			}
			else //相交
			{
				//利用参数方程求交点
				float newXPoint = (lineFirstK * lineFirstStar.x - lineSecondK * lineSecondStar.x - lineFirstStar.y + lineSecondStar.y)
					/ (lineFirstK - lineSecondK);
				// Found by setting k1(x - x1) + y1 equal to k2(x - x2) + y2. For (0,0)-(1,1) with
				// slope 1 and (0,2)-(1,1) with slope -1, x = 2/2 = 1 and y = 1.
				float newYPoint = lineFirstK * newXPoint - lineFirstK * lineFirstStar.x + lineFirstStar.y;
				crossPoint = new Vector2(newXPoint,newYPoint);
			}
			break;
		}
		return new Vector3 (crossPoint.x, crossPoint.y, 0);
	}



	/// <summary>
	/// 获取以秒为单位 
	/// </summary>
	/// <returns>The time skip.</returns>
	public static string getTimeStrBySecond(double sec_){
		// Convert.ToInt32 rounds to the nearest whole second. For example 90061 splits into 1 day,
		// 1 hour, 1 minute and 1 second and gives "1天 01:01:01"; under a day the day part is left
		// out.
		int second = System.Convert.ToInt32(sec_); 
		System.TimeSpan tSpan = new System.TimeSpan(0, 0, second); 
		int day_=tSpan.Days;
		int hour_ = tSpan.Hours; 
		int minute_= tSpan.Minutes; 
		int secon_= tSpan.Seconds;
		if (day_ > 0) {
			return day_+"天 "+formatVal(hour_)+ ":" + formatVal(minute_) + ":" + formatVal(secon_);
		} else {
			return formatVal(hour_)+ ":" + formatVal(minute_) + ":" + formatVal(secon_);
		}
	}

	private static string formatVal(int val){
		// Pads 0 to 9 to two digits.
		if (val < 10) {
			return "0" + val;
		} else {
			return val.ToString();
		}
	}

	/// <summary>
	/// 两个时间相差的秒数
	/// </summary>
	/// <returns>The skip second.</returns>
	/// <param name="curTime">Current time.</param>
	/// <param name="tipTime">Tip time.</param>
	public static double twoTimeSkipSecond(DateTime curTime,DateTime tipTime){
		// Positive when curTime is later than tipTime.
		return (curTime-tipTime).TotalSeconds;
	}
	/// <summary>
	/// 两个时间相差的小时数
	/// </summary>
	/// <returns>The skip hour.</returns>
	/// <param name="curTime">Current time.</param>
	/// <param name="tipTime">Tip time.</param>
	public static double twoTimeSkipHour(DateTime curTime,DateTime tipTime){
		return (curTime-tipTime).TotalHours;
	}


	/// <summary>
	/// 将当前时间转成字符串
	/// </summary>
	/// <returns>The to string.</returns>
	/// <param name="time">Time.</param>
	public static string timeToStr(DateTime time){
		// Uses the current culture format, which strToTime below parses back on the same culture.
		return time.ToString();
	}
	/// <summary>
	/// 将字符串转成dateTime
	/// </summary>
	/// <returns>The to date time.</returns>
	/// <param name="timeStr">Time string.</param>
	public static DateTime strToTime(string timeStr){
		return Convert.ToDateTime(timeStr);
	}
	/// <summary>
	/// 将服务器的时间转化到当前时区的时间
	/// </summary>
	/// <returns>The to local.</returns>
	/// <param name="serverTime">Server time.</param>
	public static DateTime timeToLocal(DateTime serverTime){
		//如果是中文 返回当前时间加8个小时
		if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN) {
			// A fixed eight hour offset with no use of the system time zone. Other languages get
			// the time back unchanged.
			return serverTime.AddHours (8);
		}else{
			return serverTime;
		}
	}

	/// <summary>
	/// 获取下次早晨5点的时间
	/// </summary>
	/// <returns>The morning5 time.</returns>
	public static DateTime getMorning5Time(DateTime serverTime){
		//如果是中国的话 先转化成中国时间
		if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN) {
			serverTime= timeToLocal (serverTime);
		}
		//明天
		DateTime tomorrow=serverTime.AddDays(1);
		//明天早晨5点
		DateTime tommorrow5am=strToTime(tomorrow.ToShortDateString()+" 05:00:00");
		return tommorrow5am;
	}

	/// <summary>
	/// 获取第二天这一时间 用于每日免费记录
	/// </summary>
	/// <returns>The next day time.</returns>
	/// <param name="serverTime">Server time.</param>
	public static DateTime getNextDayTime(DateTime serverTime){
		//如果是中国的话 先转化成中国时间
		if (Build_Set.cur_language == LANGUAGE_CHOOSE.CN) {
			serverTime= timeToLocal (serverTime);
		}
		//明天
		DateTime tomorrow=serverTime.AddDays(1);
		// Exactly 24 hours after the shifted time; the time of day is kept.
		return tomorrow;
	}

	/// <summary>
	/// 返回当前时间是第几天 没做处理
	/// </summary>
	/// <returns>The day of week.</returns>
	public static int getDayOfWeek(DateTime serverTime){
		//如果是中国的话 先转化成中国时间
		DateTime curTime= timeToLocal (serverTime);
		//获取当前时间是周几
		string day=curTime.DayOfWeek.ToString();
		// Maps Monday to 1 through Sunday to 7, whereas DayOfWeek numbers Sunday as 0. The default
		// is not reached for the names DayOfWeek produces.
		switch (day) {
		case "Monday":
			return 1;
		case "Tuesday":
			return 2;
		case "Wednesday":
			return 3;
		case "Thursday":
			return 4;
		case "Friday":
			return 5;
		case "Saturday":
			return 6;
		case "Sunday":
			return 7;
		default:
			return 1;
		}
	}
}
