/*
 * At start, switches on the BehaviorTree of every object in monsterArr, so each entry needs one.
 */
using UnityEngine;

public class Monster_test : MonoBehaviour {
	public GameObject [] monsterArr;
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<monsterArr.Length;i++){
			monsterArr[i].GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = true;
		}
	}
}
