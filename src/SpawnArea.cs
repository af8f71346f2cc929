/*
 * Runs an enemy encounter that starts when an object tagged player_tag enters the zone's collider,
 * using the SpawnPoint components found under it at Start. The encounter runs in one of two ways.
 * With zero delay or a room parent set, the whole wave spawns at once and the zone finishes
 * immediately. Otherwise a coroutine polls every 0.1 s to pace spawns, count dead monsters and
 * move to the next wave. Wave index, pick index and spawn and death counters are shared state that
 * reset() restores; eventEnd toggles over_close and over_open, can show over_msg, and runs that
 * reset when the encounter ends. openBox lets the trigger fire again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnArea : MonoBehaviour
{
    [Range(0f,20f)]
    public float delayTime = 1f;
    [Range(1f,100f)]
    public int firstWaveMax = 1;
    public bool isSequence = true;
    /// <summary>
    /// Monster count per zero-based wave; it is used only with two or more entries, otherwise the
    /// zone runs a single wave of firstWaveMax.
    /// </summary>
    public int[] waveMaxArr;
    /// <summary>
    /// Nothing in this class assigns it, so multi-wave zones always wait until every monster of a
    /// wave is dead before starting the next.
    /// </summary>
    private bool isWaitDead = true;
    /// <summary>
    /// When set, monsters are parented under it and flagged as in-room, and the whole wave spawns
    /// at once without pacing.
    /// </summary>
    public GameObject spawnParent = null;
    public bool isSpawnMonster;

    public bool isInitHide;
    /// <summary>
    /// Points with inWaveIdx 1; wave 0 always picks from these, and later waves fall back to them
    /// when they have no points of their own.
    /// </summary>
    List<SpawnPoint> waveNormalArr = new List<SpawnPoint>();
    /// <summary>
    /// Points per zero-based wave index, built only for multi-wave zones; entry 0 stays empty.
    /// </summary>
    Dictionary<int, List<SpawnPoint>> waveSpArr = new Dictionary<int, List<SpawnPoint>>();

    /// <summary>
    /// Countdown in seconds to the next paced spawn; -1 means nothing is pending.
    /// </summary>
    private float spawnDelayTip;
    /// <summary>
    /// Position in the current point list for ordered picks; it is set to 0 again at every new
    /// wave.
    /// </summary>
    private int seqIdx;
    private int curWaveIdx;
    private int curWaveMax;
    private int waveCount;
    private int hasSpawnCount;

    SpawnPoint[] spawnsArr = null;

    /// <summary>
    /// Monsters of the current wave not yet seen dead; checkAllDead removes dead entries and counts
    /// them in curDeadCount.
    /// </summary>
    List<V_Monster> spawnMonsterTmpArr;  
    private int curDeadCount;
    private bool isLive;

    public string over_msg = "input";
    /// <summary>
    /// Keeps a second poll coroutine from being started.
    /// </summary>
    private bool isOpenCheck = false;

    public bool isShowWaveTxt = false;

    public GameObject over_close;
    public GameObject over_open;

    /// <summary>
    /// reset() must run before the loops so waveCount is known. Example: waveMaxArr {3,5} with
    /// points of inWaveIdx 1, 1, 2 puts the first two points in waveNormalArr and the third in
    /// waveSpArr[1].
    /// </summary>
    void Start()
    {
        findSpawns();
        reset();

        if (waveCount > 1)
        {
            for (int i = 0; i < waveCount; i++)
            {
                waveSpArr[i] = new List<SpawnPoint>();
                for (int j = 0; j < spawnsArr.Length; j++)
                {
                    // Wave 0 is skipped here; its points are collected into waveNormalArr below.
                    if (spawnsArr[j].inWaveIdx == (i + 1) && i != 0)
                    {
                        waveSpArr[i].Add(spawnsArr[j]);
                    }
                }
            }          
        }

        for (int a = 0; a < spawnsArr.Length; a++)
        {
            if (spawnsArr[a].inWaveIdx == 1)
            {
                waveNormalArr.Add(spawnsArr[a]);
            }
        }        
    }

    private void startCheck()
    {
        if (isOpenCheck == false)
        {
            // Starting the coroutine by name is what lets stopCheck stop it by the same name.
            StartCoroutine("startCheckUpdate");
            isOpenCheck = true;
        }
    }

    private void stopCheck()
    {
        if (isOpenCheck == true)
        {
            StopCoroutine("startCheckUpdate");
            isOpenCheck = false;
        }
    }

    /// <summary>
    /// The point lists are left alone, so a zone re-armed through openBox reuses the lists built in
    /// Start.
    /// </summary>
    public void reset()
    {
        isLive = false;
        spawnDelayTip = -1f;
        seqIdx = 0;           
        curWaveIdx = 0;

        hasSpawnCount = 0;

        if (waveMaxArr != null && waveMaxArr.Length > 1)
        {
            waveCount = waveMaxArr.Length;
            curWaveMax = waveMaxArr[0];
        }
        else
        {
            waveCount = 1;
            curWaveMax = firstWaveMax;
        }

        spawnMonsterTmpArr = null;
        spawnMonsterTmpArr = new List<V_Monster>();
        curDeadCount = 0;
    }


    void startSpawnMonster()
    {
        if (isShowWaveTxt == true)
        {
            MyGameGolbal.vGameingUIRoot.showAlertTxt("第" + (1 + curWaveIdx) + "波敌人出现", 3f);
        }
        

        // In the immediate branch eventEnd runs right after the loop, so no deaths are tracked and
        // no later wave starts; in the paced branch the first spawn is due at the next 0.1 s poll.
        hasSpawnCount = 0;
        if (delayTime == 0 || spawnParent != null)
        {                
            for (int i = 0; i < curWaveMax; i++)
            {
                spawnMonster();
            }
            eventEnd();
        }
        else
        {
            spawnDelayTip = 0.1f;
        } 
    }

    /// <summary>
    /// Called once a wave is cleared. Example: with waveMaxArr {3,5}, wave 0 ends, curWaveIdx
    /// becomes 1 and 5 monsters follow; after those, curWaveIdx reaches 2, equals waveCount, and
    /// the encounter ends.
    /// </summary>
    void startNextWave()
    {
        spawnMonsterTmpArr.Clear();
		curDeadCount = 0;
        curWaveIdx += 1;
        seqIdx = 0;      

        if (waveCount == curWaveIdx)
        {
            eventEnd();
            return;
        }
        curWaveMax = waveMaxArr[curWaveIdx];

        startSpawnMonster();
    }

    /// <summary>
    /// Stepping i back after a removal keeps the shifted next entry from being skipped, and each
    /// death is counted once because its entry is gone afterwards. The wave is cleared when deaths
    /// equal curWaveMax, not when the list is empty, so monsters still waiting to spawn keep it
    /// open.
    /// </summary>
    bool checkAllDead()
    {
        for (int i = 0; i < spawnMonsterTmpArr.Count; i++)
        {
            if (spawnMonsterTmpArr[i].isDead)
            {
                spawnMonsterTmpArr.Remove(spawnMonsterTmpArr[i]);
                i--;
                curDeadCount += 1;
            }
        }
        if (curDeadCount == curWaveMax)
        {
            return true;
        }
        return false;
    }
    IEnumerator startCheckUpdate()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            checkUpdate();
        } 
    }

    /// <summary>
    /// A game over ends the encounter, and an open room level view pauses everything, the spawn
    /// timer included.
    /// </summary>
    void checkUpdate()
    {
        if (isLive)
        {
            if (MyGameGolbal.isGameOver)
            {
                eventEnd();
                return;
            }
            if (MyGameGolbal.curRoomLevelView != null)
            {
                return;
            }
            bool isAllDead = checkAllDead();

            //到底是否波次机制
            if (waveCount > 1 && isWaitDead)
            {
                //有波次
                if (isAllDead)
                {
                    startNextWave();
                }
            }
            else
            {
                if (isAllDead)
                {
                    eventEnd();
                    return;
                }
            }

            // startNextWave sets the timer to 0.1, so a new wave's first monster spawns in this
            // same poll. Example: with delayTime 1 and curWaveMax 3, spawns come on the first poll
            // and then about every 10 polls; after the third, the timer goes idle at -1.
            if (spawnDelayTip != -1f)
            {
                spawnDelayTip -= 0.1f;
                if (spawnDelayTip <= 0)
                {
                    if (curWaveMax == hasSpawnCount)
                    {
                        spawnDelayTip = -1f;
                    }
                    else
                    {
                        spawnMonster();
                        spawnDelayTip = delayTime;
                    }                    
                }
            }
        }      
    }

    void spawnMonster()
    {
        // Counted before the pick so the paced timer stops once curWaveMax monsters exist.
        hasSpawnCount += 1;

        SpawnPoint curSpawns = null;

        // Ordered mode cycles through the chosen list and wraps seqIdx. Example: points A and B
        // with curWaveMax 3 give A, B, A.
        if (isSequence)
        {    
            if (waveCount > 1)
            {
                if (waveSpArr[curWaveIdx].Count > 0)
                {
                    curSpawns = waveSpArr[curWaveIdx][seqIdx];
                    if (++seqIdx == waveSpArr[curWaveIdx].Count)
                    {
                        seqIdx = 0;
                    }
                }
                else
                {

                    curSpawns = waveNormalArr[seqIdx];
                    if (++seqIdx == waveNormalArr.Count)
                    {
                        seqIdx = 0;
                    }
                }
            }
            else
            {
                curSpawns = waveNormalArr[seqIdx];
                if (++seqIdx == waveNormalArr.Count)
                {
                    seqIdx = 0;
                }
            } 
        }
        else
        {
            // Random mode uses each of the wave's own points once, in order, then picks uniformly
            // from waveNormalArr; the int overload of Random.Range excludes its upper bound.
            if (waveCount > 1)
            {
                if (waveSpArr[curWaveIdx].Count > 0)
                {
                    if (seqIdx < waveSpArr[curWaveIdx].Count)
                    {
                        curSpawns = waveSpArr[curWaveIdx][seqIdx];
                        seqIdx += 1;
                    }
                    else
                    {
                        int randomIdx = Random.Range(0, waveNormalArr.Count);
                        curSpawns = waveNormalArr[randomIdx];
                    }                    
                }
                else
                {
                    int randomIdx = Random.Range(0, waveNormalArr.Count);
                    curSpawns = waveNormalArr[randomIdx];
                }                
            }
            else
            {
                int randomIdx = Random.Range(0, waveNormalArr.Count);
                curSpawns = waveNormalArr[randomIdx];
            }   
        } 
       

        bool isInRoom = false;
        if(spawnParent != null)
        {
            isInRoom = true;
        }
        GameObject newMonsterObj = curSpawns.spawn(isInRoom, isSpawnMonster);
        V_Monster vgo = newMonsterObj.GetComponent<V_Monster>();
        if(isInRoom)
        {
            vgo.transform.SetParent(spawnParent.transform);
        }
        // Moves the monster's sprite to the Default sorting layer.
        if (isInitHide)
        {
            newMonsterObj.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        }
               

        spawnMonsterTmpArr.Add(vgo);             
    }

    /// <summary>
    /// Turns back on the colliders that OnTriggerEnter2D disables, so the encounter can start
    /// again.
    /// </summary>
    public void openBox()
    {
        BoxCollider2D vbc = GetComponent<BoxCollider2D>();
        if (vbc != null)
        {
            vbc.enabled = true;
        }
        PolygonCollider2D vpgc = GetComponent<PolygonCollider2D>();
        if (vpgc != null)
        {
            vpgc.enabled = true;
        }        
    }

    /// <summary>
    /// Also reached on game over, so the end objects and message appear then too; reset clears
    /// isLive, so polls do nothing from here on.
    /// </summary>
    void eventEnd()
    {
        if (over_close != null)
        {
            over_close.SetActive(false);
        }
        if (over_open != null)
        {
            over_open.SetActive(true);
        }  
        if (over_msg != "input")
        {
            MyGameGolbal.vGameingUIRoot.showStroyTxt(over_msg, 5f);
        }

        reset();
        stopCheck();
    }

    void eventStart()
    {
        if (over_close != null)
        {
            over_close.SetActive(true);
        }
        if (over_open != null)
        {
            over_open.SetActive(false);
        }      
        bool isStart = true;
        if(isStart)
        {
            isLive = true;
            startSpawnMonster();
            // Room zones and zero-delay zones spawn everything at once in startSpawnMonster and are never polled.
            if (spawnParent == null && delayTime != 0)
            {
                startCheck(); 
            }
        }       
    }

    /// <summary>
    /// The colliders are disabled before starting so further contacts can't restart a running
    /// encounter.
    /// </summary>
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
            if(GetComponent<BoxCollider2D>() != null)
            {
                GetComponent<BoxCollider2D>().enabled = false;
            }
            if(GetComponent<PolygonCollider2D>() != null)
            {
                GetComponent<PolygonCollider2D>().enabled = false;
            }           
            eventStart();
        }
    }

    /// <summary>
    /// Caches the points on the first call only; GetComponentsInChildren also includes a SpawnPoint
    /// on this object itself.
    /// </summary>
    void findSpawns()
    {
        if (spawnsArr == null)
        {
            spawnsArr = GetComponentsInChildren<SpawnPoint>();
        }
    }

    protected void OnDrawGizmos()
    {

    }

}
