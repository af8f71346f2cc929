/*
 * Spawns patrolling worms on Start: each patrol group's child transforms become a list of patrol
 * points, then up to two configured worm types are instantiated at random points of their chosen
 * group, given that group's point list and have their behavior trees enabled on a staggered
 * timeline; on map 999 each worm also gets a following pet.
 */
using UnityEngine;
using System.Collections.Generic;
using Chronos;
using BehaviorDesigner.Runtime;

public class WormAreaMain : MonoBehaviour {
	public GameObject[] patrolGroupArr;//patrol组

	public Worm_All_Pb worm1;//怪物进度
	[Range(0, 9)]
	public int count1;//怪物数目
	[Range(1, 9)]
	public int useId1;//路线组名

	public Worm_All_Pb worm2;//怪物进度
	[Range(0, 9)]
	public int count2;//怪物数目
	[Range(1, 9)]
	public int useId2;//路线组名

	private List<List<GameObject>> posGroupList = new List<List<GameObject>>();//所有怪物patrol点列表

	Timeline timeline;

	void Start(){
		this.timeline = GetComponent<Timeline> ();

		for (int i = 0; i < this.patrolGroupArr.Length; i++) {
			var obj = this.patrolGroupArr [i];
			var tr = obj.GetComponentsInChildren<Transform> ();
			List<GameObject> list = new List<GameObject> ();

			for (int j = 0; j < tr.Length; j++) {
				// GetComponentsInChildren includes the group object itself; skipping by name drops
				// it, and also drops any child sharing its name.
				if (obj.name != tr[j].name) {
					list.Add (tr [j].gameObject);
				}
			}

			this.posGroupList.Add (list);
		}

		this.spawnAll ();
	}

	/**
    * 怪物生产总成
    * */
	private void spawnAll(){
		if (this.count1 != 0) {
			this.spawnOne (this.worm1, this.count1, this.useId1);
		}

		if (this.count2 != 0) {
			this.spawnOne (this.worm2, this.count2, this.useId2);
		}
	}

    /**
     * 生成怪物
     * */
	private void spawnOne(Worm_All_Pb wormPbName, int count, int posGroupId){
		for (int i = 0; i < count; i++) {
			var levelOnePrefab = (GameObject)Resources.Load ("LoadPrefab/Worm/" + wormPbName.ToString() + "_for_patrol");

			var levelOneWorm = GameObject.Instantiate (levelOnePrefab) as GameObject;

			// useId is 1-based, so useId 1 selects patrolGroupArr[0]; it must not exceed the
			// number of groups.
			List<GameObject> posList = this.posGroupList [posGroupId - 1];
			//放到点位置列表
			levelOneWorm.transform.SetParent(this.transform);
			Vector3 callPos = posList[Random.Range (0, posList.Count)].transform.localPosition;
			levelOneWorm.transform.localPosition = callPos;
			levelOneWorm.GetComponent<V_Worm>().setUsePosArr(posList);

			//延时启动怪物AI
			this.timeline.Plan (i*2+0.1f, () => {
				levelOneWorm.GetComponent<BehaviorTree>().enabled = true;
			});

			//试探者平台上，添加宠物
			if(MyGameGolbal.playerObj.getCurMapId() == 999){
				//小宠物
				this.spawnPetForBaseCity(levelOneWorm);
			}
		}
	}

	private void spawnPetForBaseCity(GameObject girl){
		//小宠物
		var petPrefab = (GameObject)Resources.Load ("LoadPrefab/Pet/pet2");
		var pet = GameObject.Instantiate (petPrefab) as GameObject;
		pet.transform.SetParent (this.transform);
		pet.transform.position = girl.transform.position;
		V_Pet vPet = pet.GetComponent<V_Pet> ();
		vPet.followTar = girl;
		vPet.initAi ();
		vPet.ai.enabled = true;
		vPet.isPlayerPet = false;
	}
}
