/*
 * Drives an NPC's idle and combat animations from a repeating coroutine timer, and plays sound and
 * light effects by NPC type. Start draws a first wait of 5 to 8 seconds, then the loop calls
 * checkAnim after each wait. checkAnim either runs the guard's shoot/reload cycle or picks a
 * random action clip, and sets the next wait. isOpenAudio is set by M_NPC_ANIM_AUDIO_CON, so
 * sounds play only while the player is inside that trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class M_NPC_ANIM : MonoBehaviour {

	public NPC_All_Pb npc_pb_name;
	[Range(0,3)]
	public int actionAnimCount;


	[HideInInspector]
	public float curSkipTime;
	private Animator anim;
	private float actionSkipTimeS = 5, actionSkipTimeE = 8;
	private GameObject lighting;
	[HideInInspector]
	public bool isOpenAudio;

	private int shootIdx;
	public GameObject shootPoint,bulletPenZiPb;

	void Start () {
		curSkipTime = Random.Range(actionSkipTimeS,actionSkipTimeE);
		anim = GetComponent<Animator>();
		if(npc_pb_name == NPC_All_Pb.npc_maker){
			// Only the maker NPC looks up a light child, and actionPoint uses lighting only for
			// that same type.
			lighting = transform.Find("light").gameObject;
		}

		StartCoroutine(startAnimLoop());
	}

	IEnumerator startAnimLoop(){
		while(true){
			yield return new WaitForSeconds(curSkipTime);
			// Errors are caught and logged so that one failed check does not end the coroutine,
			// which would stop all later animation.
			try{
				checkAnim();
			}catch(System.Exception e){
				Debug.Log(" xxx =  "+name+" error:"+e);
			}
		}
	}

	public void actionPoint(){
		if(npc_pb_name == NPC_All_Pb.npc_maker){
			if(isOpenAudio){
				AudioController.Play("npc_maker");
			}
			lighting.SetActive(true);
			// The light flashes for 0.06 s. The this != null test skips the callback if the
			// component has been destroyed in the meantime.
			MyGameGolbal.globalTimeline.Plan(0.06f,()=>{
				if(this != null){
					lighting.SetActive(false);
				}
			});
		}else if(npc_pb_name == NPC_All_Pb.npc_bussinessman){
			if(isOpenAudio && !MyGameGolbal.vGameingUIRoot.isOpenAnyWindow){
				AudioController.Play("npc_coin");
			}
		}else if(npc_pb_name == NPC_All_Pb.bei_er){
			if(isOpenAudio && !MyGameGolbal.vGameingUIRoot.isOpenAnyWindow){
				AudioController.Play("bei_er_eat");
			}
		}
	}

	void checkAnim(){
		if(MyGameGolbal.isGameOver){
			return;
		}
		curSkipTime -- ;
		if(npc_pb_name == NPC_All_Pb.npc_guard && MyGameGolbal.map_999_monster_wave.is_battle_ing 
			&& name != "13 Survior_Quest" && name != "people_guard_for_story_5"){
			// The count is compared before it is incremented, against a fresh draw of 5 to 8 each
			// time. At least six shots therefore come before a reload: the old count of 6 beats a
			// draw of 5.
			if(shootIdx++ > Random.Range(5,9)){
				shootIdx = 0;
				// The reload branch leaves the decremented wait in place instead of drawing a new
				// one.
				anim.Play("reload");
			}else{
				// After each shot the next check comes 2 to 4 s later, and about half the shots
				// play the sound.
				curSkipTime = Random.Range(2f,4f);
				anim.Play("shoot");
				if(Random.Range(0,100) < 50){
					AudioController.Play("xian_dan_qiang_shoot");
				}
			}
		}else{
			if(actionAnimCount > 0){
				// Float overload, so the wait is 5 to 9 s. The int overload excludes its maximum,
				// so a count of 3 picks action1 to action3.
				curSkipTime = Random.Range(actionSkipTimeS,actionSkipTimeE+1);
				int idx = Random.Range(1,actionAnimCount+1);
				anim.Play("action"+idx);
			}
		}
	}

	public void shootNow(){
		GameObject go = UltimatePooling.UltimatePool.spawn(bulletPenZiPb);
		go.transform.position = shootPoint.transform.position;
		// The bullet gets a fixed world rotation, and its weapon data comes from the player's
		// current weapon.
		go.transform.rotation = Quaternion.Euler(new Vector3(0,0,-167.8f));
		V_Bullet goj = go.GetComponent<V_Bullet>();
		goj.setWeaponObj(MyGameGolbal.playerObj.weaponListObj.curWeaponObj);
		goj.shoot();
		Util.shakeCamera("shoot_penzi");
	}

}
