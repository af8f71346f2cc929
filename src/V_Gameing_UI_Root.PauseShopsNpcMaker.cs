/*
 * Runs several in-game UI windows: the pause-menu setting toggles, the speed-up item picker, the
 * trip shop and the main shop, the NPC crafting workshop, a level-up banner and the survivor quest
 * list. Most windows follow one pattern. An open method checks timeCanOpenWindow and
 * isOpenAnyWindow and calls openWindow. It then builds one NGUI row per data entry from a prefab,
 * selects the first row and shows its details. A matching close method calls closeWindow and
 * destroys or resets those rows. Setting toggles persist through saveCurPauseSet. The shop and
 * survivor-quest refreshes keep one deadline on the local clock and one on the server clock, and
 * the NPC maker saves its running job so initNpcMaker can restore it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Chronos;
using PlayFab;
using PlayFab.ClientModels;
using GameDataEditor;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
	/// <summary>
	/// Turns the route-guide arrow setting on and saves it. The alert lasts 1 second when
	/// MyGameGolbal.wayArrowTarget is set and 3 seconds when the current area has no target.
	/// </summary>
	private void openArrow (GameObject btn)
	{
		AudioController.Play ("ui_click");
		curArrowSet = true;
		saveCurPauseSet ();
		uiPauseArrowCloseBtn.SetActive (true);
		uiPauseArrowOpenBtn.SetActive (false);
		if (MyGameGolbal.wayArrowTarget != null) {
			showAlertTxt ("路径指引箭头已打开", 1f);
		} else {
			showAlertTxt ("路径指引箭头已打开(当前区域无指引)", 3f);
		}
	}

	/// <summary>
	/// Turns the arrow setting off and saves it. Unlike openArrow, it also hides any arrow already
	/// on screen through hideWayArrow.
	/// </summary>
	private void closeArrow (GameObject btn)
	{
		AudioController.Play ("ui_click");
		curArrowSet = false;
		saveCurPauseSet ();
		uiPauseArrowCloseBtn.SetActive (false);
		uiPauseArrowOpenBtn.SetActive (true);
		hideWayArrow ();
		showAlertTxt ("路径指引箭头已关闭", 1f);
	}

	/// <summary>
	/// Turns local push on. It initializes the notification manager when that is not yet
	/// initialized and enables push notifications only if they are currently off. It then records
	/// the choice in Build_Set.is_open_local_push and in the saved settings.
	/// </summary>
	private void openLocalPush (GameObject btn)
	{
		AudioController.Play ("ui_click");
		if (UTNotifications.Manager.Instance == null || !UTNotifications.Manager.Instance.Initialized) {
			UTNotifications.Manager.Instance.Initialize (false, 0, false);
		}
		if (!UTNotifications.Manager.Instance.PushNotificationsEnabled ()) {
			UTNotifications.Manager.Instance.SetPushNotificationsEnabled (true);
		}
		Build_Set.is_open_local_push = true;
		curLocalPushSet = true;
		saveCurPauseSet ();
		uiPauseLocalPushCloseBtn.SetActive (true);
		uiPauseLocalPushOpenBtn.SetActive (false);
		showAlertTxt ("推送暂未开放", 1f);
	}

	/// <summary>
	/// Only clears the flag and the saved setting. The notification manager is not called, so its
	/// push state stays as it was.
	/// </summary>
	private void closeLocalPush (GameObject btn)
	{
		AudioController.Play ("ui_click");
		Build_Set.is_open_local_push = false;
		curLocalPushSet = false;
		saveCurPauseSet ();
		uiPauseLocalPushCloseBtn.SetActive (false);
		uiPauseLocalPushOpenBtn.SetActive (true);
		showAlertTxt ("推送已关闭", 1f);
	}

	/// <summary>
	/// This setting chooses the joystick layout: true shows the fixed joystick tenJoyFix, false
	/// shows tenJoyFree. The open and close buttons swap visibility, so the button on screen is
	/// always the one that changes the current state.
	/// </summary>
	private void openTen (GameObject btn)
	{
		AudioController.Play ("ui_click");
		curTenBtnSet = true;
		saveCurPauseSet ();
		uiPauseTenCloseBtn.SetActive (true);
		uiPauseTenOpenBtn.SetActive (false);
		showAlertTxt ("摇杆-固定模式", 1f);
		tenJoyFree.SetActive (false);
		tenJoyFix.SetActive (true);
	}

	private void closeTen (GameObject btn)
	{
		AudioController.Play ("ui_click");
		curTenBtnSet = false;
		saveCurPauseSet ();
		uiPauseTenCloseBtn.SetActive (false);
		uiPauseTenOpenBtn.SetActive (true);
		showAlertTxt ("摇杆-自由模式", 1f);
		tenJoyFree.SetActive (true);
		// When the free joystick is shown again, its tenJoyFreeETC component is explicitly
		// re-activated along with its GameObject.
		tenJoyFreeETC.activated = true;
		tenJoyFix.SetActive (false);
	}

	/// <summary>
	/// Writes all eight settings together in one call. Each toggle sets its own field before
	/// calling this, so the saved snapshot already includes the change.
	/// </summary>
	public void saveCurPauseSet ()
	{
		SaveUtil.saveGameSet (isOpenMusic, isOpenSoundEffect, curHeXieSet, curLangSet, curArrowSet, curFpsSet, curTenBtnSet, curLocalPushSet);
	}

	/// <summary>
	/// Closes the pause menu only if it is open. btn is null when openPause closes the menu, and
	/// closeWindow receives whether a button object was passed.
	/// </summary>
	public void closePauseBtnClick (GameObject btn)
	{
		if (uiPauseMain.activeSelf) {
			closeWindow (true, btn != null);
			uiPauseMain.SetActive (false);
			// Reverses openPause's Time.timeScale = 0; without this step the game would stay
			// frozen after the menu closes.
			Time.timeScale = 1f;
			AudioController.UnpauseAll (0);
		}
	}

	/// <summary>
	/// Toggles the pause menu. Every call is ignored before timeCanOpenWindow, during the guide and
	/// after game over, and that includes the closing path. Opening is also refused while another
	/// window is open, while changing maps, inside the map-1 machine or while driving.
	/// </summary>
	public void openPause (GameObject btn)
	{
		if (Time.time > timeCanOpenWindow && MyGameGolbal.isGuide != EnumCoustom.isGuide.isGuide && !MyGameGolbal.isGameOver) {
			if (!uiPauseMain.activeSelf) {
				if (isOpenAnyWindow) {
					return;
				}
				if (MyGameGolbal.isChangeMapIng || MyGameGolbal.isInMap1Machine || MyGameGolbal.isDrive) {
					return;
				}
				AudioController.Play ("ui_click");
				// Audio is paused only after openWindow succeeds, so a refused open leaves music and
				// ambience playing.
				if (!openWindow (true)) {
					return;
				}
				AudioController.PauseAmbienceSound (0);
				AudioController.PauseMusic (0);

				uiPauseMain.SetActive (true);
				// Freezes game time; closePauseBtnClick sets it back to 1.
				Time.timeScale = 0;
			} else {
				closePauseBtnClick (null);
			}
		}
	}

	/// <summary>
	/// Shows the indicator dot on the button bar; closeBtnBarClick hides it again when the bar
	/// collapses.
	/// </summary>
	public void openBtnBarPoint ()
	{
		btnBarPoint.SetActive (true);
	}

	private void closeBtnBarPoint ()
	{
		btnBarPoint.SetActive (false);
	}

	/// <summary>
	/// Expands the button bar, swaps the open and close buttons, and hides the joystick while the
	/// bar is open.
	/// </summary>
	private void openBtnBar (GameObject btn = null)
	{
		btnBarBg.SetActive (true);
		btnBarOpen.SetActive (false);
		btnBarClose.SetActive (true);
		hideTen ();
	}

	/// <summary>
	/// Collapses the bar and clears its dot. The joystick returns only when isOpenAnyWindow is
	/// false.
	/// </summary>
	private void closeBtnBarClick (GameObject btn = null)
	{
		btnBarBg.SetActive (false);
		closeBtnBarPoint ();
		btnBarOpen.SetActive (true);
		btnBarClose.SetActive (false);
		if (!isOpenAnyWindow) {
			showTen ();
		}
	}

	/// <summary>
	/// Creates one speed-up item row under uiTimerItemGrid and adds it to uiTimerItemList, which
	/// timerItemCloseBtnClick walks to destroy the rows.
	/// </summary>
	public void addTimerItemPrefabToGrid (CollectObj itemObj, int timer_type_)
	{
		GameObject tItemObj = NGUITools.AddChild (uiTimerItemGrid, timerItemPb);
		UI_TimerItem tItemJs = tItemObj.GetComponent<UI_TimerItem> ();
		tItemJs.init (itemObj, timer_type_);
		uiTimerItemList.Add (tItemJs);
	}


	/// <summary>
	/// Each row is detached from timerItemGrid and then destroyed immediately. Clearing the list
	/// afterwards means the next openTimerItem starts with no rows.
	/// </summary>
	private void timerItemCloseBtnClick (GameObject btn = null)
	{
		if (uiTimerItemMain.activeSelf) {
			for (int i = 0; i < uiTimerItemList.Count; ++i) {
				timerItemGrid.RemoveChild (uiTimerItemList [i].transform);
				UnityEngine.Object.DestroyImmediate (uiTimerItemList [i].gameObject);
			}
			uiTimerItemList.Clear ();
			uiTimerItemMain.SetActive (false);
		}
	}

	/// <summary>
	/// Toggles the speed-up item picker for a usage type. Type 1 lists bag items of type 9 with
	/// subType 4; types 2 and 3 list type 9 items with subType 5. The type is stored in
	/// curTimerUseType and is also passed to each row. Any other type finds no items.
	/// </summary>
	public void openTimerItem (int type)
	{
		if (Time.time > timeCanOpenWindow) {
			if (!uiTimerItemMain.activeSelf) {
				uiTimerItemMain.SetActive (true);
				curTimerUseType = type;
				List<CollectObj> tList = new List<CollectObj> ();
				for (int i = 0; i < MyGameGolbal.playerObj.itemListObj.itemList.Count; ++i) {
					CollectObj itemObj = MyGameGolbal.playerObj.itemListObj.itemList [i];
					if (itemObj.baseData.type == 9) {
						bool isAdd = false;
						if (itemObj.baseData.subType == 4 && type == 1) {
							isAdd = true;
						} else if (itemObj.baseData.subType == 5) {
							if (type == 2 || type == 3) {
								isAdd = true;
							}
						}
						if (isAdd) {
							tList.Add (itemObj);
						}
					}
				}
				// Rows are added in the order of Consts.bagSortTimerBaseArr. For each key in that
				// array, only the first matching item is added and then removed from tList. Items
				// whose data_key is not in the array are never added.
				if (tList.Count > 0) {
					// Example: with keys [A, B] and items [B, A, A], key A adds the first A and
					// leaves [B, A]. Key B then adds B, so the rows are A then B and the second A
					// is not shown.
					for (int k = 0; k < Consts.bagSortTimerBaseArr.Length; ++k) {
						// Stops walking the sort keys once every candidate has been placed.
						if (tList.Count == 0)
							break;
						for (int j = 0; j < tList.Count; ++j) {
							if (Consts.bagSortTimerBaseArr [k] == tList [j].data_key) {
								addTimerItemPrefabToGrid (tList [j], type);
								tList.Remove (tList [j]);
								break;
							}
						}
					}
					timerItemScrollView.ResetPosition ();
					timerItemGrid.Reposition ();
					// A non-empty list clears the empty-list hint. Otherwise the hint depends on
					// type, and a type other than 1, 2 or 3 leaves both the hint and the title
					// text unchanged.
					timerItemNullTxt.text = string.Empty;
				} else {
					if (type == 1) {
						timerItemNullTxt.text = "暂无科技加速道具\n可以在特殊副本中获取";
					} else if (type == 2 || type == 3) {
						timerItemNullTxt.text = "暂无加速器道具\n可以在特殊副本中获取";
					}
				}
				if (type == 1) {
					timerItemTitleTxt.text = "研发加速道具列表";
				} else if (type == 2 || type == 3) {
					timerItemTitleTxt.text = "加速器列表";
				}
				AudioController.Play ("ui_open_achieve");
			} else {
				timerItemCloseBtnClick (null);
			}
		}
	}

#region tripShop
	/// <summary>
	/// Sets up the trip shop grid. hideInactive makes the UIGrid leave inactive rows out of its
	/// layout.
	/// </summary>
	public void initTripShop ()
	{
		tripShopGrid.repositionNow = true;
		tripShopGrid.hideInactive = true;
		UIEventListener.Get (trip_shop_close_btn).onClick = tripShopCloseBtnClick;
	}

	/// <summary>
	/// Builds one row per entry of tripShopService.curTripShopList. The trip shop keeps a fixed
	/// grid object and only creates and destroys its rows.
	/// </summary>
	public void addTripShopListView ()
	{
		for (int i = 0; i < MyGameGolbal.sysObj.tripShopService.curTripShopList.Count; ++i) {
			addTripShopItemPrefabToGrid (MyGameGolbal.sysObj.tripShopService.curTripShopList [i]);
		}
		tripShopScrollView.ResetPosition ();
		tripShopGrid.enabled = true;
		tripShopGrid.Reposition ();
	}

	public void addTripShopItemPrefabToGrid (ShopItemObj shopItemObj)
	{
		GameObject shopItemGo = NGUITools.AddChild (uiTripShopGrid, tripShopItemPb);
		UI_TripShopItem shopItemJs = shopItemGo.GetComponent<UI_TripShopItem> ();
		shopItemJs.init (shopItemObj);
		uiTripShopItemJsList.Add (shopItemJs);
	}

	/// <summary>
	/// Closes the trip shop and its item detail panel, then destroys every row, so openTripShop
	/// rebuilds the rows from the current list each time.
	/// </summary>
	public void tripShopCloseBtnClick (GameObject btn = null)
	{
		closeWindow (true, btn != null);
		closeBaseItemInfo ();
		uiTripShopMain.SetActive (false);
		if (MyGameGolbal.last_click_trip_shop_item_js != null) {
			MyGameGolbal.last_click_trip_shop_item_js = null;
		}
		for (int i = 0; i < uiTripShopItemJsList.Count; ++i) {
			tripShopGrid.RemoveChild (uiTripShopItemJsList [i].transform);
			UnityEngine.Object.DestroyImmediate (uiTripShopItemJsList [i].gameObject);
		}
		uiTripShopItemJsList.Clear ();
	}

	/// <summary>
	/// Toggles the trip shop. On opening it builds the rows and shows both currencies. It then
	/// selects the first row: that row's item details are shown, its highlight is turned on, and it
	/// is stored as last_click_trip_shop_item_js. openWindow's result is not checked here.
	/// </summary>
	public void openTripShop ()
	{
		if (Time.time > timeCanOpenWindow) {
			if (!uiTripShopMain.activeSelf) {
				if (isOpenAnyWindow) {
					return;
				}
				openWindow (true);
				uiTripShopMain.SetActive (true);
				addTripShopListView ();
				updateTripShopMoneyCount ();
				if (uiTripShopItemJsList.Count > 0) {
					UI_TripShopItem tripShopItemJs = uiTripShopItemJsList [0];
					showBaseItemInfo (tripShopItemJs.shopItemObj.collectObj, 1, false);
					MyGameGolbal.last_click_trip_shop_item_js = tripShopItemJs;
					tripShopItemJs.showChooseBg ();
				}
				AudioController.Play ("ui_open_shop");
			} else {
				tripShopCloseBtnClick (null);
			}
		}
	}

	/// <summary>
	/// Shows gold and silver cast to int, so any fractional part is dropped. One StringBuilder
	/// serves both labels by resetting Length to 0 between them.
	/// </summary>
	public void updateTripShopMoneyCount ()
	{
		StringBuilder tempStr = new StringBuilder ();
		tempStr.Append ((int)MyGameGolbal.playerObj.itemListObj.goldCount);
		tempStr.Append ("金币");
		tripShopGoldCountLbl.text = tempStr.ToString ();
		tempStr.Length = 0;
		tempStr.Append ((int)MyGameGolbal.playerObj.itemListObj.silverCount);
		tempStr.Append ("硬币");
		tripShopSilverCountLbl.text = tempStr.ToString ();
	}
	#endregion

#region shop
	/// <summary>
	/// Loads the saved shop refresh schedule, stored as two time strings joined by '|', local first
	/// and server second. When nothing is saved, it requests server time from PlayFab and does a
	/// first refresh on success. isReadyShopRefreshNeting stays true until one of the handlers
	/// runs.
	/// </summary>
	public void initShop ()
	{
		UIEventListener.Get (shop_close_btn).onClick = shopCloseBtnClick;

		string nextRefreshTime_ = MyGameGolbal.sysObj.shopService.getRefreshTime ();
		if (nextRefreshTime_ == string.Empty) {
			isReadyShopRefreshNeting = true;
			MyPlayFabUtil.getServerTime (shopRefreshFirstSucc, shopRefreshReadyError);
		} else {
			string[] timeArr = nextRefreshTime_.Split ('|');
			nextShopRefreshTime = ClacUtil.strToTime (timeArr [0]);
			nextShopRefreshTimeServer = ClacUtil.strToTime (timeArr [1]);
		}
	}

	/// <summary>
	/// Unlike the trip shop, each build creates a new grid object from uiShopGridPb under the
	/// scroll view, and the rows become children of that grid.
	/// </summary>
	public void addShopListView ()
	{
		uiShopGrid = NGUITools.AddChild (shopScrollView.gameObject, uiShopGridPb);
		shopGrid = uiShopGrid.GetComponent<UIGrid> ();
		shopGrid.repositionNow = true;
		shopGrid.hideInactive = true;
		for (int i = 0; i < MyGameGolbal.sysObj.shopService.curShopList.Count; ++i) {
			addShopItemPrefabToGrid (MyGameGolbal.sysObj.shopService.curShopList [i]);
		}
		shopScrollView.ResetPosition ();
		shopGrid.Reposition ();
	}

	public void addShopItemPrefabToGrid (ShopItemObj shopItemObj)
	{
		GameObject shopItemGo = NGUITools.AddChild (uiShopGrid, shopItemPb);
		UI_ShopItem shopItemJs = shopItemGo.GetComponent<UI_ShopItem> ();
		shopItemJs.init (shopItemObj);
		uiShopItemJsList.Add (shopItemJs);
	}

	/// <summary>
	/// Destroying uiShopGrid also removes the rows under it, so only the script list needs
	/// clearing. With that list empty, refreshShopNow's removal loop never reaches the nulled
	/// shopGrid while the shop is closed.
	/// </summary>
	private void shopCloseBtnClick (GameObject btn)
	{
		closeWindow (true, btn != null);
		closeBaseItemInfo ();
		uiShopMain.SetActive (false);
		UnityEngine.Object.DestroyImmediate (uiShopGrid);
		uiShopItemJsList.Clear ();
		uiShopGrid = null;
		shopGrid = null;
		MyGameGolbal.last_click_shop_item_js = null;
	}

	/// <summary>
	/// Toggles the main shop with the same open pattern as the trip shop. It also calls
	/// checkShopRefreshTime, which updates the countdown and starts a refresh if one is due.
	/// </summary>
	public void openShop ()
	{
		if (Time.time > timeCanOpenWindow) {
			if (!uiShopMain.activeSelf) {
				if (isOpenAnyWindow) {
					return;
				}
				openWindow (true);
				uiShopMain.SetActive (true);
				addShopListView ();
				updateShopMoneyCount ();
				if (uiShopItemJsList.Count > 0) {
					UI_ShopItem shopItemJs = uiShopItemJsList [0];
					showBaseItemInfo (shopItemJs.shopItemObj.collectObj, 1, false);
					MyGameGolbal.last_click_shop_item_js = shopItemJs;
					shopItemJs.showChooseBg ();
				}
				checkShopRefreshTime ();
				AudioController.Play ("ui_open_shop");
			} else {
				shopCloseBtnClick (null);
			}
		}
	}

	public void updateShopMoneyCount ()
	{
		StringBuilder tempStr = new StringBuilder ();
		tempStr.Append ((int)MyGameGolbal.playerObj.itemListObj.goldCount);
		tempStr.Append ("金币");
		shopGoldCountLbl.text = tempStr.ToString ();
		tempStr.Length = 0;
		tempStr.Append ((int)MyGameGolbal.playerObj.itemListObj.silverCount);
		tempStr.Append ("硬币");
		shopSilverCountLbl.text = tempStr.ToString ();
	}

	/// <summary>
	/// twoTimeSkipSecond is non-negative once the local clock has reached nextShopRefreshTime. In
	/// that case a server-time request starts, unless one is already pending. Example: 90 seconds
	/// before the deadline the value is -90, and the label shows 90 seconds as a duration followed
	/// by the refresh suffix.
	/// </summary>
	private void checkShopRefreshTime ()
	{
		double nextTimeLongSkip_ = ClacUtil.twoTimeSkipSecond (DateTime.Now, nextShopRefreshTime);
		if (nextTimeLongSkip_ >= 0 && !isReadyShopRefreshNeting) {
			isReadyShopRefreshNeting = true;
			MyPlayFabUtil.getServerTime (shopRefreshReadySucc, shopRefreshReadyError);
		}

		if (uiShopMain.activeSelf) {
			if (nextTimeLongSkip_ >= 0) {
				shopRefreshTimeLbl.text = "00:00:00";
			} else {
				StringBuilder tempStr = new StringBuilder ();
				tempStr.Append (ClacUtil.getTimeStrBySecond (Math.Abs (nextTimeLongSkip_)));
				tempStr.Append ("后刷新");
				shopRefreshTimeLbl.text = tempStr.ToString ();
			}
		}
	}

	/// <summary>
	/// Runs the first refresh when no schedule was saved: it clears the error text and regenerates
	/// the shop with a full interval counted from server time.
	/// </summary>
	private void shopRefreshFirstSucc (GetTimeResult request)
	{
		showErrTxt (string.Empty, 1f);
		refreshShopNow (request.Time, true);
		isReadyShopRefreshNeting = false;
	}

	/// <summary>
	/// The refresh is applied only if the server clock has also reached nextShopRefreshTimeServer,
	/// so a local clock moved forward passes checkShopRefreshTime but fails here. Either way the
	/// pending flag is cleared, which lets the next checkShopRefreshTime call ask again.
	/// </summary>
	private void shopRefreshReadySucc (GetTimeResult request)
	{
		if (DateTime.Compare (request.Time, nextShopRefreshTimeServer) >= 0) {
			showErrTxt (string.Empty, 1f);
			refreshShopNow (request.Time, false);
		} else {
			if (uiShopMain.activeSelf) {
				showErrTxt ("商店刷新失败,时间验证错误,重试中", 4f);
			}
		}
		isReadyShopRefreshNeting = false;
	}

	/// <summary>
	/// Clears the pending flag whether or not the shop is open, so a failed request does not block
	/// later ones.
	/// </summary>
	private void shopRefreshReadyError (PlayFabError error)
	{
		if (uiShopMain.activeSelf) {
			showErrTxt ("商店刷新失败,请确保网络通畅", 4f);
		}
		isReadyShopRefreshNeting = false;
	}

	/// <summary>
	/// Sets both deadlines nextAdd seconds ahead, one on the local clock and one on the server
	/// clock. It saves them so initShop can read them back.
	/// </summary>
	private void refreshShopCdTime (DateTime serverTime, int nextAdd)
	{
		nextShopRefreshTime = DateTime.Now.AddSeconds (nextAdd);
		nextShopRefreshTimeServer = serverTime.AddSeconds (nextAdd);
		MyGameGolbal.sysObj.shopService.saveRefreshTime (nextShopRefreshTime, nextShopRefreshTimeServer);
	}

	/// <summary>
	/// Destroys the current rows and has shopService generate a new list. It then sets the next
	/// deadline and rebuilds the view only while the shop is open.
	/// </summary>
	private void refreshShopNow (DateTime serverTime, bool isFirst)
	{
		for (int i = 0; i < uiShopItemJsList.Count; ++i) {
			shopGrid.RemoveChild (uiShopItemJsList [i].transform);
			UnityEngine.Object.DestroyImmediate (uiShopItemJsList [i].gameObject);
		}
		uiShopItemJsList.Clear ();
		MyGameGolbal.sysObj.shopService.genNewShopList ();
		int randomSkipSecond;
		// Keeps the cadence of the missed server deadline. Example with a period of 3600: 4000
		// seconds late gives 4000 + 3600 = 7600, and 7600 % 3600 = 400, so the next refresh is
		// 3200 seconds away. A lateness that is an exact multiple of the period gives a full 3600.
		if (!isFirst) {
			double skipSecond_ = ClacUtil.twoTimeSkipSecond (serverTime, nextShopRefreshTimeServer);
			skipSecond_ += Consts.const_shop_refresh_time_long;
			randomSkipSecond = Consts.const_shop_refresh_time_long - Convert.ToInt32 (skipSecond_ % Consts.const_shop_refresh_time_long);
		} else {
			randomSkipSecond = Consts.const_shop_refresh_time_long;
		}
		refreshShopCdTime (serverTime, randomSkipSecond);
		if (uiShopMain.activeSelf) {
			addShopListView ();
			if (MyGameGolbal.last_click_shop_item_js != null) {
				MyGameGolbal.last_click_shop_item_js.hideChooseBg ();
			}
			// Selects the first new row, as openShop does.
			if (uiShopItemJsList.Count > 0) {
				UI_ShopItem shopItemJs = uiShopItemJsList [0];
				showBaseItemInfo (shopItemJs.shopItemObj.collectObj, 1, false);
				MyGameGolbal.last_click_shop_item_js = shopItemJs;
				shopItemJs.showChooseBg ();
			}
		}
	}
#endregion

#region npcMaker
	/// <summary>
	/// Restores a saved crafting job, stored as the recipe key and the finish time joined by '|'.
	/// It then builds one row per recipe in npcMakerRuleList without repositioning each row,
	/// followed by a single Reposition. curNpcMakerKey must be set before the rows are built so the
	/// working row can be matched. These rows are kept for the whole session.
	/// </summary>
	public void initNpcMaker ()
	{
		npcMakerGrid.repositionNow = true;
		npcMakerGrid.hideInactive = true;

		string nextWorkTime = SaveUtil.getWorkNpcMaker ();
		if (nextWorkTime != string.Empty) {
			string[] timeArr = nextWorkTime.Split ('|');
			curNpcMakerKey = timeArr [0];
			curNpcMakerOverTime = ClacUtil.strToTime (timeArr [1]);
			is_npc_maker_working = true;
		} else {
			is_npc_maker_working = false;
		}
		for (int i = 0; i < MyGameGolbal.playerObj.npcMakerRuleList.Count; ++i) {
			addNpcMakerPrefabToGrid (MyGameGolbal.playerObj.npcMakerRuleList [i], false);
		}
		npcMakerScrollView.ResetPosition ();
		npcMakerGrid.Reposition ();
	}

	/// <summary>
	/// Creates a recipe row; isNewGet marks it as new before updateInfo runs. The row whose recipe
	/// key equals curNpcMakerKey becomes curNpcMakerItemJs and shows the working state, which
	/// reattaches a restored job to its row. Passing isRefresh false lets callers add many rows and
	/// reposition once.
	/// </summary>
	public void addNpcMakerPrefabToGrid (GameDataEditor.GDEMakeItemRootData npcMakeBase, bool isRefresh = true, bool isNewGet = false)
	{
		GameObject listItemGo = NGUITools.AddChild (uiNpcMakerGrid, npcMakerItemPb);
		UI_NpcMakerItem listItemJs = listItemGo.GetComponent<UI_NpcMakerItem> ();
		listItemJs.init (npcMakeBase);
		if (isNewGet) {
			listItemJs.isNew = true;
		}
		listItemJs.updateInfo ();
		uiNpcMakerItemJsList.Add (listItemJs);
		if (curNpcMakerKey == listItemJs.makeItemBase.Key) {
			curNpcMakerItemJs = listItemJs;
			listItemJs.showWorking ();
		}
		if (isRefresh) {
			npcMakerGrid.Reposition ();
		}
	}

	/// <summary>
	/// Hides the window and its three info panels, and clears only the selection highlight; the
	/// rows stay in place.
	/// </summary>
	private void npcMakerCloseBtnClick (GameObject btn)
	{
		closeWindow (true, btn != null);
		closeNpcMakerInfo ();
		closeBaseItemInfo ();
		closeItemInfo ();
		uiNpcMakerMain.SetActive (false);
		if (MyGameGolbal.last_click_npc_maker_item_js != null) {
			MyGameGolbal.last_click_npc_maker_item_js.hideChooseBg ();
			MyGameGolbal.last_click_npc_maker_item_js = null;
		}
	}

	/// <summary>
	/// Each opening lays out the existing rows again, resets the info panel and the status panel,
	/// and selects the first recipe.
	/// </summary>
	public void openNpcMaker ()
	{
		if (Time.time > timeCanOpenWindow) {
			if (!uiNpcMakerMain.activeSelf) {
				if (isOpenAnyWindow) {
					return;
				}
				openWindow (true);
				uiNpcMakerMain.SetActive (true);
				npcMakerScrollView.ResetPosition ();
				npcMakerGrid.Reposition ();
				closeNpcMakerInfo ();
				updateNpcMakerRightTimeTxt ();
				if (uiNpcMakerItemJsList.Count > 0) {
					showNpcMakerInfo (uiNpcMakerItemJsList [0]);
					uiNpcMakerItemJsList [0].showChooseBg ();
					MyGameGolbal.last_click_npc_maker_item_js = uiNpcMakerItemJsList [0];
				}
				AudioController.Play ("ui_open_baseCity_make");
			} else {
				npcMakerCloseBtnClick (null);
			}
		}
	}

	/// <summary>
	/// While a job is running and the window is open, shows the remaining time and the progress.
	/// Example: with cd_time 600 and 150 seconds left, the value is -150 and progress is (600 -
	/// 150) / 600 = 0.75. Once the finish time passes, the bar is full. When idle, the free label
	/// is shown even if the window is closed.
	/// </summary>
	private void updateNpcMakerRightTimeTxt ()
	{
		if (is_npc_maker_working) {
			if (uiNpcMakerMain.activeSelf && curNpcMakerItemJs != null) {
				GDEMakeItemRootData nowWorkMakeItemData = curNpcMakerItemJs.makeItemBase;
				npcMaker_free_txt.gameObject.SetActive (false);
				npcMaker_ing_obj.gameObject.SetActive (true);
				double nextTimeLongSkip_ = ClacUtil.twoTimeSkipSecond (DateTime.Now, curNpcMakerOverTime);
				if (nextTimeLongSkip_ >= 0) {
					npcMaker_time_ing_txt.text = "00:00:00";
					npcMaker_time_ing_pro.value = 1;
				} else {
					npcMaker_time_ing_txt.text = ClacUtil.getTimeStrBySecond (Math.Abs (nextTimeLongSkip_));
					float fullTime_ = Convert.ToSingle (nowWorkMakeItemData.cd_time);
					npcMaker_time_ing_pro.value = ((float)fullTime_ + (float)nextTimeLongSkip_) / (float)fullTime_;
				}
			}
		} else {
			npcMaker_free_txt.gameObject.SetActive (true);
			npcMaker_ing_obj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Poll step that finishes the job once the local clock reaches curNpcMakerOverTime and then
	/// refreshes the status panel. It does nothing until a row has been matched to the job.
	/// </summary>
	private void checkWorkNpcMaker ()
	{
		if (is_npc_maker_working && curNpcMakerItemJs != null) {
			if (DateTime.Compare (DateTime.Now, curNpcMakerOverTime) >= 0) {
				npcMakerWorkOver ();
			}
			updateNpcMakerRightTimeTxt ();
		}
	}

	/// <summary>
	/// Sends the product as one mail carrying item_key and make_count, then clears the saved job
	/// and the working state. Medicine and food advance the makeNpc quest by make_count and their
	/// own achievement counters. Equipment and twoSide advance the equipment achievement.
	/// Equipment, and material with pb_key other5 or other7, advance the makeEquip quest by 1.
	/// </summary>
	private void npcMakerWorkOver ()
	{
		AudioController.Play ("player_pickUp_item");
		const string subject = "工匠的制成品";
		const string bodyNull = "你的制作委托已完成，请查收。";
		string itemKeyT = curNpcMakerItemJs.makeItemBase.item_key;
		int itemCountT = curNpcMakerItemJs.makeItemBase.make_count;
		SaveUtil.saveOneMail (subject, bodyNull, itemKeyT, itemCountT.ToString (), "0");

		showAlertTxt ("制作完成,物品已发送到你的邮箱!", 8f);
		// After the save is cleared, a restart no longer restores this job.
		SaveUtil.clearWorkNpcMaker ();
		is_npc_maker_working = false;
		curNpcMakerItemJs.isWorking = false;
		curNpcMakerItemJs.hideWorking ();

		GameDataEditor.GDEItemRootData itemBase_ = curNpcMakerItemJs.itemBase;
		if (itemBase_.type == EnumCoustom.item_type.medicine) {
			MyGameGolbal.playerObj.questListObj.check_one_quest_progress (EnumCoustom.questCheckType.makeNpc, curNpcMakerItemJs.makeItemBase.make_count, 0);
			MyGameGolbal.playerObj.achieveListObj.check_Achieve_make_heal_count (curNpcMakerItemJs.makeItemBase.make_count);
		} else if (itemBase_.type == EnumCoustom.item_type.food) {
			MyGameGolbal.playerObj.questListObj.check_one_quest_progress(EnumCoustom.questCheckType.makeNpc, curNpcMakerItemJs.makeItemBase.make_count,0);
			MyGameGolbal.playerObj.achieveListObj.check_Achieve_make_food_count (curNpcMakerItemJs.makeItemBase.make_count);
		} else if (itemBase_.type == EnumCoustom.item_type.equipment || itemBase_.type == EnumCoustom.item_type.twoSide) {
			MyGameGolbal.playerObj.achieveListObj.check_Achieve_make_equip_count ();
		}
		if (itemBase_.type == EnumCoustom.item_type.equipment || (itemBase_.type == EnumCoustom.item_type.material && (itemBase_.pb_key == "other5" || itemBase_.pb_key == "other7"))) {
			MyGameGolbal.playerObj.questListObj.check_one_quest_progress (EnumCoustom.questCheckType.makeEquip, 1,0);
		}
		// Cleared last because every step above reads curNpcMakerItemJs.
		curNpcMakerItemJs = null;
	}

	/// <summary>
	/// Only one job runs at a time, and the selected row's makeThisItem decides between starting
	/// and the material error. On success the finish time is the local clock plus cd_time seconds,
	/// so a cd_time of 600 finishes 600 seconds after the click. The key and finish time are saved
	/// for initNpcMaker.
	/// </summary>
	public void npcMakerWorkStart (GameObject btn)
	{
		if (is_npc_maker_working) {
			showErrTxt ("正在制作中,无法同时制作其它物品!", 2f);
			return;
		}
		if (MyGameGolbal.last_click_npc_maker_item_js == null) {
			return;
		}
		curNpcMakerItemJs = MyGameGolbal.last_click_npc_maker_item_js;
		GDEMakeItemRootData nowMakeItemData = MyGameGolbal.last_click_npc_maker_item_js.makeItemBase;
		if (curNpcMakerItemJs.makeThisItem ()) {
			AudioController.Play ("ui_open_baseCity_make");
			showAlertTxt ("工匠开始制作!", 2f);
			is_npc_maker_working = true;
			DateTime nextTime = DateTime.Now;
			int ttSecond = Convert.ToInt32 (nowMakeItemData.cd_time);
			nextTime = nextTime.AddSeconds (ttSecond);
			SaveUtil.saveWorkNpcMaker (nowMakeItemData.Key, nextTime);
			curNpcMakerOverTime = nextTime;
			curNpcMakerItemJs = MyGameGolbal.last_click_npc_maker_item_js;
			curNpcMakerItemJs.isWorking = true;
			curNpcMakerKey = nowMakeItemData.Key;
			curNpcMakerItemJs.showWorking ();
			updateNpcMakerRightTimeTxt ();
			showNpcMakerInfo (MyGameGolbal.last_click_npc_maker_item_js);
		} else {
			showErrTxt ("材料不足", 3f);
		}
	}
#endregion

	/// <summary>
	/// Shows the banner only if it is not already showing, so a call made while it is up is
	/// dropped. Types 1 and 2 present curLevel as the new level and type 3 as a count of learned
	/// recipes. Any other type leaves the first line unchanged and the third line empty.
	/// </summary>
	public void showNormalLevelUp (int type, string name, string curLevel)
	{
		if (!normalLevelUpBg.activeSelf) {
			AudioController.Play ("get_achieve");
			normalLevelUpBg.SetActive (true);
			TweenAlpha twA = normalLevelUpBg.GetComponent<TweenAlpha> ();
			TweenScale twS = normalLevelUpBg.GetComponent<TweenScale> ();
			// Resetting both tweens before playing them restarts the fade and scale from their
			// start values on each banner.
			twA.ResetToBeginning ();
			twA.enabled = true;
			twA.PlayForward ();
			twS.ResetToBeginning ();
			twS.enabled = true;
			twS.PlayForward ();
			StringBuilder tStr = new StringBuilder ();
			if (type == 1) {
				normalLevelUpTxt1.text = "科技升级完成";
				tStr.Append ("等级提升至");
				tStr.Append (curLevel);
				tStr.Append ("级");
			} else if (type == 2) {
				normalLevelUpTxt1.text = "新实验完成";
				tStr.Append ("等级提升至");
				tStr.Append (curLevel);
				tStr.Append ("级");
			} else if (type == 3) {
				normalLevelUpTxt1.text = "获得新配方";
				tStr.Append ("学会了");
				tStr.Append (curLevel);
				tStr.Append ("种食物制作");
			}
			normalLevelUpTxt2.text = name;
			normalLevelUpTxt3.text = tStr.ToString ();
			// Hides the banner 8.5 seconds later, scheduled on timeline.
			timeline.Plan (8.5f, () => {
				twA.enabled = false;
				normalLevelUpBg.SetActive (false);
			});
		}
	}

#region surviorQuestList
	/// <summary>
	/// Works like initShop for survivor quests. It reads the saved local and server refresh times,
	/// or, when none are saved, starts a server-time request whose success handler does the first
	/// refresh.
	/// </summary>
	public void initSurviorQuest ()
	{
		surviorQuestGrid.repositionNow = true;
		surviorQuestGrid.hideInactive = true;
		UIEventListener.Get (survior_quest_close_btn).onClick = SurviorQuestCloseBtnClick;
		UIEventListener.Get (survior_quest_info_get_reward_btn).onClick = getSurviorQuestRewardBtnClick;
		string nextRefreshTime_ = SaveUtil.loadSurviorQuestRefreshTime ();
		if (nextRefreshTime_ == string.Empty) {
			isReadySurviorQuestRefreshNeting = true;
			MyPlayFabUtil.getServerTime (surviorQuestRefreshReadySuccFirst, surviorQuestRefreshReadyError);
		} else {
			string[] timeArr = nextRefreshTime_.Split ('|');
			nextSurviorQuestRefreshTime = ClacUtil.strToTime (timeArr [0]);
			nextSurviorQuestRefreshTimeServer = ClacUtil.strToTime (timeArr [1]);
		}
	}

	/// <summary>
	/// Clears the selection and destroys every quest row; refreshSurviorQuestListView creates them
	/// again on each opening.
	/// </summary>
	public void SurviorQuestCloseBtnClick (GameObject btn)
	{
		closeWindow (true, btn != null);
		surviorQuestMain.SetActive (false);
		closeBaseItemInfo ();
		if (MyGameGolbal.last_click_survior_quest_item_js != null) {
			MyGameGolbal.last_click_survior_quest_item_js.hideChooseBg ();
			MyGameGolbal.last_click_survior_quest_item_js = null;
		}
		for (int i = 0; i < uiSurviorQuestItemList.Count; ++i) {
			surviorQuestGrid.RemoveChild (uiSurviorQuestItemList [i].transform);
			UnityEngine.Object.DestroyImmediate (uiSurviorQuestItemList [i].gameObject);
		}
		uiSurviorQuestItemList.Clear ();
	}

	/// <summary>
	/// Unlike the other windows, this one has no cooldown or isOpenAnyWindow check; openWindow's
	/// result alone decides. Opening clears the tip icon and the new-completion flag.
	/// </summary>
	public void openSurviorQuest ()
	{
		if (!openWindow (true)) {
			return;
		}
		surviorQuestMain.SetActive (true);
		showSurviorQuestBtnTipIconShow (false);
		MyGameGolbal.Survior_Quest_has_new_over_one = false;
		refreshSurviorQuestListView ();
		updateSurviorFreePeople ();
	}

	/// <summary>
	/// After updateShowSurviorQuestList recomputes the lists, rows are added in the order
	/// rewardQuestList, progressQuestList, unuseQuestList, overQuestList. The first row is then
	/// selected, so at least one quest must be in these lists.
	/// </summary>
	public void refreshSurviorQuestListView ()
	{
		MyGameGolbal.playerObj.surviorQuestListObj.updateShowSurviorQuestList ();
		for (int i = 0; i < MyGameGolbal.playerObj.surviorQuestListObj.rewardQuestList.Count; ++i) {
			addSurviorQuestPrefabToGrid (MyGameGolbal.playerObj.surviorQuestListObj.rewardQuestList [i]);
		}
		for (int i = 0; i < MyGameGolbal.playerObj.surviorQuestListObj.progressQuestList.Count; ++i) {
			addSurviorQuestPrefabToGrid (MyGameGolbal.playerObj.surviorQuestListObj.progressQuestList [i]);
		}
		for (int i = 0; i < MyGameGolbal.playerObj.surviorQuestListObj.unuseQuestList.Count; ++i) {
			addSurviorQuestPrefabToGrid (MyGameGolbal.playerObj.surviorQuestListObj.unuseQuestList [i]);
		}
		for (int i = 0; i < MyGameGolbal.playerObj.surviorQuestListObj.overQuestList.Count; ++i) {
			addSurviorQuestPrefabToGrid (MyGameGolbal.playerObj.surviorQuestListObj.overQuestList [i]);
		}
		surviorQuestScrollView.ResetPosition ();
		surviorQuestGrid.Reposition ();
		UI_SurviorQuestItem tempQuestJs = uiSurviorQuestItemList [0];
		showSurviorQuestInfo (tempQuestJs);
		tempQuestJs.showChooseBg ();
		MyGameGolbal.last_click_survior_quest_item_js = tempQuestJs;
		AudioController.Play ("ui_open_achieve");
	}
#endregion


}
