/*
 * Drives a pooled bullet. shoot pushes it forward, attaches a particle trail and schedules its own
 * despawn on the bullet's Chronos timeline. OnTriggerEnter2D spawns hit effects and despawns it on
 * contact with destructibles or damageable buildings. The bullet_ak_penzi type neither moves nor
 * trails; it keeps its PolygonCollider2D on for 0.1 seconds and lives one second. Pool callbacks
 * and init reset isHit, so a reused bullet can hit again.
 */
using UnityEngine;
using UltimatePooling;
using Chronos;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using DG.Tweening;

public class V_Bullet : MonoBehaviour
{
	public Player_Bullet_All_Pb bullet_type; //设置武器pb类型
	[HideInInspector]
	public WeaponObj weaponObj;
	[HideInInspector]
	public Vector3 startPos; //用来存储子弹原始坐标
	[HideInInspector]
	public ObscuredBool isHit; //一颗子弹是否被激活了（命中）
	public Timeline timeline;
	private Occurrence planOc;
	public GameObject buttleStar;
	private GameObject star;
	public GameObject bulletHitBuild;

	public void setWeaponObj(WeaponObj obj){
		weaponObj = obj;
	}

	void OnSpawned(PoolGroup pool) //对象池调用
	{
		isHit = false;
		if (bullet_type == Player_Bullet_All_Pb.bullet_ak_penzi)
		{
			// box may not be set yet if no shoot has run, so it is fetched here.
			if (box == null) box = GetComponent<PolygonCollider2D>();
			box.enabled = true;
		}
	}

	public void init(){
		if(bullet_type == Player_Bullet_All_Pb.bullet_ak_penzi)
		{
			box = GetComponent<PolygonCollider2D>();
		}
		startPos=transform.position;
		isHit = false;
		// Cancelling the occurrence from the previous shot keeps an old despawn timer from
		// removing the bullet after it has been reused.
		if (planOc != null) {
			timeline.Cancel (planOc);
		}
	}
	void Update(){
		// The trail object is moved by hand every frame to follow the bullet.
		if (star != null) {
			star.transform.position = transform.position;
		}
	}
	//产生发射动作
	public void shoot(){
		init();
		startPos=transform.position;
		if (bullet_type != Player_Bullet_All_Pb.bullet_ak_penzi) {
			float v = 50;
			// The force is relative to the bullet's rotation, so it travels along its local right
			// axis.
			GetComponent<Rigidbody2D>().AddRelativeForce(Vector2.right*v);
			star = UltimatePool.spawn (buttleStar);
			star.transform.position = transform.position;
			ParticleSystem ps = star.GetComponent<ParticleSystem> ();
			ParticleSystem.EmissionModule em = ps.emission;
			em.enabled = true;
			planOc=timeline.Plan (0.5f, destroySelf);
		} else if (bullet_type == Player_Bullet_All_Pb.bullet_ak_penzi) {
			// The collider is switched off after 0.1 seconds on the global timeline, so the spray
			// only registers contacts during that moment.
			MyGameGolbal.globalTimeline.Plan (0.1f, delegate() {
				box.enabled = false;
			});
			planOc=timeline.Plan (1f, destroySelf);
		}
	}

	private PolygonCollider2D box;
	void OnTriggerEnter2D(Collider2D trig){
		if ((trig.gameObject.tag == "monster_tag" || trig.gameObject.tag == "destroy_tag" || trig.gameObject.tag == "ob_build_hurt_front" || trig.gameObject.tag == "ob_build_hurt_back")) {
			// isHit is set to true when the bullet is removed, so it triggers only once.
			if (!isHit) {
				if (trig.gameObject.tag == "destroy_tag") {

					if (bullet_type != Player_Bullet_All_Pb.bullet_ak_penzi) {
						GameObject hitEffect = UltimatePool.spawn (bulletHitBuild);
						hitEffect.transform.position = transform.position;
						// Hit effects go back to the pool two seconds later through the global
						// timeline, since this bullet may already be despawned by then.
						MyGameGolbal.globalTimeline.Plan (2, delegate {
							UltimatePool.despawn (hitEffect, 1);
						});
					}
					if (bullet_type == Player_Bullet_All_Pb.bullet_ak) {
						GameObject star = UltimatePool.spawn (MyGameGolbal.monster_hurt_2_pb);
						star.transform.position = transform.position;
					}
					if (bullet_type != Player_Bullet_All_Pb.bullet_ak_penzi) {
						isHit = true;
						destroySelf ();
					}


				} else if (trig.gameObject.tag == "ob_build_hurt_front" || trig.gameObject.tag == "ob_build_hurt_back") {
					if (bullet_type != Player_Bullet_All_Pb.bullet_ak_penzi) {
						float randomX = Random.Range (-0.1f, 0.1f);
						float randomY = Random.Range (-0.1f, 0.1f);
						GameObject hitEffect = UltimatePool.spawn (bulletHitBuild);
						hitEffect.transform.position = transform.position + new Vector3 (randomX, randomY, 0);
						MyGameGolbal.globalTimeline.Plan (2, delegate {
							UltimatePool.despawn (hitEffect, 1);
						});
					}
					if (bullet_type != Player_Bullet_All_Pb.bullet_ak_penzi) {
						isHit = true;
						destroySelf ();
					}

				} else if (trig.gameObject.tag == "monster_tag") {
				}
			}
		}
	}

	/*---------------------------工具---------------------------*/
	public void destroySelf(){
		// Turning off emission stops new trail particles; particles already emitted keep playing
		// out.
		if (star != null) {
			ParticleSystem ps = star.GetComponent<ParticleSystem> ();
			ParticleSystem.EmissionModule em = ps.emission;
			em.enabled = false;
		}
		UltimatePool.despawn(gameObject, 1);
	}
}
