/*
 * Carries the player on a machine from startPos to endPos once the player enters the trigger.
 * startEvent disables the trigger colliders and lights four fires 0.2 s apart, then parents the
 * player to the machine and tweens it; flyIdx picks a 35 s or 11 s trip and its sound set. On
 * arrival the player returns to the global player parent, the floor starts flying and the effects
 * switch off, and a second later the machine box hides and the global machine flag clears. reset
 * restores the start layout.
 */
using UnityEngine;
using DG.Tweening;
using UltimatePooling;

public class go_to_boss : MonoBehaviour {
	public GameObject floor;

	public GameObject machine;
	public GameObject machineBox;
	public GameObject fire1;
	public GameObject fire2;
	public GameObject fire3;
	public GameObject fire4;
	public GameObject smoke1;
	public GameObject smoke2;
	public GameObject lightNow;

	public GameObject closeOb;
	public GameObject openOb;
	
	public GameObject startPos;
	public GameObject endPos;
	public int flyIdx;

	public void reset() {
		machine.transform.position = startPos.transform.position;
		this.transform.parent.gameObject.SetActive(true);
		machineBox.SetActive(false);
		fire1.SetActive(false);
		fire2.SetActive(false);
		fire3.SetActive(false);
		fire4.SetActive(false);
		smoke1.SetActive(true);
		smoke2.SetActive(true);
		lightNow.SetActive(false);

		// Re-arms whichever trigger collider this object has, so the event can run again.
		if (this.GetComponent<BoxCollider2D>() != null) {
			this.GetComponent<BoxCollider2D>().enabled = true;
		}
		if (this.GetComponent<PolygonCollider2D>() != null) {
			this.GetComponent<PolygonCollider2D>().enabled = true;
		}
	}

	public void startEvent() {
		// Stays true until one second after the machine arrives.
		MyGameGolbal.isInMap1Machine = true;
		if (this.GetComponent<BoxCollider2D>() != null) {
			this.GetComponent<BoxCollider2D>().enabled = false;
		}
		if (this.GetComponent<PolygonCollider2D>() != null) {
			this.GetComponent<PolygonCollider2D>().enabled = false;
		}
		machineBox.SetActive(true);
		if (closeOb != null) {
			closeOb.SetActive(false);
		}
		if (openOb != null) {
			openOb.SetActive(false);
		}
		lightNow.SetActive(true);

		fire1.SetActive(true);
		AudioController.Play ("event_alert", MyGameGolbal.playerView.transform);
		MyGameGolbal.globalTimeline.Plan (0.2f, () => {
			fire2.SetActive(true);
			MyGameGolbal.globalTimeline.Plan (0.2f, () => {
				fire3.SetActive(true);
				MyGameGolbal.globalTimeline.Plan (0.2f, () => {
					fire4.SetActive(true);
					MyGameGolbal.globalTimeline.Plan (0.2f, () => {
						// Machine motion begins 0.8 s after entry, right after the fourth fire.
						if (flyIdx == 1) {
							AudioController.PlayMusic ("game_loop_1", 1f, 0f, 0f);
							AudioController.Play ("factroy_end_machine_start", MyGameGolbal.playerView.transform);
							MyGameGolbal.globalTimeline.Plan (4f, () => {
								AudioController.Play("go_to_boss_loop");
							});
							// The nested delays put the loop's 3 s fade at 25 s after this point,
							// while the ride lasts 35 s.
							MyGameGolbal.globalTimeline.Plan (8f, () => {
								MyGameGolbal.globalTimeline.Plan (17f, () => {
									AudioController.Stop("go_to_boss_loop", 3f);
									AudioController.Play ("factroy_end_machine_end", MyGameGolbal.playerView.transform);
								});
							});
						} else {
							AudioController.Play ("bigPit_machine_start", this.transform);
							MyGameGolbal.globalTimeline.Plan (6f, () => {
								AudioController.Play ("bigPit_machine_stop", MyGameGolbal.playerView.transform);
							});
						}

						Util.shakeCamera("bigPit_build_move", string.Empty, 60);
						// Parenting makes the player ride along with the tween.
						MyGameGolbal.playerView.transform.SetParent(machine.transform);
						float moveTime = 0f;
						if (flyIdx == 1) {
							moveTime = 35;
						} else {
							moveTime = 11;
						}
						machine.transform.DOMove(endPos.transform.position, moveTime).SetEase(Ease.InOutQuad);
						MyGameGolbal.globalTimeline.Plan (moveTime, () => {
							floor.GetComponent<M_bigPit_floor_fly_1>().startFly();
							if (openOb != null) {
								openOb.SetActive(true);
							}
							// Restores the player's usual parent before the fires and smoke go
							// out.
							MyGameGolbal.playerView.transform.SetParent(MyGameGolbal.playerParent);
							fire1.SetActive(false);
							fire2.SetActive(false);
							fire3.SetActive(false);
							fire4.SetActive(false);
							smoke1.SetActive(false);
							smoke2.SetActive(false);
						});
						// The machine box outlives arrival by 1 s.
						MyGameGolbal.globalTimeline.Plan (moveTime + 1, () => {
							machineBox.SetActive(false);
							MyGameGolbal.isInMap1Machine = false;
						});
					});
				});
			});
		});
	}

	void OnTriggerEnter2D(Collider2D trig) {
		if (trig.gameObject.tag == "player_tag") {
			startEvent();
		}
	}

}
