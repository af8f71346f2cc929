/*
 * Plays audioKey through AudioController when a player_tag object enters; the string "null" means
 * no sound, and isOnce deactivates the object afterward.
 */
using UnityEngine;

public class showAudioArea : MonoBehaviour {

	public bool isOnce = false;
    public string audioKey = "null";

    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "player_tag")
        {
			if(audioKey!="null")
			{
				AudioController.Play(audioKey);
				
				if(isOnce)
				{
					this.gameObject.SetActive(false);
				}
				
			}
        }
    }
    
}
