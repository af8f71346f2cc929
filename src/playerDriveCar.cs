/*
 * Lets the player board, drive and leave a car. driveNow parents the car to the player view, hides
 * the player sprites, zooms the camera and starts engine audio. Each physics step, FixedUpdate
 * reads keyboard or joystick input, and Move turns the accumulated speed into the player rigidbody
 * velocity. Leaving goes through driveEnd once the car is slow enough and at least one second has
 * passed. On game over, playDeadNow stops the car and reset can restore the pre-drive state.
 * Mobile stick input arrives through JoyMoveing and is reduced to a key letter by JoyMoveCheck.
 */
using UnityEngine;
using DG.Tweening;

public class playerDriveCar : MonoBehaviour {
	public GameObject car_light;
	public GameObject smoke;
	public GameObject driveOb;
	private Animator carAnim;
	private bool isInCar;
	/// <summary>
	/// Time.time at boarding; exit input is ignored for the first second after it.
	/// </summary>
	private float inCarTime;
	private int curMoveDir;
	private Vector2 moveVec;
	private Vector2 joyVec2=Vector2.zero;
	
	/// <summary>
	/// Extra speed added to the x magnitude of the velocity while a turn key is held; moveDown does
	/// the same for y.
	/// </summary>
	private float moveUp;
	private float moveDown;
	
	/// <summary>
	/// One of "W", "A", "S", "D" or empty, compared against the same letters Move checks on the
	/// keyboard.
	/// </summary>
	private string JoyKeyStr;
	
	/// <summary>
	/// Countdown during game over; while it is at or below zero, each step re-arms isResetPos, and
	/// playDeadNow sets it to 10.
	/// </summary>
	private float isPlayDeadTip;
	public GameObject deadLiZi;
	
	[HideInInspector]
	public bool isResetPos=true;
	
	private Transform initParent;
	
	void Start(){
		carAnim=GetComponent<Animator>();
		deadLiZi.SetActive(false);
		this.isResetPos=true;
		this.initParent=transform.parent;
	}
	
	void FixedUpdate(){
		if(isInCar){//time
			if(Time.time>(inCarTime+1f)){
				if(Build_Set.cur_device_type==device_type.COMPUTER){
					if(!MyGameGolbal.isFlyEventing && Input.GetKey(KeyCode.E)){
						// On computer, leaving needs moveVec exactly zero; on mobile, leaving only
						// needs |moveVec.x| below 1.
						if(moveVec==Vector2.zero){
							driveEnd();
						}else{
							if(MyGameGolbal.gb_driveCarTipShowTimes>0){
								MyGameGolbal.vGameingUIRoot.showAlertTxt("停车后，可离开车辆",2.0f);
							}
						}
					}
				}else if(Build_Set.cur_device_type==device_type.MOBILE){
					if(MyGameGolbal.is_click_talk_key){
						if(moveVec.x<1 && moveVec.x>-1){
							driveEnd();
						}else{
							if(MyGameGolbal.gb_driveCarTipShowTimes>0){
								MyGameGolbal.vGameingUIRoot.showAlertTxt("停车后，可离开车辆",2.0f);
							}
						}
						// The tap flag is cleared here, so one tap is handled once whether or not
						// it led to an exit.
						MyGameGolbal.is_click_talk_key=false;
					}
				}
			}//time
		}//in car
		
		if(isInCar){
			if(!MyGameGolbal.isGameOver){
				if(Build_Set.cur_device_type==device_type.COMPUTER){
					Move();
				}else if(Build_Set.cur_device_type==device_type.MOBILE){
					JoyMoveCheck();
					Move();
				}
			}
		}//in car
		
		if(MyGameGolbal.isGameOver){
			if(isPlayDeadTip<=0){
				this.isResetPos=true;
				joyVec2=Vector2.zero;
				if(isInCar){
					playDeadNow();
				}
			}
			
			isPlayDeadTip-=Time.fixedDeltaTime;
		}
	}//FixedUpdate
	
	private void playDeadNow(){
		isPlayDeadTip=10;
		carAnim.SetFloat("changeSpeed",0);
		deadLiZi.SetActive(true);
		
		if(Build_Set.cur_device_type==device_type.MOBILE){
			MyGameGolbal.mainCamera.DOOrthoSize(Consts.CameraSize_mobile,0.9f);
			MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.transform.DOScale(new Vector3(0.7f,0.7f,1),0.9f);
		}else if(Build_Set.cur_device_type==device_type.COMPUTER){
			MyGameGolbal.mainCamera.DOOrthoSize(Consts.CameraSize_computer,0.9f);
			MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.transform.DOScale(new Vector3(0.7f,0.7f,1),0.9f);
		}
		
		smoke.SetActive(false);
		AudioController.Stop("drive_car_loop",2);
	}
	
	public void reset(){
		// Undoes driveNow without restoring the player sprites or moving the player out; it runs
		// only while driving and when isResetPos is set.
		if(isInCar && this.isResetPos){
			MyGameGolbal.gb_driveCarTipShowTimes--;
			
			driveOb.SetActive(false);
			
			MyGameGolbal.isDrive=false;
			MyGameGolbal.curDrive=null;
			isInCar=false;
			inCarTime=0;
			moveVec=Vector2.zero;
			joyVec2=Vector2.zero;
			
			MyGameGolbal.vGameingUIRoot.driveCar(false);
			
			transform.SetParent(this.initParent);
			
			MyGameGolbal.proCam2d.OffsetX=0;
			MyGameGolbal.proCam2d.OffsetY=0;
			
			carAnim.SetFloat("changeSpeed",0);
			this.GetComponentInChildren<M_Can_Talk>().reset();
			
			if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.mainCamera.DOOrthoSize(Consts.CameraSize_mobile,0.9f);
				MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.transform.DOScale(new Vector3(0.7f,0.7f,1),0.9f);
			}else if(Build_Set.cur_device_type==device_type.COMPUTER){
				MyGameGolbal.mainCamera.DOOrthoSize(Consts.CameraSize_computer,0.9f);
				MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.transform.DOScale(new Vector3(0.7f,0.7f,1),0.9f);
			}
			
			deadLiZi.SetActive(false);
		}
	}
	
	public void driveNow(){
		MyGameGolbal.playerViewJs.closeSkillBlockEffect();
		
		this.isResetPos=false;
		
		driveOb.SetActive(true);
		
		if(MyGameGolbal.gb_driveCarTipShowTimes>0){
			if(Build_Set.cur_device_type==device_type.COMPUTER){
				MyGameGolbal.vGameingUIRoot.showAlertTxt("按[02D014]D键[-]加速前进",3.0f);
			}else if(Build_Set.cur_device_type==device_type.MOBILE){
				MyGameGolbal.vGameingUIRoot.showAlertTxt("通过[02D014]摇杆[-]控制汽车前进",3.0f);
			}
		}
		
		MyGameGolbal.isDrive=true;
		MyGameGolbal.curDrive=this;
		isInCar=true;
		inCarTime=Time.time;
		car_light.SetActive(true);
		
		MyGameGolbal.playerViewJs.v_playerInput.playerDir=8;
		MyGameGolbal.playerViewJs.v_playerInput.playIdleAnim(true);
		MyGameGolbal.vGameingUIRoot.driveCar(true);
		
		MyGameGolbal.playerViewJs.hidePet();
		
		// The car is parented to the player view. The player is then moved onto the car, and the
		// car is zeroed locally, so both end at the car's old position.
		transform.SetParent(MyGameGolbal.playerView.transform);
		MyGameGolbal.playerView.transform.position=transform.position;
		
		transform.localPosition=Vector3.zero;
		
		AudioController.Stop("playerMove1");
		AudioController.Stop("drive_car_start");
		AudioController.Stop("drive_car_loop",2);
		AudioController.Play("drive_car_start");
		
		// The loop sound starts only if the player is still in the car one second later.
		MyGameGolbal.globalTimeline.Plan(1.0f,()=>{
			if(isInCar){
				AudioController.Play("drive_car_loop");
			}
		});
		
		MyGameGolbal.proCam2d.OffsetX=0.4f;
		MyGameGolbal.proCam2d.OffsetY=-0.2f;
		
		MyGameGolbal.mainCamera.DOOrthoSize(3.6f,0.9f);
		MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.transform.DOScale(Vector3.one,0.9f);
		
		
		// DOKill stops any running colour tween, so the alpha-0 colours set here are not
		// overwritten.
		MyGameGolbal.playerViewJs.sp.DOKill(false);
		MyGameGolbal.playerViewJs.sp.color=new Color(1,1,1,0);
		
		if(MyGameGolbal.playerViewJs.playerHandSp!=null){
			MyGameGolbal.playerViewJs.playerHandSp.DOKill(false);
			MyGameGolbal.playerViewJs.playerHandSp.color=new Color(1,1,1,0);
			
			if(MyGameGolbal.playerViewJs.playerHand_A_Sp!=null){
				MyGameGolbal.playerViewJs.playerHand_A_Sp.DOKill(false);
				MyGameGolbal.playerViewJs.playerHand_B_Sp.DOKill(false);
				MyGameGolbal.playerViewJs.playerHand_A_Sp.color=new Color(1,1,1,0);
				MyGameGolbal.playerViewJs.playerHand_B_Sp.color=new Color(1,1,1,0);
			}
		}
		
		for(int i=0;i<MyGameGolbal.playerViewJs.hurtLightArr.Length;i++){
			MyGameGolbal.playerViewJs.hurtLightArr[i].color=new Color(1,1,1,0);
		}
		
		isPlayDeadTip=0;
		
		
	}//drive
	
	
	/// <summary>
	/// Each exit lowers gb_driveCarTipShowTimes, so the driving hints stop showing once it reaches
	/// zero.
	/// </summary>
	public void driveEnd(){
		MyGameGolbal.gb_driveCarTipShowTimes--;
		
		driveOb.SetActive(false);
		
		MyGameGolbal.isDrive=false;
		MyGameGolbal.curDrive=null;
		car_light.SetActive(false);
		isInCar=false;
		inCarTime=0;
		moveVec=Vector2.zero;
		MyGameGolbal.vGameingUIRoot.driveCar(false);
		
		transform.SetParent(this.initParent);
		
		MyGameGolbal.playerViewJs.showPet();
		// The player is placed at the car's child "outCarPos" rather than at the car itself.
		MyGameGolbal.playerViewJs.setPlayerPos(transform.Find("outCarPos").position,2);
		
		
		MyGameGolbal.proCam2d.OffsetX=0;
		MyGameGolbal.proCam2d.OffsetY=0;
		
		
		MyGameGolbal.playerViewJs.sp.color=Color.white;
		if(MyGameGolbal.playerViewJs.playerHandSp!=null){
			MyGameGolbal.playerViewJs.playerHandSp.color=Color.white;
			
			if(MyGameGolbal.playerViewJs.playerHand_A_Sp!=null){
				MyGameGolbal.playerViewJs.playerHand_A_Sp.color=Color.white;
				MyGameGolbal.playerViewJs.playerHand_B_Sp.color=Color.white;
			}
		}
		
		this.GetComponentInChildren<M_Can_Talk>().reset();
		
		if(Build_Set.cur_device_type==device_type.MOBILE){
			MyGameGolbal.mainCamera.DOOrthoSize(Consts.CameraSize_mobile,0.9f);
			MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.transform.DOScale(new Vector3(0.7f,0.7f,1),0.9f);
		}else if(Build_Set.cur_device_type==device_type.COMPUTER){
			MyGameGolbal.mainCamera.DOOrthoSize(Consts.CameraSize_computer,0.9f);
			MyGameGolbal.playerViewJs.game_shadow_sp.gameObject.transform.DOScale(new Vector3(0.7f,0.7f,1),0.9f);
		}
		
		AudioController.Stop("drive_car_loop",2);
		
	}//end
	
	/// <summary>
	/// Stores the stick vector only while driving; JoyMoveCheck consumes it on the next physics
	/// step.
	/// </summary>
	public void JoyMoveing(Vector2 joyVec2){
		if(this.isInCar){
			this.joyVec2=joyVec2;
		}
	}
	
	public void JoyMoveCheck(){
		float moveAngle=-1.0f;
		if(joyVec2!=Vector2.zero){
			var from_who=new Vector3(joyVec2.x,joyVec2.y,0)-Vector3.zero;
			
			// The stick direction becomes a z rotation, and reading eulerAngles.z back gives an
			// angle in 0–360. For example, (0.5,0.5) gives 45 → "W", (0,1) gives 90 → "A", (0,-1)
			// gives 270 → "S", and (1,0.1) gives about 5.7 → "D".
			MyGameGolbal.playerViewJs.rotateTipPb.transform.rotation=Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(from_who.y,from_who.x)*Mathf.Rad2Deg));
			
			moveAngle=MyGameGolbal.playerViewJs.rotateTipPb.transform.rotation.eulerAngles.z;
		
			if(moveAngle>=15 && moveAngle<90){
				this.JoyKeyStr="W";
			}else if(moveAngle>=90 && moveAngle<190){
				this.JoyKeyStr="A";
			}else if(moveAngle>=190 && moveAngle<330){
				this.JoyKeyStr="S";
			}else if(moveAngle>=330 && moveAngle<360){
				this.JoyKeyStr="D";
			}else if(moveAngle>=0 && moveAngle<15){
				this.JoyKeyStr="D";
			}
		}else{
			this.JoyKeyStr="";
		}
		
		
		// The vector is cleared after each check, so the stick must keep reporting or the key
		// letter becomes empty next step.
		joyVec2=Vector2.zero;
		
	}
	
	/// <summary>
	/// Runs once per physics step. D adds 0.08 to x and subtracts 0.04 from y, and A does the
	/// reverse. Holding D for 125 steps reaches the clamps of x=10 and y=-5.
	/// </summary>
	private void Move(){
		int moveDir=0;
		float moveX=0.08f;
		float moveY=0.04f;
		
		if(Input.GetKey(KeyCode.D) || JoyKeyStr=="D"){
			moveVec.x+=moveX;
			moveVec.y-=moveY;
			moveDir=1;
		}else if(Input.GetKey(KeyCode.A) || JoyKeyStr=="A"){
			moveVec.x-=moveX;
			moveVec.y+=moveY;
			moveDir=2;
		}
		
		if(moveVec.x>10){
			moveVec.x=10;
		}else if(moveVec.x<-3){
			moveVec.x=-3;
		}
		
		if(moveVec.y<-5){
			moveVec.y=-5;
		}else if(moveVec.y>1.5f){
			moveVec.y=1.5f;
		}
		
		
		//==turn up
		if(moveVec.x>0){//向前
			// Going forward faster than x=2, W grows moveUp by 0.2 per step up to 3.5, and S grows
			// moveDown by 0.2 per step up to 1.75; otherwise each decays at the same rate.
			if(Input.GetKey(KeyCode.W)  || JoyKeyStr=="W"){
				if(moveVec.x>2){
					moveUp+=(moveX*2.50f);
					if(moveUp>3.5f){
						moveUp=3.5f;
					}
					
					moveDir=3;
				}else{
					moveUp-=(moveX*2.50f);
					if(moveUp<0){
						moveUp=0;
					}
				}
				
			}else{
				moveUp-=(moveX*2.50f);
				if(moveUp<0){
					moveUp=0;
				}
			}
			
			if(Input.GetKey(KeyCode.S)   || JoyKeyStr=="S"){
				if(moveVec.x>2){
					moveDown+=moveY*5;
					if(moveDown>1.75f){
						moveDown=1.75f;
					}
					
					moveDir=4;
				}else{
					moveDown-=moveY*5;
					if(moveDown<0){
						moveDown=0;
					}
				}
				
			}else{
				moveDown-=moveY*5;
				if(moveDown<0){
					moveDown=0;
				}
			}
			
			
		}else if(moveVec.x<0){//向后
			// Going backward faster than x=-1, W grows moveDown by 0.104 per step up to 1.2, and S
			// grows moveUp by 0.104 per step up to 2.6.
			if(Input.GetKey(KeyCode.W)  || JoyKeyStr=="W"){
				if(moveVec.x<-1){
					moveDown+=(moveY*2.60f);
					if(moveDown>1.2f){
						moveDown=1.2f;
					}
					
					moveDir=3;
				}else{
					moveDown-=(moveY*2.60f);
					if(moveDown<0){
						moveDown=0;
					}
				}
				
			}else{
				moveDown-=(moveY*2.60f);
				if(moveDown<0){
					moveDown=0;
				}
			}
			
			if(Input.GetKey(KeyCode.S)   || JoyKeyStr=="S"){
				if(moveVec.x<-1){
					moveUp+=moveX*1.30f;
					if(moveUp>2.6f){
						moveUp=2.6f;
					}
					
					moveDir=4;
				}else{
					moveUp-=moveX*1.30f;
					if(moveUp<0){
						moveUp=0;
					}
				}
				
			}else{
				moveUp-=moveX*1.30f;
				if(moveUp<0){
					moveUp=0;
				}
			}
			
		}
		
		//==turn up
		
		
		//===slow down
		if( (moveVec.x>0 && (moveDir==0 || moveDir==2)) ||
			(moveVec.x<0 && (moveDir==0 || moveDir==1)) 
		){
			// Braking applies when no drive key is held or the opposite one is. It eases x toward
			// 0 by 0.16 and y toward 0 by 0.08 per step. A held turn key sets moveDir to 3 or 4,
			// which also skips braking.
			if(moveVec.x>0){
				moveVec.x-=moveX*2.0f;
				if(moveVec.x<0){
					moveVec.x=0;
				}
			}else if(moveVec.x<0){
				moveVec.x+=moveX*2.0f;
				if(moveVec.x>0){
					moveVec.x=0;
				}
			}
			
			if(moveVec.y<0){
				moveVec.y+=moveY*2.0f;
				if(moveVec.y>0){
					moveVec.y=0;
				}
			}else if(moveVec.y>0){
				moveVec.y-=moveY*2.0f;
				if(moveVec.y<0){
					moveVec.y=0;
				}
			}
		}
		//===slow down
		
		float moveX2=moveVec.x;
		// The boosts extend the magnitude in the current direction. For example, moveVec (10,-5)
		// with moveUp 3.5 gives x 13.5, which the animator then sees as changeSpeed 6.75.
		if(moveVec.x>0){
			moveX2=moveVec.x+moveUp;
		}else if(moveVec.x<0){
			moveX2=moveVec.x-moveUp;
		}
		
		float moveY2=moveVec.y;
		if(moveVec.y<0){
			moveY2=moveVec.y-moveDown;
		}else if(moveVec.y>0){
			moveY2=moveVec.y+moveDown;
		}
		
		Vector2 finalVec=new Vector2(moveX2,moveY2);
		carAnim.SetFloat("changeSpeed",0.5f*moveX2);
		
		MyGameGolbal.playerViewJs.rig.velocity=finalVec;
		

		// Smoke turns on when moving forward and turns off only when x is exactly zero.
		if(moveX2>0 && !smoke.activeSelf){
			smoke.SetActive(true);
		}else if(moveX2==0 && smoke.activeSelf){
			smoke.SetActive(false);
		}

		// The exit button is offered below the same |x|<1 speed that mobile uses to allow leaving.
		if(moveX2<1 && moveX2>-1){
			if(!MyGameGolbal.isFlyEventing){
				MyGameGolbal.vGameingUIRoot.showBtnDriveCar();
			}
		}else{
			MyGameGolbal.vGameingUIRoot.hideBtnDriveCar();
		}
	}
}
