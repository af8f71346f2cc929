/*
 * Moves the player onward when a collider tagged "player_tag" enters this trigger. When
 * isBossBackGo is false, all live monsters outside rooms must be dead first. Map ids 999 and 998,
 * or a closed base city, load the map directly and reset area and save point. Otherwise ids up to
 * the open chapter count open the chapter chooser, and higher ids show a not-yet-open alert.
 */
using UnityEngine;

public class V_Go_Next_Map : MonoBehaviour {
	public int go_map_id = 1;
    public bool isBossBackGo = true;


    // check if has monster
    private bool checkClearMonster()
    {
		for (int i = 0;i < UltimatePooling.PoolUtil.allLiveList.Count;i++)
        {
			SortLiveUtil liver = UltimatePooling.PoolUtil.allLiveList[i];

			// Dead monsters and monsters still inside a room do not block moving on.
			if (liver.vMonster != null && (!liver.vMonster.isDead) && (!liver.vMonster.isInRoom)) {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("消灭掉所有敌人可继续前进", 2);
				return false;
			}
		}
        return true;
    }

	public void go_next_map()
    {
        // When isBossBackGo is true the monster check is skipped.
        if (!isBossBackGo && !checkClearMonster())
        {
            return;
        }

		if (go_map_id == 999 || go_map_id == 998 || !MyGameGolbal.playerObj.isOpenBaseCity) {
			AudioController.Stop("playerMove1");
			MyGameGolbal.playerObj.setCurMapId(go_map_id, false);
			MyGameGolbal.playerObj.setCurAreaId(Player_in_area_id.area0, false);
			MyGameGolbal.playerObj.setCurAreaSavePointId(0, true);
			MyGameGolbal.playerViewJs.loadNewMapReset();
			MyGameGolbal.mainService.GetComponent<V_GameingMainService>().loadMainMap(go_map_id);
		} else if (go_map_id <= Consts.const_cur_version_chapter_open_number) {
			// Inside the chooser branch, id 997 is sent to chapter 2.
			if (go_map_id == 997) {
				go_map_id = 2;
			}
			MyGameGolbal.vGameingUIRoot.openChoose(1, go_map_id);
		} else {
			MyGameGolbal.vGameingUIRoot.showAlertTxt("下一章暂未开放!", 5);
		}
    }

	void OnTriggerEnter2D (Collider2D trig) 
	{
		if (trig.gameObject.tag == "player_tag") {
			
			// Entering a trigger with map id 9 does nothing.
			if(go_map_id == 9){

			}else{			
				this.go_next_map();
			}
		}
	}


}
