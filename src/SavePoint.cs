/*
 * When the player enters, the save point records save_point_id on the player and persists
 * difficulty, map, area and this id as the last chapter progress; its helpers point the way arrow
 * and show or hide an optional box.
 */
using UnityEngine;

public class SavePoint : MonoBehaviour {
	public int save_point_id;
	public GameObject box;

    public M_Way_Arrow_Point m_Way_Arrow_Point;

    public int area_fog_idx = -1;

    void OnTriggerEnter2D(Collider2D trig){
		if (trig.tag == "player_tag") {
            // Id 0 saves silently, with no alert.
            if (this.save_point_id != 0)
            {
                MyGameGolbal.vGameingUIRoot.showAlertTxt("进度已保存", 3f);
            }

            MyGameGolbal.playerObj.setCurAreaSavePointId (save_point_id, true);

            //保存进度到pc
            SaveUtil.saveLastChapterProgress (MyGameGolbal.playerObj.getCurDifficult (), MyGameGolbal.playerObj.getCurMapId (), MyGameGolbal.playerObj.getCurAreaId (), save_point_id);
		}
	}

    public void enabledWayArrow()
    {
        if (this.m_Way_Arrow_Point != null)
        {
            this.m_Way_Arrow_Point.setWayArrow();
        }
        else
        {
            // Without a linked arrow point, the global arrow target is cleared and the arrow
            // hidden.
            MyGameGolbal.wayArrowTarget = null;
            MyGameGolbal.vGameingUIRoot.hideWayArrow();
        }
    }

    public void enabledBox()
    {
        if (this.box != null)
        {
            this.box.SetActive(true);
        }
    }

    public void closeBox()
    {
        if (this.box != null && this.box.activeSelf)
        {
            this.box.SetActive(false);
        }
    }
}
