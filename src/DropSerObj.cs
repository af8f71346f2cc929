/*
 * Builds the list of items that one defeated enemy drops, all resolved once in the constructor
 * from a drop table row loaded by key. The constructor picks the table key and flags a big or
 * little boss from substrings of it. It then runs weighted rolls (dropAnyTimes, dropOnceNow,
 * getOneRate, getRateInside, rollItem) that append to dropList. After that, fixed special drops
 * from dropSpeical and dropOneSpeical are inserted at the front. Roll weights read the player's
 * bonus rates and level through MyGameGolbal.playerObj, so that object must exist before
 * construction.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GameDataEditor;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class DropSerObj
{
	/// <summary>
	/// Drop table row for data_key; its rate, drop_times and special drop strings drive most of the
	/// rolls.
	/// </summary>
	public GDEDropRootData baseData;
	public ObscuredString data_key;
	/// <summary>
	/// Result of construction: special drops are inserted at index 0 and rolled drops are appended
	/// at the end.
	/// </summary>
	public List<CollectObj> dropList = new List<CollectObj>();
	/// <summary>
	/// Pipe-separated name,count list of extra drops, or "null" when there is none or when the
	/// caller's value was a drop_key_ redirect.
	/// </summary>
	private string speical_key;
	/// <summary>
	/// Counts rolls that landed on category 5, the equipment and weapon category.
	/// </summary>
	private int isHasDropEquipCount;
	private bool isBigBoss;
	private bool isLittleBoss;
	/// <summary>
	/// Difficulty; speical_drop2 to speical_drop5 apply only when it is 1, and it also forms the
	/// chapter key for big bosses.
	/// </summary>
	private int difficult;
	/// <summary>
	/// Level of the source, compared with the player's level to gate boss bonus drops.
	/// </summary>
	private int level;

	public DropSerObj (string key, int difficult, string speical_key = "null", int level = 0)
	{
		// A "null" or empty key becomes drop_null, which still loads a table row but skips every
		// drop below.
		if (key == "null" || key == string.Empty) {
			key = "drop_null";
		}
		this.difficult = difficult;
		this.level = level;
		// A special key containing drop_key_ redirects the table: the nine characters of that
		// prefix are cut off and the rest becomes data_key, so drop_key_abc loads row abc and no
		// extra special list is kept.
		if (speical_key.IndexOf ("drop_key_") >= 0) {
			data_key = speical_key.Substring (9, speical_key.Length - 9);
			this.speical_key = "null";
		} else {
			data_key = key;
			this.speical_key = speical_key;
		}
		baseData = new GDEDropRootData (data_key);

		// Both flags must be set before any roll, because getRateInside and dropSpeical branch on
		// them.
		this.isBigBoss = isBigBossDrop ();
		this.isLittleBoss = isLittleBossDrop ();
		// The test uses the original key, so a redirect through speical_key still drops nothing
		// when key was "null" or "0". Rolling errors are logged and swallowed so that special
		// drops still run; dropSpeical itself is not guarded.
		if (key != "drop_null" && key != "0") {
			try {
				dropAnyTimes ();
			} catch (Exception ex) {
				Debug.Log (" key =  " + key + " error:" + ex);
			}
			dropSpeical ();
		}
	}

	private bool isBigBossDrop ()
	{
		string strWord = data_key;
		// The substring may sit anywhere in the key; a key holding only gb_little_boss does not
		// set this flag.
		if (strWord.IndexOf ("gb_boss") >= 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 是否是超级boss
	/// </summary>
	private bool isLittleBossDrop ()
	{
		string strWord = data_key;
		if (strWord.IndexOf ("gb_little_boss") >= 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds one drop written as name|count; entries without exactly one pipe are ignored and part_
	/// entries are skipped. A drop_once entry drops only after the boss has been killed the
	/// required number of times; its six-character id follows the ten-character drop_once_ prefix.
	/// A nonzero const_count replaces the table count.
	/// </summary>
	private void dropOneSpeical (string speical_drop, int const_count = 0)
	{
		string[] strA = speical_drop.Split ('|');
		if (strA.Length == 2) {
			if (speical_drop.IndexOf ("part_") >= 0) {
			} else if (speical_drop.IndexOf ("drop_once") >= 0) {
				string BOSS_UID = strA [0].Substring (10, 6);
				int need_all_kill_count = 1;//需要杀死该uid的boss几次才能掉落
				if (MyGameGolbal.Double_Boss_No_Dead_Count > 0) {
					//如果有无敌boss，则需要杀死2次boss，成就才能点亮
					need_all_kill_count = 2;
				}
				if (Util.getLifeOnceTip (BOSS_UID, need_all_kill_count)) {
					//该boss击杀指定次数后才点亮该钥匙成就
					string newdrop = strA [0].Substring (17, strA [0].Length - 17);
					CollectObj collectObj = new CollectObj (newdrop, int.Parse (strA [1]));
					dropList.Insert (0, collectObj);
				}
			} else {
				int dropcount = 0;
				if (const_count != 0) {
					dropcount = const_count;
				} else {
					if (strA [1].IndexOf ('~') >= 0) {
						//随机数必须定义 如 1~5
						string[] randomAll = strA[1].Split ('~');
						// Integer Range excludes its max, so the +1 makes both ends possible: 1~5
						// gives 1 to 5.
						dropcount = UnityEngine.Random.Range (int.Parse (randomAll [0]), int.Parse (randomAll [1]) + 1);
					} else {
						//结果为0判断
						dropcount = int.Parse (strA [1]);
					}
				}
				// A zero count, whether from the table or from the roll, adds nothing.
				if (dropcount == 0) {
					return;
				}
				CollectObj	collectObj = new CollectObj (strA [0], dropcount);
				dropList.Insert (0, collectObj);
			}

		}
	}

	/// <summary>
	/// Adds fixed drops in this order: the caller's special list, the table's speical_drop slots,
	/// then boss extras from chapter data and from the player's global boss drop strings.
	/// </summary>
	private void dropSpeical ()
	{
		//1.创捷特殊掉落物
		if (speical_key != "null" && speical_key != string.Empty) {
			// Entries are separated by | and each is name,count; entries without exactly one comma
			// are ignored.
			string[] strAll = speical_key.Split ('|');
			// Set by a null_other entry; while it is set, a later entry can clear everything
			// already in dropList, including rolled drops.
			bool isOnly = false;
			for (int j = 0; j < strAll.Length; j++) {
				//ex:a,1
				string[] strA = strAll [j].Split (',');
				if (strA.Length == 2) {
					if (strA [0] == "null_other") {
						//如果drop_key_shishu_1中掉落类型值为null_other表示该掉落为默认掉落类型
						isOnly = true;
						continue;
					}
					if (strA [0].IndexOf ("drop_once_") >= 0) {
						//boss有2个状态，如果未建立则不会掉，如果已建立则每次随机掉落
						string BOSS_UID = strA [0].Substring (10, 6);
						// Unlike dropOneSpeical, a single kill is enough here.
						if (Util.getLifeOnceTip (BOSS_UID, 1)) {
							if (isOnly) {
								//1|shishu_drop_aalc_4|10  表示不掉null 10个
								dropList.Clear ();
							}
							string newdrop = strA [0].Substring (17, strA [0].Length - 17);
							CollectObj		collectObj = new CollectObj (newdrop, int.Parse (strA [1]));
							dropList.Insert (0, collectObj);
						}
					} else {
						// Normal entries clear the list only when they are the second entry, so
						// null_other must come first for the clear to replace the rolled drops.
						if (isOnly && j == 1) {
							//1|shishu_drop_aalc_4|10  1表示只掉落指定物体，不掉落null
							dropList.Clear ();
						}

							CollectObj		collectObj = new CollectObj (strA [0], int.Parse (strA [1]));
							dropList.Insert (0, collectObj);
					}
				}
			}
		}
		//2.创建掉落物
		if (baseData.speical_drop1 != "0" && baseData.speical_drop1 != null) {
			dropOneSpeical (baseData.speical_drop1);
		}
		if (difficult == 1) {
			if (baseData.speical_drop2 != "0" && baseData.speical_drop2 != null) {
				dropOneSpeical (baseData.speical_drop2);
			}
			if (baseData.speical_drop3 != "0" && baseData.speical_drop3 != null) {
				dropOneSpeical (baseData.speical_drop3);
			}
			if (baseData.speical_drop4 != "0" && baseData.speical_drop4 != null) {
				dropOneSpeical (baseData.speical_drop4);
			}
			if (baseData.speical_drop5 != "0" && baseData.speical_drop5 != null) {
				dropOneSpeical (baseData.speical_drop5);
			}
		}

		if (isBigBoss) {
			int currentBossId = 1;
			string strWord = data_key;
			// The boss number is read from fixed positions of data_key. It is two digits at index
			// 3 when the first underscore is at index 5, otherwise one digit at index 3; e.g.
			// abc12_x gives 12.
			if (strWord.IndexOf ("_") == 5) {
				currentBossId = int.Parse (strWord.Substring (3, 2));
			} else {
				currentBossId = int.Parse (strWord.Substring (3, 1));
			}
			// Chapter row for this difficulty and boss, e.g. difficulty 1 and boss 12 read
			// chapter_1_12; its s_item slots add chapter-specific drops.
			GDEChapterRootData chapterData = new GDEChapterRootData ("chapter_" + difficult + "_" + currentBossId);
			//掉落章节中附加掉落
			if (chapterData.s_item_1 != "0") {
				dropOneSpeical (chapterData.s_item_1);
			}
			if (chapterData.s_item_2 != "0") {
				dropOneSpeical (chapterData.s_item_2);
			}
			if (chapterData.s_item_3 != "0") {
				dropOneSpeical (chapterData.s_item_3);
			}
			if (chapterData.s_item_4 != "0") {
				dropOneSpeical (chapterData.s_item_4);
			}
			if (chapterData.s_item_5 != "0") {
				dropOneSpeical (chapterData.s_item_5);
			}

			//3.掉落全局掉落
			if (MyGameGolbal.playerObj.baseData.drop_for_boss_1 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_1);
			}
			if (MyGameGolbal.playerObj.baseData.drop_for_boss_2 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_2);
			}
			if (MyGameGolbal.playerObj.baseData.drop_for_boss_3 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_3);
			}
			if (MyGameGolbal.playerObj.baseData.drop_for_boss_4 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_4);
			}
			// Only the first big boss drop is gated on the player being less than 20 levels above
			// level. Its count is rolled around the table count: integer Range(base-1, base+2)
			// yields base-1 to base+1, so 3 gives 2, 3 or 4. A roll of 0 or less drops nothing.
			if ((int)MyGameGolbal.playerObj.curLevel - level < 20 &&
				MyGameGolbal.playerObj.baseData.drop_for_big_boss_1 != "0") {
				int baseCount = int.Parse (MyGameGolbal.playerObj.baseData.drop_for_big_boss_1.Split ('|') [1]);
				int randomMin = baseCount - 1;
				int randomMax = baseCount + 2;
				int randDrop = UnityEngine.Random.Range (randomMin, randomMax);
				if (randDrop > 0) {
					dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_big_boss_1, randDrop);
				}
			}
			// The second big boss drop has no level gate.
			if (MyGameGolbal.playerObj.baseData.drop_for_big_boss_2 != "0") {
				int baseCount = int.Parse (MyGameGolbal.playerObj.baseData.drop_for_big_boss_2.Split ('|') [1]);
				int randomMin = baseCount - 1;
				int randomMax = baseCount + 2;
				int randDrop = UnityEngine.Random.Range (randomMin, randomMax);
				if (randDrop > 0) {
					dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_big_boss_2, randDrop);
				}
			}
		} else if (isLittleBoss) {
			//超级boss slb_lm
			if ((int)MyGameGolbal.playerObj.curLevel - level <= 20 && MyGameGolbal.playerObj.baseData.drop_for_boss_1 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_1, 1);
			}
			if ((int)MyGameGolbal.playerObj.curLevel - level <= 20 && MyGameGolbal.playerObj.baseData.drop_for_boss_2 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_2, 1);
			}
			if ((int)MyGameGolbal.playerObj.curLevel - level <= 20 && MyGameGolbal.playerObj.baseData.drop_for_boss_3 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_3, 1);
			}
			if ((int)MyGameGolbal.playerObj.curLevel - level <= 20 && MyGameGolbal.playerObj.baseData.drop_for_boss_4 != "0") {
				dropOneSpeical (MyGameGolbal.playerObj.baseData.drop_for_boss_4, 1);
			}
		}
	}

	/// <summary>
	/// drop_times holds min,max and the roll count is chosen inclusively, so 1,3 calls dropOnceNow
	/// one to three times. A malformed value throws to the constructor, which logs it.
	/// </summary>
	private void dropAnyTimes ()
	{
		string[] strA = baseData.drop_times.Split (',');
		int max = UnityEngine.Random.Range (int.Parse (strA [0]), int.Parse (strA [1]) + 1);
		for (int i = 0; i < max; i++) {
			dropOnceNow ();
		}
	}

	/// <summary>
	/// One weighted roll: picks a category from 1 to 9 by its weight, then picks an item inside
	/// that category.
	/// </summary>
	private void dropOnceNow ()
	{
		try {
			float[] rateArr = new float[9];
			float old_rate = 0.0f;
			// rateArr holds running totals; weights 10, 0, 30 give 10, 10, 40. A roll below 10 is
			// category 1 and a roll from 10 up to 40 is category 3. A zero weight makes an empty
			// range that is never chosen.
			for (int i = 1; i < 10; i++) {
				float rate_max = getOneRate (i);
				old_rate += rate_max;
				rateArr [i - 1] = old_rate;
			}
			float max_rate_count = rateArr [8]; //所有概率相加的总和
			float myrate = UnityEngine.Random.Range (0, max_rate_count);
			// Stays 0 if the roll matches no range, such as a roll equal to the total;
			// getRateInside(0) then returns null and nothing drops.
			int itemIdx = 0;
			for (int m = 0; m < 9; m++) {
				if (m == 0 && myrate < rateArr [0]) { 
					//掉落1
					itemIdx = 1;
					break;
				} else if (m != 0 && rateArr [m - 1] <= myrate && myrate < rateArr [m]) { 
					//掉落2~9
					itemIdx = m + 1; 
					break;
				}
			}
			string[] itemStrArr = getRateInside (itemIdx);
			if (itemStrArr == null || itemStrArr.Length == 0) {
				return;
			}
			rollItem (itemStrArr);
			if (itemIdx == 5) {
				isHasDropEquipCount += 1;
			}
		} catch (Exception ex) {
			Debug.Log ("err: this.data_key =  " + data_key + " ex:" + ex);
		}
	}

	/// <summary>
	/// Picks one weight|name entry by weight and appends its item. An entry without exactly one
	/// pipe leaves its running total at 0.
	/// </summary>
	private void rollItem (string[] itemArr)
	{
		String dataKey = "";
		if (itemArr.Length > 1) {
			float[] rateArr = new float[itemArr.Length];
			float old_rate = 0.0f;
			for (int i = 0; i < itemArr.Length; i++) {
				string itemStr = itemArr [i];
				if (itemStr.Split ('|').Length == 2) {
					float rate_max = float.Parse (itemStr.Split ('|') [0]);
					old_rate += rate_max;
					rateArr [i] = old_rate;
				}
			}
			// The last running total is the sum of all weights. Ranges include both ends and
			// earlier entries win, so a zero-weight first entry, such as group 2 for big bosses,
			// is chosen only on a roll of exactly 0.
			float max_rate_count = rateArr [itemArr.Length - 1]; //所有概率相加的总和
			float myrate = UnityEngine.Random.Range (0, max_rate_count);
			for (int i = 0; i < rateArr.Length; i++) {
				if (i == 0 && myrate <= rateArr [0]) { 
					dataKey = itemArr [i];
					break;
				} else if (i != 0 && myrate >= rateArr [i - 1] && myrate <= rateArr [i]) {
					dataKey = itemArr [i];
					break;
				}
			}
		} else if (itemArr.Length == 1) {
			//该条目只有1个或者2个数据，直接赋值
			dataKey = itemArr [0];
		}
		//读取到Drop文件里的物品名，没有决定多大量
		if (dataKey != string.Empty) {
			CollectObj collectObj;
			string[] itemStrArr = dataKey.Split ('|');
			string fileName = itemStrArr [1];
			int count = 1;
			// Bullets come in fixed stacks; every other plain item counts 1.
			if (fileName == "bullet1") {
				count = 10;
			} else if (fileName == "bullet2") {
				count = 10;
			} else if (fileName == "bullet3") {
				count = 5;
			} else if (fileName == "bullet4") {
				count = 3;
			}
			// Group entries always produce count 1, whatever the bullet rule above set.
			if (fileName.IndexOf ("eqGroup") >= 0) {
				//装备类型特殊 eqGroup_2 = 从装备组2随机生成装备
				int groupId = int.Parse (fileName.Split ('_') [1]);
				collectObj = new CollectObj (DropUtil.dropOneEquip (groupId), 1);
			} else if (fileName.IndexOf ("wpGroup") >= 0) {
				//武器类型特殊 wpGroup_2 = 从武器组2随机生成武器
				int groupId = int.Parse (fileName.Split ('_') [1]);
				collectObj = new CollectObj (DropUtil.dropOneWeapon (groupId), 1);
			} else {
				collectObj = new CollectObj (fileName, count);
			}
			// Appended at the end, after any specials already inserted at the front.
			dropList.Add (collectObj);
		}
	}

	//获取每种类型的掉落概率
	private float getOneRate (int idx)
	{
		if (idx == 1) {
			float rateEnd = baseData.rate1 - (float)MyGameGolbal.playerObj.curDropItemRate * 100 / 5;
			if (rateEnd < 0) {
				rateEnd = 0;
			}
			return rateEnd;
		} else if (idx == 2) {
			if (baseData.rate2 == 0) {
				return 0;
			}
			return baseData.rate2 + (float)MyGameGolbal.playerObj.curDropItem_hp_Rate * 100 / 5;
		} else if (idx == 3) {
			if (baseData.rate3 == 0) {
				return 0;
			}
			return baseData.rate3 + (float)MyGameGolbal.playerObj.curDropItem_FoodWater_Rate * 100 / 5;
		} else if (idx == 4) {
			if (baseData.rate4 == 0) {
				return 0;
			}
			return baseData.rate4 + (float)MyGameGolbal.playerObj.curDropItem_FoodWater_Rate * 100 / 5;
		} else if (idx == 5) {
			if (baseData.rate5 == 0) {
				return 0;
			}
			// Category 5 adds both the equipment and the weapon bonus, each divided by 10.
			return baseData.rate5 + (float)MyGameGolbal.playerObj.curDropItem_equip_Rate * 100 / 10
				+ (float)MyGameGolbal.playerObj.curDropItem_weapon_Rate * 100 / 10;
		} else if (idx == 6) {
			if (baseData.rate6 == 0) {
				return 0;
			}
			return baseData.rate6;
		} else if (idx == 7) {
			if (baseData.rate7 == 0) {
				return 0;
			}
			return baseData.rate7 + (float)MyGameGolbal.playerObj.curDropItem_material_Rate * 100 / 5;
		} else if (idx == 8) {
			if (baseData.rate8 == 0) {
				return 0;
			}
			return baseData.rate8 + (float)MyGameGolbal.playerObj.curDropItem_material_Rate * 100 / 5;
		} else if (idx == 9) {
			if (baseData.rate99 == 0) {
				return 0;
			}
			return baseData.rate99;
		} else {
			return baseData.rate1;
		}
	}

	//获取每种掉落类型下面的更细致的掉落
	private string[] getRateInside (int type)
	{
		string[] rateArr;
		if (type == 2) {
			rateArr = baseData.rate2_in.Split (',');
		} else if (type == 3) {
			rateArr = baseData.rate3_in.Split (',');
		} else if (type == 4) {
			rateArr = baseData.rate4_in.Split (',');
		} else if (type == 5) {
			//剧情3添加武器1-6级上限，超过等级只能掉落1-6级上限武器
			int curLevel = (int)MyGameGolbal.playerObj.curLevel;
			rateArr = new string[5];
			// Weapons come up on 30% of category 5 rolls and equipment on the rest; players at
			// level 5 or lower get no weapon.
			if (UnityEngine.Random.Range (0, 1.0f) < 0.3f) {
				//武器
				if (curLevel <= 5) {
					//1-6级不掉武器
					return null;
				}
				// Apart from the low-level overrides, curMagicRate only moves weight between
				// groups. The subtracted term equals the sum of the added ones, so the five
				// weights still total 100, as in 23 + 71.7 + 5 + 0.3.
				if (isBigBoss) {
					rateArr [0] = "0|wpGroup_" + 2;
					rateArr [1] = (23f - ((float)MyGameGolbal.playerObj.curMagicRate / 5
					+ (float)MyGameGolbal.playerObj.curMagicRate / 20
					+ (float)MyGameGolbal.playerObj.curMagicRate / 60) * 100) + "|wpGroup_" + 3;
					rateArr [2] = (71.7 + (float)MyGameGolbal.playerObj.curMagicRate / 5 * 100) + "|wpGroup_" + 4;
					rateArr [3] = (5 + (float)MyGameGolbal.playerObj.curMagicRate / 20 * 100) + "|wpGroup_" + 6;
					rateArr [4] = (0.3 + (float)MyGameGolbal.playerObj.curMagicRate / 60 * 100) + "|wpGroup_" + 7;
				} else {
					rateArr [0] = (34.14 - ((float)MyGameGolbal.playerObj.curMagicRate / 5
					+ (float)MyGameGolbal.playerObj.curMagicRate / 30
					+ (float)MyGameGolbal.playerObj.curMagicRate / 200) * 100) + "|wpGroup_" + 2;
					rateArr [1] = "60|wpGroup_" + 3;
					rateArr [2] = (5 + (float)MyGameGolbal.playerObj.curMagicRate / 5 * 100) + "|wpGroup_" + 4;
					rateArr [3] = (0.8 + (float)MyGameGolbal.playerObj.curMagicRate / 30 * 100) + "|wpGroup_" + 6;
					rateArr [4] = (0.06 + (float)MyGameGolbal.playerObj.curMagicRate / 200 * 100) + "|wpGroup_" + 7;
					if (curLevel <= 5) {
						//1-6级不掉武器
						rateArr [1] = "1|wpGroup_" + 3;
						rateArr [2] = "1|wpGroup_" + 4;
						rateArr [3] = "1|wpGroup_" + 6;  
						rateArr [4] = "1|wpGroup_" + 7;
					}
				}
			} else {
				//装备
				if (isBigBoss) {
					rateArr [0] = "0|eqGroup_" + 2;
					rateArr [1] = (22f - ((float)MyGameGolbal.playerObj.curMagicRate / 5
					+ (float)MyGameGolbal.playerObj.curMagicRate / 20
					+ (float)MyGameGolbal.playerObj.curMagicRate / 60) * 100) + "|eqGroup_" + 3;
					rateArr [2] = (73 + (float)MyGameGolbal.playerObj.curMagicRate / 5 * 100) + "|eqGroup_" + 4;
					rateArr [3] = (4.4 + (float)MyGameGolbal.playerObj.curMagicRate / 20 * 100) + "|eqGroup_" + 6;
					rateArr [4] = (0.6 + (float)MyGameGolbal.playerObj.curMagicRate / 60 * 100) + "|eqGroup_" + 7;
				} else {
					rateArr [0] = (32f - ((float)MyGameGolbal.playerObj.curMagicRate / 5
					+ (float)MyGameGolbal.playerObj.curMagicRate / 30
					+ (float)MyGameGolbal.playerObj.curMagicRate / 200) * 100) + "|eqGroup_" + 2;
					rateArr [1] = "60|eqGroup_" + 3;
					rateArr [2] = (6.28 + (float)MyGameGolbal.playerObj.curMagicRate / 5 * 100) + "|eqGroup_" + 4;
					rateArr [3] = (1.6 + (float)MyGameGolbal.playerObj.curMagicRate / 30 * 100) + "|eqGroup_" + 6;
					rateArr [4] = (0.12 + (float)MyGameGolbal.playerObj.curMagicRate / 200 * 100) + "|eqGroup_" + 7;
					// At level 5 or lower, groups 3, 4, 6 and 7 fall to weight 1 each while group
					// 2 keeps its computed weight.
					if (curLevel <= 5) {
						//1-6级不掉装备
						rateArr [1] = "1|eqGroup_" + 3;
						rateArr [2] = "1|eqGroup_" + 4;
						rateArr [3] = "1|eqGroup_" + 6;  
						rateArr [4] = "1|eqGroup_" + 7;
					}
				}
			}

		} else if (type == 6) {
			rateArr = baseData.rate6_in.Split (',');
		} else if (type == 7) {
			rateArr = baseData.rate7_in.Split (',');
		} else if (type == 8) {
			rateArr = baseData.rate8_in.Split (',');
		} else if (type == 9) {
			rateArr = baseData.rate99_in.Split (',');
		} else {
			return null;
		}
		return rateArr;
	}
}
