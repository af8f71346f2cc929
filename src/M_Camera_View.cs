/*
 * Plays a one-time camera cinematic when the player walks into this trigger. It marks guide mode,
 * idles the player, plays the cinematic, and scales the player's shadow out and back. It then
 * either clears guide mode or fades to black, moves the player to goToPos, and fades back in. Each
 * later step is chained through globalTimeline.Plan delays, so the steps run in that fixed order.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using Chronos;

public class M_Camera_View : MonoBehaviour {

	public GameObject moveSeeCamera;
	public ProCamera2DCinematics Cinematics;
	public float ShadowScaleTo;
	public float moveTime;
	public float holdTime;
	public float backTime;

	public bool isBlcakChangePos;
	public GameObject goToPos;

	private static ForwardAction aim; 
	private static ForwardAction ain;

	/// <summary>
	/// Sets isGuide to 1 and refreshes the UI so that guide mode is in effect for the whole
	/// sequence. The sequence ends only where isGuide is set back to -1.
	/// </summary>
	public void startCarmerView(){
		MyGameGolbal.isGuide = 1;
		MyGameGolbal.vGameingUIRoot.checkGuideShowUI();

		AudioController.Stop("playerMove1");
		MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
		// The idle animation is requested a second time after 0.313 seconds, as well as
		// immediately.
		MyGameGolbal.globalTimeline.Plan(0.313f,delegate{
			MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
		});
		moveSeeCamera.SetActive(true);
		Cinematics.Play();
		MyGameGolbal.playerViewJs.game_shadow_sp.transform.DOScale(new Vector3(MyGameGolbal.playerViewJs.game_shadow_init_scale.x * ShadowScaleTo,
		                                                                       MyGameGolbal.playerViewJs.game_shadow_init_scale.y * ShadowScaleTo,
		                                                                       1),moveTime).SetEase(Ease.Linear); 
		// With moveTime 2, holdTime 1 and backTime 1, the shadow grows over 0–2 s, holds until 3
		// s, and shrinks back until 4 s. The guide end or the black-screen move is then scheduled
		// at 4 s.
		MyGameGolbal.globalTimeline.Plan(holdTime + moveTime,delegate{
			MyGameGolbal.playerViewJs.game_shadow_sp.transform.DOScale(MyGameGolbal.playerViewJs.game_shadow_init_scale,backTime).SetEase(Ease.Linear);
			MyGameGolbal.globalTimeline.Plan(backTime,delegate{
				if(isBlcakChangePos){
					blackScreenGoToPoint();
				}else{
					MyGameGolbal.isGuide = -1;
					MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
				}
			});
		});
	}

	void OnTriggerEnter2D (Collider2D trig) {
		// When blood_level is 3, only the objects named camera_about_998 or camera_about_999
		// respond. Every other instance returns before doing anything.
		if(Build_Set.blood_level == 3){
			//---如果是二改版本,则只要我是墓碑区域,就向以前那样...到最后还回来看一眼后面,否则不启用之户跳转
			if(name == "camera_about_998" || name == "camera_about_999"){

			}else{
				return;
			}
		}
		if(trig.gameObject.tag == "player_tag"){
			if(MyGameGolbal.isGameOver){
				return;
			}
			// Disabling the collider makes the trigger fire only once, so the cinematic cannot
			// restart while it is still running.
			GetComponent<PolygonCollider2D>().enabled = false;
			startCarmerView();
		}
	}

	/// <summary>
	/// The fade-in gets 1 second before the player is moved. The move is passed 2, and after 2 more
	/// seconds guide mode is cleared and the fade is reversed.
	/// </summary>
	private void blackScreenGoToPoint(){
		MyGameGolbal.playerViewJs.blackMainForChangeMap.SetActive(true);
		MyGameGolbal.playerViewJs.blackMainForChangeMap.GetComponent<TweenAlpha>().PlayForward();
		MyGameGolbal.globalTimeline.Plan(1f,delegate{
			MyGameGolbal.playerViewJs.setPlayerPos(new Vector3(goToPos.transform.position.x,goToPos.transform.position.y,0),2);
			MyGameGolbal.globalTimeline.Plan(2f,delegate{
				MyGameGolbal.isGuide = -1;
				MyGameGolbal.playerViewJs.blackMainForChangeMap.GetComponent<TweenAlpha>().PlayReverse();
				MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
			});
		});
	}

}
