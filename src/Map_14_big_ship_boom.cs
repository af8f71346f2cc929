/*
 * Destroys a ship once, when a player melee box or a bullet touches it. The hit plays hurt audio
 * and a shake, then deadNow plays the dead animation, chains pooled explosions over the listed
 * points and briefly arms an attack collider. The shared near-destroy list and the global
 * near-attack shake flag are kept in step with this object.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UltimatePooling;

public class Map_14_big_ship_boom : MonoBehaviour {

	public GameObject boom_pb;
	public Transform[] boom_point_arr;
	private GameObject blood;
	[HideInInspector]
	public bool isDead;
	private Vector3 initPos;
	public PolygonCollider2D atk_box;
	public Animator anim;
	[HideInInspector]
	public SortLiveUtil mySortLiveUtil;

	void Start() {
		initPos = this.transform.position;
		mySortLiveUtil = this.GetComponent<SortLiveUtil>();
	}

	void deadNow() {
		// Drops this object from the global near list and clears its own flag to match.
		if (mySortLiveUtil.isInNearArr) {
			MyGameGolbal.gb_near_destroy_arr.Remove(mySortLiveUtil);
			mySortLiveUtil.isInNearArr = false;
		}
		Util.shakeCamera("boomCar_boom", string.Empty, 2);
		anim.Play("dead");
		for(int i=0;i< boom_point_arr.Length;i++) {
			Transform tt = boom_point_arr[i];
			int idx = i;
			// Explosions are staggered 0.04 s apart, so the fourth point (i = 3) spawns at 0.121
			// s; only indices 0, 2, 4 and 6 also play a blast sound.
			MyGameGolbal.globalTimeline.Plan(0.001f+ i* 0.04f, () => {
				GameObject boomNow = UltimatePool.spawn(boom_pb);
				boomNow.transform.SetParent(this.transform);
				boomNow.transform.localPosition = tt.localPosition;
				boomNow.GetComponent<PlayNormalAnim>().playAnim("boom");
				if (idx== 0 || idx==2 || idx==4 || idx==6) {
					AudioUitl.playDestroyDeadAudio(Destroy_All_Pb.boomCar);
				}
			});
		}

		// The attack box stays live for only 0.02 s.
		atk_box.enabled = true;
		MyGameGolbal.globalTimeline.Plan(0.02f, () => {
			atk_box.enabled = false;
		});
	}

	void hurtNow(GameObject atkObj) {
		// Set before deadNow so that later trigger hits return early.
		isDead = true;
		AudioUitl.playDestroyHurtAudio(Destroy_All_Pb.train, atkObj);
		ShakeUtil.Shake(this.gameObject, 0.24f, 0.4f, initPos);
		deadNow();
		//是否在屏幕震动当中
		if (atkObj.tag == "player_near_tag" && !MyGameGolbal.gb_nearBoxAttackShanking) {
			Util.shakeCamera("near_box_attack", string.Empty, 2);
			//设置为已经在屏幕震动
			MyGameGolbal.gb_nearBoxAttackShanking = true;
			//一段时间内 不再重复震动
			MyGameGolbal.globalTimeline.Plan(0.2f, () => {
				MyGameGolbal.gb_nearBoxAttackShanking = false;
			});
		}
	}

	void OnTriggerEnter2D(Collider2D trig) {
		//不能重复死亡
		if (isDead) {
			return;
		}
		if (trig.gameObject.tag == "player_near_tag") {
			hurtNow(trig.gameObject);
		} else if (trig.gameObject.tag == "bullet_tag") {
			//子弹碰撞
			V_Bullet vBulletJs = trig.GetComponent<V_Bullet>();
			//喷子的子弹，可以无限穿透
			if (vBulletJs.bullet_type == Player_Bullet_All_Pb.bullet_ak_penzi) {
			} else {
				if (!(bool)trig.GetComponent<V_Bullet>().isHit) {
					trig.GetComponent<V_Bullet>().isHit = true;
				}
			}
			hurtNow(trig.gameObject);
		}
	}

}
