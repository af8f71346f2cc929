/*
 * Turns the parent's M_NPC_ANIM sound on while a player-tagged collider is inside this child's
 * trigger, and off when it leaves.
 */
using UnityEngine;

public class M_NPC_ANIM_AUDIO_CON : MonoBehaviour {

	private M_NPC_ANIM M_NPC_ANIM_JS;

	void Start () {
		// The parent must carry M_NPC_ANIM, because both trigger handlers write to it.
		M_NPC_ANIM_JS = transform.parent.GetComponent<M_NPC_ANIM>();
	}

	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			M_NPC_ANIM_JS.isOpenAudio = true;
		}
	}

	void OnTriggerExit2D(Collider2D trig){
		if(trig.gameObject.tag == "player_tag"){
			M_NPC_ANIM_JS.isOpenAudio = false;
		}
	}

}
