/*
 * Runs an endless coroutine that, after a random wait of 90 to 150 seconds each time, snaps the
 * train to its start marker, plays the crossing sound and tweens it linearly to the end marker
 * over 13 seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Map_baseCity_subway_train_cross : MonoBehaviour {

	/**脚本
	 * 红军综合体区域
	 * Col下的火车通过循环脚本	
	 * */	

	public GameObject train;//火车对象
	public GameObject train_start_pos;//火车初始点
	public GameObject train_end_pos;//火车终止点


	void Start () {
		this.StartCoroutine(this.startAnimLoop(0));
	}

	/**
	 * 主运动
	 * */
	private IEnumerator startAnimLoop(float waitTime){
		while (true) {
			yield return new WaitForSeconds(UnityEngine.Random.Range(90f,150f));
			this.startMoveTarin ();
		}
	}

	//列车开动
	private void startMoveTarin(){
		// Killing any running tween first keeps it from overriding the reset position.
		this.train.transform.DOKill ();//取消之前动作
		this.train.transform.position = this.train_start_pos.transform.position;
		AudioController.Play ("baseCity_train_corss");
		this.train.transform.DOMove (this.train_end_pos.transform.position, 13).SetEase (Ease.Linear);
	}
	
}
