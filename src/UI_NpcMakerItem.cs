/*
 * An NPC crafting-list entry holding a recipe passed in by the caller and the item it produces.
 * updateInfo draws the icon, name and rarity color, showWorking and hideWorking toggle a busy
 * marker, and a click hands this entry to showNpcMakerInfo and makes it the one highlighted entry
 * through MyGameGolbal.last_click_npc_maker_item_js. makeThisItem deducts the recipe's materials
 * once and reports whether every slot succeeded.
 */
using UnityEngine;

public class UI_NpcMakerItem : MonoBehaviour
{
	public GameDataEditor.GDEMakeItemRootData makeItemBase;

	public GameDataEditor.GDEItemRootData itemBase;

	public UI2DSprite item_icon;

	public UI2DSprite choose_img;

	public UILabel makeItemName;

	public GameObject new_icon;

	//是否正在工作
	[HideInInspector]
	public bool isWorking = false;

	public GameObject working_icon;

	//是否是新
	[HideInInspector]
	public bool isNew = false;

	//初始化制作物品
	public void init(GameDataEditor.GDEMakeItemRootData npcMakeBase){
		makeItemBase = npcMakeBase;

		itemBase = ClacUtil.ClacTrueItemBaseData(makeItemBase.item_key);


	}

	public void hideWorking(){
		working_icon.SetActive(false);
	}

	public void showWorking(){
		
		working_icon.SetActive(true);
		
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

		if(isNew){
			new_icon.SetActive(true);
		}


	}



	//被点击的点击事件
	void OnClick() {

		// Only the previously clicked entry is un-highlighted; the global reference then points
		// here.
		if(MyGameGolbal.last_click_npc_maker_item_js != null){
			MyGameGolbal.last_click_npc_maker_item_js.hideChooseBg();
		}

		MyGameGolbal.vGameingUIRoot.showNpcMakerInfo(this);

		MyGameGolbal.last_click_npc_maker_item_js = this;

		showChooseBg();

		MyGameGolbal.vGameingUIRoot.closeBaseItemInfo();

		if(new_icon.activeSelf){
			new_icon.SetActive(false);
		}


	}

	//制作这个item
	public bool makeThisItem(){

		// All six slots are attempted in turn; makeOK turns false if any one fails, and the caller
		// gets that flag.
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



		return makeOK;
	}

	//删除材料
	private bool delMaterial(string key , int count){

		// A zero count means an empty recipe slot and other1 is not taken from inventory; both
		// report success.
		if(count == 0){
			return true;
		}


		if(key == "other1"){
			return true;
		}

		return MyGameGolbal.playerObj.itemListObj.delAnyItemByKey(key , count);

	}


}
