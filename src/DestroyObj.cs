/*
 * Models a breakable world object with drop settings and lazily computed health. The constructor
 * splits an optional monster spawn chance off the drop key. genDropObj turns the keys into a drop
 * object using the player's difficulty, and setHpNow fixes health on first use from the party's
 * strongest weapon.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 破坏与物理类道具对象
/// </summary>
public class DestroyObj
{
    public GameDataEditor.GDEDestroyRootData baseData;
    public ObscuredString data_key;
    public GameDataEditor.GDEBuffRootData hasBuffBase;   //物体的属性

    [HideInInspector]
    public GameObject myPb;        //道具自身的预制体，可以为null
    public DropSerObj dropSerObj;
    public ObscuredInt curHp;        //物体的当前血量
    public ObscuredInt maxHp;        //物体的最大血量
    ObscuredString dropKey;
    ObscuredString speicalDropKey;
    public ObscuredInt spawnMonsterRate = 0;     //破坏物体时，触发怪物出现的概率（允许为0）

    public DestroyObj(string key, string dropKey = "null", string speicalDropKey = "null")
    {
        // -1 marks health as not yet computed; setHpNow checks for it.
        this.curHp = -1;
        this.maxHp = -1;
        this.baseData = new GameDataEditor.GDEDestroyRootData(key);

        // A pipe after the first character splits the key, e.g. "a|20" stores drop key "a" and
        // spawn rate 20; a key without a pipe, or one starting with it, is kept whole and the
        // spawn rate stays 0.
        if (dropKey.IndexOf("|") > 0)
        {//如果是：种类+随机+触发概率
            string[] arr = dropKey.Split('|');
            this.dropKey = arr[0];
            this.spawnMonsterRate = int.Parse(arr[1]);
        }
        else
        {//如果是：种类+随机，就不会触发：破坏物体时的怪物。
            this.dropKey = dropKey;
        }
        this.speicalDropKey = speicalDropKey;
    }
    /// <summary>
    /// 生成一个掉落对象
    /// </summary>
    public void genDropObj()
    {
        this.dropSerObj = new DropSerObj(this.dropKey, MyGameGolbal.playerObj.getCurDifficult(), this.speicalDropKey, 0);
    }
    /// <summary>
    /// 设置当前生命
    /// </summary>
    public void setHpNow()
    {
        if (this.curHp == -1)
        {//如果是第一次攻击这个物体
            // Integer Random.Range excludes the upper bound, hence hpEnd + 1 so hpEnd itself can
            // be rolled.
            int randomHp = UnityEngine.Random.Range(baseData.hpStart, baseData.hpEnd + 1);
            //取得队伍战力最高的一把武器
            int maxIdx = 0, maxAtk = 0;
            // maxIdx stays 0 if no weapon has attack above 0.
            for (int i = 0; i < MyGameGolbal.playerObj.weaponListObj.weaponArr.Count; i++)
            {
                if (MyGameGolbal.playerObj.weaponListObj.weaponArr[i] != null)
                {
                    int cAtk = MyGameGolbal.playerObj.weaponListObj.weaponArr[i].baseData.atk;
                    if (cAtk > maxAtk)
                    {
                        maxIdx = i;
                        maxAtk = cAtk;
                    }
                }
            }
            //如果是当前武器，则根据武器子类型处理加成
            if (MyGameGolbal.playerObj.weaponListObj.curNum == maxIdx)
            {
                // The bonus applies only when the strongest weapon is the one in hand: melee
                // doubles its attack, and shooting multiplies it by 1.51 rounded up, e.g. 10
                // becomes 16.
                if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type == (int)EM_Item_Sub_Type.weapon_melee)
                {//如果是近战武器
                    maxAtk = maxAtk * 2;
                }
                else if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type == (int)EM_Item_Sub_Type.weapon_shot)
                {//如果是枪支类
                    maxAtk = Mathf.CeilToInt(maxAtk * 1.51f);
                }
            }
            // Example: base 3, melee attack 10 doubled to 20, and player attack 5 gives 3 × 25 =
            // 75 health.
            this.curHp = randomHp * (maxAtk + MyGameGolbal.playerObj.curAtk);

            this.maxHp = this.curHp;
        }
    }
}
