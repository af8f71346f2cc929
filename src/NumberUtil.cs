/*
 * Builds floating combat text from pooled sprites, one sprite per character, and resizes paired HP
 * bar sprites. Each display method first turns a DamageObj into a string: digits, a sign, or a
 * word such as MISS. It maps every character through number_dict to an index into both
 * Consts.number1WidthArr and MyGameGolbal.number1Arr, and sums the widths to center the row. It
 * spawns the glyphs under a pooled container, then tweens the container with DOTween. Fades and
 * despawns are queued on MyGameGolbal.globalTimeline, so the container and each glyph go back to
 * UltimatePool after fixed delays.
 */
using DG.Tweening;
using System.Collections.Generic;
using UltimatePooling;
using UnityEngine;


public static class NumberUtil
{
    /// <summary>
    /// Scales one of two bar sprites by rate, with rate treated as a fraction of each bar's base
    /// width. The isDead parameter is not read.
    /// </summary>
    public static void changeHpBar(float rate,float baseWidth1,float baseWidth2,SpriteRenderer sr1,SpriteRenderer sr2,bool isFlip,bool isDead=false){
        // A rate of zero or below hides both bars and leaves their sizes unchanged.
        if (rate <= 0) {
            sr1.gameObject.SetActive(false);
            sr2.gameObject.SetActive(false);
            return;
        }
        // isFlip decides which renderer is visible, so exactly one bar stays active after this
        // point.
        if (isFlip) {
            sr1.gameObject.SetActive(false);
            sr2.gameObject.SetActive(true);
        } else {
            sr1.gameObject.SetActive(true);
            sr2.gameObject.SetActive(false);
        }
        // Both renderers are resized, even the hidden one, and each keeps its height. For example,
        // a base width of 2 and a rate of 0.25 give a width of 0.5. Rate is not clamped, so a rate
        // above 1 makes the bar wider than its base.
        sr1.size = new Vector2(baseWidth1 * rate, sr1.size.y);
        sr2.size = new Vector2(baseWidth2 * rate, sr2.size.y);
    }
    /// <summary>
    /// Maps each drawable character to an index into both the width table and the glyph prefab
    /// array, so the order must match both arrays. A character not listed here makes the lookups in
    /// the display methods throw KeyNotFoundException, so display strings may only hold digits,
    /// '+', '-' and uppercase letters.
    /// </summary>
    public static Dictionary<char, int> number_dict= new Dictionary<char, int>() {
        {'0',0 },
        {'1',1 },
        {'2',2 },
        {'3',3 },
        {'4',4 },
        {'5',5 },
        {'6',6 },
        {'7',7 },
        {'8',8 },
        {'9',9 },
        {'+',10 },
        {'-',11 },
        {'A',12 },
        {'B',13 },
        {'C',14 },
        {'D',15 },
        {'E',16 },
        {'F',17 },
        {'G',18 },
        {'H',19 },
        {'I',20 },
        {'J',21 },
        {'K',22 },
        {'L',23 },
        {'M',24 },
        {'N',25 },
        {'O',26 },
        {'P',27 },
        {'Q',28 },
        {'R',29 },
        {'S',30 },
        {'T',31 },
        {'U',32 },
        {'V',33 },
        {'W',34 },
        {'X',35 },
        {'Y',36 },
        {'Z',37 },
    };
    /// <summary>
    /// Shows text above a target at bloodPos. The text first springs away from atkPos, then falls
    /// and shrinks, and the container is despawned after 1.1 units of timeline delay.
    /// </summary>
    public static void showDamage(GameObject tarObject,Vector3 atkPos,DamageObj damageObj,Vector3 bloodPos, int fontType = 1)
    {
        string damageString = damageObj.damage.ToString();
        // Heals get a leading '+', and RECEIVE_EXP gets both '+' and an "EXP" suffix. MISS, PARRY
        // and RESIST become words, and every other type shows the plain number.
        if (damageObj.damageType == DamageType.HEAL)
        {
            damageString = "+" + damageString;
        }
        else if (damageObj.damageType == DamageType.MISS)
        {
            damageString = "MISS";
            // When Build_Set.blood_level is 3, the word is replaced by "0". The same rule applies
            // to PARRY and RESIST below.
            if (Build_Set.blood_level == 3)
            {
                damageString = "0";
            }
        }
        else if (damageObj.damageType == DamageType.PARRY)
        {
            damageString = "BLOCK";
            if (Build_Set.blood_level == 3)
            {
                damageString = "0";
            }
        }
        else if (damageObj.damageType == DamageType.RESIST)
        {
            damageString = "RESIST";
            if (Build_Set.blood_level == 3)
            {
                damageString = "0";
            }
        }
        else if (damageObj.damageType == DamageType.RECEIVE_EXP)
        {
            damageString = "+" + damageString+"EXP";
        }
        GameObject[] curNumberArr = { };
        float totalWidth = 0;
        for (int i = 0; i < damageString.Length; i++)
        {
            // Widths are summed in table units, and these are divided by 100 further down to get
            // local and world units.
            totalWidth += Consts.number1WidthArr[number_dict[damageString[i]]];
        }
        // The row starts half its width left of the container's origin, so it ends up centered.
        // For example, with glyph widths of 20 and 30, the total is 50 and startX is -0.25.
        float startX = -(totalWidth / 2f / 100);
        GameObject txtObj = UltimatePool.spawn(MyGameGolbal.damageTxtPb);
        txtObj.transform.localScale = Vector3.one;
        // Only fontType 1 fills curNumberArr and sizes the RectTransform. With any other value the
        // array stays empty, and the glyph lookup below fails.
        if (fontType == 1)
        {
            curNumberArr = MyGameGolbal.number1Arr;
            var rectTrans = txtObj.GetComponent<RectTransform>();
            
            rectTrans.sizeDelta = new Vector2(totalWidth / 100, Consts.number1Height / 100f);
        }
        var tarPos = bloodPos;
        var plusDelt = 0.1f;
        // Objects tagged monster_tag get a higher starting offset of 0.5 instead of 0.1.
        if(tarObject.tag== "monster_tag") {
            plusDelt = 0.5f;
        }
        txtObj.transform.position = tarPos + new Vector3(0, plusDelt, 0);
        List<GameObject> curNumberObjList = new List<GameObject>();
        var lastSumWidth = startX;
        for (int i = 0; i < damageString.Length; i++)
        {
            var curIndex = number_dict[damageString[i]];
            var curNumberObj = UltimatePool.spawn(curNumberArr[curIndex]);
            curNumberObjList.Add(curNumberObj);
            curNumberObj.transform.SetParent(txtObj.transform);
            var curWidth = Consts.number1WidthArr[curIndex];
            // Each glyph is placed at its own center: the running left edge plus half its width.
            // Continuing the example, the first glyph sits at -0.15 and the edge moves to -0.05,
            // so the second glyph sits at 0.1.
            var unitPosX = lastSumWidth + curWidth / 2f / 100;
            lastSumWidth += curWidth / 100f;
            curNumberObj.transform.localPosition = new Vector3(unitPosX, 0, 0);
            var numberSp = curNumberObj.GetComponent<SpriteRenderer>();
            curNumberObj.transform.localScale = Vector3.one;
            // The "sky_idx" sorting layer is set for every type, and RECEIVE_EXP overrides it with
            // "ui_idx" below.
            numberSp.sortingLayerName = "sky_idx";
            // The color depends only on damageType. Types not listed, such as plain damage, fall
            // through to white.
            if (damageObj.damageType == DamageType.CRIT)
            {
                numberSp.color = Color.white;
            }
            else if (damageObj.damageType == DamageType.DOUBLE)
            {
                numberSp.color = Color.yellow;
            }
            else if (damageObj.damageType == DamageType.MISS)
            {
                numberSp.color = Color.white;
            }
            else if (damageObj.damageType == DamageType.POISON)
            {
                numberSp.color = new Color32(0, 189, 227, 255);
            }
            else if (damageObj.damageType == DamageType.HEAL)
            {
                numberSp.color = new Color32(0, 255, 0, 255);
            }
            else if (damageObj.damageType == DamageType.DIMENSION)
            {
                numberSp.color = new Color32(49, 170, 255, 255);
            }
            else if (damageObj.damageType == DamageType.PARRY)
            {
                numberSp.color = Color.yellow;
            }
            else if (damageObj.damageType == DamageType.RESIST)
            {
                numberSp.color = Color.white;
            }
            else if (damageObj.damageType == DamageType.DEFENSE)
            {
                numberSp.color = Util.getColor32ByRarity(6);
            }
            else if (damageObj.damageType == DamageType.RECEIVE_EXP)
            {
                numberSp.sortingLayerName = "ui_idx";
                numberSp.color = new Color32(166, 59, 233, 255);
            }
            else
            {
                numberSp.color = Color.white;
            }
            
            // Each glyph starts a one-second fade after 0.1 units of timeline delay and is
            // despawned one unit later. The null check skips the fade if the renderer has already
            // been destroyed.
            MyGameGolbal.globalTimeline.Plan(0.1f, delegate () {
                if(numberSp!=null)
                    numberSp.DOFade(0, 1f);
                MyGameGolbal.globalTimeline.Plan(1f, delegate () {
                    
                    UltimatePool.despawn(curNumberObj);
                });
            });
        }
        var toPos = tarPos + new Vector3(0, 0.1f + plusDelt, 0);
        // fromPos moves 0.2 units from the raised point in the direction pointing from the
        // attacker to the target, so the text appears to be knocked back. If atkPos equals tarPos,
        // the normalized vector is zero and no offset is added.
        var fromPos = toPos - (atkPos - tarPos).normalized * 0.2f;
        
        txtObj.transform.DOMove(fromPos, 0.2f).SetEase(Ease.OutCubic);
        // The first-phase scale is 0.8 for experience, 1.65 for DOUBLE and 1.1 for everything
        // else.
        if (damageObj.damageType == DamageType.RECEIVE_EXP)
        {
            txtObj.transform.DOScale(new Vector3(0.8f, 0.8f, 1), 0.2f);
        } 
        
        else if (damageObj.damageType == DamageType.DOUBLE)
        {
            txtObj.transform.DOScale(new Vector3(1.65f, 1.65f, 1), 0.2f);
        }
        else
        {
            txtObj.transform.DOScale(new Vector3(1.1f, 1.1f, 1), 0.2f);
        }
        // The second phase starts at 0.1, while the first move is still running. It drops the text
        // one unit below tarPos with an ease-in and shrinks it to 0.6 over one unit.
        MyGameGolbal.globalTimeline.Plan(0.1f, delegate () {
            if (txtObj != null)
            {
                var toPos2 = tarPos-new Vector3(0,1,0);
                txtObj.transform.DOMove(toPos2, 0.8f).SetEase(Ease.InCubic);
                if (damageObj.damageType == DamageType.RECEIVE_EXP)
                {
                    txtObj.transform.DOScale(new Vector3(0.6f, 0.6f, 1), 1);
                }
                else
                {
                    txtObj.transform.DOScale(new Vector3(0.6f, 0.6f, 1), 1);
                }
            }
            
        });
        // The container is despawned at 1.1, which is before each glyph's own despawn at about 1.1
        // plus the frame gap. That is why glyphs are also returned to the pool separately.
        MyGameGolbal.globalTimeline.Plan(1.1f, delegate () {
            UltimatePool.despawn(txtObj);
        });
    }
    /// <summary>
    /// Player-side version of showDamage. The anchor is the player view's blood transform, and
    /// there is no attacker position, so the text only rises, then falls and fades over one unit of
    /// timeline delay.
    /// </summary>
    public static void showPlayerDamage(DamageObj damageObj, int fontType = 1)
    {
        string damageString = damageObj.damage.ToString();
        // MP and SP cures get a '+' just like heals.
        if (damageObj.damageType == DamageType.HEAL|| damageObj.damageType == DamageType.RECEIVE_CURE_MP|| damageObj.damageType == DamageType.RECEIVE_CURE_SP)
        {
            damageString = "+" + damageString;
        }
        else if (damageObj.damageType == DamageType.MISS)
        {
            damageString = "MISS";
            if (Build_Set.blood_level == 3)
            {
                damageString = "0";
            }
        }
        else if (damageObj.damageType == DamageType.BLOCK)
        {
            // The player side uses DamageType.BLOCK for the "BLOCK" word, while showDamage uses
            // PARRY for it.
            damageString = "BLOCK";
            if (Build_Set.blood_level == 3)
            {
                damageString = "0";
            }
        }
        else if (damageObj.damageType == DamageType.RESIST)
        {
            damageString = "RESIST";
            if (Build_Set.blood_level == 3)
            {
                damageString = "0";
            }
        }
        
        GameObject txtObj = UltimatePool.spawn(MyGameGolbal.damageTxtPb);
        txtObj.transform.localScale = Vector3.one;
        GameObject[] curNumberArr = { };
        float totalWidth = 0;
        int curIndex;
        for (int i = 0; i < damageString.Length; i++)
        {
            curIndex = number_dict[damageString[i]];
            totalWidth += Consts.number1WidthArr[curIndex];
        }
        float startX = -(totalWidth / 2f / 100);
        if (fontType == 1)
        {
            curNumberArr = MyGameGolbal.number1Arr;
            var rectTrans = txtObj.GetComponent<RectTransform>();

            rectTrans.sizeDelta = new Vector2(totalWidth / 100, Consts.number1Height / 100f);
        }
        // tarPos is read once at call time, so later tweens aim at where the player's blood anchor
        // was when the text spawned.
        var tarPos = MyGameGolbal.playerViewJs.blood.transform.position;
        var plusDelt = 0.55f;
        // The starting position also shifts by startX, unlike showDamage. The first tween then
        // moves the container to an x offset of zero.
        txtObj.transform.position = tarPos +new Vector3(startX,plusDelt, 0);
        List<GameObject> curNumberObjList = new List<GameObject>();
        var lastSumWidth = startX;
        
        for (int i = 0; i < damageString.Length; i++)
        {
            curIndex = number_dict[damageString[i]];
            var curNumberObj = UltimatePool.spawn(curNumberArr[curIndex]);
            curNumberObjList.Add(curNumberObj);
            curNumberObj.transform.SetParent(txtObj.transform);
            var curWidth = Consts.number1WidthArr[curIndex];
            var unitPosX = lastSumWidth + curWidth / 2f / 100;
            lastSumWidth += curWidth / 100f;
            curNumberObj.transform.localPosition = new Vector3(unitPosX, 0, 0);
            var numberSp = curNumberObj.GetComponent<SpriteRenderer>();
            curNumberObj.transform.localScale = Vector3.one; 
            numberSp.sortingLayerName = "sky_idx";
            // Types not listed fall through to red. Heals are green, and MISS, BLOCK, RESIST and
            // LIFE are white.
            if (damageObj.damageType == DamageType.HEAL)
            {
                numberSp.color = Color.green;
            }
            else if (damageObj.damageType == DamageType.MISS|| damageObj.damageType == DamageType.BLOCK|| damageObj.damageType == DamageType.RESIST|| damageObj.damageType == DamageType.LIFE)
            {
                numberSp.color = Color.white;
            }
            else if (damageObj.damageType == DamageType.TOXIC)
            {
                numberSp.color = new Color32(0, 189, 227, 255);
            }
            else if (damageObj.damageType == DamageType.DAMAGE_RETURN)
            {
                numberSp.color = new Color32(0, 189, 227, 255);
            }
            else if (damageObj.damageType == DamageType.RECEIVE_CURE_MP)
            {
                numberSp.color = new Color32(255, 155, 79, 255);
            }
            else if (damageObj.damageType == DamageType.RECEIVE_CURE_SP)
            {
                numberSp.color = new Color32(27, 237, 246, 255);
            }
            else
            {
                numberSp.color = Color.red;
            }
            // Glyphs begin fading at 0.2 over 0.8 units of delay and are despawned 0.8 later,
            // about when the container is also despawned.
            MyGameGolbal.globalTimeline.Plan(0.2f, delegate () {
                if (numberSp != null)
                    numberSp.DOFade(0, 0.8f);
                MyGameGolbal.globalTimeline.Plan(0.8f, delegate () {

                    UltimatePool.despawn(curNumberObj);
                });
            });
        }
        // The container rises 0.1 above its starting height in 0.3 units of delay, growing to 1.65
        // for DOUBLE and otherwise to 0.8.
        var toPos = tarPos + new Vector3(0, 0.1f + plusDelt, 0);
        txtObj.transform.DOMove(toPos, 0.3f).SetEase(Ease.OutCubic);
        if (damageObj.damageType == DamageType.DOUBLE)
        {
            txtObj.transform.DOScale(new Vector3(1.65f, 1.65f, 1), 0.3f);
        }
        else
        {
            txtObj.transform.DOScale(new Vector3(0.8f, 0.8f, 1), 0.3f);
        }
        // At 0.2 the container drops one unit below tarPos and shrinks to 0.6 over 0.8,
        // overlapping the end of the rise.
        MyGameGolbal.globalTimeline.Plan(0.2f, delegate () {
            if (txtObj != null)
            {
                var toPos2 = tarPos - new Vector3(0, 1, 0);
                txtObj.transform.DOMove(toPos2, 0.8f).SetEase(Ease.InCubic);
                txtObj.transform.DOScale(new Vector3(0.6f, 0.6f, 1), 0.8f);
            }


        });
        // The container returns to the pool at 1.0, which ends the text.
        MyGameGolbal.globalTimeline.Plan(1f, delegate () {
            UltimatePool.despawn(txtObj);
        });
    }
}
