/*
 * Counts down a lifetime on a pooled object and returns it to UltimatePool when time runs out. It
 * can fade the sprite over one second first, and can stop child particle emission shortly before
 * the end. The lifetime is delayTime or, when that is -1, a value chosen by object kind and
 * current game state. The lifetime is set again on each pool respawn, which also re-enables
 * emission. Floor-blood instances raise a global counter when their time is set and lower it on
 * despawn, and a high count shortens later blood lifetimes.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UltimatePooling;
using Chronos;
using DG.Tweening;

public class playOverDelayDespawn : MonoBehaviour
{
    public float delayTime = -1;
    public bool isFade = true;
    /// <summary>
    /// Remaining time at which child emission is switched off; -1 disables this behavior.
    /// </summary>
    public float isPaticleEmStopTime = -1;
    private float disapperTimeTip;
    public Normal_Despawn_All normalDespawnItem;
    [Range(1f, 3f)]
    public int despawnType = 1;
    private bool isEmStop;
    private ParticleSystem[] childPsArr;
    private SpriteRenderer sp;
    private SortLiveUtil mySortLiveUtil;
    private void Start()
    {
        setTime();
        if(isFade){
            sp = this.GetComponent<SpriteRenderer>();
        }
        if(isPaticleEmStopTime != -1){
            // Children are collected only when a stop time is set; OnSpawned and Update use this
            // array only under the same condition.
            childPsArr = this.GetComponentsInChildren<ParticleSystem>();
        }
        mySortLiveUtil = this.GetComponent<SortLiveUtil>();
    }
    private void OnSpawned(PoolGroup pool)
    {
        setTime();
        isEmStop = false;
        if(isPaticleEmStopTime != -1){
            foreach(ParticleSystem ps in childPsArr){
                var emission = ps.emission;
                emission.enabled = true;
            }
        }
    }
    /// <summary>
    /// Checks run in order, so later rules override earlier ones. For blood: more than 10 alive
    /// cuts the time to a fifth of the constant, driving then sets 1.5, the big pit sets 4, and a
    /// current group build sets 11.
    /// </summary>
    private void setTime(){
        if(delayTime == -1){
            if(normalDespawnItem == Normal_Despawn_All.danke){
                disapperTimeTip = Consts.const_delay_disappear_danke;
            }else if(normalDespawnItem == Normal_Despawn_All.floorBlood){
                disapperTimeTip = Consts.const_delay_disappear_floorBlood;
                // Each blood lifetime start adds one; the matching decrement happens at despawn in
                // Update.
                MyGameGolbal.gb_blood_Pb_Count++;
                if(MyGameGolbal.gb_blood_Pb_Count > 10){
                    disapperTimeTip = (float)Consts.const_delay_disappear_floorBlood/5;
                }
                if(MyGameGolbal.isDrive){
                    disapperTimeTip = 1.5f;
                }else if(MyGameGolbal.playerObj.getCurAreaType() == Player_in_area_type.map_1_big_pit){
                    disapperTimeTip = 4;
                }else if(MyGameGolbal.curGroupBuild != null){
                    disapperTimeTip = 11;
                }
            }else if(normalDespawnItem == Normal_Despawn_All.deadBody){
                disapperTimeTip = Consts.const_delay_disappear_floorBlood-2;
                if(MyGameGolbal.isDrive){
                    disapperTimeTip = 1.5f;
                }else if(MyGameGolbal.curGroupBuild != null){
                    disapperTimeTip = 10;
                }
            }else{
                disapperTimeTip = Consts.const_delay_disappear_normal;
            }
        }else{
            disapperTimeTip = delayTime;
        }
    }
    private void Update()
    {
        disapperTimeTip -= Time.deltaTime;
        // isEmStop makes emission switch off only once per life.
        if(!isEmStop && isPaticleEmStopTime != -1 && disapperTimeTip <= isPaticleEmStopTime){
            isEmStop = true;
            foreach(ParticleSystem ps in childPsArr){
                var emission = ps.emission;
                emission.enabled = false;
            }
        }

        if(disapperTimeTip <= 0){
            if(isFade && sp != null){
                // A large value stops this branch from firing again while the fade and delayed
                // despawn are pending.
                disapperTimeTip = 999;
                sp.DOFade(0, 1f);
                // Waits 1.1 seconds so the 1-second fade completes. The this != null check skips
                // the work if the object is gone, and alpha is reset to 1 so a reused instance
                // appears opaque.
                MyGameGolbal.globalTimeline.Plan(1.1f, delegate() { 
                    if(this != null){
                        sp.color = new Color(1,1,1,1);
                        if(normalDespawnItem == Normal_Despawn_All.floorBlood){
                            MyGameGolbal.gb_blood_Pb_Count--;
                        }
                        if(mySortLiveUtil != null){
                            mySortLiveUtil.removeMyFromAllList();
                        }
                        UltimatePool.despawn(this.gameObject, despawnType);
                    }
                });
            }else{
                disapperTimeTip = 999;
                if(normalDespawnItem == Normal_Despawn_All.floorBlood){
                    MyGameGolbal.gb_blood_Pb_Count--;
                }
                if(mySortLiveUtil != null){
                    mySortLiveUtil.removeMyFromAllList();
                }
                UltimatePool.despawn(this.gameObject, despawnType);
            }
        }
    }
}
