/*
 * Runs one camp plot whose food_type makes it yield food, water, healing or wood. updateCount sets
 * the count and grow flag, and from them the picture and the action the plot offers
 * (show_btn_type). Trigger enter and exit mark the player as present, and on mobile they also
 * change shared counters that keep the matching button shown. A coroutine polls the global key
 * flags and calls oprateNow, which applies watering, bug clearing or harvest, advances the plot
 * and saves its grow flag.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class camp_one_food : MonoBehaviour
{
	public GameObject empty_img;
	public GameObject full_img_1;
	public GameObject full_img_2;
	public GameObject full_img_3;
	
	public Transform spwan_point;
	[Range(0, 10)]public int gruop_idx;//食物组
	[Range(1, 4)]public int food_type = 1;//1:食物,2:水,3:治疗,4:伐木
	/// <summary>
	/// updateCount caps this at 3, and oprateNow zeroes it after every action.
	/// </summary>
	private ObscuredInt food_count = 0;
	/// <summary>
	/// Set to 1 once the plot has been watered or cleared of bugs, and to 0 after a harvest.
	/// </summary>
	private int grow_type;

	/// <summary>
	/// Four entries, matching the Random.Range(0, 4) pick in oprateNow.
	/// </summary>
	private Monster_All_Pb[] monster_All = new Monster_All_Pb[]{ Monster_All_Pb.mouse, 
		Monster_All_Pb.bug1, Monster_All_Pb.bug2, Monster_All_Pb.snake };

	//--------------cache----------------
	private bool isInArea;

	/// <summary>
	/// 0 means no action, 1 water, 2 bug clearing, 3 harvest; oprateNow ignores any operation that
	/// does not match.
	/// </summary>
	private int show_btn_type;
	private GameObject water_now_shine;
	private GameObject clear_bug_shine;

	void Start()
	{
		// These are optional children that the water and bug actions turn on for a few seconds.
		Transform water_nowT = transform.Find("water_now");
		if(water_nowT != null) {
			water_now_shine = water_nowT.gameObject;
		}
		Transform clear_bug_nowT = transform.Find("clear_bug_now");
		if(clear_bug_nowT != null) {
			clear_bug_shine = clear_bug_nowT.gameObject;
		}

		StartCoroutine("startCheckUpdate");
	}

	private void oprateNow(int op_type_)
	{
		if(op_type_ != show_btn_type)
		{
			return ;
		}
		// The item cost, monster spawns and button counters apply only on mobile, but every device
		// still advances the plot below.
		if(Build_Set.cur_device_type == device_type.MOBILE)
		{
			if(show_btn_type == 1)
			{
				var item = MyGameGolbal.playerObj.itemListObj.getItem("water3");
				if(item == null)
				{
					MyGameGolbal.vGameingUIRoot.showErrTxt("身上无雨水，无法浇水", 1f);
					return ;
				}
				
				// Takes one water3, and using the last one removes the item.
				if(item.count > 1)
				{
					item.count -= 1;
				}
				else
				{
					MyGameGolbal.playerObj.itemListObj.delItem(item);
				}
				
				AudioController.Play("jiao_shui");
				MyGameGolbal.vGameingUIRoot.showAlertTxt("浇水完成,作物继续生长", 2f);
				// The counter is shared by every plot, so the button hides only when no plot still
				// holds the player.
				MyGameGolbal.gb_is_in_any_grow_water_area_ing --;
				if(MyGameGolbal.gb_is_in_any_grow_water_area_ing <= 0)
				{
					MyGameGolbal.vGameingUIRoot.hideBtnGrowWater();
					isInArea = false;
				}
				
				water_now_shine.SetActive(true);
				MyGameGolbal.globalTimeline.Plan(1.5f, () => {
					water_now_shine.SetActive(false);
				});
			}
			else if(show_btn_type == 2)
			{
				// One or two monsters, since the upper bound is exclusive, each placed within 0.1
				// of spwan_point.
				var count = Random.Range(1, 3);
				for(var i=0; i<count; ++i)
				{
					var x = Random.Range(-0.1f, 0.1f);
					var y = Random.Range(-0.1f, 0.1f);
					var pos = spwan_point.position + new Vector3(x, y, 0);

					var rIdx = Random.Range(0, 4);
					var mPb = Util.getMonsterPb(monster_All[rIdx]);
					var gameObj = UltimatePooling.UltimatePool.spawn(mPb);
					gameObj.transform.position = pos;
					var v_monsterCtrl = gameObj.GetComponent<V_Monster>();
					v_monsterCtrl.setMonsterObj(1, MyGameGolbal.playerObj.curLevel);
					v_monsterCtrl.GetComponent<Animator>().Play("idle");
					// The behaviour tree starts after 0 to 0.3 seconds, and only if the monster is
					// still alive.
					MyGameGolbal.globalTimeline.Plan(Random.Range(0, 0.3f), () => {
						if(gameObj != null && !v_monsterCtrl.isDead) {
							gameObj.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = true;
						}
					});

					var spawn_shine = gameObj.transform.Find("spawn_shine");
					if(spawn_shine!=null)
					{
						spawn_shine.gameObject.SetActive(true);
						MyGameGolbal.globalTimeline.Plan(1.6f, () => {
							if(spawn_shine != null) {
								spawn_shine.gameObject.SetActive(false);
							}
						});
					}
				}

				clear_bug_shine.SetActive(true);
				MyGameGolbal.globalTimeline.Plan(3f, () => {
					clear_bug_shine.SetActive(false);
				});
				
				AudioController.Play("chu_chong");
				MyGameGolbal.vGameingUIRoot.showAlertTxt("除虫完成,作物继续生长", 2f);
				MyGameGolbal.gb_is_in_any_grow_bug_area_ing --;
				if(MyGameGolbal.gb_is_in_any_grow_bug_area_ing <= 0)
				{
					MyGameGolbal.vGameingUIRoot.hideBtnGrowBug();
					isInArea = false;
				}
			}
			else if(show_btn_type == 3)
			{
				MyGameGolbal.gb_is_in_any_search_area_ing --;
				if(MyGameGolbal.gb_is_in_any_search_area_ing <= 0)
				{
					MyGameGolbal.vGameingUIRoot.hideBtnSearch();
					isInArea = false;
				}
			}
		}
		
		// Types 1 and 3 run a cycle. Grow flag 0 with a count shows stage 1 and needs water or bug
		// clearing; that sets the flag to 1 and shows stage 2; a new count then shows stage 3 for
		// harvest, which returns the plot to empty with flag 0.
		if(show_btn_type == 1)
		{
			grow_type = 1;
			showStep(2);
		}
		else if(show_btn_type == 2)
		{
			grow_type = 1;
			showStep(2);
		}
		else if(show_btn_type == 3)
		{
			var useCount = (int)food_count;
			var getStrIdx = "";
			if(food_type == 1)
			{
				getStrIdx = "food14";
			}
			else if(food_type == 2)
			{
				getStrIdx = "water3";
			}
			else if(food_type == 3)
			{
				getStrIdx = "water6";
			}
			else if(food_type == 4)
			{
				getStrIdx = "material1";
				// Wood pays double, so a count of 3 gives 6 material1.
				useCount *= 2;
			}
			var get_item = new CollectObj(getStrIdx, useCount);
			MyGameGolbal.playerObj.itemListObj.pickItem(get_item);
			// Water and wood plots have no growth stages, so only their full picture is hidden.
			if(food_type != 2 && food_type != 4)
			{
				showStep(0);
			}
			else
			{
				full_img_3.SetActive(false);
			}
			grow_type = 0;
		}
		food_count = 0;
		// The count is not passed; Map_998_food derives it from elapsed hours on load.
		SaveUtil.saveCampFoodInfo(food_type, gruop_idx, grow_type);
	}

	/// <summary>
	/// Hides all four pictures, then shows only the one for idx 0 to 3; any other value leaves them
	/// all hidden.
	/// </summary>
	private void showStep(int idx)
	{
		full_img_1.SetActive(false);
		full_img_2.SetActive(false);
		full_img_3.SetActive(false);
		empty_img.SetActive(false);
		if(idx == 0)
		{
			empty_img.SetActive(true);
		}
		else if(idx == 1)
		{
			full_img_1.SetActive(true);
		}
		else if(idx == 2)
		{
			full_img_2.SetActive(true);
		}
		else if(idx == 3)
		{
			full_img_3.SetActive(true);
		}
	}

	public void updateCount(int food_count, int grow_type)
	{
		if(food_count > 3)
		{
			food_count = 3;
		}

		this.food_count = food_count;
		this.grow_type = grow_type;

		if(food_type == 1 || food_type == 3)
		{
			if(this.grow_type == 1)
			{
				if(this.food_count > 0)
				{
					show_btn_type = 3;
					showStep(3);
				}
				else
				{
					show_btn_type = 0;
					showStep(2);
				}
			}
			else
			{
				if(this.food_count > 0)
				{
					// Picks water (1) or bug clearing (2) at random, since the upper bound is
					// exclusive.
					show_btn_type = Random.Range(1,3);
					showStep(1);
				}
				else
				{
					show_btn_type = 0;
					showStep(0);
				}
			}
		}
		else
		{
			// Water and wood plots skip growth, so any count offers a harvest straight away.
			if(this.food_count > 0)
			{
				show_btn_type = 3;
				full_img_3.SetActive(true);
			}
			else
			{
				show_btn_type = 0;
				full_img_3.SetActive(false);
			}
		}
	}
	
	private IEnumerator startCheckUpdate()
	{
		while (true) {                
			// Polls about 30 times a second for the whole life of the component.
			yield return new WaitForSeconds (0.033f);
			SearchThisCheck ();
		}
	}

	private void SearchThisCheck()
	{
		if(isInArea == false) {
			return ;
		}
		
		// Each pressed flag calls oprateNow, and the ones that do not match show_btn_type return
		// at once.
		if(MyGameGolbal.is_click_search_key == true) {
			oprateNow(3);
		}
		if(MyGameGolbal.is_click_grow_water_key == true) {
			oprateNow(1);
		}
		if(MyGameGolbal.is_click_grow_bug_key == true) {
			oprateNow(2);
		}
	}

	void OnTriggerEnter2D(Collider2D trig)
	{
		if(trig.gameObject.tag =="player_tag")
		{
			// An empty plot only shows a status text (none for wood) and does not mark the player
			// as present.
			if(food_count > 0)
			{
				isInArea = true;
				if(Build_Set.cur_device_type == device_type.MOBILE)
				{
					if(show_btn_type == 1)
					{
						MyGameGolbal.gb_is_in_any_grow_water_area_ing ++;
						MyGameGolbal.vGameingUIRoot.showBtnGrowWater();
						MyGameGolbal.vGameingUIRoot.showAlertTxt("需浇水", 1f);
					}
					else if(show_btn_type == 2)
					{
						MyGameGolbal.gb_is_in_any_grow_bug_area_ing ++;
						MyGameGolbal.vGameingUIRoot.showBtnGrowBug();
						MyGameGolbal.vGameingUIRoot.showAlertTxt("需除虫", 1f);
					}
					else if(show_btn_type == 3)
					{
						MyGameGolbal.gb_is_in_any_search_area_ing ++;
						MyGameGolbal.vGameingUIRoot.showBtnSearch();
						if(food_type == 4)
						{
							MyGameGolbal.vGameingUIRoot.showAlertTxt("新伐木", 1f);
						}
						else if(food_type == 2)
						{
							MyGameGolbal.vGameingUIRoot.showAlertTxt("已集满", 1f);
						}
						else
						{
							MyGameGolbal.vGameingUIRoot.showAlertTxt("已成熟", 1f);
						}
					}
				}
			}
			else
			{
				if(food_type == 4)
				{}
				else if(food_type == 2){
					MyGameGolbal.vGameingUIRoot.showAlertTxt("收集中", 1f);
				}
				else{
					MyGameGolbal.vGameingUIRoot.showAlertTxt("生长中", 1f);
				}
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D trig)
	{
		if(trig.gameObject.tag =="player_tag")
		{
			// This runs only on mobile and only while isInArea is set; oprateNow clears that flag
			// when a shared counter reaches zero.
			if(Build_Set.cur_device_type == device_type.MOBILE && isInArea == true)
			{
				if(show_btn_type == 1)
				{
					MyGameGolbal.gb_is_in_any_grow_water_area_ing --;
					if(MyGameGolbal.gb_is_in_any_grow_water_area_ing <= 0)
					{
						MyGameGolbal.vGameingUIRoot.hideBtnGrowWater();
					}
				}
				else if(show_btn_type == 2)
				{
					MyGameGolbal.gb_is_in_any_grow_bug_area_ing --;
					if(MyGameGolbal.gb_is_in_any_grow_bug_area_ing <= 0)
					{
						MyGameGolbal.vGameingUIRoot.hideBtnGrowBug();
					}
				}
				else if(show_btn_type == 3)
				{
					MyGameGolbal.gb_is_in_any_search_area_ing --;
					if(MyGameGolbal.gb_is_in_any_search_area_ing <= 0)
					{
						MyGameGolbal.vGameingUIRoot.hideBtnSearch();
					}
				}
				isInArea = false;
			}
		}
	}
}
