/*
 * Holds a DamageObj and hidden send values for a boss skill ball. It has no behaviour of its own.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class boss_skill_one_ball :MonoBehaviour
{ 
	public DamageObj damageObj;
	[HideInInspector]public float sendVal1;
	[HideInInspector]public string sendStr=string.Empty,sendBuff=string.Empty;
}
