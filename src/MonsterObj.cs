/*
 * Holds one monster's combat stats for a fight, loaded from the game data tables by key and tier,
 * and for bosses also tracks a separate block-HP pool, HP thresholds and an attack-order cycle.
 * The constructor sets the base stats, and setSpecialPro is applied afterwards to scale them and
 * refill HP. During the fight changeHp and changeBlockHp move the two pools, and checkInBlockStep
 * reports each HP threshold once as it is crossed. addBuff and delBuff manage the active buff
 * list. genDropObj builds the loot object from the drop keys saved at construction.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class MonsterObj
{
		public GameDataEditor.GDEMonsterRootData baseData;

		public GameDataEditor.GDEBossRootData bossBaseData;

		/// <summary>
		/// The string "null" marks a non-boss; the boss-only methods check it, and the arrays below
		/// stay unset without it.
		/// </summary>
		public ObscuredString boss_key = "null";

		public ObscuredString data_key;

		private ObscuredString dropKey;

		private ObscuredString speicalDropKey;

		public DropSerObj dropSerObj;

		public ObscuredInt curHp;

		public ObscuredInt maxHp;

		public ObscuredInt curAtk = 0;

		public ObscuredFloat curDeCrtical = 0f;

		public ObscuredFloat curMingZhong = 0f;

		public ObscuredFloat curShanbi = 0f;

		public ObscuredFloat curCrtical = 0f;

		public ObscuredFloat curDefRate = 0f;

		public ObscuredInt curDef = 0;	//固定防御 monster data has no flat defence, so it stays 0; curDefRate is the defence in use

		public List<BuffObj> buffList = new List<BuffObj> ();

		public ObscuredInt curBlockHp;

		public ObscuredInt maxBlockHp;

		public bool isLowAtk;

		/// <summary>
		/// HP-fraction thresholds parsed from block_appear_str; entries are overwritten with "-9"
		/// once used.
		/// </summary>
		private string[] blockStepArr;

		/// <summary>
		/// Each entry is a "type,rate" pair taken from attack_order.
		/// </summary>
		private string[] bossAttackOrderArr;

		public MonsterObj (string key, int type, string boss_key = "null", string drop_key = "null", string speical_drop_key = "null")
		{
				baseData = new GameDataEditor.GDEMonsterRootData (key);
				this.data_key = key;
				this.dropKey = drop_key;
				this.speicalDropKey = speical_drop_key;
				// Only tiers 1, 2, 8 and 9 set HP and attack; any other type leaves them at their
				// defaults.
				if (type == 1) {
						this.curHp = baseData.hp_1;
						this.maxHp = this.curHp;
						this.curAtk = baseData.atk_1;
				} else if (type == 2) {
						this.curHp = baseData.hp_2;
						this.maxHp = this.curHp;
						this.curAtk = baseData.atk_2;
				} else if (type == 8) {
						this.curHp = baseData.hp_8;
						this.maxHp = this.curHp;
						this.curAtk = baseData.atk_8;
				} else if (type == 9) {
						this.curHp = baseData.hp_9;
						this.maxHp = this.curHp;
						this.curAtk = baseData.atk_9;
				}
				this.curShanbi = baseData.shanbiRate;
				this.curMingZhong = baseData.mingzhongRate;
				this.curCrtical = baseData.crticalRate;
				if (boss_key != "null") {
						this.boss_key = boss_key;
						bossBaseData = new GameDataEditor.GDEBossRootData (boss_key);
						// Block HP is a share of max HP rounded up, e.g. maxHp 1000 with
						// block_hp_rate 0.15 gives 150.
						this.curBlockHp = Mathf.CeilToInt ((int)this.maxHp * bossBaseData.block_hp_rate);
						this.maxBlockHp = this.curBlockHp;
						blockStepArr = bossBaseData.block_appear_str.Split ('|');
						bossAttackOrderArr = bossBaseData.attack_order.Split ('|');
				}
		}

		public void genDropObj ()
		{
				// Reads the player's difficulty when called, not when the monster was built.
				dropSerObj = new DropSerObj (this.dropKey, MyGameGolbal.playerObj.getCurDifficult (), this.speicalDropKey, baseData.level);
		}

		/// <summary>
		/// Returns the index of the first unused threshold at or above the current HP fraction, or
		/// -1 for a non-boss or when none matches. E.g. with "0.7|0.3", HP 60/100 returns 0 and
		/// marks it; a later 25/100 skips the "-9" entry and returns 1.
		/// </summary>
		public int checkInBlockStep ()
		{
				if (boss_key != "null") {
						for (int for_index = 0; for_index < blockStepArr.Length; for_index++) {
								float curHpRate = (float)this.curHp / (float)this.maxHp;
								if ((float)curHpRate <= float.Parse (blockStepArr [for_index], System.Globalization.CultureInfo.InvariantCulture)) {
										// Once HP is clamped to zero or more, the fraction can
										// never drop to -9, so the step is not reported again.
										blockStepArr [for_index] = "-9";
										return for_index;
								}
						}
				}
				return -1;
		}

		/// <summary>
		/// Heals cap at maxHp and damage floors at 0; zero changes nothing. The new HP is returned.
		/// </summary>
		public int changeHp (int val)
		{
				if (val > 0) {
						if (val + (int)this.curHp > (int)this.maxHp) {
								this.curHp = this.maxHp;
						} else {
								this.curHp += val;
						}
				} else if (val < 0) {
						if (val + (int)this.curHp < 0) {
								this.curHp = 0;
						} else {
								this.curHp += val;
						}
				}
				return this.curHp;
		}

		public int changeBlockHp (int val)
		{
				// The sign is forced negative, so block HP can only fall, e.g. either 30 or -30
				// takes 30, floored at 0.
				if (val > 0) {
						val = -val;
				}
				if (val < 0) {
						if (val + (int)this.curBlockHp < 0) {
								this.curBlockHp = 0;
						} else {
								this.curBlockHp += val;
						}
				}
				return this.curBlockHp;
		}

		public void resetBlockHp ()
		{
				// Rounds down, where the constructor rounds up.
				this.curBlockHp = Mathf.FloorToInt ((int)this.maxHp * bossBaseData.block_hp_rate);
				this.maxBlockHp = this.curBlockHp;
		}

		public string getCurAttackOrderStr_type (int idx)
		{
				// Adding the length first lets an index down to minus the length wrap, e.g. length
				// 3 and idx -1 reads entry 2.
				idx += bossAttackOrderArr.Length;
				string tempStr = bossAttackOrderArr [idx % bossAttackOrderArr.Length];
				string[] tempArr = tempStr.Split (',');
				return tempArr [0];
		}

		public string getCurAttackOrderStr_rate (int idx)
		{
				idx += bossAttackOrderArr.Length;
				string tempStr = bossAttackOrderArr [idx % bossAttackOrderArr.Length];
				string[] tempArr = tempStr.Split (',');
				return tempArr [1];
		}


		/// <summary>
		/// Call after construction; it refills both pools to their new maximums. High HP wins over
		/// low HP: 100 becomes 135, or 80 when low. For a non-boss, maxBlockHp stays 0.
		/// </summary>
		public void setSpecialPro (bool isHighHp, bool isLowHp, bool isHighDeCrtical, bool isHighMingZhong, bool isHighShanbi, bool isHighAtk, bool isLowAtk, bool isHighDef)
		{
				if (isHighHp) {
						this.maxHp += Mathf.CeilToInt ((int)this.maxHp * 0.35f);
						this.maxBlockHp += Mathf.CeilToInt ((int)this.maxBlockHp * 0.35f);
				} else if (isLowHp) {
						this.maxHp -= Mathf.CeilToInt ((int)this.maxHp * 0.2f);
						this.maxBlockHp -= Mathf.CeilToInt ((int)this.maxBlockHp * 0.2f);
				}
				this.curHp = this.maxHp;
				this.curBlockHp = this.maxBlockHp;
				if (isHighDeCrtical) {
						this.curDeCrtical += (ObscuredFloat)0.1f;
				}
				if (isHighMingZhong) {
						this.curMingZhong += (ObscuredFloat)0.2f;
				}
				if (isHighShanbi) {
						this.curShanbi += (ObscuredFloat)0.15f;
				}
				if (isHighAtk) {
						this.curAtk += Mathf.CeilToInt ((int)this.curAtk * 0.3f);
				}
				if (isLowAtk) {
						this.isLowAtk = true;
				}
				if (isHighDef) {
						this.curDefRate += (ObscuredFloat)0.25f;
				}
		}

		public void delBuff (BuffObj buff)
		{
				buffList.Remove (buff);
		}

		/// <summary>
		/// A buff with the same sub_type refreshes the existing entry's time and value, and also
		/// its data only when the new level is higher. Returns true only when a new entry is
		/// appended.
		/// </summary>
		public bool addBuff (BuffObj obj)
		{
				bool isAdd = false;
				foreach (BuffObj item in this.buffList) {
						if (item.baseData.sub_type == obj.baseData.sub_type) {
								if (item.baseData.type_sub_level < obj.baseData.type_sub_level) {
										item.createTime = Time.time;
										item.refVal = obj.refVal;
										item.baseData = obj.baseData;
								} else {
										item.createTime = Time.time;
										item.refVal = obj.refVal;
								}
								isAdd = true;
								break;
						}
				}
				if (!isAdd) {
						this.buffList.Add (obj);
						return true;
				}
				return false;
		}

}
