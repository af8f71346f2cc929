/*
 * Fires volleys of pooled ice balls once the player enters the trigger. Update counts checkTimeTip
 * down, and at zero shootOne schedules shootCount balls along the current start/end pair. It then
 * waits shootSkipTime and moves to the next pair, wrapping back to the first after the last. Game
 * over or reset stops the volleys.
 */
using UnityEngine;
using UltimatePooling;
using DG.Tweening;
using Chronos;

public class Map_7_ice_ball_event_1 : MonoBehaviour
{
	public GameObject iceBallPb;
	public int shootCount = 1;
	public float shootSkipTime;
	public float flyTime;

	public Transform[] shootStartPos;
	public Transform[] shootEndPos;

	private int curShootIdx;
	private float checkTimeTip;
	private bool isEventStart;

	void Update ()
	{
		if(MyGameGolbal.isGameOver == true)
		{
			isEventStart = false;
			return;
		}

		if(isEventStart == false)
			return;

		checkTimeTip -= Time.deltaTime;
		if(checkTimeTip <= 0)
		{
			shootOne();
		}
	}

	private void shootOne()
	{
		var delayTime = 0.6f;
		// The positions are read before the loop, so every ball in a volley uses this pair even
		// after curShootIdx advances.
		var startPos = shootStartPos[curShootIdx].position;
		var endPos = shootEndPos[curShootIdx].position;
		for(var i=0; i<shootCount; ++i)
		{
			// Balls are 0.6 seconds apart: with shootCount 3 they fire at 0.001, 0.601 and 1.201
			// seconds.
			MyGameGolbal.globalTimeline.Plan(0.001f + delayTime * i, () => {
				GameObject use_pb = MyGameGolbal.skill_117_pb;
				if(this.iceBallPb != null)
					use_pb = this.iceBallPb;

				var gameObj = UltimatePool.spawn(use_pb);
				var cs = gameObj.GetComponent<boss_skill_one_ball>();
				var per = 0.1f;
				if(MyGameGolbal.playerObj.getCurDifficult() == 1)
				{
					per = 0.10f;
				}
				else if(MyGameGolbal.playerObj.getCurDifficult() == 2)
				{
					per = 0.12f;
				}
				else if(MyGameGolbal.playerObj.getCurDifficult() == 3)
				{
					per = 0.14f;
				}
				else
				{
					per = 0.16f;
				}
				// Damage is a floored fraction of max HP: difficulty 2 with maxHp 250 gives
				// floor(250*0.12) = 30.
				cs.damageObj = new DamageObj(2, Mathf.FloorToInt((int)MyGameGolbal.playerObj.maxHp*per), 0);

				gameObj.transform.position = startPos;
				gameObj.transform.DOKill();
				gameObj.transform.DOMove(endPos, flyTime).SetEase(Ease.Linear);

				AudioController.Play("ice_shoot");
				return;
			});
		}

		checkTimeTip = shootSkipTime;
		// Both arrays are read with this index, so shootEndPos needs at least as many entries as
		// shootStartPos.
		if(curShootIdx == shootStartPos.Length-1)
		{
			curShootIdx = 0;
		}
		else
		{
			curShootIdx ++;
		}
	}

	void OnTriggerEnter2D(Collider2D trig)
	{
		if(trig.gameObject.tag == "player_tag")
		{
			startEvent();
		}
	}

	void startEvent()
	{
		isEventStart = true;
		curShootIdx = 0;
		// Zero makes the first volley fire on the next Update.
		checkTimeTip = 0;
	}

	public void reset()
	{
		isEventStart = false;
		curShootIdx = 0;
		checkTimeTip = shootSkipTime;
	}
}
