/*
 * Drives several UI panels: the player's own shelter panel with its level-up countdown, a
 * read-only view of another player's shelter and gear parsed from PlayFab user data strings, the
 * leaderboard, the diary reader, the supply tabs and a difficulty-cleared banner. The panels share
 * openWindow/closeWindow, the timeCanOpenWindow gate and the isOpenAnyWindow check. A level-up
 * finishes in stages: checkBaseCityLevelUpOver watches the local end time, then asks PlayFab for
 * server time, and only a server time past curBaseCityLevelUpOverTimeServer runs
 * baseCityLevelUpOver. openOtherPlayerBaseCityInfo stores the other player's records in
 * curOtherPlayerData, showOtherPlayerInfo reads them later, and closeMyBaseCityInfo clears them.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System;
using PlayFab;
using PlayFab.ClientModels;

public partial class V_Gameing_UI_Root : MonoBehaviour {
	#region  	Base City Info
	// 玩家自己的避难所
	public void openMyBaseCityInfo(bool isNowOpen=false){
		// The panel opens only once Time.time has passed timeCanOpenWindow, unless isNowOpen
		// forces it. Calling this while the panel is already visible closes it instead, so the
		// method acts as a toggle.
		if (Time.time>timeCanOpenWindow || isNowOpen) {
			if (!baseCityInfoMain.activeSelf) {
				// Another open window blocks this one; the method returns without opening or
				// closing anything.
				if (isOpenAnyWindow) {
					return;
				}
				// Outside blood_level 3, a player whose name is the literal "NULL" or empty is
				// sent to the rename dialog and never reaches the panel.
				if (Build_Set.blood_level!=3) {
					// 必须要先输入自己的名字
					if (MyGameGolbal.playerObj.playerName=="NULL" || MyGameGolbal.playerObj.playerName==string.Empty) {
						openRename();
						return;
					}
				}

				// 开始打开等级详情
				openWindow(false,true);
				baseCityInfoMain.SetActive(true);
				// One StringBuilder is reused for every label; setting Length to 0 empties it
				// before each new line of text.
				System.Text.StringBuilder strTemp=new System.Text.StringBuilder();
				// The "NULL" fallback to "我" can only be reached in blood_level 3, because other
				// levels were diverted to rename above.
				strTemp.Append((MyGameGolbal.playerObj.playerName!="NULL")?MyGameGolbal.playerObj.playerName:"我");
				strTemp.Append("的避难所");
				baseCityInfoNameLabel.text=strTemp.ToString();

				strTemp.Length=0;
				strTemp.Append("避难所等级: ");
				strTemp.Append((int)(MyGameGolbal.sysObj.curBaseCityLevel));
				baseCityInfoLevelLabel.text=strTemp.ToString();

				strTemp.Length=0;
				strTemp.Append("主角等级: ");
				strTemp.Append((int)(MyGameGolbal.playerObj.curLevel));
				baseCityInfoPlayerLevelLabel.text=strTemp.ToString();

				strTemp.Length=0;
				strTemp.Append("获得成就点数: ");
				// The points shown are the achievement count times ten, e.g. 7 achievements
				// display as 70.
				strTemp.Append((int)(MyGameGolbal.Achieve_get_count)*10);
				baseCityInfoAchievePointLabel.text=strTemp.ToString();

				strTemp.Length=0;
				strTemp.Append("当前进度: ");
				// The difficulty id is 1-based, so 1 is subtracted to index the name array (id 2
				// reads element 1). The chapter id is appended after a dash.
				strTemp.Append(Consts.const_difficult_name_all[MyGameGolbal.playerObj.getCurDifficultProcessId()-1]);
				strTemp.Append("-");
				strTemp.Append(MyGameGolbal.playerObj.getChapterProcessId(0));
				baseCityInfoCurChapterLabel.text=strTemp.ToString();

				strTemp.Length=0;
				strTemp.Append("获得科技数量: ");
				strTemp.Append(MyGameGolbal.playerObj.scienceListObj.getAllPointCount());
				baseCityInfoSciencePointLabel.text=strTemp.ToString();


				// In blood_level 3 the lab label shows the survivor count instead. The separate
				// survivor and abyss labels are hidden further down.
				if (Build_Set.blood_level!=3) {
					strTemp.Length=0;
					strTemp.Append("实验(未开启):0");
					baseCityInfoLabPointLabel.text=strTemp.ToString();	
				}else{
					strTemp.Length=0;
					strTemp.Append("幸存者数量: ");
					strTemp.Append((int)MyGameGolbal.sysObj.curBaseCitySurvivorCount);
					baseCityInfoLabPointLabel.text=strTemp.ToString();					
				}


				// 幸存者数量
				// 深入数量
				if (Build_Set.blood_level!=3) {
					strTemp.Length=0;
					strTemp.Append("幸存者数量: ");
					strTemp.Append((int)MyGameGolbal.sysObj.curBaseCitySurvivorCount);
					baseCityInfoSurvivorCountLabel.text=strTemp.ToString();

					strTemp.Length=0;
					strTemp.Append("无尽深渊层级: ");
					strTemp.Append(MyGameGolbal.playerObj.getCurDeepHole1000ProcessId());
					baseCityInfoLiveTimeLabel.text=strTemp.ToString();
				}else{
					baseCityInfoSurvivorCountLabel.gameObject.SetActive(false);
					baseCityInfoLiveTimeLabel.gameObject.SetActive(false);
				}

				AudioController.Play("ui_open_achieve");


				baseCityInfoline1.SetActive(true);

				// The upgrade controls take one of three exclusive states: upgrade in progress,
				// level 30 reached (shown as full), or upgrade available.
				if (is_baseCity_levelUp_ing) {
					baseCityInfoUpBtn.SetActive(false);
					baseCityInfoUpingBg.SetActive(true);
					baseCityInfoLevelFull.SetActive(false);
				}else{
					if (MyGameGolbal.sysObj.curBaseCityLevel==30) {
						baseCityInfoUpBtn.SetActive(false);
						baseCityInfoUpingBg.SetActive(false);
						baseCityInfoLevelFull.SetActive(true);
					}else{
						baseCityInfoUpBtn.SetActive(true);
						baseCityInfoUpingBg.SetActive(false);
						baseCityInfoLevelFull.SetActive(false);
					}
				}
				// Running the check once here fills the countdown and progress bar right away. If
				// the end time has already passed, it also starts the server-time check.
				checkBaseCityLevelUpOver();
				

				if (Build_Set.blood_level!=3) {
					baseCityMoreInfoBtn.SetActive(true);
				}
				otherPlayerInfoBtn.SetActive(false);
			}else{
				makeCloseBtnClick(null);
			}
		}
	}


	/// <summary>
	/// Does nothing unless an upgrade is running. A non-negative passSecond is treated as finished;
	/// a negative one is the remaining time, shown through its absolute value.
	/// </summary>
	void checkBaseCityLevelUpOver(){
		if (is_baseCity_levelUp_ing) {
			double passSecond=ClacUtil.twoTimeSkipSecond(System.DateTime.Now,curBaseCityLevelUpOverTime);

			// Reaching the local end time does not level up yet. It only requests server time, and
			// the label stays pinned at 00:00:00 until that check succeeds.
			if (passSecond>=0) {
				checkBaseCityLvUpOverServerTime();

				baseCityInfoCdLabel.text="00:00:00";
				if (uiTimerItemMain.activeSelf) {
					timerShowCdTxt.text=baseCityInfoCdLabel.text;
				}

			}else{
				// The countdown text and progress bar are written only while the panel is visible.
				// The timer item mirrors the same text.
				if (baseCityInfoMain.activeSelf) {
					baseCityInfoCdLabel.text=ClacUtil.getTimeStrBySecond(Math.Abs(passSecond));
					float totalTime=Convert.ToSingle(MyGameGolbal.sysObj.baseCity.cd_time);
					// Progress is elapsed over total. For cd_time 3600 and passSecond -900 this is
					// (3600-900)/3600 = 0.75.
					baseCityInfoUpPro.value=((float)totalTime+(float)passSecond)/(float)totalTime;
					if (uiTimerItemMain.activeSelf) {
						timerShowCdTxt.text=baseCityInfoCdLabel.text;
					}
				}
			}
		}
	}

	// 验证时间
	private void checkBaseCityLvUpOverServerTime(){
		// The flag allows only one server-time request at a time. Both callbacks clear it, so the
		// next check call can retry.
		if (!isBaseCityLvUpOverTimeChecking) {
			isBaseCityLvUpOverTimeChecking=true;
			MyPlayFabUtil.getServerTime(baseCityLvUpTimeOverSucc,baseCityLvUpTimeOverError);
		}
	}

	private void baseCityLvUpTimeOverSucc(GetTimeResult request){
		isBaseCityLvUpOverTimeChecking=false;
		// Completion is judged against the server clock and the server-side end time, not the
		// device clock used for the countdown. On a mismatch a retry message is shown and the next
		// check asks again.
		if (DateTime.Compare(request.Time,curBaseCityLevelUpOverTimeServer)>=0) {
			// 验证成功
			showErrTxt(string.Empty,1);
			timerItemCloseBtnClick(null);
			baseCityLevelUpOver();
		}else{
			showErrTxt("升级失败,时间验证错误,重试中",4);
		}
	}

	/// <summary>
	/// The network error is shown only while the level-up panel is open. Clearing the flag lets the
	/// next check retry.
	/// </summary>
	private void baseCityLvUpTimeOverError(PlayFabError error){
		isBaseCityLvUpOverTimeChecking=false;
		if (baseCityLevelUpMain.activeSelf) {
			showErrTxt("无法升级,请确保网络通畅",4.0f);
		}
	}



	// 升级结束
	public void baseCityLevelUpOver(){
		// The level is raised before the banner text is set, so the banner shows the new level.
		// The saved end time and supply progress are cleared first, and the supply list is
		// refreshed after the raise.
		AudioController.Play("get_achieve");
		// 关闭界面
		closeMyBaseCityInfo(null);
		// 清理数据
		SaveUtil.clearBaseCityLevelUpEndTime();
		// 清理资源
		SaveUtil.clearSupplyGroupPro();
		// 系统数据提升
		MyGameGolbal.sysObj.baseCityLevelLevelUp();
		// 成就检测
		MyGameGolbal.playerObj.achieveListObj.check_baseCity_level_up();

		// 刷新物资界面
		refreshSupplyList();

		// 弹出提示
		baseCityLevelUpBg.gameObject.SetActive(true);
		// The banner fades and scales in from the start of both tweens. The timeline call below
		// hides it again 10.5 seconds later.
		TweenAlpha twA=baseCityLevelUpBg.GetComponent<TweenAlpha>();
		TweenScale twS=baseCityLevelUpBg.GetComponent<TweenScale>();
		twA.ResetToBeginning();
		twA.enabled=true;
		twA.PlayForward();
		twS.ResetToBeginning();
		twS.enabled=true;
		twS.PlayForward();
		baseCityLevelUpTxt.text=MyGameGolbal.sysObj.curBaseCityLevel.ToString();

		timeline.Plan(10.5f,()=>{
			twA.enabled=false;
			baseCityLevelUpBg.gameObject.SetActive(false);
		});
		// Once this flag is cleared, checkBaseCityLevelUpOver stops doing anything until another
		// upgrade starts.
		is_baseCity_levelUp_ing=false;
		// 更新排行榜
		MyPlayFabUtil.updateBaseCityLevelForRnak();
	}


	/// <summary>
	/// A non-null btn marks a user click. The third closeWindow argument is passed only while the
	/// rank panel is open. Clearing curOtherPlayerData makes showOtherPlayerInfo return early until
	/// another player is opened.
	/// </summary>
	void closeMyBaseCityInfo(GameObject btn){
		if (uiRankMain.activeSelf) {
			closeWindow(false,btn!=null,true);
		}else{
			closeWindow(false,btn!=null);
		}
		baseCityInfoMain.SetActive(false);
		curOtherPlayerData=null;
	}

	#endregion

	#region  	Other Player Base City Info
	// 查看其他玩家的避难所
	public void openOtherPlayerBaseCityInfo(Dictionary<string, UserDataRecord> data){
		// The same panel objects serve both views, so any open own-shelter view is closed and its
		// state reset first.
		closeMyBaseCityInfo(null);

		openWindow(false,true);
		baseCityInfoMain.SetActive(true);
		curOtherPlayerData=data;
		// Fields split on '|': 0 name, 1 shelter level, 2 player level, 3 achievement points, 4
		// "difficulty,chapter", 5 science count, 6 guide id, 7 abyss floor, 8 survivors.
		string[] tempList=data["base_info"].Value.Split('|');
		string tempName="神秘组织";
		// If the name field is empty or "NULL", the fallback name is used. The bare name goes to
		// other_player_name; only the panel title gets the "的避难所" suffix.
		if (tempList[0]!=string.Empty && tempList[0]!="NULL" && tempList[0]!=null) {
			tempName=tempList[0];
		}
		other_player_name.text=tempName;
		tempName+="的避难所";
		baseCityInfoNameLabel.text=tempName;
		baseCityInfoLevelLabel.text="避难所等级: "+tempList[1];
		baseCityInfoPlayerLevelLabel.text="主角等级: "+tempList[2];
		baseCityInfoAchievePointLabel.text="获得成就点数: "+tempList[3];

		// For "2,5" this shows the name at index 1 followed by "-5". int.Parse throws if the
		// difficulty part is not numeric.
		string[] mapProcessId=tempList[4].Split(',');
		System.Text.StringBuilder strTemp=new System.Text.StringBuilder();
		strTemp.Append("当前进度: ");
		strTemp.Append(Consts.const_difficult_name_all[(int.Parse(mapProcessId[0]))-1]);
		strTemp.Append("-");
		strTemp.Append(mapProcessId[1]);
		baseCityInfoCurChapterLabel.text=strTemp.ToString();
		baseCityInfoSciencePointLabel.text="获得科技数量: "+tempList[5];
		baseCityInfoLabPointLabel.text="实验(未开启):0 ";

		baseCityInfoSurvivorCountLabel.text="幸存者数量: "+tempList[8];
		baseCityInfoLiveTimeLabel.text="无尽深渊层级: "+tempList[7];

		AudioController.Play("ui_open_achieve");

		// All upgrade controls and the more-info button are hidden and the other-player button is
		// shown, which leaves the panel read-only.
		baseCityInfoUpBtn.SetActive(false);
		baseCityInfoUpingBg.SetActive(false);
		baseCityInfoline1.SetActive(false);
		baseCityInfoLevelFull.SetActive(false);
		baseCityMoreInfoBtn.SetActive(false);
		otherPlayerInfoBtn.SetActive(true);
	}

	/// <summary>
	/// Each of the five equipment and three weapon slot buttons maps to a fixed 0-based index.
	/// </summary>
	void otherPlayerEqClick1(GameObject btn){
		otherPlayerEqClick(0);
	}
	void otherPlayerEqClick2(GameObject btn){
		otherPlayerEqClick(1);
	}
	void otherPlayerEqClick3(GameObject btn){
		otherPlayerEqClick(2);
	}
	void otherPlayerEqClick4(GameObject btn){
		otherPlayerEqClick(3);
	}
	void otherPlayerEqClick5(GameObject btn){
		otherPlayerEqClick(4);
	}

	void otherPlayerWpClick1(GameObject btn){
		otherPlayerWpClick(0);
	}
	void otherPlayerWpClick2(GameObject btn){
		otherPlayerWpClick(1);
	}
	void otherPlayerWpClick3(GameObject btn){
		otherPlayerWpClick(2);
	}

	/// <summary>
	/// Empty slots hold null and are ignored, so clicking them opens nothing.
	/// </summary>
	void otherPlayerEqClick(int idx){
		if (other_player_five_equip_obj_arr[idx]!=null) {
			showBaseItemInfo(other_player_five_equip_obj_arr[idx].itemObj,2);
		}
	}

	void otherPlayerWpClick(int idx){
		if (other_player_three_weapon_obj_arr[idx]!=null) {
			showBaseItemInfo(other_player_three_weapon_obj_arr[idx].itemObj,2);
		}
	}
	// 显示详情
	void showOtherPlayerInfo(GameObject btn){
		// Depends on curOtherPlayerData having been set by openOtherPlayerBaseCityInfo.
		if (curOtherPlayerData==null) {
			return;
		}
		openWindow(false,true);
		other_player_main.SetActive(true);
		// 查看他人设备的详情
		string[] otherPlayerInfoPropArr=curOtherPlayerData["prop_info"].Value.Split('|');
		// prop_info fields go to label slots in a different order: 0 level→0, 1 damage→4, 2
		// defense→1, 3 life→5, 4 dodge→2, 5 hit→3, 6 crit→6, 7 crit damage→7. Fields 4 to 7 are
		// parsed as floats and formatted by valRateTxt.
		System.Text.StringBuilder strTemp=new System.Text.StringBuilder();
		strTemp.Append("等级: ");
		strTemp.Append(otherPlayerInfoPropArr[0]);
		other_player_p_arr[0].text=strTemp.ToString();

		strTemp.Length=0;
		strTemp.Append("伤害: ");
		strTemp.Append(otherPlayerInfoPropArr[1]);
		other_player_p_arr[4].text=strTemp.ToString();

		strTemp.Length=0;
		strTemp.Append("防御: ");
		strTemp.Append(otherPlayerInfoPropArr[2]);
		other_player_p_arr[1].text=strTemp.ToString();

		strTemp.Length=0;
		strTemp.Append("生命: ");
		strTemp.Append(otherPlayerInfoPropArr[3]);
		other_player_p_arr[5].text=strTemp.ToString();

		strTemp.Length=0;
		strTemp.Append("闪避: ");
		// float.Parse uses the current culture's number format and throws on text that does not
		// parse.
		strTemp.Append(valRateTxt(float.Parse(otherPlayerInfoPropArr[4]),1));
		other_player_p_arr[2].text=strTemp.ToString();

		strTemp.Length=0;
		strTemp.Append("暴击: ");
		strTemp.Append(valRateTxt(float.Parse(otherPlayerInfoPropArr[6]),1));
		other_player_p_arr[6].text=strTemp.ToString();

		strTemp.Length=0;
		strTemp.Append("命中: ");
		strTemp.Append(valRateTxt(float.Parse(otherPlayerInfoPropArr[5]),1));
		other_player_p_arr[3].text=strTemp.ToString();

		strTemp.Length=0;
		strTemp.Append("暴击伤害:");
		strTemp.Append(valRateTxt(float.Parse(otherPlayerInfoPropArr[7]),1));
		other_player_p_arr[7].text=strTemp.ToString();


		// 查看他人武器的详情
		string[] otherPlayerInfoItemArr=curOtherPlayerData["item_about_list"].Value.Split('|');
		// weapon_list holds '|' entries that may look like "key*star". Entry 3 is treated as the
		// main weapon and entries 0 to 2 as the slot list. An empty string skips the whole weapon
		// section.
		string otherPlayerInfoWeaponStr=curOtherPlayerData["weapon_list"].Value;

		if (otherPlayerInfoWeaponStr!=string.Empty) {
			string[] otherPlayerInfoWeaponArr=otherPlayerInfoWeaponStr.Split('|');

			// Only the key before '*' is used to build the item; the full entry with its star part
			// is kept for the save-data lookup.
			string[] awpTempArr=otherPlayerInfoWeaponArr[3].Split('*');

			// 主武器优先选择
			string awp;

			if (awpTempArr.Length>1) {
				awp=awpTempArr[0];
			}else{
				awp=otherPlayerInfoWeaponArr[3];
			}

			// 主武器数据
			string[] otherPlayerInfoItemWeaponSaveStr=getOtherPlayerItemSaveStr(otherPlayerInfoWeaponArr[3],otherPlayerInfoItemArr);
			CollectObj tempAWP=new CollectObj(awp,1,otherPlayerInfoItemWeaponSaveStr);
			WeaponObj awpObj=new WeaponObj(tempAWP.baseData.link_key,tempAWP);
			if (awpObj!=null) {
				strTemp.Length=0;
				strTemp.Append("Res_Texture/ui/ui_mobile_equip_rarity_");
				strTemp.Append(tempAWP.baseData.rarity);
				Sprite rarity_awp=Resources.Load(strTemp.ToString(),typeof(Sprite)) as Sprite;
				other_player_weapon_rarity_arr[0].nextSprite=rarity_awp;

				strTemp.Length=0;
				strTemp.Append("Res_Texture/item/item_");
				strTemp.Append(tempAWP.baseData.imgId);
				Sprite icon_awp=Resources.Load(strTemp.ToString(),typeof(Sprite)) as Sprite;
				other_player_weapon_icon_arr[0].nextSprite=icon_awp;

				// Slot 0 always shows the main weapon, no matter which of the three list positions
				// it came from.
				other_player_three_weapon_obj_arr[0]=awpObj;
				if (awpObj.itemObj.hasSuperEpicBase1!=null) {
					other_player_weapon_star_1_arr[0].SetActive(true);
				}else{
					other_player_weapon_star_1_arr[0].SetActive(false);
				}
				if (awpObj.itemObj.hasSuperEpicBase2!=null) {
					other_player_weapon_star_2_arr[0].SetActive(true);
				}else{
					other_player_weapon_star_2_arr[0].SetActive(false);
				}
				if (awpObj.itemObj.hasStone!=null) {
					other_player_weapon_star_stone_arr[0].gameObject.SetActive(true);
					Sprite awp_star_stone=Resources.Load("Res_Texture/ui/stone_tip_"+tempAWP.hasStone.baseData.rarity,typeof(Sprite)) as Sprite;
					other_player_weapon_star_stone_arr[0].nextSprite=awp_star_stone;
				}else{
					other_player_weapon_star_stone_arr[0].gameObject.SetActive(false);
				}
			}

			// 其余副武器
			int other_weapon_idx=1;
			for (int ii=0; ii < 3; ii++) {
				string[] otherWeaponTempArr=otherPlayerInfoWeaponArr[ii].Split('*');

				string odr;

				if (otherWeaponTempArr.Length>1) {
					odr=otherWeaponTempArr[0];
				}else{
					odr=otherPlayerInfoWeaponArr[ii];
				}

				// Keys are compared after stripping '*'. For entries "A", "B*2", "null" with main
				// "B*2", only A is shown, in slot 1. A second copy of the main weapon's key is
				// skipped even if its star differs.
				if (odr==awp || odr=="null") {
					continue;
				}
				string[] otherPlayerInfoItemWeaponOdrSaveStr=getOtherPlayerItemSaveStr(otherPlayerInfoWeaponArr[ii],otherPlayerInfoItemArr);
				CollectObj tempODR=new CollectObj(odr,1,otherPlayerInfoItemWeaponOdrSaveStr);
				WeaponObj odrObj=new WeaponObj(tempODR.baseData.link_key,tempODR);
				if (odrObj!=null && odrObj!=awpObj) {
					strTemp.Length=0;
					strTemp.Append("Res_Texture/ui/ui_mobile_equip_rarity_");
					strTemp.Append(odrObj.itemObj.baseData.rarity);
					Sprite rarity_odr=Resources.Load(strTemp.ToString(),typeof(Sprite)) as Sprite;
					other_player_weapon_rarity_arr[other_weapon_idx].nextSprite=rarity_odr;

					strTemp.Length=0;
					strTemp.Append("Res_Texture/item/item_");
					strTemp.Append(odrObj.itemObj.baseData.imgId);
					Sprite icon_odr=Resources.Load(strTemp.ToString(),typeof(Sprite)) as Sprite;
					other_player_weapon_icon_arr[other_weapon_idx].nextSprite=icon_odr;
					other_player_weapon_arr[other_weapon_idx].SetActive(true);
					other_player_three_weapon_obj_arr[other_weapon_idx]=odrObj;
					if (odrObj.itemObj.hasSuperEpicBase1!=null) {
						other_player_weapon_star_1_arr[other_weapon_idx].SetActive(true);
					}else{
						other_player_weapon_star_1_arr[other_weapon_idx].SetActive(false);
					}
					if (odrObj.itemObj.hasSuperEpicBase2!=null) {
						other_player_weapon_star_2_arr[other_weapon_idx].SetActive(true);
					}else{
						other_player_weapon_star_2_arr[other_weapon_idx].SetActive(false);
					}
					if (odrObj.itemObj.hasStone!=null) {
						other_player_weapon_star_stone_arr[other_weapon_idx].gameObject.SetActive(true);
						Sprite odr_star_stone=Resources.Load("Res_Texture/ui/stone_tip_"+odrObj.itemObj.hasStone.baseData.rarity,typeof(Sprite)) as Sprite;
						other_player_weapon_star_stone_arr[other_weapon_idx].nextSprite=odr_star_stone;
					}else{
						other_player_weapon_star_stone_arr[other_weapon_idx].gameObject.SetActive(false);
					}
					other_weapon_idx++;
				}
			}

		}




		// equip_list needs at least five '|' entries, read as slots 0 to 4. An empty string leaves
		// the equipment slots untouched.
		string otherPlayerInfoEquipStr=curOtherPlayerData["equip_list"].Value;
		if (otherPlayerInfoEquipStr!=string.Empty) {
			string[] otherPlayerInfoEquipArr=otherPlayerInfoEquipStr.Split('|');
			for (int i = 0; i <5; i++) {
				string[] ett=otherPlayerInfoEquipArr[i].Split('*');

				string edr;

				if (ett.Length>1) {
					edr=ett[0];
				}else{
					edr=otherPlayerInfoEquipArr[i];
				}

				// A "null" entry clears both the slot's visuals and its object, so
				// otherPlayerEqClick ignores that slot.
				if (edr=="null") {
					other_player_five_equip_obj_arr[i]=null;
					other_player_equip_rarity_arr[i].gameObject.SetActive(false);
					other_player_equip_icon_arr[i].gameObject.SetActive(false);
					other_player_equip_star_1_arr[i].SetActive(false);
					other_player_equip_star_2_arr[i].SetActive(false);
					other_player_equip_star_stone_arr[i].gameObject.SetActive(false);
					continue;
				}
				string[] otherPlayerInfoItemEquipSaveStr=getOtherPlayerItemSaveStr(otherPlayerInfoEquipArr[i],otherPlayerInfoItemArr);
				CollectObj tempEquip=new CollectObj(edr,1,otherPlayerInfoItemEquipSaveStr);
				EquipObj equipObj=new EquipObj(tempEquip.baseData.link_key,tempEquip);
				other_player_five_equip_obj_arr[i]=equipObj;
				if (equipObj!=null) {
					strTemp.Length=0;
					strTemp.Append("Res_Texture/ui/ui_mobile_equip_rarity_");
					strTemp.Append(equipObj.itemObj.baseData.rarity);
					Sprite rarity_equip=Resources.Load("Res_Texture/ui/ui_mobile_equip_rarity_"+equipObj.itemObj.baseData.rarity,typeof(Sprite)) as Sprite;
					other_player_equip_rarity_arr[i].nextSprite=rarity_equip;

					strTemp.Length=0;
					strTemp.Append("Res_Texture/item/item_");
					strTemp.Append(equipObj.itemObj.baseData.imgId);
					Sprite icon_equip=Resources.Load("Res_Texture/item/item_"+equipObj.itemObj.baseData.imgId,typeof(Sprite)) as Sprite;
					other_player_equip_icon_arr[i].nextSprite=icon_equip; 
					other_player_equip_rarity_arr[i].gameObject.SetActive(true);
					other_player_equip_icon_arr[i].gameObject.SetActive(true);

					if (equipObj.itemObj.hasSuperEpicBase1!=null) {
						other_player_equip_star_1_arr[i].SetActive(true);
					}else{
						other_player_equip_star_1_arr[i].SetActive(false);
					}
					if (equipObj.itemObj.hasSuperEpicBase2!=null) {
						other_player_equip_star_2_arr[i].SetActive(true);
					}else{
						other_player_equip_star_2_arr[i].SetActive(false);
					}

					if (equipObj.itemObj.hasStone!=null) {
						other_player_equip_star_stone_arr[i].gameObject.SetActive(true);
						Sprite equip_star_stone=Resources.Load("Res_Texture/ui/stone_tip_"+equipObj.itemObj.hasStone.baseData.rarity,typeof(Sprite)) as Sprite;
						other_player_equip_star_stone_arr[i].nextSprite=equip_star_stone;
					}else{
						other_player_equip_star_stone_arr[i].gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Splits key "id*star" and scans item_arr for entries whose first field equals id. An entry
	/// with more than two fields, looked up with a star, must also match on field 1; otherwise the
	/// first id match wins. Returns the matched entry split on '*', or null if none matches.
	/// </summary>
	string[] getOtherPlayerItemSaveStr(string key,string[] item_arr){
		string temp_key=string.Empty;
		string temp_star=string.Empty;


		string[] keyArr=key.Split('*');
		temp_key=keyArr[0];
		if (keyArr.Length>1) {
			temp_star=keyArr[1];
		}

		for (int i = 0; i < item_arr.Length; i++) {
			string[] itemTemp=item_arr[i].Split('*');

			if (itemTemp[0]==temp_key) {
				// Example: key "w12*3" with items "w12*1*x" and "w12*3*y" skips the first and
				// returns ["w12","3","y"]. Key "w12" with no star returns the first. A two-field
				// entry matches on id alone.
				if (itemTemp.Length>2 && temp_star!=string.Empty) {
					if (temp_star==itemTemp[1]) {
						return item_arr[i].Split('*');
					}
				}else{
					return item_arr[i].Split('*');
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Also closes the item detail popup that the slot clicks may have opened.
	/// </summary>
	void closeOtherPlayerInfo(GameObject btn){
		if (other_player_main.activeSelf) {
			closeWindow(false,btn!=null,true);
		}else{
			closeWindow(false,btn!=null);
		}
		other_player_main.SetActive(false);
		closeBaseItemInfo();
	}

	#endregion




	#region 	Rank
	
	/// <summary>
	/// The timer counts down every frame, but data is pushed only at map 999. Away from it the
	/// timer keeps falling below zero, so the first frame back at 999 reports at once.
	/// </summary>
	void checkReportRankInfo(){
		reportInfoDelayTimeTip-=Time.deltaTime;
		// 必须要在主城
		if (reportInfoDelayTimeTip<=0 && MyGameGolbal.playerObj.getCurMapId()==999) {
			reportInfoDelayTimeTip=Consts.const_net_report_base_info_skip_time;
			MyPlayFabUtil.updateMyData();
		}
	}

	public void addRankItemPrefabToGrid(string name,int idx,int lv,string player_id){
		// Items go under uiRankGrid, while rankCloseBtnClick removes the children of rankGrid.
		GameObject obj=NGUITools.AddChild(uiRankGrid,rankItemPb);
		UI_RankItem scw=obj.GetComponent<UI_RankItem>();
		scw.init(name,idx,lv,player_id);
	}

	/// <summary>
	/// Each row is removed and destroyed immediately, so the grid is empty the next time openRank
	/// fills it.
	/// </summary>
	void rankCloseBtnClick(GameObject btn){
		closeWindow(true,btn!=null);
		uiRankMain.SetActive(false);
		List<Transform> cList=rankGrid.GetChildList();
		for (int i = 0; i < cList.Count; i++) {
			rankGrid.RemoveChild(cList[i]);
			DestroyImmediate(cList[i].gameObject);
		}
	}

	public void openRank(){
		if (Time.time>timeCanOpenWindow) {
			if (!uiRankMain.activeSelf) {
				if (isOpenAnyWindow) {
					return;
				}

				// The network text stays visible while the leaderboard request runs. Rows are
				// added only in getRankSucc.
				openWindow(true,true);
				uiRankMain.SetActive(true);
				uiRankNetTxt.SetActive(true);

				MyPlayFabUtil.getRank(getRankSucc,getRankErr);
				AudioController.Play("ui_open_achieve");	
			}else{
				rankCloseBtnClick(null);
			}
		}
	}


	public void getRankSucc(GetLeaderboardResult result){
		uiRankNetTxt.SetActive(false);

		List<PlayerLeaderboardEntry> temp_list=result.Leaderboard;
		for (int i = 0; i < temp_list.Count; i++) {
			PlayerLeaderboardEntry pe=temp_list[i];
			// PlayFab leaderboard positions start at 0, so 1 is added to show ranks from 1.
			addRankItemPrefabToGrid(pe.DisplayName,pe.Position+1,pe.StatValue,pe.PlayFabId);
		}
		rankScrollView.ResetPosition();
		rankGrid.Reposition();
	}

	public void getRankErr(PlayFabError error){
		showErrTxt("刷新列表失败",2.0f);
	}

	#endregion



	#region  	Diary
	/// <summary>
	/// Sets up the diary grid and wires the diary's open, close and page buttons.
	/// </summary>
	public void initDiary(){
		diaryGrid.repositionNow=true;
		diaryGrid.hideInactive=true;
		UIEventListener.Get(btnDiary).onClick=openDiary;
		UIEventListener.Get(diary_close_btn).onClick=diaryCloseBtnClick;
		UIEventListener.Get(diaryNextBtn).onClick=diaryNextBtnClick;
		UIEventListener.Get(diaryBackBtn).onClick=diaryBackBtnClick;
	}


	/// <summary>
	/// The label shows total pages, a dash, then the current page, e.g. "5-2" for page 2 of 5.
	/// </summary>
	void updateDiaryTxt(){
		int pageNum=LangUtil.getDiaryPageNum(curReadDiaryId);
		diary_papes_txt.text=pageNum+"-"+curReadDiaryPages.ToString();
		diary_txt.text=LangUtil.getDiaryTxt(curReadDiaryId,curReadDiaryPages);
	}

	public void openDiary(GameObject btn=null){
		if (Time.time>timeCanOpenWindow) {
			if (!uiDiaryMain.activeSelf) {
				if (isOpenAnyWindow) {
					return;
				}

				// The panel is activated and the new-diary marker cleared before the unlocked list
				// is checked.
				uiDiaryMain.SetActive(true);
				closeNewDiaryPoint();

				// 添加日志进入prefab中
				string temp=SaveUtil.getUnlockDiary();

				if (temp==string.Empty) {
					showAlertTxt("暂未获取任何日志",3f);
					// Hides the panel again and returns before openWindow is called.
					uiDiaryMain.SetActive(false);
					return;
				}

				// Unlocked diary ids are '|' separated; one list item is created per id.
				string[] diaryList=temp.Split('|');
				for (int i = 0; i < diaryList.Length; i++) {
					GameObject obj=NGUITools.AddChild(uiDiaryGrid,diaryItemPb);
					UI_DiaryItem ett=obj.GetComponent<UI_DiaryItem>();
					ett.init(i,diaryList[i]);
					uiDiaryItemJsList.Add(ett);
				}
				diaryScrollView.ResetPosition();
				diaryGrid.Reposition();
				// The first diary is selected and opened at page 1.
				diaryTabClick(0,diaryList[0]);

				openWindow(true,true);

				AudioController.Play("ui_open_achieve");	
			}else{
				diaryCloseBtnClick(null);
			}
		}
	}

	/// <summary>
	/// Destroys every created item and clears the list, so the next open builds it fresh.
	/// </summary>
	void diaryCloseBtnClick(GameObject btn){
		closeWindow(true,btn!=null);
		uiDiaryMain.SetActive(false);

		for (int i = 0; i < uiDiaryItemJsList.Count; i++) {
			diaryGrid.RemoveChild(uiDiaryItemJsList[i].transform);
			DestroyImmediate(uiDiaryItemJsList[i].gameObject);
		}
		uiDiaryItemJsList.Clear();
	}


	void diaryBackBtnClick(GameObject btn){
		// Pages are 1-based. Paging past either end plays the error sound and leaves the page
		// unchanged.
		if (curReadDiaryPages==1) {
			AudioController.Play("ui_error");
		}else{
			curReadDiaryPages--;
			updateDiaryTxt();
			AudioController.Play("ui_open_achieve");
		}
	}

	void diaryNextBtnClick(GameObject btn){
		int pageNum=LangUtil.getDiaryPageNum(curReadDiaryId);
		if (curReadDiaryPages==pageNum) {
			AudioController.Play("ui_error");
		}else{
			curReadDiaryPages++;
			updateDiaryTxt();
			AudioController.Play("ui_open_achieve");
		}
	}

	/// <summary>
	/// Items are matched by diary_id and idx is not read. Switching diaries always restarts at page
	/// 1.
	/// </summary>
	public void diaryTabClick(int idx,string diary_id){
		AudioController.Play("ui_click");
		for (int i = 0; i < uiDiaryItemJsList.Count; i++) {
			if (uiDiaryItemJsList[i].diary_id==diary_id) {
				uiDiaryItemJsList[i].choose();
			}else{
				uiDiaryItemJsList[i].disChoose();
			}
		}
		curReadDiaryPages=1;
		curReadDiaryId=diary_id;
		updateDiaryTxt();
	}

	/// <summary>
	/// Also lights the button bar marker through openBtnBarPoint.
	/// </summary>
	public void openNewDiaryPoint(){
		diaryNewPoint.SetActive(true);
		openBtnBarPoint();
	}

	void closeNewDiaryPoint(){
		diaryNewPoint.SetActive(false);
	}
	#endregion




	#region   Item Tip
		/// <summary>
		/// Binds the close button and the four supply tabs, then fills the supply list once.
		/// </summary>
		public void initSupply(){
			UIEventListener.Get(supply_close_btn).onClick=supplyCloseBtnClick;
			UIEventListener.Get(SUPPLY_TAB_ARR[0]).onClick=supplyTabClick1;
			UIEventListener.Get(SUPPLY_TAB_ARR[1]).onClick=supplyTabClick2;
			UIEventListener.Get(SUPPLY_TAB_ARR[2]).onClick=supplyTabClick3;
			UIEventListener.Get(SUPPLY_TAB_ARR[3]).onClick=supplyTabClick4;

			refreshSupplyList();
		}
	#endregion

	/// <summary>
	/// Uses the same banner pattern as the level-up banner: both tweens restart and the banner
	/// hides after 10.5 seconds.
	/// </summary>
	public void clearDifficult(){
		difficultClearBg.gameObject.SetActive(true);
		TweenAlpha twA=difficultClearBg.GetComponent<TweenAlpha>();
		TweenScale twS=difficultClearBg.GetComponent<TweenScale>();
		twA.ResetToBeginning();
		twA.enabled=true;
		twA.PlayForward();
		twS.ResetToBeginning();
		twS.enabled=true;
		twS.PlayForward();

		// Uses the same 1-based difficulty id as the shelter panel, minus 1 for the array index.
		difficultClearTxt.text=Consts.const_difficult_name_all[MyGameGolbal.playerObj.getCurDifficultProcessId()-1];

		timeline.Plan(10.5f,()=>{
			twA.enabled=false;
			difficultClearBg.gameObject.SetActive(false);
		});
	}
}
