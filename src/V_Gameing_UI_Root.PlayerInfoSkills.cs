/*
 * Fills the talent detail panel and the player stats panel, and drives the four skill buttons and
 * their cooldown display. showTalentInfo reads a talent item's base data and current level, then
 * chooses between an upgrade button and a coloured tip. It also composes one line for the current
 * effect and one for the next level, based on the talent's type code. openPlayerInfoClick builds a
 * fixed label column once and rebuilds a value column from MyGameGolbal.playerObj on each open;
 * closePlayerInfoClick clears the values again. initSkillBtn fills skill_base_list, which
 * checkSkillCd and set_one_land_boom index by position, so it has to run before either of them;
 * clearSkillCd zeroes the timers that checkSkillCd counts down.
 */
using System.Text;
using UnityEngine;
using DG.Tweening;

public partial class V_Gameing_UI_Root : MonoBehaviour
{
	public void showTalentInfo(UI_TalentItem talentItemJs){
		
		// Everything shown in the panel comes from the talent's base data record plus its current
		// level; the level scales each effect value further down.
		GameDataEditor.GDETalentRootData dataObj = talentItemJs.talentObj_a.baseData;
		int _cur_level = talentItemJs.talentObj_a.curLevel;
		
		StringBuilder sb = new StringBuilder();
		// The sprite path is "Res_Texture/talent/" followed by the image id; if no Sprite exists
		// at that path, Resources.Load and the as-cast leave nextSprite null.
		sb.Append("Res_Texture/talent/");sb.Append(dataObj.imgId);
		talent_info_icon.nextSprite = Resources.Load(sb.ToString(),typeof(Sprite)) as Sprite;
		
		talent_info_name.text = LangUtil.getTrue(dataObj,1);
		talent_info_desc.text = LangUtil.getTrue(dataObj,2);
		
		if(_cur_level == 0){
			talent_info_level.text = "0";
		}else{
			talent_info_level.text = _cur_level.ToString();
		}
		
		// The upgrade button shows for show type 1, for type 7 when the item is the A branch, or
		// for type 8 when it is the B branch, and only below level 5. For example, type 7, isSubA
		// and level 3 shows the button, while the same item at level 5 falls to the tip instead.
		int show_type = talentItemJs.getTalentShowType();
		
		if((show_type == 1 || (show_type == 7 && talentItemJs.isSubA) || (show_type == 8 && talentItemJs.isSubB)) && _cur_level < 5){
			talent_up_btn.SetActive(true);
			talent_info_tip.gameObject.SetActive(false);
		}else{
			talent_up_btn.SetActive(false);
			talent_info_tip.gameObject.SetActive(true);
			// The level-5 check comes before the show-type checks, so a maxed talent always gets
			// the green tip whatever its show type. A show type matching none of these branches
			// leaves the tip visible with the text and colour from its previous call.
			if(_cur_level == 5){
				talent_info_tip.color = new Color32(37,178,55,255);//绿色
				talent_info_tip.text = "已满级";
			}else if(show_type == 2){
				talent_info_tip.color = new Color32(255,92,92,255);//红色
				talent_info_tip.text = "需要先升满上级天赋";
			}else if(show_type == 3){
				talent_info_tip.color = new Color32(255,92,92,255);//红色
				// sb still holds the sprite path at this point, so it is emptied before the tip
				// text goes in.
				sb.Length = 0;
				sb.Append("需要先在上一层消耗总共5点");
				talent_info_tip.text = sb.ToString();
			}else if(show_type == 4){
				talent_info_tip.color = new Color32(255,92,92,255);//红色
				sb.Length = 0;
				sb.Append("需要先在上一层消耗总共10点");
				talent_info_tip.text = sb.ToString();
			}else if((show_type == 7 && talentItemJs.isSubB) || (show_type == 8 && talentItemJs.isSubA)){
				talent_info_tip.color = new Color32(255,92,92,255);//红色
				sb.Length = 0;
				sb.Append("左右两个分支只能选其一");
				talent_info_tip.text = sb.ToString();
			}
		}

		// All four mini icons are hidden first so at most one group shows. Type codes outside the
		// four listed groups show no icon.
		talent_mini_skill_icon_1.SetActive(false);
		talent_mini_skill_icon_2.SetActive(false);
		talent_mini_skill_icon_3.SetActive(false);
		talent_mini_skill_icon_4.SetActive(false);
		if(dataObj.type == 55 || dataObj.type == 56 || dataObj.type == 63){
			talent_mini_skill_icon_1.SetActive(true);
		}else if(dataObj.type == 51 || dataObj.type == 52 || dataObj.type == 64){
			talent_mini_skill_icon_2.SetActive(true);
		}else if(dataObj.type == 61 || dataObj.type == 62 || dataObj.type == 65){
			talent_mini_skill_icon_3.SetActive(true);
		}else if(dataObj.type == 53 || dataObj.type == 54 || dataObj.type == 66){
			talent_mini_skill_icon_4.SetActive(true);
		}
		int _talent_level = _cur_level;
		// At level 5 the next-level paragraph is hidden. The next-level text below is gated by
		// Consts.const_talent_level_max instead of the literal 5 used here.
		if(_cur_level == 5){
			talent_info_p_2.gameObject.SetActive(false);
		}else{
			talent_info_p_2.gameObject.SetActive(true);
		}
		// sb is emptied again because it may still hold the sprite path or a tip. From here sb
		// collects the current-level text and sb2 the next-level text; sb2 stays empty when the
		// level is not below the level cap.
		sb.Length = 0;
		StringBuilder sb2 = new StringBuilder();

		if(dataObj.type == 1){
			// Percent-style effects multiply value1 by the level before formatting. For example,
			// value1 0.02 at level 3 passes 0.06 to valRateTxt, and the next-level line passes
			// 0.02 × 4 = 0.08.
			sb.Append("伤害提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 2){
			sb.Append("生命提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 3){
			sb.Append("防御提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 4){
			sb.Append("暴击伤害提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 5){
			sb.Append("命中率提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 6){
			sb.Append("暴击率提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 7){
			sb.Append("闪避率提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 8){
			// Types 8 and 17 change their wording when Build_Set.blood_level equals 3, in both the
			// current and the next-level line.
			sb.Append("射击时");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(Build_Set.blood_level == 3){
				sb.Append("几率一次性击败");
			}else{
				sb.Append("几率一击必杀");
			}
			
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
				if(Build_Set.blood_level == 3){
					sb2.Append("几率一次性击败");
				}else{
					sb2.Append("几率一击必杀");
				}
			}
		}else if(dataObj.type == 9){
			sb.Append("击败目标回复");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("生命值");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级回复");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("生命值");
			}
		}else if(dataObj.type == 10){
			sb.Append("暴击时");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("几率使目标昏迷2秒");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("几率使目标昏迷2秒");
			}
		}else if(dataObj.type == 11){
			sb.Append("暴击时");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("几率回复生命值");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("几率回复生命值");
			}
		}else if(dataObj.type == 12){
			sb.Append("怒气爆发期间提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("命中率");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("命中率");
			}
		}else if(dataObj.type == 13){
			sb.Append("怒气爆发期间提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("闪避率");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("闪避率");
			}
		}else if(dataObj.type == 14){
			sb.Append("暴击时额外获取");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("怒气");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级额外获取");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("怒气");
			}
		}else if(dataObj.type == 15){
			sb.Append("战斗中提高");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("怒气获取速度");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提高");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("怒气获取速度");
			}
		}else if(dataObj.type == 16){
			sb.Append("攻击时");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("几率获得1次额外攻击");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("几率获得1次额外攻击");
			}
		}else if(dataObj.type == 17){
			sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(Build_Set.blood_level == 3){
				sb.Append("几率躲避造成失败的攻击");
			}else{
				sb.Append("几率躲避造成死亡的攻击");
			}
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
				if(Build_Set.blood_level == 3){
					sb2.Append("几率躲避失败");
				}else{
					sb2.Append("几率躲避死亡");
				}
			}
		}else if(dataObj.type == 18){
			// Type 18 scales two values by the level: value1 gives the chance and value2 gives the
			// extra critical damage.
			sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("几率提高");sb.Append(valRateTxt(dataObj.value2 * _talent_level,1));sb.Append("暴击伤害");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("几率提高");sb2.Append(valRateTxt(dataObj.value2 * (_talent_level + 1),1));sb2.Append("暴击伤害");
			}
		}else if(dataObj.type == 19){
			sb.Append("提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("更换弹夹速度");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("更换弹夹速度");
			}
		}else if(dataObj.type == 20){
			// Type 20 puts value2 (the health threshold) before value1 (the bonus amount) in the
			// text, so the two fields appear in the reverse order of their names.
			sb.Append("对");sb.Append(valRateTxt(dataObj.value2 * _talent_level,1));sb.Append("血量以下敌人提升");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("暴击率");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级对");sb2.Append(valRateTxt(dataObj.value2 * (_talent_level + 1),1));sb2.Append("血量以下提升");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("暴击率");
			}
		}else if(dataObj.type == 21){
			sb.Append("暴击后下次有");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("几率再次暴击");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("几率再次暴击");
			}
		}else if(dataObj.type == 51){
			// Types 51 to 62 append the raw product instead of passing it through valRateTxt, so
			// they read as plain counts or seconds. For example, value1 1.5 at level 2 appends the
			// value 3.
			sb.Append("技能“暴怒”可造成");sb.Append(dataObj.value1 * _talent_level);sb.Append("秒眩晕");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级可造成");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("秒眩晕");
			}
		}else if(dataObj.type == 52){
			sb.Append("技能“暴怒”可造成");sb.Append(dataObj.value1 * _talent_level);sb.Append("次流血");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级可造成");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("次流血");
			}
		}else if(dataObj.type == 53){
			sb.Append("开启“电磁盾”同时无敌");sb.Append(dataObj.value1 * _talent_level);sb.Append("秒");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级可获得");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("秒无敌");
			}
		}else if(dataObj.type == 54){
			sb.Append("开启“电磁盾”同时触发");sb.Append(dataObj.value1 * _talent_level);sb.Append("次伤害");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级可造成");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("次伤害");
			}
		}else if(dataObj.type == 55){
			sb.Append("“电雷”引爆同时释放");sb.Append(dataObj.value1 * _talent_level);sb.Append("个电球");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级可释放");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("个电球");
			}
		}else if(dataObj.type == 56){
			sb.Append("“冰雷”引爆同时冰冻");sb.Append(dataObj.value1 * _talent_level);sb.Append("秒");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级可冰冻");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("秒");
			}
		}else if(dataObj.type == 61){
			sb.Append("“疾跑”同时提高命中");sb.Append(dataObj.value1 * _talent_level);sb.Append("秒");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升命中");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("秒");
			}
		}else if(dataObj.type == 62){
			sb.Append("“疾跑”同时提高闪避");sb.Append(dataObj.value1 * _talent_level);sb.Append("秒");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级提升命闪避");sb2.Append(dataObj.value1 * (_talent_level + 1));sb2.Append("秒");
			}
		}else if(dataObj.type == 63){
			// For types 63 and 64, the next-level line carries only the chance, without the effect
			// wording that follows it in the current-level line.
			sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("几率额外安置1颗");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("几率");
			}
		}else if(dataObj.type == 64){
			sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));sb.Append("几率怒气爆发");
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));sb2.Append("几率");
			}
		}else if(dataObj.type == 65){
			sb.Append("“疾跑”冷却时间缩短");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级缩短");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}else if(dataObj.type == 66){
			sb.Append("“电磁盾”冷却时间缩短");sb.Append(valRateTxt(dataObj.value1 * _talent_level,1));
			if(_talent_level < Consts.const_talent_level_max){
				sb2.Append("下一级缩短");sb2.Append(valRateTxt(dataObj.value1 * (_talent_level + 1),1));
			}
		}

		// Both paragraphs are assigned even when nothing matched, so an unknown type code clears
		// them to empty strings.
		talent_info_p_1.text = sb.ToString();
		talent_info_p_2.text = sb2.ToString();
		
	}
	
	
	
	private void openPlayerInfoClick(GameObject btn = null)
	{
		// If the panel is already open, the method returns early so its values are not rebuilt
		// while it is shown.
		if (playerInfoMain.activeSelf)
		{
			return;
		}
		
		StringBuilder sb = new StringBuilder();
		// The label column is built only while the title label is empty, then kept in the label
		// for later opens. Its section headers and rows line up with the value lines below: 9
		// attack, 5 defence, 4 resistance and 8 survival rows.
		if (playerInfoLabel_title.text == string.Empty)
		{
			sb.Append("-进攻-\n");sb.Append("对精英伤害提升:\n");sb.Append("对BOSS伤害提升:\n");
			sb.Append("攻击速度提升:\n");sb.Append("药品恢复量提升:\n");sb.Append("对护盾伤害提升:\n");sb.Append("移动速度提升:\n");
			sb.Append("对人形丧尸伤害提高:\n");sb.Append("对动物丧尸伤害提高:\n");sb.Append("对可破坏物伤害提高:\n");
			sb.Append("-防御-\n");sb.Append("概率格挡伤害几率:\n");sb.Append("受到持续伤害减免:\n");
			sb.Append("受到远程伤害减免:\n");sb.Append("受到技能伤害减免:\n");sb.Append("减免精英近战伤害:\n");
			sb.Append("-抗性-\n");sb.Append("减速抵抗几率:\n");sb.Append("冰冻抵抗几率:\n");sb.Append("昏迷抵抗几率:\n");sb.Append("持续伤害抵抗几率:\n");
			sb.Append("-生存-\n");sb.Append("经验值获取提升:\n");
			sb.Append("食物水掉落提升:\n");sb.Append("药品掉落提升:\n");sb.Append("材料掉落提升:\n");sb.Append("武器掉落提升:\n");
			sb.Append("装备掉落提升:\n");sb.Append("物品掉落提升:\n");sb.Append("稀有物品掉落提升:\n");
			// Emptying sb here means the value column starts from scratch; when this branch is
			// skipped, sb is already empty.
			playerInfoLabel_title.text = sb.ToString();sb.Length = 0;
		}
		
		// Each blank line in the value column sits beside a section header in the title column,
		// which keeps the rows aligned.
		sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curUpToLittleBossDamageRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curUpToBigBossDamageRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curAtkSpeedRateAdd,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curHealUpRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curAtkBlockDamageUpRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curMoveSpeedUpRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curUpToPeopleMonsterDamageRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curUpToAnimalMonsterDamageRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curUpToDestroyDamageRate,1));sb.Append("\n");
		
		sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curBlockRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDownDotDamage,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDownByRemoteDamageRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDownBySkillDamageRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDownByLittleBossNearDamageRate,1));sb.Append("\n");
		
		sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curMissMoveSlowRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curMissFreezeRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curMissDizzyRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curMissDebuffDamageRate,1));sb.Append("\n");
		
		sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curGetExpUpRate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDropItem_FoodWater_Rate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDropItem_hp_Rate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDropItem_material_Rate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDropItem_weapon_Rate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDropItem_equip_Rate,1));sb.Append("\n");
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curDropItemRate,1));sb.Append("\n");
		// curMagicRate fills the last row, which lines up with the final survival label.
		sb.Append(valRateTxt(MyGameGolbal.playerObj.curMagicRate,1));sb.Append("\n");
		
		playerInfoLabel_val.text = sb.ToString();
		playerInfoMain.SetActive(true);
	}
	
	/// <summary>
	/// Only the values are cleared on close; the cached title column stays, so the next open
	/// rebuilds just the values.
	/// </summary>
	private void closePlayerInfoClick(GameObject btn = null)
	{
		playerInfoMain.SetActive(false);
		playerInfoLabel_val.text = string.Empty;
	}
	
	/// <summary>
	/// Skill 2 appears from level 3 and skill 3 from level 4. Skills 1 and 4 are hidden only while
	/// their Util.getLifeOnceTip call returns true and the level is below 8; otherwise they show.
	/// </summary>
	private void initSkillBtn(){
		
		if (MyGameGolbal.playerObj.curLevel >= 3)
		{
			btnSkill2.SetActive(true);
		}else{
			btnSkill2.SetActive(false);
		}
		if (MyGameGolbal.playerObj.curLevel >= 4)
		{
			btnSkill3.SetActive(true);
		}else{
			btnSkill3.SetActive(false);
		}
		if(Util.getLifeOnceTip("m997_x2",1,false) && MyGameGolbal.playerObj.curLevel < 8){
			btnSkill1.SetActive(false);
		}else{
			btnSkill1.SetActive(true);
		}
		if(Util.getLifeOnceTip("m2_s4",1,false) && MyGameGolbal.playerObj.curLevel < 8){
			btnSkill4.SetActive(false);
		}else{
			btnSkill4.SetActive(true);
		}
		
		
		// Four records keyed "skill_1" to "skill_4" are appended, so index 0 is skill 1 and index
		// 3 is skill 4. checkSkillCd reads value1 of these records as the full cooldown length.
		for (int i = 1; i <= 4; i ++)
		{
			skill_base_list.Add(new GameDataEditor.GDETalentRootData("skill_" + i));
		}
	}
	
	/// <summary>
	/// Ids 1 to 4 reset a single skill, 0 resets all four, and any other id does nothing. A zero
	/// timer sends checkSkillCd to its idle branch, which empties the fill and the countdown text.
	/// </summary>
	public void clearSkillCd(int skill_id)
	{
		if (skill_id == 1)
		{
			skill1_cd_times = 0;
			// The shine tween is enabled and rewound before it plays, so it always runs from its
			// first frame even if it was partway through.
			btnSkillCD1_Shine.enabled = true;
			btnSkillCD1_Shine.ResetToBeginning();
			btnSkillCD1_Shine.PlayForward();
		}
		else if(skill_id == 2)
		{
			skill2_cd_times = 0;
			btnSkillCD2_Shine.enabled = true;
			btnSkillCD2_Shine.ResetToBeginning();
			btnSkillCD2_Shine.PlayForward();
		}
		else if(skill_id == 3)
		{
			skill3_cd_times = 0;
			btnSkillCD3_Shine.enabled = true;
			btnSkillCD3_Shine.ResetToBeginning();
			btnSkillCD3_Shine.PlayForward();
		}
		else if(skill_id == 4)
		{
			skill4_cd_times = 0;
			btnSkillCD4_Shine.enabled = true;
			btnSkillCD4_Shine.ResetToBeginning();
			btnSkillCD4_Shine.PlayForward();
		}
		else if(skill_id == 0){
			skill1_cd_times = 0;
			skill2_cd_times = 0;
			skill3_cd_times = 0;
			skill4_cd_times = 0;
			btnSkillCD1_Shine.enabled = true;
			btnSkillCD1_Shine.ResetToBeginning();
			btnSkillCD1_Shine.PlayForward();
			btnSkillCD2_Shine.enabled = true;
			btnSkillCD2_Shine.ResetToBeginning();
			btnSkillCD2_Shine.PlayForward();
			btnSkillCD3_Shine.enabled = true;
			btnSkillCD3_Shine.ResetToBeginning();
			btnSkillCD3_Shine.PlayForward();
			btnSkillCD4_Shine.enabled = true;
			btnSkillCD4_Shine.ResetToBeginning();
			btnSkillCD4_Shine.PlayForward();
		}
	}

	/// <summary>
	/// Each call subtracts Time.deltaTime from every running timer and sets the fill to the
	/// remaining time divided by the full cooldown. For example, a 10-second cooldown with 4.3
	/// seconds left gives a fill of 0.43 and the text "5".
	/// </summary>
	private void checkSkillCd () {
		if(skill1_cd_times > 0){
			// The subtraction can take a timer slightly below zero. A remaining -0.01 shows "0"
			// for that call, and the next call takes the else branch.
			skill1_cd_times -= Time.deltaTime;
			btnSkillCD1.value = skill1_cd_times / skill_base_list[0].value1;
			btnSkillCD1_txt.text = Mathf.CeilToInt(skill1_cd_times).ToString();
		}else{
			btnSkillCD1.value = 0;
			btnSkillCD1_txt.text = string.Empty;
		}
		
		if(skill2_cd_times > 0){
			skill2_cd_times -= Time.deltaTime;
			btnSkillCD2.value = skill2_cd_times / skill_base_list[1].value1;
			btnSkillCD2_txt.text = Mathf.CeilToInt(skill2_cd_times).ToString();
		}else{
			btnSkillCD2.value = 0;
			btnSkillCD2_txt.text = string.Empty;
		}
		
		if(skill3_cd_times > 0){
			skill3_cd_times -= Time.deltaTime;
			// For skill 3, the full cooldown is reduced by the talent rate as value1 × (1 − rate).
			// For example, value1 20 with rate 0.25 gives 15, so 6 seconds left gives a fill of
			// 0.4.
			btnSkillCD3.value = skill3_cd_times / (skill_base_list[2].value1 - skill_base_list[2].value1 * MyGameGolbal.playerObj.talentListObj.skill3_cd_down_rate);
			btnSkillCD3_txt.text = Mathf.CeilToInt(skill3_cd_times).ToString();
		}else{
			btnSkillCD3.value = 0;
			btnSkillCD3_txt.text = string.Empty;
		}
		
		if(skill4_cd_times > 0){
			skill4_cd_times -= Time.deltaTime;
			// Skill 4 uses the same reduced-cooldown formula as skill 3, but with its own talent
			// rate.
			btnSkillCD4.value = skill4_cd_times / (skill_base_list[3].value1 - skill_base_list[3].value1 * MyGameGolbal.playerObj.talentListObj.skill4_cd_down_rate);
			btnSkillCD4_txt.text = Mathf.CeilToInt(skill4_cd_times).ToString();
		}else{
			btnSkillCD4.value = 0;
			btnSkillCD4_txt.text = string.Empty;
		}
	}

	/// <summary>
	/// Each button handler ignores the clicked object and forwards a fixed skill number from 1 to
	/// 4.
	/// </summary>
	private void skillBtnClick1(GameObject btn){
		skillBtnClick(1);
	}
	private void skillBtnClick2(GameObject btn){
		skillBtnClick(2);
	}
	private void skillBtnClick3(GameObject btn){
		skillBtnClick(3);
	}
	private void skillBtnClick4(GameObject btn){
		skillBtnClick(4);
	}
	
	/// <summary>
	/// Passes value2 of the first skill record, so skill_base_list must already be filled by
	/// initSkillBtn.
	/// </summary>
	public void set_one_land_boom(){
		MyGameGolbal.playerViewJs.EnableSkillLandBoom(skill_base_list[0].value2);
	}
}
