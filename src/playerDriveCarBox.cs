/*
 * Shows blood layers on the car as monsters hit it. Kills 1–5, 6–10, 11–15 and 16–20 each turn on
 * the next of four layers. A coroutine ticks once per second, and ten ticks after the last hit it
 * fades all blood sprites out over three seconds. It then hides the layers, restores their alpha
 * and zeroes the count. Blood level 5 tints the sprites black at start, and levels 2 and 3 ignore
 * hits.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class playerDriveCarBox : MonoBehaviour {
	public GameObject blood;
	public GameObject blood_1;
	public GameObject blood_2;
	public GameObject blood_3;
	public GameObject blood_4;

	private int killCount;
	/// <summary>
	/// -999 marks that no fade is pending.
	/// </summary>
	private float hideTip=-999;

	void Start () {
		if(Build_Set.blood_level==5){
			changeBloodColor(blood_1);
			changeBloodColor(blood_2);
			changeBloodColor(blood_3);
			changeBloodColor(blood_4);
		}
		
		StartCoroutine(startCheckSort(1.0f));
	}

	void changeBloodColor(GameObject parent){
		SpriteRenderer[] curSpArr=parent.GetComponentsInChildren<SpriteRenderer>();
		foreach(SpriteRenderer curSp in curSpArr){
			curSp.color=Consts.const_blood_color_black;
		}
	}

	IEnumerator startCheckSort(float waitTime) {			
		while (true) {				
			yield return new WaitForSeconds(waitTime);
			checkDelayFadeOut();
		}		
	}

	private void checkDelayFadeOut(){
		if(hideTip!=-999){
			hideTip--;
			if(hideTip<=0){
				hideTip=-999;
				
				SpriteRenderer[] curSpArr=blood.GetComponentsInChildren<SpriteRenderer>();
				// The starting alphas are saved so the hidden layers show at their original
				// opacity when reactivated.
				float[] startAlpha=new float[curSpArr.Length];
				for(int i=0;i<curSpArr.Length;i++){
					startAlpha[i]=curSpArr[i].color.a;
				}
				foreach(SpriteRenderer curSp in curSpArr){
					curSp.DOFade(0,3.0f);
				}
				
				MyGameGolbal.globalTimeline.Plan(3.5f,()=>{if(this!=null){
					blood_1.SetActive(false);
					blood_2.SetActive(false);
					blood_3.SetActive(false);
					blood_4.SetActive(false);
					for(int i=0;i<curSpArr.Length;i++){
						if(curSpArr[i]!=null){
							curSpArr[i].DOKill();
							Color c=curSpArr[i].color;
							c.a=startAlpha[i];
							curSpArr[i].color=c;
						}
					}
					killCount=0;
				}});
			}
		}
	}

	void OnTriggerEnter2D (Collider2D trig){
		if (Build_Set.blood_level==2 || Build_Set.blood_level==3){
			return;
		}
		if(trig.gameObject.tag=="monster_tag"){
			// Each hit restarts the ten-tick delay.
			hideTip=10;
			killCount++;
			if(killCount>0 && killCount<=5){
				blood_1.SetActive(true);
			}else if(killCount>5 && killCount<=10){
				blood_2.SetActive(true);
			}else if(killCount>10 && killCount<=15){
				blood_3.SetActive(true);
			}else if(killCount>15 && killCount<=20){
				blood_4.SetActive(true);
			}else if(killCount>20){
				// After 20 kills the count drops to -9999, so no layer changes until the fade
				// resets it to 0.
				killCount=-9999;
			}
		}
	}
}
