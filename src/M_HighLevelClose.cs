/*
 * Destroys its object at start when the player's level is above showHighestLevel.
 */
using UnityEngine;

public class M_HighLevelClose : MonoBehaviour {
	public int showHighestLevel;			//显示的最高级别，超过这个级别，自动删除

	void Start () {
		if (MyGameGolbal.playerObj.curLevel > showHighestLevel) {
			Destroy(this.gameObject);
		}
	}


	void Update () {
	
	}
}
