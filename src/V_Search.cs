/*
 * Handles a searchable spot the player can loot once. Start finds the optional child transforms,
 * sorts the item-show sprites by sortingOrder and settles dropKey through a chain of fallbacks.
 * When the player enters the trigger, an equipment-based auto-search may fire at once; otherwise a
 * coroutine polls for the E key or the global search flag, and on mobile a shared counter keeps
 * the search button shown. searchNow ends the spot: it plays the animation and sound, rolls drops
 * through Util.dropItem, hides effects, disables colliders, stops polling and checks the search
 * achievement.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class V_Search : MonoBehaviour
{
    /// <summary>
    /// The literal "null" means no key is set; Start replaces it through the fallback chain.
    /// </summary>
    public ObscuredString dropKey = "null";
    public string specialDropKey = "null";
    public bool isOutRoom = false;
    public bool isDeadCloseBox = false;

    [HideInInspector] public Transform shineAnim;
    [HideInInspector] public SpriteRenderer searchSp;
    [HideInInspector] public GameObject collectShow;
    [HideInInspector] public List<SpriteRenderer> itemShowSpArr;
    bool isInSearchArea = false;
    [HideInInspector] public bool isSearchEnd = false;
    [HideInInspector] public SpriteRenderer sp;

    DropSerObj dropSerObj = null;
    [HideInInspector] public int lastOrder = 0;
    Animator anim;

    [HideInInspector] public Transform dropPointStart;
    [HideInInspector] public Transform dropPointEnd;

    bool isOpenUpdateCheck = false;
    bool hasCheckAutoSearch = false;

    void Start()
    {
        sp = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();


        // Missing drop points fall back to this object's own transform, so later drop code always
        // has a transform.
        dropPointStart = transform.Find("drop_point_start");
        if (dropPointStart == null)
        {
            dropPointStart = transform;
        }
        dropPointEnd = transform.Find("drop_point_end");
        if (dropPointEnd == null)
        {
            dropPointEnd = transform;
        }
        shineAnim = transform.Find("item_shine_big");
        if (shineAnim != null)
        {
            searchSp = shineAnim.Find("search").GetComponent<SpriteRenderer>();//为了条件过滤用
        }
        Transform itemShowTs = transform.Find("itemShow");
        if (itemShowTs != null)
        {
            if (itemShowTs.Find("collect_show") != null)
            {
                collectShow = itemShowTs.Find("collect_show").gameObject;
            }
            itemShowSpArr = new List<SpriteRenderer>(itemShowTs.gameObject.GetComponentsInChildren<SpriteRenderer>());//iOS真机会出红圈,但没有问题.属于内部的红色框,遍历没有问题
            // Sorts ascending by sortingOrder, so the lowest layer comes first.
            itemShowSpArr.Sort(delegate (SpriteRenderer a, SpriteRenderer b)
            {
                if (a.sortingOrder > b.sortingOrder)
                {
                    return 1;
                }
                else if (a.sortingOrder < b.sortingOrder)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            });
        }



        //在buildGroup 内的话则获取group中的room_type
        if (dropKey != "null") { }
        else if (transform.parent.parent != null && transform.parent.parent.parent != null && (transform.parent.parent.parent).GetComponent<GroupBuildReset>() != null && (transform.parent.parent.parent).GetComponent<GroupBuildReset>().dropKey != "null")
        {
            dropKey = "h1" + (transform.parent.parent.parent).GetComponent<GroupBuildReset>().dropKey;
        }
        else if (MyGameGolbal.cur_area_set_base.search_drop_key != "null")
        {
            dropKey = MyGameGolbal.cur_area_set_base.search_drop_key;
        }

    }

    public void genDropObj()
    {
        // Built at search time, so the drop uses the player's difficulty at the moment of
        // searching.
        dropSerObj = new DropSerObj(dropKey, MyGameGolbal.playerObj.getCurDifficult(), specialDropKey);//difficult
    }

    public void openCheck()
    {
        // These guards keep a second polling coroutine from starting and block polling once the
        // spot is looted or the game is over.
        if (isInSearchArea && !isOpenUpdateCheck && (!isSearchEnd) && (!MyGameGolbal.isGameOver))
        {
            isOpenUpdateCheck = true;
            // Started by name so that closeCheck can stop it by the same name.
            StartCoroutine("startCheckUpdate");
        }
    }
    public void closeCheck()
    {
        //暂时无判断
        StopCoroutine("startCheckUpdate");
        isOpenUpdateCheck = false;
    }

    IEnumerator startCheckUpdate()
    {
        while (true)
        {
            // Checks roughly 30 times per second instead of every frame.
            yield return new WaitForSeconds(0.033f);
            SearchThisCheck();
        }
    }

    void SearchThisCheck()
    {

        if (Input.GetKey(KeyCode.E) || MyGameGolbal.is_click_search_key)
        {
            //搜索一次
            searchNow();
        }
    }

    void OnTriggerEnter2D(Collider2D trig)
    {
        // Spots outside rooms react only when no group building is current; spots inside react
        // only when one is.
        if (MyGameGolbal.curGroupBuild != null && isOutRoom) return;
        if (MyGameGolbal.curGroupBuild == null && !isOutRoom) return;//是组建,不对特殊搜索点进行搜索

        if (trig.tag == "player_tag")
        {
            if (!isSearchEnd)
            {//搜索没有结束
                // Auto-search is tried once per spot; after a successful roll the spot is already
                // looted and the normal prompt is skipped.
                if (checkAutoSearch()) return;//有自动查找模块有效
                isInSearchArea = true;
                openCheck();
                if (Build_Set.cur_device_type == device_type.MOBILE)
                {
                    // The counter is shared by all spots, so overlapping areas keep the button
                    // visible until the player leaves the last one.
                    MyGameGolbal.gb_is_in_any_search_area_ing += 1;
                    MyGameGolbal.vGameingUIRoot.showBtnSearch();
                }
                if (MyGameGolbal.playerObj.curLevel < 10)
                {//1~ 9级的小白给予帮助
                    // Post-decrement compares first: a count of 2 shows the tip twice, then it
                    // stays hidden as the count goes below zero.
                    if (MyGameGolbal.gb_searchTipShowTimes-- > 0)
                    {
                        if (Build_Set.cur_device_type == device_type.PC)
                        {
                            MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]E键[-]搜刮物品", 3);
                        }
                        else if (Build_Set.cur_device_type == device_type.MOBILE)
                        {
                            MyGameGolbal.vGameingUIRoot.showAlertTxt("点击屏幕右边[02D014]搜寻键[-]搜刮物品", 3);
                        }
                    }
                }

            }
        }
    }

    bool checkAutoSearch()
    {
        if (!hasCheckAutoSearch)
        {
            hasCheckAutoSearch = true;
            float autoSearchValue = 0;
            // Sums value1 of every type-4019 stone on equipped items and uses the sum as a chance:
            // stones of 0.2 and 0.3 give a 50% roll, and a sum above 1 always succeeds.
            List<EquipObj> eqObjArr = MyGameGolbal.playerObj.equipListObj.equipArr;
            for (int i = 0; i < eqObjArr.Count; i++)
            {
                EquipObj eqObj = eqObjArr[i];
                if (eqObj != null && eqObj.itemObj.hasStone != null)
                {
                    GameDataEditor.GDEStoneRootData stoneItemData = eqObj.itemObj.hasStone.myStoneBase;
                    if (stoneItemData.type == 4019)
                    {
                        autoSearchValue += stoneItemData.value1;
                    }
                }
            }
            if (autoSearchValue > 0 && UnityEngine.Random.Range(0, 1f) < autoSearchValue)
            {
                searchNow();
                return true;
            }


        }
        return false;
    }

    void OnTriggerExit2D(Collider2D trig)
    {
        if (trig.tag == "player_tag")
        {
            if (!isSearchEnd)
            {//搜索没有结束
                isInSearchArea = false;
                closeCheck();
                if (Build_Set.cur_device_type == device_type.MOBILE)
                {
                    MyGameGolbal.gb_is_in_any_search_area_ing -= 1;
                    // Hides the button only when the player is inside no other search area.
                    if (MyGameGolbal.gb_is_in_any_search_area_ing <= 0)
                    {
                        MyGameGolbal.vGameingUIRoot.hideBtnSearch();
                    }

                }
            }
        }
    }


    /// <summary>
    /// 真正的搜索方法
    /// </summary>
    void searchNow()
    {
        // Set first, so trigger enter and exit events after this point ignore the spot.
        isSearchEnd = true;
        if (Build_Set.cur_device_type == device_type.MOBILE && isInSearchArea)
        {
            // Only decremented when this spot's entry incremented it; an auto-search fires
            // without that increment. Clamped to zero to keep the counter from going negative.
            MyGameGolbal.gb_is_in_any_search_area_ing -= 1;
            if (MyGameGolbal.gb_is_in_any_search_area_ing <= 0)
            {
                MyGameGolbal.gb_is_in_any_search_area_ing = 0;
                MyGameGolbal.vGameingUIRoot.hideBtnSearch();
            }
        }
        
        if(anim != null)
        {
            anim.Play("search");
        }
        // Picks the sound by the first name substring that matches; other names play no sound.
        if(name.IndexOf("coffin_1") >= 0)
        {
            AudioController.Play("search_coffin_1");
        }
        else if (name.IndexOf("coffin_2") >= 0)
        {
            AudioController.Play("search_coffin_2");
        }
        else if (name.IndexOf("coffin_3") >= 0)
        {
            AudioController.Play("search_coffin_3");
        }

        genDropObj();
        // A result of 0 means nothing dropped, and the player is told so.
        int imgNum = Util.dropItem(gameObject, dropSerObj);
        if (imgNum == 0)
        {
            MyGameGolbal.vGameingUIRoot.showAlertTxt("未找到有用物品",1);
        }

        if (shineAnim != null)
        {
            shineAnim.gameObject.SetActive(false);
        }
        if (collectShow != null)
        {
            collectShow.SetActive(false);
        }

        CircleCollider2D ccCol = GetComponent<CircleCollider2D>();//为了解决能量门(4阶段)中的asb空气墙问题,搜索完成后需要关闭collider2D
        if (ccCol != null)
        {
            ccCol.enabled = false;
        }
        // Disables every 2D collider type present, so the looted spot raises no further trigger
        // events.
        BoxCollider2D bxCol = GetComponent<BoxCollider2D>();
        if (bxCol != null)
        {
            bxCol.enabled = false;
        }
        PolygonCollider2D plCol = GetComponent<PolygonCollider2D>();
        if (plCol != null)
        {
            plCol.enabled = false;
        }

        if (isDeadCloseBox)
        {
            //用于去除反抗军那个箱子读取
            Transform boxTs = transform.Find("box");
            if (boxTs != null)
            {
                boxTs.gameObject.SetActive(false);
            }
        }

        // Stops polling, since the spot can no longer be searched.
        closeCheck();

        //2019.10.26 增加世界成就
        MyGameGolbal.playerObj.achieveListObj.check_Achieve_search_count();
    }
}
