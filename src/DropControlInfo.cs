/*
 * Bundles two public drop flags, for blood drops and in-place item drops, both set by the
 * constructor.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class DropControlInfo {
	public bool is_no_drop_blood ;
	public bool is_drop_item_in_place ;
	public DropControlInfo(bool is_no_drop_blood,bool is_drop_item_in_place){
		this.is_no_drop_blood = is_no_drop_blood;
		this.is_drop_item_in_place = is_drop_item_in_place;
	}

}
