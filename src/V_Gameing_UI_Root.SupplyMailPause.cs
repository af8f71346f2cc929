/*
 * Runs the supply, mail, help and pause-settings panels of the in-game UI, mostly through NGUI
 * objects and click handlers. Supply items are rebuilt from the base city's need_* values, and
 * tabs show the items of one supply type, with progress bars read from SaveUtil. Mail entries are
 * loaded from '#'-separated strings, and each claimed entry is removed and the rest renumbered.
 * The pause panel reads eight saved settings in initPause and applies them, and each toggle saves
 * them again through saveCurPauseSet. Supply and mail open only after timeCanOpenWindow and when
 * no other window is open, and a second open call closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using GameDataEditor;
using Chronos;


public partial class V_Gameing_UI_Root : MonoBehaviour {

	/// <summary>
	/// Clears and rebuilds uiSupplyItemJsList from the current base city. Each item is tagged with
	/// a supply type (1 water/food, 2 materials, 3 hp, 4 bullets) and a group (1 or 2), which
	/// supplyTabClick and openSupply use to filter.
	/// </summary>
	private void refreshSupplyList()
	{
		// Each old item is taken off the grid before it is destroyed. DestroyImmediate removes it
		// in the same frame, so a rebuild right after does not count the old children.
		for (int i = 0; i < this.uiSupplyItemJsList.Count; i++)
		{
			this.supplyGrid.RemoveChild(this.uiSupplyItemJsList[i].transform);
			UnityEngine.Object.DestroyImmediate(this.uiSupplyItemJsList[i].gameObject);
		}
		this.uiSupplyItemJsList.Clear();
		GDEBaseCityRootData baseCity = MyGameGolbal.sysObj.baseCity;
		// A need value of zero means the city does not ask for that supply, so no item is created
		// for it.
		if (baseCity.need_water != 0)
		{
			this.addSupplyItemPrefabToGrid(Consts.supplyWaterDict, 1, 1);
		}
		if (baseCity.need_food != 0)
		{
			this.addSupplyItemPrefabToGrid(Consts.supplyFoodDict, 1, 1);
		}
		if (baseCity.need_m1 != 0)
		{
			// Each material need adds a single item from its stored key. The Consts arrays above
			// may add one item per entry.
			this.addSupplyItemPrefabToGrid(new string[]
			{
				baseCity.m1_key
			}, 2, 2);
		}
		if (baseCity.need_m2 != 0)
		{
			this.addSupplyItemPrefabToGrid(new string[]
			{
				baseCity.m2_key
			}, 2, 2);
		}
		if (baseCity.need_m3 != 0)
		{
			this.addSupplyItemPrefabToGrid(new string[]
			{
				baseCity.m3_key
			}, 2, 2);
		}
		if (baseCity.need_hp != 0)
		{
			this.addSupplyItemPrefabToGrid(Consts.supplyHpDict, 3, 2);
		}
		if (baseCity.need_bullet1 != 0)
		{
			this.addSupplyItemPrefabToGrid(new string[]
			{
				baseCity.bulle_key1
			}, 4, 1);
		}
		if (baseCity.need_bullet2 != 0)
		{
			this.addSupplyItemPrefabToGrid(new string[]
			{
				baseCity.bulle_key2
			}, 4, 1);
		}
	}

	/// <summary>
	/// Creates one supply item per key in strArr under uiSupplyGrid and initialises it with the
	/// same type and group. All items are recorded in uiSupplyItemJsList so later refreshes and tab
	/// filters can reach them. An empty array adds nothing.
	/// </summary>
	public void addSupplyItemPrefabToGrid(string[] strArr, int supplyType, int groupType)
	{
		for (int i = 0; i < strArr.Length; i++)
		{
			GameObject gameObject = NGUITools.AddChild(this.uiSupplyGrid, this.supplyItemPb);
			UI_SupplyItem component = gameObject.GetComponent<UI_SupplyItem>();
			component.init(strArr[i], supplyType, groupType);
			this.uiSupplyItemJsList.Add(component);
		}
	}

	private void supplyCloseBtnClick(GameObject btn)
	{
		// The second argument is true only for a real button click. openSupply passes null when it
		// toggles the panel shut.
		this.closeWindow(true, btn != null, false);
		this.uiSupplyMain.SetActive(false);
		// Clears the shared last-clicked supply item so no selection carries over to the next time
		// the panel opens.
		if (MyGameGolbal.last_click_supply_item_js != null)
		{
			MyGameGolbal.last_click_supply_item_js = null;
		}
	}

	private void supplyTabClick1(GameObject tab)
	{
		this.supplyTabClick(1);
		AudioController.Play("ui_click");
	}

	private void supplyTabClick2(GameObject tab)
	{
		this.supplyTabClick(2);
		AudioController.Play("ui_click");
	}

	private void supplyTabClick3(GameObject tab)
	{
		this.supplyTabClick(3);
		AudioController.Play("ui_click");
	}

	private void supplyTabClick4(GameObject tab)
	{
		this.supplyTabClick(4);
		AudioController.Play("ui_click");
	}

	/// <summary>
	/// Shows only the items whose supplyType equals type and hides the rest. It then updates the
	/// tab highlights in pairs: types 1 and 4 share slots 0 and 3, and types 2 and 3 share slots 1
	/// and 2. For example, type 4 turns on the plain tab in slot 0 and the chosen tab in slot 3. A
	/// type outside 1–4 hides every item and changes no tab.
	/// </summary>
	private void supplyTabClick(int type)
	{
		for (int i = 0; i < this.uiSupplyItemJsList.Count; i++)
		{
			UI_SupplyItem ui_SupplyItem = this.uiSupplyItemJsList[i];
			if (type == 1)
			{
				if (ui_SupplyItem.supplyType == 1)
				{
					// Each item that becomes visible is refreshed with updateCount(-999) as it is
					// shown.
					ui_SupplyItem.updateCount(-999);
					ui_SupplyItem.gameObject.SetActive(true);
				}
				else
				{
					ui_SupplyItem.gameObject.SetActive(false);
				}
			}
			else if (type == 2)
			{
				if (ui_SupplyItem.supplyType == 2)
				{
					ui_SupplyItem.updateCount(-999);
					ui_SupplyItem.gameObject.SetActive(true);
				}
				else
				{
					ui_SupplyItem.gameObject.SetActive(false);
				}
			}
			else if (type == 3)
			{
				if (ui_SupplyItem.supplyType == 3)
				{
					ui_SupplyItem.updateCount(-999);
					ui_SupplyItem.gameObject.SetActive(true);
				}
				else
				{
					ui_SupplyItem.gameObject.SetActive(false);
				}
			}
			else if (type == 4)
			{
				if (ui_SupplyItem.supplyType == 4)
				{
					ui_SupplyItem.updateCount(-999);
					ui_SupplyItem.gameObject.SetActive(true);
				}
				else
				{
					ui_SupplyItem.gameObject.SetActive(false);
				}
			}
		}
		// Resets the scroll view and repositions the grid after visibility changes, so the layout
		// matches the newly visible set.
		this.supplyScrollView.ResetPosition();
		this.supplyGrid.GetComponent<UIGrid>().Reposition();
		if (type == 1 || type == 4)
		{
			if (type == 1)
			{
				this.SUPPLY_TAB_ARR[0].SetActive(false);
				this.SUPPLY_TAB_ARR[3].SetActive(true);
				this.SUPPLY_TAB_CHOOSE_ARR[0].SetActive(true);
				this.SUPPLY_TAB_CHOOSE_ARR[3].SetActive(false);
			}
			else if (type == 4)
			{
				this.SUPPLY_TAB_ARR[0].SetActive(true);
				this.SUPPLY_TAB_ARR[3].SetActive(false);
				this.SUPPLY_TAB_CHOOSE_ARR[0].SetActive(false);
				this.SUPPLY_TAB_CHOOSE_ARR[3].SetActive(true);
			}
		}
		else if (type == 3 || type == 2)
		{
			if (type == 3)
			{
				this.SUPPLY_TAB_ARR[2].SetActive(false);
				this.SUPPLY_TAB_ARR[1].SetActive(true);
				this.SUPPLY_TAB_CHOOSE_ARR[2].SetActive(true);
				this.SUPPLY_TAB_CHOOSE_ARR[1].SetActive(false);
			}
			else if (type == 2)
			{
				this.SUPPLY_TAB_ARR[2].SetActive(true);
				this.SUPPLY_TAB_ARR[1].SetActive(false);
				this.SUPPLY_TAB_CHOOSE_ARR[2].SetActive(false);
				this.SUPPLY_TAB_CHOOSE_ARR[1].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Toggles the supply panel. If the panel is active it closes. Otherwise it opens, provided the
	/// cooldown has passed and no other window is open. Group 1 starts on tab 1 and hides tab slots
	/// 1 and 2. Group 2 starts on tab 3 and hides slots 0 and 3. Any other group opens the panel
	/// with no tab selected.
	/// </summary>
	public void openSupply(int groupType)
	{
		if (Time.time > this.timeCanOpenWindow)
		{
			if (!this.uiSupplyMain.activeSelf)
			{
				if (this.isOpenAnyWindow)
				{
					return;
				}
				this.openWindow(true, true);
				this.uiSupplyMain.SetActive(true);
				this.updateSupplyInfoPro(groupType);
				if (groupType == 1)
				{
					this.supplyTitleLable.text = "食物、弹药补给";
					// supplyTabClick must run before the hides below, because it turns tab objects
					// on. The SetActive(false) calls then hide the other group's tabs.
					this.supplyTabClick(1);
					this.SUPPLY_TAB_ARR[1].SetActive(false);
					this.SUPPLY_TAB_ARR[2].SetActive(false);
					this.SUPPLY_TAB_CHOOSE_ARR[1].SetActive(false);
					this.SUPPLY_TAB_CHOOSE_ARR[2].SetActive(false);
					this.supplyBanner1.SetActive(true);
					this.supplyBanner3.SetActive(false);
					this.supplyInfoDesc.text = "避难所食物短缺，很多人都在挨饿，需要尽快搜寻食物饮用水提高给大家，同时也需要大量弹药防御虎视眈眈的丧尸。";
				}
				else if (groupType == 2)
				{
					this.supplyTitleLable.text = "药品、材料补给";
					this.supplyTabClick(3);
					this.SUPPLY_TAB_ARR[0].SetActive(false);
					this.SUPPLY_TAB_ARR[3].SetActive(false);
					this.SUPPLY_TAB_CHOOSE_ARR[0].SetActive(false);
					this.SUPPLY_TAB_CHOOSE_ARR[3].SetActive(false);
					this.supplyBanner1.SetActive(false);
					this.supplyBanner3.SetActive(true);
					this.supplyInfoDesc.text = "伤员在不断增多，而药品很短缺，需要搜寻尽量多的药物，同时也需要各种有价值的材料坚固避难所，抵御丧尸侵袭。";
				}
				AudioController.Play("ui_open_achieve");
			}
			else
			{
				this.supplyCloseBtnClick(null);
			}
		}
	}

	/// <summary>
	/// Fills up to four progress bars for one group. barIdx counts only the needs that are present,
	/// so the saved progress array is read in the same compact order. For example, in group 1 with
	/// need_food at 0, water uses bar 0 and progress entry 0. The saved array must hold at least as
	/// many entries as there are bars filled.
	/// </summary>
	public void updateSupplyInfoPro(int groupType)
	{
		GDEBaseCityRootData baseCity = MyGameGolbal.sysObj.baseCity;
		// Every bar is hidden first, so bars left over from the other group do not stay visible.
		for (int i = 0; i < 4; i++)
		{
			this.supplyProcessArr[i].SetActive(false);
		}
		int[] supplyGroupPro = SaveUtil.getSupplyGroupPro(groupType);
		int barIdx = 0;
		if (groupType == 1)
		{
			if (baseCity.need_food != 0)
			{
				this.fillOneBar(barIdx, "食物:", supplyGroupPro[barIdx], baseCity.need_food);
				barIdx++;
			}
			if (baseCity.need_water != 0)
			{
				this.fillOneBar(barIdx, "水资源:", supplyGroupPro[barIdx], baseCity.need_water);
				barIdx++;
			}
			if (baseCity.need_bullet1 != 0)
			{
				this.fillOneBar(barIdx, "手枪子弹:", supplyGroupPro[barIdx], baseCity.need_bullet1);
				barIdx++;
			}
			if (baseCity.need_bullet2 != 0)
			{
				this.fillOneBar(barIdx, "步枪子弹:", supplyGroupPro[barIdx], baseCity.need_bullet2);
				barIdx++;
			}
		}
		else if (groupType == 2)
		{
			if (baseCity.need_hp != 0)
			{
				this.fillOneBar(barIdx, "药品:", supplyGroupPro[barIdx], baseCity.need_hp);
				barIdx++;
			}
			if (baseCity.need_m1 != 0)
			{
				this.fillOneBar(barIdx, LangUtil.getTrue(new GDEItemRootData(baseCity.m1_key), 1) + ":", supplyGroupPro[barIdx], baseCity.need_m1);
				barIdx++;
			}
			if (baseCity.need_m2 != 0)
			{
				this.fillOneBar(barIdx, LangUtil.getTrue(new GDEItemRootData(baseCity.m2_key), 1) + ":", supplyGroupPro[barIdx], baseCity.need_m2);
				barIdx++;
			}
			if (baseCity.need_m3 != 0)
			{
				this.fillOneBar(barIdx, LangUtil.getTrue(new GDEItemRootData(baseCity.m3_key), 1) + ":", supplyGroupPro[barIdx], baseCity.need_m3);
				barIdx++;
			}
		}
	}

	/// <summary>
	/// The fill ratio is proNum/allNum. Callers only pass a nonzero allNum. The text caps the shown
	/// count at allNum: progress 12 of 10 shows "10/10", while the ratio given to the bar here is
	/// 1.2.
	/// </summary>
	private void fillOneBar(int idx, string name, int proNum, int allNum)
	{
		this.supplyProcessArr[idx].SetActive(true);
		this.supplyProTitleArr[idx].text = name;
		this.supplyProArr[idx].value = (float)proNum / (float)allNum;
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		stringBuilder.Append((proNum > allNum) ? allNum : proNum);
		stringBuilder.Append("/");
		stringBuilder.Append(allNum);
		this.supplyProNumArr[idx].text = stringBuilder.ToString();
	}

	/// <summary>
	/// Creates one mail row under uiMailGrid. idx is the row's position, which getOneRewardOver
	/// later rewrites. key is passed through to the row unchanged.
	/// </summary>
	public void addMailItemPrefabToGrid(CollectObj collectObj, string mailName, string mailInfo, int idx, string key)
	{
		GameObject gameObject = NGUITools.AddChild(this.uiMailGrid, this.mailItemPb);
		UI_MailItem component = gameObject.GetComponent<UI_MailItem>();
		component.init(collectObj, mailName, mailInfo, idx, key);
	}

	/// <summary>
	/// Closing the mail panel destroys every mail row, so openMail always rebuilds the list from
	/// the saved mails.
	/// </summary>
	private void mailCloseBtnClick(GameObject btn)
	{
		this.closeWindow(true, btn != null, false);
		this.uiMailMain.SetActive(false);
		List<Transform> childList = this.mailGrid.GetChildList();
		for (int i = 0; i < childList.Count; i++)
		{
			this.mailGrid.RemoveChild(childList[i]);
			UnityEngine.Object.DestroyImmediate(childList[i].gameObject);
		}
	}

	/// <summary>
	/// Removes the row at idx and renumbers every other row to its new position. With rows A, B, C
	/// and idx 1: A keeps 0. B is destroyed and removed from the list, and i steps back so C lands
	/// at i = 1 and gets idx 1. idx is then set to -1 so no later row matches.
	/// </summary>
	public void getOneRewardOver(int idx)
	{
		List<Transform> childList = this.mailGrid.GetChildList();
		for (int i = 0; i < childList.Count; i++)
		{
			if (idx == i)
			{
				this.mailGrid.RemoveChild(childList[i]);
				UnityEngine.Object.DestroyImmediate(childList[i].gameObject);
				childList.Remove(childList[i]);
				i--;
				idx = -1;
			}
			else
			{
				childList[i].GetComponent<UI_MailItem>().idx = i;
			}
		}
		// With no rows left, the no-mail hint is shown instead of laying out an empty grid.
		if (this.mailGrid.GetChildList().Count == 0)
		{
			this.uiNoMail.SetActive(true);
		}
		else
		{
			this.uiMailScrollView.ResetPosition();
			this.mailGrid.GetComponent<UIGrid>().Reposition();
		}
	}

	/// <summary>
	/// Toggles the mail panel under the same cooldown and single-window rules as openSupply, and
	/// builds one row per saved mail.
	/// </summary>
	public void openMail()
	{
		if (Time.time > this.timeCanOpenWindow)
		{
			if (!this.uiMailMain.activeSelf)
			{
				if (this.isOpenAnyWindow)
				{
					return;
				}
				this.openWindow(true, true);
				this.uiMailMain.SetActive(true);
				string[] mails = SaveUtil.loadAllMail();
				if (mails != null && mails.Length > 0)
				{
					for (int i = 0; i < mails.Length; i++)
					{
						string mail = mails[i];
						// Fields by position: 0 is the name, 1 the info text, 2 the item id, 3 the
						// count, 4 the key. An entry with fewer than five fields or a non-numeric
						// count throws. It is logged and skipped, and the loop goes on.
						string[] fields = mail.Split(new char[]
						{
							'#'
						});
						try
						{
							CollectObj collectObj = new CollectObj(fields[2], int.Parse(fields[3]), null);
							// i is the entry's index in the saved array, and it becomes the row's
							// idx.
							this.addMailItemPrefabToGrid(collectObj, fields[0], fields[1], i, fields[4]);
						}
						catch (System.Exception ex)
						{
							UnityEngine.Debug.Log(" err =  " + ex);
						}
					}
					this.uiMailScrollView.ResetPosition();
					this.mailGrid.GetComponent<UIGrid>().Reposition();
					this.uiNoMail.SetActive(false);
				}
				else
				{
					this.uiNoMail.SetActive(true);
				}
			}
			else
			{
				this.mailCloseBtnClick(null);
			}
		}
	}

	private void talentHelpBtnClick(GameObject btn)
	{
		this.openNormalHelp(3);
	}

	private void deepHoleHelpBtnClick(GameObject btn)
	{
		this.openNormalHelp(2);
	}

	private void monsterWaveHelpBtnClick(GameObject btn)
	{
		this.openNormalHelp(1);
	}

	/// <summary>
	/// Fills the shared help popup with the text for one topic. Types 1 to 3 come from the three
	/// help buttons above. A type outside 1 to 4 leaves the text empty.
	/// </summary>
	private void openNormalHelp(int type)
	{
		this.uiNormalHelpBg.SetActive(true);
		var err = new System.Text.StringBuilder();
		if (type == 1)
		{
			err.Append("1、当尸潮出现时，避难所的幸存者会与丧尸战斗，战斗将持续两个小时。\n");
			err.Append("2、你也可以参与到尸潮的战斗当中，快速消灭丧尸提前结束战斗。\n");
			err.Append("3、战斗结束后，尸潮将在6个小时后再次入侵。\n");
			err.Append("4、战斗结束后你可以查看战报，获取战利品和经验。\n");
			err.Append("5、如果你未参与尸潮战斗，战利品仍然会保留，最多可以保留10次入侵战报。\n");
			err.Append("6、与尸潮的战斗中，可能会有幸存者阵亡。\n");
		}
		else if (type == 2)
		{
			err.Append("1、无尽深渊总共拥有上百层。\n");
			err.Append("2、你随时可以进入历史最高层级挑战。\n");
			err.Append("3、每12小时可以快速探索一次（从1层快速探索至历史最高层级)。\n");
		}
		else if (type == 3)
		{
			err.Append("1、每升1级可获得1个天赋点数，部分成就奖励中可获得天赋点数。\n");
			err.Append("2、未开启的天赋需要先将上一级天赋升到5级。\n");
			err.Append("3、第三层起的天赋，需要上一层天赋消耗点数总和达到10点，才可升级。\n");
		}
		else if (type == 4)
		{
			err.Append("1、拆解5件相同品质的配件可升级成1件高级品质。\n");
			err.Append("2、作为材料的5个配件将消失，升级获得的配件种类随机。\n");
			err.Append("3、已安装的配件无法升级，需要先卸下。\n");
			err.Append("4、配件可以从无尽深渊、特殊任务等处获得。\n");
		}
        this.uiNormalHelpText.text = err.ToString();
	}
	private void closeNormalHelp(GameObject btn)
	{
		this.uiNormalHelpBg.SetActive(false);
	}

	/// <summary>
	/// Wires every pause-panel button to its handler, then applies the saved settings. loadGameSet
	/// must return at least eight entries. Entries 0, 1, 4, 6 and 7 are flags where "1" means on.
	/// Entries 2, 3 and 5 are parsed with int.Parse, which throws on non-numeric text.
	/// </summary>
	public void initPause()
	{
		UIEventListener.Get(this.uiPauseCloseBtn).onClick = new UIEventListener.VoidDelegate(this.closePauseBtnClick);
		UIEventListener.Get(this.uiPauseMusicCloseBtn).onClick = new UIEventListener.VoidDelegate(this.closeMusic);
		UIEventListener.Get(this.uiPauseMusicOpenBtn).onClick = new UIEventListener.VoidDelegate(this.openMusic);
		UIEventListener.Get(this.uiPauseEffectCloseBtn).onClick = new UIEventListener.VoidDelegate(this.closeSoundEffect);
		UIEventListener.Get(this.uiPauseEffectOpenBtn).onClick = new UIEventListener.VoidDelegate(this.openSoundEffect);
		UIEventListener.Get(this.uiPauseArrowCloseBtn).onClick = new UIEventListener.VoidDelegate(this.closeArrow);
		UIEventListener.Get(this.uiPauseArrowOpenBtn).onClick = new UIEventListener.VoidDelegate(this.openArrow);
		UIEventListener.Get(this.uiPauseLocalPushCloseBtn).onClick = new UIEventListener.VoidDelegate(this.closeLocalPush);
		UIEventListener.Get(this.uiPauseLocalPushOpenBtn).onClick = new UIEventListener.VoidDelegate(this.openLocalPush);
		UIEventListener.Get(this.uiPauseTenCloseBtn).onClick = new UIEventListener.VoidDelegate(this.closeTen);
		UIEventListener.Get(this.uiPauseTenOpenBtn).onClick = new UIEventListener.VoidDelegate(this.openTen);
		UIEventListener.Get(this.uiPauseFpsBtn).onClick = new UIEventListener.VoidDelegate(this.changeFpsVal);
		UIEventListener.Get(this.uiPauseLangBtn).onClick = new UIEventListener.VoidDelegate(this.changeLang);
		UIEventListener.Get(this.uiPauseGoToBaseCityBtn).onClick = new UIEventListener.VoidDelegate(this.goToBaseCity);
		UIEventListener.Get(this.uiPauseGoToCampBtn).onClick = new UIEventListener.VoidDelegate(this.goToCamp);
		UIEventListener.Get(this.uiPauseRestartChapterBtn).onClick = new UIEventListener.VoidDelegate(this.restartChapterClick0);
		UIEventListener.Get(this.uiPauseGetItemBtn).onClick = new UIEventListener.VoidDelegate(this.uiPauseGetItemBtnClick);
		UIEventListener.Get(this.uiPauseRestartChapterBtn1).onClick = new UIEventListener.VoidDelegate(this.restartChapterClick1);
		UIEventListener.Get(this.uiPauseRestartChapterBtn2).onClick = new UIEventListener.VoidDelegate(this.restartChapterClick2);
		UIEventListener.Get(this.uiPauseRestartChapterBtn3).onClick = new UIEventListener.VoidDelegate(this.restartChapterClick3);
		UIEventListener.Get(this.uiPauseRestartChapterBtn4).onClick = new UIEventListener.VoidDelegate(this.restartChapterClick4);
		UIEventListener.Get(this.uiPauseRestartChapterBtn5).onClick = new UIEventListener.VoidDelegate(this.restartChapterClick5);
		UIEventListener.Get(this.uiPauseHelpBtn).onClick = new UIEventListener.VoidDelegate(this.helpBtnClick);
		UIEventListener.Get(this.uiPauseHelpCloseBtn).onClick = new UIEventListener.VoidDelegate(this.closeHelp);
		UIEventListener.Get(this.uiPauseExitGameBtn).onClick = new UIEventListener.VoidDelegate(this.exitGameBtnClick);
		string[] gameSet = SaveUtil.loadGameSet();
		this.isOpenMusic = (gameSet[0] == "1");
		this.isOpenSoundEffect = (gameSet[1] == "1");
		this.curHeXieSet = int.Parse(gameSet[2]);
		this.curLangSet = int.Parse(gameSet[3]);
		this.curArrowSet = (gameSet[4] == "1");
		this.curFpsSet = int.Parse(gameSet[5]);
		this.curTenBtnSet = (gameSet[6] == "1");
		this.curLocalPushSet = (gameSet[7]  == "1");
		// Each close/open button pair shows only the button that reverses the current state. For
		// example, while music is on, the close button is visible.
		if (this.isOpenMusic)
		{
			this.uiPauseMusicCloseBtn.SetActive(true);
			this.uiPauseMusicOpenBtn.SetActive(false);
		}
		else
		{
			// With music saved as off, music and ambience are disabled at startup. openMusic
			// enables both again.
			AudioController.EnableMusic(false);
			AudioController.EnableAmbienceSound(false);
			this.uiPauseMusicCloseBtn.SetActive(false);
			this.uiPauseMusicOpenBtn.SetActive(true);
		}
		if (this.isOpenSoundEffect)
		{
			this.uiPauseEffectCloseBtn.SetActive(true);
			this.uiPauseEffectOpenBtn.SetActive(false);
		}
		else
		{
			AudioController.MuteSound(true);
			this.uiPauseEffectCloseBtn.SetActive(false);
			this.uiPauseEffectOpenBtn.SetActive(true);
		}
		if (this.curArrowSet)
		{
			this.uiPauseArrowCloseBtn.SetActive(true);
			this.uiPauseArrowOpenBtn.SetActive(false);
		}
		else
		{
			this.uiPauseArrowCloseBtn.SetActive(false);
			this.uiPauseArrowOpenBtn.SetActive(true);
			this.hideWayArrow();
		}
		// Chooses between the fixed and the free joystick objects from the saved flag. showTen and
		// hideTen use the same flag later.
		if (this.curTenBtnSet)
		{
			this.uiPauseTenCloseBtn.SetActive(true);
			this.uiPauseTenOpenBtn.SetActive(false);
			this.tenJoyFree.SetActive(false);
		}
		else
		{
			this.uiPauseTenCloseBtn.SetActive(false);
			this.uiPauseTenOpenBtn.SetActive(true);
			this.tenJoyFree.SetActive(true);
			this.tenJoyFix.SetActive(false);
		}
		if (this.curLocalPushSet)
		{
			this.uiPauseLocalPushCloseBtn.SetActive(true);
			this.uiPauseLocalPushOpenBtn.SetActive(false);
			Build_Set.is_open_local_push = true;
		}
		else
		{
			this.uiPauseLocalPushCloseBtn.SetActive(false);
			this.uiPauseLocalPushOpenBtn.SetActive(true);
			Build_Set.is_open_local_push = false;
		}
		// Language and frame-rate indicators are applied after the values are read, so the panel
		// matches the saved state.
		this.resetLang();
		this.resetFps();
	}

	/// <summary>
	/// Hides the fixed joystick and deactivates the free joystick's control, whichever mode is in
	/// use.
	/// </summary>
	public void hideTen()
	{
		this.tenJoyFreeETC.activated = false;
		this.tenJoyFix.SetActive(false);
	}

	/// <summary>
	/// With curTenBtnSet on, the fixed joystick object is shown and the free one hidden. Otherwise
	/// the free joystick's control is reactivated and the fixed object stays hidden.
	/// </summary>
	public void showTen()
	{
		if (this.curTenBtnSet)
		{
			this.tenJoyFree.SetActive(false);
			this.tenJoyFix.SetActive(true);
		}
		else
		{
			this.tenJoyFreeETC.activated = true;
			this.tenJoyFix.SetActive(false);
		}
	}

	private void helpBtnClick(GameObject btn)
	{
		AudioController.Play("ui_click");
		this.openHelp();
	}

	/// <summary>
	/// The help text is built only on the first open, guarded by isInitHelpTxt. The [FFFA3A]…[-]
	/// pairs are NGUI colour markup around each heading.
	/// </summary>
	private void openHelp()
	{
		this.uiPauseHelpBg.SetActive(true);
		if (!this.isInitHelpTxt)
		{
			this.isInitHelpTxt = true;
			var err = new System.Text.StringBuilder();
			err.Append("1、[FFFA3A]进度存储[-]：游戏中设有很多自动存储点，玩家抵达后将会自动存储进度。\n");
			err.Append("2、[FFFA3A]避难所[-]：通过特定章节后抵达避难所，主角的妻儿会在那里么？你应该尽快前往（避难所还拥丰富的玩法）。\n");
			err.Append("3、[FFFA3A]成就奖励[-]：提升等级到8级后可领取成就奖励（入口在背包右下角）。\n");
			err.Append("4、[FFFA3A]天赋[-]：5级开启天赋，每升1级可获得1个天赋点（入口在背包中右下角）。\n");
			err.Append("5、[FFFA3A]装备分解[-]：多余的武器装备可分解回收部分材料（分解按钮在物品详情左下角）。\n");
			err.Append("6、[FFFA3A]地图状态[-]：特殊的场景会有“大运动量、炎热、压抑”等状态，这将加速损失饱腹感和水份。\n");
			err.Append("7、[FFFA3A]工匠制品[-]：工匠可以制作丰富的制品，制作完成会发送到避难所邮箱中。\n");
			err.Append("8、[FFFA3A]任务[-]：每日凌晨5点刷新。\n");
			err.Append("9、[FFFA3A]配件[-]：高于15级的装备可以安装配件。\n");
			err.Append("10、[FFFA3A]游戏版本[-]：当前为内部测试版，不代表产品最终品质。当前主角上限90级。\n");
			
			this.uiPauseHelpText.text = err.ToString();
		}
	}

	private void closeHelp(GameObject btn)
	{
		this.uiPauseHelpBg.SetActive(false);
	}

	private void exitGameBtnClick(GameObject btn)
	{
		// Every navigation button here opens the same confirm dialog and passes its own code: 6
		// for exit, 3 for base city, 8 for camp, 5 for restart.
		this.openTwiceOk(6, 0);
	}

	private void goToBaseCity(GameObject btn)
	{
		AudioController.Play("ui_click");
		// The base city can be reached only after the player has unlocked it. Otherwise a
		// three-second alert is shown instead of the confirm dialog.
		if (!MyGameGolbal.playerObj.isOpenBaseCity)
		{
			this.showAlertTxt("你还未抵达避难所，无法前往(通过第7章抵达)。", 3f);
		}
		else
		{
			this.openTwiceOk(3, 0);
		}
	}

	private void goToCamp(GameObject btn)
	{
		AudioController.Play("ui_click");
		if (!MyGameGolbal.playerObj.isOpenCamp)
		{
			this.showAlertTxt("你还未抵达营地，无法前往(通过第3章抵达)。", 3f);
		}
		else
		{
			this.openTwiceOk(8, 0);
		}
	}

	/// <summary>
	/// Restart is refused when the current map id is 998 or higher, and then also when driving or
	/// when the player view is not parented under "Player_Parent". The map check runs first. The
	/// click sound plays only on the refused paths.
	/// </summary>
	private void restartChapterClick(GameObject btn = null)
	{
		if (MyGameGolbal.playerObj.getCurMapId() >= 998)
		{
			AudioController.Play("ui_click");
			this.showAlertTxt("当前区域无法使用", 1f);
		}
		else if (MyGameGolbal.isDrive || MyGameGolbal.playerView.transform.parent.name != "Player_Parent")
		{
			AudioController.Play("ui_click");
			this.showAlertTxt("当前状态无法使用", 1f);
		}
		else
		{
			this.openTwiceOk(5, 0);
		}
	}

	private void restartChapterClick0(GameObject btn)
	{
		// Each restart button stores its own area in testRestartAreaId before running the shared
		// checks.
		testRestartAreaId = Player_in_area_id.area0;
		this.restartChapterClick(null);
	}

	/// <summary>
	/// Adds one each of items "57" and "64" to the player's inventory through pickItem, with the
	/// same flags for both.
	/// </summary>
	private void uiPauseGetItemBtnClick(GameObject btn)
	{
		string itemId = "57";
		string itemId2 = "64";
		CollectObj collectObj = new CollectObj(itemId, 1, null);
		CollectObj collectObj2 = new CollectObj(itemId2, 1, null);
		MyGameGolbal.playerObj.itemListObj.pickItem(collectObj, false, true, true ,false
		);
		MyGameGolbal.playerObj.itemListObj.pickItem(collectObj2, false, true, true ,false
		);
	}

	private void restartChapterClick1(GameObject btn)
	{
		testRestartAreaId = Player_in_area_id.area1;
		this.restartChapterClick(null);
	}

	private void restartChapterClick2(GameObject btn)
	{
		testRestartAreaId = Player_in_area_id.area2;
		this.restartChapterClick(null);
	}

	private void restartChapterClick3(GameObject btn)
	{
		testRestartAreaId = Player_in_area_id.area3;
		this.restartChapterClick(null);
	}

	private void restartChapterClick4(GameObject btn)
	{
		testRestartAreaId = Player_in_area_id.area4;
		this.restartChapterClick(null);
	}

	private void restartChapterClick5(GameObject btn)
	{
		testRestartAreaId = Player_in_area_id.area5;
		this.restartChapterClick(null);
	}

	/// <summary>
	/// Shows only the indicator for curLangSet 1, 2 or 3. Any other value leaves all three
	/// indicators as they were.
	/// </summary>
	private void resetLang()
	{
		if (this.curLangSet == 2)
		{
			this.uiPauseLangVal1.SetActive(false);
			this.uiPauseLangVal2.SetActive(true);
			this.uiPauseLangVal3.SetActive(false);
		}
		else if (this.curLangSet == 3)
		{
			this.uiPauseLangVal1.SetActive(false);
			this.uiPauseLangVal2.SetActive(false);
			this.uiPauseLangVal3.SetActive(true);
		}
		else if (this.curLangSet == 1)
		{
			this.uiPauseLangVal1.SetActive(true);
			this.uiPauseLangVal2.SetActive(false);
			this.uiPauseLangVal3.SetActive(false);
		}
	}

	private void changeLang(GameObject btn)
	{
		// Swaps the title icon and schedules the swap back after 0.12 s on the global timeline. It
		// runs only while icon 1 is showing, so clicks during the flash do not stack more reverts.
		if (this.uiPauseLangBtnTitleIcon1.activeSelf)
		{
			this.uiPauseLangBtnTitleIcon2.SetActive(true);
			this.uiPauseLangBtnTitleIcon1.SetActive(false);
			
			MyGameGolbal.globalTimeline.Plan(0.12f, delegate()
			{
				this.uiPauseLangBtnTitleIcon1.SetActive(true);
				this.uiPauseLangBtnTitleIcon2.SetActive(false);
			});
		}
		// Cycles the language setting 1 → 2 → 3 → 1, each step with its alert and indicator. Any
		// other value is saved unchanged.
		if (this.curLangSet == 1)
		{
			this.curLangSet = 2;
			this.showAlertTxt("已切换至英文版（未实装）", 2f);
			this.uiPauseLangVal1.SetActive(false);
			this.uiPauseLangVal2.SetActive(true);
			this.uiPauseLangVal3.SetActive(false);
		}
		else if (this.curLangSet == 2)
		{
			this.curLangSet = 3;
			this.showAlertTxt("已切换至德文版（未实装）", 2f);
			this.uiPauseLangVal1.SetActive(false);
			this.uiPauseLangVal2.SetActive(false);
			this.uiPauseLangVal3.SetActive(true);
		}
		else if (this.curLangSet == 3)
		{
			this.curLangSet = 1;
			this.showAlertTxt("已切换至中文版", 2f);
			this.uiPauseLangVal1.SetActive(true);
			this.uiPauseLangVal2.SetActive(false);
			this.uiPauseLangVal3.SetActive(false);
		}
		AudioController.Play("ui_click");
		this.saveCurPauseSet();
	}

	/// <summary>
	/// Maps the setting to a target frame rate: 1 gives 30, 2 gives 35 and 3 gives 40. Any other
	/// value leaves the frame rate and indicators unchanged.
	/// </summary>
	private void resetFps()
	{
		if (this.curFpsSet == 2)
		{
			this.uiPauseFpsVal1.SetActive(false);
			this.uiPauseFpsVal2.SetActive(true);
			this.uiPauseFpsVal3.SetActive(false);
			Application.targetFrameRate = 35;
		}
		else if (this.curFpsSet == 3)
		{
			this.uiPauseFpsVal1.SetActive(false);
			this.uiPauseFpsVal2.SetActive(false);
			this.uiPauseFpsVal3.SetActive(true);
			Application.targetFrameRate = 40;
		}
		else if (this.curFpsSet == 1)
		{
			this.uiPauseFpsVal1.SetActive(true);
			this.uiPauseFpsVal2.SetActive(false);
			this.uiPauseFpsVal3.SetActive(false);
			Application.targetFrameRate = 30;
		}
	}

	private void changeFpsVal(GameObject btn)
	{
		if (this.uiPauseFpsBtnTitleIcon1.activeSelf)
		{
			this.uiPauseFpsBtnTitleIcon2.SetActive(true);
			this.uiPauseFpsBtnTitleIcon1.SetActive(false);
			MyGameGolbal.globalTimeline.Plan(0.12f, delegate()
			{
				this.uiPauseFpsBtnTitleIcon1.SetActive(true);
				this.uiPauseFpsBtnTitleIcon2.SetActive(false);
			});
		}
		// Cycles the frame-rate setting 1 → 2 → 3 → 1. It applies the same rates as resetFps and
		// shows a three-second alert for each step.
		if (this.curFpsSet == 1)
		{
			this.curFpsSet = 2;
			this.showAlertTxt("中等帧率: 游戏流畅，可能产生发热、费电现象。", 3f);
			this.uiPauseFpsVal1.SetActive(false);
			this.uiPauseFpsVal2.SetActive(true);
			this.uiPauseFpsVal3.SetActive(false);
			Application.targetFrameRate = 35;
		}
		else if (this.curFpsSet == 2)
		{
			this.curFpsSet = 3;
			this.showAlertTxt("高帧率: 游戏非常流畅，可能产生发热、费电现象。", 3f);
			this.uiPauseFpsVal1.SetActive(false);
			this.uiPauseFpsVal2.SetActive(false);
			this.uiPauseFpsVal3.SetActive(true);
			Application.targetFrameRate = 40;
		}
		else if (this.curFpsSet == 3)
		{
			this.curFpsSet = 1;
			this.showAlertTxt("正常帧率: 省电，发热低。", 3f);
			this.uiPauseFpsVal1.SetActive(true);
			this.uiPauseFpsVal2.SetActive(false);
			this.uiPauseFpsVal3.SetActive(false);
			Application.targetFrameRate = 30;
		}
		AudioController.Play("ui_click");
		this.saveCurPauseSet();
	}

	private void closeMusic(GameObject btn)
	{
		// StopAll runs before the music is muted, and the click is played afterwards, so the click
		// is not cut off by the stop.
		AudioController.StopAll();
		AudioController.MuteMusic(true);
		AudioController.Play("ui_click");
		this.isOpenMusic = false;
		this.saveCurPauseSet();
		this.uiPauseMusicCloseBtn.SetActive(false);
		this.uiPauseMusicOpenBtn.SetActive(true);
		this.showAlertTxt("背景音乐已关闭", 1f);
	}

	private void openMusic(GameObject btn)
	{
		AudioController.Play("ui_click");
		// Enables music and ambience again and unmutes music, which reverses both closeMusic and
		// the startup disable in initPause.
		AudioController.EnableMusic(true);
		AudioController.EnableAmbienceSound(true);
		AudioController.MuteMusic(false);
		this.isOpenMusic = true;
		this.saveCurPauseSet();
		this.uiPauseMusicCloseBtn.SetActive(true);
		this.uiPauseMusicOpenBtn.SetActive(false);
		this.showAlertTxt("背景音乐已打开", 1f);
	}

	private void closeSoundEffect(GameObject btn)
	{
		// Sounds are muted first and no click is played, so closing effects is silent.
		AudioController.MuteSound(true);
		this.isOpenSoundEffect = false;
		this.saveCurPauseSet();
		this.uiPauseEffectCloseBtn.SetActive(false);
		this.uiPauseEffectOpenBtn.SetActive(true);
		this.showAlertTxt("游戏音效已关闭", 1f);
	}

	private void openSoundEffect(GameObject btn)
	{
		// Sounds are unmuted before the click is played, so the click is heard as confirmation.
		AudioController.MuteSound(false);
		AudioController.Play("ui_click");
		this.isOpenSoundEffect = true;
		this.saveCurPauseSet();
		this.uiPauseEffectCloseBtn.SetActive(true);
		this.uiPauseEffectOpenBtn.SetActive(false);
		this.showAlertTxt("游戏音效已打开", 1f);
	}
}
