/*
 * Drives a worm-type creature's look and reactions. It flips the sprite to face its horizontal
 * movement, plays occasional sounds near the player and speeds up for four seconds when hit. In
 * flee mode the BehaviorTree stays off until the player touches the creature; it then runs for a
 * limited time before Update switches it off and returns the creature to idle. The speed change is
 * stored in moveSpeed and in the animator's changeSpeed parameter.
 */
using UnityEngine;
using DG.Tweening;
using UltimatePooling;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;

public class V_Worm : MonoBehaviour
{
	public Worm_All_Pb worm_pb_name;
	public float moveSpeed;
	private float initMoveSpeed;
	private float moveChangeTip;
    [HideInInspector]
    public List<GameObject> posArr;
    private float initScale;
	private float checkFlipTimeTip = 0.05f;
	private float lastX = -9999f;
	[HideInInspector]
	public bool isFlip;
	[HideInInspector]
	public Animator anim;

	public bool isFlee;
	public BehaviorTree ai;
	private float stopTime;

	void Start()
	{
		initScale = transform.localScale.x;
		initMoveSpeed = moveSpeed;
		anim = GetComponent<Animator> ();
		anim.SetFloat ("changeSpeed", 1f);
		if (worm_pb_name == Worm_All_Pb.worm_girl) {
			anim.Play ("move");
		}
		if (isFlee) {
			ai.enabled = false;
			anim.Play ("idle");
		}
			

	}

    public void setUsePosArr(List<GameObject> usePosArr)
    {
        this.posArr = usePosArr;

    }

	/// <summary>
	/// Sets how long the flee AI runs: 1.5 seconds when isAuto is true, 2.5 seconds otherwise.
	/// Update checks stopTime to stop it.
	/// </summary>
	private void openFleeAi(bool isAuto)
	{
		ai.enabled = true;
		if (isAuto) {
			stopTime = Time.time + 1.5f;
		} else {
			stopTime = Time.time + 2.5f;
		}
	}
		
		

	void Update()
	{
		checkFlipX ();
		if (moveChangeTip > 0) {
			moveChangeTip -= Time.deltaTime;
			if (moveChangeTip <= 0) {
				moveSpeed = initMoveSpeed;
				anim.SetFloat ("changeSpeed", 1f);
			}
		}

		if (isFlee && Time.time >= stopTime) {
			if (ai.enabled) {
				ai.enabled = false;
				anim.Play ("idle");
			}
		}

		sayDelayTimeTip -= Time.deltaTime;
		if (sayDelayTimeTip <= 0) {
			// Sound attempts are spaced 15 to 30 seconds apart, and the first one comes after 10
			// seconds. worm_girl only speaks while the wave battle is running.
			sayDelayTimeTip = UnityEngine.Random.Range (15f, 30f);
			if (Util.fromToPlayer (transform.position) < 7f) {
				if (worm_pb_name == Worm_All_Pb.worm) {
					AudioController.Play ("ghost");
				} else if (worm_pb_name == Worm_All_Pb.worm_girl) {
					if (MyGameGolbal.map_999_monster_wave != null) {
						if (MyGameGolbal.map_999_monster_wave.is_battle_ing) {
							AudioController.Play ("npc_girl");
						}
					}

				} else if (worm_pb_name == Worm_All_Pb.worm_ant) {
				}
					
			}
		}
			
    }

    private float sayDelayTimeTip = 10;


    void checkFlipX()
	{
		checkFlipTimeTip -= Time.deltaTime;
		if (checkFlipTimeTip <= 0) {
			checkFlipTimeTip = 0.1f;
			float scaleXRoot = transform.position.x;
			// The -9999 sentinel marks the first sample, which only records the position.
			if (lastX == -9999)
			{
				lastX = scaleXRoot;
				return;
			}

			// The sprite turns only after a move of more than 0.03 units between samples taken 0.1
			// seconds apart, so small jitter does not flip it.
			if (scaleXRoot - lastX > 0.03f) {
				if (this.curImgDir == "left") {
					FlipX ();
					this.curImgDir = "right";
				}
			} else if (lastX - scaleXRoot > 0.03f)
			{
				if (this.curImgDir == "right") {
					FlipX ();
					this.curImgDir = "left";
				}
			}
			lastX = scaleXRoot;
		}
	}

	[HideInInspector]
	public string curImgDir = "right";
	/// <summary>
	/// Reads curImgDir before the caller updates it. Facing left gives a positive scale, and facing
	/// right gives a mirrored one.
	/// </summary>
	void FlipX()
	{
		if (this.curImgDir == "left") {
			transform.localScale = new Vector3 (initScale, initScale, 1);
			this.isFlip = false;
		} else {
			transform.localScale = new Vector3 (-initScale, initScale, 1);
			this.isFlip = true;

		}
	}

	public void hurtNow()
	{
		// Range over the integers 0 to 99 makes this a 20 percent chance.
		if (UnityEngine.Random.Range (0, 100) < 20) {
			if (worm_pb_name == Worm_All_Pb.worm) {
				AudioController.Play ("ghost");
			} else if (worm_pb_name == Worm_All_Pb.worm_girl) {
				AudioController.Play ("npc_girl");
			} else if (worm_pb_name == Worm_All_Pb.worm_ant) {
			}
		}
		
        if (worm_pb_name == Worm_All_Pb.worm)
        {
            // Speed is always computed from initMoveSpeed, so repeated hits refresh the 4-second
            // timer without stacking. For example, an initial speed of 2 becomes 4 for worm and 3
            // for the others.
            moveSpeed = initMoveSpeed * 2;
            moveChangeTip = 4f;
            anim.SetFloat("changeSpeed", 2f);
        }
        else
        {
            moveSpeed = initMoveSpeed * 1.5f;
            moveChangeTip = 4f;
            anim.SetFloat("changeSpeed", 1.5f);
        }
    }

	void OnTriggerEnter2D(Collider2D trig)
	{
		if (isFlee) {
			if (trig.tag == "player_tag") {
				if (Time.time > stopTime) {
					this.openFleeAi (false);
				}
			}
		} else {
			if(trig.gameObject.tag == "player_near_tag")
			{
				this.hurtNow ();
			}else if (trig.gameObject.tag == "bullet_tag") {
				if (trig.GetComponent<V_Bullet> ().isHit == false) {
					this.hurtNow ();
				}
			}
		}
	}
}




public enum Worm_All_Pb
{
    worm,
	worm_girl,
	worm_ant
}
