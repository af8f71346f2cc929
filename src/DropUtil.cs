/*
 * Rolls random loot keys for boxes and drops, returned as strings built from an item family, an
 * item level and a rarity number. openBox picks a rarity from the box's weighted rates, then hands
 * it to dropOneEquip, dropOneWeapon or the box's reward pool. The two drop methods read the
 * player's current level, difficulty and map from MyGameGolbal, so that player state must be
 * loaded before they are called. levelUpOneStone builds a stone key of a target rarity from a list
 * of collected items.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;

public static class DropUtil {

	/// <summary>
	/// Returns one item with count 1 whose rarity is 1-based, from 1 to 7, chosen by the seven
	/// rates of the "box_" + sub_type record.
	/// </summary>
	public static CollectObj openBox(int sub_type){
		int rarity_index = 0;
		float[] rarity_rate_arr = new float[7];
		GDEBoxDropRootData m_box_data = new GDEBoxDropRootData ("box_" + sub_type);
		rarity_rate_arr [0] = m_box_data.rarity_1_rate;
		rarity_rate_arr [1] = m_box_data.rarity_2_rate;
		rarity_rate_arr [2] = m_box_data.rarity_3_rate;
		rarity_rate_arr [3] = m_box_data.rarity_4_rate;
		rarity_rate_arr [4] = m_box_data.rarity_5_rate;
		rarity_rate_arr [5] = m_box_data.rarity_6_rate;
		rarity_rate_arr [6] = m_box_data.rarity_7_rate;

		// Running totals turn the rates into bands, e.g. rates 50,30,20,0,0,0,0 give
		// 50,80,100,100,100,100,100.
		float[] rates = new float[7];
		float sum = 0.0f;
		for (int i = 0; i < rates.Length; i++) {
			float temp = rarity_rate_arr[i];
			sum += temp;
			rates[i] = sum;
		}
		float maxRate = rates[rates.Length - 1];
		float randRate = Random.Range (0f, maxRate);
		// A roll of 65 falls in the band 50..80 and gives rarity 2; a value on a band edge goes to
		// the lower rarity. If all rates are zero the roll is 0 and rarity 1 is chosen.
		for (int i = 0; i < rates.Length; i++) {
			if(i == 0 && randRate <= rates[0]){
				rarity_index = 1;
				break;
			}else if(i != 0 && randRate >= rates[i - 1] && randRate <= rates[i]){
				rarity_index = i + 1;
				break;
			}
		}
		// Types 11 and 13 give equipment and 12 and 14 give weapons; any other type picks a random
		// entry of the '|'-separated reward pool and appends the rarity number to it.
		if(sub_type == 11 || sub_type == 13)
			return new CollectObj(DropUtil.dropOneEquip(rarity_index),1);
		else if(sub_type == 12 || sub_type == 14)
			return new CollectObj(DropUtil.dropOneWeapon(rarity_index),1);
		else if(sub_type == 21 || sub_type == 22 || sub_type == 23){
			string[] arr = m_box_data.reward_pool.Split('|');
			int index = Random.Range(0, arr.Length);
			return new CollectObj(arr[index] + rarity_index,1);
		}else{
			string[] arr = m_box_data.reward_pool.Split('|');
			int index = Random.Range(0,arr.Length);
			return new CollectObj(arr[index] + rarity_index,1);
		}
	}

	/// <summary>
	/// Counts how often each item's data_key appears in the list. The first item whose key appears
	/// three or more times has its pb_key turned into a stone of the target rarity.
	/// </summary>
	public static string levelUpOneStone(List<CollectObj> m_list,int tarRarity){
		string ret = string.Empty;
		int[] stone_num_arr = new int[m_list.Count];
		for (int i = 0; i < m_list.Count; i++) {
			ObscuredString tempStr = (ObscuredString)m_list[i].data_key;
			int tempIndex = 0;
			for (int j = 0; j < m_list.Count; j++) {
				if(tempStr == m_list[j].data_key)
					tempIndex++;
			}
			stone_num_arr[i] = tempIndex;

		}
		// try to find full stone
		for (int k = 0; k < stone_num_arr.Length; k++) {
			if(stone_num_arr[k] >= 3){
				ret = m_list[k].baseData.pb_key + "_0_" + tarRarity;
				return ret;
			}
		}
		// random one stone
		int stone_key = Random.Range(1,19);
		// Only 1 to 18 are rolled, and 7 and 9 are replaced, so stones 13 and 14 are each twice as
		// likely as the others and 7 and 9 never appear.
		if(stone_key == 7)
			stone_key = 13;
		else if(stone_key == 9)
			stone_key = 14;
		
		return "stone" + stone_key + "_0_" + tarRarity;


	}

	/// <summary>
	/// Player level is capped at 70 and grouped in steps of five. Each level_index gives either a
	/// clothes/shose/pants key or a hat/armor key, depending on whether the index is even and
	/// whether rarity is 2.
	/// </summary>
	public static string dropOneEquip(int rarity,bool isChapter = true){
		int level = (int)MyGameGolbal.playerObj.curLevel;
		if(level > 70)
			level = 70;
		int level_index = level / 5;
		int maxLevel;
		if (isChapter) {
			// For chapter drops the difficulty is 1-based. Its entry divided by 5 caps the index,
			// but only while the current map is within the open chapters.
			maxLevel = (int)MyGameGolbal.difficult_drop_equip_max_level_arr [MyGameGolbal.playerObj.getCurDifficult () - 1] / 5;
			if (level_index > maxLevel && MyGameGolbal.playerObj.getCurMapId() <= Consts.const_cur_version_chapter_open_number) {
				level_index = maxLevel;
			}
		}
		//limit max level
		if (level_index > Consts.const_cur_version_max_level / 5 - 2) {
			level_index = Consts.const_cur_version_max_level / 5 - 2;
		}
		int result = 0;
		string ret = string.Empty;
		// Level 23 gives index 4, which is even. Rarity 2 then yields hat_25_2 or armor_27_2, and
		// any other rarity yields clothes_21, shose_22 or pants_23. Level 27 gives index 5, which
		// is odd. Rarity 1 then yields hat_25_1 or armor_27_1.
		if (level_index % 2 == 0) {
			if (rarity == 2 && level_index != 0) {
				result = Random.Range (3, 5);
				if (isChapter && MyGameGolbal.cur_chapter_base != null) {
					if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_4") {
						int[] arr = {3,3,4};
						result = arr [Random.Range (0, 3)];
					} else if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_5") {
						int[] arr = {3,4,4};
						result = arr [Random.Range (0, 3)];
					}
				}
				if (result == 3) {
					ret = "hat_" + (level_index * 5 + 5) + "_" + rarity;
				} else if (result == 4) {
					ret = "armor_" + (level_index * 5 + 7) + "_" + rarity;
				}
			} else {
				result = Random.Range (0, 3);
				// The chapter's s_item_1 reweights the piece: part_1 makes clothes 3 in 5, part_2
				// favours shose and part_3 favours pants. Any other value keeps the uniform roll.
				if (isChapter && MyGameGolbal.cur_chapter_base != null) {
					if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_1") {
						int[] arr = {0,0,0,1,2};
						result = arr [Random.Range (0, 5)];
					} else if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_2") {
						int[] arr = {0,1,1,1,2};
						result = arr [Random.Range (0, 5)];
					} else if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_3") {
						int[] arr = {0,1,2,2,2};
						result = arr [Random.Range (0, 5)];
					}
				}
				if (result == 0) {
					ret = "clothes_" + (level_index * 5 + 1) + "_" + rarity;
				} else if (result == 1) {
					ret = "shose_" + (level_index * 5 + 2) + "_" + rarity;
				} else if (result == 2) {
					ret = "pants_" + (level_index * 5 + 3) + "_" + rarity;
				}
			}
		} else {
			if (rarity == 2) {
				result = Random.Range (0, 3);
				if (isChapter && MyGameGolbal.cur_chapter_base != null) {
					if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_1") {
						int[] arr = {0,0,0,1,2};
						result = arr [Random.Range (0, 5)];
					} else if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_2") {
						int[] arr = {0,1,1,1,2};
						result = arr [Random.Range (0, 5)];
					} else if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_3") {
						int[] arr = {0,1,2,2,2};
						result = arr [Random.Range (0, 5)];
					}
				}
				if (result == 0) {
					ret = "clothes_" + ((level_index + 1) * 5 + 1) + "_" + rarity;
				} else if (result == 1) {
					ret = "shose_" + ((level_index + 1) * 5 + 2) + "_" + rarity;
				} else if (result == 2) {
					ret = "pants_" + ((level_index + 1) * 5 + 3) + "_" + rarity;
				}
			} else {
				result = Random.Range (3, 5);
				if (isChapter && MyGameGolbal.cur_chapter_base != null) {
					if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_4") {
						int[] arr = {3,3,4};
						result = arr [Random.Range (0, 3)];
					} else if (MyGameGolbal.cur_chapter_base.s_item_1 == "part_5") {
						int[] arr = {3,4,4};
						result = arr [Random.Range (0, 3)];
					}
				}
				if (result == 3) {
					ret = "hat_" + ((level_index - 1) * 5 + 5) + "_" + rarity;
				} else if (result == 4) {
					ret = "armor_" + ((level_index - 1) * 5 + 7) + "_" + rarity;
				}
			}
		}
		return ret;
	}
	/// <summary>
	/// Groups the level in steps of ten. Below level 10 only near1, usp1 and ak1 can drop, because
	/// Random.Range excludes its upper bound.
	/// </summary>
	public static string dropOneWeapon(int rarity ,bool isChapter = true){
		int level = (int)MyGameGolbal.playerObj.curLevel;
		if(level > 70)
			level = 70;
		int level_index = level / 10;
		int randType;
		if (level_index == 0) {
			randType = 3;
		} else {
			randType = 7;
		}
		int maxLevel;
		if (isChapter) {
			maxLevel = (int)MyGameGolbal.difficult_drop_equip_max_level_arr [MyGameGolbal.playerObj.getCurDifficult () - 1] / 10;
			if (level_index > maxLevel && MyGameGolbal.playerObj.getCurMapId() <= Consts.const_cur_version_chapter_open_number) {
				level_index = maxLevel;
			}
		}
		// An index that reaches the version's top bracket is lowered by one.
		if (level_index >= Consts.const_cur_version_max_level / 10) {
			level_index--;
		}
		// Levels whose fives-digit is odd (5-9, 15-19, ...) get a 30% chance instead of 10% to
		// drop the next bracket. For example, level 17 gives "_20_" 30% of the time and "_10_"
		// otherwise.
		int rate = 10;
		if ((int)MyGameGolbal.playerObj.curLevel / 5 % 2 != 0)
			rate = 30;

		int result = 0;
		string ret = string.Empty;
		if (Random.Range (0, 100) < rate) {
			result = Random.Range (0, randType);
			if(result == 0) {
				ret = "near1_" + (level_index + 1) * 10 + "_" + rarity;
			}else if (result == 1) {
				ret = "usp1_" + (level_index + 1) * 10 + "_" + rarity;
			}else if (result == 2) {
				ret = "ak1_" + (level_index + 1) * 10 + "_" + rarity;
			}
			else if (result == 3) {
				ret = "ak2_" + (level_index + 1) * 10 + "_" + rarity;
			}
			else if (result == 4) {
				ret = "ak3_" + (level_index + 1) * 10 + "_" + rarity;
			}
			else if (result == 5) {
				ret = "near2_" + (level_index + 1) * 10 + "_" + rarity;
			}
			else if (result == 6) {
				ret = "near3_" + (level_index + 1) * 10 + "_" + rarity;
			}
		} else {
			result = Random.Range (0, randType);
			int equip_level = level_index * 10;
			// The lowest bracket uses level 1 rather than 0.
			if(level_index == 0)
				equip_level = 1;
			if(result == 0) {
				ret = "near1_" + equip_level + "_" + rarity;
			}else if (result == 1) {
				ret = "usp1_" + equip_level + "_" + rarity;
			}else if (result == 2) {
				ret = "ak1_" + equip_level + "_" + rarity;
			}
			else if (result == 3) {
				ret = "ak2_" + equip_level + "_" + rarity;
			}
			else if (result == 4) {
				ret = "ak3_" + equip_level + "_" + rarity;
			}
			else if (result == 5) {
				ret = "near2_" + equip_level + "_" + rarity;
			}
			else if (result == 6) {
				ret = "near3_" + equip_level + "_" + rarity;
			}
		}
		return ret;
	}
}
