/*
 * While the player is inside the trigger, registers a DropControlInfo built from the two flags
 * with the player, and removes that same instance on exit.
 */
using UnityEngine;

public class M_Drop_Control : MonoBehaviour {

	public bool is_no_drop_blood;
	public bool is_drop_item_in_place;
	//玩家身上的记录值
	private DropControlInfo curSetInfo;//当前的玩家身上对应记录值

	void OnTriggerEnter2D (Collider2D trig) {
		if(trig.tag=="player_tag"){			//---------------------------------玩家进入
			curSetInfo=new DropControlInfo(is_no_drop_blood,is_drop_item_in_place);
			MyGameGolbal.playerViewJs.addDropControlInfo(curSetInfo);
		}
	}

	void OnTriggerExit2D (Collider2D trig) {
		// The null check and the reset below make removal happen at most once per entry.
		if(trig.tag=="player_tag" && curSetInfo!=null){			//---------------------------------玩家离开
			MyGameGolbal.playerViewJs.delDropControlInfo(curSetInfo);
			curSetInfo=null;
		}
	}
}
