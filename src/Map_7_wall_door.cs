/*
 * Plays the door's open animation and sound the first time the player enters its trigger. reset,
 * which Start also runs, returns the door to idle so it can open again.
 */
using UnityEngine;

public class Map_7_wall_door : MonoBehaviour
{
	public Animator anim;

	private bool isOpen;

	public void Start()
	{
		reset();
	}

	public void reset()
	{
		anim.Play("idle");
		isOpen = false;
	}

	void openDoor()
	{
		if(isOpen == true)
			return;

		anim.Play("open");
		AudioController.Play("open_door");

		isOpen = true;
	}

	void OnTriggerEnter2D(Collider2D trig)
	{
		if(trig.gameObject.tag == "player_tag")
		{
			openDoor();
		}
	}
}
