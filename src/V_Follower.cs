/*
 * Mirrors a follower to match its sideways movement, and moves it back beside the player when it
 * strays. Update runs two countdowns: the flip check samples x every 0.1 s, and once a second the
 * distance to the player is tested, with anything beyond 10 moved to an offset from the player's
 * box.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class V_Follower :MonoBehaviour{ 
	public Animator anim; 
	[HideInInspector]public string curImgDir="left"; 
	[HideInInspector]public bool isFlip = false;  
	[HideInInspector] public BehaviorDesigner.Runtime.BehaviorTree ai;  
	
	[HideInInspector]public GameObject followTar;	//跟随的对象
	private float initScale;
	private Vector3 lastPos;
	private float checkFlipTimeTip = 0.05f;
	/// <summary>
	/// -9999 means no sample has been taken yet, so the first check only records x and sets the
	/// direction to left.
	/// </summary>
	private float lastX = -9999;
	private float checkFarFromTip = 1f;
	
	void Start(){
		initScale = transform.localScale.x ;  
		ai = GetComponent<BehaviorDesigner.Runtime.BehaviorTree>(); 
	}
	void Update(){
		checkFlipX(); 
		checkFarFromTip -= Time.deltaTime;
		if(checkFarFromTip <= 0){
			checkFarFromTip = 1f;
			float distance  = Util.fromToPlayer(transform.position);  
			if(distance > 10){
				ai.enabled = false;
				transform.position = MyGameGolbal.playerViewJs.box.transform.position + new Vector3(-0.2f ,0.2f,0);
				ai.enabled = true; 
			}
		}
	}
	private void checkFlipX(){
		checkFlipTimeTip -= Time.deltaTime ;
		if(checkFlipTimeTip <= 0){	
			checkFlipTimeTip = 0.1f;
		 	float curX ; 
			Vector3 pos = transform.position;
		 	curX = pos.x;
			if(lastX == -9999){
				lastX = curX;
				curImgDir = "left" ;  
			}else{   
				float dis = curX- lastX; 
			 	// A move under 0.03 in either direction leaves the facing unchanged, so small
			 	// jitter does not flip the sprite.
			 	if(dis > 0.03f && curImgDir == "left"){	//左往右
					FlipX();
			 		curImgDir = "right"; 
			  	}
			 	if(dis < -0.03f && curImgDir == "right"){	//右往左
					FlipX();
			 		curImgDir= "left" ;
			  	} 
				lastX =  curX;
			}
		}
	}
	/// <summary>
	/// This is called before curImgDir changes, so it reads the old direction. Moving right from
	/// "left" gives scale -initScale and isFlip true.
	/// </summary>
	private void FlipX(){
		if(curImgDir == "right"){
			transform.localScale = new Vector3(initScale,initScale,1);
			isFlip = false;
		}else{
			transform.localScale = new Vector3(-initScale,initScale,1);
			isFlip = true;
		}  
	} 
}
