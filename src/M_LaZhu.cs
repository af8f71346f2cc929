/*
 * Finds the first of four flame children and its light, and starts both animators at a random
 * point of playAnim so separate candles don't flicker in sync.
 */
using UnityEngine;
using System.Collections;

public class M_LaZhu : MonoBehaviour {

	private Animator fire;
	private Animator lazhu_light;


	void Start(){
		// Flames 1 and 2 use the light child little_light_1; flames 3 and 4 use little_light_2.
		if (transform.Find ("little_fire_1") != null) {
			fire = transform.Find ("little_fire_1").GetComponent<Animator> ();
			lazhu_light = transform.Find ("little_fire_1").Find ("little_light_1").GetComponent<Animator> ();
		} else if (transform.Find ("little_fire_2") != null) {
			fire = transform.Find ("little_fire_2").GetComponent<Animator> ();
			lazhu_light = transform.Find ("little_fire_2").Find ("little_light_1").GetComponent<Animator> ();
		} else if (transform.Find ("little_fire_3") != null) {
			fire = transform.Find ("little_fire_3").GetComponent<Animator> ();
			lazhu_light = transform.Find ("little_fire_3").Find ("little_light_2").GetComponent<Animator> ();
		} else if (transform.Find ("little_fire_4") != null) {
			fire = transform.Find ("little_fire_4").GetComponent<Animator> ();
			lazhu_light = transform.Find ("little_fire_4").Find ("little_light_2").GetComponent<Animator> ();
		}
		// With no flame child found, nothing is played.
		if(fire==null){
			return;
		}

		// The third argument is the normalized start time, from 0 to 1 through the clip.
		fire.Play("playAnim",0,Random.Range(0f,1f));
		lazhu_light.Play("playAnim",0,Random.Range(0f,1f));
	}


	//开始闪烁
	private IEnumerator startShine(float waitTime){
		fire.Play("playAnim");
		lazhu_light.Play("playAnim");
		yield return new WaitForSeconds(waitTime);
	}
}
