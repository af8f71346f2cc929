/*
 * When the player enters the trigger, switches a set of objects on or off and moves the sprite
 * renderers under each listed group to a fixed sorting layer. It then resets the pet position,
 * except on two map ids. Each array maps to one layer name, and changeNow applies them in a fixed
 * order.
 */
using UnityEngine;

public class M_Change_Sort_Idx : MonoBehaviour {

	//需要切换成最顶层的对象 live:<生物>  如 玩家，NPC，怪物，骷髅，宠物
	public GameObject[] changeToLiveUpIdxArr;
	//需要切换成替换层：live_idx   如 murderballoon这种
	public GameObject[] changeToLiveIdxArr;
	//需要切换成building:<最底层建筑>  如 室内的 桌子、地板、地毯、日记本等
	public GameObject[] changeToBuildIdxArr;
	//需要切换成替换层：front_building_idx   如 murderballoon这种
	public GameObject[] changeToFrontBuildIdxArr;
	//需要切换成替换层：custom_2_idx   如 murderballoon这种
	public GameObject[] changeToCustomIdxArr;
	//需要切换成替换层：floor_idx   如 murderballoon这种
	public GameObject[] changeToFloorIdxArr;
	//需要关掉的
	public GameObject[] close_arr;
	//需要打开的
	public GameObject[] open_arr;

	void OnTriggerEnter2D (Collider2D trig) {
		if(trig.gameObject.tag=="player_tag" && !MyGameGolbal.isGameOver){
			changeNow ();
			// Maps 999 and 998 skip the pet reset.
			if(MyGameGolbal.playerObj.getCurMapId()!=999 && MyGameGolbal.playerObj.getCurMapId()!=998){
				MyGameGolbal.playerViewJs.resetPetPos(false);
			}
		}
	}
		
	//改变层级
	private void changeNow(){
		//需要关掉的
		for (int i = 0; i < close_arr.Length; i++) {
			if(close_arr[i].activeSelf){
				close_arr [i].SetActive (false);
			}
		}
		//需要打开的
		for (int i = 0; i < open_arr.Length; i++) {
			if(!open_arr[i].activeSelf){
				open_arr [i].SetActive (true);
			}
		}
		//移到最顶层
		for (int i = 0; i < changeToLiveUpIdxArr.Length; i++) {
			GameObject _one = changeToLiveUpIdxArr [i];
			// Empty slots in the layer arrays are skipped.
			if(_one==null){
				continue;
			}
			SpriteRenderer[] _sr_arr = _one.GetComponentsInChildren<SpriteRenderer> ();
			foreach (var item in _sr_arr)
			{
				// Every active child renderer is moved, not only the root's.
				item.sortingLayerName="live_up_idx";
			}
		}
		//移到前building层
		for (int i = 0; i < changeToFrontBuildIdxArr.Length; i++) {
			GameObject _one = changeToFrontBuildIdxArr [i];
			if(_one==null){
				continue;
			}
			SpriteRenderer[] _sr_arr = _one.GetComponentsInChildren<SpriteRenderer> ();
			foreach (var item in _sr_arr)
			{
				item.sortingLayerName="front_building_idx";
			}
		}
		//移到building层
		for (int i = 0; i < changeToBuildIdxArr.Length; i++) {
			GameObject _one = changeToBuildIdxArr [i];
			if(_one==null){
				continue;
			}
			SpriteRenderer[] _sr_arr = _one.GetComponentsInChildren<SpriteRenderer> ();
			foreach (var item in _sr_arr)
			{
				item.sortingLayerName="building_idx";
			}
		}
		//移到live层
		for (int i = 0; i < changeToLiveIdxArr.Length; i++) {
			GameObject _one = changeToLiveIdxArr [i];
			if(_one==null){
				continue;
			}
			SpriteRenderer[] _sr_arr = _one.GetComponentsInChildren<SpriteRenderer> ();
			foreach (var item in _sr_arr)
			{
				item.sortingLayerName="live_idx";
			}
		}
		//移到custom 层
		for (int i = 0; i < changeToCustomIdxArr.Length; i++) {
			GameObject _one = changeToCustomIdxArr [i];
			if(_one==null){
				continue;
			}
			SpriteRenderer[] _sr_arr = _one.GetComponentsInChildren<SpriteRenderer> ();
			foreach (var item in _sr_arr)
			{
				item.sortingLayerName="custom_2_idx";
			}
		}
		//移到地面
		for (int i = 0; i < changeToFloorIdxArr.Length; i++) {
			GameObject _one = changeToFloorIdxArr [i];
			if(_one==null){
				continue;
			}
			SpriteRenderer[] _sr_arr = _one.GetComponentsInChildren<SpriteRenderer> ();
			foreach (var item in _sr_arr)
			{
				item.sortingLayerName="floor_idx";
			}
		}
	}
}
