/*
 * Sets or clears the global way-arrow target when the player enters the trigger. An open point
 * aims the UI arrow at tarPoint, and a closing point (isClose) clears the target and hides the
 * arrow.
 */
using UnityEngine;

public class M_Way_Arrow_Point : MonoBehaviour {

	public Transform tarPoint;
	public bool isClose = false;

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			if(isClose){
				MyGameGolbal.wayArrowTarget = null;
				MyGameGolbal.vGameingUIRoot.hideWayArrow();
			}else{
				setWayArrow();
			}
		}
	}

	/// <summary>
	/// Public, so the arrow can be aimed without the trigger. It overwrites any earlier target.
	/// </summary>
	public void setWayArrow(){
		MyGameGolbal.wayArrowTarget = tarPoint;
		MyGameGolbal.vGameingUIRoot.showWayArrow();
	}

}
