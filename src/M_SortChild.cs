/*
 * Gathers, in Start, the sprite renderers used by this object's display. It takes every renderer
 * under an "itemShow" child, or else one renderer from the first little_fire child found. If none
 * of these children exist, the list keeps its serialized contents.
 */
using UnityEngine;
using System.Collections.Generic;

public class M_SortChild : MonoBehaviour {

	[HideInInspector]
	public List<SpriteRenderer> itemShowSpArr;
	[HideInInspector]
	public int lastOrder;
	public  bool isInUp = true;

	void Start () {
		Transform itemShow = transform.Find("itemShow");
		if(itemShow != null){
			// GetComponentsInChildren also returns itemShow's own renderer, if it has one.
			itemShowSpArr = new List<SpriteRenderer>(itemShow.gameObject.GetComponentsInChildren<SpriteRenderer>());
			// Ascending by sortingOrder: orders 3, 1, 2 become 1, 2, 3. List.Sort is not stable,
			// so renderers with equal orders may swap places.
			itemShowSpArr.Sort((a,b)=>{
				if(a.sortingOrder > b.sortingOrder){
					return 1;
				}else if(a.sortingOrder == b.sortingOrder){
					return 0;
				}else{
					return -1;
				}
			});
		}else if(null != transform.Find("little_fire_1")){
			itemShowSpArr = new List<SpriteRenderer>();
			itemShowSpArr.Add(transform.Find("little_fire_1").GetComponent<SpriteRenderer>());
		}else if(null != transform.Find("little_fire_2")){
			itemShowSpArr = new List<SpriteRenderer>();
			itemShowSpArr.Add(transform.Find("little_fire_2").GetComponent<SpriteRenderer>());
		}else if(null != transform.Find("little_fire_3")){
			itemShowSpArr = new List<SpriteRenderer>();
			itemShowSpArr.Add(transform.Find("little_fire_3").GetComponent<SpriteRenderer>());
		}else if(null != transform.Find("little_fire_4")){
			itemShowSpArr = new List<SpriteRenderer>();
			itemShowSpArr.Add(transform.Find("little_fire_4").GetComponent<SpriteRenderer>());
		}
	}

}
