/*
 * A crafting-list entry: init loads a recipe by key and resolves the item it produces, updateInfo
 * draws that item's icon, name and rarity color, and a click makes this the single highlighted
 * entry tracked in MyGameGolbal.last_click_make_item_js. makeThisItem repeats the recipe a given
 * number of times, deducting up to six materials per attempt through delMaterial and, when all
 * deductions succeed, granting the product and advancing the matching quests and achievements.
 */
using UnityEngine;

public class UI_MakeItem : MonoBehaviour
{
	public GameDataEditor.GDEMakeItemRootData makeItemBase;

	public GameDataEditor.GDEItemRootData itemBase;

	public UI2DSprite item_icon;

	public UI2DSprite choose_img;

	public UISlider UI_CD;

	public UILabel makeItemName;

	public GameObject new_icon;

	//是否是新
	[HideInInspector]
	public bool isNew = false;

	//初始化制作物品
	public void init(string key){

		makeItemBase = new GameDataEditor.GDEMakeItemRootData(key);

		itemBase = ClacUtil.ClacTrueItemBaseData(makeItemBase.item_key);

	}


	//变成未选中状态
	public void hideChooseBg(){
		choose_img.gameObject.SetActive(false);
	}


	//被选中
	public void showChooseBg(){

		choose_img.gameObject.SetActive(true);

	}


	//更新UI数据
	public void updateInfo(){

		Sprite toIcon;
		
		var itemUrl = "Res_Texture/item/item_" + itemBase.imgId;
		
		toIcon = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		item_icon.nextSprite = toIcon;

		makeItemName.text = LangUtil.getTrue(itemBase,1);
		makeItemName.color = Util.getColor32ByRarity(itemBase.rarity);


		// The new marker is only switched on here; OnClick is what clears it.
		if(isNew){
			new_icon.SetActive(true);
		}



	}



	//被点击的点击事件
	void OnClick() {

		// Hide the previous selection's highlight before recording this one, so at most one entry
		// shows as chosen.
		if(MyGameGolbal.last_click_make_item_js != null){
			MyGameGolbal.last_click_make_item_js.hideChooseBg();
		}

		MyGameGolbal.vGameingUIRoot.showMakeInfo(this);

		MyGameGolbal.last_click_make_item_js = this;

		showChooseBg();

		MyGameGolbal.vGameingUIRoot.closeBaseItemInfo();

		if(new_icon.activeSelf){
			new_icon.SetActive(false);
		}

	}

	//制作这个item i =  制作数量
	public bool makeThisItem(int count){



		// Each pass tries all six material slots independently, so a failing slot does not stop
		// the others from being deducted; makeOK only decides whether the product is granted for
		// that pass.
		for(int i = 0 ; i < count ; i++){

			bool makeOK = true;

			//扣除原料
			if(!delMaterial(makeItemBase.key_1 , makeItemBase.count_1)){
				makeOK = false;
			}
			if(!delMaterial(makeItemBase.key_2 , makeItemBase.count_2)){
				makeOK = false;
			}
			if(!delMaterial(makeItemBase.key_3 , makeItemBase.count_3)){
				makeOK = false;
			}
			if(!delMaterial(makeItemBase.key_4 , makeItemBase.count_4)){
				makeOK = false;
			}
			if(!delMaterial(makeItemBase.key_5 , makeItemBase.count_5)){
				makeOK = false;
			}
			if(!delMaterial(makeItemBase.key_6 , makeItemBase.count_6)){
				makeOK = false;
			}

			if(makeOK){
				
				// The alert fires only on the first pass, so a batch of 5 shows one message; if
				// pass 0 fails, no alert appears.
				if(i == 0){
					MyGameGolbal.vGameingUIRoot.showAlertTxt("制作成功" , 0.5f);
				}

				//生成制造道具
				CollectObj newCollectObj = new CollectObj(makeItemBase.item_key , makeItemBase.make_count , null);

				MyGameGolbal.playerObj.itemListObj.pickItem(newCollectObj , false , true , true , false);

				MyGameGolbal.vGameingUIRoot.showMakeInfo(this);


				// Toggling the box off and then on makes Unity run OnDisable and OnEnable on its
				// components.
				if(newCollectObj.data_key == "boom1"){
					MyGameGolbal.playerViewJs.box.SetActive(false);
					MyGameGolbal.playerViewJs.box.SetActive(true);
				}

				//-------更新任务
				if(newCollectObj.baseData.type == 1){
					//检测制作药品类型任务
					MyGameGolbal.playerObj.questListObj.check_one_quest_progress(11 , makeItemBase.make_count , 0);

					MyGameGolbal.playerObj.achieveListObj.check_Achieve_make_heal_count(makeItemBase.make_count);
				}else if(newCollectObj.baseData.type == 2){
					//检测制作食物品类型任务
					MyGameGolbal.playerObj.questListObj.check_one_quest_progress(11 , makeItemBase.make_count , 0);

					MyGameGolbal.playerObj.achieveListObj.check_Achieve_make_food_count(makeItemBase.make_count);
				}else if(newCollectObj.baseData.type == 4 || newCollectObj.baseData.type == 7){
					//成就检测
					MyGameGolbal.playerObj.achieveListObj.check_Achieve_make_equip_count();

					//成就检测
					if(newCollectObj.baseData.type == 7){
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_make_group_equip(newCollectObj , makeItemBase.group_key);
					}

				}

				//任务更新
				if(newCollectObj.baseData.type == 4){
					MyGameGolbal.playerObj.questListObj.check_one_quest_progress(10 , 1 , 0);
				}

			}


		}

		return true;
	}

	//删除材料
	private bool delMaterial(string key , int count){

		// A zero count marks an unused slot, and the other1 key is passed without touching
		// inventory; both count as satisfied.
		if(count == 0){
			return true;
		}


		if(key == "other1"){
			return true;
		}

		return MyGameGolbal.playerObj.itemListObj.delAnyItemByKey(key , count);

	}


}
