/*
 * A leaderboard row: init stores the player id, wires the view button and fills rank badge, name
 * and level. The view button requests that player's data from PlayFab through MyPlayFabUtil, and
 * the two callbacks close the loading animation and re-enable the button once the request ends.
 */
using UnityEngine;
using System;
using PlayFab.ClientModels;
using PlayFab;

public class UI_RankItem : MonoBehaviour
{
	//排名
	public UI2DSprite rank_bg;
	public UILabel rank_txt;
	public UILabel name_txt;
	public UILabel lv_txt;

	//查看按钮
	public UIButton viewBtn;
	private string player_id;

	//初始化
	public void init(string name , int idx , int lv,string player_id){
		this.player_id = player_id;

		//按钮
		UIEventListener.Get(viewBtn.gameObject).onClick = clickViewBtn;


		updateInfo(name , idx , lv);
	}

	//更新数据
	public void updateInfo(string name , int idx , int lv){

		string backUrl = "rank_bg";

		// Ranks 1 to 3 use their own badge sprite, for example rank_2, and hide the number label;
		// other ranks use rank_bg with the number.
		if(idx <= 3){
			backUrl = "rank_" + idx;

			rank_txt.gameObject.SetActive(false);
		}
		

		Sprite rank_s;
		
		var itemUrl = "Res_Texture/rank/" + backUrl;
		
		rank_s = Resources.Load(itemUrl, typeof(Sprite)) as Sprite;
		
		rank_bg.nextSprite = rank_s;


		rank_txt.text = idx.ToString();

		if(name == string.Empty || name == "NULL" || name == null){
			name = "神秘组织";
		}

		name_txt.text = name + "的避难所";
		lv_txt.text = "等级: " + lv;
	}

	//查看其他玩家信息
	private void clickViewBtn(GameObject btn){
		AudioController.Play("ui_click");

		if(player_id == null){
			MyGameGolbal.vGameingUIRoot.showAlertTxt("暂时无法获得该玩家信息", 2f);

		}else{

			//读取玩家数据
			MyPlayFabUtil.getPlayerData(player_id , getPlayerDataSucc , getPlayerDataErr);

			

			MyGameGolbal.vGameingUIRoot.showUiLoadingAnim();

			// Stays disabled until a callback runs, so a second request can't start while one is
			// pending.
			viewBtn.isEnabled = false;
		}
		
		
		
	}
	//读取排行数据成功
	public void getPlayerDataSucc(GetUserDataResult result){

		MyGameGolbal.vGameingUIRoot.hideUiLoadingAnim();

		// An empty data set is handled like a player that cannot be found.
		if (result.Data.Count < 1){

			MyGameGolbal.vGameingUIRoot.showAlertTxt("暂时无法获得该玩家信息", 2f);

			viewBtn.isEnabled = true;
						
			return;
		}


		//打开其他玩家基础城市信息
		MyGameGolbal.vGameingUIRoot.openOtherPlayerBaseCityInfo(result.Data);


		viewBtn.isEnabled = true;

	}


	//读取排行数据失败
	public void getPlayerDataErr(PlayFabError error){
		MyGameGolbal.vGameingUIRoot.hideUiLoadingAnim();

		MyGameGolbal.vGameingUIRoot.showErrTxt("刷新列表失败", 2f);

		viewBtn.isEnabled = true;
	}




}
