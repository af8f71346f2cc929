/*
 * On Awake, when Build_Set.blood_level is 3 or 5, copies the sprite of show_target_sp onto this
 * object's SpriteRenderer, flipping it horizontally if isFlipX is set.
 */
using UnityEngine;

public class HE_XIE_CHECK_CHANGE : MonoBehaviour {

	public GameObject show_target_sp;
	public bool isFlipX;

	private void Awake(){
		if(Build_Set.blood_level == 5 || Build_Set.blood_level == 3){
			SpriteRenderer sp = GetComponent<SpriteRenderer>();
			sp.sprite = show_target_sp.GetComponent<SpriteRenderer>().sprite;
			if(isFlipX){
				sp.flipX = true;
			}
		}
	}
}
