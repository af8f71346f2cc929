/*
 * Computes damage results for each attacker and target pairing: monster on player, monster skill
 * on player, player on destroyable objects, player on monsters, and player skills. Each method
 * starts from an attack value and applies its modifiers one after another to a running integer, so
 * a later percentage works on the already adjusted number and the order of steps changes the
 * result. Player stats, buffs, talents and weapon epics come from the global
 * MyGameGolbal.playerObj. The player-attack methods also read and write the shared flag
 * gb_talent_effect_next_attack_must_crtical, which arms and disarms the guaranteed-crit talent
 * across calls. The result goes out as a DamageObj whose effectType encodes the outcome (1 normal,
 * 2 crit, 3 dodge, 4 skill, 5 block, 10 bullet kill, 15 epic proc).
 */
using UnityEngine;
using GameDataEditor;

public static class DamageUtil{


	/// <summary>
	/// Base damage is monster attack minus player defense, then crit, low-attack, ranged, boss and
	/// animation reductions apply in turn. For example, attack 100 and defense 40 give 60; a crit
	/// adds ceil(90) for 150; isLowAtk removes ceil(37.5)=38, leaving 112.
	/// </summary>
	public static DamageObj clacMonsterAtkPlayer(V_Monster monsterJs){

		int effectType = 1;//1 是普通伤害  2  是暴击伤害  3 闪避伤害
		int damageNum = 0;//伤害数值

		MonsterObj monsterObj = monsterJs.monsterObj;
		int curDamageNum = (int)monsterObj.curAtk;//怪物攻击力
		int curDefNum = (int)MyGameGolbal.playerObj.curDef;//玩家防御力
        
        BuffObj buffShiDou = MyGameGolbal.playerObj.buffListObj.getOneBuff(9111);//石斗药
        if (buffShiDou != null)
        {
            // The stone buff increases defense by its value1 fraction, rounded up, before that
            // defense is subtracted from the attack.
            curDefNum += Mathf.CeilToInt(curDefNum * buffShiDou.baseData.value1);
        }

        //基础伤害 = 攻击者当前攻击 - 玩家当前防御
        damageNum= curDamageNum-curDefNum;
		//暴击判定
		if(Random.Range(0f,1f) < monsterObj.baseData.crticalRate ){
			damageNum +=Mathf.CeilToInt(damageNum*1.5f);
			effectType = 2;	
		}
        if (monsterObj.isLowAtk)
        {
            damageNum -= Mathf.CeilToInt(damageNum * 0.25f); ;
        }
        if(monsterJs.attackType==2&& (float)MyGameGolbal.playerObj.curDownByRemoteDamageRate != 0f)
        {
            damageNum -= Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curDownByRemoteDamageRate);
        }
        if (monsterJs.isBoss() && monsterJs.attackType == 1 && (float)MyGameGolbal.playerObj.curDownByLittleBossNearDamageRate != 0f)
        {
            damageNum -= Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curDownByLittleBossNearDamageRate);
        }
        
		// Division is by 1.5 or 2.5, so 112 becomes ceil(74.67)=75 or ceil(44.8)=45.
		if(monsterJs.monsterSpRoot.attack_sp=="atk_2"||monsterJs.shootPoint2!=null){
			damageNum = Mathf.CeilToInt(damageNum/1.5f);//0.6f
		}else if(monsterJs.monsterSpRoot.attack_sp=="atk_3"||monsterJs.monsterSpRoot.attack_sp=="atk_3b"){
			damageNum = Mathf.CeilToInt(damageNum/2.5f);//0.4f
		}

		if(monsterJs.gb_is_low_atk_ing){//饥饿僵尸被饿状态减50%攻击力
			damageNum -= Mathf.CeilToInt(damageNum * 0.5f);
		}
        //闪避判定
        if (Random.Range(0f,1f) < (float)MyGameGolbal.playerObj.curShanbiRate - monsterObj.curMingZhong){
			effectType = 3;		
		}

        //恐怖幸存者眼镜
        if((float)MyGameGolbal.playerObj.curAtkBlockDamageUpRate != 0 && Random.Range(0f, 1f) < (float)MyGameGolbal.playerObj.curAtkBlockDamageUpRate)
        {
            effectType = 5;
        }
        // Attack at or below defense ends up here; Random.Range with int bounds excludes the
        // maximum, so the result is 1 or 2.
        if (damageNum <= 0) {
			damageNum = Random.Range (1, 3);//为0 随机显示1-2
		}
		DamageObj damageObj=new DamageObj(effectType,damageNum,0);
        return damageObj;
		
	}
	/// <summary>
	/// Skill damage scales the player's maxHp rather than monster attack, so the curAtk read is
	/// overwritten. For example, maxHp 1000 and rate 0.15 give 150, and a 0.2 skill reduction
	/// leaves 120. The rate is passed through to DamageObj.
	/// </summary>
	public static DamageObj clacMonsterAtkPlayerBySkill(V_Monster monsterJs,float effect_rate=0){//怪物技能攻击
		int effectType=0;//1 是普通伤害  2  是暴击伤害  3 闪避伤害
		int damageNum=0;//伤害数值

		MonsterObj monsterObj=monsterJs.monsterObj;
		int curDamage=(int)monsterObj.curAtk;
		float rate=effect_rate;
		// A zero argument falls back to the monster's current attack-order rate, so an explicit
		// rate of 0 cannot be requested.
		if(effect_rate==0){
			rate=monsterJs.getCurAttackOrderStr_rate();//当前技能伤害系数 发送给childFun 修改
		}

		curDamage=Mathf.CeilToInt((int)MyGameGolbal.playerObj.maxHp*rate);
		damageNum=curDamage;
		if((float)MyGameGolbal.playerObj.curDownBySkillDamageRate !=0){
			damageNum-=Mathf.CeilToInt(damageNum*(float)MyGameGolbal.playerObj.curDownBySkillDamageRate);
		}

		//补丁 怪物技能最低伤害1
		if(damageNum<=0){
			damageNum=Random.Range(1,3);//为0 随机显示1-2
		}
		effectType=1;
		DamageObj damageObj=new DamageObj(effectType,damageNum,rate);
		return damageObj;

	}
	/// <summary>
	/// Crit chance starts at 0 and only takes the talent rate when that talent is armed, so a crit
	/// against objects depends on that talent.
	/// </summary>
	public static DamageObj clacPlayerAtkDestroy(DestroyObj destroyObj){
		int effectType=1;//1 是普通伤害  2  是暴击伤害  3 闪避伤害
		int damageNum=0;//伤害数值

		int curDamageNum=(int)MyGameGolbal.playerObj.curAtk;//玩家当前攻击力

		//暴击判定
		float curCrticalRate = 0;

		//1s内 无法重复触发天赋必出暴击
		bool isUseTalentMustCrtical = false; 
		// Clearing the shared flag here consumes the guaranteed crit; clacPlayerAtkMonster reads
		// the same flag.
		if((float)MyGameGolbal.playerObj.talentListObj.mustCrticalRate != 0 && (bool)MyGameGolbal.gb_talent_effect_next_attack_must_crtical){
			MyGameGolbal.gb_talent_effect_next_attack_must_crtical=false;//	天赋效果 下次必定暴击 启用了 状态改变
			isUseTalentMustCrtical=true;
			curCrticalRate = (float)MyGameGolbal.playerObj.talentListObj.mustCrticalRate;
		}

        


		//基础伤害 = 攻击者当前攻击
		damageNum=curDamageNum;
		// oneTenRnd adds a small random bonus; the clamp after it keeps the value from going below
		// zero.
		damageNum=oneTenRnd(damageNum);//浮动
		if(damageNum<0){
			damageNum=0;
		}
		//暴击判定
		if(Random.Range(0f,1f) < curCrticalRate){

            if ((float)MyGameGolbal.playerObj.talentListObj.addCrticalDamageRate !=0 && Random.Range(0f, 1f) < (float)MyGameGolbal.playerObj.talentListObj.addCrticalDamageRate)
            {
                damageNum += Mathf.CeilToInt(damageNum * ((float)MyGameGolbal.playerObj.curCrticalDamageRate+(float)MyGameGolbal.playerObj.talentListObj.addCrticalDamageValue));//暴击基础伤害加成=默认暴击伤害加成 + 伤害倍率
            } else
            {
                damageNum += Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curCrticalDamageRate);//暴击基础伤害加成=默认暴击伤害加成 + 伤害倍率
            }

			effectType=2;	

            if (!isUseTalentMustCrtical)
            {
                MyGameGolbal.gb_talent_effect_next_attack_must_crtical = true;//	天赋效果 下次必定暴击 冷却完毕
            }
            
		}
        //天赋 对建筑物伤害 倍率加成
        if ((float)MyGameGolbal.playerObj.curUpToDestroyDamageRate != 0)
        {
            damageNum += Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curUpToDestroyDamageRate);
        }
        GDEEquipEpicRootData epicObj = null;
        // Both epic slots are checked for type 1020; when both match, slot 2 wins because it is
        // assigned last.
        if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1 != null && MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1.type == 1020)
        {
            epicObj = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1;
        }
        if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2 != null && MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2.type == 1020)
        {
            epicObj = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2;
        }
        if (epicObj != null )
        {
            float ranNum = UnityEngine.Random.Range(0f, 1f);
            if (ranNum < epicObj.value1)
            {
                // On a proc the damage becomes three times the object's maxHp, replacing all
                // earlier bonuses.
                damageNum =(int)destroyObj.maxHp*3;
                effectType = 15;
            }
        }
		DamageObj damageObj=new DamageObj(effectType,damageNum,0);
		return damageObj;
	}

	/// <summary>
	/// Pipeline order: buff, defense rate, dodge, jitter, power-up, talent rates, type bonuses,
	/// then either crit or weapon epics, then bullet kill, smoke and drive. Because multipliers
	/// stack on the running value, a crit also enlarges the type bonuses.
	/// </summary>
	public static DamageObj clacPlayerAtkMonster(V_Monster vMonsterJs,bool isShoot = false){
		int effectType=1;//1 是普通伤害  2  是暴击伤害  3 闪避伤害
		int damageNum=0;//伤害数值

		MonsterObj monsterObj=vMonsterJs.monsterObj;
		int curDamageNum=(int)MyGameGolbal.playerObj.curAtk;//玩家当前攻击力
        //shopbuff 阿司匹林
        BuffObj buffAsiPili = MyGameGolbal.playerObj.buffListObj.getOneBuff(9110);
        if (buffAsiPili != null)
        {
            curDamageNum += Mathf.CeilToInt(curDamageNum * buffAsiPili.baseData.value1);
        }
        int curDefNum=(int)monsterObj.curDef;//怪物当前防御力
		//基础伤害 = 攻击者当前攻击
		damageNum=curDamageNum;
        if (monsterObj.curDefRate > 0)
        {
            // Defense acts as a percentage here: with 200 damage and curDefRate 0.25, ceil(50) is
            // removed, leaving 150.
            damageNum -= Mathf.CeilToInt(damageNum * (float)monsterObj.curDefRate);
        }
        //闪避判定
        if (Random.Range(0f, 1f) < monsterObj.curShanbi- (float)MyGameGolbal.playerObj.curMingzhongRate)
        {
            // A dodge zeroes damage and skips the whole following block; only the drive override
            // below can still change it.
            effectType = 3;
            damageNum = 0;
        }

        if (effectType != 3)
        {
            damageNum = oneTenRnd(damageNum);//浮动

            if (damageNum < 0)
            {
                damageNum = 0;
            }


            damageNum = powingUpAtkCheck(damageNum);//基础伤害 正在使用药物增加攻击力

            //1s内 无法重复触发天赋必出暴击
            float curCrticalRate = 0;
            float curRateTmp = 0;
            bool isUseTalentMustCrtical = false;

            //天赋 低血量 提升暴击率
            if (!vMonsterJs.isBoss() && (float)MyGameGolbal.playerObj.talentListObj.lowHpAddCrtical_crRate != 0 && (float)(int)monsterObj.curHp / (int)monsterObj.maxHp < (float)MyGameGolbal.playerObj.talentListObj.lowHpAddCrtical_hpRate)
            {
                curRateTmp += (float)MyGameGolbal.playerObj.talentListObj.lowHpAddCrtical_crRate;
            }

            //暴击判定
            curCrticalRate = (float)MyGameGolbal.playerObj.curCrticalRate + curRateTmp - monsterObj.curDeCrtical;

            // When armed, the talent rate replaces the whole computed crit chance, including the
            // monster's curDeCrtical reduction.
            if ((float)MyGameGolbal.playerObj.talentListObj.mustCrticalRate != 0 && (bool)MyGameGolbal.gb_talent_effect_next_attack_must_crtical)
            {
                MyGameGolbal.gb_talent_effect_next_attack_must_crtical = false;//	天赋效果 下次必定暴击 启用了 状态改变
                isUseTalentMustCrtical = true;
                curCrticalRate = (float)MyGameGolbal.playerObj.talentListObj.mustCrticalRate;
            }

            //天赋 对小boss伤害提升
            if ((float)MyGameGolbal.playerObj.curUpToLittleBossDamageRate != 0 && vMonsterJs.isLittleBoss())
            {
                damageNum += Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curUpToLittleBossDamageRate);
            }
            //天赋 对大boss伤害提升
            if ((float)MyGameGolbal.playerObj.curUpToBigBossDamageRate != 0 && vMonsterJs.isBigBoss())
            {
                damageNum += Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curUpToBigBossDamageRate);
            }
            //天赋 人类击杀伤害
            if ((float)MyGameGolbal.playerObj.curUpToPeopleMonsterDamageRate != 0 && vMonsterJs.monsterSpRoot.target_type == 1)
            {
                damageNum += Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curUpToPeopleMonsterDamageRate);
            }
            //天赋 动物击杀伤害
            if ((float)MyGameGolbal.playerObj.curUpToAnimalMonsterDamageRate != 0 && vMonsterJs.monsterSpRoot.target_type == 2)
            {
                damageNum += Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curUpToAnimalMonsterDamageRate);
            }

           
            // A crit excludes the 1006 and 1015 weapon epics, which only roll in the else branch.
            if (Random.Range(0f, 1f) < curCrticalRate)
            {
                if ((float)MyGameGolbal.playerObj.talentListObj.addCrticalDamageRate != 0 && Random.Range(0f, 1f) < (float)MyGameGolbal.playerObj.talentListObj.addCrticalDamageRate)
                {
                    damageNum += Mathf.CeilToInt(damageNum * ((float)MyGameGolbal.playerObj.curCrticalDamageRate + (float)MyGameGolbal.playerObj.talentListObj.addCrticalDamageValue));//暴击基础伤害加成=默认暴击伤害加成 + 伤害倍率
                } else
                {
                    damageNum += Mathf.CeilToInt(damageNum * (float)MyGameGolbal.playerObj.curCrticalDamageRate);//暴击基础伤害加成=默认暴击伤害加成 + 伤害倍率
                }

                effectType = 2;

                // A normal crit re-arms the guaranteed-crit talent; a crit that came from the
                // talent leaves the flag cleared.
                if (!isUseTalentMustCrtical)
                {
                    MyGameGolbal.gb_talent_effect_next_attack_must_crtical = true;//	天赋效果 下次必定暴击 冷却完毕
                }
            }
            else//俩暴击互斥
            {
                //玩家装备22 英灵大刀 暴击率衰减伤害
                GameDataEditor.GDEEquipEpicRootData epicObj22 = null;
                if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1 != null && MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1.type == 1006)
                {
                    epicObj22 = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1;
                }
                if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2 != null && MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2.type == 1006)
                {
                    epicObj22 = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2;
                }
                if (epicObj22 != null && Random.Range(0f, 1f) < epicObj22.value1)
                {
                    // value1 is the proc chance and value1_ps is a percentage divided by 100: 200
                    // damage with value1_ps 50 adds 100.
                    damageNum += Mathf.RoundToInt(damageNum * (epicObj22.value1_ps / 100));
                    effectType = 15;
                }

                //玩家装备15 屠戮剑术 小怪伤害2
                if (!vMonsterJs.isBoss())
                {
                    GameDataEditor.GDEEquipEpicRootData epicObj15 = null;
                    int epicNum15 = 0;
                    if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1 != null && MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1.type == 1015)
                    {
                        epicObj15 = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1;
                    }
                    if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2 != null && MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2.type == 1015)
                    {
                        epicObj15 = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2;
                    }
                    // This check uses <=, and value1_ps here multiplies monster maxHp directly
                    // without dividing by 100; it replaces damage only when larger.
                    if (epicObj15 != null && Random.Range(0f, 1f) <= epicObj15.value1)
                    {
                        epicNum15 = Mathf.RoundToInt((int)vMonsterJs.monsterObj.maxHp * epicObj15.value1_ps);
                        if (epicNum15 > damageNum)
                        {
                            damageNum = epicNum15;
                            effectType = 15;
                        }
                    }
                }
            }




        //天赋 一定几率造成大伤害（远程攻击有
        if (isShoot && (float)MyGameGolbal.playerObj.talentListObj.bulletKillRate != 0 && !vMonsterJs.isBoss() && Random.Range(0f, 1f) <(float)MyGameGolbal.playerObj.talentListObj.bulletKillRate)
			{
                // The exclusive int maximum gives a range from 2×maxHp up to 3×maxHp−1; with maxHp
                // 500 that is 1000 to 1499.
                damageNum =(int)monsterObj.maxHp*2+Random.Range(0,(int)monsterObj.maxHp);
                effectType = 10;
			}

            if (vMonsterJs.isInPlayerSmoke)
            {
                // Adding the damage times a 1.3–1.8 roll makes the total 2.3 to 2.8 times the
                // damage, applied after any bullet kill.
                damageNum = damageNum + Mathf.CeilToInt(damageNum * Random.Range(1.3f, 1.8f));
            }
            
		}
        // Driving overrides every earlier outcome, dodge included, with 1.5–3 times maxHp labelled
        // as a crit.
        if (MyGameGolbal.isDrive)
        {
            damageNum = Mathf.CeilToInt((int)monsterObj.maxHp * Random.Range(1.5f, 3f));
            effectType = 2;
        }
        DamageObj damageObj=new DamageObj(effectType,damageNum,0);
		return damageObj;
	}
    /// <summary>
    /// Player skills ignore defense, dodge and crit: attack 80 at scale 1.25 gives ceil(100)=100,
    /// effectType 4.
    /// </summary>
    public static DamageObj clacPlayerSkill(float damageScale)
    {
        int effectType = 4;//1 是普通伤害  2  是暴击伤害  3 闪避伤害
        int damageNum = 0;//伤害数值
        int curDamageNum = (int)MyGameGolbal.playerObj.curAtk;//玩家当前攻击力
        //伤害系数
        damageNum = Mathf.CeilToInt(curDamageNum * (float)damageScale);
        DamageObj damageObj = new DamageObj(effectType, damageNum, 0);
        return damageObj;
    }
	//药物增加攻击力
	private static int powingUpAtkCheck(int curDamage){
		if(MyGameGolbal.playerObj.isPowering){
            //药物增加攻击力 const_player_power_up_add_atk_rate=0.05f;//药物增加攻击力比例
            int curOne = Mathf.CeilToInt(curDamage * Consts.const_player_power_up_add_atk_rate);
            if (curOne < 3)
            {
                curOne = Random.Range(2, 4);
            }
            curDamage += curOne;
		}
        return curDamage;
	}

	/// <summary>
	/// Under 20, including 0 and negatives, damage gains 1. From 20 to 99, only rolls 81–99 (19 in
	/// 100) add 0 to 3. At 100 or more, 250 gives jitter ceil(7.5)=8, and the exclusive maximum
	/// adds 0 to 7.
	/// </summary>
	private static int oneTenRnd(int curDamage){

        //less than 20 dmg then +1 dmg
        if (curDamage < 20)
        {
            curDamage++;
        }
        else if (curDamage < 100)
        {
            if (Random.Range(0, 100) > 80)
            {
                curDamage = curDamage + Random.Range(0, 4);
            }
        }
        else
        {
            int jitter = Mathf.CeilToInt(curDamage * 0.03f);//随机浮动3%
            jitter = Random.Range(0, jitter);
            curDamage += jitter;
        }
        return curDamage;
	}
}
