/*
 * Drives a looping subway scene. reset sends defaultHole to holeEndPos over moveSpeed seconds.
 * FixedUpdate then spawns a copy of holePb at holeStartPos every moveSpeed seconds and tweens it
 * to holeEndPos over twice that time. Each copy is tracked in curHoleArr and scheduled on the
 * global timeline for destruction when its tween ends, and reset destroys all tracked copies
 * before restarting.
 */
using UnityEngine;
using Chronos;
using DG.Tweening;
using System.Collections.Generic;

public class Map_5_subway_train_main_out : MonoBehaviour
{
	public Transform defaultHole;
	
	private Vector3 defaultHoleInitPos;

	public GameObject holePb;
	public Transform holeStartPos;
	public Transform holeEndPos;

	private float spawnHoleTip = 0;
	private List<GameObject> curHoleArr = new List<GameObject>();

	private float moveSpeed = 15.0f;

	void Start ()
	{
		defaultHoleInitPos = defaultHole.position;
	}

	void FixedUpdate ()
	{
		spawnHoleTip += Time.fixedDeltaTime;
		// moveSpeed is used as a duration here: 15 seconds between spawns, and each copy travels
		// for 30, so about two copies are alive at once.
		if (spawnHoleTip >= moveSpeed)
		{
			spawnHoleTip = 0;
			var holeTmp = Instantiate(holePb);
			holeTmp.transform.SetParent(this.transform.parent);
			holeTmp.transform.position = holeStartPos.position;
			holeTmp.transform.DOMove(holeEndPos.position, moveSpeed*2).SetEase(Ease.Linear);
			curHoleArr.Add(holeTmp);

			// The check skips cleanup when this component has already been destroyed by the time
			// the timeline fires.
			MyGameGolbal.globalTimeline.Plan(moveSpeed * 2, () => {
				if(this != null && curHoleArr != null)
				{
					curHoleArr.Remove(holeTmp);
					Destroy(holeTmp);
				}
				return;
			});
		}
		
	}

	public void reset()
	{
		defaultHole.DOKill();
		defaultHole.position = defaultHoleInitPos;
		for(int i=0; i<curHoleArr.Count; ++i)
		{
			curHoleArr[i].transform.DOKill();
			Destroy (curHoleArr[i]);
		}
		curHoleArr.Clear();

		startMoveTarin();

		AudioController.PlayAmbienceSound("subway_move_loop");
	}

	private void startMoveTarin()
	{
		defaultHole.DOMove(holeEndPos.position, moveSpeed).SetEase(Ease.Linear);
		// Setting the timer to moveSpeed makes the next FixedUpdate spawn a copy at once.
		spawnHoleTip = moveSpeed;
	}
}
