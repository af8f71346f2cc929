/*
 * Switches its child particle objects on when within 9 units of the player and off beyond that,
 * checked by a repeating coroutine.
 */
using UnityEngine;
using System.Collections;//IEnumerator

public class M_Far_Away_Close : MonoBehaviour {
	private GameObject[] psObjArr;

	void Start () {
		ParticleSystem[] temp=this.GetComponentsInChildren<ParticleSystem>();
		psObjArr=new GameObject[temp.Length];
		for (int i = 0; i < temp.Length; i++) {
			psObjArr[i]=temp[i].gameObject;
		}
		// Each instance gets a random interval between 0.8 and 1.2 seconds, which staggers the
		// checks.
		StartCoroutine(startCheckSort(Random.Range(0.8f,1.2f)));
	}

	private IEnumerator startCheckSort(float waitTime){
		while(true){
			yield return new WaitForSeconds(waitTime);
			checkInNearArea();
		}
	}

	//检测在不在附近范围内
	private void checkInNearArea(){
		if(!transform.parent.gameObject.activeSelf){
			return;
		}
		// The first particle object's state stands for the whole group, so a switch happens only
		// on a change.
		if (!psObjArr[0].activeSelf && Util.fromToPlayer (transform.position) <= 9) {
			for (int i = 0; i < psObjArr.Length; i++) {
				psObjArr[i].SetActive(true);
			}
		} else if (psObjArr[0].activeSelf && Util.fromToPlayer (transform.position) > 9) {
			for (int i = 0; i < psObjArr.Length; i++) {
				psObjArr[i].SetActive(false);
			}
		}
	}
}
