/*
 * Tips a prop over once when the player touches it, choosing a rotation angle and a floor height
 * from a table keyed on substrings of the object's name and on which side the player stands.
 * Ordinary props bounce into their end angle. Rubbish props rotate quickly, then reveal a hidden
 * sibling sprite, drop an item from the current area's drop key and deactivate. Each fall also
 * counts toward an achievement on any map other than 999.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Chronos;

public class M_little_1 : MonoBehaviour
{
    bool isFallEnd = false; //是否落地
    [HideInInspector]
    public DropSerObj dropSerObj;
    [HideInInspector]
    public GameObject blood; //坐标获取
    public bool isFlip; //翻转
    public bool isRubbish = false;
    GameObject rubbish2;
    void Start()
    {
        // A rubbish object finds its sibling by removing the last character of its own name and
        // adding b, so rubbish_1a looks up rubbish_1b. That sibling starts fully transparent until
        // the fall reveals it.
        if (isRubbish)
        {
            string name = this.name.Substring(0, this.name.Length - 1);
            rubbish2 = this.transform.parent.Find(name + "b").gameObject;
            blood = this.transform.parent.Find("blood").gameObject;
            rubbish2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
        }
    }
    //生成掉落
    public void genDropObj()
    {
        string cur_ser = MyGameGolbal.cur_area_set_base.drop_destroy_box_key;
        // Only the first entry of a |-separated key is used; for example, boxA|boxB gives boxA. A
        // key starting with | is left whole, because IndexOf must be above 0.
        if (cur_ser.IndexOf("|") > 0)
        {
            cur_ser = cur_ser.Split('|')[0];
        }
        dropSerObj = new DropSerObj(cur_ser, MyGameGolbal.playerObj.getCurDifficult(), "null", 0);
    }
    void fallDown()
    {
        // Each entry gives an angle and a floor height per side: _0 applies when the player is at
        // a larger x, _1 otherwise, and -999 marks a side that is not used. A name matching no
        // entry keeps all four at 0, so the prop rotates to 0, its floor height becomes 0 and no
        // sound plays.
        float moveController_0 = 0;
        float moveController_1 = 0;
        float floorHeigth0 = 0;
        float floorHeigth1 = 0;
        // Names are matched by substring in this order and the first hit wins, so little1 also
        // catches names such as little15. The chair_2 test excludes china_chair_2 so that name
        // reaches its own entry further down.
        if ((this.name.IndexOf("little1") >= 0) || (this.name.IndexOf("little3") >= 0))
        {
            moveController_0 = 120;
            moveController_1 = -120;
            floorHeigth0 = 0.13f;
            floorHeigth1 = 0.13f;
            AudioController.Play("fall_dizuo");
        }
        else if ((this.name.IndexOf("little4") >= 0) || (this.name.IndexOf("little_19") >= 0))
        {
            moveController_0 = 100;
            moveController_1 = -100;
            floorHeigth0 = 0.2f;
            floorHeigth1 = 0.2f;
            AudioController.Play("fall_ligan");
        }
        else if (this.name.IndexOf("little7") >= 0)
        {
            moveController_0 = 115;
            moveController_1 = -115;
            floorHeigth0 = 0.46f;
            floorHeigth1 = 0.273f;
            AudioController.Play("fall_tuiche");
        }
        else if (((this.name.IndexOf("chair_2") >= 0) && (this.name.IndexOf("china_chair_2") < 0)) || (this.name.IndexOf("chair_8") >= 0))
        {
            moveController_0 = -999;
            moveController_1 = -118;
            floorHeigth0 = -999;
            floorHeigth1 = 0.3f;
            AudioController.Play("fall_dizuo");
        }
        else if ((this.name.IndexOf("chair_4") >= 0) || (this.name.IndexOf("chair_7") >= 0))
        {
            moveController_0 = 118;
            moveController_1 = -999;
            floorHeigth0 = 0.28f;
            floorHeigth1 = -999;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("chair_room_8") >= 0)
        {
            moveController_0 = 115;
            moveController_1 = -110;
            floorHeigth0 = 0.13f;
            floorHeigth1 = 0.13f;
            AudioController.Play("fall_dizuo");
        }
        else if ((this.name.IndexOf("school_item_3") >= 0) || (this.name.IndexOf("school_item_4") >= 0))
        {
            moveController_0 = -999;
            moveController_1 = -120;
            floorHeigth0 = -999;
            floorHeigth1 = 0.19f;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("school_item_5") >= 0)
        {
            moveController_0 = -999;
            moveController_1 = -118;
            floorHeigth0 = -999;
            floorHeigth1 = 0.24f;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("school_item_6") >= 0)
        {
            moveController_0 = -999;
            moveController_1 = -118f;
            floorHeigth0 = -999;
            floorHeigth1 = 0.25f;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("china_chair_1") >= 0)
        {
            moveController_0 = -999;
            moveController_1 = -109f;
            floorHeigth0 = -999;
            floorHeigth1 = 0.33f;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("china_chair_2") >= 0)
        {
            moveController_0 = -999;
            moveController_1 = -120f;
            floorHeigth0 = -999;
            floorHeigth1 = 0.4f;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("music_room_2") >= 0)
        {
            moveController_0 = -999;
            moveController_1 = -118;
            floorHeigth0 = -999;
            floorHeigth1 = 0.35f;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("music_room_3") >= 0)
        {
            moveController_0 = -999;
            moveController_1 = -118;
            floorHeigth0 = -999;
            floorHeigth1 = 0.4f;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("music_room_11") >= 0)
        {
            moveController_0 = 118;
            moveController_1 = -999;
            floorHeigth0 = 0.4f;
            floorHeigth1 = -999;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("music_room_12") >= 0)
        {
            moveController_0 = 118;
            moveController_1 = -999;
            floorHeigth0 = 0.35f;
            floorHeigth1 = -999;
            AudioController.Play("fall_dizuo");
        }
        else if (this.name.IndexOf("rubbish") >= 0)
        {
            moveController_0 = 116;
            moveController_1 = -999;
            floorHeigth0 = -999;
            floorHeigth1 = -999;
        }
        //移动方向控制
        bool moveType = true;
        if (MyGameGolbal.playerViewJs.blood.transform.position.x > this.transform.position.x)
        {
            moveType = false;
        }
        // A -999 on one side forces the other side wherever the player is, so rubbish always uses
        // its _0 angle of 116.
        if (moveController_0 == -999)
        {
            moveType = true;
        }
        if (moveController_1 == -999)
        {
            moveType = false;
        }
        float curIRotation = 0;
        if (moveType)
        {
            curIRotation = moveController_1;
            if (this.isFlip)
            {
                curIRotation = -moveController_1;
            }
            // Floor height is written to the nearest SortLiveUtil up the parent chain only when
            // the chosen side has a real value.
            if (floorHeigth1 != -999)
            {
                this.GetComponentInParent<SortLiveUtil>().m_floorHeight = floorHeigth1;
            }
        }
        else if (moveType == false)
        {
            curIRotation = moveController_0;
            if (this.isFlip)
            {
                curIRotation = -moveController_0;
            }
            if (floorHeigth0 != -999)
            {
                this.GetComponentInParent<SortLiveUtil>().m_floorHeight = floorHeigth0;
            }
        }
        if (isRubbish == true)
        {
            transform.DOLocalRotate(new Vector3(0, 0, curIRotation), 0.19f, RotateMode.Fast).SetEase(Ease.Linear);
            // The callback runs at 0.18 seconds, just before the 0.19-second rotation ends. this
            // != null uses Unity's null test, so a component destroyed in the meantime does
            // nothing.
            MyGameGolbal.globalTimeline.Plan(0.18f, () =>
            {
                if (this != null)
                {
                    if (this.rubbish2 != null)
                    {
                        this.rubbish2.GetComponent<SpriteRenderer>().color = Color.white;
                        AudioController.Play("fall_dizuo");
                        // The drop is built at fall time, so it uses the area key and difficulty
                        // current then. The prop is deactivated only after Util.dropItem is called
                        // with it.
                        genDropObj();
                        Util.dropItem(this.gameObject, this.dropSerObj);
                        this.gameObject.SetActive(false);
                    }
                }
            });
        }
        else
        {
            transform.DOLocalRotate(new Vector3(0, 0, curIRotation), 0.3f, RotateMode.Fast).SetEase(Ease.OutBounce);
        }
        // Set right after the tween starts, so later trigger contacts return early and the fall
        // runs once.
        this.isFallEnd = true;
        //统计成就
        if (MyGameGolbal.playerObj.getCurMapId() != 999)
        {
            MyGameGolbal.playerObj.achieveListObj.check_Achieve_little_fallDown_count();
        }
    }
    #region 碰撞监测
    void OnTriggerEnter2D(Collider2D trig)
    {
        if (this.isFallEnd == true)
        {
            return;
        }
        if (trig.gameObject.tag == "player_tag")
        {
            fallDown();
        }
    }
    #endregion
}
