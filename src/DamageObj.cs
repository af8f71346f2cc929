/*
 * Holds one damage entry: its type, amount and trigger chance, with the chance defaulting to zero
 * when not given.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DamageObj
{
    public ObscuredInt damageType = 1;              //1无属性
    public ObscuredInt damage = 0;                  //伤害值
    public ObscuredFloat rate = 0.0f;               //触发伤害几率
    public bool isUseSkillSet = false;

    public DamageObj(int damageType, int damage, float rate = 0.0f)
    {
        this.damageType = damageType;
        this.damage = damage;
        this.rate = rate;
    }
}
