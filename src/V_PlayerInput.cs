/*
 * Turns keyboard and mouse input, or an on-screen joystick vector, into player movement, one of
 * eight facing directions, weapon switching, reload and Q actions, and it drives the body and hand
 * Animators to match. FixedUpdate first checks the global game state (game over, guide playback,
 * driving, an open window, freeze or dizzy). On the PE device type it then calls MouseDirection
 * before Move, and on mobile it calls JoyMoveCheck, which consumes the vector that JoyMoveing
 * stored. Two fields carry the direction state between methods: playerDir is where the player
 * faces and curMoveDir is where the player moves. Both count 1–8 counterclockwise from right in
 * 45° sectors, so 1 is right, 3 is up, 5 is left and 7 is down. Animation clip names are built
 * from playerDir through getAnimStartName plus a weapon suffix. checkSpeedAndFlip reverses
 * playback when facing opposes movement and mirrors the sprite for the right-facing directions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class V_PlayerInput : MonoBehaviour
{		
	/// <summary>
	/// Facing sector, 1–8, shared by the animation-name builders and checkHandAngel; it starts at
	/// 3, which is up.
	/// </summary>
	[HideInInspector]
	public int playerDir = 3;
	/// <summary>
	/// Movement sector in the same 1–8 numbering; it stays -1 until the first movement input.
	/// </summary>
	[HideInInspector]
	public int curMoveDir = -1;
	/// <summary>
	/// Time.time value before which changeCurUseWeapon refuses another switch.
	/// </summary>
	[HideInInspector]
    public float canClickTime;
    /// <summary>
    /// Its screen position is the origin that dirToOneObject aims from.
    /// </summary>
    public Transform blood;
    private Rigidbody2D rig;
    /// <summary>
    /// Latest joystick vector, written by JoyMoveing, then read and cleared by JoyMoveCheck on the
    /// next physics step.
    /// </summary>
    private Vector2 joyVec2;
    /// <summary>
    /// Facing angle in degrees, normalised to [0,360) by reading it back from rotateTipPb;
    /// JoyMoveCheck sets -1 when there is no joystick input so that no sector matches.
    /// </summary>
    float faceAngel;
    float moveSpeed;
    private Animator anim;
    public GameObject reloadEffect;
    /// <summary>
    /// When true, the next playMoveAttackAnim restarts the body move clip from frame 0. It is set
    /// whenever movement starts or the facing sector changes.
    /// </summary>
    private bool isChangeMoveAnimTip = true;
    /// <summary>
    /// Rotated to the aim angle each time the facing is computed; its euler z is read back as
    /// faceAngel.
    /// </summary>
    public GameObject rotateTipPb;
	/// <summary>
	/// Slot last chosen through changeCurUseWeapon; it starts at 0, so choosing slot 0 before any
	/// other slot is ignored.
	/// </summary>
	private int lastWeaponNum;
    //记录玩家角色是否在移动
    [HideInInspector]
    public bool isMoveing;
    // Use this for initialization
    void Start()
    {    
        // Cached once here; every animation and movement method below dereferences rig or anim
        // without a null check.
        rig = transform.GetComponent<Rigidbody2D>();
        anim = transform.GetComponent<Animator>();
    }

    /// <summary>
    /// 务巠巠巠巠巠巠永远不准巠巠巠巠巠巠改巠巠巠巠巠Update而巠巠巠用 my_update巠巠巠巠巠巠巠与Update巠巠巠巠巠巠互巠巠巠巠巠巠扰
    /// </summary>
    void FixedUpdate()
    {
        if (MyGameGolbal.isGameOver)
        {//遊戯結束後執行巠巠巠巠巠巠
            return;
        }
        if (MyGameGolbal.isGuide == EnumTypes.guideState.play_draw)
        {//播放繪製動画巠巠時，巠巠巠巠操控角色移動
            return;
        }
        if (MyGameGolbal.isDrive) {//玩家巠巠駕馭motocycle
            return;
        }
        if (MyGameGolbal.vGameingUIRoot == null)
        {
            return;
        }
        if (MyGameGolbal.vGameingUIRoot.isOpenAnyWindow) {//打開任一窗口後巠巠巠巠巠巠巠巠操控玩家角色
            return;
        }
		// Weapon keys, reload and Q are handled before the freeze and dizzy check, so they still
		// work while the player cannot move.
		NumberButton ();
		changeDanjia ();

		checkQ ();
		if (MyGameGolbal.gb_is_freeze_ing || MyGameGolbal.gb_is_dizzy_ing) {//冰凍狀態巠巠巠暈眩狀態不准巠巠操控角色
			return;
		}
        // On PE the aim is computed before Move, so that Move's playMoveAnim builds its clip name
        // from this step's playerDir.
        if (Build_Set.cur_device_type == device_type.PE)
        {
            MouseDirection();
            Move();
        }
        else if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            JoyMoveCheck();
        }
    }

	private void checkQ()
	{//按下q直接使用
		// GetKey is true on every step while Q is held, so useQ is called repeatedly until the key
		// is released, unless the bag is open.
		if (Input.GetKey(KeyCode.Q))
		{
			if (MyGameGolbal.vGameingUIRoot.uiBagObj.activeSelf)
			{
				return;
			}
			MyGameGolbal.vGameingUIRoot.useQ();
		}
	}

	private void changeDanjia()
	{//<br>巠巠巠巠巠按下r進行更换繢巠巠巠9巠22巠<br>
		// Like Q, holding R calls changeDanjia on every physics step.
		if (Input.GetKey(KeyCode.R)) {
			MyGameGolbal.playerViewJs.changeDanjia ();
		}
	}

	/// <summary>
	/// Switches to weapon slot num (0–2). A negative num, the slot already held, an empty slot, an
	/// open bag, or a switch still on cooldown changes nothing; the cooldown case only shows a
	/// message.
	/// </summary>
	public void changeCurUseWeapon(int num)
	{
		if (MyGameGolbal.vGameingUIRoot.uiBagObj.activeSelf)
		{
			return;
		}
		if (num >= 0) {
			if (lastWeaponNum == num) {//如果巠巠巠巠巠巠巠一個武器巠巠巠巠保持狀態不巠巠巠
				return;
			}
            if (MyGameGolbal.playerObj.weaponListObj.weaponArr[num] == null) {//卡牌武器為空，不巠巠巠切巠
                return;
            }
			// Example: if the cooldown constant is 1 and a switch happens at Time.time 10,
			// canClickTime becomes 11, so a press at 10.5 shows the wait message instead.
			if (Time.time > canClickTime) {
				// Cancels a reload that is in progress, so the new weapon does not finish
				// reloading the old one.
				if (MyGameGolbal.playerViewJs.isDanjiaing) {//正巠巠巠巠中巠巠換武器
					MyGameGolbal.playerViewJs.isDanjiaing = false;
					MyGameGolbal.playerViewJs.reloadAnim.gameObject.SetActive (false);
				}
				canClickTime = Consts.const_delay_change_weapon_cd + Time.time;
				// Ends the attack of the weapon being left. Slot 0 ends a melee attack and resets
				// its combo to the first hit; any other slot ends shooting.
				if (lastWeaponNum == 0) {
					if (MyGameGolbal.playerViewJs.isNearAtking) {//巠巠巠巠巠巠巠巠遒巠巠巠巠巠巠巠巠
						MyGameGolbal.playerViewJs.NearAttackEnd ();
						MyGameGolbal.playerViewJs.isFirstAttack = 1;
					}
				} else {
					if (MyGameGolbal.playerViewJs.isShooting) {//恢巠巠巠巠終了射巠
						MyGameGolbal.playerViewJs.ShootEnd ();
					}
				}
				lastWeaponNum = num;
				// The order matters: the new weapon must be current before the hand animation and
				// idle clip are chosen, because both read the current weapon.
				MyGameGolbal.playerObj.weaponListObj.setCurWeapon (num);
				MyGameGolbal.playerViewJs.updateHandAnimByWeapon (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.baseData.pb_key,true);
				// Passing true forces the idle clip to restart even when the body is not in its
				// move state, so the new weapon's hand clip appears at once.
				playIdleAnim (true);
				if (num == 0) {
					AudioController.Play ("near_1");
				} else if (num == 1) {
					AudioController.Play ("glock_reload_over");			
				} else if (num == 2) {
					AudioController.Play ("ak_reload_over");
				}

				// Starts a reload right away when the newly selected weapon's magazine is empty.
				if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.danJiaCount == 0) {
					MyGameGolbal.playerViewJs.changeDanjia ();
				}
            }
            else {
				// The cooldown constant is put into the text, and 2 is passed as the second
				// argument to showErrTxt.
				if(MyGameGolbal.vGameingUIRoot!=null)MyGameGolbal.vGameingUIRoot.showErrTxt("等待" + Consts.const_delay_change_weapon_cd + "秒可以再次更换武器。",2);
			}
		}
	}

	/// <summary>
	/// 0-9数字键位
	/// </summary>
	private void NumberButton()
	{
		// Priority is Alpha1, then Alpha2, then Alpha3. When none is held, -1 is passed, which
		// changeCurUseWeapon ignores.
		int nowNum = -1;
		if (Input.GetKey(KeyCode.Alpha1)){//近戒
			nowNum = 0;
		}
		else if (Input.GetKey (KeyCode.Alpha2)) {//手枪
			nowNum = 1;
		}
		else if (Input.GetKey (KeyCode.Alpha3)) {//AK-47
			nowNum = 2;
		}
		changeCurUseWeapon (nowNum);
	}

	/// <summary>
	/// 巠巠巠巠巠巠巠巠巠巠巠巠巠
	/// </summary>
	private void Move()
	{
		// During a melee attack, keyboard movement is skipped entirely and the footstep sound
		// stops.
		bool isNearAtking = MyGameGolbal.playerViewJs.isNearAtking;
		if (isNearAtking)
		{
            AudioController.Stop("playerMove1");
            return;
		}
		int lastDir = curMoveDir;
		// Speed is base × (1 + rate), quartered while slowed. Example: base 4 with rate 0.5 gives
		// 6, and 1.5 while slowed.
		moveSpeed = Consts.const_player_move_speed;

		if (MyGameGolbal.playerObj.curMoveSpeedUpRate != 0)
		{
			moveSpeed = moveSpeed + (moveSpeed * MyGameGolbal.playerObj.curMoveSpeedUpRate);//巠巠巠巠巠巠巠加角色巠巠巠巠
		}
		if (MyGameGolbal.gb_is_move_slowing){//角色巠巠巠恢巠巠巠巠巠巠巠巠時巠巠巠巠巠玩家巠巠巠速巠4巠巠
			moveSpeed=moveSpeed/4;
		}
		Vector2 moveVec = Vector2.zero;
	
		// Diagonal pairs are tested before single keys. They use full horizontal speed and half
		// vertical speed, so with speed 6, W+A gives (-6, 3), and the vector is not normalised.
		if(Input.GetKey(KeyCode.W)&&Input.GetKey(KeyCode.A)){//w+a
			moveVec.y = moveSpeed*0.5f;
			moveVec.x = -moveSpeed;
			curMoveDir = 4;
		}else if(Input.GetKey(KeyCode.W)&&Input.GetKey(KeyCode.D)){//w+d
			moveVec.y = moveSpeed*0.5f;;
			moveVec.x = moveSpeed;
			curMoveDir = 2;
		}else if(Input.GetKey(KeyCode.S)&&Input.GetKey(KeyCode.D)){//s+d
			moveVec.y = -moveSpeed*0.5f;;
			moveVec.x = moveSpeed;
			curMoveDir = 8;
		}else if(Input.GetKey(KeyCode.A)&&Input.GetKey(KeyCode.S)){//a+s
			moveVec.y = -moveSpeed*0.5f;;
			moveVec.x = -moveSpeed;
			curMoveDir = 6;
		}else if(Input.GetKey(KeyCode.W))
		{//移动巠巠上
			moveVec.y = moveSpeed;
			curMoveDir = 3;
		}
		else if(Input.GetKey(KeyCode.S))
		{//移动巠巠下
			moveVec.y = -moveSpeed;
			curMoveDir = 7;
		}else if(Input.GetKey(KeyCode.A))
		{//移动巠巠巠
			moveVec.x = -moveSpeed;
			curMoveDir = 5;
		}else if(Input.GetKey(KeyCode.D))
		{//移动巠巠右
			moveVec.x = moveSpeed;
			curMoveDir = 1;
		}
		
		// With no movement keys held, the velocity is set to zero below and the idle clip is
		// requested. playIdleAnim only switches if the body is still in its move state.
		if(moveVec == Vector2.zero)
		{		
			isMoveing = false;
            AudioController.Stop("playerMove1");
            playIdleAnim ();		
		}else{
			// Movement is just starting, so the next moving-attack animation restarts the body
			// move clip.
			if (!isMoveing) {
				isChangeMoveAnimTip = true;
			}
			isMoveing = true;

            // The footstep loop is started only if it is not already playing and the player is not
            // slowed.
            if(!AudioController.IsPlaying("playerMove1")&&!MyGameGolbal.gb_is_move_slowing)
            AudioController.Play("playerMove1");

            // Restarts the move clip from frame 0 when the movement sector changed this step.
            playMoveAnim(lastDir != curMoveDir);
		}
		rig.velocity = moveVec;
	}

	/// <summary>
	/// Stores the joystick vector for JoyMoveCheck. While has_get_zu_zhou_ing is set, the stored
	/// vector is inverted so the controls run backwards. When driving, the uninverted vector is
	/// forwarded to the vehicle, and FixedUpdate then skips JoyMoveCheck.
	/// </summary>
	public void JoyMoveing(Vector2 joyVec2)
	{
		this.joyVec2 = joyVec2;
		if (MyGameGolbal.playerViewJs.has_get_zu_zhou_ing) {//二徒弟巠巠巠巠巠巠杖巠攻擊時角色移動巠巠巠巠巠

			this.joyVec2 = new Vector2 (-joyVec2.x, -joyVec2.y);
		}
		if (MyGameGolbal.isDrive && MyGameGolbal.curDrive != null) {//駕駛摩托巠巠巠巠巠角色移動巠巠巠巠傳到motocycle身上巠巠巠進行移動巠30
			MyGameGolbal.curDrive.JoyMoveing (joyVec2);
		}
	}

	public void JoyMoveCheck()
	{
		bool isNearAtking = MyGameGolbal.playerViewJs.isNearAtking;
		if (isNearAtking)
		{
            AudioController.Stop("playerMove1");
            return;
		}
		// Stays -1 when the joystick is idle. Then none of the angle ranges below match, so
		// moveVec stays zero and both direction fields are left as they were.
		faceAngel = -1;
		if(joyVec2!=Vector2.zero){
			var aimVec3 = new Vector3(joyVec2.x, joyVec2.y, 0) - Vector3.zero;
            
			float angle = Mathf.Atan2(aimVec3.y, aimVec3.x) * Mathf.Rad2Deg;
            rotateTipPb.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

            // Reading the angle back through the rotation turns the atan2 result in (-180,180]
            // into [0,360).
            this.faceAngel = rotateTipPb.transform.rotation.eulerAngles.z;
		}
		int lastDir = curMoveDir;
		moveSpeed = Consts.const_player_move_speed;
		
		if (MyGameGolbal.playerObj.curMoveSpeedUpRate != 0)
		{
            moveSpeed = moveSpeed + (moveSpeed * MyGameGolbal.playerObj.curMoveSpeedUpRate);//巠巠巠巠巠巠巠加角色巠巠巠巠
        }
		
		if (MyGameGolbal.gb_is_move_slowing)
        {//角色巠巠巠恢巠巠巠巠巠巠巠巠時巠巠巠巠巠玩家巠巠巠速巠4巠巠
            moveSpeed=moveSpeed/4;
		}
        // In each quadrant, d is how far the angle is from the vertical axis (90 or 270).
        // Horizontal speed is speed × (0.5 + d/45 × 0.25) and vertical speed is speed × (1 − d/45
        // × 0.25). Example at 60°: d = 30, giving x ≈ 0.667 × speed and y ≈ 0.833 × speed; at 45°
        // both are 0.75 × speed.
        float moveRate = 0.25f;//区画一角度范囲巠巠巠巠巠巠素角度巠巠巠巠用巠巠80巠巠巠巠巠巠巠400巠巠位置
        
		Vector2 moveVec = Vector2.zero;
		if (faceAngel < 90 && faceAngel >= 0)
		{
			moveVec.x = moveSpeed * (0.5f+(90 - faceAngel)/45 * moveRate);
			moveVec.y = moveSpeed * (1-(90 - faceAngel)/45 * moveRate);
			// Only the exact axis angles 0, 90, 180 and 270 zero the cross component. An angle of
			// 89° still gets about half speed sideways.
			if (faceAngel == 0)
			{//素角度巠巠0巠巠巠不准巠巠巠巠巠巠
				moveVec.y = 0;
			}
		}else if (faceAngel < 180 && faceAngel >= 90){
			moveVec.x = -moveSpeed * (0.5f+(faceAngel - 90)/45 * moveRate);
			moveVec.y = moveSpeed * (1-(faceAngel - 90)/45 * moveRate);
			if (faceAngel == 90)
			{//素角度巠巠90巠巠巠不准巠巠巠巠巠巠
				moveVec.x = 0;
			}
		}
		else if (faceAngel < 270 && faceAngel >= 180){
			moveVec.x = -moveSpeed * (0.5f+(270 - faceAngel)/45 * moveRate);
			moveVec.y = -moveSpeed * (1-(270 - faceAngel)/45 * moveRate);
			if (faceAngel == 180)
			{//素角度巠巠180巠巠巠不准巠巠巠巠巠巠
				moveVec.y = 0;
			}
		}
		else if (faceAngel < 360 && faceAngel >= 270){
			moveVec.x = moveSpeed * (0.5f+(faceAngel - 270)/45 * moveRate);
			moveVec.y = -moveSpeed * (1-(faceAngel - 270)/45 * moveRate);
			if (faceAngel == 270)
			{//素角度巠巠270巠巠巠巠準巠巠巠巠巠巠
				moveVec.x = 0;
			}
		}
		int dirNum = playerDir;
		int moveDir = curMoveDir;
		// These are the same 45° sectors that MouseDirection uses. With a joystick, facing and
		// movement direction always come from the same angle.
		if ((faceAngel <= 22.5 && faceAngel >= 0)||(faceAngel <= 360 && faceAngel > 337.5))
		{
			dirNum = 1;
			moveDir = 1;
		}else if (faceAngel > 22.5 && faceAngel <= 67.5)
		{
			dirNum = 2;
			moveDir = 2;
		}else if (faceAngel > 67.5 && faceAngel <= 112.5)
		{
			dirNum = 3;
			moveDir = 3;
		}else if (faceAngel > 112.5 && faceAngel <= 157.5)
		{
			dirNum = 4;
			moveDir = 4;
		}else if (faceAngel > 157.5 && faceAngel <= 202.5)
		{
			dirNum = 5;
			moveDir = 5;
		}else if (faceAngel > 202.5 && faceAngel <= 247.5)
		{
			dirNum = 6;
			moveDir = 6;
		}else if (faceAngel > 247.5 && faceAngel <= 292.5)
		{
			dirNum = 7;
			moveDir = 7;
		}else if (faceAngel > 292.5 && faceAngel <= 337.5)
		{
			dirNum = 8;
			moveDir = 8;
		}
		// While a shooting fight is in progress, facing and movement direction are frozen, but the
		// velocity below is still applied.
		if (!MyGameGolbal.playerViewJs.isShootFighting)
		{//巠巠巠巠巠巠巠巠夕射巠攻擊途中巠巠巠巠巠巠向巠30
			playerDir = dirNum;
			curMoveDir = moveDir;
		}
			
		if(moveVec == Vector2.zero)
		{
            AudioController.Stop("playerMove1");
            // playIdleAnim is passed isMoveing before isMoveing is cleared, so the forced idle
            // restart happens only on the step on which movement stops.
            playIdleAnim (isMoveing);			
			isMoveing = false;	
		}else{
			if (!isMoveing) {
				isChangeMoveAnimTip = true;
			}
			isMoveing = true;
            if (!AudioController.IsPlaying("playerMove1") && !MyGameGolbal.gb_is_move_slowing)
            AudioController.Play("playerMove1");
            playMoveAnim(lastDir != curMoveDir);			
		}
		rig.velocity = moveVec;
		// Cleared so the joystick must report again every step; if JoyMoveing is not called, the
		// next step stops the player.
		joyVec2 =Vector2.zero;						
	}

	/// <summary>
	/// 角色巠巠巠巠巠巠巠夕巠巠巠巠巠巠巠巠巠
	/// </summary>
	private void MouseDirection()
	{//巠N巠巠巠巠30
		// Builds a screen-space vector from the rotate tip to the mouse, so the angle is measured
		// on screen rather than in world units.
		Vector3 selfGunFlashPos = MyGameGolbal.mainCamera.WorldToScreenPoint (rotateTipPb.transform.position);//获取角色的位置巠巠
		Vector3 lastToTarVector = Input.mousePosition - selfGunFlashPos;//寻到角色的向巠巠
		float angle = Mathf.Atan2(lastToTarVector.y, lastToTarVector.x) * Mathf.Rad2Deg;//获取两个向巠之间的角度（atan2）

		#region 11

		rotateTipPb.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));//图片旋转角度

		faceAngel = rotateTipPb.transform.rotation.eulerAngles.z;

		// Remembers the old facing so the animation is refreshed only when the sector actually
		// changes.
		int lastDir = playerDir;
		if ((faceAngel <= 22.5 && faceAngel >= 0) || (faceAngel <= 360 && faceAngel > 337.5))
		{
			playerDir = 1;
		}
		else if (faceAngel > 22.5 && faceAngel <= 67.5)
		{
			playerDir = 2;
		}
		else if (faceAngel > 67.5 && faceAngel <= 112.5)
		{
			playerDir = 3;
		}
		else if (faceAngel > 112.5 && faceAngel <= 157.5)
		{
			playerDir = 4;
		}
		else if (faceAngel > 157.5 && faceAngel <= 202.5)
		{
			playerDir = 5;
		}
		else if (faceAngel > 202.5 && faceAngel <= 247.5)
		{
			playerDir = 6;
		}
		else if (faceAngel > 247.5 && faceAngel <= 292.5)
		{
			playerDir = 7;
		}
		else if (faceAngel > 292.5 && faceAngel <= 337.5)
		{
			playerDir = 8;
		}
		// A new facing needs clips with a different direction prefix. A moving player gets the
		// move clip again; a standing player gets idle, unless a melee attack or shooting is in
		// progress.
		if (lastDir != playerDir)
		{//当巠巠朝向巠化巠30巠巠巠巠巠巠巠巠30
			isChangeMoveAnimTip = true;
			if (isMoveing)
			{//如果巠巠巠巠巠巠巠巠巠移动巠巠巠要进行巠巠，巠动更新维巠动巠巠巠
				playMoveAnim();
			}
			else
			{//巠巠巠巠巠止巠巠巠巠巠攻擊動巠
				if (!MyGameGolbal.playerViewJs.isNearAtking && !MyGameGolbal.playerViewJs.isShooting)
				{
					playIdleAnim(true);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Turns the facing toward a target using the same sector mapping as the mouse path. The target
	/// point is tarTran when it is given, otherwise tar.blood, and both points go through screen
	/// space. Only playerDir changes; curMoveDir does not.
	/// </summary>
	public void dirToOneObject(SortLiveUtil tar,Transform tarTran=null){
        var aimPos = MyGameGolbal.mainCamera.WorldToScreenPoint(blood.position);
        Vector3 tarPos;
        if (tarTran!=null)
        {
            tarPos = tarTran.position;
        }
        else
        {
            tarPos = tar.blood.transform.position;//获取角色的位置巠巠
        }

        var lastTargetVector = MyGameGolbal.mainCamera.WorldToScreenPoint (tarPos) - aimPos;//寻到两个之巠巠巠巠向巠巠
		float angle = Mathf.Atan2 (lastTargetVector.y, lastTargetVector.x) * Mathf.Rad2Deg;//获取两个向巠之间的角度（atan2）
		rotateTipPb.transform.rotation = Quaternion.Euler( new Vector3(0,0, angle));//图片旋转角度
	
	

		faceAngel = rotateTipPb.transform.rotation.eulerAngles.z;

		int lastDir = playerDir;
		if ((faceAngel <= 22.5 && faceAngel >= 0)||(faceAngel <= 360 && faceAngel > 337.5))
		{
			playerDir = 1;
		}else if (faceAngel > 22.5 && faceAngel <= 67.5)
		{
			playerDir = 2;
		}else if (faceAngel > 67.5 && faceAngel <= 112.5)
		{
			playerDir = 3;
		}else if (faceAngel > 112.5 && faceAngel <= 157.5)
		{
			playerDir = 4;
		}else if (faceAngel > 157.5 && faceAngel <= 202.5)
		{
			playerDir = 5;
		}else if (faceAngel > 202.5 && faceAngel <= 247.5)
		{
			playerDir = 6;
		}else if (faceAngel > 247.5 && faceAngel <= 292.5)
		{
			playerDir = 7;
		}else if (faceAngel > 292.5 && faceAngel <= 337.5)
		{
			playerDir = 8;
		}//当巠巠朝向巠化巠巠巠巠巠巠巠巠巠移动巠巠巠要进行巠巠，巠动更新维巠动巠巠巠
		if (lastDir != playerDir)
		{
			isChangeMoveAnimTip = true;
			if (isMoveing)
			{
				playMoveAnim();
			}
			else
			{//巠巠巠巠巠止巠巠巠巠巠攻擊動巠
				if (!MyGameGolbal.playerViewJs.isNearAtking && !MyGameGolbal.playerViewJs.isShooting)
				{
					playIdleAnim(true);
				}
			}
		}
	}

	/// <summary>
	/// 巠巠巠巠巠巠巠巠巠
	/// </summary>
	public void syncHandMove()
	{
		// Restarts the body and hand clips for the current facing and weapon at the body's current
		// normalised time, so the hand lines up with the body. Idle is skipped during attacks.
		// checkSpeedAndFlip then reapplies reverse playback to both.
		if (isMoveing)
		{
			AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
			float normalizedTime = asi.normalizedTime;
			string animationName = getAnimStartName() + "move";
			string animationNameHand = getAnimStartName() + "move_" + getCurWeaponStr();
			anim.Play(animationName, 0, normalizedTime);
			MyGameGolbal.playerViewJs.playHandAnim (animationNameHand, normalizedTime);
		}
		else
		{
			if (!MyGameGolbal.playerViewJs.isNearAtking && !MyGameGolbal.playerViewJs.isShooting)
			{
				AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
				float normalizedTime = asi.normalizedTime;
				string animationName = getAnimStartName() + "idle";
				string animationNameHand = getAnimStartName() + "idle_" + getCurWeaponStr();
				anim.Play(animationName, 0, normalizedTime);
				MyGameGolbal.playerViewJs.playHandAnim(animationNameHand, normalizedTime);
			}
		}
		checkSpeedAndFlip(true, true);
	}
	
	/// <summary>
	/// 巠巠巠巠巠巠巠
	/// </summary>
	public void playIdleAnim(bool isNeedFaceSet = false)
	{
		// Attack clips own the Animators while shooting or in a melee attack, so idle must not
		// interrupt them.
		if (MyGameGolbal.playerViewJs.isShooting || MyGameGolbal.playerViewJs.isNearAtking)
		{//如果巠巠巠正巠巠巠巠巠巠巠巠巠巠巠only巠巠巠巠20
			return;
		}
		
		string animationNameCheck = getAnimStartName() + "move";
		AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);//巠巠嚸巠巠態
		// Switches only when the body is in this facing's move state, or when forced, so calling
		// this on every idle step does not keep restarting the idle clip.
		if (asi.IsName(animationNameCheck) || isNeedFaceSet)
		{//巠巠態巠巠move持巠巠player巠巠巠巠態坥巠一巠巠徜角度巠動変化
			string animationName = getAnimStartName() + "idle";

			string animationNameHand = getAnimStartName() + "idle_" + getCurWeaponStr();
			anim.Play(animationName, 0, 0);
			MyGameGolbal.playerViewJs.playHandAnim(animationNameHand, 0);
			// In idle the single hand sprite is drawn on the live_idx layer and the two-part A/B
			// hands are moved to Default.
			if (MyGameGolbal.playerViewJs.playerHandSp != null)
			{
				MyGameGolbal.playerViewJs.playerHandSp.sortingLayerName = "live_idx";
			}

			if (MyGameGolbal.playerViewJs.playerHand_A_Sp != null)
			{
				MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingLayerName = "Default";
				MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingLayerName = "Default";
			}
			// With no arguments this resets body and hand speed to 1 and sets the mirroring for
			// the current facing.
			checkSpeedAndFlip();
		}
	}

	/// <summary>
	/// Plays "high_" plus dir when squatType is 1, otherwise "low_" plus dir. Direction 2 is played
	/// as 4 and 8 as 6, so for example dir 8 gives "low_6". The hand sprites are put on Default.
	/// </summary>
	public void playSquatAnim(int squatType,int dir)
	{//播放巠巠巠
		string animationName = string.Empty;
		if (squatType == 1)
		{
			animationName = "high_";
		}else{
			animationName = "low_";
		}
        if (dir == 2)
        {
            dir = 4;
        }
        else if(dir==8)
        {
            dir = 6;
        }
		animationName += dir;
		anim.Play(animationName);

        MyGameGolbal.playerViewJs.playerHandSp.sortingLayerName = "Default";
        if (MyGameGolbal.playerViewJs.playerHand_A_Sp != null)
		{
			MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingLayerName = "Default";
			MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingLayerName = "Default";
		}

		checkSpeedAndFlip();
	}
	
	/// <summary>
	/// 巠巠巠巠暒巠巠
	/// </summary>
	public void playMoveAnim(bool isChangeMoveDir = false)
	{
		// Attack clips take priority over the move clip while shooting or in a melee attack.
		if (MyGameGolbal.playerViewJs.isShooting || MyGameGolbal.playerViewJs.isNearAtking)
		{//如果正巠巠巠巠巠巠巠巠巠巠巠巠巠巠巠巠巠巠only巠巠20
			return;
		}
		string animationName = getAnimStartName() + "move";
		AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
		// Restarts only when the body is not already in this facing's move clip or the direction
		// changed, so holding a key does not reset the clip every step.
		if (!asi.IsName(animationName) || isChangeMoveDir)
		{
			string animationNameHand = getAnimStartName() + "move_" + getCurWeaponStr();
			anim.Play(animationName, 0, 0);

			MyGameGolbal.playerViewJs.playHandAnim(animationNameHand, 0);
			// Passing true for the second argument also reverses the hand clip when walking
			// backwards.
			checkSpeedAndFlip(true, true, true);
		}
	}
	
	/// <summary>
	/// Melee attacks, and any attack while standing, use the idle-attack clips. A ranged attack
	/// while moving uses the moving-attack clips, which ignore step.
	/// </summary>
	public void playAttackAnim(string attackType="",int step=0)
	{
		if (attackType == "near" || !isMoveing)
		{
			playIdleAttackAnim(attackType, step);
		}else{
			playMoveAttackAnim();
		}
	}
	
	/// <summary>
	///巠巠巠動巠巠巠巠攻擊
	/// </summary>
	public void playMoveAttackAnim()
	{
		// The body keeps walking while the two-part hands play the attack, so hand A and hand B
		// take the live_idx layer and the single hand goes to Default.
		string animationName = getAnimStartName() + "attack_move_" + getCurWeaponStrForHandA();
		string animationNameHand = getAnimStartName() + "attack_move_" + getCurWeaponStr() + "_B";
        MyGameGolbal.playerViewJs.playerHandSp.sortingLayerName = "Default";

        MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingLayerName = "live_idx";
		MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingLayerName = "live_idx";
		// The body move clip is restarted only once after movement starts or the facing changes;
		// later shots leave it running.
		if (isChangeMoveAnimTip)
		{
			string idleAnimationName = getAnimStartName() + "move";
			anim.Play(idleAnimationName, 0, 0);
			isChangeMoveAnimTip = false;
		}

		MyGameGolbal.playerViewJs.handAnim_A.Play(animationName, 0, 0);
        MyGameGolbal.playerViewJs.handAnim_B.Play(animationNameHand, 0, 0);

		checkHandAngel(animationNameHand);
		checkSpeedAndFlip(true);
		// checkSpeedAndFlip(true) has just set the body speed to -1 or 1. Only that sign is kept,
		// and the magnitude becomes 1.7 while powering, otherwise 1. The hand speeds are always
		// positive.
		float bodyDirSign = anim.GetFloat("changeSpeed") < 0 ? -1f : 1f;

		if (MyGameGolbal.playerObj.isPowering) {
			anim.SetFloat ("changeSpeed", 1.7f * bodyDirSign);
			MyGameGolbal.playerViewJs.handAnim_A.SetFloat("changeSpeed", 1.7f);
            MyGameGolbal.playerViewJs.handAnim_B.SetFloat("changeSpeed", 1.7f);
		} else {
			anim.SetFloat ("changeSpeed", 1f * bodyDirSign);
			MyGameGolbal.playerViewJs.handAnim_A.SetFloat("changeSpeed", 1f);
            MyGameGolbal.playerViewJs.handAnim_B.SetFloat("changeSpeed", 1f);
        }
	}
	
	/// <summary>
	/// 巠巠巠巠巠巠巠巠攻擊
	/// </summary>
	public void playIdleAttackAnim(string attackType,int step=0)
	{
		if (attackType == "near")
		{//近巠巠巠巠
			// Melee uses a clip for each combo step, for example step 2 gives
			// "…attack_idle_step2".
			string animationName = getAnimStartName() + "attack_idle_step" + step;
			string animationNameHand = getAnimStartName() + "attack_idle_near_step_" + step;

			anim.Play(animationName, 0, 0);
			MyGameGolbal.playerViewJs.playHandAnim(animationNameHand,0);
			checkSpeedAndFlip();
			float speedRate = 1;
			// sub_type 2 multiplies the base rate by 1.8 and sub_type 3 sets it to 1.4. Then buff
			// 9109 adds value1 × curFloor as a fraction. Example: sub_type 2, value1 0.1 and 2
			// floors give 1.8 + 1.8 × 0.2 = 2.16, before any power-up bonus.
			if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type == 2)
			{//双鞭
				speedRate *= 1.8f;
			}
			else if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type == 3)
			{//棍巠巠
				speedRate =  1.4f;
			}

			BuffObj buff = MyGameGolbal.playerObj.buffListObj.getOneBuff(9109);
			if (buff != null)
			{
				speedRate = speedRate + speedRate * buff.baseData.value1 * buff.curFloor;
			}
            if (MyGameGolbal.playerObj.isPowering) {
                speedRate = speedRate + speedRate * Consts.const_player_power_up_near_add_speed_rate;
            }
			anim.SetFloat("changeSpeed", speedRate);

            MyGameGolbal.playerViewJs.setHandAnimSpeed("changeSpeed", speedRate);
		}
		else
		{
			// The body clip suffix comes from the item key, hand A from getCurWeaponStrForHandA,
			// and hand B from the slot index plus "_B".
			string animationName = getAnimStartName() + "attack_idle_" + getCurWeaponStrForBody();
			string animationNameHand = getAnimStartName() + "attack_idle_" + getCurWeaponStrForHandA();
			string animationNameHandB = getAnimStartName() + "attack_idle_" + getCurWeaponStr() + "_B";
            MyGameGolbal.playerViewJs.playerHandSp.sortingLayerName = "Default";
            MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingLayerName = "live_idx";
			MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingLayerName = "live_idx";
			anim.Play(animationName, 0, 0);
			MyGameGolbal.playerViewJs.handAnim_A.Play(animationNameHand, 0, 0);
            MyGameGolbal.playerViewJs.handAnim_B.Play(animationNameHandB, 0, 0);

			checkHandAngel(animationNameHandB);
			// This resets the speeds to 1 and sets the mirroring. The buff and power-up rates
			// below then overwrite the speeds.
			checkSpeedAndFlip();

			float speedRate = 1;
			BuffObj buff = MyGameGolbal.playerObj.buffListObj.getOneBuff(9109);
			if (buff != null)
			{
				speedRate = speedRate + speedRate * buff.baseData.value1 * buff.curFloor;
			}
            if (MyGameGolbal.playerObj.isPowering) {
                // The power-up bonus depends on the slot: slot 1 and slot 2 each have their own
                // constant, and any other slot gets none.
                if (MyGameGolbal.playerObj.weaponListObj.curNum == 1) {
                    speedRate = speedRate + speedRate * Consts.const_player_power_up_usp_add_speed_rate;
                } else {
                    if (MyGameGolbal.playerObj.weaponListObj.curNum == 2) {
                        speedRate = speedRate + speedRate * Consts.const_player_power_up_ak_add_speed_rate;
                    }
                }
            }
			anim.SetFloat("changeSpeed", speedRate);
			MyGameGolbal.playerViewJs.handAnim_A.SetFloat("changeSpeed", speedRate);
            MyGameGolbal.playerViewJs.handAnim_B.SetFloat("changeSpeed", speedRate);
		}
	}
	
	/// <summary>
	/// 巠巠巠巠手裏巠上巠態巠巠
	/// </summary>
	/// <param name="animStr">Animation string.</param>
	private void checkHandAngel(string animStr)
	{
        // Hand A is reset to the origin on every call. Only the two upward moving clips below move
        // it again.
        MyGameGolbal.playerViewJs.playerHand_A.transform.localPosition = new Vector3(0, 0, 0);
        float offsetAngel = 0;
		// Base angle offset added to hand B's rotation, larger on mobile. Some facings below
		// replace it with their own values.
		float offset = 3f;//巠30巠巠巠巠巠巠巠巠Android巠巠30巠巠巠巠
        if (Build_Set.cur_device_type==device_type.MOBILE)
        {
            offset = 11.5f;
        }
        //巠欻巠30 巠動巠巠巠巠
        if (playerDir == 6 || playerDir == 8)
		{
			if (playerDir == 6)
			{
				offsetAngel = (faceAngel - 202.5f)+offset;
			}else{
				offsetAngel = (337.5f - faceAngel) + offset;
             }
            // DOTween rotates hand B over 0.01 seconds instead of setting the rotation directly.
            MyGameGolbal.playerViewJs.handAnim_B.transform.DOLocalRotate (new Vector3 (0, 0, offsetAngel), 0.01f);
			// Hand B's position is set only for these exact clip names; any other clip leaves it
			// where it was.
			if (animStr == "dir_45_s_attack_idle_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.033f, 0.002f, 0);
			}else if (animStr == "dir_45_s_attack_move_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.043f, -0.007f, 0);
			}else if (animStr == "dir_45_s_attack_idle_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.1437f, 0.0514f, 0);
			}else if (animStr == "dir_45_s_attack_move_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.1437f, 0.0521f, 0);
			}
		}//巠巠巠下
		else if (playerDir == 3)
		{
            if (Build_Set.cur_device_type == device_type.PE)
            {
                //巠巠
                offset = 0;
            }
            else
            { //巠30
                offset = 0;
            }
            // Facing up, the offset is 0 on both device types, so hand B is rotated by exactly the
            // aim's distance from 90°.
            offsetAngel = (faceAngel - 90) + offset ;
            MyGameGolbal.playerViewJs.handAnim_B.transform.DOLocalRotate (new Vector3 (0, 0, offsetAngel), 0.01f);
			if (animStr == "dir_up_attack_idle_ak_B")//AK
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0472f, 0.0956f, 0);
			}else if (animStr == "dir_up_attack_move_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_A.transform.localPosition = new Vector3(0.011f, 0.013f, 0);
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.055f, 0.109f, 0);
			}else if (animStr == "dir_up_attack_idle_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (0.062f, 0.23f, 0);
			}else if (animStr == "dir_up_attack_move_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_A.transform.localPosition = new Vector3(0.0096f, 0.01f, 0);
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (0.0546f, 0.2423f, 0);
            }
		}//巠巠巠上
		else if (playerDir == 7)
		{
            if (Build_Set.cur_device_type == device_type.PE)
            {
                //巠巠
                offset = -3;
            }
            else
            { //巠30
                offset = 0;
            }

            offsetAngel = faceAngel - 270 + offset;
            MyGameGolbal.playerViewJs.handAnim_B.transform.DOLocalRotate (new Vector3 (0, 0, offsetAngel), 0.01f);
			if (animStr == "dir_down_attack_idle_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (0.0847f, 0.025f, 0);
			}else if (animStr == "dir_down_attack_move_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (0.0839f, 0.005f, 0);
			}else if (animStr == "dir_down_attack_idle_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0349f, 0.0143f, 0);
			}else if (animStr == "dir_down_attack_move_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0349f, 0.034f, 0);
			}
		}
		else if (playerDir == 4 || playerDir == 2)
		{
            if (Build_Set.cur_device_type == device_type.PE)
            {
                //巠巠
                offset = 3.5f;
            }
            else
            { //巠30
                offset = 20;
            }

            // For the upper diagonals the rotation is measured from 157.5° for facing 4 and from
            // 22.5° for facing 2, reversed for the mirrored side.
            if (playerDir == 4)
			{
				offsetAngel = (faceAngel - 157.5f) + offset;
			}else{
				offsetAngel = (22.5f - faceAngel) + offset;
			}
            MyGameGolbal.playerViewJs.handAnim_B.transform.DOLocalRotate (new Vector3 (0, 0, offsetAngel), 0.01f);
			if (animStr == "dir_45_n_attack_idle_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0758f, 0.0653f, 0);
            }
			else if (animStr == "dir_45_n_attack_move_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0647f, 0.0533f, 0);
			}
			else if (animStr == "dir_45_n_attack_idle_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0548f, 0.1548f, 0);
			}
			else if (animStr == "dir_45_n_attack_move_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0646f, 0.1542f, 0);
            }
		}//巠巠巠巠
		else if (playerDir == 5 || playerDir == 1)
		{
            if (Build_Set.cur_device_type == device_type.PE)
            {
                //巠巠
                offset = 1;
            }
            else
            { //巠30
                offset = 11.5f;
            }

            // For the horizontal facings the rotation is measured from 180° for left and from 0°
            // for right, where the sign is reversed for the mirrored side.
            if (playerDir == 5)
			{
				offsetAngel = (faceAngel - 180) + offset;
			}else{
				offsetAngel = (-faceAngel) + offset ;
			}
            MyGameGolbal.playerViewJs.handAnim_B.transform.DOLocalRotate (new Vector3 (0, 0, offsetAngel), 0.01f);

			if (animStr == "dir_left_attack_idle_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0049f, 0.005f, 0);
            }else if (animStr == "dir_left_attack_move_ak_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.0251f, 0.0155f, 0);
			}else if (animStr == "dir_left_attack_idle_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.164f, 0.095f, 0);
			}else if (animStr == "dir_left_attack_move_usp_B")
			{
                MyGameGolbal.playerViewJs.playerHand_B.transform.localPosition = new Vector3 (-0.163f, 0.126f, 0);
			}
		}

            // Facing up draws both hands behind the body sprite; every other facing draws them in
            // front, with hand B above hand A.
            int order = MyGameGolbal.playerViewJs.sp.sortingOrder;//巠巠巠巠巠巠
            if (playerDir == 3)
            {
                MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingOrder = order - 2;
                MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingOrder = order - 1;
            }
            else
            {
                MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingOrder = order + 2;
                MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingOrder = order + 3;
            }
	}

	/// <summary>
	/// 巠巠巠亡巠75巠
	/// </summary>
	public void playDeadAnim()
	{
		// Plays the death clip for the current facing, sends the hands to the Default layer and
		// resets speed and mirroring.
		anim.Play(getAnimStartName()+"dead", 0, 0);
		MyGameGolbal.playerViewJs.playerHandSp.sortingLayerName = "Default";

		if (MyGameGolbal.playerViewJs.playerHand_A_Sp != null)
		{
			MyGameGolbal.playerViewJs.playerHand_A_Sp.sortingLayerName = "Default";
			MyGameGolbal.playerViewJs.playerHand_B_Sp.sortingLayerName = "Default";
		}
		checkSpeedAndFlip();
	}

    /// <summary>
    /// 巠巠巠巠巠30巠巠巠巠巠巠30
    /// </summary>
    /// <param name="isCheckBackPlay">Is check back play.</param>
    private void checkSpeedAndFlip(bool isCheckBackPlay=false,bool isBackHand=false, bool isMove = false)
	{
		// Without back-play checking, the body and hands simply play forward at speed 1.
		if (!isCheckBackPlay)
		{
			anim.SetFloat("changeSpeed", 1);

            MyGameGolbal.playerViewJs.setHandAnimSpeed("changeSpeed", 1);
		}
		else
		{
                float speedRate = 1;//베影巠巠巠巠巠善巠度巠30巠巠30
				float backSpeedRate = 1;

                // Speed becomes -1 when facing and movement are exact opposites: 6/2, 8/4, 4/8,
                // 2/6, 5/1, 1/5, 7/3 or 3/7. Walking backwards then runs the move clip in reverse.
                // Example: facing left (5) while moving right (1) gives -1. The hands are reversed
                // only when isBackHand is true.
                if (playerDir == 6 && curMoveDir == 6)
                {//巠腸往巠，巠動方向巠腸往巠巠正巠巠30
                }
                else if (playerDir == 6 && curMoveDir == 2)
				{//巠腸往巠，巠動方向巠2往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}
				else if (playerDir == 8 && curMoveDir == 8)
				{//欻腸往巠，巠動方向欻腸往巠巠正巠巠30
				}
				else if (playerDir == 8 && curMoveDir == 4)
				{//欻腸往巠，巠動方向欻4往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}
				else if (playerDir == 4 && curMoveDir == 4)
				{//欻用巠，巠動方向欻巠往巠巠正巠巠30
				}
				else if (playerDir == 4 && curMoveDir == 8)
				{//欻巠巠，巠動方向欻8往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}
				else if (playerDir == 2 && curMoveDir == 2)
				{//巠巠用，巠動方向巠巠往巠巠正巠巠30
				}
				else if (playerDir == 2 && curMoveDir == 6)
				{//巠巠用，巠動方向巠6往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}
				else if (playerDir == 5 && curMoveDir == 5)
				{//巠巠巠，巠動方向巠巠往巠巠正巠巠30
				}
				else if (playerDir == 5 && curMoveDir == 1)
				{//巠巠巠，巠動方向巠1往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}
				else if (playerDir == 1 && curMoveDir == 1)
				{//巠巠巠，巠動方向巠巠往巠巠正巠巠30
				}
				else if (playerDir == 1 && curMoveDir == 5)
				{//巠巠巠，巠動方向巠5往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}

				else if (playerDir == 3 && curMoveDir == 3)
				{//巠，巠動方向巠往巠巠正巠巠30
				}

				else if (playerDir == 7 && curMoveDir == 3)
				{//巠，巠動方向巠3往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}
				else if (playerDir == 7 && curMoveDir == 7)
				{//巠，巠動方向巠往巠巠正巠巠30
				}

				else if (playerDir == 3 && curMoveDir == 7)
				{//巠，巠動方向巠7往巠巠20
					speedRate = -speedRate;
					if (isBackHand)
					{
						backSpeedRate = -backSpeedRate;
					}
				}

				else
				{
					anim.SetFloat("changeSpeed", 1);
                    MyGameGolbal.playerViewJs.setHandAnimSpeed("changeSpeed", 1);
                }
				// Any pair not listed above, including matching directions, leaves both rates at
				// 1.
				anim.SetFloat("changeSpeed", speedRate);
				MyGameGolbal.playerViewJs.setHandAnimSpeed("changeSpeed", backSpeedRate);

                Util.updatePlayerHandOrder();
		}

		//30巠SpriteRenderer
		if (playerDir == 8 || playerDir == 2 || playerDir == 1)
		{//欻30
			transform.localScale = new Vector3(-2,2,0);
			reloadEffect.transform.localScale = new Vector3(-0.5f, 0.5f,0);
		}
		else
		{//巠30
			transform.localScale = new Vector3(2,2,0);
			reloadEffect.transform.localScale = new Vector3(0.5f, 0.5f, 0);
		}
	}

	/// <summary>
	/// 获巠所腸巠30巠巠30string
	/// </summary>
	public string getCurWeaponStrForBody()
	{
		// Chooses the body clip suffix from the current item's pb_key; a key not listed here gives
		// an empty suffix.
		GDEItemRootData weaponData = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.baseData;
		string strName = string.Empty;
		if (weaponData.pb_key == "near1" || weaponData.pb_key == "near2")
		{//近巠30
			strName = "near";
		}else if (weaponData.pb_key == "usp1")
		{//手巠30
            strName = "usp";
		}else if (weaponData.pb_key == "ak1")
		{//ak30
			strName = "ak";
		}else if (weaponData.pb_key == "ak2")
		{//30巠ak30巠body巠常规巠
			strName = "gun_default";
		}else if (weaponData.pb_key == "ak3")
		{//巠30body巠常规巠
			strName = "gun_default";
		}else if (weaponData.pb_key == "ak4")
		{//ak30
			strName = "ak";
		}
		return strName;
	}

	/// <summary>
	/// 获巠30巠30所腸巠30巠巠30string 30巠30巠巠30string
	/// </summary>
	public string getCurWeaponStrForHandA()
	{
        
		// The same mapping as for the body, but it returns hand A suffixes. ak2 and ak3 share
		// "ak_A_default".
		GDEItemRootData weaponData = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.baseData;
		string strName = string.Empty;
		if (weaponData.pb_key == "near1" || weaponData.pb_key == "near2")
		{//近巠
			strName = "near_A";
		}else if (weaponData.pb_key == "usp1")
		{
				strName = "usp_A";
		}else if (weaponData.pb_key == "ak1")
		{//ak30
			strName = "ak_A";
		}else if (weaponData.pb_key == "ak2")
		{//30巠ak30巠body巠常规巠
			strName = "ak_A_default";
		}else if (weaponData.pb_key == "ak3")
		{//30巠ak30巠body巠常规巠
			strName = "ak_A_default";
		}else if (weaponData.pb_key == "ak4")
		{//ak30
			strName = "ak_A";
		}
		return strName;
	}

	/// <summary>
	/// 获巠30巠巠巠码巠巠30巠name
	/// </summary>
	public string getCurWeaponStr()
	{
		// Unlike the two methods above, this suffix comes from the slot index: 0 gives near, 1
		// gives usp and 2 gives ak. Any other index gives an empty string.
		int index = MyGameGolbal.playerObj.weaponListObj.curNum;
		string name = string.Empty;
		if (index == 0)
		{
			name = "near";
		}else if (index == 1)
		{
			name = "usp";
		}else if (index == 2)
		{
			name = "ak";
		}
		return name;
	}
	
	/// <summary>
	/// 获巠巠巠巠巠巠巠巠開巠巠巠巠
	/// </summary>
	private string getAnimStartName()
	{
		// The art has five directions. Left and right (1, 5) share the "left" clips, each pair of
		// diagonals shares a clip, and mirroring in checkSpeedAndFlip supplies the other side. Any
		// other value, such as an unset facing, falls back to dir_45_s_.
		string name = string.Empty;
		if (playerDir == 1 || playerDir == 5)
		{
			name = "dir_left_";
		}else if (playerDir == 6 || playerDir == 8)
		{
			name = "dir_45_s_";
		}else if (playerDir == 3)
		{
			name = "dir_up_";
		}else if (playerDir == 7)
		{
			name = "dir_down_";
		}else if (playerDir == 2 || playerDir == 4)
		{
			name = "dir_45_n_";
		}else{
			name = "dir_45_s_";
		}
		return name;
	}
}
