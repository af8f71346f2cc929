/*
 * Keeps the player's talent tree in three columns, each a dictionary of rows keyed "row_0",
 * "row_1" and so on, plus the unspent talent points, and turns the levelled talents into flat
 * bonus fields. The constructor loads the columns and points from SaveUtil and then derives the
 * bonuses; resetAllTalent refunds all levels and derives them again. Any change to a talent's
 * curLevel needs a following updateTalentSkill call, since the bonus fields are not updated
 * otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

using GameDataEditor;

using CodeStage.AntiCheat.ObscuredTypes;

public class TalentListObj {
    /// <summary>
    /// Each dictionary is walked by index with keys "row_" + i, so its rows must be numbered from 0
    /// with no gaps, or the lookup throws.
    /// </summary>
    public Dictionary<string,List<TalentObj>> col_1_arr =  new Dictionary<string,List<TalentObj>>();
    public Dictionary<string,List<TalentObj>> col_2_arr =  new Dictionary<string,List<TalentObj>>();
    public Dictionary<string,List<TalentObj>> col_3_arr =  new Dictionary<string,List<TalentObj>>();

    public ObscuredInt freeTalentPoint = 0;

	/// <summary>
	/// Each rate below is value1 or value2 of one talent type times that talent's level; all reset
	/// to 0 in updateTalentSkill.
	/// </summary>
	public ObscuredFloat bulletKillRate = 0;
	public ObscuredFloat killHealRate = 0;
	public ObscuredFloat crticalStop2sRate = 0;
	public ObscuredFloat crticalHeal_hpRate = 0;
	public ObscuredFloat crticalHeal_adRate = 0;
	public ObscuredFloat powerUpAddMingZhong = 0;
	public ObscuredFloat powerUpAddShanBi = 0;
	public ObscuredFloat crticalGetOtherPowerRate = 0;
	public ObscuredFloat getPowerSpeedRate = 0;
	public ObscuredFloat getOtherAttackRate = 0;
	public ObscuredFloat noDeadRate = 0;
	public ObscuredFloat addCrticalDamageRate = 0;
	public ObscuredFloat addCrticalDamageValue = 0;
	public ObscuredFloat addReloadSppedRate = 0;
	public ObscuredFloat lowHpAddCrtical_hpRate = 0;
	public ObscuredFloat lowHpAddCrtical_crRate = 0;
	public ObscuredFloat mustCrticalRate = 0;

    public ObscuredInt skill1_dianqiu_count = 0;
    public ObscuredFloat skill1_bingdong_times = 0;

    public ObscuredFloat skill2_xuanyun_times = 0;
    public ObscuredFloat skill2_liuxue_count = 0;

    public ObscuredFloat skill3_mingzhong_times = 0;
    public ObscuredFloat skill3_shanbi_times = 0;

    public ObscuredInt skill4_wudi_level = 0;
    /// <summary>
    /// Holds "level,value2" text from a type 54 talent, or empty when none is levelled.
    /// </summary>
    public ObscuredString skill4_fanshang_count = string.Empty;

    public ObscuredFloat skill1_up_rate = 0;
    public ObscuredFloat skill2_up_rate = 0;
    public ObscuredFloat skill3_cd_down_rate = 0;
    public ObscuredFloat skill4_cd_down_rate = 0;

    public TalentListObj() {
        // Columns load before the bonuses are derived, since updateTalentSkill reads all three.
        col_1_arr = SaveUtil.LoadPlayerTalentList(1 , Consts.const_talent_col_count);
        col_2_arr = SaveUtil.LoadPlayerTalentList(2 , Consts.const_talent_col_count);        
        col_3_arr = SaveUtil.LoadPlayerTalentList(3 , Consts.const_talent_col_count);

		freeTalentPoint = SaveUtil.getTalentFreePoint();
		updateTalentSkill();
    }

    public void getOnePoint(){
        // A new point is saved and flagged in the UI through UI_MINI_N and openTalentNewIcon.
        freeTalentPoint = freeTalentPoint + 1;

		MyGameGolbal.vGameingUIRoot.UI_MINI_N.SetActive(true);

		SaveUtil.saveTalentFreePoint();

		MyGameGolbal.vGameingUIRoot.openTalentNewIcon();
    }

    public void useOnePoint(){
		freeTalentPoint = freeTalentPoint - 1;

		SaveUtil.saveTalentFreePoint();
    }

    public void resetAllTalent(){
		// Every level spent is returned: talents at levels 2 and 3 give back 5 points, and all
		// levels are zeroed.
		int getBack_point = 0;

		for (int i = 0; i < this.col_1_arr.Count; i++)
		{
			for (int n = 0; n < this.col_1_arr["row_" + i].Count; n++)
			{
				TalentObj tObj = this.col_1_arr["row_" + i][n];

				if(tObj.curLevel > 0){
					getBack_point += tObj.curLevel;
					tObj.curLevel = 0;
				}
			}
		}
        // Each column is saved right after it is zeroed; the refunded points are saved only after
        // all three.
        SaveUtil.SavePlayerTalentList(this.col_1_arr , 1);

		for (int i = 0; i < this.col_2_arr.Count; i++)
		{
			for (int n = 0; n < this.col_2_arr["row_" + i].Count; n++)
			{
				TalentObj tObj = this.col_2_arr["row_" + i][n];

				if(tObj.curLevel > 0){
					getBack_point += tObj.curLevel;
					tObj.curLevel = 0;
				}
			}
		}
        SaveUtil.SavePlayerTalentList(this.col_2_arr , 2);
        
		for (int i = 0; i < this.col_3_arr.Count; i++)
		{
			for (int n = 0; n < this.col_3_arr["row_" + i].Count; n++)
			{
				TalentObj tObj = this.col_3_arr["row_" + i][n];

				if(tObj.curLevel > 0){
					getBack_point += tObj.curLevel;
					tObj.curLevel = 0;
				}
			}
		}        
        SaveUtil.SavePlayerTalentList(this.col_3_arr , 3);

        freeTalentPoint = freeTalentPoint + getBack_point;
        SaveUtil.saveTalentFreePoint();
        // Bonuses are derived again so the zeroed talents no longer grant anything.
        updateTalentSkill();
    }

	/// <summary>
	/// Clears every bonus, then sets it again from the talents that have a level.
	/// </summary>
	public void updateTalentSkill(){
		// Every field is cleared first because addOneTalentSkill only writes the types it finds,
		// so a bonus from a talent now at level 0 would otherwise stay.
		bulletKillRate = killHealRate = crticalStop2sRate = crticalHeal_hpRate = crticalHeal_adRate = 0;
		powerUpAddMingZhong = powerUpAddShanBi = crticalGetOtherPowerRate = getPowerSpeedRate = getOtherAttackRate = 0;
		noDeadRate = addCrticalDamageRate = addCrticalDamageValue = addReloadSppedRate = 0;
		lowHpAddCrtical_hpRate = lowHpAddCrtical_crRate = mustCrticalRate = 0;
		skill1_dianqiu_count = 0;
		skill1_bingdong_times = skill2_xuanyun_times = skill2_liuxue_count = skill3_mingzhong_times = skill3_shanbi_times = 0;
		skill4_wudi_level = 0;
		skill4_fanshang_count = string.Empty;
		skill1_up_rate = skill2_up_rate = skill3_cd_down_rate = skill4_cd_down_rate = 0;

		// Columns are visited 1, 2, 3 and rows in index order, which decides which talent wins
		// when two share a type.
		for (int i = 0; i < this.col_1_arr.Count; i++)
		{
			for (int n = 0; n < this.col_1_arr["row_" + i].Count; n++)
			{
				TalentObj tObj = this.col_1_arr["row_" + i][n];

				addOneTalentSkill(tObj);
			}
		}
		for (int i = 0; i < this.col_2_arr.Count; i++)
		{
			for (int n = 0; n < this.col_2_arr["row_" + i].Count; n++)
			{
				TalentObj tObj = this.col_2_arr["row_" + i][n];

				addOneTalentSkill(tObj);
			}
		}

		for (int i = 0; i < this.col_3_arr.Count; i++)
		{
			for (int n = 0; n < this.col_3_arr["row_" + i].Count; n++)
			{
				TalentObj tObj = this.col_3_arr["row_" + i][n];

				addOneTalentSkill(tObj);
			}
		}
	}

	/// <summary>
	/// Maps a talent's type to the bonus field it sets, as base value times level, and returns
	/// after the first match.
	/// </summary>
	private void addOneTalentSkill(TalentObj talentObj){
		int talentLevel = talentObj.curLevel;
		GameDataEditor.GDETalentRootData baseData = talentObj.baseData;

		// Level 0 talents and types 7 and below set nothing; types outside 8 to 21, 51 to 56 and
		// 61 to 66 also fall through with no effect.
		if (talentLevel > 0 && baseData.type > 7)
		{
			if (baseData.type == 8)
			{
				// Fields are assigned, not added to, so a second talent of the same type replaces
				// the first's value: value1 0.5 at level 3 gives 1.5.
				bulletKillRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 9)
			{
				killHealRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 10)
			{
				crticalStop2sRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 11)
			{
				crticalHeal_adRate = (baseData.value1 * talentLevel);   
				crticalHeal_hpRate = (baseData.value2 * talentLevel);   
				return;
			}
			if (baseData.type == 12)
			{
				powerUpAddMingZhong = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 13)
			{
				powerUpAddShanBi = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 14)
			{
				crticalGetOtherPowerRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 15)
			{
				getPowerSpeedRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 16)
			{
				getOtherAttackRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 17)
			{
				noDeadRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 18)
			{
				addCrticalDamageRate = (baseData.value1 * talentLevel);   
				addCrticalDamageValue = (baseData.value2 * talentLevel);   
				return;
			}
			if (baseData.type == 19)
			{
				addReloadSppedRate = (baseData.value1 * talentLevel);   
				return;
			}
			// Type 20 puts value2 into lowHpAddCrtical_hpRate and value1 into
			// lowHpAddCrtical_crRate.
			if (baseData.type == 20)
			{
				lowHpAddCrtical_hpRate = (baseData.value2 * talentLevel);   
				lowHpAddCrtical_crRate = (baseData.value1 * talentLevel);   
				return;
			}
			if (baseData.type == 21)
			{
				mustCrticalRate = (baseData.value1 * talentLevel);   
				return;
			}

			if (baseData.type == 51){
                if (talentLevel > 0){
                    skill2_xuanyun_times = (baseData.value1 * talentLevel);
                }

                return;
            }

            if (baseData.type == 52){
                if (talentLevel > 0){
                    skill2_liuxue_count = (baseData.value1 * talentLevel);
                }

                return;
            }

            if (baseData.type == 53){
                if (talentLevel > 0){
                    // Type 53 stores the level itself with no base value.
                    skill4_wudi_level = talentLevel;
                }

                return;
            }

            if (baseData.type == 54){
                if (talentLevel > 0){
                    // Type 54 joins level and value2 as text: level 2 with value2 30 gives "2,30".
                    skill4_fanshang_count = talentLevel + "," + baseData.value2;
                }

                return;
            }

            if (baseData.type == 55){
                if (talentLevel > 0){			
                    // value1 is converted to a 16-bit integer before scaling, so this count is
                    // whole.
                    skill1_dianqiu_count = (System.Convert.ToInt16(baseData.value1) * talentLevel);
                }

                return;
            }

            if (baseData.type == 56){
                if (talentLevel > 0){			
                    skill1_bingdong_times = baseData.value1 * talentLevel;
                }

                return;
            }

            if (baseData.type == 61){
                if (talentLevel > 0){
                    skill3_mingzhong_times = (baseData.value1 * talentLevel);
                }

                return;
            }

            if (baseData.type == 62){
                if (talentLevel > 0){
                    skill3_shanbi_times = (baseData.value1 * talentLevel);
                }

                return;
            }

            if (baseData.type == 63){
                if (talentLevel > 0){
                    skill1_up_rate = (baseData.value1 * talentLevel);
                }

                return;
            }

            if (baseData.type == 64){
                if (talentLevel > 0){
                    skill2_up_rate = (baseData.value1 * talentLevel);
                }

                return;
            }

            if (baseData.type == 65){
                if (talentLevel > 0){
                    skill3_cd_down_rate = (baseData.value1 * talentLevel);
                }

                return;
            }

            if (baseData.type == 66){
                if (talentLevel > 0){
                    skill4_cd_down_rate = (baseData.value1 * talentLevel);
                }

                return;
            }
		}	
	}
}
