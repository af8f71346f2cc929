/*
 * Runs a looping traffic hazard and a one-time alert cutscene. On each tick, Update sends pooled
 * cars along two of three lanes from start points to end points, and every second tick sends a
 * second pair 0.4 s later; each car is despawned before its tween ends. The first player entry
 * freezes the player in guide mode, sweeps the shadow out and back, plays the camera cinematic and
 * shows alert texts.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UltimatePooling;
using Com.LuisPedroFonseca.ProCamera2D;

public class Map_15_car_event : MonoBehaviour {

	public GameObject[] carPbArr;
	public GameObject[] startPointArr;
	public GameObject[] endPointArr;
	public GameObject camera_move_point;
	public ProCamera2DCinematics Cinematics;
	private Vector3 initScale;
	private int cur_idx;
	/// <summary>
	/// Maps each lane index to the other two lanes, so each wave skips exactly one lane.
	/// </summary>
	private Dictionary<int, int[]> car_idx_group = new Dictionary<int, int[]>();
	private bool isView;
	private int cur_count_idx = 1;
	private float spawnDelayTimeTip = 1.8f;

	void Start() {
		car_idx_group.Add(0, new int[2]{1, 2});
		car_idx_group.Add(1, new int[2]{0, 2});
		car_idx_group.Add(2, new int[2]{0, 1});
	}

	void Update() {
		spawnDelayTimeTip -= Time.deltaTime;
		// The first wave comes at 1.8 s, then one every 3 s; lanes cycle 0, 1, 2, 0, and ticks
		// alternate single and double waves, starting with a single one.
		if (spawnDelayTimeTip<=0) {
			spawnDelayTimeTip = 3;
			if (cur_idx > 2) {
				cur_idx = 0;
			}
			// Copied so the delayed double wave reuses this lane even after cur_idx advances.
			int curIdx = cur_idx;
			spawnCar(curIdx);
			if (cur_count_idx == 2) {
				MyGameGolbal.globalTimeline.Plan(0.4f, () => {
					spawnCar(curIdx);
				});
				cur_count_idx = 1;
			} else if (cur_count_idx == 1) {
				cur_count_idx = 2;
			}
			cur_idx++;
		}
	}

	void spawnCar(int curIdx) {
		int[] attrGet = this.car_idx_group[curIdx];
		GameObject pb1 = carPbArr[UnityEngine.Random.Range(0, 1)];
		GameObject pb2 = carPbArr[UnityEngine.Random.Range(0, 1)];
		GameObject car1 = UltimatePool.spawn(pb1, this.transform.parent);
		GameObject car2 = UltimatePool.spawn(pb2, this.transform.parent);
		// Kills any tween a pooled car still carries before it is repositioned.
		car1.transform.DOKill(false);
		car2.transform.DOKill(false);
		car1.transform.position = startPointArr[attrGet[0]].transform.position;
		car2.transform.position = startPointArr[attrGet[1]].transform.position;


		float moveTime = 15f;
		car1.transform.DOMove(endPointArr[attrGet[0]].transform.position, moveTime);
		car2.transform.DOMove(endPointArr[attrGet[1]].transform.position, moveTime);
		// Cars are despawned at 14 s, one second before the 15 s move would finish.
		MyGameGolbal.globalTimeline.Plan(moveTime - 1, () => {
			if (car1 != null) {
				UltimatePool.despawn(car1, 1);
			}
			if (car2 != null) {
				UltimatePool.despawn(car2, 1);
			}
		});
	}

	void startView() {
		//进入引导状态
		MyGameGolbal.isGuide = 1;
		MyGameGolbal.vGameingUIRoot.checkGuideShowUI();

		//停止行走声音
		AudioController.Stop("playerMove1");

		//强制让英雄站立播放idle
		MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);

		// Stored so the shadow can be snapped back to its local spot after it returns.
		Vector3 initLocalPos = MyGameGolbal.playerViewJs.game_shadow.transform.localPosition;

		//阴影先追击一个地方
		MyGameGolbal.playerViewJs.game_shadow.transform.DOMove(this.camera_move_point.transform.position, 2f).SetEase(Ease.Linear);
		MyGameGolbal.playerViewJs.game_shadow.transform.DOScale(new Vector3(MyGameGolbal.playerViewJs.game_shadow_init_scale.x * 2, MyGameGolbal.playerViewJs.game_shadow_init_scale.y * 2, 1), 2f).SetEase(Ease.Linear);
		MyGameGolbal.globalTimeline.Plan(3.5f, () => {
			//阴影回家
			MyGameGolbal.playerViewJs.game_shadow.transform.DOMove(MyGameGolbal.playerView.transform.position, 1f).SetEase(Ease.OutQuad);
			MyGameGolbal.playerViewJs.game_shadow.transform.DOScale(new Vector3(MyGameGolbal.playerViewJs.game_shadow_init_scale.x, MyGameGolbal.playerViewJs.game_shadow_init_scale.y, 1), 1f).SetEase(Ease.Linear);
			MyGameGolbal.globalTimeline.Plan(1f, () => {
				//回归原点
				MyGameGolbal.playerViewJs.game_shadow.transform.localPosition = initLocalPos;
			});
		});


		Cinematics.Play ();

		// Guide mode ends at 4.5 s, when the shadow's 1 s return tween, started at 3.5 s,
		// finishes.
		MyGameGolbal.globalTimeline.Plan(4.5f, () => {
			MyGameGolbal.isGuide = -1;
			MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
		});


		AudioController.Play ("event_alert", MyGameGolbal.playerView.transform);
		MyGameGolbal.vGameingUIRoot.showAlertTxt ("警报！防御装置启动，请小心!", 6f);
		MyGameGolbal.globalTimeline.Plan(4.5f, () => {
			MyGameGolbal.vGameingUIRoot.showStroyTxt ("注意躲避，小心通过!", 4f);
		});
		isView = true;
	}

	void OnTriggerEnter2D(Collider2D trig) {
		if (isView) {
			return;
		}
		if (trig.gameObject.tag == "player_tag") {
			startView();
		}
	}

}
