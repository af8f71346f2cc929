/*
 * Holds a skill id, hurt count and time as anti-cheat obscured values, converted from plain int
 * and float.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class SkillHurtInfo  {
	public ObscuredInt skill_id;
	public ObscuredInt curHurtCount;
	public ObscuredFloat delTime;
	
	public SkillHurtInfo(int skill_id,int count,float delTime){
		this.skill_id =(ObscuredInt)skill_id;
		this.curHurtCount =(ObscuredInt)count;
		this.delTime = (ObscuredFloat)delTime;
	}
}
