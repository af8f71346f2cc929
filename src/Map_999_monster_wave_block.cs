/*
 * Makes a block react to hits from monster weapons and bullets with a shake and a white flash.
 * Bullets are identified by name substring; some spawn a pooled poison explosion, and each plays
 * its own impact sound. Every bullet that touches the block is despawned, whether or not its name
 * matched.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Chronos;
using DG.Tweening;
using UltimatePooling;

public class Map_999_monster_wave_block : MonoBehaviour {

	public SpriteRenderer sp;
	public SpriteRenderer whiteSp;

	private Vector3 spInitPos;

	void Start(){
		// The starting position is stored so that ShakeUtil can return the block to it after each
		// shake.
		spInitPos = transform.position;
	}

	private void OnTriggerEnter2D (Collider2D trig) {

		if (trig.gameObject.tag == "monster_weapon_tag") {
			hurtEffect();
		}else if(trig.gameObject.tag == "monster_bullet_tag"){


			bool isAudioStart = true;
			// On map 999, Range(0,100) < 30 mutes the impact sound for 30 of the 100 possible
			// values, so many simultaneous hits are not all heard.
			if(MyGameGolbal.playerObj.getCurMapId() == 999){
				if(UnityEngine.Random.Range(0,100) < 30){
					isAudioStart = false;
				}
			}


			// The IndexOf checks run in order, and the first match wins. monster_bullet_1 uses
			// posion_boom_2_pb, while monster_bullet_3 and monster_bullet_6 use posion_boom_1_pb.
			// A name matching none of them causes no effect or sound.
			if (trig.name.IndexOf("monster_bullet_1") >= 0) {
				GameObject boom = UltimatePool.spawn(MyGameGolbal.posion_boom_2_pb);
				boom.transform.position = trig.transform.position;
				if(isAudioStart){
					AudioController.Play("posion_boom");
				}
				hurtEffect();
			}else if(trig.name.IndexOf("monster_bullet_3") >= 0){
				GameObject boom = UltimatePool.spawn(MyGameGolbal.posion_boom_1_pb);
				boom.transform.position = trig.transform.position;
				if(isAudioStart){
					AudioController.Play("posion_boom");
				}
				hurtEffect();
			}else if(trig.name.IndexOf("monster_bullet_4") >= 0){
				if(isAudioStart){
					AudioController.Play("monster_bullet_boom");
				}
				hurtEffect();
			}else if(trig.name.IndexOf("monster_bullet_5") >= 0){
				if(isAudioStart){
					AudioController.Play("monster_arrow_boom");
				}
				hurtEffect();
			}else if(trig.name.IndexOf("monster_bullet_6") >= 0){
				GameObject boom = UltimatePool.spawn(MyGameGolbal.posion_boom_1_pb);
				boom.transform.position = trig.transform.position;
				if(isAudioStart){
					AudioController.Play("posion_boom");
				}
				hurtEffect();
			}
			UltimatePool.despawn(trig.gameObject,1);
		}



	}

	//受伤效果
	private void hurtEffect(){
		// The shake returns to spInitPos, the position recorded in Start, rather than the current
		// position.
		ShakeUtil.Shake(gameObject, 0.24f, 0.4f,spInitPos);
		Util.destroyHurtColorShine(sp,whiteSp,Color.white,true);
	}

}
