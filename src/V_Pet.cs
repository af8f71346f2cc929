/*
 * Drives a pet sprite each frame. It faces the pet left or right by sampling its horizontal
 * movement. It removes a chosen pickup item from the shared floor list four seconds after the item
 * is set. For the player's pet, it asks the player view to reset the pet's position when the pet
 * is more than 10 units away. The call methods map the pet kind to an audio clip.
 */
using UnityEngine;
using DG.Tweening;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class V_Pet : MonoBehaviour {

	//当前宠物命名牌
	public Pet_All_Pb prefab_Name;

	public Animator anim;

	/// <summary>
	/// Positive x scale read in Start; FlipX mirrors the sprite by negating it.
	/// </summary>
	private float initScale;

	[HideInInspector]public bool isFlip = false;

	[HideInInspector]public BehaviorTree ai=null;

	private V_Collect tarItem;

    
    //动态加载的名字
    public string action_set_str = string.Empty;

	private float checkFlipTimeTip=0.05f;

	private Vector3 lastPos;
	/// <summary>
	/// -9999 means no sample yet, so the first check only records the position.
	/// </summary>
	private float lastX=-9999;

	[HideInInspector]public GameObject followTar;

	[HideInInspector]public string curImgDir="right";

	/// <summary>
	/// Starts at 999 so the Update countdown stays idle until goPickItem sets it to 0.
	/// </summary>
	private float pickTime=999;

	private float checkFarFromTip=1;

	public bool isPlayerPet=true;

    void Start ()
    {
        initScale = transform.localScale.x;
    }

	public void initAi(){
		ai = GetComponent<BehaviorTree>();


	}

	public void goPickItem(V_Collect v_item){
		
		// Passing the current item again does not restart its timer.
		if (v_item != tarItem) {

			pickTime = 0;
		
			tarItem = v_item;
		}
	}

	/// <summary>
	/// Pet kinds not listed here play no sound.
	/// </summary>
	public void PetCall() {
		if (prefab_Name == Pet_All_Pb.pet_cat_1) {
			AudioController.Play("pet_cat_call");
		} else if (prefab_Name == Pet_All_Pb.pet_dog_1 || prefab_Name == Pet_All_Pb.pet_dog_2) {
			AudioController.Play("pet_dog_call");
		}
		else if (prefab_Name == Pet_All_Pb.pet_4) {
			AudioController.Play("pet_ke_ji");
		}
		else if (prefab_Name == Pet_All_Pb.pet_5) {
			AudioController.Play("pet_kong_long");
		}
		else if (prefab_Name == Pet_All_Pb.pet_6) {
			AudioController.Play("pet_lie_bao");
		}
		else if (prefab_Name == Pet_All_Pb.pet_7) {
			AudioController.Play("pet_xiong_mao");
		}
		else if (prefab_Name == Pet_All_Pb.pet_8) {
			AudioController.Play("pet_wu_gui");
		}
		else if (prefab_Name == Pet_All_Pb.pet_9) {
			AudioController.Play("pet_mao_tou_ying");
		}
		else if (prefab_Name == Pet_All_Pb.pet_10) {
			AudioController.Play("pet_zhuo_mu_niao");
		}
	}

	public void PetCall2() {
		if (prefab_Name == Pet_All_Pb.pet_5) {
			AudioController.Play("pet_kong_long_2");
		}
		else if (prefab_Name == Pet_All_Pb.pet_10) {
			AudioController.Play("pet_zhuo_mu_niao_2");
		}
	}

	void Update(){

		checkFlipX();

		if (pickTime < 4) {

			pickTime += Time.deltaTime;

			if (pickTime >= 4 && tarItem != null) {

				MyGameGolbal.dropItemInFloorArr.Remove (tarItem);

				tarItem = null;
			}
		}

		checkFarFromTip -= Time.deltaTime;

		// Runs about once per second, and only for the player's pet.
		if (checkFarFromTip <= 0 && isPlayerPet) {
			checkFarFromTip = 1;
			float dis = Util.fromToPlayer (transform.position);
			if (dis > 10f) {

				MyGameGolbal.playerViewJs.resetPetPos (false);

			}
		}
	}

	void checkFlipX(){

		checkFlipTimeTip -= Time.deltaTime;

		if (checkFlipTimeTip <= 0) {

			// The first check fires after 0.05 s, and later checks every 0.1 s.
			checkFlipTimeTip = 0.1f;

			float curX = transform.position.x;

			if(lastX==-9999){

				lastX = curX;

				return;
			}

			float disX = curX - lastX;

			// Moves under 0.03 units are ignored. For example, going from 1.00 to 1.05 while
			// facing left flips the pet to face right.
			if (disX > 0.03f && curImgDir == "left") {
				
				FlipX();

				curImgDir = "right";
			} else if (disX < -0.03f && curImgDir == "right") {
				
				FlipX();

				curImgDir = "left";
			}

			lastX = curX;
		} 
	}

	void FlipX(){
		// Runs before curImgDir is updated, so "left" here means the pet is turning to face right.
		if (curImgDir == "left") {

			transform.localScale = new Vector3 (initScale, initScale, 1);

			isFlip = false;
		} else {

			transform.localScale = new Vector3 (-initScale, initScale, 1);

			isFlip = true;
		}
	}

	

}
