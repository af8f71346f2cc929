/*
 * Passes a slider value change on to the UI root's useMoreSliderChangeValue.
 */
using UnityEngine;

public class UI_UseMoreSlider : MonoBehaviour {
	
	public void changeValue() {
		MyGameGolbal.vGameingUIRoot.useMoreSliderChangeValue ();
	}
}
