/*
 * Makes a dropped item pickable. After a short delay, the player's trigger contact calls
 * PickUpThis, which checks inventory size and weight, hands collectObj to the player's item list,
 * animates the item away and later destroys or despawns it. reset runs from Start and from the
 * pool's OnSpawned; it blocks pickup for 0.98 seconds and enables the collider after one second.
 * An optional once-key ties the item to Util.getLifeOnceTip, checked in Awake and written after a
 * pickup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class V_Collect : MonoBehaviour {
	private bool isWaitDestory;
	public string lifeCanPickOnceKey="null";

	[HideInInspector]
	public GameObject droper;
	public CollectObj collectObj;
	public string itemKey;//仅支持非状态信息方式来获得
	public int itemCount;
	[HideInInspector]
	public SpriteRenderer sp;
	[HideInInspector]
	public bool isPicking;
	private float canPickTime;
	private BoxCollider2D box;
	[HideInInspector]
	public bool isBossDrop;
	[HideInInspector]
	public bool isInRoom;

	void Awake () {
		// When the lookup returns false, the item is detached and destroyed before it can be
		// picked.
		if(lifeCanPickOnceKey!="null"&&lifeCanPickOnceKey!=string.Empty){
			bool isFind=Util.getLifeOnceTip (lifeCanPickOnceKey, 1, false);
			if (!isFind) {
				transform.SetParent (null);
				Destroy (gameObject);
				return;
			}
		}
	}

	void Start () {
		sp = GetComponent<SpriteRenderer> ();
		box = GetComponent<BoxCollider2D> ();
		reset ();
		// With itemCount 0 no CollectObj is built here, so collectObj has to come from
		// setCollectObj or the Inspector.
		if (itemCount != 0) {
			CollectObj obj=new CollectObj(itemKey,itemCount);
			setCollectObj(obj);
		}
	}

	public void setCollectObj(CollectObj obj){
		collectObj = null;
		collectObj = obj;
	}


	private void reset(){
		sp.color = Color.white;
		isPicking=false;
		isInRoom=false;
		canPickTime=Time.time+0.98f;
		if (itemCount > 0) {
			sp.sortingLayerName = "live_idx";
		} else {
			sp.sortingLayerName = "bullet_idx";//为了让掉落物能被建筑遮挡
		}
		StartCoroutine(delayChangeOrder(0.98f));
		StartCoroutine(delayEnableBox(1f));
	}

	private IEnumerator delayChangeOrder(float delayTime){
		yield return new WaitForSeconds (delayTime);
		setDelayChangeOrder ();
	}

	private IEnumerator delayEnableBox(float delayTime){
		yield return new WaitForSeconds (delayTime);
		enableBox ();
	}

	void setDelayChangeOrder(){
		sp.sortingLayerName = "live_idx";
	}

	void enableBox(){
		box.enabled=false;
		// A boss drop tries to pick itself up at once. canPickTime has already passed, because
		// this runs at one second and the block ends at 0.98. The collider comes back only if that
		// pickup did not go through.
		if (isBossDrop) {
			PickUpThis ();
			if (!isPicking) {
				box.enabled=true;
			}
		}else{
			if(name.IndexOf ("yuzhi")<0){
				MyGameGolbal.dropItemInFloorArr.Add (this);
			}
			box.enabled=true;
		}

	}

	void OnSpawned(UltimatePooling.PoolGroup pool){
		reset ();
	}

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.tag=="player_tag"&&!isPicking){
			PickUpThis();
		}
	}

	void PickUpThis(){
		if (isPicking||Time.time<canPickTime) {
			return;
		}
		// The limit is strict: 200 items still allow a pickup, 201 block it.
		if(MyGameGolbal.playerObj.itemListObj.itemList.Count>200){
			MyGameGolbal.vGameingUIRoot.showErrTxt("你的背包超过了200件物品，无法再拾取！",2);
			return;
		}
		if(MyGameGolbal.playerObj.checkWeightCanPick(collectObj)){
			if(isInRoom){
				transform.SetParent(MyGameGolbal.playerView.transform.parent);
			}
			box.enabled=false;
			MyGameGolbal.dropItemInFloorArr.Remove(this);
			isPicking=true;
			MyGameGolbal.playerObj.itemListObj.pickItem(collectObj,false,true);
			transform.DOMove (transform.position + new Vector3 (0, 0.3f, 0), 0.5f).SetEase (Ease.OutCubic); 
			GetComponent<SpriteRenderer>().DOFade(0f,0.5f).SetEase (Ease.InCubic);
			MyGameGolbal.globalTimeline.Plan(1f,delegate{
				// This check guards against the object having been destroyed during the one-second
				// wait.
				if(this!=null){
					GetComponent<SortLiveUtil>().removeMyFromAllList();
					droper=null;
					if(isBossDrop){
						Destroy(gameObject);
					}else{
						UltimatePooling.UltimatePool.despawn(gameObject,1);	
					}
				}
			});
			// As in Awake, an empty key is not recorded.
			if (lifeCanPickOnceKey != "null" && lifeCanPickOnceKey != string.Empty) {
				Util.getLifeOnceTip(lifeCanPickOnceKey,1,true);
			}
			MyGameGolbal.playerObj.achieveListObj.check_Achieve_pick_item_count ();
			MyGameGolbal.playerObj.questListObj.check_one_quest_progress(QuestKeyType.pick_item,1,0);
		}else{
			Debug.Log(" 超重提示 =  超重提示！");
		}
	}
}
