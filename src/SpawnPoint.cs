/*
 * Produces one pooled monster at this point's position and configures it for SpawnArea. A set
 * specialMonsterPb takes priority. Otherwise the prefab comes from monsterName, where the generic
 * peopleA entry picks randomly among the current area's keys. The monster's V_Monster then gets
 * this point's type, level, boss and drop keys, experience and death-spawn count.
 */
using UnityEngine;
using UltimatePooling;


public class SpawnPoint : MonoBehaviour
{   
    public Monster_All_Pb monsterName;
    [Range(0,100)]
    public int monsterLevel;
    [Range(1, 9)]
    public int monsterType = 1;

    public GameObject specialMonsterPb = null;    
    //boss定义模式
    public int giveExp = 0;
    public string specialDropKey = "null";

    /// <summary>
    /// One-based wave this point serves in SpawnArea; value 1 also makes it a fallback point for
    /// later waves.
    /// </summary>
    [Range(1,10)]
    public int inWaveIdx = 1;
    [Range(0, 5)]
    public int deadSpawnCount = 0;

    public string boss_key = "null";

    public GameObject spawn(bool isInRoom, bool isSpawnMonster)
    {
        GameObject monsterObj = null;
        if (specialMonsterPb != null)
        {
            monsterObj = UltimatePool.spawn(specialMonsterPb);
        }
        else
        {
            if (monsterName == Monster_All_Pb.peopleA)
            {
                //这是场景中的默认 里面包含三个 根据随机得到
                string randomPBKey = "peopleA";
                // The area key is a '|'-separated list, and "null" keeps peopleA. Example:
                // "girl|boy" picks either one with equal chance.
                if (MyGameGolbal.cur_area_set_base.pb_monster_key != "null")
                {
                    //明确了指定了特殊的NPC预制体
                    string[] pbKeyArr = MyGameGolbal.cur_area_set_base.pb_monster_key.Split('|');
                    //在指定的预制体里随机
                    int randomPBIdx = Random.Range(0, pbKeyArr.Length);
                    randomPBKey = pbKeyArr[randomPBIdx];
                }

                // At blood level 3, these human types are swapped for peopleA. The change
                // applies to the key picked for this spawn.
                if(Build_Set.blood_level == 3)
                {
                    if (randomPBKey == Monster_All_Pb.girl.ToString() || randomPBKey == Monster_All_Pb.boy.ToString() ||
                        randomPBKey == Monster_All_Pb.normal.ToString() || randomPBKey == Monster_All_Pb.police.ToString())
                    {
                        randomPBKey = "peopleA";
                    }
                }

                // Enum.Parse needs the key to match a Monster_All_Pb member name exactly, case
                // included, or it throws.
                GameObject randomNPCPB = Util.getMonsterPb((Monster_All_Pb)System.Enum.Parse(typeof(Monster_All_Pb), randomPBKey));
                monsterObj = UltimatePool.spawn(randomNPCPB);
            }
            else
            {
                // Unlike the branch above, this overwrites the monsterName field, so later spawns
                // from this point start from peopleA and take the random branch.
                if (Build_Set.blood_level == 3)
                {
                    if (monsterName == Monster_All_Pb.girl || monsterName == Monster_All_Pb.boy ||
                        monsterName == Monster_All_Pb.normal || monsterName == Monster_All_Pb.police)
                    {
                        monsterName = Monster_All_Pb.peopleA;
                    }
                }

                GameObject monsterPb = Util.getMonsterPb(monsterName);
                monsterObj = UltimatePool.spawn(monsterPb);
            }            
        }

        V_Monster vgo = monsterObj.GetComponent<V_Monster>();
        vgo.setMonsterObj(monsterType, monsterLevel, boss_key, specialDropKey, true, isInRoom, isSpawnMonster, false);

        Vector3 lp = transform.position;
        // A giveExp of 0 leaves the monster's own experience value in place.
        if (giveExp != 0)
        {
            vgo.giveExp = giveExp;
        }
        // The count is written even when it is 0, so the monster never keeps a value set before
        // this call.
        if(deadSpawnCount > 0)
        {
            vgo.deadSpawnCount = deadSpawnCount;
        }
        else
        {
            vgo.deadSpawnCount = 0;
        }
        
        // The position is applied after configuration, placing the pooled object exactly at this
        // point.
        monsterObj.transform.position = lp;
        return monsterObj;        
	}

    void OnDrawGizmos()
    {
        
    }
}
