/*
 * Static helpers used across the game: syncing server time from PlayFab, scheduling local
 * notifications, keeping small persistent counters in ObscuredPrefs, spawning and animating pooled
 * drops (shell casings, body pieces, loot), hurt flashes, camera-shake presets, raycast hit points
 * and sprite sorting orders. Nearly everything reads or writes shared state on MyGameGolbal. The
 * drop and flash helpers split their work into timed steps with MyGameGolbal.globalTimeline.Plan.
 * Because a planned step can run after its object has gone, each step re-checks the object against
 * null. Shared state includes the current room, the player view and the pooled prefabs.
 */
using System;
using UnityEngine;
using PlayFab.ClientModels;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataEditor;
using UnityEngine.SceneManagement;
using Chronos;
using UltimatePooling;


public static class Util
{
	/// <summary>
	/// The two PlayFab callbacks are created lazily on the first syncServerTime call and cached
	/// here. Later calls pass the same delegate instances instead of making new ones.
	/// </summary>
	private static Action<GetTimeResult> _getTimeSucceseCallback;
	private static Action<PlayFab.PlayFabError> _getTimeErrorCallback;
	private static ForwardAction _getSeverTimeAction;

	/// <summary>
	/// Only starts the request; gb_server_time changes later, when one of the two handlers below
	/// runs, so code must not read it straight after this call.
	/// </summary>
	public static void syncServerTime ()
	{
		if (_getTimeSucceseCallback == null) {
			_getTimeSucceseCallback = syncSeverTimeSucc;
		}
		if (_getTimeErrorCallback == null) {
			_getTimeErrorCallback = syncSeverTimeErr;
		}

		MyPlayFabUtil.getServerTime(_getTimeSucceseCallback, _getTimeErrorCallback);
	}


	public static void syncSeverTimeSucc (GetTimeResult request)
	{
		// Stores the server time in the shared global for the rest of the game to read.
		MyGameGolbal.gb_server_time = request.Time;
	}

	public static void syncSeverTimeErr (PlayFab.PlayFabError error)
	{
		// DateTime.MinValue marks a failed sync, so readers can tell it apart from a real server
		// time.
		MyGameGolbal.gb_server_time = DateTime.MinValue;
	}

	public static void localPush(string txt, DateTime end_time)
	{
		if (Build_Set.is_open_local_push)
		{
			// Turns the gap ClacUtil.twoTimeSkipSecond reports between end_time and now into whole
			// seconds; five more seconds are added when scheduling below.
			int second = Convert.ToInt32(ClacUtil.twoTimeSkipSecond (end_time, DateTime.Now));
			// Title and body both go through LangUtil.getStr, so txt is a language key and not
			// display text.
			UTNotifications.Manager.Instance.ScheduleNotification (second + 5, LangUtil.getStr ("末日希望"), LangUtil.getStr(txt), 1);
		}

	}

	/// <summary>
	/// Returns the 1-based index of the first threshold at or above level. With thresholds {10, 20,
	/// 30}, level 15 gives 2 and level 10 gives 1. A level above every threshold also gives 1,
	/// because the loop finds no match.
	/// </summary>
	public static int getInDifficultByLevel(int level) {
		for (int i = 0; i < MyGameGolbal.difficult_drop_equip_max_level_arr.Length; i++) {


			if (MyGameGolbal.difficult_drop_equip_max_level_arr[i] >= level) {
				return i + 1;
			}
		}
		return 1;
	}


	//------按武器数量新手引导类型------//
	// 返回-1 表示通用步骤 不区分
	public static int getWpNumIdxByType(int type) {
		/*
		- 第一件武器 0
		- 第二件武器 1
		- 第三件 以上 2
		*/
		if (type == 0) {
			return 0;
		}

		if (type == 1) {
			return 1;
		}			

		// Types 2, 3 and 4 share bucket 2; every other value, including negatives and 5 or more,
		// returns -1.
		if (type == 2 || type == 3 || type == 4) {
			return 2;
		}

		return -1;
	}


	// tmp
	public static Transform getTmpChild(Transform parent) {
		// Find-or-create: Find looks only at direct children named TMP_NODE, so repeated calls
		// reuse one node. A new node sits at the parent's local origin and is marked static.
		Transform tmpNode = parent.Find ("TMP_NODE");
		if (tmpNode == null) {
			GameObject tmp = new GameObject ();
			tmp.name = "TMP_NODE";
			tmp.transform.SetParent (parent);
			tmp.transform.localPosition = Vector3.zero;
			tmp.isStatic = true;
			return tmp.transform;
		}
		return tmpNode;
	}

	/// <summary>
	/// Counts how often a tip key has been asked for, stored as one string of "key,count" entries
	/// joined by "|". Returns true while the count from before this call is below showTipCountMax.
	/// Example: stored "a,2|b,1", key "a", max 3: hadCount is 2, the entry becomes "a,3" and the
	/// result is true. The next call sees 3 and returns false.
	/// </summary>
	public static bool getLifeOnceTip(string key, int showTipCountMax = 1, bool isUpdateCountNow = true) {
		// An empty key returns false and leaves storage untouched.
		if (key == string.Empty) { return false;}

		int hadCount = 0;
		bool hasSet = false;
		string newSetArr = string.Empty;
		string oldSetArr = ObscuredPrefs.GetString (Consts.const_localstorge_key + "Drop_Once_Set_Arr");
		// When nothing is stored yet, Split returns one empty element; it fails the two-part check
		// below and is skipped.
		string[] oldArr = oldSetArr.Split (new char[] { '|' });
		for (int i = 0; i < oldArr.Length; i++) {
			string itemStr = oldArr [i];
			string[] itemStrArr = itemStr.Split (new char[] { ',' });
			if (itemStrArr.Length == 2) { // key,num 这种格式才需要解析
				string arrItemKey = itemStrArr [0];
				if (key == arrItemKey) { // 找到
					// int.Parse throws if a stored count is not a whole number.
					hadCount = int.Parse (itemStrArr [1]);
					int newCount = hadCount + 1;
					// Keeps the stored count bounded: a stored 9000 becomes 100 rather than 9001.
					// For any showTipCountMax of 100 or less, the tip still stays hidden after the
					// wrap.
					if (newCount > 9000) {
						newCount = 100;
					}
					oldArr [i] = arrItemKey + "," + newCount;
					hasSet = true;
					break;
				}
			}
		}

		// 计算 新加的值
		if (hasSet) {
			// Rebuilds the string from entries that still split into exactly two parts, adding "|"
			// after each one except at the last array index.
			for (int i = 0; i < oldArr.Length; i++) {
				string itemStr = oldArr [i];
				string[] itemStrArr = itemStr.Split (new char[] { ',' });
				if (itemStrArr.Length == 2) { // key,num 这种格式才需要解析
					newSetArr = newSetArr + itemStrArr [0] + "," + itemStrArr [1];
					if (i != oldArr.Length - 1) {
						newSetArr = newSetArr + "|";
					}

				}
			}
		} else {
			// A key not found is appended with count 1. hadCount stays 0, so the first call for a
			// new key returns true whenever showTipCountMax is above 0.
			newSetArr = oldSetArr;
			if (newSetArr != string.Empty) {
				newSetArr = newSetArr + "|";
			}
			newSetArr = newSetArr + key + "," + 1;
		}

		// With isUpdateCountNow false, the new string is built but not saved. The call then only
		// peeks, and repeating it gives the same answer.
		if (isUpdateCountNow) {
			ObscuredPrefs.SetString (Consts.const_localstorge_key + "Drop_Once_Set_Arr", newSetArr);
		}


		// Compares the count from before this call, not the one just saved.
		if (hadCount < showTipCountMax) {
			return true;
		}
		return false;
	}



	public static void showMapLoading(int nextMapId) {
	}

	//--------装备 文字 处理-------//
	public static string getColorByRarity(int rarity) {
		// 白绿蓝紫金橙红
		if (rarity == 1) {
			return "[FFFFFF]";
		} else if (rarity == 2) {
			return "[44FF45]";
		} else if (rarity == 3) {
			return "[4767FF]";
		} else if (rarity == 4) {
			return "[D644FF]";
		} else if (rarity == 5) {
			return "[FFF809]";
		} else if (rarity == 6) {
			return "[FF7308]";
		} else if (rarity == 7) {
			return "[FF082B]";
		} else {
			// Out-of-range rarities get the rarity-2 tag here. getColor32ByRarity falls back to
			// white instead.
			return "[44FF45]"; // 最差的
		}
	}



	/// <summary>
	/// Same RGB values as the tags in getColorByRarity for rarities 1 to 7, as fully opaque
	/// Color32.
	/// </summary>
	public static Color32 getColor32ByRarity(int rarity) {
		// 白绿蓝紫金橙红
		if (rarity == 1) {
			return new Color32 (255, 255, 255, 255);
		} else if (rarity == 2) {
			return new Color32 (68, 255, 69, 255);
		} else if (rarity == 3) {
			return new Color32 (71, 103, 255, 255);
		} else if (rarity == 4) {
			return new Color32 (214, 68, 255, 255);
		} else if (rarity == 5) {
			return new Color32 (255, 248, 9, 255);
		} else if (rarity == 6) {
			return new Color32 (255, 115, 8, 255);
		} else if (rarity == 7) {
			return new Color32 (255, 8, 43, 255);
		} else {
			return new Color32 (255, 255, 255, 255); // 最差的
		}
	}



	public static string getItemNameTxt(string key) {
		GDEItemRootData rootDataJs = ClacUtil.ClacTrueItemBaseData (key);
		// Builds the color tag, then the localized name in square brackets, then "[-]" to close
		// the color. For rarity 3 and name X this gives "[4767FF][X][-]".
		return getColorByRarity(rootDataJs.rarity) + "[" + LangUtil.getTrue(rootDataJs, (int)LangKey.name) + "][-]";
	}


	/// <summary>
	/// Linear search of the current map's loaded monster prefabs by exact name match with the enum
	/// member's name. Null slots are skipped, and null comes back when the prefab is not loaded for
	/// this map.
	/// </summary>
	public static GameObject getMonsterPb(Monster_All_Pb name) {
		for (int i = 0; i < MyGameGolbal.curMapMonsterPb.Length; i++) {
			if (MyGameGolbal.curMapMonsterPb [i] != null && MyGameGolbal.curMapMonsterPb [i].name == name.ToString ()) {
				return MyGameGolbal.curMapMonsterPb [i];
			}
		}
		return null;
	}

    /// <summary>
    /// Same search as getMonsterPb, keyed by the big-pit enum.
    /// </summary>
    public static GameObject getMonsterPbForBigPit(Monster_All_Pb_For_BigPit name)
    {
        for (int i = 0; i < MyGameGolbal.curMapMonsterPb.Length; i++)
        {
            if (MyGameGolbal.curMapMonsterPb[i] != null && MyGameGolbal.curMapMonsterPb[i].name == name.ToString())
            {
                return MyGameGolbal.curMapMonsterPb[i];
            }
        }
        return null;
    }

    public static NpcDirection getPlayerMoveDir() {
		// Diagonals are tested before single keys, so any two held keys win over one. With W, S
		// and D all held, the W+D check comes first and returns en. No key held returns e, the
		// same as D alone.
		if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D)) {
			return NpcDirection.en;
		} else if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D)) {
			return NpcDirection.es;
		} else if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A)) {
			return NpcDirection.ws;
		} else if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A)) {
			return NpcDirection.wn;
		} else if (Input.GetKey(KeyCode.W)) {
			return NpcDirection.n;
		} else if (Input.GetKey(KeyCode.S)) {
			return NpcDirection.s;
		} else if (Input.GetKey(KeyCode.A)) {
			return NpcDirection.w;
		} else if (Input.GetKey(KeyCode.D)) {
			return NpcDirection.e;
		}
		return NpcDirection.e;
	}



	public static GameObject dropDanke(GameObject droper, Vector3 dropPos) {
		// 区分 传送门(地图1的第二个区域 大坑)；区域(大多数房间)；小骷髅(本来没有父)
		GameObject danke = null; // 播放特效的地方
		float moveY = 0.95f;

        // With weapon slot 1 active, the danke1 prefab is used and it falls farther (1.2 instead
        // of 0.95).
        if(MyGameGolbal.playerObj.weaponListObj.curNum == 1)
        {
            danke = UltimatePool.spawn(MyGameGolbal.danke1_pb);
            moveY = 1.2f;
        }
        else
        {
            danke = UltimatePool.spawn(MyGameGolbal.danke2_pb);
        }

        // Parent choice in order: the current room's blood node, then the current subway-train
        // room, then the dropper's own parent. The last case needs droper to be non-null.
        if (MyGameGolbal.curRoomLevelView != null) { // 大多数房间
			danke.transform.SetParent(MyGameGolbal.curRoomLevelViewBloodNode);
		} else if (MyGameGolbal.map_5_subway_train_main != null && MyGameGolbal.map_5_subway_train_main.isStart) {
			danke.transform.SetParent(MyGameGolbal.map_5_subway_train_main.getCurRoom().transform);
		} else {
			danke.transform.SetParent(droper.transform.parent); // 传送门 大坑
		}
		// Position is set after parenting, so the casing starts exactly at dropPos whatever the
		// parent.
		danke.transform.position = dropPos;

		danke.GetComponent<PlayNormalAnim>().playAnim(null);

		// 随机值
		float rndX = UnityEngine.Random.Range(-0.15f, 0.15f);
		// 第一步 先向上快速抛动
		float up_y = UnityEngine.Random.Range(0.2f, 0.35f);
		Vector3 up_pos = dropPos + new Vector3(0, up_y, 0);
		// Step one: rise 0.2 to 0.35 units over 0.2s. The planned steps below overlap this tween.
		danke.transform.DOMove(up_pos, 0.2f).SetEase(Ease.OutCubic);

		// 第二步 在落到地上
		// 多个子弹同时落地 间隔一点时间
		MyGameGolbal.globalTimeline.Plan(0.1f,()=>{
			if (danke != null) {
				// pos
				Vector3 pos_3 = danke.transform.position - new Vector3(rndX, moveY, 0);
				// Starts 0.1s in, while the rise is still under way, so the fall target is
				// measured from the mid-air point reached by then: down moveY and sideways by
				// -rndX (between -0.15 and 0.15).
				danke.transform.DOMove(pos_3, 0.25f).SetEase(Ease.OutBounce);
			}

		});

		// 落地音效
		MyGameGolbal.globalTimeline.Plan(0.08f,()=>{
			// The sound plays at 0.08s, just before the fall starts.
			AudioController.Play("danke");
		});


		// FastBeyond360 makes the tween turn through the full -450 degrees in 0.1s rather than
		// taking the shortest path.
		danke.transform.DORotate (new Vector3(0, 0, -450f), 0.1f, RotateMode.FastBeyond360).SetEase (Ease.Linear);

		// 落地后换层
		MyGameGolbal.globalTimeline.Plan(0.35f,()=>{
			if(danke != null){
				// Runs at 0.35s, when the 0.25s fall started at 0.1s has just ended, so the casing
				// moves to the dead_idx_2 layer once it lands.
				danke.GetComponent<SpriteRenderer>().sortingLayerName = "dead_idx_2";
			}

		});


		return danke;
	}

	//---------掉 骨头---------//
	public static int dropDeadBody(V_Monster monsterJs, DropBodyType dropBodyType) {
		// Returns how many pieces were spawned: 0 when blood levels 2, 3 or 5 are set, or when the
		// player is in the big pit.
		if (Build_Set.blood_level == 2 || Build_Set.blood_level == 3 || Build_Set.blood_level == 5) { // 低级的 不掉血
			return 0;
		}
		if (MyGameGolbal.playerObj.getCurAreaType() == Player_in_area_type.map_1_big_pit) { // 大坑里 不掉血
			return 0;
		}

		int makeCount = 0;
		// Integer Random.Range excludes the upper bound, so 1 to 3 pieces are spawned.
		makeCount =  UnityEngine.Random.Range(1, 4);
		for (int i = 0; i < makeCount; i++) {
			// Random body index in 0 to deadBodyArr.Length-1. The loop index becomes idx, which
			// spreads the pieces apart.
			dropOneDeadBody(monsterJs, UnityEngine.Random.Range(0, MyGameGolbal.deadBodyArr.Length), i);
		}

		return makeCount;
	}


	public static GameObject dropOneDeadBody(V_Monster monsterJs, int bodyArrIdx, int idx) {
		GameObject monster = monsterJs.gameObject;
		GameObject drop = UltimatePool.spawn(MyGameGolbal.deadBodyArr[bodyArrIdx]);
		// Starts at the monster's blood point, before parenting; SetParent below keeps that world
		// position.
		drop.transform.position = monsterJs.blood.transform.position;
		drop.GetComponent<PlayNormalAnim>().playAnim(null);

		// Unlike dropDanke and dropOneItem, there is no dropper-parent fallback here, so outside
		// rooms and the train the piece keeps whatever parent the pool gave it.
		if (MyGameGolbal.curRoomLevelView != null) { // 大多数房间
			drop.transform.SetParent(MyGameGolbal.curRoomLevelViewBloodNode);
		} else if (MyGameGolbal.map_5_subway_train_main != null && MyGameGolbal.map_5_subway_train_main.isStart) {
			drop.transform.SetParent(MyGameGolbal.map_5_subway_train_main.getCurRoom().transform);
		}


		//------ 角度 ------//
		GameObject playerObj = MyGameGolbal.playerViewJs.blood;
		// The player's blood point is used below to push pieces away from the player.
		Vector3 posPlayer = playerObj.transform.position;
		float randomX;
		float randomY;

		// In-place mode lands pieces beside the monster's box with small sideways steps. Integer
		// division pairs the indexes: idx 1 gives -0.02, idx 2 gives +0.02, idx 3 gives -0.04.
		if (MyGameGolbal.gb_is_drop_item_in_place) { // 原地掉落

			Vector3 dropEndPos = monsterJs.box.transform.position;
			if (idx == 0) {
				dropEndPos = dropEndPos + new Vector3 (0, UnityEngine.Random.Range (-0.03f, -0.05f), 0);
			} else {
				if (idx % 2 == 0) {
					dropEndPos = dropEndPos + new Vector3 ((idx + 1) / 2 * 0.02f, UnityEngine.Random.Range (-0.01f, -0.04f), 0);
				} else {
					dropEndPos = dropEndPos + new Vector3 ((idx + 1) / 2 * -0.02f, UnityEngine.Random.Range (-0.01f, -0.04f), 0);
				}
			}
			// Rises over 0.4s to the end x and 0.4 above the start. At 0.3s a 1s bounce to
			// dropEndPos takes over from wherever the piece is.
			drop.transform.DOMove (new Vector3(dropEndPos.x, drop.transform.position.y + 0.4f, 0f), 0.4f).SetEase (Ease.OutCubic);
			MyGameGolbal.globalTimeline.Plan(0.3f, ()=>{
				if(drop != null){
					drop.transform.DOMove(dropEndPos, 1f).SetEase(Ease.OutBounce);
				}
			});

		} else {

			// 掉完骨头以后停留的 姿势
			if ((idx + 1) % 2 == 0) { // 第 0 个是 特殊情况
				// Odd idx goes right and even idx goes left, with integer-division steps: idx 0
				// gives -0.3, idx 1 gives +0.3, idx 2 gives -0.6, each plus 0 to 0.15 of jitter.
				randomX = (idx + 2) / 2 * 0.3f + UnityEngine.Random.Range(0f, 0.15f);
				randomY = UnityEngine.Random.Range(-0.4f, 0.2f);
			} else {
				randomX = (idx + 2) / 2 * -0.3f + UnityEngine.Random.Range(0f, 0.15f);
				randomY = UnityEngine.Random.Range(-0.4f, 0.2f);
			}

			// Lift is 0.25 - randomY, so 0.05 to 0.65. The piece is also moved 0.16 units along
			// the direction from the player to the piece, away from the player.
			Vector3 upPos = drop.transform.position + new Vector3 (randomX, 0.25f - randomY, 0f) - (posPlayer - drop.transform.position).normalized * 0.16f;

			drop.transform.DOMove (upPos, 0.2f).SetEase (Ease.OutCubic);
			MyGameGolbal.globalTimeline.Plan(0.2f, ()=>{
				if(drop != null){
					// Runs at 0.2s, when the rise ends: the piece bounces down one unit from
					// wherever it is.
					Vector3 downPos = drop.transform.position - new Vector3(0, 1, 0);
					drop.transform.DOMove(downPos, 0.2f).SetEase(Ease.OutBounce);
				}

			});
		}




		return drop;
	}
	///骨头


	//------掉落物---------//
	//只是 掉落 不播放 掉落声音
	public static int dropItem(GameObject droper, DropSerObj dropSerObj) {
		// Each item is planned 0.12s after the previous one, the first at 0.001s. The returned
		// count is known before any item has spawned.
		for (int i = 0; i < dropSerObj.dropList.Count;  i++) {
			
			CollectObj collectObj = dropSerObj.dropList [i];
			int idx = i;
			// collectObj and idx are copied into per-iteration locals, because a C# for-loop
			// variable is shared and every closure would otherwise see its final value. If droper
			// is gone when a step fires, that item is not spawned.
			MyGameGolbal.globalTimeline.Plan(0.001f + i*0.12f, ()=>{
				if(droper != null){
					dropOneItem(droper, collectObj, idx);
				}
			});
		}

		return dropSerObj.dropList.Count;
	}



	/** 掉落 **/
	public static GameObject dropOneItem(GameObject droper, CollectObj collectObj, int idx) {
		// The prefab comes from someItemPbDict when present. Otherwise it is loaded from
		// Resources/LoadPrefab/DropItem/item_<pb_key> on every call, since the result is not
		// cached here.
		GameObject drop;
		if (MyGameGolbal.someItemPbDict.ContainsKey (collectObj.baseData.pb_key)) {
			drop = UltimatePool.spawn (MyGameGolbal.someItemPbDict [collectObj.baseData.pb_key]);
		} else {
			drop = UltimatePool.spawn (UnityEngine.Resources.Load ("LoadPrefab/DropItem/item_" + collectObj.baseData.pb_key) as GameObject);
		}
			
		V_Collect collectJs = drop.GetComponent<V_Collect>();
		collectJs.setCollectObj(collectObj);
        collectJs.droper = droper;
		// 判断当前 掉落物 是否是房间内的
		collectJs.isInRoom = false;
		// isInRoom is true only when parented to the room level view. The train and dropper-parent
		// cases leave it false.
		if (MyGameGolbal.curRoomLevelView != null) { // 在房间里
			drop.transform.SetParent(MyGameGolbal.curRoomLevelView.transform);
			collectJs.isInRoom = true;
		} else if (MyGameGolbal.map_5_subway_train_main != null && MyGameGolbal.map_5_subway_train_main.isStart) {
			drop.transform.SetParent(MyGameGolbal.map_5_subway_train_main.getCurRoom().transform);
		} else {
			drop.transform.SetParent(droper.transform.parent);
		}

		bool isMachineDrop = false;
		Vector3 dropEndPos = Vector3.zero;
		// The start point depends on the dropper: tag destroy_tag, tag monster_tag, then an
		// M_little_1 component, then a V_Search component, else the dropper's own position.
		// dropEndPos stays zero unless set here, and that choice decides which arc runs below.
		if (droper.tag == "destroy_tag") {
			V_Destroy destroyJs = droper.GetComponent<V_Destroy>();
			if (destroyJs.dropPointStart != null) {
				drop.transform.position = destroyJs.dropPointStart.position;
				dropEndPos = destroyJs.dropPointEnd.position;
			} else if (destroyJs.dropPoint != null) {
				drop.transform.position = destroyJs.dropPoint.position;
			} else {
				drop.transform.position = destroyJs.blood.transform.position;
			}

			// 开始 判断机器掉物
			if (destroyJs.prefab_Name == Destroy_All_Pb.cup) {
				// Cup destroyables count as machine drops, which later shortens the free fall to
				// 0.5.
				isMachineDrop = true;
			}
		} else if (droper.tag == "monster_tag") {
			V_Monster monsterJs = droper.GetComponent<V_Monster>();
			if (monsterJs.isBigBoss()) {
				collectJs.isBossDrop = true;
				//如果是boss1-6需要特殊设置
				if(droper.name.IndexOf("boss1") >= 0 || droper.name.IndexOf("boss2") >= 0 || droper.name.IndexOf("boss6") >= 0) {
					// Bosses whose names contain boss1, boss2 or boss6 start 1.5 units below their
					// blood point.
					drop.transform.position = monsterJs.blood.transform.position - new Vector3(0, 1.5f, 0);
				} else {
					drop.transform.position = monsterJs.blood.transform.position;
				}
			} else {
				collectJs.isBossDrop = false;
				drop.transform.position = monsterJs.blood.transform.position;
			}

			// Monsters always set a nonzero end point here, so they take the direct-landing path
			// below.
			dropEndPos = monsterJs.box.transform.position;
			if (MyGameGolbal.gb_is_drop_item_in_place) { // 在原地掉落
				if (idx == 0) {
					dropEndPos = dropEndPos + new Vector3 (0, UnityEngine.Random.Range (-0.03f, -0.05f), 0);
				} else {
					// Alternating offsets with integer division: in-place steps are 0.07 (idx 1
					// gives -0.07, idx 2 gives +0.07, idx 3 gives -0.14), the other mode uses 0.2
					// steps.
					if (idx % 2 == 0) {
						dropEndPos = dropEndPos + new Vector3 ((idx + 1) / 2 * 0.07f, UnityEngine.Random.Range (-0.01f, -0.04f), 0);
					} else {
						dropEndPos = dropEndPos + new Vector3 ((idx + 1) / 2 * -0.07f, UnityEngine.Random.Range (-0.01f, -0.04f), 0);
					}
				}
			} else {
				if (idx == 0) {
					dropEndPos = dropEndPos + new Vector3 (0, UnityEngine.Random.Range (-0.05f, -0.2f), 0);
				} else {
					if (idx % 2 == 0) {
						dropEndPos = dropEndPos + new Vector3 ((idx + 1) / 2 * 0.2f, UnityEngine.Random.Range (0, -0.2f), 0);
					} else {
						dropEndPos = dropEndPos + new Vector3 ((idx + 1) / 2 * -0.2f, UnityEngine.Random.Range (0, -0.2f), 0);
					}
				}
			}
		} else if (droper.GetComponent<M_little_1>() != null) {
			M_little_1 monsterJs = droper.GetComponent<M_little_1>();
			drop.transform.position = monsterJs.blood.transform.position;
		} else if (droper.GetComponent<V_Search>() != null) {
			V_Search searchJs = droper.GetComponent<V_Search>();
			drop.transform.position = searchJs.dropPointStart.position;
			dropEndPos = searchJs.dropPointEnd.position;
		} else {
			drop.transform.position = droper.transform.position;
		}

	

		float moveX = 0;
		float downMoveY = 1f;
		// Nonzero dropEndPos: rise over 0.4s toward its x, then land exactly on it. Zero: rise by
		// moveX plus 0.4 to 0.7, then fall downMoveY from wherever the item is at 0.3s.
		if (dropEndPos != Vector3.zero) {
			drop.transform.DOMove (new Vector3(dropEndPos.x, drop.transform.position.y + 0.4f, 0f), 0.4f).SetEase (Ease.OutCubic);
		} else {
			if (idx == 0) {
				moveX = 0;
			} else {
				if (MyGameGolbal.gb_is_drop_item_in_place) {
					if (idx % 2 == 0) {
						// Same alternating pattern as above: 0.08 steps in place, 0.25 otherwise.
						moveX = (idx + 1) / 2 * 0.08f;
					} else {
						moveX = (idx + 1) / 2 * -0.08f;
					}
				} else {
					if (idx % 2 == 0) {
						moveX = (idx + 1) / 2 * 0.25f;
					} else {
						moveX = (idx + 1) / 2 * -0.25f;
					}
				}
			}
			drop.transform.DOMove(drop.transform.position + new Vector3(moveX, UnityEngine.Random.Range(0.4f, 0.7f), 0f), 0.4f).SetEase(Ease.OutCubic);
			// Fall distance: 0.8 in place; otherwise 1, or 0.5 for machine drops, or 1.3 for
			// droppers named with boomCar_.
			if (MyGameGolbal.gb_is_drop_item_in_place) {
				downMoveY = 0.8f;
			} else {
				downMoveY = 1f;
				if (isMachineDrop) {
					downMoveY = 0.5f;
				} else {
					if (droper.name.IndexOf ("boomCar_") >= 0) {
						downMoveY = 1.3f;
					}
				}
			}

		}
		// Starts at 0.3s, before the 0.4s rise finishes, so the bounce begins from a mid-rise
		// position.
		MyGameGolbal.globalTimeline.Plan(0.3f, ()=>{
			if(drop != null){
				Vector3 downPos;
				if (dropEndPos != Vector3.zero) {
					downPos = dropEndPos;
				} else {
					downPos = drop.transform.position - new Vector3 (0f, downMoveY, 0f);
				}
				drop.transform.DOMove(downPos, 1f).SetEase(Ease.OutBounce);
			}
		});


		// The drop sound plays at 0.6s and, unlike the other steps, does not check whether the
		// drop still exists.
		MyGameGolbal.globalTimeline.Plan(0.6f, ()=>{
			AudioUitl.dropPlay((string)collectObj.data_key);
		});


		return drop;
	}

	//-----------快速播放特效----------//
	public static GameObject fastPlayEffectPb(string name, GameObject tarObj, Vector3 scale) {
		// Linear search of effectPbArr by name, so the first prefab with that name wins. Returns
		// null when no name matches. With tarObj, the effect spawns under tarObj's parent; its
		// position is not set here.
		int i = 0;
		GameObject effectPbNow = null;
		GameObject resultEffect = null;
		for (i = 0; i < MyGameGolbal.effectPbArr.Length; i++) {
			GameObject item = MyGameGolbal.effectPbArr [i];
			if (item.name == name) {
				effectPbNow = item;
				break;
			}
		}
		if (effectPbNow != null) {
			if (tarObj == null) {
				resultEffect = UltimatePool.spawn (effectPbNow);
			} else {
				resultEffect = UltimatePool.spawn (effectPbNow, tarObj.transform.parent);
			}

			resultEffect.transform.localScale = scale;
		}
		return resultEffect;
	}
	///快速播放特效


	//------受击 ---------//
	static void setDestroyColor(SpriteRenderer sp, SpriteRenderer spWhite, string colorNow, Color initColor) {
		// White shows the separate overlay sprite one sorting order above the base sprite; the
		// reds and light_2 tint the base sprite; init hides the overlay and restores the color.
		// Any other name changes nothing.
		if (colorNow == "white") {
			spWhite.gameObject.SetActive(true);
			spWhite.sortingLayerName = sp.sortingLayerName;
			spWhite.sortingOrder = sp.sortingOrder + 1;
		} else if (colorNow == "red_1") {
			sp.color = new Color32(255, 71, 71, 255);
		} else if (colorNow == "red_2") {
			sp.color = new Color32(188, 61, 61, 255);
		} else if (colorNow == "light_2") {
			sp.color = new Color32(234, 249, 255, 255);
		} else if (colorNow == "init") {
			spWhite.gameObject.SetActive(false);
			sp.color = initColor;
		}
	}

	/// <summary>
	/// Picks entry 0 or 1 of row 4 (Random.Range excludes 2). A white flash lasts 0.08s and the
	/// others 0.12s, then the sprite is reset to init.
	/// </summary>
	public static void destroyHurtColorShine(SpriteRenderer sp, SpriteRenderer whiteSp, Color initColor, bool isNoWhite = false) {
		string[] colorArr;
		if(isNoWhite) {
			colorArr = Consts.Hurt_Rnd_Arr_no_white[4];
		} else {
			colorArr = Consts.Hurt_Rnd_Arr[4];
		}

		string colorNow = colorArr[UnityEngine.Random.Range(0, 2)];
		float waitSecond = 0.12f;
		if (colorNow == "white") {
			waitSecond = 0.08f;
		}

		if (sp != null) {
			setDestroyColor(sp, whiteSp, colorNow, initColor);
		}
		MyGameGolbal.globalTimeline.Plan(waitSecond, ()=>{
			// Only sp is re-checked when the reset fires; whiteSp is used as passed.
			if(sp != null){
				setDestroyColor(sp, whiteSp, "init", initColor);
			}
		});
	}

	/// <summary>
	/// Same flash timing as destroyHurtColorShine, but white swaps the material instead of using an
	/// overlay sprite. Big bosses use the table without white.
	/// </summary>
	public static void setHurtColor(SpriteRenderer sprite, Material materialInit, Color initColor, bool isBigBoss = false) {
		string[] colorArr = Consts.Hurt_Rnd_Arr[4];
		if(isBigBoss){
			colorArr = Consts.Hurt_Rnd_Arr_no_white[4];
		}

		string colorNow = colorArr[UnityEngine.Random.Range(0, 2)];
		float waitSecond = 0.12f;
		if (colorNow == "white") {
			waitSecond = 0.08f;
		}
		if (sprite != null) {
			setColor(sprite, colorNow, materialInit, initColor);
		}
		MyGameGolbal.globalTimeline.Plan(waitSecond, ()=>{
			if(sprite != null){
				setColor(sprite, "init", materialInit, initColor);
			}
		});
	}



	public static string convertLeftTime(float second) {
		int minute = Mathf.FloorToInt (second / 60);
		int _second = Mathf.FloorToInt (second % 60);
		if (second < 60) {
			_second = Mathf.FloorToInt (second); 
		}

		string result;
		if (minute > 0) {
			// Seconds are not zero-padded: 125.7 gives "2:5", and 45.9 gives "45s".
			result = minute + ":" + _second;
		} else {
			result = _second + "s";
		}
		return result;
	}


	/// <summary>
	/// Each type sets amplitude, duration and sometimes the shake count and the last ShakeNow
	/// argument, which is nonzero only for map_5_stone_ball. An unknown type keeps zero amplitude,
	/// 0.2s duration and the caller's count.
	/// </summary>
	public static void shakeCamera(string type, string objName = "", int count = 2) {
		float duration_chuizi = 0.2f;
		float s_chuizi = 0;
		Vector2 rndChuizi = new Vector2 (0f, 0f);
		if (type == "shoot") { // 普通射击
			duration_chuizi = 0.2f;
			rndChuizi = new Vector2 (0.015f, 0.015f);
		} else if(type == "shoot_penzi"){
			duration_chuizi = 0.06f;
			rndChuizi = new Vector2 (0.12f, 0.12f);
		} else if (type == "playerHurt") {
			duration_chuizi = 0.06f;
			rndChuizi = new Vector2 (0.09f, 0.09f);
		} else if (type == "race_car_Hurt") { // 赛车撞到玩家
			duration_chuizi = 0.3f;
			rndChuizi = new Vector2 (0.12f, 0.12f);
		} else if (type == "fire_boom_Hurt") { // 火和爆炸伤害
			duration_chuizi = 0.3f;
			rndChuizi = new Vector2 (0.15f, 0.15f);
		} else if (type == "car_boom") { // 自爆车
			duration_chuizi = 0.3f;
			rndChuizi = new Vector2 (0.18f, 0.18f);
		} else if (type == "boomCar_boom") { // 自爆车300%
			duration_chuizi = 0.8f;
			rndChuizi = new Vector2 (0.2f, 0.2f);
			// Presets that assign count override the caller's value, so the count argument only
			// matters for presets that leave it alone.
			count = 7;
		} else if (type == "train_boom") { //red_train 爆炸
			duration_chuizi = 0.3f;
			rndChuizi = new Vector2 (0.15f, 0.15f);
		} else if (type == "other_boom") { // 其他爆炸伤害
			duration_chuizi = 0.3f;
			rndChuizi = new Vector2 (0.11f, 0.11f);
		} else if (type == "bigPit_build_move") { // 大坑玩家传送时的小震动，不受遮罩影响
			duration_chuizi = 3f;
			rndChuizi = new Vector2 (0.02f, 0.02f);
		} else if (type == "near_box_attack") { // 近战打到物品
			duration_chuizi = 0.2f;
			rndChuizi = new Vector2 (0.095f, 0.095f);
		} else if (type == "monster_hurt_by_shoot") { // 怪物被射中
			duration_chuizi = 0.2f;
			rndChuizi = new Vector2 (0.04f, 0.04f);
			count = 3;
		} else if (type == "boss_move") { // boss移动
			duration_chuizi = 0.2f;
			rndChuizi = new Vector2 (0.04f, 0.04f);
			count = 2;
		} else if (type == "boss_attack") { // boss 近战攻击 比如叫，震动两下，出招-重击地面震动，
			duration_chuizi = 0.8f;
			rndChuizi = new Vector2 (0.1f, 0.1f);
			count = 6;
		} else if (type == "boss_skill2") { // boss 技能2 进入减速区域，经常用到
			duration_chuizi = 1f;
			rndChuizi = new Vector2 (0.09f, 0.09f);
			count = 8;
		} else if (type == "boss_skill4") { // boss 技能4 大招
			duration_chuizi = 1f;
			rndChuizi = new Vector2 (0.2f, 0.2f);
			count = 4;
		} else if (type == "boss_skill7") { // boss 技能7 每个地面该震动一下
			duration_chuizi = 0.15f;
			rndChuizi = new Vector2 (0.06f, 0.06f);
			count = 2;
		} else if (type == "map_5_stone_ball") { // 石头球撞墙
			duration_chuizi = 4f;
			rndChuizi = new Vector2 (0.3f, 0.3f);
			count = 12;
			s_chuizi = 0.3f;
		}

		MyGameGolbal.cameraShake.ShakeNow (rndChuizi, duration_chuizi, count, s_chuizi);
	}


	// 计算 一个 碰撞点的做法 说的是 第一个 还理论上的 点
	public static Vector3 getCollPoint(Vector3 startPos, Vector3 tarPos, Vector3 atkPos) { // atkPos 射击点
		// Tries atkPos first, then diagonal offsets of ±0.05 and ±0.12. A probe counts only if the
		// first collider hit on the two hurt layers sits at tarPos (Unity's Vector3 == allows a
		// tiny tolerance). The hit point is returned.
		Vector3[] calcPointArr = new Vector3[] {atkPos, atkPos + new Vector3(0.05f, 0.05f, 0f), 
			atkPos + new Vector3(-0.05f, -0.05f, 0f), atkPos + new Vector3(0.12f, 0.12f, 0f),
			atkPos + new Vector3(-0.12f, -0.12f, 0f)
		};
		
		for (int i = 0; i < 5; i++) { // 如果射击角度 能打到 说明 更好
			Vector3 calcPos = calcPointArr [i];
			Vector3 to = calcPos - startPos;
			float distance = Vector3.Distance (startPos, calcPos);

			// Shift binds tighter than |, so the mask has both layer bits set. Each ray stops at
			// its probe point.
			RaycastHit2D hitLine = Physics2D.Raycast(startPos, to, distance, 1 << LayerMask.NameToLayer("monsterHurtLayer") | 1 << LayerMask.NameToLayer("destroyHurtLayer"));
			if (hitLine.collider != null && hitLine.transform.position == tarPos) { // 打中了 并 且 是 物体 返回
				return hitLine.point;
			}
		}


		Vector3 toResult = tarPos - startPos;
		float distanceResult = Vector3.Distance (startPos, tarPos);

		// Fallback: a ray toward tarPos, twenty times the distance, that accepts any collider on
		// those layers.
		RaycastHit2D hitResult = Physics2D.Raycast (startPos, toResult, distanceResult * 20, 1 << LayerMask.NameToLayer ("monsterHurtLayer") | 1 << LayerMask.NameToLayer ("destroyHurtLayer"));
		if (hitResult.collider != null) { // 打中了 并 且 是 物体 返回
			return hitResult.point;
		}

		// Vector3.zero is the no-hit result, so callers must treat it as a miss.
		return Vector3.zero;
	}


	/// <summary>
	/// The z of both inputs is ignored and the result always has z = 0.
	/// </summary>
	public static Vector3 midForTwoPos(Vector3 a, Vector3 b) {
		return new Vector3((a.x + b.x) / 2f, (a.y + b.y) / 2f, 0f);
	}


	//---角度---//
	public static float Angle3Pos(Vector3 yuandian, Vector3 first, Vector3 second) {
		// Unsigned angle from the dot product over the lengths, in degrees 0 to 180, made negative
		// when second is above the origin. Origin (0,0), first (1,0), second (0,1): dot 0, angle
		// 90, second above, so -90. A zero-length vector gives NaN.
		float x1 = first.x - yuandian.x;
		float y1 = first.y - yuandian.y;
		float x2 = second.x - yuandian.x;
		float y2 = second.y - yuandian.y;

		float dp = x1 * x2 + y1 * y2;

		float len1 = Mathf.Sqrt(x1 * x1 + y1 * y1);
		float len2 = Mathf.Sqrt(x2 * x2 + y2 * y2);

		float x = dp / (len1 * len2);

		double angle = Mathf.Acos(x) * 180 / 3.1415926535897;

		if (second.y > yuandian.y) {
			angle = -angle;
		}

		// The double result is returned as a float.
		return float.Parse(angle.ToString());
	}
	///角度


	private static void setColor(SpriteRenderer sprite, string colorNow, Material materialInit, Color initColor) {
		// The material-swapping counterpart of setDestroyColor: white swaps in
		// MyGameGolbal.materialWhite, and init puts back the original material before the color.
		if (colorNow == "white") {
			sprite.material = MyGameGolbal.materialWhite;
		} else if (colorNow == "red_1") {
			sprite.color = new Color32(255, 71, 71, 255);
		} else if (colorNow == "red_2") {
			sprite.color = new Color32(188, 61, 61, 255);
		} else if (colorNow == "light_2") {
			sprite.color = new Color32(234, 249, 255, 255);
		} else if (colorNow == "init") {
			Util.checkMaterial(materialInit, sprite);
			sprite.color = initColor;
		}
	}
	///受击

	public static void checkMaterial(Material materialInit, SpriteRenderer sprite) {
		// Assigns only when the current material differs from materialInit.
		if (sprite.material != materialInit) {
			sprite.material = materialInit;
		}
	}


	// 当前 pos 是 否在 镜头内 需要震动 
	public static bool isShakeScreen(Vector3 pos) {
		// Within 8 world units of the player view counts as on screen. Unlike fromToPlayer, there
		// is no null check on the player view.
		float dis = Vector3.Distance (pos, MyGameGolbal.playerView.transform.position);
		if (dis < 8) {
			return true;
		}
		return false;
	}

	public static float fromToPlayer(Vector3 pos) {
		// 999 stands in for "very far" when there is no player view, so distance checks fail.
		if (MyGameGolbal.playerView == null) { return 999f;}
		return Vector3.Distance (pos, MyGameGolbal.playerViewJs.blood.transform.position);
	}


	public static float fromToPos(Vector3 pos1, Vector3 pos2) {
		return Vector3.Distance (pos1, pos2);
	}


	public static Vector3 getLivePosByFoot(GameObject obj, Vector3 point) {
		//  point 是在 foot 下的位置
		SpriteRenderer rende = obj.GetComponent<SpriteRenderer>();
		// Raises the foot point by half the sprite's world height and lowers it by the floor
		// height. Foot y 1, height 2, floor 0.3 gives 1.7. z is forced to 0.
		float livePosY = point.y + rende.bounds.size.y * 0.5f - obj.GetComponent<SortLiveUtil>().m_floorHeight;
		return new Vector3(point.x, livePosY, 0);
	}

	//------装备唯一编号 出 售要小心 JSON 的 编号不同 可能导致 丢失 ------//
	public static string genItemLocalKey() {
		// Reads, increments and saves the stored counter before returning, so the next call gets a
		// new key: a stored 41 yields lk_42.
		long idx = ObscuredPrefs.GetLong (Consts.const_localstorge_key + "item_local_key_idx");
		idx++;
		ObscuredPrefs.SetLong (Consts.const_localstorge_key + "item_local_key_idx", idx);
		string key = "lk_" + idx;
		return key;
	}

	public static void updatePlayerHandOrder()
    {
        // The body's sorting order anchors the hands. Direction 3 puts them behind the body, any
        // other direction in front.
        int playerOrder = MyGameGolbal.playerViewJs.sp.sortingOrder;
        int playerDir = MyGameGolbal.playerViewJs.v_playerInput.playerDir;
        if(MyGameGolbal.playerViewJs.playerHandSp != null)
        {
            // Single hand: one below the body for direction 3, one above otherwise. Each write
            // happens only when the value differs.
            if(playerDir == 3)
            {
                if(MyGameGolbal.playerViewJs.playerHandSp.sortingOrder != (playerOrder - 1))
                {
                    MyGameGolbal.playerViewJs.playerHandSp.sortingOrder = playerOrder - 1;
                }
            }
            else
            {
                if(MyGameGolbal.playerViewJs.playerHandSp.sortingOrder != (playerOrder + 1))
                {
                    MyGameGolbal.playerViewJs.playerHandSp.sortingOrder = playerOrder + 1;
                }
            }
        }

        // Two-hand rig: A and B sit at -2 and -1 for direction 3, and at +2 and +3 otherwise. B is
        // assumed to exist whenever A does.
        if(MyGameGolbal.playerViewJs.playerHand_A_Sp != null)
        {
            if(playerDir == 3)
            {
                if(MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingOrder != (playerOrder - 2))
                {
                    MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingOrder = playerOrder - 2;
                }
                if (MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingOrder != (playerOrder - 1))
                {
                    MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingOrder = playerOrder - 1;
                }
            }
            else
            {
                if (MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingOrder != (playerOrder + 2))
                {
                    MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingOrder = playerOrder + 2;
                }
                if (MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingOrder != (playerOrder + 3))
                {
                    MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingOrder = playerOrder + 3;
                }
            }
        }
    }

	//--------更新层级---------//
	public static void updateOrderBySort(SortLiveUtil live, int sortTip) {

		// Inactive objects are skipped entirely, so their children keep their old orders until
		// they are active again.
		if (!live.gameObject.activeSelf) {
			return; // 如果是 鬼王随从 博士 小怪等 放在 队列里 的 这些对象都应该置为 unActive 的对象
		}


		// A player whose order already equals sortTip falls through to the else branch, where the
		// sp comparison and the vBuildBackSort update still run.
		if (live.tag == "player_tag" && sortTip != MyGameGolbal.playerViewJs.sp.sortingOrder) { // 只有玩家需要层级变更
			MyGameGolbal.playerViewJs.sp.sortingOrder = sortTip; // 玩家's 层级 走 group 里的
            updatePlayerHandOrder();

        } else {
			// Children are re-sorted only when the main order actually changes, so unchanged
			// objects cost one comparison.
			if (live.sp.sortingOrder != sortTip) {
				live.sp.sortingOrder = sortTip;
				if (live.tag == "monster_tag") {
					if (live.vMonster.isBoss() && live.vMonster.block_effect.activeSelf) {
						// For bosses with an active block effect, the effect draws 19 above the
						// body and its bars draw 1 above.
						live.vMonster.block_effect_sp.sortingOrder = sortTip + 19;
						if (live.vMonster.blockHpBarSp != null) {
							live.vMonster.blockHpBarSp.sortingOrder = sortTip + 1;
							live.vMonster.blockHpBarFlipSp.sortingOrder = sortTip + 1;
						}
					}
					// boss8 是 通过 播放 order 动画 绘制 状态
					if (live.vMonster.skill_8_line_sp != null) {
						// The skill-8 line draws two below the monster.
						live.vMonster.skill_8_line_sp.sortingOrder = sortTip - 2;
					}

					if (live.vMonster.hpBarSp.gameObject.activeSelf) {
						live.vMonster.hpBarSp.sortingOrder = sortTip + 1;
					}
					if (live.vMonster.hpBarFlipSp.gameObject.activeSelf) {
						live.vMonster.hpBarFlipSp.sortingOrder = sortTip + 1;
					}
				} else {
					if(live.v_search != null) {
						if(live.v_search.lastOrder != sortTip) {
							
							live.v_search.lastOrder = sortTip; // 搜索物 基点

							// Search children use sortTip + 20 as their base: with sortTip 100,
							// searchSp gets 169 when there is a shine anim, and visible items get
							// 121, 122 and so on.
							int orderNow = live.v_search.lastOrder + 20; // 20 -- 保险箱 掉落物 下 的基准点

							if(live.v_search.shineAnim != null) {
								live.v_search.searchSp.sortingOrder = orderNow + 49;
							}

							for (int i = 0; i < live.v_search.itemShowSpArr.Count; i++) {
								SpriteRenderer itemSp = live.v_search.itemShowSpArr [i];
								// Inactive items are removed from the list for good. i is stepped
								// back so the element that shifts into this slot is not skipped.
								if (!itemSp.gameObject.activeSelf || !itemSp.gameObject.activeInHierarchy) {
									live.v_search.itemShowSpArr.Remove (itemSp);
									i--;
									continue;
								}

								orderNow += 1;
								itemSp.sortingOrder = orderNow;
							}
						}
					} else if (live.childSort != null && (live.childSort.lastOrder != sortTip)) {
						live.childSort.lastOrder = sortTip;
						// Child-sort items count up from sortTip + 81. Inactive ones are skipped
						// but kept in the list, and they do not use up an order value.
						int orderNow = live.childSort.lastOrder + 80;
						for (int i = 0; i < live.childSort.itemShowSpArr.Count; i++) {
							SpriteRenderer itemSp = live.childSort.itemShowSpArr [i];
							if (!itemSp.gameObject.activeSelf) {
								continue;
							}

							orderNow += 1;
							itemSp.sortingOrder = orderNow;
						}
					}
				}
			}


			// Runs on every call for non-player objects, whether or not the order changed.
			if (live.vBuildBackSort != null) {
				// 判断 ShowType 然后显示 和 隐藏
				live.vBuildBackSort.updateChildShow ();
			}
		}

	}


}
