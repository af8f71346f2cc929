/*
 * Decides when the player falls into the big pit. areaList holds the names of the drop boxes the
 * player currently stands in. The first entry starts the drop state, and leaving the last box
 * while it is started triggers the fall. A fallen player is tweened down, and after game over
 * Update keeps them on the fallen box's sorting order.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class M_bigPit_drop_manager : MonoBehaviour {

	List<string> areaList = new List<string>();
	[HideInInspector]
	public bool isStart;
	public GameObject[] boxArr;

	public GameObject dropBlock;
	/// <summary>
	/// -9998 marks that no fall has happened, and enableDrop restores it.
	/// </summary>
	private int overOrder = -9998;

	void Update(){
		if(MyGameGolbal.isGameOver){
			// Runs every frame after game over, keeping the hand sprite one order above the body
			// on the "building_idx" layer.
			if(overOrder != -9998){
				string layer = "building_idx";
				MyGameGolbal.playerViewJs.sp.sortingLayerName = layer;
				MyGameGolbal.playerViewJs.playerHandSp.sortingLayerName = layer;
				MyGameGolbal.playerViewJs.sp.sortingOrder = overOrder;
				MyGameGolbal.playerViewJs.playerHandSp.sortingOrder = overOrder + 1;
			}
			return;
		}
	}

	public void enableDrop(){
		overOrder = -9998;
		foreach(GameObject go in boxArr){
			go.SetActive(true);
		}
		if(dropBlock != null){
			dropBlock.SetActive(false);
		}
	}

	public void disableDrop(){
		isStart = false;
		if(dropBlock != null){
			dropBlock.SetActive(true);
		}
		foreach(GameObject go in boxArr){
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Duplicate names are added only once, so re-entering a box the player is already in changes
	/// nothing.
	/// </summary>
	public void InAreaNow(string name){
		if(areaList.Count == 0){
			if(!isStart){
				enableDrop();
			}
			isStart = true;
		}
		bool hasIn = false;
		for(int i = 0;i < areaList.Count;i ++){
			if(areaList[i] == name){
				hasIn = true;
				break;
			}
		}
		if(!hasIn){
			areaList.Add(name);
		}
	}

	/// <summary>
	/// For example, with the list [A, B], leaving A leaves [B] and nothing happens. Leaving B
	/// empties the list, and the fall uses B's order.
	/// </summary>
	public void leaveAreaNow(string name,int order){
		for(int i = 0;i < areaList.Count;i ++){
			if(areaList[i] == name){
				areaList.Remove(name);
				break;
			}
		}
		if(areaList.Count == 0 && isStart){
			dropNow(order);
		}
	}

	private void dropNow(int order){
		if(MyGameGolbal.isGameOver){
			return;
		}
		// Turns off isStart first, so later exits cannot trigger a second fall.
		disableDrop();
		overOrder = order;
		GameObject player = MyGameGolbal.playerView;
		MyGameGolbal.proCam2d.enabled = false;//关摄像机
		MyGameGolbal.playerViewJs.playDead();//掉下深坑动画
		MyGameGolbal.playerViewJs.game_shadow.transform.SetParent(null);//先不放脚印了
		MyGameGolbal.playerViewJs.box.SetActive(false);
		Vector3 po = player.transform.position;
		// The player is moved 23 units down over 3 s at constant speed while the camera is off.
		player.transform.DOMove(po + new Vector3(0,-23,0),3f).SetEase(Ease.Linear);//修改人物位置
	}

	public void cancelBox(int idx){
		// idx is one-based: cancelBox(1) hides boxArr[0].
		boxArr[idx-1].SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D trig){
		//一进触发快，放箱子
		if(trig.gameObject.tag == "player_tag"){
			enableDrop();
		}
	}
}
