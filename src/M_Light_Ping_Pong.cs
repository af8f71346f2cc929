/*
 * Makes a sprite pulse: after each random pause of 0.4 to 0.8 seconds, its scale and alpha tween
 * toward a random point within 20% of their starting values.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class M_Light_Ping_Pong : MonoBehaviour {

	private float initScaleX;
	private float initScaleY;
	private float initOpacity;			//init饱和度
	private SpriteRenderer sp;

	void Start () {
		initScaleX=transform.localScale.x;
		initScaleY=transform.localScale.y;
		sp=GetComponent<SpriteRenderer>();
		initOpacity=sp.color.a;
		// waitTime is drawn once here and used as the duration of every tween.
		StartCoroutine(startAnimLoop(Random.Range(0.4f,0.8f)));
	}
	//---------------------------------------------------------------------------
	private IEnumerator startAnimLoop(float waitTime){
		while(true){
			yield return new WaitForSeconds(Random.Range(0.4f, 0.8f));

			anim(waitTime);
		}
	}
	//播放动画
	private void anim(float waitTime){
		float scaleSize=Random.Range(-0.2f,0.2f);
		// Targets are relative to the values stored in Start, so the pulse never drifts: an
		// initial x scale of 2 with scaleSize 0.1 tweens to 2.2.
		transform.DOScale(new Vector3(initScaleX+initScaleX*scaleSize,initScaleY+initScaleY*scaleSize,0),waitTime);
		float opacity=Random.Range(-0.2f,0.2f);
		sp.DOFade(initOpacity+initOpacity*opacity,waitTime);
	}
}
