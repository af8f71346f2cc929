/*
 * Holds an inspector-assigned object and an integer level; it has no behavior of its own.
 */
using UnityEngine;

public class HE_XIE_CHECK : MonoBehaviour {

	public GameObject hide_to_show;
	public int hide_level = 2;

}
