/*
 * Collects every child spawn point once at Start and resets each of them; before Start has run,
 * reset does nothing.
 */
using UnityEngine;

public class Map_14_flower_spawn_point_all : MonoBehaviour {

	private Map_14_flower_spawn_point[] spawn_point_arr;

	void Start() {
		spawn_point_arr = this.GetComponentsInChildren<Map_14_flower_spawn_point>();
	}

	public void reset() {
		if(spawn_point_arr != null && spawn_point_arr.Length > 0) {
			for(int i=0;i< spawn_point_arr.Length; i++) {
				spawn_point_arr[i].reset();
			}
		}
	}

}
