/*
 * Carries the player on a train ride. reset snaps the train to its start, and 0.2 seconds later a
 * timeline callback parents the player view to the train, hides pet and box, and tweens the train
 * to its end over 16 seconds. A second callback then reparents the player to playerParent at
 * playerGoPos, restores pet and box, and refreshes the guide UI.
 */
using UnityEngine;
using Chronos;
using DG.Tweening;

public class Map_6_subway_train_in : MonoBehaviour
{
	public GameObject train;
	public GameObject train_start_pos;
	public GameObject train_end_pos;

	public Transform playerStartPos;
	public Transform playerGoPos;

	private SpriteRenderer[] trainSpArr;

	void Start ()
	{
		// Both Start and reset fill this cache, so reset works even if it runs before Start.
		if(trainSpArr == null)
		{
			trainSpArr = train.GetComponentsInChildren<SpriteRenderer>();
		}
	}

	public void reset()
	{
		if(trainSpArr == null)
		{
			trainSpArr = train.GetComponentsInChildren<SpriteRenderer>();
		}

		train.transform.DOKill();
		train.transform.position = train_start_pos.transform.position;

		startMoveTarin();
	}

	private void startMoveTarin()
	{
		// The renderers use front_building_idx during the ride and switch back to live_up_idx when
		// it ends.
		for(int i=0; i<trainSpArr.Length; ++i)
		{
			trainSpArr[i].sortingLayerName = "front_building_idx";
		}

		MyGameGolbal.globalTimeline.Plan(0.2f, () => {
			if(this != null)
			{
				AudioController.Play("subway_train_in");

				MyGameGolbal.playerView.transform.SetParent(train.transform);
				MyGameGolbal.playerViewJs.hidePet();
				MyGameGolbal.playerViewJs.box.SetActive(false);
				// A local position is used because the player is now a child of the train and
				// moves with its tween.
				MyGameGolbal.playerView.transform.localPosition = playerStartPos.localPosition;

				var take_time = 16;
				train.transform.DOMove(train_end_pos.transform.position, take_time).SetEase(Ease.InOutSine);

				MyGameGolbal.globalTimeline.Plan(take_time, () => {
					if(this != null)
					{
						MyGameGolbal.playerView.transform.SetParent(MyGameGolbal.playerParent);
						MyGameGolbal.playerView.transform.position = playerGoPos.position;
						MyGameGolbal.playerViewJs.showPet();
						MyGameGolbal.playerViewJs.resetPetPos();
						MyGameGolbal.playerViewJs.box.SetActive(true);

						for(int i=0; i<trainSpArr.Length; ++i)
						{
							trainSpArr[i].sortingLayerName = "live_up_idx";
						}

						MyGameGolbal.isGuide = -1;
						MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
					}
					return;
				});
			}
			return;
		});
	}
}
