/*
 * Builds the text shown in the game HUD's item detail panels and runs the quick-use keys, weapon
 * slots, boss bars and experience bar. showEquipP and showPetP pick a panel's label array from
 * infoType and fill its rows one after another, using equipPUpVal, valRateTxt and showEqEpicP to
 * build each line in NGUI colour markup. The Q, food, water and weapon keys each pair a per-frame
 * cooldown method that counts a timer field down and drives a slider with methods that swap icons,
 * update counts or gate presses on global cooldown times. Food and water share one cooldown timer
 * and one global cooldown time, so using either holds both back.
 */
using UnityEngine;
using DG.Tweening;

public partial class V_Gameing_UI_Root : MonoBehaviour {
	
	/// <summary>
	/// Writes a one-line consumable effect into label and always activates it; valueType 1 is
	/// health as a percent, 2 hunger points and 3 water points, and any other type leaves the text
	/// empty.
	/// </summary>
	public void showBaseP(int valueType, float value, UILabel label) {
		// 1 生命; 2 饥饿; 3 口渴
		label.gameObject.SetActive (true);

        // Flooring rounds toward negative infinity: 12.7 shows as 12 and -3.2 as -4.
        int curValue = Mathf.FloorToInt(value);

        System.Text.StringBuilder gsb = new System.Text.StringBuilder();
		
		if (valueType == 1) {

            // Only values above zero use the blue restore wording; zero and negative values both
            // take the red loss branch, so 0 shows as a loss of 0.
            if (curValue > 0) {
                gsb.Append("[5BC6FB]恢复");
                gsb.Append(curValue);
                gsb.Append("%生命值[-]");
            } else {
                gsb.Append("[FB6060]损失");
                gsb.Append(curValue);
                gsb.Append("%生命值[-]");
            }
		}else if(valueType == 2){
            if (curValue > 0) {
                gsb.Append("[5BC6FB]恢复饥饿值");
                gsb.Append(curValue);
                gsb.Append("点[-]");
            } else {
                gsb.Append("[FB6060]损失饥饿值");
                gsb.Append(curValue);
                gsb.Append("点[-]");
            }
		}else if(valueType == 3){
            if (curValue > 0) {
                gsb.Append("[5BC6FB]恢复水分");
                gsb.Append(curValue);
                gsb.Append("点[-]");
            } else {
                gsb.Append("[FB6060]损失水分");
                gsb.Append(curValue);
                gsb.Append("点[-]");
            }
		}

        label.text = gsb.ToString();
	}

    /// <summary>
    /// Fills one panel's property rows for an equipment item and compares each stat against what
    /// the player has equipped in the same slot. infoType 1 reads everything from collectObj and
    /// the bag item panel; 2, 3 and 4/5 resolve equipment data from itemBaseData.link_key and write
    /// to the crafting, NPC maker and base item panels. The method only turns labels on and sets
    /// text; it never hides rows.
    /// </summary>
    private void showEquipP(CollectObj collectObj , GameDataEditor.GDEItemRootData itemBaseData , int infoType , bool isEquip = false)
	{
		GameDataEditor.GDEEquipRootData equipBase = null;
		GameDataEditor.GDEItemRootData itemBase = null;
		UILabel[] propertyLabelArr = this.itemPropertyLabelArr;
		UILabel levelLabel = this.itemLevelLabel;
		// Each branch also shows the matching level icon, so the icon appears on whichever panel
		// is being filled.
		if (infoType == 1) {
			itemBase = collectObj.baseData;
			equipBase = collectObj.hasEquipBase;
			this.itemLevelIcon.SetActive (true);
			levelLabel = this.itemLevelLabel;
			propertyLabelArr = this.itemPropertyLabelArr;
		} else if (infoType == 2) {
			itemBase = itemBaseData;
			equipBase = ClacUtil.ClacTrueEquipBaseData (itemBase.link_key);
			this.makeLevelIcon.SetActive (true);
			levelLabel = this.makeLevelLabel;
			propertyLabelArr = this.makePropertyLabelArr;
		} else if (infoType == 3) {
			itemBase = itemBaseData;
			equipBase = ClacUtil.ClacTrueEquipBaseData (itemBase.link_key);
			this.npcMakerLevelIcon.SetActive (true);
			levelLabel = this.npcMakerLevelLabel;
			propertyLabelArr = this.npcMakerPropertyLabelArr;
		} else if (infoType == 4) {
			itemBase = itemBaseData;
			equipBase = ClacUtil.ClacTrueEquipBaseData (itemBase.link_key);
			this.baseItemLevelIcon.SetActive (true);
			levelLabel = this.baseItemLevelLabel;
			propertyLabelArr = this.baseItemPropertyLabelArr;
		} else if (infoType == 5) {
			itemBase = itemBaseData;
			equipBase = ClacUtil.ClacTrueEquipBaseData (itemBase.link_key);
			this.baseItemLevelIcon.SetActive (true);
			levelLabel = this.baseItemLevelLabel;
			propertyLabelArr = this.baseItemPropertyLabelArr;
		}

		//get Cur equip
		GameDataEditor.GDEEquipRootData _curEquipBase = null;
		// Types below 11 are weapons mapped to a weapon slot index by Util.getWpNumIdxByType; from
		// 11 upward, the type minus 11 indexes equipArr directly, so type 11 reads slot 0 and type
		// 13 reads slot 2.
		if (equipBase.type < 11) {
			WeaponObj _curWeaponObj = MyGameGolbal.playerObj.weaponListObj.weaponArr [Util.getWpNumIdxByType (equipBase.type)];
			if (_curWeaponObj != null) {
				_curEquipBase = _curWeaponObj.baseData;
			}
		} else {
			EquipObj _curEquipObj = MyGameGolbal.playerObj.equipListObj.equipArr [equipBase.type - 11];
			if (_curEquipObj != null) {
				_curEquipBase = _curEquipObj.baseData;
			}
		}
		//if can equip mark color
		levelLabel.text = equipBase.level.ToString();
		// Green means the shown item has a higher level than the equipped one and red a lower one;
		// with nothing equipped the label keeps its previous colour.
		if(_curEquipBase != null){
			if(_curEquipBase.level < equipBase.level){
				levelLabel.color = new Color32 (68, 255, 69, 255);
			}else if(_curEquipBase.level > equipBase.level){
				levelLabel.color = new Color32 (188, 55, 55, 255);
			}else{
				levelLabel.color = Color.white;
			}
		}
		// index is the next free row, so stats that are skipped leave no gaps and later sections
		// continue below the last row written.
		uint index = 0;

        System.Text.StringBuilder gsb = new System.Text.StringBuilder();

		//如果有收集物 ,根据收集物属性进行界面属性追加
		int damage_val = equipPUpVal (collectObj, equipBase.atk, 1);//damage
		// A stat whose value is zero gets no row at all.
		if (damage_val != 0) {
			gsb.Length = 0;
            gsb.Append("[5BC6FB]伤害: ");
            gsb.Append(damage_val);
            gsb.Append("[-]");
			// The bracketed difference is left out when isEquip is set or nothing is equipped in
			// the slot. When the new value is lower there is no explicit sign, because the
			// negative difference carries its own minus: current atk 50 and shown 40 gives "
			// [BC3636](-10)[-]".
			if(!isEquip && _curEquipBase != null && _curEquipBase.atk != damage_val)
            {
                if (_curEquipBase.atk < damage_val){
                    gsb.Append(" [44FF45](+");
                }else if(_curEquipBase.atk > damage_val){
                    gsb.Append(" [BC3636](");
                }
                gsb.Append(damage_val - _curEquipBase.atk);
                gsb.Append(")[-]");
			}
			propertyLabelArr [index].color = Color.white;
            propertyLabelArr[index].text = gsb.ToString();
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}
		int hp_val = equipPUpVal (collectObj, equipBase.hp, 3);//hp
		if (hp_val != 0) {
			gsb.Length = 0;
            gsb.Append("[5BC6FB]生命: ");
            gsb.Append(hp_val);
            gsb.Append("[-]");
			if(!isEquip && _curEquipBase != null && _curEquipBase.hp != hp_val)
            {
                if (_curEquipBase.hp < hp_val){
                    gsb.Append(" [44FF45](+");
                }else if(_curEquipBase.hp > hp_val){
                    gsb.Append(" [BC3636](");
                }
                gsb.Append(hp_val - _curEquipBase.hp);
                gsb.Append(")[-]");
			}
			propertyLabelArr [index].color = Color.white;
            propertyLabelArr[index].text = gsb.ToString();
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}
		int def_val = equipPUpVal (collectObj, equipBase.def, 2);//def
		if (def_val != 0) {
			gsb.Length = 0;
            gsb.Append("[5BC6FB]防御: ");
            gsb.Append(def_val);
            gsb.Append("[-]");
			if(!isEquip && _curEquipBase != null && _curEquipBase.def != def_val)
            {
                if (_curEquipBase.def < def_val){
                    gsb.Append(" [44FF45](+");
                }else if(_curEquipBase.def > def_val){
                    gsb.Append(" [BC3636](");
                }
                gsb.Append(def_val - _curEquipBase.def);
                gsb.Append(")[-]");
			}
			propertyLabelArr [index].color = Color.white;
            propertyLabelArr[index].text = gsb.ToString();
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}
		// Rate stats are compared on their raw base values and formatted by valRateTxt with one
		// decimal, so a difference of -0.05 reads "(-5.0%)".
		if (equipBase.mingzhongRate != 0f) {
			gsb.Length = 0;
            gsb.Append("[5BC6FB]命中: ");
            gsb.Append(valRateTxt(equipBase.mingzhongRate, 1));
            gsb.Append("[-]");
			if(!isEquip && _curEquipBase != null && _curEquipBase.mingzhongRate != equipBase.mingzhongRate)
            {
                if (_curEquipBase.mingzhongRate < equipBase.mingzhongRate){
                    gsb.Append(" [44FF45](+");
                }else if(_curEquipBase.mingzhongRate > equipBase.mingzhongRate){
                    gsb.Append(" [BC3636](");
                }
                gsb.Append(valRateTxt(equipBase.mingzhongRate - _curEquipBase.mingzhongRate, 1));
                gsb.Append(")[-]");
			}
			propertyLabelArr [index].color = Color.white;
            propertyLabelArr[index].text = gsb.ToString();
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}
		if (equipBase.shanbiRate != 0f) {
			gsb.Length = 0;
            gsb.Append("[5BC6FB]闪避: ");
            gsb.Append(valRateTxt(equipBase.shanbiRate, 1));
            gsb.Append("[-]");
			if(!isEquip && _curEquipBase != null && _curEquipBase.shanbiRate != equipBase.shanbiRate)
            {
                if (_curEquipBase.shanbiRate < equipBase.shanbiRate){
                    gsb.Append(" [44FF45](+");
                }else if(_curEquipBase.shanbiRate > equipBase.shanbiRate){
                    gsb.Append(" [BC3636](");
                }
                gsb.Append(valRateTxt(equipBase.shanbiRate - _curEquipBase.shanbiRate , 1));
                gsb.Append(")[-]");
			}
			propertyLabelArr [index].color = Color.white;
            propertyLabelArr[index].text = gsb.ToString();
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}
		if (equipBase.crticalRate != 0f) {
			gsb.Length = 0;
            gsb.Append("[5BC6FB]暴击率: ");
            gsb.Append(valRateTxt(equipBase.crticalRate, 1));
            gsb.Append("[-]");
			if(!isEquip && _curEquipBase != null && _curEquipBase.crticalRate != equipBase.crticalRate)
            {
                if (_curEquipBase.crticalRate < equipBase.crticalRate){
                    gsb.Append(" [44FF45](+");
                }else if(_curEquipBase.crticalRate > equipBase.crticalRate){
                    gsb.Append(" [BC3636](");
                }
                gsb.Append(valRateTxt(equipBase.crticalRate - _curEquipBase.crticalRate , 1));
                gsb.Append(")[-]");
			}
			propertyLabelArr [index].color = Color.white;
            propertyLabelArr[index].text = gsb.ToString();
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}
		if (equipBase.crticalDamageRate != 0f) {
			gsb.Length = 0;
            gsb.Append("[5BC6FB]暴击伤害: ");
            gsb.Append(valRateTxt(equipBase.crticalDamageRate, 1));
            gsb.Append("[-]");
			if(!isEquip && _curEquipBase != null && _curEquipBase.crticalDamageRate != equipBase.crticalDamageRate)
            {
                if (_curEquipBase.crticalDamageRate < equipBase.crticalDamageRate){
                    gsb.Append(" [44FF45](+");
                }else if(_curEquipBase.crticalDamageRate > equipBase.crticalDamageRate){
                    gsb.Append(" [BC3636](");
                }
                gsb.Append(valRateTxt(equipBase.crticalDamageRate - _curEquipBase.crticalDamageRate , 1));
                gsb.Append(")[-]");
			}
			propertyLabelArr [index].color = Color.white;
            propertyLabelArr[index].text = gsb.ToString();
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}
		if (index == 2) {
			propertyLabelArr [index].color = Color.white;
		}
		//epic && rarity
		if (infoType == 1 || infoType == 5) {//pick collector
			// showEqEpicP returns false for an empty slot, so index only advances for lines that
			// were actually written.
			if(showEqEpicP (propertyLabelArr [index], itemBase.epic1 , equipBase)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.epic2 , equipBase)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.epic3 , equipBase)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.s_epic1 , equipBase)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.s_epic2 , equipBase)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
		}else{
			if(itemBase.rarity == 4){
				propertyLabelArr [index].color = new Color32 (120, 249, 255, 255);
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "随机获得1-2个高级属性";
				propertyLabelArr [index + 1].color = new Color32 (255, 115, 8 , 255);
				propertyLabelArr [index + 1].gameObject.SetActive(true);
				propertyLabelArr [index + 1].text = "较低几率获得传奇属性";
			}else if(itemBase.rarity == 5){
				propertyLabelArr [index].color = new Color32 (120, 249, 255, 255);
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "随机获得2-3个高级属性";
				propertyLabelArr [index + 1].color = new Color32 (255, 115, 8 , 255);
				propertyLabelArr [index + 1].gameObject.SetActive(true);
				propertyLabelArr [index + 1].text = "有几率获得传奇属性";
			}else if(itemBase.rarity == 6){
				propertyLabelArr [index].color = new Color32 (120, 249, 255, 255);
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "随机获得3个高级属性";
				propertyLabelArr [index + 1].color = new Color32 (255, 115, 8 , 255);
				propertyLabelArr [index + 1].text = "有几率获得传奇属性";
				propertyLabelArr [index + 1].gameObject.SetActive(true);
			}else if(itemBase.rarity == 7){
				propertyLabelArr [index].color = new Color32 (120, 249, 255, 255);
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "随机获得3个高级属性";
				propertyLabelArr [index + 1].color = new Color32 (255, 115, 8 , 255);
				propertyLabelArr [index + 1].text = "有几率获得传奇属性";
				propertyLabelArr [index + 1].gameObject.SetActive(true);
			}
		}
		//stone
		if(collectObj != null && collectObj.hasStone != null){
			propertyLabelArr [index].text = LangUtil.getTrue(collectObj.hasStone.myStoneBase, 2);
			propertyLabelArr [index].color = Consts.const_stone_p_txt_color;
			propertyLabelArr [index].gameObject.SetActive (true);
			index++;
		}

	}

	//物品附魔值增幅-装备
	private int equipPUpVal(CollectObj item , int val , int type){
		// A null item means there are no modifiers, so the base value passes through unchanged.
		if (item == null) {
			return val;
		}
		if (item.hasEpicBase1 != null) {
			if((item.hasEpicBase1.type == 26 && type == 1) || 
			   (item.hasEpicBase1.type == 27 && type == 2) || 
			   (item.hasEpicBase1.type == 25 && type == 3)){
				// Each bonus is taken from the already raised value and rounded up, so bonuses
				// compound: damage 100 with a 0.1 epic becomes 110, then a 0.2 stone adds ceil(22)
				// to give 132.
				val += Mathf.CeilToInt (val * item.hasEpicBase1.value1);
			}
		}
		if (item.hasEpicBase2 != null) {
			if((item.hasEpicBase2.type == 26 && type == 1) || 
				(item.hasEpicBase2.type == 27 && type == 2) || 
				(item.hasEpicBase2.type == 25 && type == 3)){
				val += Mathf.CeilToInt (val * item.hasEpicBase2.value1);
			}
		}
		if (item.hasEpicBase3 != null) {
			if((item.hasEpicBase3.type == 26 && type == 1) || 
				(item.hasEpicBase3.type == 27 && type == 2) || 
				(item.hasEpicBase3.type == 25 && type == 3)){
				val += Mathf.CeilToInt (val * item.hasEpicBase3.value1);
			}
		}
		if (item.hasStone != null) {
			if((item.hasStone.myStoneBase.type == 4012 && type == 1) || 
				(item.hasStone.myStoneBase.type == 4013 && type == 2) || 
				(item.hasStone.myStoneBase.type == 4014 && type == 3)){
				val += Mathf.CeilToInt (val * item.hasStone.myStoneBase.value1);
			}
		}
		return val;
	}

	/// <summary>
	/// Pet counterpart of showEquipP with no stats and no level: infoType 1 lists the owned pet's
	/// rolled epics in the bag item panel and hides its level icon; infoType 4 lists what its
	/// rarity can roll in the base item panel.
	/// </summary>
	private void showPetP(CollectObj collectObj , GameDataEditor.GDEItemRootData itemBaseData , int infoType)
	{
		GameDataEditor.GDEItemRootData itemBase = null;
		UILabel[] propertyLabelArr = this.itemPropertyLabelArr;
		if (infoType == 1) {
			itemBase = collectObj.baseData;
			this.itemLevelIcon.SetActive (false);
			propertyLabelArr = this.itemPropertyLabelArr;
		} else if (infoType == 4) {
			itemBase = itemBaseData;
			this.baseItemLevelIcon.SetActive (false);
			propertyLabelArr = this.baseItemPropertyLabelArr;
		}

		uint index = 0;
		if (index == 2) {
			propertyLabelArr [index].color = Color.white;
		}
		//epic && rarity
		if (infoType == 1) {//pick collector
			// No equipment data is passed, so non-legendary epics get the 主角 prefix from
			// showEqEpicP.
			if(showEqEpicP (propertyLabelArr [index], itemBase.epic1)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.epic2)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.epic3)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.s_epic1)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
			if(showEqEpicP (propertyLabelArr [index], itemBase.s_epic2)){
				propertyLabelArr [index].gameObject.SetActive (true);
				index++;
			}
		}else{
			// Every rarity below 4 gets the single-attribute hint; only 6 and 7 add a second,
			// legendary row at index + 1.
			if(itemBase.rarity < 4){
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "[78F9FF]随机获得1个高级属性[-]";
			}else if(itemBase.rarity == 4){
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "[78F9FF]随机获得2个高级属性[-]";
			}else if(itemBase.rarity == 5){
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "[78F9FF]随机获得2-3个高级属性[-]";
			}else if(itemBase.rarity == 6){
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "[78F9FF]随机获得3个高级属性[-]";
				propertyLabelArr [index + 1].text = "[FF9B08]随机获得1个传奇属性[-]";
				propertyLabelArr [index + 1].gameObject.SetActive(true);
			}else if(itemBase.rarity == 7){
				propertyLabelArr [index].gameObject.SetActive(true);
				propertyLabelArr [index].text = "[78F9FF]随机获得3个高级属性[-]";
				propertyLabelArr [index + 1].text = "[FF9B08]随机获得2个传奇属性[-]";
				propertyLabelArr [index + 1].gameObject.SetActive(true);
			}
		}

	}
	
	//物品B类随机属性-epic
	private bool showEqEpicP(UILabel label , string epicKey , GameDataEditor.GDEEquipRootData eqBase = null){
		if (epicKey != "0") {
			// The epic record is loaded by key; its type decides the colour and LangUtil.getTrue
			// turns it into display text.
			GameDataEditor.GDEEquipEpicRootData baseEpic = new GameDataEditor.GDEEquipEpicRootData(epicKey);

            System.Text.StringBuilder gsb = new System.Text.StringBuilder();

			// Types from 1000 upward are drawn orange and all others cyan, matching the legendary
			// and advanced hint rows in showEquipP.
			if(baseEpic.type >= 1000){
				label.color = new Color32(255 , 115 , 8 , 255);
			}else{
				label.color = new Color32(120 , 249 , 255 , 255);
                // The 主角 prefix is added only when no equipment data was passed, which is the pet
                // path.
                if (eqBase == null) {
                    gsb.Append("主角");
                }
			}
            gsb.Append(LangUtil.getTrue(baseEpic, 2));
            label.text = gsb.ToString();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows a buff item's effect on the first property label of the panel that infoType selects:
	/// 1 the bag item, 2 crafting, 3 the NPC maker and 4 the reward item. Example: buff "攻击提升"
	/// with value1 0.2 and times 8 shows "攻击提升 +20.0% 持续8秒".
	/// </summary>
	private void showItemBuffP(GameDataEditor.GDEBuffRootData buff , int infoType){
		// Any infoType other than 2, 3 or 4 keeps the bag item panel.
		UILabel[] propertyLabelArr = this.itemPropertyLabelArr;
		if (infoType == 2) {
			propertyLabelArr = this.makePropertyLabelArr;
		} else if (infoType == 3) {
			propertyLabelArr = this.npcMakerPropertyLabelArr;
		} else if (infoType == 4) {
			propertyLabelArr = this.baseItemPropertyLabelArr;
		}

        System.Text.StringBuilder gsb = new System.Text.StringBuilder();
        gsb.Append("[5BC6FB]");
        gsb.Append(LangUtil.getTrue(buff, 1));
		if (buff.value1 != 0) {
            gsb.Append(" +");
            gsb.Append(valRateTxt(buff.value1));
		}
        gsb.Append(" 持续");
        gsb.Append(buff.times);
        gsb.Append("秒[-]");
		propertyLabelArr [0].gameObject.SetActive (true);
		propertyLabelArr [0].text = gsb.ToString();
	}

	/// <summary>
	/// Turns a fraction into percent text: pointCount 1 gives one decimal, so 0.125 becomes
	/// "12.5%"; any other value rounds up to a whole number, giving "13%".
	/// </summary>
	private string valRateTxt(float val , int pointCount = 1){
        
        System.Text.StringBuilder gsb = new System.Text.StringBuilder();
		if (pointCount == 1) {
            gsb.Append((val * 100f).ToString("F1"));
		} else {
			gsb.Append(Mathf.CeilToInt(val * 100f));
		}
        gsb.Append("%");
        return gsb.ToString();
	}

	/// <summary>
	/// valueType 1 floors to a whole number, 2 formats as a percent with one decimal (0.25 gives
	/// "25.0%"), and any other type returns an empty string.
	/// </summary>
	private string valTxt(int valueType , float val){
		if (valueType == 1) {
			return Mathf.FloorToInt(val).ToString();
		} else if (valueType == 2) {
			return (val * 100f).ToString("F1") + "%";
		}
		return string.Empty;
	}

	//check Q Key
	private void checkQKeyCD(){
		if (this.timeCanUseQCdTip >= 0f) {
			this.timeCanUseQCdTip -= Time.deltaTime;
			// The slider is scaled against the cooldown minus 0.36 seconds: with a cooldown of 3,
			// the divisor is 2.64, so 1.32 seconds left shows as 0.5.
			UI_Q_CD.value = this.timeCanUseQCdTip / (Consts.const_delay_eat_heal_cd - 0.36f);
		}
	}
	//use Q item
	public void useQ(){
		// Presses are ignored until Time.time reaches canEatHealingCdTime minus the heal cooldown
		// plus 0.32: with canEatHealingCdTime 10 and a cooldown of 5, presses before 5.32 do
		// nothing.
		if (Time.time < (MyGameGolbal.canEatHealingCdTime - Consts.const_delay_eat_heal_cd + 0.32f)) {
			return;
		}
		if (MyGameGolbal.playerObj.Q_item == null) {
			showErrTxt ("药品已耗尽", 2f);
			return;
		}
		// The icon only pulses when useOneBagItem reports success; it scales forward, then the
		// reverse is queued on timeline 0.12 seconds later.
		bool use_ret = useOneBagItem (MyGameGolbal.playerObj.Q_item , null , true);
		if (use_ret) {
			this.Q_icon.GetComponent<TweenScale>().enabled = true;
			this.Q_icon.GetComponent<TweenScale>().PlayForward();
            timeline.Plan(0.12f, () =>
            {
				this.Q_icon.GetComponent<TweenScale>().PlayReverse();
            });
        }
	}
	//update Q btn
	public void updateQBtn(CollectObj item){
		// A missing stack or a count of zero hides the button; this method never opens it again,
		// which is left to liveQBtn(true).
		if (item == null || ((int)item.count == 0)) {
			liveQBtn(false);
		} else {
            System.Text.StringBuilder gsb = new System.Text.StringBuilder();
			gsb.Append("Res_Texture/item/item_");
            gsb.Append(item.baseData.imgId);
			// The icon comes from Resources at Res_Texture/item/item_ plus the item's imgId, for
			// example item_12. The food and water keys load the same path with an _s suffix.
			Sprite newSprite = Resources.Load(gsb.ToString(), typeof(Sprite)) as Sprite;
			this.Q_icon.nextSprite = newSprite;
            gsb.Length = 0;
			gsb.Append("x");
            gsb.Append((int)item.count);
			this.Q_num.text = gsb.ToString();
		}
	}
	//live Q btn
	public void liveQBtn(bool isOpen){
		// SetActive is only called when the requested state differs from the current one.
		if (isOpen && !UI_Q.activeSelf) {
			UI_Q.SetActive(true);
		} else if (!isOpen && UI_Q.activeSelf) {
			UI_Q.SetActive(false);
		}
	}

	//check Food Water Key
	private void checkFoodWaterKeyCD(){
		if (this.timeCanEatFoodWaterCdTip >= 0f) {
			this.timeCanEatFoodWaterCdTip -= Time.deltaTime;
			UI_FOOD_cd.value = this.timeCanEatFoodWaterCdTip / (Consts.const_delay_eat_food_water_cd - 0.36f);
			UI_WATER_cd.value = this.timeCanEatFoodWaterCdTip / (Consts.const_delay_eat_food_water_cd - 0.36f);
		}
	}
	//use food key item
	public void useFoodKey(){
		// Gated on the same canEatItemCdTime as useWaterKey, so a food use also holds back water.
		if (Time.time < (MyGameGolbal.canEatItemCdTime - Consts.const_delay_eat_food_water_cd + 0.32f)) {
			return;
		}
		if (MyGameGolbal.playerObj.FOOD_KEY_item == null) {
			showErrTxt ("食物已耗尽", 2f);
			return;
		}
		bool use_ret = useOneBagItem (MyGameGolbal.playerObj.FOOD_KEY_item , null , true);
		if (use_ret) {
			this.UI_FOOD_icon.GetComponent<TweenScale>().enabled = true;
			this.UI_FOOD_icon.GetComponent<TweenScale>().PlayForward();
            timeline.Plan(0.12f, () =>
            {
                this.UI_FOOD_icon.GetComponent<TweenScale>().PlayReverse();
            });
        }
	}
	//update food key btn
	public void updateFoodKeyBtn(CollectObj item){
		if (item == null || ((int)item.count == 0)) {
			liveFoodKeyBtn(false);
		} else {
            System.Text.StringBuilder gsb = new System.Text.StringBuilder();
			gsb.Append("Res_Texture/item/item_");
			gsb.Append(item.baseData.imgId);
            gsb.Append("_s");
			Sprite newSprite = Resources.Load(gsb.ToString(), typeof(Sprite)) as Sprite;
			this.UI_FOOD_icon.nextSprite = newSprite;
            gsb.Length = 0;
            gsb.Append("x");
            gsb.Append((int)item.count);
            this.UI_FOOD_num.text = gsb.ToString();
		}
	}
	//live food key btn
	public void liveFoodKeyBtn(bool isOpen){
		if (isOpen && !UI_FOOD_btn.activeSelf) {
			UI_FOOD_btn.SetActive(true);
		} else if (!isOpen && UI_FOOD_btn.activeSelf) {
			UI_FOOD_btn.SetActive(false);
		}
	}

	//use water key item
	public void useWaterKey(){
		// Shares its cooldown gate with useFoodKey.
		if (Time.time < (MyGameGolbal.canEatItemCdTime - Consts.const_delay_eat_food_water_cd + 0.32f)) {
			return;
		}
		if (MyGameGolbal.playerObj.WATER_KEY_item == null) {
			showErrTxt ("饮用水已耗尽", 2f);
			return;
		}
		bool use_ret = useOneBagItem (MyGameGolbal.playerObj.WATER_KEY_item , null , true);
		if (use_ret) {
			this.UI_WATER_icon.GetComponent<TweenScale>().enabled = true;
			this.UI_WATER_icon.GetComponent<TweenScale>().PlayForward();
            timeline.Plan(0.12f, () =>
            {
                this.UI_WATER_icon.GetComponent<TweenScale>().PlayReverse();
            });
        }
	}
	//update water key btn
	public void updateWaterKeyBtn(CollectObj item){
		if (item == null || ((int)item.count == 0)) {
			liveWaterKeyBtn(false);
		} else {
            System.Text.StringBuilder gsb = new System.Text.StringBuilder();
			gsb.Append("Res_Texture/item/item_");
			gsb.Append(item.baseData.imgId);
            gsb.Append("_s");
			Sprite newSprite = Resources.Load(gsb.ToString(), typeof(Sprite)) as Sprite;
			this.UI_WATER_icon.nextSprite = newSprite;
            gsb.Length = 0;
            gsb.Append("x");
            gsb.Append((int)item.count);
            this.UI_WATER_num.text = gsb.ToString();
		}
	}
	//live water key btn
	public void liveWaterKeyBtn(bool isOpen){
		if (isOpen && !UI_WATER_btn.activeSelf) {
			UI_WATER_btn.SetActive(true);
		} else if (!isOpen && UI_WATER_btn.activeSelf) {
			UI_WATER_btn.SetActive(false);
		}
	}

	public void showBossHpBar(){
		// The bar is reset to full each time it is shown, so a new boss starts at 1 whatever the
		// previous one left.
		this.uiBossHpPro.value = 1f;
		this.uiBossHp.SetActive(true);
	}
	public void hideBossHpBar(){
		// Hiding the HP bar also hides the block bar, but showing the HP bar does not bring the
		// block bar back.
		this.uiBossHp.SetActive(false);
		this.hideBossBlockBar();
	}
	public void showBossBlockBar(){
		this.uiBossBlockPro.value = 1f;
		this.uiBossBlock.SetActive (true);
	}
	public void hideBossBlockBar(){
		this.uiBossBlock.SetActive(false);
	}
	public void setBossHpProVal(float val){
		this.uiBossHpPro.value = val;
	}
	public void setBossBlockProVal(float val){
		this.uiBossBlockPro.value = val;
	}

	//update exp bar
	public void updateExpBar(bool isLevelUp = false) {
        lvlTxt.text = MyGameGolbal.playerObj.curLevel.ToString();
		// Progress within the current level is (curExp - curLevelExp) / (nextLevelExp -
		// curLevelExp), with both parts converted to double first: curLevelExp 100, nextLevelExp
		// 300 and curExp 150 give 0.25.
		double valA = System.Convert.ToDouble(MyGameGolbal.playerObj.curExp - MyGameGolbal.playerObj.curLevelExp) / System.Convert.ToDouble(MyGameGolbal.playerObj.nextLevelExp - MyGameGolbal.playerObj.curLevelExp);
		expPro.value = (float)valA;
		if (isLevelUp) {
			this.levelUpBg.gameObject.SetActive(true);
			TweenAlpha twA = this.levelUpBg.GetComponent<TweenAlpha> ();
			TweenScale twS = this.levelUpBg.GetComponent<TweenScale> ();
			// Both tweens are reset before playing so the banner animates from the start even when
			// level-ups come close together.
			twA.ResetToBeginning();
			twA.enabled = true;
			twA.PlayForward ();
			twS.ResetToBeginning();
			twS.enabled = true;
			twS.PlayForward ();
			this.levelUpTxt.text = MyGameGolbal.playerObj.curLevel.ToString();
			//触发技能解锁
			if (MyGameGolbal.playerObj.curLevel == 3) {
				this.levelUpInfo.text = "解锁技能：暴怒";
				btnSkill2.SetActive (true);
				btnSkill2.transform.localScale = new Vector3 (3f, 3f, 0f);
                MyGameGolbal.globalTimeline.Plan(0.12f, () =>
                {
                    btnSkill2.transform.DOScale(new Vector3(1f, 1f, 0f), 1f);
                });
			} else if(MyGameGolbal.playerObj.curLevel == 4){
				this.levelUpInfo.text = "解锁技能：疾跑";
				btnSkill3.SetActive (true);
				btnSkill3.transform.localScale = new Vector3 (3f, 3f, 0f);
                MyGameGolbal.globalTimeline.Plan(0.12f, () =>
                {
                    btnSkill3.transform.DOScale(new Vector3(1f, 1f, 0f), 1f);
                });
			} else if(MyGameGolbal.playerObj.curLevel > 5){
				if (MyGameGolbal.playerObj.curLevel == 8) {
					this.levelUpInfo.text = "可领取成就奖励!";
					this.showAchieveBtnTipIconShow (true);
				}else if(MyGameGolbal.playerObj.baseData.open_make_rule != "0"){
					this.levelUpInfo.text = "获得天赋点!获得新配方!";
				}else if(MyGameGolbal.playerObj.baseData.open_npc_maker_rule != "0"){
					this.levelUpInfo.text = "获得天赋点!获得新工匠配方!";
				}else{
					this.levelUpInfo.text = "获得1个天赋点!";
				}
			} else {
				this.levelUpInfo.text = "获得属性提升!";
			}
            // The banner is hidden 6 seconds after each level-up, whichever message it shows.
            timeline.Plan(6f, () =>
            {
                twA.enabled = false;
                this.levelUpBg.gameObject.SetActive(false);
            });
        }
	}

	//check 1 2 3 weapon Key
	private void check123KeyCD(){
		if (this.timeCanUse1CdTip >= 0f) {
			this.timeCanUse1CdTip -= Time.deltaTime;
			UI_1_CD.value = this.timeCanUse1CdTip / Consts.const_delay_change_weapon_cd;
		}
		if (this.timeCanUse2CdTip >= 0f) {
			this.timeCanUse2CdTip -= Time.deltaTime;
			UI_2_CD.value = this.timeCanUse2CdTip / Consts.const_delay_change_weapon_cd;
		}
		if (this.timeCanUse3CdTip >= 0f) {
			this.timeCanUse3CdTip -= Time.deltaTime;
			UI_3_CD.value = this.timeCanUse3CdTip / Consts.const_delay_change_weapon_cd;
		}
	}
	//set cur use weapon
	public void setCurUseWeapon(int num){
		if (num == 0) {
			this.weapon_0_choose.SetActive(true);
			this.weapon_1_choose.SetActive (false);
			this.weapon_2_choose.SetActive (false);
			if (Build_Set.cur_device_type == device_type.MOBILE) {
				this.btnReload.SetActive (false);
			}
			this.timeCanUse2CdTip = Consts.const_delay_change_weapon_cd;
			this.timeCanUse3CdTip = Consts.const_delay_change_weapon_cd;
		} else if (num == 1) {
			this.weapon_0_choose.SetActive(false);
			this.weapon_1_choose.SetActive (true);
			this.weapon_2_choose.SetActive (false);
			if (Build_Set.cur_device_type == device_type.MOBILE) {
				this.btnReload.SetActive (true);
			}
			this.timeCanUse1CdTip = Consts.const_delay_change_weapon_cd;
			this.timeCanUse3CdTip = Consts.const_delay_change_weapon_cd;
		} else if (num == 2) {
			this.weapon_0_choose.SetActive(false);
			this.weapon_1_choose.SetActive (false);
			this.weapon_2_choose.SetActive (true);
			if (Build_Set.cur_device_type == device_type.MOBILE) {
				this.btnReload.SetActive (true);
			}
			this.timeCanUse1CdTip = Consts.const_delay_change_weapon_cd;
			this.timeCanUse2CdTip = Consts.const_delay_change_weapon_cd;
		}
	}
	//update one weapon num
	public void updateOneWeaponBullet(int curNum , WeaponObj wp){
		UILabel needChangeLabel = null;
		// Only slots 1 and 2 have ammo labels, so any other curNum leaves the display unchanged.
		if (curNum == 2) {
			needChangeLabel = weapon_2_num;
		}else if (curNum == 1) {
			needChangeLabel = weapon_1_num;
		}
		if (needChangeLabel != null) {
			string wpBulletStr = string.Empty;
			// From 100000 upward the reserve is shown in thousands using integer division, so
			// 123456 shows as "123K"; the label reads loaded rounds, a slash, then that reserve,
			// as in "30/123K".
			if ((int)wp.bulletCount >= 100000) {
				wpBulletStr = Mathf.FloorToInt(((int)wp.bulletCount / 1000)) + "K";
			} else {
				wpBulletStr = wp.bulletCount.ToString ();
			}

            System.Text.StringBuilder gsb = new System.Text.StringBuilder();
            gsb.Append((int)wp.danJiaCount);
            gsb.Append("/");
            gsb.Append(wpBulletStr);
            needChangeLabel.text = gsb.ToString();
		}
	}
	//hide key
	public void hideKey(int idx){
		if (idx == 0) {
			weapon_0_OBJ.SetActive (false);
		} else if (idx == 1) {
			weapon_1_OBJ.SetActive (false);
		} else if (idx == 2) {
			weapon_2_OBJ.SetActive (false);
		}
	}
}
