/*
 * Each physics step, turns this object about the z axis so it points from playerHasRotate's screen
 * position toward the mouse.
 */
using UnityEngine;

public class V_PlayerRotateTip : MonoBehaviour {
	public GameObject playerHasRotate;
	void FixedUpdate()  
	{
		Vector3 mousePos = MyGameGolbal.mainCamera.WorldToScreenPoint(playerHasRotate.transform.position);  
		Vector3 dir = Input.mousePosition - mousePos;  
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg)); 

	}
}
