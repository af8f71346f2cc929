/*
 * Keeps, for one building, the list of SortLiveUtil objects inside its trigger area and orders
 * their sprites below the building's own sprite. reset adds the preset objects in inAreaLittleArr.
 * OnTriggerEnter2D and OnTriggerExit2D add and remove the player, monsters, pets and worms as they
 * cross the trigger. Every add is paired with addNewBack(gameObject) on that object and every
 * remove with removeOneBack, so both sides hold the link. updateChildShow turns the list into
 * sorting orders.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class V_BuildBackSort : MonoBehaviour {
	public bool isSortElem=true;
	List<SortLiveUtil> myAreaLiveArr=new List<SortLiveUtil>();
	public GameObject[] inAreaLittleArr;
	public bool isHideMy=false;
	[Range(0, 1)]
	public float opacity = 0.6f;
	private SpriteRenderer sp;

	/// <summary>
	/// The renderer used for sorting and fading is the sibling "img" sprite when a V_Destroy is
	/// found in the parents. Otherwise it is the nearest SpriteRenderer on this object or its
	/// parents. A failed lookup is only logged, which leaves sp null.
	/// </summary>
	void Start () {
		try{
			if(GetComponentInParent<V_Destroy> ()!=null){
				sp = transform.parent.Find ("img").GetComponent<SpriteRenderer> ();
			}else{
				sp = transform.GetComponentInParent<SpriteRenderer> ();
			}
		}catch(System.Exception ex){
			Debug.Log(" this.name =  "+transform.parent.name+"  ex:" + ex);
		}
		reset ();
		MyGameGolbal.playerViewJs.registGameOverForVBuildBack (this);
	}

	public void reset(){
		if (myAreaLiveArr.Count > 0) {
			myAreaLiveArr.Clear ();
		}
		if (inAreaLittleArr != null && inAreaLittleArr.Length > 0) {
			for (int i = 0; i < inAreaLittleArr.Length; i++) {
				GameObject liveObj=inAreaLittleArr [i];
				SortLiveUtil obj = liveObj.GetComponent<SortLiveUtil> ();
				myAreaLiveArr.Add(obj);
				obj.addNewBack (gameObject);
			}
		}
	}

	public void clearMyChild(){
		if (myAreaLiveArr.Count > 0) {
			for (int i = 0; i < myAreaLiveArr.Count; i++) {
				SortLiveUtil obj = myAreaLiveArr [i];
				obj.removeOneBack (gameObject);
			}
			myAreaLiveArr.Clear ();
		}
	}

	public void updateChildShow(){
		if(myAreaLiveArr.Count==0){
			return;
		}
		myAreaLiveArr.Sort(delegate(SortLiveUtil x, SortLiveUtil y) {
			if (x == null || y == null||x==y){ return 0; }
			else{ return y.SortY.CompareTo(x.SortY); }
		});
		// The list is sorted by SortY descending and walked from the end, so the lowest SortY gets
		// the highest order. For example, with the building at 100, three shown objects get 80, 77
		// and 74.
		int curOrder=sp.sortingOrder-20;
		for (int i = myAreaLiveArr.Count-1; i >=0; i--) {
			SortLiveUtil obj = myAreaLiveArr [i];
			if (obj == null) {//经常玩家还未进入，敌人就已经死亡
				myAreaLiveArr.Remove (obj);
				continue;
			}
			if(!obj.gameObject.activeSelf){
				continue;
			}
			// An isMinBack state of 2 leaves the object untouched and 3 drops it from the list.
			// State 1 assigns the next order, unless the object is a monster lying dead on the
			// floor.
			int state = obj.isMinBack (gameObject);
			if (state == 2) {
				continue;
			} else if (state==3) {
				myAreaLiveArr.Remove (obj);
				continue;
			}else if (state==1) {
				if (obj.vMonster!=null&&obj.vMonster.isDead&&obj.vMonster.isDeadToFloor) {//解决玩家进入房间，同时怪物监正好死亡且掉落出来
					myAreaLiveArr.Remove (obj);
					continue;
				}else{
					Util.updateOrderBySort (obj, curOrder);
					curOrder = curOrder - 3;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D trig){
		if (MyGameGolbal.isGameOver) {
			return;
		}
		if (trig.gameObject.tag == "player_tag") {
			// The fade runs for the player even when isSortElem is false, because that check comes
			// after it.
			if (isHideMy) {
				sp.material.DOColor(new Color(1, 1, 1, opacity), 0.5f);
			}
			if (!isSortElem) {
				return;
			}
			if (myAreaLiveArr.IndexOf (MyGameGolbal.playerViewJs.mySortLiveUtil) >= 0) {
				return;
			}
			myAreaLiveArr.Add (MyGameGolbal.playerViewJs.mySortLiveUtil);
			MyGameGolbal.playerViewJs.mySortLiveUtil.addNewBack (gameObject);

		} else if ( trig.gameObject.tag == "monster_tag" ) {
			if (!isSortElem) {
				return;
			}
			// Monsters are found through the collider's parent, which must carry a SortLiveUtil
			// with a vMonster.
			SortLiveUtil obj = trig.transform.parent.gameObject.GetComponent<SortLiveUtil> ();
			if (myAreaLiveArr.IndexOf (obj) >= 0) {
				return;
			}
			if (obj.vMonster.isInRoom && transform.tag=="out_build_tag") {//小兵在房间，建筑是掩体，野外sortliveutil合批不处理
				return;
			}
			if (obj.vMonster.isDead&&obj.vMonster.isDeadToFloor) {//解决玩家进入房间，同时怪物监正好死亡且掉落出来
				return;
			}
			myAreaLiveArr.Add(obj);
			obj.addNewBack (gameObject);
		} else if ( trig.gameObject.tag == "pet_tag"|| trig.gameObject.tag == "worm_tag" ) {
			if (!isSortElem) {
				return;
			}
			SortLiveUtil obj = trig.transform.parent.gameObject.GetComponent<SortLiveUtil> ();
			if (myAreaLiveArr.IndexOf (obj) >= 0) {
				return;
			}
			myAreaLiveArr.Add(obj);
			obj.addNewBack (gameObject);
		}
	}

	void OnTriggerExit2D(Collider2D trig){
		if (sp==null||MyGameGolbal.isGameOver) {
			return;
		}
		if (trig.gameObject.tag == "player_tag") {
			if (isHideMy) {
				sp.material.DOColor(new Color(1, 1, 1, 1), 0.5f);
			}
			if (!isSortElem) {
				return;
			}
			if (myAreaLiveArr.IndexOf (MyGameGolbal.playerViewJs.mySortLiveUtil) < 0) {
				return;
			}
			myAreaLiveArr.Remove (MyGameGolbal.playerViewJs.mySortLiveUtil);
			MyGameGolbal.playerViewJs.mySortLiveUtil.removeOneBack (gameObject);

		} else if (trig.gameObject.tag == "monster_tag" ) {
			if (!isSortElem) {
				return;
			}
			SortLiveUtil obj = trig.transform.parent.gameObject.GetComponent<SortLiveUtil> ();
			if (myAreaLiveArr.IndexOf (obj) < 0) {
				return;
			}
			if (obj.vMonster.isInRoom && transform.tag=="out_build_tag") {//小兵在房间，建筑是掩体，野外sortliveutil合批不处理
				return;
			}
			myAreaLiveArr.Remove (obj);
			obj.removeOneBack (gameObject);

		} else if (trig.gameObject.tag == "pet_tag"|| trig.gameObject.tag == "worm_tag") {
			if (!isSortElem) {
				return;
			}
			SortLiveUtil obj = trig.transform.parent.gameObject.GetComponent<SortLiveUtil> ();
			if (myAreaLiveArr.IndexOf (obj) < 0) {
				return;
			}
			myAreaLiveArr.Remove(obj);
			obj.removeOneBack (gameObject);
		}
	}
}
