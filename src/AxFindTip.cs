/*
 * Draws, when Consts.show_sort_line is set, a green editor gizmo line spanning the sprite's width,
 * centred on the object.
 */
using UnityEngine;

public class AxFindTip : MonoBehaviour {
	/*
	 * 村民线描绘
	 */
	void OnDrawGizmos(){
		if (Consts.show_sort_line) {
			Gizmos.color = Color.green;
			Gizmos.DrawLine (transform.position + Vector3.left * GetComponent<SpriteRenderer> ().bounds.size.x * 0.5f, 
				transform.position + Vector3.right * GetComponent<SpriteRenderer> ().bounds.size.x * 0.5f);//这里的参数，一个是线段起点，一个是线段的结束点
		}


	}
}
