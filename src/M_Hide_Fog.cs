/*
 * On the first player entry, hides the camera's fog_0 and rain_2 children; isIn blocks repeats
 * until reset clears it.
 */
using UnityEngine;

public class M_Hide_Fog : MonoBehaviour {

	private bool isIn;

	//初始化
	public void reset(){
		isIn=false;
	}

	//隐藏所有雾效
	private void hide_all_fog(){
		isIn=true;
		Transform cur_fog0 = MyGameGolbal.mainCamera.transform.Find ("fog_0");
		Transform cur_rain2 = MyGameGolbal.mainCamera.transform.Find ("rain_2");
		// Either child may be missing, hence the null checks.
		if(cur_fog0!=null && cur_fog0.gameObject.activeSelf){
			cur_fog0.gameObject.SetActive(false);
		}
		if( cur_rain2!=null && cur_rain2.gameObject.activeSelf){
			cur_rain2.gameObject.SetActive(false);
		}
	}

	//与玩家碰撞
	void OnTriggerEnter2D (Collider2D trig) {
		if(trig.gameObject.tag=="player_tag"){
			if(!isIn){
				hide_all_fog();
			}
		}
	}
}
