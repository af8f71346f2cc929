/*
 * On Start, instantiates count copies of the chosen worm's _for_flee prefab under this point;
 * spawnWorm is public, so calling it again adds another batch.
 */
using UnityEngine;

public class WormFleePoint : MonoBehaviour {

	/**战斗boss的下层怪物逃跑区域
	因为是单区域，所以会连续刷新怪物*/

	public Worm_All_Pb wormPb;
	[Range(0,9)]
	public int count;

	void Start(){
		this.spawnWorm ();
	}

	/**
	 * 生产可逃跑怪物
	 * */
	public void spawnWorm(){
		for(int i=0; i<this.count; i++){
			var levelTwoPrefab = (GameObject)Resources.Load("LoadPrefab/Worm/" + wormPb.ToString() + "_for_flee");
			var levelTwoWorm = GameObject.Instantiate (levelTwoPrefab) as GameObject;

			//放到point节点下
			levelTwoWorm.transform.SetParent(this.transform);

			// Each worm lands within 0.5 units of the point on both x and y.
			Vector3 callPos = this.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);

			levelTwoWorm.transform.position = callPos;
		}
	}
}
