/*
 * Drives the player character in a Unity scene: it reads attack input, runs melee combos and gun
 * shots, applies incoming damage and status effects, and resets the character on death or map
 * change. Update ticks buffs, food and water, power and combat timers each frame, while
 * FixedUpdate polls attacks on PC builds; both stand down during game over, and Update also in
 * guide mode 1, while driving, or before the map service and HUD exist. Most shared state lives in
 * the static MyGameGolbal, whose freeze, dizzy, web and slow flags are set by the open/close
 * effect methods here and read by the attack checks. Delayed work runs through Chronos Timeline
 * plans, so many effects end on a timer rather than in the method that started them. Incoming hits
 * arrive through OnTriggerEnter2D, which maps each collider's tag or name to a hurt type that hurt
 * turns into a DamageObj before shields and HP are applied.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using DG.Tweening;
using Chronos;
using UnityEngine.UI;
using BehaviorDesigner.Runtime;
using CodeStage.AntiCheat.ObscuredTypes;
using UltimatePooling;
using UnityEngine.SceneManagement;

public class V_Player : MonoBehaviour
{
	public GameObject rotateTipPb;

	public GameObject blackMain;
	public GameObject blackMainForChangeMap;
	[HideInInspector]
	public GameObject playerHand;
	[HideInInspector]
	public GameObject playerHand_A;
	[HideInInspector]
	public GameObject playerHand_B;
	public GameObject blood;
	/// <summary>
	/// Number of hits the block effect still absorbs whole; openBlockEffect sets it, hurt counts it
	/// down, and the effect closes when it reaches zero.
	/// </summary>
	private ObscuredInt blockHasCount = 0;
	/// <summary>
	/// Mirrors whether the curse effect is shown; only openZuZhouEffect sets it and
	/// closeZuZhouEffect clears it.
	/// </summary>
	public ObscuredBool has_get_zu_zhou_ing = false;

	public GameObject bulletPb;
	public GameObject bulletJianPb;
	public GameObject bulletPenZiPb;

	/// <summary>
	/// Sprites cycled by playHurtLight; resetHurtLight and the index wrap both expect at least six
	/// entries.
	/// </summary>
	public SpriteRenderer[] hurtLightArr;

	public GameObject heal_effect;
	public GameObject level_up_effect;
	public GameObject power_boom_effect;

	/// <summary>
	/// Shown after a revival by playDead's final schedule and hidden four seconds later.
	/// </summary>
	public GameObject playerReLiveShine;

	public GameObject hurtEffect;
	public GameObject check_near_target_box;

	public GameObject game_shadow;

	public GameObject slowDownEffect;
	public GameObject freezeEffect;
	public GameObject dizzyEffect;
	public GameObject webEffect;
	public GameObject bleedEffect;
	public GameObject posionDeBuffEffect;
	public GameObject posionDeBuffBoomPb;
	public GameObject burnDeBuffEffect;
	public GameObject burnDeBuffBoomPb;


	public GameObject blockShineEffect;
	public GameObject skillBlockShineEffect;
	public GameObject skill2PowerBoomEffect;
	public GameObject skill2PowerBoomEffectStart;

	public GameObject getBuffNormalEffect;

	public GameObject clearEffect;
	public GameObject wudiEffect;

	public GameObject hpHotEffect;

	public GameObject zuZhouEffect;

	/// <summary>
	/// Circle collider for skill 2's area hit, opened briefly by EnableSkillNearAttackBox; the
	/// damage it deals sits on the boss_skill_one_ball found under nearBox in Start.
	/// </summary>
	public CircleCollider2D skill_2_near_box;
	private boss_skill_one_ball skill_2_Box_boss_skill_one_ball;

	/// <summary>
	/// Collider held active for a while by openSkillBlockEffect and shut by closeSkillBlockEffect;
	/// its damage is set on the matching boss_skill_one_ball.
	/// </summary>
	public CircleCollider2D skill_4_near_box;
	private boss_skill_one_ball skill_4_Box_boss_skill_one_ball;

	/// <summary>
	/// Anchor points whose positions set the flight directions of balls cast by
	/// playSkill_cast_ball.
	/// </summary>
	public Transform[] skill_fly_ball_arr;
	public GameObject player_light_ball_pb;
	public GameObject player_ice_ball_pb;
	public GameObject player_fire_ball_pb;
	public GameObject player_smoke_ball_pb;
	public GameObject player_boom_ball_pb;

	public SortLiveUtil mySortLiveUtil;
	public SpriteRenderer game_shadow_sp;
	[HideInInspector]
	public Vector3 game_shadow_init_scale;

	/// <summary>
	/// Next slot of hurtLightArr used by playHurtLight; it wraps back to 0 after 5.
	/// </summary>
	private int curHurtLightIdx;
	/// <summary>
	/// Time.time before which neither melee nor shooting may start; reload, melee and shot
	/// cooldowns all write it.
	/// </summary>
	private float timeCanFire;

	/// <summary>
	/// Three fixed slots of per-skill hit records, where a null slot is free. checkCurSkillCanHurt
	/// uses them to cap how often one boss skill may damage the player within four seconds.
	/// </summary>
	private List<SkillHurtInfo> last3SkillInfoArr = new List<SkillHurtInfo>(new SkillHurtInfo[3]);
	/// <summary>
	/// Seconds left until checkPowerChange next drains power; reset to 1 each time it fires.
	/// </summary>
	private float checkPowerChangeTip = 1;
	/// <summary>
	/// Countdown to the next food loss; it starts from lostFoodSpeed and then repeats every
	/// foodHighTip seconds.
	/// </summary>
	private float checkFoodTimeTip;
	private float foodHighTip=10f;
	/// <summary>
	/// Seconds until the fighting state lapses; -1 means the countdown is idle. Each attack sets it
	/// back to 4.
	/// </summary>
	private float checkFightingTip = 4;
	/// <summary>
	/// Same pattern for the shooting state, set to 0.6 after each shot.
	/// </summary>
	private float checkShootFightingTip = 2;

	/// <summary>
	/// Countdown to the next water tick, working like the food countdown with waterHighTip as its
	/// repeat.
	/// </summary>
	private float checkWaterTimeTip;
	private float waterHighTip=20f;

	public GameObject box;
	[HideInInspector]
	public BoxCollider2D hurtBox;

	public SpriteRenderer playerLightSp;
	public SpriteRenderer playerLightShineSp;

	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public Animator handAnim;
	[HideInInspector]
	public Animator handAnim_A;
	[HideInInspector]
	public Animator handAnim_B;
	/// <summary>
	/// Reload clip whose playSpeed changeDanjia fits to the weapon's reload time.
	/// </summary>
	public Animator reloadAnim;
	[HideInInspector]
	public bool isFighting;
	[HideInInspector]
	public bool isShootFighting;
	[HideInInspector]
	public bool isDanjiaing;
	[HideInInspector]
	public bool isNearAtking;
	[HideInInspector]
	public bool isShooting;
	/// <summary>
	/// Chronos timeline on this object, used for reload sounds and refill, the melee box window and
	/// the death schedule; other effects are planned on the global timeline.
	/// </summary>
	private Timeline timeline;
	[HideInInspector]
	public V_PlayerInput v_playerInput;
	/// <summary>
	/// Hurt box offset and size captured in Start and restored by resetHurtBox.
	/// </summary>
	private Vector2 playerStartOffset;
	private Vector2 playerStartSize;

	[HideInInspector]
	public SpriteRenderer sp;
	[HideInInspector]
	public SpriteRenderer playerHandSp;
	[HideInInspector]
	public SpriteRenderer playerHand_A_Sp;
	[HideInInspector]
	public SpriteRenderer playerHand_B_Sp;

	/// <summary>
	/// While true, Update makes the light sprite flicker; nextLightShineTime is when its alpha next
	/// changes.
	/// </summary>
	private bool isLightShine=false;
	private float nextLightShineTime=0f;

	[HideInInspector]
	public Rigidbody2D rig;

	/// <summary>
	/// Hand prefab instances cached per weapon key, so a weapon switch reuses an instance instead
	/// of loading it again. The A and B dictionaries hold the extra hand layers, and only gun keys
	/// have entries there.
	/// </summary>
	private Dictionary<string, GameObject> handGameObjectDict=new Dictionary<string, GameObject>();
	private Dictionary<string, GameObject> handAGameObjectDict=new Dictionary<string, GameObject>();
	private Dictionary<string, GameObject> handBGameObjectDict=new Dictionary<string, GameObject>();

	/// <summary>
	/// Melee combo stage, cycling 1, 2, 3. CheckNearAtk advances it before the strike lands, so
	/// during a strike it already names the next stage.
	/// </summary>
	[HideInInspector]
	public int isFirstAttack= 1;
	/// <summary>
	/// Facing captured when a melee attack starts, so the hit box matches that moment's direction
	/// even if the player turns mid-strike.
	/// </summary>
	private string isNearAttackDir;
	private Vector3 footPos;
    private bool isDead;
    private Vector3 shootTarPos;
    /// <summary>
    /// Facing captured in CheckShootNow and read later by ShootNow, so the bullet and casing come
    /// from the pose the shot began in.
    /// </summary>
    private string shootDirStr;

	/// <summary>
	/// Casing drop points per direction index, for the usp and ak weapons in move and idle poses.
	/// </summary>
	public Transform[] danke_usp1_move_pos_arr;
	public Transform[] danke_usp1_idle_pos_arr;
	public Transform[] danke_ak1_move_pos_arr;
	public Transform[] danke_ak1_idle_pos_arr;

	/// <summary>
	/// Melee hit colliders per facing; EnableNearAttackBox opens the one matching the direction
	/// captured at attack start.
	/// </summary>
	public PolygonCollider2D nearBoxUp;
	public PolygonCollider2D nearBoxLeft;
	public PolygonCollider2D nearBoxDown;
	public PolygonCollider2D nearBox45s;
	public PolygonCollider2D nearBox45n;

	[HideInInspector]
	public ObscuredInt skillBlockHasHp = 0;
	[HideInInspector]
	public ObscuredInt initSkillBlockHasHp = 0;

	/// <summary>
	/// Set once the revive talent has saved the player; it blocks a second save until resetAnyVer
	/// clears it.
	/// </summary>
	private ObscuredBool isNoDead = false;

	/// <summary>
	/// Objects that must reset on death; filled by registGameOverForVBuildBack and emptied by
	/// deadOrChangeMapReset3.
	/// </summary>
	private List<V_BuildBackSort> registGameOverEvent_vBuildBackSort = new List<V_BuildBackSort>();

	[HideInInspector]
	public Transform[] shoot_usp1_move_pos_arr = new Transform[5];
	[HideInInspector]
	public Transform[] shoot_usp1_idle_pos_arr = new Transform[5];
	[HideInInspector]
	public Transform[] shoot_ak1_move_pos_arr = new Transform[5];
	[HideInInspector]
	public Transform[] shoot_ak1_idle_pos_arr = new Transform[5];
	#region unity function
	/// <summary>
	/// Caches components and records the hurt box's starting offset and size for resetHurtBox, then
	/// finds the two skill boxes by child path; those children must exist under nearBox or the
	/// lookup throws. resetAnyVer runs after every reference it touches has been cached.
	/// </summary>
	void Start()
	{
		hurtBox = GetComponent<BoxCollider2D>();
		playerStartOffset = hurtBox.offset;
		playerStartSize = hurtBox.size;

		anim = GetComponent<Animator>();

		timeline = GetComponent<Timeline>();

		v_playerInput = GetComponentInParent<V_PlayerInput>();
		sp = GetComponent<SpriteRenderer>();
		rig = transform.GetComponent<Rigidbody2D>();

		skill_2_Box_boss_skill_one_ball= transform.Find("nearBox").Find("skill_2_box_no_epic").GetComponent<boss_skill_one_ball>();
		skill_4_Box_boss_skill_one_ball= transform.Find("nearBox").Find("skill_4_box_no_epic").GetComponent<boss_skill_one_ball>();
		game_shadow_init_scale = game_shadow.transform.localScale;

		resetHurtLight();
		resetAnyVer();

		MyGameGolbal.playerObj.initPet(string.Empty,string.Empty);

	}


    /// <summary>
    /// Puts the character back to a living baseline: sprite layers and colors, food and water
    /// timers, hurt box, combo stage, death and revive flags, and every status effect closed. Each
    /// close call also resets its global flag and, where it has one, the animation speed.
    /// </summary>
    private void resetAnyVer()
    {
		sp.sortingLayerName = "live_idx";
		sp.color = Color.white;
		if (playerHandSp!=null)
		{
			playerHandSp.sortingLayerName = "live_idx";
			playerHandSp.color = Color.white;
		}
		if (playerHand_A_Sp!=null)
		{
			// Hand layers A and B are created together for guns, so A being present is taken to
			// mean B is present too.
			playerHand_A_Sp.sortingLayerName = "Default";
			playerHand_B_Sp.sortingLayerName = "Default";
			playerHand_A_Sp.color = Color.white;
			playerHand_B_Sp.color = Color.white;
		}


		// The first food and water ticks come after lostFoodSpeed and lostWaterSpeed seconds
		// truncated to whole numbers; later ticks use foodHighTip and waterHighTip.
		checkFoodTimeTip = (int)MyGameGolbal.playerObj.lostFoodSpeed;
		checkWaterTimeTip = (int)MyGameGolbal.playerObj.lostWaterSpeed;
		// Sets those later repeat intervals from the constants.
		highLifeCost(0,false);
		
		resetHurtBox();

		isFirstAttack = 1;
		isDead = false;


		isLightShine = false;
		nextLightShineTime = 0f;

		isNoDead=false;

		closeSlowDownEffect();
		closeFreezeEffect();
		closePosionBuffEffect();
		closeBurnBuffEffect();
		closeDizzyEffect();
		closeWebEffect();
		closeBleedEffect();
		closeBlockEffect();
		closeSkillBlockEffect();
		closeWuDiEffect();
		closeHpHotEffect();
		closeZuZhouEffect();
	}
   

    /// <summary>
    /// Loads, caches and optionally equips the hand prefabs for a weapon key. The first call for a
    /// key instantiates the main hand, plus layers A and B for the usp and ak keys, under the
    /// player and hidden; later calls take them from the dictionaries. With isSetCur true, the
    /// previous hands are hidden, the new ones shown, and their renderers and animators replace the
    /// cached fields. Keys outside the listed ones have no resource path here.
    /// </summary>
    public void updateHandAnimByWeapon(string pbKey,bool isSetCur)
    {
		GameObject pb = null;
		GameObject pb_a = null;
		GameObject pb_b = null;
		if (!handGameObjectDict.ContainsKey(pbKey))
		{
			string handRes = string.Empty;
			string handARes = string.Empty;
			string handBRes = string.Empty;
			if ("near1" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Near1";
			}
			else if ("near2" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Near2";
			}
			else if ("near3" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Near3";
			}
			else if ("usp1" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Usp1";
				handARes = "LoadPrefab/Player/handAbout/Player_Hand_A_For_Usp1";
				handBRes = "LoadPrefab/Player/handAbout/Player_Hand_B_For_Usp1";
			}
			else if ("ak1" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Ak1";
				handARes = "LoadPrefab/Player/handAbout/Player_Hand_A_For_Ak1";
				handBRes = "LoadPrefab/Player/handAbout/Player_Hand_B_For_Ak1";
			}
			else if ("ak2" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Ak2";
				handARes = "LoadPrefab/Player/handAbout/Player_Hand_A_For_Ak_Default";
				handBRes = "LoadPrefab/Player/handAbout/Player_Hand_B_For_Ak2";
			}
			else if ("ak3" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Ak3";
				handARes = "LoadPrefab/Player/handAbout/Player_Hand_A_For_Ak_Default";
				handBRes = "LoadPrefab/Player/handAbout/Player_Hand_B_For_Ak3";
			}
			else if ("ak4" == pbKey)
			{
				handRes = "LoadPrefab/Player/handAbout/Player_Hand_For_Ak4";
				handARes = "LoadPrefab/Player/handAbout/Player_Hand_A_For_Ak1";
				handBRes = "LoadPrefab/Player/handAbout/Player_Hand_B_For_Ak4";
			}

			

			pb = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(handRes));
			pb.transform.SetParent(transform);
			pb.transform.localScale = Vector3.one;
			pb.transform.localPosition = Vector3.zero;

			// Instances start hidden so that pre-loading a weapon never shows it; only the
			// isSetCur branch activates one.
			pb.SetActive(false);

			handGameObjectDict.Add(pbKey,pb);

            // Only gun keys get the two extra layers; melee keys leave the A and B dictionaries
            // untouched, which is why the lookups below test the key again.
            if ("usp1" == pbKey|| "ak1" == pbKey || "ak2" == pbKey || "ak3" == pbKey || "ak4" == pbKey)
            {
				pb_a = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(handARes));
				pb_a.transform.SetParent(transform);
				pb_a.transform.localScale = Vector3.one;
				pb_a.transform.localPosition = new Vector3(0.0096f,0.0100f,0f);
				pb_a.SetActive(false);

				
				handAGameObjectDict.Add(pbKey,pb_a);
				
				pb_b = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(handBRes));
				pb_b.transform.SetParent(transform);
				pb_b.transform.localScale = Vector3.one;
				pb_b.transform.localPosition = new Vector3(0.0546f,0.2423f,0f);
				pb_b.SetActive(false);
				
				handBGameObjectDict.Add(pbKey,pb_b);
			}




		}
		else
		{

			pb = handGameObjectDict[pbKey];
            if ("usp1" == pbKey|| "ak1" == pbKey || "ak2" == pbKey || "ak3" == pbKey || "ak4" == pbKey)
            {
				pb_a = handAGameObjectDict[pbKey];
				pb_b = handBGameObjectDict[pbKey];
			}
			


		}



		// Hiding the previous hand before the swap keeps only one hand set visible.
		if (isSetCur)
		{

            if (playerHand!=null)
            {
				playerHand.SetActive(false);
			}
			playerHand = pb;
			playerHand.SetActive(true);
			playerHandSp = playerHand.GetComponent<SpriteRenderer>();
			playerHandSp.sortingLayerName = "live_idx";
			handAnim = playerHand.GetComponent<Animator>();


			if ("usp1" == pbKey || "ak1" == pbKey || "ak2" == pbKey || "ak3" == pbKey || "ak4" == pbKey)
			{
				if (playerHand_A != null)
				{
					playerHand_A.SetActive(false);
					playerHand_B.SetActive(false);
				}
				playerHand_A = pb_a;
				playerHand_A.SetActive(true);
				playerHand_A_Sp = playerHand_A.GetComponent<SpriteRenderer>();
				handAnim_A = playerHand_A.GetComponent<Animator>();
				playerHand_B = pb_b;
				playerHand_B.SetActive(true);
				playerHand_B_Sp = playerHand_B.GetComponent<SpriteRenderer>();
				handAnim_B = playerHand_B.GetComponent<Animator>();


				playerHand_A_Sp.sortingLayerName = "Default";
				playerHand_B_Sp.sortingLayerName = "Default";
				// DOKill stops any hurt-flash color tween still running on these renderers, so the
				// reset to white is not overwritten a moment later.
				playerHand_A_Sp.DOKill();
				playerHand_B_Sp.DOKill();
				playerHand_A_Sp.color = Color.white;
				playerHand_B_Sp.color = Color.white;
			}
			// The null checks let this method run before Start has cached sp and v_playerInput;
			// once they exist, sorting order and hand motion are resynced.
			if (sp != null)
			{
				Util.updatePlayerHandOrder();
			}
			if (v_playerInput != null)
			{
				v_playerInput.syncHandMove();
			}
		}





	}



	/// <summary>
	/// Restores the collider size and offset recorded in Start and reactivates box.
	/// </summary>
	public void resetHurtBox()
    {
		hurtBox.offset = playerStartOffset;
		hurtBox.size = playerStartSize;
		box.SetActive(true);
	}
	/// <summary>
	/// Turning the collider off and on makes the physics engine treat overlapping triggers as new
	/// contacts, so enter events fire again for colliders already inside.
	/// </summary>
	public void openHurtBoxOnce()
    {
		hurtBox.enabled = false;
		hurtBox.enabled = true;
	}
    /// <summary>
    /// Per-frame ticking, skipped entirely in guide mode 1, at game over, while driving, or before
    /// the map service and HUD exist; every check below assumes those two globals are set.
    /// </summary>
    void Update()
	{
        if (MyGameGolbal.isGuide==1)
        {
			return;
		}

        if (MyGameGolbal.isGameOver)
        {
			return;
		}
        if (MyGameGolbal.isDrive)
        {
			return;
		}
        if (MyGameGolbal.curVMapService_Main==null)
        {
			return;
		}
        if (MyGameGolbal.vGameingUIRoot==null)
        {
			return;
		}
        CheckBuff();

		checkFoodWater();
		checkPowerChange();
		checkFightingChange();
		checkShootFightingChange();




		// While shining, the light's alpha jumps to a random 0.03 to 0.11 every 0.12 to 0.22
		// seconds, giving a flicker; the 0.01 second fade makes each jump near instant.
		if (isLightShine)
        {
            if (Time.time> nextLightShineTime)
            {
				nextLightShineTime = Time.time + 0.12f + UnityEngine.Random.Range(0f, 0.1f);
				float nextLightShineValue = (UnityEngine.Random.Range(0.03f, 0.11f));
				playerLightShineSp.DOFade(nextLightShineValue, 0.01f);
			}

		}


	}

	/// <summary>
	/// Attack polling runs here only for PC builds; CheckAttack reads the held left mouse button on
	/// each physics step.
	/// </summary>
	private void FixedUpdate()
    {

        if (MyGameGolbal.isGameOver)
        {
			return;
		}
        if (Build_Set.cur_device_type == device_type.PC)
		{
			CheckAttack();
		}
    }
	#endregion



	#region pet
	/// <summary>
	/// Moves the player; with petSetType 2 an existing pet is also shown and placed beside the
	/// player.
	/// </summary>
	public void setPlayerPos(Vector3 tarPos,int petSetType)
    {


		transform.position = tarPos;
		if (petSetType == 2)
		{
			if (ishasPet())
			{
				showPet();
				resetPetPos();
			}
		}


	}
	/// <summary>
	/// Replaces the current pet with a new instance of LoadPrefab/Pet/ plus pet_key.
	/// DestroyImmediate makes the old object compare equal to null at once, so the second check
	/// passes and a new pet is built.
	/// </summary>
	public void createPet(string pet_key)
    {
		if (MyGameGolbal.curPetView!=null)
        {
			UnityEngine.Object.DestroyImmediate(MyGameGolbal.curPetView);
		}
		if (MyGameGolbal.curPetView==null)
        {
			MyGameGolbal.curPetView = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("LoadPrefab/Pet/"+pet_key));
			MyGameGolbal.curPetView.transform.SetParent(transform.parent);
			MyGameGolbal.curPetViewJs = MyGameGolbal.curPetView.GetComponent<V_Pet>();
			// The AI is initialized before positioning and enabled only after resetPetPos has
			// placed the pet.
			MyGameGolbal.curPetViewJs.initAi();
			resetPetPos();
			MyGameGolbal.curPetViewJs.ai.enabled = true;
		}
	}

	/// <summary>
	/// Teleports the pet beside the player. Its AI is disabled during the move and re-enabled
	/// after, and the floor drop list is cleared. The pet sits 0.11 above the player's box, or at
	/// (-0.5, 0.5) from it on maps 999 and 998 unless isInRoom is true.
	/// </summary>
	public void resetPetPos(bool isInRoom=false)
    {
        if (MyGameGolbal.curPetView!=null)
        {

			MyGameGolbal.curPetViewJs.ai.enabled = false;


			MyGameGolbal.dropItemInFloorArr.Clear();

			MyGameGolbal.curPetView.transform.position = MyGameGolbal.playerViewJs.box.transform.position + new Vector3(0f, 0.11f, 0f);
			if (!isInRoom)
			{
				if (MyGameGolbal.playerObj.getCurMapId() == 999 || MyGameGolbal.playerObj.getCurMapId() == 998)
				{
					MyGameGolbal.curPetView.transform.position = MyGameGolbal.playerViewJs.box.transform.position + new Vector3(-0.5f, 0.5f, 0f);
				}
			}


			MyGameGolbal.curPetViewJs.ai.enabled = true;

		}

    }
	public void hidePet()
    {
        if (MyGameGolbal.curPetView!=null)
        {
			MyGameGolbal.curPetView.SetActive(false);
		}
	}
	/// <summary>
	/// Shows the existing pet, or asks the player data object to create one when none exists.
	/// </summary>
	public void showPet()
    {
        if (MyGameGolbal.curPetView!=null)
        {
			MyGameGolbal.curPetView.SetActive(true);
		}
		else
		{
			MyGameGolbal.playerObj.initPet(string.Empty,string.Empty);
		}



	}
	public bool ishasPet()
    {
		if (MyGameGolbal.curPetView!=null)
        {
			return true;
		}
		return false;
	}
	#endregion



	#region do everything
	/// <summary>
	/// Fighting lapses 4 seconds after the last attack: the countdown reaches zero, parks at -1,
	/// and the melee combo returns to its first stage.
	/// </summary>
	private void checkFightingChange()
	{
        if (checkFightingTip != -1)
        {
			checkFightingTip -= Time.deltaTime;
			if (checkFightingTip <= 0)
			{
				checkFightingTip = -1;

				isFirstAttack = 1;


				isFighting = false;
			}
		}

	}

	/// <summary>
	/// The shooting state lapses 0.6 seconds after the last shot, using the same -1 idle sentinel.
	/// </summary>
	private void checkShootFightingChange()
    {
        if (checkShootFightingTip!=-1)
        {
			checkShootFightingTip -= Time.deltaTime;
			if (checkShootFightingTip <= 0)
			{
				checkShootFightingTip = -1;
				isShootFighting = false;
			}
		}

	}

	/// <summary>
	/// Once a second, power drops by 1 while the powered state is active, or while out of combat
	/// with some power left. In combat and not powered, power holds steady.
	/// </summary>
	private void checkPowerChange()
	{
		checkPowerChangeTip -= Time.deltaTime;
		if (checkPowerChangeTip <= 0)
		{
			checkPowerChangeTip = 1;

			if (MyGameGolbal.playerObj.isPowering)
			{
				getPower(-1f);
			}
			else if (!isFighting)
			{
				if (MyGameGolbal.playerObj.curPower > 0)
				{
					getPower(-1f);
				}
			}




		}
	}

	/// <summary>
	/// Food and water tick only while no UI window is open. On most maps each tick costs one point
	/// and, at zero, deals starvation damage and, from level 15, adds buff9103. On maps 999 and 998
	/// food never drops and each water tick instead heals 1% of max HP, rounded up, when HP is not
	/// full.
	/// </summary>
	private void checkFoodWater()
    {
        if (MyGameGolbal.vGameingUIRoot.isOpenAnyWindow)
        {
			return;
        }
		checkFoodTimeTip -= Time.deltaTime;
		checkWaterTimeTip -= Time.deltaTime;
		if (checkFoodTimeTip <= 0)
        {
            if (MyGameGolbal.playerObj.getCurMapId() != 999 && MyGameGolbal.playerObj.getCurMapId() != 998)
            {
				checkFoodTimeTip = foodHighTip;
				MyGameGolbal.playerObj.changeFood(-1,false);
				if (MyGameGolbal.playerObj.curFood==0)
                {
					hurt(null, 5);
                    if (MyGameGolbal.playerObj.curLevel>=15)
                    {
						MyGameGolbal.playerObj.addBuff(new BuffObj("buff9103"),false);
					}
				}
			}
            else
            {
				checkFoodTimeTip = foodHighTip;
			}

		}
		if (checkWaterTimeTip<=0)
        {
            if (MyGameGolbal.playerObj.getCurMapId() != 999 && MyGameGolbal.playerObj.getCurMapId() != 998)
            {
				checkWaterTimeTip = waterHighTip;
				MyGameGolbal.playerObj.changeWater(-1,false);
				if (MyGameGolbal.playerObj.curWater == 0)
				{
					hurt(null, 5);
					if (MyGameGolbal.playerObj.curLevel >= 15)
					{
						MyGameGolbal.playerObj.addBuff(new BuffObj("buff9103"),false);
					}
				}
			}
            else
            {
                if (MyGameGolbal.playerObj.curHp!=MyGameGolbal.playerObj.maxHp)
                {
					// Example: maxHp 250 heals ceil(2.5) = 3.
					MyGameGolbal.playerObj.changeHp(Mathf.CeilToInt((int)MyGameGolbal.playerObj.maxHp*0.01f),true);
				}
				checkWaterTimeTip = waterHighTip;
			}

			
		}

		
    }
	/// <summary>
	/// Walks the player's buffs each frame. Remaining time is duration minus age; an expired buff
	/// has its visual closed by sub type, its icon removed if shown, and is deleted. A live buff
	/// updates its icon timer and, when its cast interval elapses, deals damage over time or casts
	/// a heal-type effect.
	/// </summary>
	private void CheckBuff()
    {
        for (int i = 0; i < MyGameGolbal.playerObj.buffListObj.buffList.Count; i++)
        {
			BuffObj buffObj = MyGameGolbal.playerObj.buffListObj.buffList[i];
			float nextTime = buffObj.times - (Time.time - buffObj.createTime);
			if (nextTime <= 0)
			{
				if (buffObj.baseData.sub_type == 9101)
				{
					closePosionBuffEffect();
				}
				else if (buffObj.baseData.sub_type == 9102)
				{
					closeBurnBuffEffect();
				}
				else if (buffObj.baseData.sub_type == 9103)
				{
					closeSlowDownEffect();
				}
				else if (buffObj.baseData.sub_type == 9104)
				{
					closeFreezeEffect();
				}
				else if (buffObj.baseData.sub_type == 9105)
				{
					closeDizzyEffect();
				}
				else if (buffObj.baseData.sub_type == 9106)
				{
					closeWebEffect();
				}
				else if (buffObj.baseData.sub_type == 9113)
				{
					closeBleedEffect();
				}
				else if (buffObj.baseData.sub_type == 9109|| buffObj.baseData.sub_type == 9110 || buffObj.baseData.sub_type == 9111)
                {
                }
                else if (buffObj.baseData.sub_type == 9115)
                {
					closeWuDiEffect();
                }
                else if (buffObj.baseData.sub_type == 9118)
                {
					closeHpHotEffect();
                }
                else if (buffObj.baseData.sub_type == 9119)
                {
					closeZuZhouEffect();
				}

				if (buffObj.baseData.is_show_icon)
				{
					MyGameGolbal.vGameingUIRoot.delBuffFromView(buffObj.playerBuffJs.gameObject);
				}

				MyGameGolbal.playerObj.delBuff(buffObj);
				// Pairs with delBuff: if the buff has left the list, the entry that moved into
				// slot i is read next instead of being skipped.
				i--;
			}
			else
			{
				if (buffObj.baseData.is_show_icon)
				{
					buffObj.playerBuffJs.updateTimeTxt(nextTime);
				}

				// Only buffs with a positive cast interval tick; checkSkipCast is given this
				// frame's delta and reports when an interval has elapsed.
				if (buffObj.baseData.cast_skip>0f)
                {
					bool checkVal= buffObj.checkSkipCast(Time.deltaTime);
					if (checkVal)
					{
						if (buffObj.baseData.sub_type==9101|| buffObj.baseData.sub_type == 9102 || buffObj.baseData.sub_type == 9113|| buffObj.baseData.sub_type == 9118)
                        {
							// Damage is refVal times value1, rounded up, then cut by the DOT
							// reduction stat. Example: refVal 100 and value1 0.05 give 5; a
							// reduction of 0.3 removes ceil(1.5) = 2, leaving 3. A result of zero
							// or less becomes a random 0, 1 or 2.
							int dotHurt = Mathf.CeilToInt((int)buffObj.refVal * buffObj.baseData.value1);

							if (MyGameGolbal.playerObj.curDownDotDamage>0f)
                            {
								dotHurt -= Mathf.CeilToInt(dotHurt*(float)MyGameGolbal.playerObj.curDownDotDamage);
							}


							if (dotHurt<=0)
                            {
								dotHurt = UnityEngine.Random.Range(0, 3);

							}
							// Each DOT sub type goes through hurt with its own code 10001 to
							// 10003, a branch in hurt that leaves the passed damage as it is and
							// shakes no camera.
							DamageObj dotObj = new DamageObj(1, dotHurt);
							if (buffObj.baseData.sub_type == 9101)
                            {
								hurt(null,10001, dotObj);
								openPosionBuffBoomEffect();
							}
							else if (buffObj.baseData.sub_type == 9102)
                            {
								hurt(null, 10002, dotObj);
								openBurnBuffBoomEffect();
							}
							else if (buffObj.baseData.sub_type == 9113)
                            {
								hurt(null, 10003, dotObj);
							}
							else if (buffObj.baseData.sub_type == 9118)
                            {
								// Sub type 9118 scales value1 by 100 before passing it to
								// castBaseAndEffect instead of dealing damage.
								MyGameGolbal.playerObj.castBaseAndEffect(1,buffObj.baseData.value1*100f);
							}
						}
					}
				}


			}




		}


		
		// The HUD buff text refreshes once per frame, after all buffs have been processed.
		MyGameGolbal.vGameingUIRoot.updateBuffShowTxt();
	}

	/// <summary>
	/// Plays a hand clip from a normalized start time and puts the hand renderer back on the
	/// live_idx layer, reached through the global player reference.
	/// </summary>
	public void playHandAnim(string animKey,float start)
    {
        if (handAnim!=null)
        {
			handAnim.Play(animKey, 0, start);
		}
        if (MyGameGolbal.playerViewJs.playerHandSp!=null)
        {
			MyGameGolbal.playerViewJs.playerHandSp.sortingLayerName = "live_idx";
		}
	}

	public void setHandAnimSpeed(string valKey,float val)
    {
        if (handAnim!=null)
        {
			handAnim.SetFloat(valKey,val);
		}
	}
	#region shine
	public void lightShineNow()
    {
		isLightShine = true;
    }
	public void lightShineStop()
    {
		isLightShine = false;
	}
    #endregion

    #region danjia
    /// <summary>
    /// Starts a reload when none is running and the weapon allows it. Firing is blocked for
    /// reloadSpeed seconds, the reload clip is sped up to fit that time, and sub type specific
    /// sounds are planned on the timeline. The magazine refill itself is the last timeline
    /// callback; every callback checks isDanjiaing, so if that flag is cleared before they run,
    /// they do nothing.
    /// </summary>
    public void changeDanjia()
    {
        if (!isDanjiaing)
        {

            bool canReload= MyGameGolbal.playerObj.weaponListObj.curWeaponObj.checkCanChangeDanjia();
            if (!canReload)
            {
				return;
            }

			AudioController.Play("reload");
			isDanjiaing = true;
			float time = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.reloadSpeed;
			reloadAnim.gameObject.SetActive(true);
			// Two divided by the reload time scales the clip so that two seconds of it fit into
			// the reload. Example: reloadSpeed 1.5 gives a playSpeed of about 1.33.
			float playSpeed = 2f / time;
			reloadAnim.SetFloat("playSpeed", playSpeed);
			reloadAnim.Play("reload", 0, 0f);

			timeCanFire = Time.time + time;

			if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type==2)
            {
				timeline.Plan(time, () =>
				{
					if (isDanjiaing)
					{
						AudioController.Play("glock_reload_over");
					}
				});
            }
            else if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type == 3)
            {
				timeline.Plan(0.9f, () =>
				{
					if (isDanjiaing)
					{
						AudioController.Play("reload_mid");
					}
				});

				timeline.Plan(time-0.1f, () =>
				{
					if (isDanjiaing)
					{
						AudioController.Play("ak_reload_over");
					}
				});
			}
			else if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type == 4)
			{
				timeline.Plan(0.1f, () =>
				{
					if (isDanjiaing)
					{
						AudioController.Play("shi_zi_gong_reload_1");
					}
				});

				timeline.Plan(time - 0.1f, () =>
				{
					if (isDanjiaing)
					{
						AudioController.Play("shi_zi_gong_reload_2");
					}
				});
			}
			else if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData.sub_type == 5)
			{
				timeline.Plan(0.5f, () =>
				{
					if (isDanjiaing)
					{
						AudioController.Play("xian_dan_qiang_reload_1");
					}
				});

				timeline.Plan(time - 0.1f, () =>
				{
					if (isDanjiaing)
					{
						AudioController.Play("xian_dan_qiang_reload_2");
					}
				});
			}

			timeline.Plan(time, () =>
			{
				if (isDanjiaing)
				{
					MyGameGolbal.playerObj.weaponListObj.curWeaponObj.changeDanjia();

					isDanjiaing = false;
				}
			});
		}
       
    }
    #endregion
    #endregion
    #region shoot


	/// <summary>
	/// Sorts the given list in place by distance from the player, nearest first, and returns its
	/// first entry, so the global list passed in is reordered. The list must not be empty; both
	/// callers check Count first.
	/// </summary>
	private SortLiveUtil sortNearTagert(List<SortLiveUtil> nearList)
	{
		nearList.Sort((SortLiveUtil a, SortLiveUtil b) =>
		{
			int value = 0;
			float fromValA = Util.fromToPlayer(a.blood.transform.position);
			float fromValB = Util.fromToPlayer(b.blood.transform.position);
			if (fromValA > fromValB)
			{
				value = 1;
			}
			else if (fromValA == fromValB)
			{
				value = 0;
			}
			else if (fromValA < fromValB)
			{
				value = -1;
			}
			return value;
		});

		return nearList[0];
	}

    /// <summary>
    /// Monsters take priority: a destructible target is chosen only when no monster is near.
    /// Returns null when both lists are empty.
    /// </summary>
    private SortLiveUtil findNearTarget()
    {
		SortLiveUtil tarVMonsterJs = null;
        if (MyGameGolbal.gb_near_monster_arr.Count>0)
        {
			tarVMonsterJs = sortNearTagert(MyGameGolbal.gb_near_monster_arr);
        }
        else if (MyGameGolbal.gb_near_destroy_arr.Count>0)
        {
			tarVMonsterJs = sortNearTagert(MyGameGolbal.gb_near_destroy_arr);
        }

		return tarVMonsterJs;

	}

	/// <summary>
	/// Same priority test as findNearTarget, without the sort.
	/// </summary>
	private bool checkHasNearTarget()
	{
		
		if (MyGameGolbal.gb_near_monster_arr.Count > 0)
		{
			return true;
		}
		else if (MyGameGolbal.gb_near_destroy_arr.Count > 0)
		{
			return true;
		}

		return false;

		

	}


	#region 近战
	/// <summary>
	/// Gate shared by melee and shooting. Returns false during game over, guide mode 1, driving or
	/// an open window. Input means the on-screen attack flag on mobile, or the held left mouse
	/// button on PC when the pointer is not over UI. With input present, freeze, dizzy and web each
	/// block the attack and show an alert for 2 seconds.
	/// </summary>
	private bool checkCanAttackMain(bool isLog=false)
    {

        if (MyGameGolbal.isGameOver)
        {
			return false;
		}
        if (MyGameGolbal.isGuide==1)
        {
			return false;
		}
        if (MyGameGolbal.isDrive)
        {
			return false;
		}
        if (MyGameGolbal.vGameingUIRoot.isOpenAnyWindow)
        {
			return false;
		}

		bool isHasKeyed = false;
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
            if (MyGameGolbal.is_click_attack_key)
            {
				isHasKeyed = true;
			}
        }
        else if (Build_Set.cur_device_type == device_type.PC)
        {
            // On PC a click over UI never counts as an attack, even with the button held.
            if (UICamera.isOverUI)
            {
                return false;
            }
            if (Input.GetKey(KeyCode.Mouse0))
            {
				isHasKeyed = true;
			}
        }

        if (isHasKeyed)
        {
			if (MyGameGolbal.gb_is_freeze_ing == true)
			{
				// Blocking states are checked only once input is held, so the alert appears only
				// when the player actually tries to attack.
				MyGameGolbal.vGameingUIRoot.showAlertTxt("冰冻中,无法攻击", 2f);
				return false;
			}
			if (MyGameGolbal.gb_is_dizzy_ing == true)
			{
				MyGameGolbal.vGameingUIRoot.showAlertTxt("昏迷中,无法攻击", 2f);
				return false;
			}
			if (MyGameGolbal.gb_is_web_ing == true)
			{
				MyGameGolbal.vGameingUIRoot.showAlertTxt("蜘蛛网缠住了手臂，无法攻击", 2f);
				return false;
			}
			return true;
		}
		else
        {
			return false;
        }
	}

	/// <summary>
	/// Chooses the attack by weapon slot: a current weapon number above 0 shoots, 0 swings in
	/// melee. Any exception is logged and reported as no attack. The return value tells callers
	/// whether an attack began.
	/// </summary>
	public bool CheckAttack()
	{
		
		try
		{
            if (checkCanAttackMain())
            {
                if (MyGameGolbal.playerObj.weaponListObj.curNum > 0)
                {
					return CheckShootNow();
                }
				else if (MyGameGolbal.playerObj.weaponListObj.curNum == 0)
                {
					return CheckNearAtk();
                }
            }
		}
		catch (Exception ex)
		{
			Debug.Log(" ex =  " + ex);
		}

		return false;
	}


	/// <summary>
	/// Called per melee strike; opens the hit collider for the captured direction for 0.06 seconds.
	/// Because CheckNearAtk has already advanced isFirstAttack, value 2 here means the first
	/// strike, which plays near_1; the second and third strikes play near_2, as does any call with
	/// isCombo 3.
	/// </summary>
	public void EnableNearAttackBox(int isCombo=0)
    {
		PolygonCollider2D curNearBox = getDirNearBox(isNearAttackDir);
		curNearBox.enabled=true;
		timeline.Plan(0.06f, () =>
		{
			curNearBox.enabled = false;
		});


		if (isCombo==3)
        {
			AudioController.Play("near_2");
		}
        else
        {
            if (isFirstAttack == 2)
            {
				AudioController.Play("near_1");
			}
            else if (isFirstAttack == 3)
            {
				AudioController.Play("near_2");
			}
            else if (isFirstAttack == 1)
            {
				AudioController.Play("near_2");
			}
		}

	}
    /// <summary>
    /// Clears the melee flag and restores normal animation speed, unless freeze, slow or dizzy
    /// still hold the speed down.
    /// </summary>
    public void NearAttackEnd()
    {
		isNearAtking = false;
		if (!MyGameGolbal.gb_is_freeze_ing&& !MyGameGolbal.gb_is_move_slowing && !MyGameGolbal.gb_is_dizzy_ing)
        {
			anim.SetFloat("changeSpeed", 1f);
			handAnim.SetFloat("changeSpeed", 1f);
            if (handAnim_A!=null)
            {
				handAnim_A.SetFloat("changeSpeed", 1f);
				handAnim_B.SetFloat("changeSpeed", 1f);
			}
			
		}
	}


    #endregion


    #region 远程
    /// <summary>
    /// Runs when a shot finishes. It immediately tries the next attack so a held button keeps
    /// firing; only if none starts are the hand layers moved back to their idle sorting layers and
    /// hand motion resynced.
    /// </summary>
    public void ShootEnd()
    {
		isShooting = false;
		bool hasMoveAnim = true;
		// CheckAttack returns whether a new attack began; true leaves the hands in their attack
		// layers.
		hasMoveAnim = CheckAttack();
        if (!hasMoveAnim)
        {
			playerHand_A_Sp.sortingLayerName = "Default";
			playerHand_B_Sp.sortingLayerName = "Default";

            if (!MyGameGolbal.isGameOver)
            {
				playerHandSp.sortingLayerName = "live_idx";
				v_playerInput.syncHandMove();
			}

		}
		if (!MyGameGolbal.gb_is_freeze_ing && !MyGameGolbal.gb_is_move_slowing && !MyGameGolbal.gb_is_dizzy_ing)
		{
			anim.SetFloat("changeSpeed", 1f);
			handAnim.SetFloat("changeSpeed", 1f);
			handAnim_A.SetFloat("changeSpeed", 1f);
			handAnim_B.SetFloat("changeSpeed", 1f);
		}
	}

	/// <summary>
	/// Starts the next melee strike unless one is running or the cooldown holds. On mobile the
	/// player first turns toward the nearest target, and with none an error shows for 1 second.
	/// Velocity is zeroed so the strike plants the player in place.
	/// </summary>
	private bool CheckNearAtk()
    {
        if (isNearAtking)
        {
			return false;
        }
        if (Time.time <= timeCanFire)
        {
			return false;
        }
        if (Build_Set.cur_device_type == device_type.MOBILE)
        {
			SortLiveUtil tmpPosJs = findNearTarget();
			if (tmpPosJs == null)
			{
				MyGameGolbal.vGameingUIRoot.showErrTxt("没有目标", 1f);
				return false;
			}
			
			v_playerInput.dirToOneObject(tmpPosJs);
        }

		isNearAttackDir=getDirStr();
		nearAttackVerSet();

		rig.velocity = Vector2.zero;
		// Combo stages cycle 1 to 2 to 3 to 1; each stage plays its own attack clip number.
		if (isFirstAttack == 1)
		{

			isFirstAttack = 2;
			v_playerInput.playAttackAnim("near",1);
		}
		else if (isFirstAttack == 2)
		{
			isFirstAttack = 3;
			v_playerInput.playAttackAnim("near", 2);
		}
		else if (isFirstAttack == 3)
		{
			isFirstAttack = 1;
			v_playerInput.playAttackAnim("near", 3);
		}
		
		
		return true;
	}

	/// <summary>
	/// Marks combat for 4 seconds and sets a 0.1 second melee cooldown, shortened while powered.
	/// Example: a speed rate of 0.3 gives 0.07 seconds.
	/// </summary>
	private void nearAttackVerSet()
    {
		checkFightingTip = 4f;
		isFighting =true;

		isNearAtking = true;

		float atkTime = 0.1f;
		if (MyGameGolbal.playerObj.isPowering)
		{
			atkTime -= atkTime * Consts.const_player_power_up_near_add_speed_rate;
		}
		timeCanFire = Time.time + atkTime;
	}
    #endregion


    /// <summary>
    /// Shot gate, checked in order: not mid-shot, not frozen or dizzy, cooldown passed, not
    /// reloading, a gun equipped, and ammo in the magazine. An empty magazine shows a 3 second
    /// error and plays a sound. On mobile a near target must also exist.
    /// </summary>
    private bool checkCanShoot()
    {
		if (isShooting)
		{
			return false;
		}


		if (MyGameGolbal.gb_is_freeze_ing == true || MyGameGolbal.gb_is_dizzy_ing == true)
        {
			return false;
        }

		if (Time.time < timeCanFire)
		{
			return false;
		}
		if (isDanjiaing)
		{
			return false;
		}
		

		if (MyGameGolbal.playerObj.weaponListObj.curNum < 1)
		{
			return false;
		}


		if (MyGameGolbal.playerObj.weaponListObj.curWeaponObj.danJiaCount <= 0)
		{
			MyGameGolbal.vGameingUIRoot.showErrTxt("子弹耗尽，无法射击!", 3f);
			AudioController.Play("nullBullet");
			return false;
		}

        if (Build_Set.cur_device_type==device_type.MOBILE)
        {

			if (!checkHasNearTarget())
			{
				MyGameGolbal.vGameingUIRoot.showErrTxt("附近没有目标", 1f);
				return false;
			}
		}







		return true;
	}



	/// <summary>
	/// Commits a shot: sets the shooting and combat flags and timers, plays the weapon's sound and
	/// computes its cooldown, then records the aim point in screen space and the facing that
	/// ShootNow will use. The bullet itself is spawned later by ShootNow.
	/// </summary>
	bool CheckShootNow ()
	{
		if (checkCanShoot())
		{
			isShooting = true;

			checkFightingTip = 4f;
			isFighting =true;

			checkShootFightingTip = 0.6f;
			isShootFighting = true;

			GameDataEditor.GDEEquipRootData weaponBase = MyGameGolbal.playerObj.weaponListObj.curWeaponObj.baseData;


			float atkTime = weaponBase.waitSpeed;
			if (weaponBase.sub_type==2)
            {
				// The pistol sound is delayed 0.04 seconds on the global timeline.
				MyGameGolbal.globalTimeline.Plan(0.04f, () =>
				{
					AudioController.Play("glock_shoot", transform);
				});
				if (MyGameGolbal.playerObj.isPowering)
				{
					atkTime -= atkTime * Consts.const_player_power_up_usp_add_speed_rate;
				}
            }
            else if (weaponBase.sub_type == 3)
            {
				AudioController.Play("ak47_shoot", transform);
				if (MyGameGolbal.playerObj.isPowering)
				{
					atkTime -= atkTime * Consts.const_player_power_up_ak_add_speed_rate;
				}
			}
			else if (weaponBase.sub_type == 4)
			{
				AudioController.Play("shi_zi_gong_shoot", transform);
				if (MyGameGolbal.playerObj.isPowering)
				{
					atkTime -= atkTime * Consts.const_player_power_up_ak_2_add_speed_rate;
				}
			}
			else if (weaponBase.sub_type == 5)
			{
				AudioController.Play("xian_dan_qiang_shoot", transform);
				if (MyGameGolbal.playerObj.isPowering)
				{
					atkTime -= atkTime * Consts.const_player_power_up_ak_3_add_speed_rate;
				}
			}

			// Each stack of the 9109 buff cuts the cooldown further. Example: waitSpeed 0.5 with a
			// power rate of 0.2 gives 0.4; value1 0.1 at 2 stacks then removes 0.08, leaving 0.32.
			BuffObj buffJsTmp = MyGameGolbal.playerObj.buffListObj.getOneBuff(9109);
			if (buffJsTmp!=null)
            {
				atkTime -= atkTime * buffJsTmp.baseData.value1*(int)buffJsTmp.curFloor;
			}
			
			timeCanFire = Time.time + atkTime;




			// On mobile the aim point is the nearest target's blood point converted to screen
			// space; on PC it is the mouse position, already in screen space, so both compare with
			// the screen position of rotateTipPb in ShootNow.
			if (Build_Set.cur_device_type == device_type.MOBILE)
			{
				SortLiveUtil tmpPosJs = findNearTarget();
				if (tmpPosJs == null)
				{
					return false;
				}

				// dirToOneObject turns the player toward the target before getDirStr reads the
				// facing below.
				v_playerInput.dirToOneObject(tmpPosJs);
				shootTarPos = MyGameGolbal.mainCamera.WorldToScreenPoint(tmpPosJs.blood.transform.position);
			}
			else
            {
				shootTarPos = Input.mousePosition;
			}


			v_playerInput.playAttackAnim(string.Empty,0);
			shootDirStr = getDirStr();



			return true;
		}
        else
        {
			return false;
        }
	}


	/// <summary>
	/// Fires the bullet committed by CheckShootNow. It spends a round from the magazine and one
	/// ammo item from the bag, picks the prefab by weapon sub type, spawns it from the pool at the
	/// shoot point for the stored direction, aims it, adds a per-facing angle tweak on PC, starts
	/// it and shakes the camera. A casing drops for every sub type but 4.
	/// </summary>
	public void ShootNow ()
    {

		WeaponObj curWeaponObj = MyGameGolbal.playerObj.weaponListObj.curWeaponObj;
		curWeaponObj.shootOneBullet((int)MyGameGolbal.playerObj.weaponListObj.curNum);
		try
		{
			// A failure while removing the bag item is logged and does not stop the shot.
			MyGameGolbal.playerObj.delItemAnyForBag(curWeaponObj.bulletItemObj, 1);

        }
        catch (Exception ex)
        {
			Debug.Log(" xxx =  " + ex);
        }

		GameObject pb;
		if (curWeaponObj.baseData.sub_type==4)
        {
			pb = bulletJianPb;
		}
        else if (curWeaponObj.baseData.sub_type == 5)
        {
			pb = bulletPenZiPb;
		}
		else
        {
			pb = bulletPb;
		}
		GameObject bulletObj = UltimatePool.spawn(pb);
		bulletObj.transform.position = getShootPos(shootDirStr);
		// This local sp hides the sprite renderer field for the rest of the method. The bullet's
		// angle comes from the screen-space vector from rotateTipPb to the aim point. Example: aim
		// (800, 400) with the tip at (600, 400) gives Atan2(0, 200) = 0 degrees, pointing right;
		// aim (600, 600) gives 90.
		Vector3 sp = MyGameGolbal.mainCamera.WorldToScreenPoint(rotateTipPb.transform.position);
		Vector3 tmpPos = shootTarPos - sp;
		bulletObj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(tmpPos.y, tmpPos.x) * Mathf.Rad2Deg));



        // On PC only, a fixed rotation in degrees is added per facing for the ak and usp hand
        // sprites.
        if (Build_Set.cur_device_type == device_type.PC)
        {

            if (v_playerInput.getCurWeaponStr() == "ak")
            {
                if (v_playerInput.playerDir == 7)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, -4.5f));
                }
                else if (v_playerInput.playerDir == 5)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, -1.5f));
				}
                else if (v_playerInput.playerDir == 1)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, 1.5f));
				}
                else if (v_playerInput.playerDir == 3)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, -2f));
				}
			}
            else if (v_playerInput.getCurWeaponStr() == "usp")
            {
                if (v_playerInput.playerDir == 1)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, -2f));
				}
                else if (v_playerInput.playerDir == 2)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, -1.7f));
				}
                else if (v_playerInput.playerDir == 3)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, 3f));
				}
                else if (v_playerInput.playerDir == 4)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, 1.7f));
				}
                else if (v_playerInput.playerDir == 5)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, 2f));
				}
                else if (v_playerInput.playerDir == 6)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, 3f));
				}
                else if (v_playerInput.playerDir == 7)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, 1.5f));
				}
                else if (v_playerInput.playerDir == 8)
                {
					bulletObj.transform.Rotate(new Vector3(0f, 0f, -3f));
				}
			}

		}

		



		V_Bullet bulletJs = bulletObj.GetComponent<V_Bullet>();
		bulletJs.setWeaponObj(MyGameGolbal.playerObj.weaponListObj.curWeaponObj);
		bulletJs.shoot();
		// Spread bullets use their own camera shake preset.
		if (bulletJs.bullet_type== Player_Bullet_All_Pb.bullet_ak_penzi)
        {
			Util.shakeCamera("shoot_penzi", string.Empty, 1);
		}
        else
        {
			Util.shakeCamera("shoot", string.Empty, 1);
		}

		if (curWeaponObj.baseData.sub_type!=4)
        {
			Util.dropDanke(this.gameObject, getDankePos(shootDirStr));
		}
		
		// A reload begins automatically once the last round in the magazine is spent.
		if (curWeaponObj.danJiaCount==0)
        {
			changeDanjia();
		}
	}

	#endregion


	/// <summary>
	/// Sets the repeat intervals for food and water loss from the constants.
	/// </summary>
	public void highLifeCost(int type, bool isOpen)
    {
		foodHighTip = Consts.const_player_lost_food_speed;
		waterHighTip = Consts.const_player_lost_water_speed;

    }
	#region bar
	/// <summary>
	/// Applies a power change and reacts to the state it reports. Reaching full shows the burst
	/// effect, hides it 3.5 seconds later, plays two sounds and, outside guide modes 1 and 2, shows
	/// an alert while getLifeOnceTip allows. Dropping to zero plays the power-down sound.
	/// </summary>
	public void getPower(float powerValue)
    {
		var changePower = MyGameGolbal.playerObj.changePower(powerValue);
		if (changePower == PoewrType.hundred)
        {

            // Blood level 3 suppresses several visuals in this class: this burst, hurt lights and
            // hit flashes.
            if (Build_Set.blood_level!=3)
			{
				MyGameGolbal.playerViewJs.power_boom_effect.SetActive(true);
			}
			MyGameGolbal.globalTimeline.Plan(3.5f, () =>
			{
				power_boom_effect.SetActive(false);
			});

			AudioController.Play("power_up_2", MyGameGolbal.playerView.transform);
			AudioController.Play("power_up", MyGameGolbal.playerView.transform);

            if (MyGameGolbal.isGuide!=1 && MyGameGolbal.isGuide != 2)
            {
                if (Util.getLifeOnceTip("power_up_alert",2,true))
                {
					MyGameGolbal.vGameingUIRoot.showAlertTxt("怒气爆发!能力大幅提升!", 6f);
				}
			}
			
		}
		else if (changePower == PoewrType.zero)
        {
			AudioController.Play("power_down", MyGameGolbal.playerView.transform);
		}


	}

	/// <summary>
	/// Power from a hit: 4 for a monster, 2 for a destructible, negated while powered so hits drain
	/// power then. Only gains are raised by the talent rate and, for damage type 2, by the critical
	/// rate. Example: a monster hit with both rates at 0.5 becomes 6, then 9.
	/// </summary>
	public void v_getPower(string str,int damageType)
    {
		float powerSpeed = 0f;
        if (str== "monster")
        {
			if (!MyGameGolbal.playerObj.isPowering)
			{
				powerSpeed = 4f;
			}
			else
			{
				powerSpeed = -4f;
			}
		}
        else if (str == "destroy")
        {
			if (!MyGameGolbal.playerObj.isPowering)
			{
				powerSpeed = 2f;
			}
			else
			{
				powerSpeed = -2f;
			}
		}

        if (powerSpeed>0f)
        {
            if (MyGameGolbal.playerObj.talentListObj.getPowerSpeedRate!=0f)
            {
				powerSpeed += powerSpeed * MyGameGolbal.playerObj.talentListObj.getPowerSpeedRate;
			}
		}
		if (powerSpeed > 0f)
		{
			if (damageType == 2)
			{
				if (MyGameGolbal.playerObj.talentListObj.crticalGetOtherPowerRate != 0f)
				{
					powerSpeed += powerSpeed * MyGameGolbal.playerObj.talentListObj.crticalGetOtherPowerRate;
				}
			}
		}

		if (powerSpeed != 0)
		{
			getPower(powerSpeed);
		}
			
	}

	#endregion

	#region hurt

	/// <summary>
	/// Hides six hurt-light sprites; hurtLightArr must hold at least six entries.
	/// </summary>
	private void resetHurtLight()
    {
        hurtLightArr[0].gameObject.SetActive(false);
		hurtLightArr[1].gameObject.SetActive(false);
		hurtLightArr[2].gameObject.SetActive(false);
		hurtLightArr[3].gameObject.SetActive(false);
		hurtLightArr[4].gameObject.SetActive(false);
		hurtLightArr[5].gameObject.SetActive(false);
	}

	/// <summary>
	/// Flashes one hurt light on about one hit in five: a roll under 80 out of 0 to 99 returns
	/// early. Slots are used in turn from 0 to 5, and a slot still showing skips this hit. The
	/// light is tinted by blood level, holds 0.2 seconds, fades over 1 second and is then hidden.
	/// </summary>
	private void playHurtLight()
    {


        if (Build_Set.blood_level==3)
        {
			return;
		}


		if (UnityEngine.Random.Range(0, 100) < 80)
        {
			return;
		}

		// Wraps before use so indexing stays within 0 to 5; the post-increment leaves the next
		// slot ready.
		if (curHurtLightIdx > 5)
		{
			curHurtLightIdx = 0;
		}
		SpriteRenderer hurtLight = hurtLightArr[curHurtLightIdx++];
		if (hurtLight.gameObject.activeSelf)
		{
			return;
		}


		hurtLight.gameObject.SetActive(true);

		hurtLight.DOKill();

        if (Build_Set.blood_level == 2|| Build_Set.blood_level == 5)
        {
			hurtLight.color = new Color32(176, 139, 139, 255);
		}
		else
        {
			hurtLight.color = new Color32(255, 0, 0, 255);
		}
		

		MyGameGolbal.globalTimeline.Plan(0.2f, () =>
		{
			hurtLight.DOFade(0f, 1f).SetEase(Ease.Linear);
			MyGameGolbal.globalTimeline.Plan(1f, () =>
			{
				hurtLight.gameObject.SetActive(false);
			});
		});
		

	}


	/// <summary>
	/// Each open/close pair toggles its effect object and sets the global flag that attack checks
	/// read, then recomputes animation speed.
	/// </summary>
	public void openSlowDownEffect()
    {
		slowDownEffect.SetActive(true);
		MyGameGolbal.gb_is_move_slowing = true;
		updateAnimForStatus();
	}
    public void closeSlowDownEffect()
    {
		slowDownEffect.SetActive(false);
		MyGameGolbal.gb_is_move_slowing = false;
		updateAnimForStatus();
	}

	public void openFreezeEffect()
	{
		freezeEffect.SetActive(true);
		MyGameGolbal.gb_is_freeze_ing = true;
		updateAnimForStatus();
	}
	public void closeFreezeEffect()
	{
		freezeEffect.SetActive(false);
		MyGameGolbal.gb_is_freeze_ing = false;
		updateAnimForStatus();
	}


	public void openDizzyEffect()
	{
		dizzyEffect.SetActive(true);
		MyGameGolbal.gb_is_dizzy_ing = true;
		updateAnimForStatus();
	}
	public void closeDizzyEffect()
	{
		dizzyEffect.SetActive(false);
		MyGameGolbal.gb_is_dizzy_ing = false;
		updateAnimForStatus();
	}

	public void closeWuDiEffect()
	{
		wudiEffect.SetActive(false);
	}
	public void openWuDiEffect()
	{
		wudiEffect.SetActive(true);
	}

	public void closeHpHotEffect()
	{
		hpHotEffect.SetActive(false);
	}
	public void openHpHotEffect()
	{
		hpHotEffect.SetActive(true);
	}

	public void closeZuZhouEffect()
	{
		zuZhouEffect.SetActive(false);
		has_get_zu_zhou_ing = false;
	}
	public void openZuZhouEffect()
	{
		zuZhouEffect.SetActive(true);
		has_get_zu_zhou_ing = true;
	}

	/// <summary>
	/// Shows the block shine and sets how many hits it absorbs; a new call replaces the count
	/// rather than adding to it. Example: 3 lets hurt absorb the next three eligible hits.
	/// </summary>
	public void openBlockEffect(int count)
    {
		blockShineEffect.SetActive(true);
		blockHasCount = count;
	}

	public void closeBlockEffect()
    {
		blockShineEffect.SetActive(false);
		blockHasCount = 0;
	}

	/// <summary>
	/// Zooms the camera in to size 2.1 over 0.4 seconds, then after 0.3 seconds shakes, shows the
	/// boom, zooms back to the mobile camera size and spawns a pooled boom under the player.
	/// </summary>
	public void openSkill2PowerBoomEffect()
    {
		GameObject boomPbStart=UltimatePool.spawn(skill2PowerBoomEffectStart);
		boomPbStart.transform.SetParent(transform);
		boomPbStart.transform.localPosition = new Vector3(0f, 0f, 0f);

		MyGameGolbal.mainCamera.DOOrthoSize(2.1f, 0.4f);

		MyGameGolbal.globalTimeline.Plan(0.3f, () =>
		{

			
			Util.shakeCamera("car_boom", string.Empty, 2);
			skill2PowerBoomEffect.SetActive(true);
			MyGameGolbal.mainCamera.DOOrthoSize(Consts.CameraSize_mobile, 0.3f);
			GameObject boomPb = UltimatePool.spawn(skill2PowerBoomEffect);
			boomPb.transform.SetParent(transform);
			boomPb.transform.localPosition = new Vector3(0f, 0f, 0f);
		});
		
		
	}
    /// <summary>
    /// Dizzy or frozen stops the move sound and sets every animator's speed parameter to 0;
    /// otherwise speeds return to 1. While slowed, the move sound is stopped and, if the player is
    /// moving, the move animation restarts through playMoveAnim(true).
    /// </summary>
    public void updateAnimForStatus()
    {
        if (MyGameGolbal.gb_is_dizzy_ing||MyGameGolbal.gb_is_freeze_ing)
        {
			AudioController.Stop("playerMove1");

			anim.SetFloat("changeSpeed", 0f);
            if (handAnim != null)
            {
				handAnim.SetFloat("changeSpeed", 0f);
			}
            if (handAnim_A != null)
            {
				handAnim_A.SetFloat("changeSpeed", 0f);
				handAnim_B.SetFloat("changeSpeed", 0f);
			}
		}
		else
        {
			anim.SetFloat("changeSpeed", 1f);
			if (handAnim != null)
			{
				handAnim.SetFloat("changeSpeed", 1f);
			}
			if (handAnim_A != null)
			{
				handAnim_A.SetFloat("changeSpeed", 1f);
				handAnim_B.SetFloat("changeSpeed", 1f);
			}
            if (MyGameGolbal.gb_is_move_slowing)
            {
				AudioController.Stop("playerMove1");
				if (v_playerInput.isMoveing)
				{
					v_playerInput.playMoveAnim(true);
				}
			}
		}
    }
	/// <summary>
	/// Shows the buff pickup effect for 1.55 seconds; a call while it shows neither restarts nor
	/// extends it.
	/// </summary>
	public void openGetBuffNormalEffect()
    {
        if (!getBuffNormalEffect.activeSelf)
        {
			getBuffNormalEffect.SetActive(true);
			MyGameGolbal.globalTimeline.Plan(1.55f, () =>
			{
				getBuffNormalEffect.SetActive(false);
			});
		}
	}




    public void openWebEffect()
    {
		webEffect.SetActive(true);

		MyGameGolbal.gb_is_web_ing = true;
    }
	public void closeWebEffect()
    {
		webEffect.SetActive(false);

		MyGameGolbal.gb_is_web_ing = false;
    }

	public void openBleedEffect()
	{
		bleedEffect.SetActive(true);
	}
	public void closeBleedEffect()
	{
		bleedEffect.SetActive(false);
	}

	public void openPosionBuffEffect()
	{
		posionDeBuffEffect.SetActive(true);
	}
	public void closePosionBuffEffect()
	{
		posionDeBuffEffect.SetActive(false);
	}
	/// <summary>
	/// Spawns a pooled poison burst slightly right of the player's origin and plays its sound;
	/// CheckBuff calls it on each poison tick.
	/// </summary>
	public void openPosionBuffBoomEffect()
    {
		GameObject boomPb=UltimatePool.spawn(posionDeBuffBoomPb);
		boomPb.transform.SetParent(transform);
		boomPb.transform.localPosition = new Vector3(0.015f,0f,0f);
		AudioController.Play("posion_debuff_boom");

	}

	public void openBurnBuffEffect()
	{
		burnDeBuffEffect.SetActive(true);
	}
	public void closeBurnBuffEffect()
	{
		burnDeBuffEffect.SetActive(false);
	}
	public void openBurnBuffBoomEffect()
	{
		GameObject boomPb = UltimatePool.spawn(burnDeBuffBoomPb);
		boomPb.transform.SetParent(transform);
		boomPb.transform.localPosition = Vector3.zero;
		AudioController.Play("burn_debuff_boom");
	}

	#endregion

	#region dead


	/// <summary>
	/// Map change reset: clears the current group build and room, runs reset steps 1 and 3 and
	/// hides the ten element of the HUD. Unlike playDead, it skips step 2.
	/// </summary>
	public void loadNewMapReset()
    {
		MyGameGolbal.curGroupBuild = null;
		MyGameGolbal.curRoomLevelView = null;
		deadOrChangeMapReset1();
		deadOrChangeMapReset3();
		MyGameGolbal.vGameingUIRoot.hideTen();
	}

	/// <summary>
	/// On mobile, hides the context buttons so none stays visible from the old area.
	/// </summary>
	public void deadOrChangeMapReset1()
    {
        if (Build_Set.cur_device_type==device_type.MOBILE)
        {
			MyGameGolbal.vGameingUIRoot.hideBtnSearch();
			MyGameGolbal.vGameingUIRoot.hideBtnDriveCar();
			MyGameGolbal.vGameingUIRoot.hideBtnTalk();
			MyGameGolbal.vGameingUIRoot.hideBtnBoom();
		}

	}

	/// <summary>
	/// Death-only reset: hides the boss bar, resets every registered object, idles the player,
	/// resets and drops the group build, drops the room, and sets guide mode to -1 before the HUD
	/// rechecks its guide UI.
	/// </summary>
	public void deadOrChangeMapReset2()
    {

		MyGameGolbal.vGameingUIRoot.hideBossHpBar();
		for (int i = 0; i < registGameOverEvent_vBuildBackSort.Count; i++)
		{
            if (registGameOverEvent_vBuildBackSort[i]!=null)
            {
				registGameOverEvent_vBuildBackSort[i].reset();
			}
		}
		v_playerInput.playIdleAnim(true);
		if (MyGameGolbal.curGroupBuild != null)
		{
			MyGameGolbal.curGroupBuild.reset();
			MyGameGolbal.curGroupBuild = null;
		}
		if (MyGameGolbal.curRoomLevelView != null)
		{
			MyGameGolbal.curRoomLevelView = null;
		}
		MyGameGolbal.isGuide = -1;
		MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
    }

	/// <summary>
	/// Rebuilds the scene's live list around the player. Living monsters are destroyed; dead ones
	/// drop to the Default layer; other entries lose their sort and near-list flags. The list, the
	/// player's back-build set and the death registrations are then cleared, the player and shadow
	/// are reparented, the camera follow is enabled, and the player, with the pet if present,
	/// rejoins the live list.
	/// </summary>
	public void deadOrChangeMapReset3()
    {
		MyGameGolbal.wayArrowTarget = null;
		MyGameGolbal.vGameingUIRoot.hideWayArrow();




		MyGameGolbal.gb_near_destroy_arr.Clear();
		MyGameGolbal.gb_near_monster_arr.Clear();

		AudioController.Stop("playerMove1");


		MyGameGolbal.vGameingUIRoot.playStoryEnd(false);
		for (int i = 0; i < PoolUtil.allLiveList.Count; i++)
		{
			SortLiveUtil vSortLiveUtil = PoolUtil.allLiveList[i];
			if (vSortLiveUtil.tag == "monster_tag")
			{
                if (!vSortLiveUtil.vMonster.isDead)
                {
					vSortLiveUtil.vMonster.destroyMy(false);
					i--;
				}
                else
                {
					vSortLiveUtil.vMonster.sp.sortingLayerName = "Default";
				}
			}
			else
            {
				vSortLiveUtil.isInSort = false;
				vSortLiveUtil.isInNearArr = false;
				vSortLiveUtil.inBuildBackArr.Clear();
			}
		}

		PoolUtil.allLiveList.Clear();

		mySortLiveUtil.inBuildBackArr.Clear();

		registGameOverEvent_vBuildBackSort.Clear();





		// The player goes back under playerParent and the shadow under the player at zero offset,
		// so both leave whatever parent they had on the old map.
		this.transform.SetParent(MyGameGolbal.playerParent);

		MyGameGolbal.playerViewJs.game_shadow.transform.SetParent(MyGameGolbal.playerView.transform);
		MyGameGolbal.playerViewJs.game_shadow.transform.localPosition = Vector3.zero;

		MyGameGolbal.proCam2d.enabled = true;
		
		// Player and pet are re-added after the list was cleared, so they stay in the live list on
		// the new map.
		mySortLiveUtil.addMyToAllList();
		sp.sortingLayerName = "live_idx";
		playerHandSp.sortingLayerName = "live_idx";
        if (MyGameGolbal.curPetView!=null)
        {
			MyGameGolbal.curPetView.GetComponent<SortLiveUtil>().addMyToAllList();
			// The pet's sprite order is set 50 above the player's body; the hands sit one, two and
			// three above it.
			MyGameGolbal.curPetView.GetComponent<SpriteRenderer>().sortingOrder = sp.sortingOrder+50;


		}

		playerHandSp.sortingOrder = sp.sortingOrder+1;
        if (playerHand_A_Sp!=null)
        {
			playerHand_A_Sp.sortingOrder = sp.sortingOrder + 2;
			playerHand_B_Sp.sortingOrder = sp.sortingOrder + 3;
		}

		MyGameGolbal.gb_is_in_any_search_area_ing = 0;

		// resetAnyVer restores the baseline after the scene state has been rebuilt.
		resetAnyVer();

		MyGameGolbal.playerViewJs.isNearAtking = false;
		MyGameGolbal.playerViewJs.isShooting = false;


	}
	/// <summary>
	/// Runs once per death; isDead blocks repeat calls until resetAnyVer clears it. It sets game
	/// over, plays the death animation, fades to black and sleeps the body. After 4.3 seconds the
	/// data-side death and reset steps 2 and 3 run and game over is cleared. One second later the
	/// fade reverses and physics wakes; the HUD returns 3 seconds after that, and the relive shine
	/// shows from 1.5 to 5.5 seconds after the fade starts.
	/// </summary>
	public void playDead()
	{
        if (isDead)
        {
			return;
        }
		isDead = true;
		AudioController.Stop("playerMove1");
		AudioController.Play("player_dead");
		MyGameGolbal.isGameOver=true;
		v_playerInput.playDeadAnim();
		blackMain.SetActive(true);
		blackMain.GetComponent<TweenAlpha>().PlayForward();
		rig.Sleep();


		MyGameGolbal.vGameingUIRoot.hideTen();

		deadOrChangeMapReset1();

		timeline.Plan(4.3f, () =>
		{
			

			MyGameGolbal.playerObj.playDead();

			deadOrChangeMapReset2();


			deadOrChangeMapReset3();

			MyGameGolbal.isGameOver = false;


			// Dying on maps 601 to 620 sends the player to map 999; elsewhere the current map
			// places them at its relive point.
			if (MyGameGolbal.playerObj.getCurMapId() >= 601 && MyGameGolbal.playerObj.getCurMapId() <= 620)
			{
				MyGameGolbal.vGameingUIRoot.goToMap(999);
			}
			else if (MyGameGolbal.curVMapService_Main != null)
			{

				MyGameGolbal.curVMapService_Main.initRelivePoint(false);
			}



			timeline.Plan(1f, () =>
			{
				blackMain.GetComponent<TweenAlpha>().PlayReverse();

				rig.WakeUp();

				timeline.Plan(1.5f, () =>
				{

					timeline.Plan(1.5f, () =>
					{
						MyGameGolbal.vGameingUIRoot.showTen();

					});
					playerReLiveShine.SetActive(true);
					timeline.Plan(4f, () =>
					{
						playerReLiveShine.SetActive(false);

					});
				});


			});


		});

	}

	/// <summary>
	/// Monster hit side effects apply only to non-boss attackers and not when the damage type is 3
	/// or 5; each monster offers two slots of effect name and value.
	/// </summary>
	private void checkAtkSpRoot(V_Monster vMonsterJs,DamageObj damageObj)
    {

        if (vMonsterJs.isBoss()||damageObj.damageType==3 || damageObj.damageType == 5)
        {
			
		}
        else
        {
			checkOneSp(vMonsterJs,damageObj,vMonsterJs.monsterSpRoot.attack_sp, vMonsterJs.monsterSpRoot.attack_sp_value);
			checkOneSp(vMonsterJs, damageObj, vMonsterJs.monsterSpRoot.attack_sp_2, vMonsterJs.monsterSpRoot.attack_sp_value_2);
		}
	  

	}

	/// <summary>
	/// A name containing buff becomes a buff carrying the hit's damage as its reference value;
	/// suck_blood calls the monster's suck_blood_now; down_power parses val with the invariant
	/// culture and passes it to getPower, so a negative value drains power.
	/// </summary>
	private void checkOneSp(V_Monster vMonsterJs, DamageObj damageObj,string sp,string val)
    {
        if (sp.IndexOf("buff")>=0)
        {
			BuffObj buffObj = new BuffObj(sp,-1f, damageObj.damage);
			MyGameGolbal.playerObj.addBuff(buffObj);
		}
		else if (sp == "suck_blood")
		{
			vMonsterJs.suck_blood_now();

		}
		else if (sp == "down_power")
		{
			getPower(Convert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture));
			MyGameGolbal.vGameingUIRoot.showPowerChangeNum(val);
		}
	}


	/// <summary>
	/// Central damage entry, skipped during game over, map change or chapter win. hurtType picks
	/// the damage: 1 recalculates it from the attacking monster, 2 keeps the passed damage, 5 is
	/// food or water loss, many others derive damage from max HP and difficulty, and several add
	/// buffs. Then come the hurt light, shields, the number popup, the red flash, HP loss, and
	/// death or a revive roll.
	/// </summary>
	public void hurt(GameObject atkObj=null,int hurtType=1,DamageObj damageObj_=null)
    {
		if (MyGameGolbal.isGameOver)
        {
			return;
        }
		if (MyGameGolbal.isChangeMapIng)
		{
            return;
        }
		if (MyGameGolbal.isWinChapter)
		{
            return;
        }
		// A missing damageObj_ becomes zero damage of type 1, so hurt types that set no damage
		// still play the sound and light but cost no HP.
		DamageObj damageObj=new DamageObj(1,0);
        if (damageObj_!=null)
        {
			damageObj = damageObj_;
			if (damageObj.damageType == 3 && MyGameGolbal.isGuide == 2)
			{
				NumberUtil.showPlayerDamage(damageObj);
			}
		}
        else
        {
			damageObj = new DamageObj(1, 0);
		}

		AudioController.Play("player_hurt");

        if (hurtType==1)
        {

			// Types 1 and 2 need atkObj to carry a V_Monster component.
			V_Monster tmpV_MonsterJs = atkObj.GetComponent<V_Monster>();
			if (!tmpV_MonsterJs.isBigBoss())
            {
				Util.shakeCamera("playerHurt",string.Empty,2);

			}

			// Type 1 ignores any passed damage and recomputes it from the monster.
			damageObj = DamageUtil.clacMonsterAtkPlayer(tmpV_MonsterJs);

			checkAtkSpRoot(tmpV_MonsterJs,damageObj);

		}
        else if (hurtType == 2)
        {
			V_Monster tmpV_MonsterJs = atkObj.GetComponent<V_Monster>();
			if (!tmpV_MonsterJs.isBigBoss())
			{
				Util.shakeCamera("playerHurt", string.Empty, 2);
			}

			checkAtkSpRoot(tmpV_MonsterJs, damageObj);


		}
        else if (hurtType == 1005)
        {
			Util.shakeCamera("playerHurt", string.Empty, 2);
		}
		else if (hurtType == 5)
        {
			// Example: maxHp 250 gives floor(2.5) = 2; maxHp 80 gives 0, which is raised to 1 so
			// starving always costs HP.
			int foodWaterDamage = Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * 0.01f);
			if (foodWaterDamage <= 0)
			{
				foodWaterDamage = 1;
			}
				damageObj = new DamageObj(1, foodWaterDamage);
		}
		else if (hurtType == 1007)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
		}
		else if (hurtType == 1006)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
		}
		else if (hurtType == 101)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
		}
		else if (hurtType == 1002)
		{
			
		}
		else if (hurtType == 1004)
		{
		}
		else if (hurtType == 1008)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
		}
		else if (hurtType == 103)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9101", -1f, damageObj.damage);
			MyGameGolbal.playerObj.addBuff(buffObj, true);
		}
		else if (hurtType == 110)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9102", -1f, damageObj.damage);
			MyGameGolbal.playerObj.addBuff(buffObj, true);
		}
		else if (hurtType == 116)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9103", -1f);
			MyGameGolbal.playerObj.addBuff(buffObj);
		}
		else if (hurtType == 117)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9104", -1f);
			MyGameGolbal.playerObj.addBuff(buffObj, true);
		}
		else if (hurtType == 118)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9102", -1f, damageObj.damage);
			MyGameGolbal.playerObj.addBuff(buffObj);
		}
		else if (hurtType == 120)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9106", -1f);
			MyGameGolbal.playerObj.addBuff(buffObj, true);
		}
		else if (hurtType == 123)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9105", -1f);
			MyGameGolbal.playerObj.addBuff(buffObj, true);
		}
		else if (hurtType == 126)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			var buffObj = new BuffObj("buff9119", -1f);
			MyGameGolbal.playerObj.addBuff(buffObj, true);
		}
		else if (hurtType == 6)
		{
			// Share of max HP by difficulty 1, 2, 3 or other, with a smaller share when HP is
			// already under 20%. Example: difficulty 2, maxHp 400, HP 60 (15%): 5% gives 20 damage
			// instead of 60.
			float per = 0.05f;
			if (MyGameGolbal.playerObj.getCurDifficult()==1)
            {
				per = 0.1f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.04f;
				}
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.15f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.05f;
				}
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.2f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.07f;
				}
			}
			else
			{
				per = 0.25f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.1f;
				}
			}
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
			Util.shakeCamera("race_car_Hurt", string.Empty,3);
		}
		else if (hurtType == 20)
		{

			float per = 0.02f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				per = 0.02f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.04f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.06f;
			}
			else
			{
				per = 0.08f;
			}
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
			Util.shakeCamera("race_car_Hurt", string.Empty, 3);
		}
		else if (hurtType == 7)
		{
			
			float per = 0.05f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				per = 0.1f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.04f;
				}
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.15f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.05f;
				}
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.2f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.07f;
				}
			}
			else
			{
				per = 0.25f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.1f;
				}
			}
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
			Util.shakeCamera("fire_boom_Hurt", string.Empty,3);
		}
		else if (hurtType == 8)
		{
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * 0.1f));
			Util.shakeCamera("fire_boom_Hurt", string.Empty, 2);
		}
		else if (hurtType == 9)
		{
			float per = 0.05f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				per = 0.1f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.04f;
				}
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.15f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.05f;
				}
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.2f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.07f;
				}
			}
			else
			{
				per = 0.25f;
				if ((float)(int)MyGameGolbal.playerObj.curHp / (float)(int)MyGameGolbal.playerObj.maxHp < 0.2f)
				{
					per = 0.1f;
				}
			}
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
			Util.shakeCamera("fire_boom_Hurt", string.Empty, 6);
		}
		else if (hurtType == 10)
		{
			float per = 0.01f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				per = 0.08f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.12f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.16f;
			}
			else
			{
				per = 0.2f;
			}
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
			Util.shakeCamera("fire_boom_Hurt", string.Empty, 6);
		}
		else if (hurtType == 11)
		{
			float per = 0.02f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				per = 0.025f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.03f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.035f;
			}
			else
			{
				per = 0.04f;
			}
			damageObj = new DamageObj(1, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
		}
		else if (hurtType == 12)
		{
			float per = 0.18f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				per = 0.2f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.22f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.24f;
			}
			else
			{
				per = 0.26f;
			}
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
			Util.shakeCamera("fire_boom_Hurt", string.Empty, 6);
		}
		else if (hurtType == 10001 || hurtType == 10002 || hurtType == 10003)
        {
        }
		else if (hurtType == 13)
		{
		}
		else if (hurtType == 14)
		{
			// Rates by difficulty 1, 2, 3 or other: 15%, 25%, 35%, 45% of max HP.
			float hurtRate = 0.45f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				hurtRate = 0.15f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				hurtRate = 0.25f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				hurtRate = 0.35f;
			}
			else
			{
				hurtRate = 0.45f;
			}
			damageObj = new DamageObj(1, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * hurtRate));
			Util.shakeCamera("race_car_Hurt", string.Empty, 3);
		}
		else if (hurtType==15)
        {
			float per = 0.01f;
			if (MyGameGolbal.playerObj.getCurDifficult() == 1)
			{
				per = 0.02f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 2)
			{
				per = 0.025f;
			}
			else if (MyGameGolbal.playerObj.getCurDifficult() == 3)
			{
				per = 0.03f;
			}
			else
			{
				per = 0.035f;
			}
			damageObj = new DamageObj(1, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * per));
			var buffObj = new BuffObj("buff91042", -1f);
			MyGameGolbal.playerObj.addBuff(buffObj, true);
		}
        else if (hurtType == 16)
        {
			V_Monster tmpV_MonsterJs = atkObj.GetComponent<V_Monster>();
			if (damageObj==null)
            {
				damageObj = DamageUtil.clacMonsterAtkPlayer(tmpV_MonsterJs);
			}

			Util.shakeCamera("playerHurt", string.Empty,2);
			// 20% chance to add buff91042 on this hit.
			if (UnityEngine.Random.Range(0, 100) < 20)
            {
				var buffObj = new BuffObj("buff91042", -1f);
				MyGameGolbal.playerObj.addBuff(buffObj, true);
			}



		}
		else if (hurtType == 17)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
			damageObj = new DamageObj(2, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * 0.48f));
		}
		else if (hurtType == 18)
		{
			V_Monster tmpV_MonsterJs = atkObj.GetComponent<V_Monster>();
			if (damageObj == null)
			{
				damageObj = DamageUtil.clacMonsterAtkPlayer(tmpV_MonsterJs);
			}
			Util.shakeCamera("playerHurt", string.Empty, 2);
			// 30% chance to add buff9102, here without a reference value.
			if (UnityEngine.Random.Range(0, 100) < 30)
			{
				var buffObj = new BuffObj("buff9102", -1f);
				MyGameGolbal.playerObj.addBuff(buffObj, true);
			}
		}
		else if (hurtType == 19)
		{
			Util.shakeCamera("playerHurt", string.Empty, 2);
		}
		else if (hurtType == 21)
		{

		}



		// The hurt light skips the listed codes, and any hit while a block count or skill shield
		// is up.
		if (hurtType!=104&&hurtType!=106&&hurtType!=107&&hurtType!=108&&hurtType!=201&&hurtType!=1004 && hurtType!=1006&& hurtType != 122 && hurtType!=5 && hurtType!=13 && (int)blockHasCount==0 && (int)skillBlockHasHp==0)
        {
			playHurtLight();
		}
        // Shields apply to every type except 6 to 12. Order: the 9115 buff voids the hit as type
        // 14, else a block count absorbs it as type 5 and closes at zero, else the skill shield
        // soaks it all as type 13. Example: shield 60, hit 25 leaves 35 and the player takes 0;
        // even a hit larger than what remains costs no HP.
        if (hurtType<6 || hurtType>12)
        {

			if (MyGameGolbal.playerObj.buffListObj.getOneBuff(9115) != null)
			{
				damageObj.damageType = 14;
				damageObj.damage = 0;
			}
			else if ((int)blockHasCount > 0)
			{
				if (--blockHasCount == 0)
				{
					closeBlockEffect();
				}
				damageObj.damageType = 5;
				damageObj.damage = 0;

			}
			else if ((int)skillBlockHasHp > 0)
			{

				skillBlockHasHp = skillBlockHasHp - damageObj.damage;
				if ((int)skillBlockHasHp <= 0)
				{
					skillBlockHasHp = 0;
					closeSkillBlockEffect();
				}
				MyGameGolbal.vGameingUIRoot.updateBar(0, 0, false);
				damageObj.damageType = 13;
				damageObj.damage = 0;

			}
		}




		// Guide mode 2 shows no number here; type 3 damage in that mode was already shown at the
		// start.
		if (MyGameGolbal.isGuide != 2)
		{
			NumberUtil.showPlayerDamage(damageObj);
		}


		// Types 3, 5 and 13 skip the flash and HP loss; 5 and 13 come from the block and skill
		// shield above. A 9115 hit, type 14, still flashes but its damage is 0.
		if (damageObj.damageType!=3 && damageObj.damageType != 5 && damageObj.damageType != 13)
        {
            if (Build_Set.blood_level==1 || Build_Set.blood_level == 5)
            {
                if (!hurtEffect.activeSelf)
                {
					hurtEffect.SetActive(true);
					MyGameGolbal.globalTimeline.Plan(1.1f,()=>
					{
						hurtEffect.SetActive(false);
					});
				}
            }


            if (!MyGameGolbal.isDrive)
            {

				// Body and hands turn red and tween back to white over a second; earlier tweens
				// are killed first so flashes do not stack.
				if (Build_Set.blood_level != 3)
				{
					sp.DOKill();
					playerHandSp.DOKill();
					if (playerHand_A_Sp != null)
					{
						playerHand_A_Sp.DOKill();
						playerHand_B_Sp.DOKill();
						playerHand_A_Sp.color = new Color32(188, 61, 61, 255);
						playerHand_B_Sp.color = new Color32(188, 61, 61, 255);
						playerHand_A_Sp.DOColor(Color.white, 1f);
						playerHand_B_Sp.DOColor(Color.white, 1f);
					}
					sp.color = new Color32(188, 61, 61, 255);
					sp.DOColor(Color.white, 1f);

					if (playerHandSp != null)
					{
						playerHandSp.color = new Color32(188, 61, 61, 255);
						playerHandSp.DOColor(Color.white, 1f);
					}
				}
				
			}


			// Guide mode 2 never subtracts HP.
			if (MyGameGolbal.isGuide != 2)
			{
				MyGameGolbal.playerObj.changeHp(-(int)damageObj.damage,false);
			}

			if (MyGameGolbal.playerObj.curHp == 0)
			{
				bool isRevive = false;
                // The revive talent can save the player once per life: with noDeadRate 0.1, a 10%
                // roll calls castBaseAndEffect with 30 and sets isNoDead.
                if (MyGameGolbal.playerObj.talentListObj.noDeadRate!=0f && !isNoDead && UnityEngine.Random.Range(0f,1f)< MyGameGolbal.playerObj.talentListObj.noDeadRate)
                {
					isNoDead = true;
					isRevive = true;
					MyGameGolbal.playerObj.castBaseAndEffect(1,30f);
				}



				if (!isRevive)
				{
					playDead();
				}
				
			}
        }
		
	}



	/// <summary>
	/// Translates a touching collider into a hurt call; nothing hurts on map 999. Monster weapons
	/// hit through their parent object; monster bullets play their burst and go back to the pool;
	/// boss skill boxes are matched by name and hurt with their own damageObj, some capped by
	/// checkCurSkillCanHurt; environment hazards map to fixed codes whose damage hurt derives from
	/// max HP.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D trig)
    {
        if (MyGameGolbal.playerObj.getCurMapId()==999)
        {
			return;
		}
		if (trig.gameObject.tag == "monster_weapon_tag")
        {
			boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
            if (skillOneBall != null && skillOneBall.damageObj != null)
            {
				this.hurt(trig.transform.parent.gameObject,2, skillOneBall.damageObj);
            }
            else
            {
				this.hurt(trig.transform.parent.gameObject);
			}
        }
		else if (trig.gameObject.tag == "monster_bullet_tag")
		{

			V_Monster_Bullet monsterBullet = trig.GetComponent<V_Monster_Bullet>();
			// Names are matched by substring, so the first branch whose fragment appears in the
			// name wins.
			if (trig.name.IndexOf("monster_bullet_1")>=0)
            {
				GameObject boom2_pb=UltimatePool.spawn(MyGameGolbal.posion_boom_2_pb);
				boom2_pb.transform.position = trig.transform.position;
				AudioController.Play("posion_boom");
			}
            else if (trig.name.IndexOf("monster_bullet_3") >= 0)
            {
				GameObject boom_1_pb = UltimatePool.spawn(MyGameGolbal.posion_boom_1_pb);
				boom_1_pb.transform.position = trig.transform.position;
				AudioController.Play("posion_boom");


			}
            else if (trig.name.IndexOf("monster_bullet_4") >= 0)
            {
				AudioController.Play("monster_bullet_boom");
			}
            else if (trig.name.IndexOf("monster_bullet_5") >= 0)
            {
				AudioController.Play("monster_arrow_boom");
			}
            else if (trig.name.IndexOf("monster_bullet_6") >= 0)
            {
				GameObject boom_1_pb = UltimatePool.spawn(MyGameGolbal.posion_boom_1_pb);
				boom_1_pb.transform.position = trig.transform.position;
				AudioController.Play("posion_boom");
			}
			else if (trig.name.IndexOf("monster_bullet_8_ice") >= 0)
			{
				// These two bullets are parked at the origin instead of pooled and return early
				// with their own hurt codes, skipping the shared hurt and despawn below.
				GameObject boom_1_pb = UltimatePool.spawn(MyGameGolbal.ice_boom_1_pb);
				boom_1_pb.transform.position = trig.transform.position;
				trig.transform.DOKill();
				trig.transform.position = Vector3.zero;

				AudioController.Play("ice_boom");

				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(monsterBullet.atkObj, 16, skillOneBall.damageObj);
				return;
			}
			else if (trig.name.IndexOf("monster_bullet_red_ball_2") >= 0)
			{
				
				GameObject boom_1_pb = UltimatePool.spawn(MyGameGolbal.redBall_boom_1_pb);
				boom_1_pb.transform.position = trig.transform.position;
				AudioController.Play("fire_boom_1");

				trig.transform.DOKill();
				trig.transform.position = Vector3.zero;


				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(monsterBullet.atkObj, 18, skillOneBall.damageObj);
				return;
			}
			else if (trig.name.IndexOf("monster_bullet_daodan_1") >= 0)
			{
				GameObject boom_1_pb = UltimatePool.spawn(MyGameGolbal.redBall_boom_1_pb);
				boom_1_pb.transform.position = trig.transform.position;
				AudioController.Play("fire_boom_1");
			}


			boss_skill_one_ball skillOneBallAnyBullet = trig.GetComponent<boss_skill_one_ball>();
			if (skillOneBallAnyBullet != null && skillOneBallAnyBullet.damageObj != null)
			{
				this.hurt(monsterBullet.atkObj,2, skillOneBallAnyBullet.damageObj);
			}
			else
			{
				this.hurt(monsterBullet.atkObj);
			}

            // Bullets named with monster_bullet_9_light stay active after a hit; all others go
            // back to the pool.
            if (trig.name.IndexOf("monster_bullet_9_light") >= 0)
            {

            }
            else
            {
				
				UltimatePool.despawn(trig.gameObject,1);
			}
		}
        else if (trig.gameObject.tag == "boss_skill_atk_box_tag")
        {
			// Exact-name boxes are tested first; later branches match name fragments.
			if (trig.name == "skill_2_box")
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null,1002, skillOneBall.damageObj);
			}
			else if (trig.name == "skill_4_box")
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null,1004, skillOneBall.damageObj);
			}
			else if (trig.name == "skill_8_box")
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null,1008, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("boss8_for_bullet") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null,1009, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("skill_5_ball") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				GameObject boomPb_1=UltimatePool.spawn(MyGameGolbal.skill_5_boom_pb);
				boomPb_1.transform.position = trig.transform.position;
				hurt(null,1005, skillOneBall.damageObj);
				
				trig.transform.DOKill();
				trig.transform.position = Vector3.zero;
				AudioController.Play("dian_boom_hurt");
			}
			else if (trig.name.IndexOf("skill_6_ball") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				GameObject boomPb_2 = UltimatePool.spawn(MyGameGolbal.skill_5_boom_pb);
				boomPb_2.transform.position = trig.transform.position;
				hurt(null, 1006, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("skill7_light") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null, 1007, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("poison_ball_1") >= 0)
			{
				// Caps this skill at 4 hits in its tracking window; past that the touch is
				// ignored, with no burst.
				if (checkCurSkillCanHurt(101, 4))
				{
					boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
					GameObject boomPb_3 = UltimatePool.spawn(MyGameGolbal.posion_boom_1_pb);
					boomPb_3.transform.position = trig.transform.position;
					hurt(null, 101, skillOneBall.damageObj);

					trig.transform.DOKill();
					trig.transform.position = Vector3.zero;
					AudioController.Play("posion_boom");
				}
			}
			else if (trig.name.IndexOf("black_ball_1") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				GameObject boomPb_4 = UltimatePool.spawn(MyGameGolbal.black_boom_1_pb);
				boomPb_4.transform.position = trig.transform.position;
				hurt(null, 102, skillOneBall.damageObj);
				
				// These balls are destroyed outright rather than parked or pooled.
				Destroy(trig.gameObject);
				AudioController.Play("posion_boom");
			}
			else if (trig.name.IndexOf("poison_ball_2") >= 0|| trig.name.IndexOf("posion_boom_3_damage_05") >= 0 || trig.name.IndexOf("posion_boom_4_damage_08") >= 0)
			{
				if (checkCurSkillCanHurt(103, 4))
				{
					boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
					GameObject boomPb_5 = UltimatePool.spawn(MyGameGolbal.posion_boom_2_pb);
					boomPb_5.transform.position = trig.transform.position;
					hurt(null, 103, skillOneBall.damageObj);

					trig.transform.DOKill();
					trig.transform.position = Vector3.zero;
					AudioController.Play("posion_boom");


				}
			}
			else if (trig.name.IndexOf("poison_fire_1") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null,104, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("black_ball_2") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				
				hurt(null,106, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("poison_fire_2") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				
				hurt(null,107, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("skill_zhua_ji") >= 0)
			{
				if (checkCurSkillCanHurt(108,10))
				{
					boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
					
					hurt(null, 108, skillOneBall.damageObj);
				}
			}
			else if (trig.name.IndexOf("skill_yao_ji") >= 0)
			{
				if (checkCurSkillCanHurt(109, 5))
				{

					boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
					
					hurt(null, 109, skillOneBall.damageObj);
				}
			}
			else if (trig.name.IndexOf("red_ball_1") >= 0)
			{
				if (checkCurSkillCanHurt(110, 4))
				{

					boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
					GameObject boomPb_5 = UltimatePool.spawn(MyGameGolbal.redBall_boom_1_pb);
					boomPb_5.transform.position = trig.transform.position;
					hurt(null, 110, skillOneBall.damageObj);

					trig.transform.DOKill();
					trig.transform.position = Vector3.zero;
					AudioController.Play("fire_boom_1");

				}
			}
			else if (trig.name.IndexOf("black_ball_4") >= 0)
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				GameObject boomPb_6 = UltimatePool.spawn(MyGameGolbal.black_boom_4_pb);
				boomPb_6.transform.position = trig.transform.position;
				hurt(null, 126, skillOneBall.damageObj);
				
				Destroy(trig.gameObject);

				AudioController.Play("black3_boom");

			}
			else if (trig.name.IndexOf("ice_ball_1") >= 0 || trig.name.IndexOf("ice_boom_2_damage_05") >= 0 || trig.name.IndexOf("ice_boom_3_damage_08") >= 0)
			{
				if (checkCurSkillCanHurt(117, 4))
				{
					boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
					GameObject boomPb_3 = UltimatePool.spawn(MyGameGolbal.ice_boom_1_pb);
					boomPb_3.transform.position = trig.transform.position;
					hurt(null, 117, skillOneBall.damageObj);

					trig.transform.DOKill();
					trig.transform.position = Vector3.zero;
					AudioController.Play("ice_boom");
				}
			}
			else if (trig.name.IndexOf("skill_118_boom") >= 0 || trig.name.IndexOf("skill_12_boom") >= 0)
			{

				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();

				hurt(null, 118, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("web_ball") >= 0)
			{

				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null, 120, skillOneBall.damageObj);
				
			}
			else if (trig.name == "skill_201_damage_box")
			{
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null, 201, skillOneBall.damageObj);
			}
			else if (trig.name.IndexOf("wind_ball_1") >= 0)
			{

				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				hurt(null, 122, skillOneBall.damageObj);
			}
            else if (trig.name.IndexOf("gold_ball_1") >= 0|| trig.name.IndexOf("gold_static_ball_2") >= 0)
            {
				boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
				GameObject boomPb_6 = UltimatePool.spawn(MyGameGolbal.skill_gold_boom_1_pb);
				boomPb_6.transform.position = trig.transform.position;
				hurt(null, 123, skillOneBall.damageObj);
				
                // Static gold balls are destroyed; moving ones are stopped and parked at the
                // origin.
                if (trig.name.IndexOf("gold_static_ball_2")>=0)
                {
					Destroy(trig.gameObject);
				}
                else
                {
					trig.transform.DOKill();
					trig.transform.position = Vector3.zero;
					
				}

				AudioController.Play("gold_boom_1");
			}
		}
        else if (trig.gameObject.tag == "event_race_car_tag")
        {
			this.hurt(null, 6);
		}
		else if (trig.gameObject.tag == "event_fire_boom_tag")
        {
			this.hurt(null, 7);
		}
		else if (trig.gameObject.name== "factroy_floor_s4_fire_road")
		{
			this.hurt(null, 8);
		}
		else if (trig.gameObject.name.IndexOf("enemyFlyBulletBoom") >= 0)
		{
			this.hurt(null, 9);
		}
		else if (trig.gameObject.name == "map_2_train_box")
		{
			this.hurt(null, 10);
		}
		else if (trig.gameObject.name == "dust_wind")
		{
			this.hurt(null, 11);
		}
		else if (trig.gameObject.name == "gear1")
		{
			this.hurt(null, 12);
		}
		else if (trig.gameObject.name.IndexOf("posion_floor") >= 0)
		{

			boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
			// sendStr holds a share of max HP, parsed with the invariant culture. Example: 0.05
			// with maxHp 300 gives 15 damage.
			float data = Convert.ToSingle(skillOneBall.sendStr, System.Globalization.CultureInfo.InvariantCulture);
			DamageObj damageObj = new DamageObj(1, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * data));

			GameObject boomPb=UltimatePool.spawn(posionDeBuffBoomPb);
			boomPb.transform.SetParent(transform.parent);
			boomPb.transform.position = box.transform.position;

			this.hurt(null, 13, damageObj);
		}
		else if (trig.gameObject.name.IndexOf("boom_for_dead_body") >= 0)
		{

			boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
			float data = Convert.ToSingle(skillOneBall.sendStr, System.Globalization.CultureInfo.InvariantCulture);
			DamageObj damageObj = new DamageObj(1, Mathf.FloorToInt(MyGameGolbal.playerObj.maxHp * data));

			this.hurt(null, 19, damageObj);
			
		}
		else if (trig.name == "map_6_race_car_box")
		{
			this.hurt(null, 14);
		}
		else if (trig.gameObject.name == "ice_wind")
		{
			this.hurt(null, 15);
		}
		else if (trig.tag == "all_atk_box")
		{
			this.hurt(null, 17);
		}
		else if (trig.gameObject.name.IndexOf("boom_for_monster_landBoom2") >= 0)
		{

			boss_skill_one_ball skillOneBall = trig.GetComponent<boss_skill_one_ball>();
			DamageObj damageObj = skillOneBall.damageObj;
			this.hurt(null,19, damageObj);
		}
		else if (trig.name.IndexOf("map_15_race_car_box") >= 0)
		{
			this.hurt(null,20);
		}

	}

	#endregion


	#region skill

	/// <summary>
	/// Sets the skill 2 box's damage, attaches a talent buff with its value as text, and widens the
	/// radius by the equipped 4011 stone's value1. After 0.3 seconds the box opens for 0.32
	/// seconds, then closes, buff9117 is added and a widened radius is set to 1. Example: radius 1
	/// and value1 0.5 give 1.5 for that cast only, so widening does not compound.
	/// </summary>
	public void EnableSkillNearAttackBox(float damage_rate)
	{
		skill_2_Box_boss_skill_one_ball.damageObj = DamageUtil.clacPlayerSkill(damage_rate);

        // The stun talent takes precedence over the bleed talent when both are set.
        if (MyGameGolbal.playerObj.talentListObj.skill2_xuanyun_times!=0f)
        {
			skill_2_Box_boss_skill_one_ball.sendBuff = "buff9105";
			skill_2_Box_boss_skill_one_ball.sendStr=MyGameGolbal.playerObj.talentListObj.skill2_xuanyun_times.ToString();
        }
        else if (MyGameGolbal.playerObj.talentListObj.skill2_liuxue_count!=0f)
        {
			skill_2_Box_boss_skill_one_ball.sendBuff = "buff9108";
			skill_2_Box_boss_skill_one_ball.sendStr = MyGameGolbal.playerObj.talentListObj.skill2_liuxue_count.ToString();
        }

		GameDataEditor.GDEStoneRootData stoneBase = MyGameGolbal.playerObj.getStoneInEquipListByType(4011);
		if (stoneBase!=null)
        {
			skill_2_near_box.radius = skill_2_near_box.radius + (skill_2_near_box.radius * stoneBase.value1);
        }

		
		MyGameGolbal.globalTimeline.Plan(0.3f, () =>
		{
			skill_2_near_box.enabled = true;

			MyGameGolbal.globalTimeline.Plan(0.32f, () =>
			{
				skill_2_near_box.enabled = false;
				MyGameGolbal.playerObj.addBuff(new BuffObj("buff9117"), false);
				if (stoneBase!=null)
                {
					skill_2_near_box.radius = 1f;
				}
				
			});
			
		});
		



	}
	/// <summary>
	/// Spawns a land bomb below the player, or two of them 0.4 apart when the skill1_up_rate roll
	/// succeeds; the second shares the first's damage object. Both get the same talent rider, with
	/// dian_qiu taking precedence over bing_dong.
	/// </summary>
	public void EnableSkillLandBoom(float damage_rate)
	{

		int castCount = 1; 
		if (MyGameGolbal.playerObj.talentListObj.skill1_up_rate != 0f)
		{
            if (UnityEngine.Random.Range(0f,1f)<= MyGameGolbal.playerObj.talentListObj.skill1_up_rate)
            {
				castCount = 2;
			}
			
		}



		GameObject boomPb = UltimatePool.spawn(MyGameGolbal.land_boom_1_pb);
		boss_skill_one_ball bossSkillOneBallPb= boomPb.GetComponent<boss_skill_one_ball>();
		bossSkillOneBallPb.damageObj = DamageUtil.clacPlayerSkill(damage_rate);
		if (MyGameGolbal.playerObj.talentListObj.skill1_dianqiu_count > 0)
		{
			bossSkillOneBallPb.sendStr = "dian_qiu";
			bossSkillOneBallPb.sendVal1 = MyGameGolbal.playerObj.talentListObj.skill1_dianqiu_count;
		}
        else if (MyGameGolbal.playerObj.talentListObj.skill1_bingdong_times > 0f)
        {
			bossSkillOneBallPb.sendStr = "bing_dong";
			bossSkillOneBallPb.sendVal1 = MyGameGolbal.playerObj.talentListObj.skill1_bingdong_times;
		}

        if (castCount==2)
        {
			GameObject boomPb2 = UltimatePool.spawn(MyGameGolbal.land_boom_1_pb);
			boss_skill_one_ball bossSkillOneBallPb2 = boomPb2.GetComponent<boss_skill_one_ball>();
			bossSkillOneBallPb2.damageObj = bossSkillOneBallPb.damageObj;
			if (MyGameGolbal.playerObj.talentListObj.skill1_dianqiu_count > 0)
			{
				bossSkillOneBallPb2.sendStr = "dian_qiu";
				bossSkillOneBallPb2.sendVal1 = MyGameGolbal.playerObj.talentListObj.skill1_dianqiu_count;
			}
			else if (MyGameGolbal.playerObj.talentListObj.skill1_bingdong_times > 0f)
			{
				bossSkillOneBallPb2.sendStr = "bing_dong";
				bossSkillOneBallPb2.sendVal1 = MyGameGolbal.playerObj.talentListObj.skill1_bingdong_times;
			}




			boomPb.transform.position = box.transform.position + new Vector3(-0.20f, -0.08f, 0f);
			boomPb2.transform.position = box.transform.position + new Vector3(0.20f, -0.08f, 0f);
		}
        else
        {
			boomPb.transform.position = box.transform.position + new Vector3(0f, -0.08f, 0f);
		}



	}
	/// <summary>
	/// Opens the skill shield with HP equal to a share of max HP rounded up and fills its bar.
	/// Example: maxHp 300 and rate 0.2 give 60. The wudi talent adds buff9115; otherwise a
	/// skill4_fanshang_count value of count,rate opens skill_4_near_box with damage from rate for
	/// count times 0.5 minus 0.3 seconds. Example: 4,0.5 stays open 1.7 seconds.
	/// </summary>
	public void openSkillBlockEffect(float rate)
	{
		skillBlockShineEffect.SetActive(true);
		skillBlockHasHp = Mathf.CeilToInt((int)MyGameGolbal.playerObj.maxHp * rate);
		initSkillBlockHasHp = skillBlockHasHp;
		MyGameGolbal.vGameingUIRoot.skillBlockBarPro.value = 1f;

		string value = MyGameGolbal.playerObj.talentListObj.skill4_fanshang_count;

        if (MyGameGolbal.playerObj.talentListObj.skill4_wudi_level>0)
        {
			BuffObj buffObj = new BuffObj("buff9115", MyGameGolbal.playerObj.talentListObj.skill4_wudi_level);
			MyGameGolbal.playerObj.addBuff(buffObj);
		}
        else if (value != string.Empty)
        {
			// Both parses throw on a malformed value, so the talent text must hold a whole number,
			// a comma and a decimal written with a dot.
			string[] valueArr = value.Split(new char[] { ',' });
			int timeNow = int.Parse(valueArr[0]);
			float val = float.Parse(valueArr[1], System.Globalization.CultureInfo.InvariantCulture);

			skill_4_Box_boss_skill_one_ball.damageObj = DamageUtil.clacPlayerSkill(val);

			skill_4_near_box.gameObject.SetActive(true);
			MyGameGolbal.globalTimeline.Plan((timeNow * 0.5f) - 0.3f, () =>
			{
				skill_4_near_box.gameObject.SetActive(false);

			});
		}




	}

	public void closeSkillBlockEffect()
	{
		skill_4_near_box.gameObject.SetActive(false);
		skillBlockShineEffect.SetActive(false);
		skillBlockHasHp = 0;


	}


	/// <summary>
	/// Returns the live record for a skill id, or null.
	/// </summary>
	private SkillHurtInfo getOneSkillHurtInfo(int skillId)
    {
		for (int i = 0; i < last3SkillInfoArr.Count; i++)
		{
            if (last3SkillInfoArr[i] != null && (int)last3SkillInfoArr[i].skill_id == skillId)
            {
				return last3SkillInfoArr[i];
			}
		}
		return null;

	}

	/// <summary>
	/// Stores a record in the first free slot; with all three taken it returns false and the record
	/// is not kept.
	/// </summary>
	private bool addOneSkillHurtInfo(SkillHurtInfo skillInfo)
    {
		for (int i = 0; i < last3SkillInfoArr.Count; i++)
		{
			if (last3SkillInfoArr[i] == null)
			{
				last3SkillInfoArr[i] = skillInfo;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Frees every slot whose delete time has passed.
	/// </summary>
	private void cleanSkillHurtInfoArr()
    {
		for (int i = 0; i < last3SkillInfoArr.Count; i++)
		{
			if (last3SkillInfoArr[i] != null && last3SkillInfoArr[i].delTime <= Time.time)
			{
				last3SkillInfoArr[i] = null;
			}
		}

	}

	/// <summary>
	/// Lets a boss skill damage the player at most maxCount times per four-second window opened by
	/// its first hit. Expired records are cleared first; a new id passes and counts as hit 1. If
	/// three other skills fill every slot, the new record is dropped, so that skill passes again
	/// next time.
	/// </summary>
	private bool checkCurSkillCanHurt(int skillId,int maxCount)
    {
		
		cleanSkillHurtInfoArr();

        SkillHurtInfo curSkillInfo=getOneSkillHurtInfo(skillId);
        if (curSkillInfo!=null)
        {
            if (curSkillInfo.curHurtCount<maxCount)
            {
				curSkillInfo.curHurtCount++;
				return true;
			}
			return false;
		}
        else
        {
			curSkillInfo = new SkillHurtInfo(skillId, 1, Time.time + 4f);
			addOneSkillHurtInfo(curSkillInfo);
			return true;
		}
        

	}


	/// <summary>
	/// Plays the clear effect for 1 second unless already showing, closes the debuff visuals and
	/// removes player buffs of the listed types.
	/// </summary>
	private void clearAllDebuff(bool isDebuff = false)
    {
        if (!clearEffect.activeSelf)
        {
			clearEffect.SetActive(true);
			MyGameGolbal.globalTimeline.Plan(1f, () =>
			{
				clearEffect.SetActive(false);
			});
		}

		closeSlowDownEffect();
		closeFreezeEffect();
		closePosionBuffEffect();
		closeBurnBuffEffect();
		closeDizzyEffect();
		closeWebEffect();
		closeBleedEffect();

		MyGameGolbal.playerObj.buffListObj.delBuffByType(9101);
		MyGameGolbal.playerObj.buffListObj.delBuffByType(9102);
		MyGameGolbal.playerObj.buffListObj.delBuffByType(9103);
		MyGameGolbal.playerObj.buffListObj.delBuffByType(9104);
		MyGameGolbal.playerObj.buffListObj.delBuffByType(9105);
		MyGameGolbal.playerObj.buffListObj.delBuffByType(9106);
		MyGameGolbal.playerObj.buffListObj.delBuffByType(9107);
		MyGameGolbal.playerObj.buffListObj.delBuffByType(9113);


	}

	#endregion

	#region stone lunch equip
	/// <summary>
	/// Runs on-hit procs after the player damages something; nothing fires while driving, during
	/// game over, or when the target is a boss. Weapon affixes get the hit position and target;
	/// equipment affixes get neither, so only their target-free effects can fire; then come stones
	/// from weapon and equipment and the active pet's affixes.
	/// </summary>
	public void targetHurtNowByPlayer(Vector3 pos,V_Monster vMonsterJs = null)
    {



        if (MyGameGolbal.isDrive)
        {
			return;
		}
        if (MyGameGolbal.isGameOver)
        {
			return;
		}
		if (vMonsterJs!=null)
        {
		    if (vMonsterJs.isBoss())
            {
				return;
            }
		}


		// Weapon affixes get the hit position so skill 1 can strike there.
		checkCastSkillByAttack(MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase1, pos,vMonsterJs);
		checkCastSkillByAttack(MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasSuperEpicBase2, pos, vMonsterJs);
		checkCastSkillByStone(MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.hasStone, vMonsterJs);

		List<EquipObj> equipArr = MyGameGolbal.playerObj.equipListObj.equipArr;
		for (int i = 0; i < equipArr.Count; i++)
		{
			var equipObj = equipArr[i];
            if (equipObj != null)
            {
				checkCastSkillByAttack(equipObj.itemObj.hasSuperEpicBase1, Vector3.zero, null );
				checkCastSkillByAttack(equipObj.itemObj.hasSuperEpicBase2, Vector3.zero,null);
				checkCastSkillByStone(equipObj.itemObj.hasStone, vMonsterJs);
			}
		}

		if (MyGameGolbal.playerObj.hasUsePetNow())
        {
			checkCastSkillByAttack(MyGameGolbal.playerObj.curPet.hasSuperEpicBase1, pos, vMonsterJs);
			checkCastSkillByAttack(MyGameGolbal.playerObj.curPet.hasSuperEpicBase2, pos, vMonsterJs);
		}




	}

	/// <summary>
	/// Treats the stone's value1 as a chance (0.25 fires about a quarter of the time) and applies
	/// its effect: clearing one of five skill cooldowns, placing a land bomb, dropping an item,
	/// casting flying balls, a smoke ball at the target, or a delayed bomb.
	/// </summary>
	private void checkCastSkillByStone(CollectObj stoneItem, V_Monster vMonsterJs)
    {
        if (stoneItem==null)
        {
			return;
		}
		GameDataEditor.GDEStoneRootData stoneBase = stoneItem.myStoneBase;
		// A roll above value1 skips the stone, so value1 1 fires on every hit.
		if (UnityEngine.Random.Range(0f, 1f) >stoneBase.value1)
		{
			return;
		}
		
		if (stoneBase.type==4001)
        {
			MyGameGolbal.vGameingUIRoot.clearSkillCd(0);
		}
		else if (stoneBase.type == 4002)
		{
			MyGameGolbal.vGameingUIRoot.clearSkillCd(1);
		}
		else if (stoneBase.type == 4003)
		{
			MyGameGolbal.vGameingUIRoot.clearSkillCd(2);
		}
		else if (stoneBase.type == 4004)
		{
			MyGameGolbal.vGameingUIRoot.clearSkillCd(3);
		}
		else if (stoneBase.type == 4005)
		{
			MyGameGolbal.vGameingUIRoot.clearSkillCd(4);
		}
		else if (stoneBase.type == 4006)
        {
			MyGameGolbal.vGameingUIRoot.set_one_land_boom();
        }
		else if (stoneBase.type == 4018)
		{
			if (vMonsterJs != null)
			{
				Util.dropOneItem(vMonsterJs.gameObject, new CollectObj("other3",1,null), 0);
			}
		}
		else if (stoneBase.type == 4015)
        {
			// value1_ps rounded up sets how many balls are cast.
			playSkill_cast_ball(2, Mathf.CeilToInt(stoneBase.value1_ps));
        }
		else if (stoneBase.type == 4016)
		{
			playSkill_cast_ball(1, Mathf.CeilToInt(stoneBase.value1_ps));
		}
		else if (stoneBase.type == 4017)
		{
			playSkill_cast_ball(3, Mathf.CeilToInt(stoneBase.value1_ps));
		}
		else if (stoneBase.type == 4010)
        {
			if (vMonsterJs != null)
			{
				GameObject skill_ball = UltimatePool.spawn(player_smoke_ball_pb);
				skill_ball.transform.position = vMonsterJs.box.transform.position;
			}
		}
		else if (stoneBase.type == 4008)
        {

            // The bomb marker sits on the target; after 4.2 seconds, if the target and marker
            // still exist, a boom with damage equal to current attack opens its collider for 0.1
            // seconds at the target's box.
            if (vMonsterJs != null)
            {

				GameObject boomBall=UltimatePool.spawn(MyGameGolbal.ready_boom_pb);

				boomBall.GetComponent<PlayNormalAnim>().playAnim("ready_boom");
				boomBall.transform.localScale = new Vector3(0.35f, 0.35f, 0f);
				boomBall.transform.SetParent(vMonsterJs.transform);
				boomBall.transform.localPosition = vMonsterJs.blood.transform.localPosition + new Vector3(0f, -0.05f, 0f);
				MyGameGolbal.globalTimeline.Plan(4.2f, () =>
				{
					if (vMonsterJs!=null && boomBall!=null)
                    {
						GameObject skill_ball = UltimatePool.spawn(player_boom_ball_pb);
						skill_ball.GetComponent<PlayNormalAnim>().playAnim("boom");
						boss_skill_one_ball bossSkillOneBallPb = skill_ball.GetComponent<boss_skill_one_ball>();
						bossSkillOneBallPb.damageObj = new DamageObj(4, (int)MyGameGolbal.playerObj.curAtk);

						CircleCollider2D boomAtkBox = skill_ball.GetComponent<CircleCollider2D>();
                        boomAtkBox.enabled = true;
						MyGameGolbal.globalTimeline.Plan(0.1f, () =>
						{
                            if (skill_ball!=null && boomAtkBox!=null)
                            {
								boomAtkBox.enabled = false;
							}
						});

						skill_ball.transform.position = vMonsterJs.box.transform.position;
					}

				});
				
			}
		}

	}



	/// <summary>
	/// Treats the affix's value1 as a chance, then applies its effect. The first group needs no
	/// target: block hits and buffs on the player. The second group needs a target and mostly skips
	/// bosses.
	/// </summary>
	private void checkCastSkillByAttack(GameDataEditor.GDEEquipEpicRootData epicBase, Vector3 pos, V_Monster vMonsterJs)
	{

        if (epicBase==null)
        {
			return;
		}

		if (UnityEngine.Random.Range(0f, 1f) > epicBase.value1)
		{
			return;
		}


		if (epicBase.type == 1001 && (vMonsterJs == null || vMonsterJs.isBoss()))
        {
			playSkill_1(epicBase.value1_ps, pos);
		}
        else if (epicBase.type == 1008)
        {
			// value1_ps rounded up is the number of hits blocked.
			openBlockEffect(Mathf.CeilToInt(epicBase.value1_ps));
			MyGameGolbal.playerViewJs.openGetBuffNormalEffect();
		}
        else if (epicBase.type == 1010)
        {
			BuffObj buffObj = new BuffObj("buff9109");
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}
        else if (epicBase.type == 1011)
        {
			BuffObj buffObj = new BuffObj("buff9110");
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}
        else if (epicBase.type == 1012)
        {
			BuffObj buffObj = new BuffObj("buff9111");
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}
        else if (epicBase.type == 1013)
        {
			BuffObj buffObj = new BuffObj("buff9112");
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}
        else if (epicBase.type == 1016)
        {
			BuffObj buffObj = new BuffObj("buff9114");
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}
        else if (epicBase.type == 1017)
        {
			BuffObj buffObj = new BuffObj("buff9116");
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}
        else if (epicBase.type == 1018)
        {
			BuffObj buffObj = new BuffObj("buff9115");
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}
        else if (epicBase.type == 1019)
        {
			BuffObj buffObj = new BuffObj("buff9118", epicBase.value1_ps);
			MyGameGolbal.playerObj.addBuff(buffObj, false);
		}




		// Monster-only effects need a target. Effect 1001 runs once: above when there is no
		// normal monster target, or here when the target is not a boss.
		if (vMonsterJs != null)
		{
			if (epicBase.type == 1001 && !vMonsterJs.isBoss())
			{
				playSkill_1(epicBase.value1_ps, pos);
			}
            else if (epicBase.type == 1002 && !vMonsterJs.isBoss())
            {
				BuffObj buffObj = new BuffObj("buff9105", epicBase.value1_ps);
				vMonsterJs.addBuff(buffObj);
			}
            else if (epicBase.type == 1003 && !vMonsterJs.isBoss())
            {
				BuffObj buffObj = new BuffObj("buff9104", epicBase.value1_ps);
				vMonsterJs.addBuff(buffObj);
			}
            else if (epicBase.type == 1004 && !vMonsterJs.isBoss())
            {
				BuffObj buffObj = new BuffObj("buff9107", epicBase.value1_ps);
				vMonsterJs.addBuff(buffObj);
			}
            else if (epicBase.type == 1005 && !vMonsterJs.isBoss())
            {
				// Buff with a reference value of 20% of attack, rounded up. Example: attack 47
				// gives ceil(9.4) = 10.
				BuffObj buffObj = new BuffObj("buff9108",-1,Mathf.CeilToInt((int)MyGameGolbal.playerObj.curAtk * 0.2f));
				vMonsterJs.addBuff(buffObj);
			}
            else if (epicBase.type == 1007)
            {
				//power
				getPower(epicBase.value1_ps);
				MyGameGolbal.vGameingUIRoot.showPowerChangeNum(epicBase.value1_ps.ToString());
			}
            else if (epicBase.type == 1014)
            {
                // Even after the affix roll, debuffs clear only on a further one-in-five chance.
                if (UnityEngine.Random.Range(0f,1f)<0.2f)
                {
					clearAllDebuff();
				}
				
			}
        }

		

	}

	/// <summary>
	/// After 0.2 seconds, spawns a pooled ball 1.1 units above pos with skill damage scaled by val.
	/// </summary>
	private void playSkill_1(float val,Vector3 pos)
	{


		MyGameGolbal.globalTimeline.Plan(0.2f, () =>
		{
			GameObject skill_ball = UltimatePool.spawn(MyGameGolbal.skill_7_ball_small_pb);
			boss_skill_one_ball bossSkillOneBallPb = skill_ball.GetComponent<boss_skill_one_ball>();
			bossSkillOneBallPb.damageObj = DamageUtil.clacPlayerSkill(val);
			skill_ball.transform.position = pos + new Vector3(0f, 1.1f, 0f);
			AudioController.Play("dian_line_shine");
		});



	}
	/// <summary>
	/// Type 2 uses the fire ball, 3 the ice ball, anything else the light ball with its cast sound.
	/// Random anchors from skill_fly_ball_arr set the directions, and all balls share one damage
	/// object of half attack, rounded up.
	/// </summary>
	private void playSkill_cast_ball(int type,int ball_count)
    {
		

		GameObject ballPb = player_light_ball_pb;

		if (type == 2)
        {
			ballPb = player_fire_ball_pb;
		}
        else if (type == 3)
        {
			ballPb = player_ice_ball_pb;
		}
		else
        {
			ballPb = player_light_ball_pb;
			AudioController.Play("dian_cast_light_ball");
		}

		// ball_count sets how many anchors are drawn from indices 0 to Length - 1.
		List<int> idxArr = ClacUtil.GetRandomArray(ball_count,0, skill_fly_ball_arr.Length - 1);

		DamageObj ballDamageObj = new DamageObj(4, Mathf.CeilToInt((int)MyGameGolbal.playerObj.curAtk * 0.5f));

		for (int i = 0; i < idxArr.Count; i++)
        {
			

			// The anchor position is read now while each spawn is deferred 0.01 seconds; the this
			// == null test stops a spawn after the player object has been destroyed.
			Vector3 tarPosTmp = skill_fly_ball_arr[idxArr[i]].position;
			MyGameGolbal.globalTimeline.Plan(0.01f, () =>
			{
				if (this == null)
				{
					return;
				}
				GameObject fly_ball_1 = UltimatePool.spawn(ballPb);
				boss_skill_one_ball bossSkillOneBallPb = fly_ball_1.GetComponent<boss_skill_one_ball>();
				bossSkillOneBallPb.damageObj = ballDamageObj;
				fly_ball_1.transform.position = blood.transform.position;
				// The end point is 7 units from the blood point along the line from the anchor
				// through it, reached linearly over 3 seconds. Example: an anchor 1 unit to the
				// right of the start sends the ball 7 units to the left.
				Vector3 endPos = fly_ball_1.transform.position - ((tarPosTmp - fly_ball_1.transform.position).normalized * 7f);
				float duration = 3f;
				fly_ball_1.transform.DOMove(endPos, duration).SetEase(Ease.Linear);
				
				
			});



		}


	}


    #endregion



    #region normal function
	public void registGameOverForVBuildBack(V_BuildBackSort vBack)
    {
		this.registGameOverEvent_vBuildBackSort.Add(vBack);
	}


	/// <summary>
	/// Foot point: x from the blood object; y is the center minus half the sprite height plus the
	/// sort helper's floor height. Example: y 2.0, sprite height 0.6, floor height 0.05 give 1.75.
	/// </summary>
	public Vector3 getFootPos()
    {
		Vector3 tmpPlayPos = transform.position;
		float ooY = tmpPlayPos.y - (sp.bounds.size.y * 0.5f) + mySortLiveUtil.m_floorHeight;
		return new Vector3(blood.transform.position.x, ooY, 0f);
	}

	/// <summary>
	/// Refreshes the shoot point arrays from the hand B instance for the key, which
	/// updateHandAnimByWeapon must already have cached. The move arrays take the idle points too.
	/// </summary>
	public void updateCurShootPoint(string pbKey)
    {
        if ("usp1" == pbKey)
        {
			GameObject pb = handBGameObjectDict[pbKey];
			Transform usp1_shootPoint = pb.transform.Find("shootPoint").Find("usp").Find("usp1");
			Transform usp1_shootPoint_idle = usp1_shootPoint.Find("idle");
			shoot_usp1_idle_pos_arr[0] = usp1_shootPoint_idle.Find("up");
			shoot_usp1_idle_pos_arr[1] = usp1_shootPoint_idle.Find("left");
			shoot_usp1_idle_pos_arr[2] = usp1_shootPoint_idle.Find("down");
			shoot_usp1_idle_pos_arr[3] = usp1_shootPoint_idle.Find("45_s");
			shoot_usp1_idle_pos_arr[4] = usp1_shootPoint_idle.Find("45_n");

			shoot_usp1_move_pos_arr[0] = usp1_shootPoint_idle.Find("up");
			shoot_usp1_move_pos_arr[1] = usp1_shootPoint_idle.Find("left");
			shoot_usp1_move_pos_arr[2] = usp1_shootPoint_idle.Find("down");
			shoot_usp1_move_pos_arr[3] = usp1_shootPoint_idle.Find("45_s");
			shoot_usp1_move_pos_arr[4] = usp1_shootPoint_idle.Find("45_n");

		}
        else if ("ak1" == pbKey || "ak2" == pbKey || "ak3" == pbKey || "ak4" == pbKey)
        {
			GameObject pb = handBGameObjectDict[pbKey];
			Transform ak_shootPoint = pb.transform.Find("shootPoint").Find("ak");
			Transform ak_shootPoint_idle = ak_shootPoint.Find("idle");
			shoot_ak1_idle_pos_arr[0] = ak_shootPoint_idle.Find("up");
			shoot_ak1_idle_pos_arr[1] = ak_shootPoint_idle.Find("left");
			shoot_ak1_idle_pos_arr[2] = ak_shootPoint_idle.Find("down");
			shoot_ak1_idle_pos_arr[3] = ak_shootPoint_idle.Find("45_s");
			shoot_ak1_idle_pos_arr[4] = ak_shootPoint_idle.Find("45_n");

			shoot_ak1_move_pos_arr[0] = ak_shootPoint_idle.Find("up");
			shoot_ak1_move_pos_arr[1] = ak_shootPoint_idle.Find("left");
			shoot_ak1_move_pos_arr[2] = ak_shootPoint_idle.Find("down");
			shoot_ak1_move_pos_arr[3] = ak_shootPoint_idle.Find("45_s");
			shoot_ak1_move_pos_arr[4] = ak_shootPoint_idle.Find("45_n");
		}
	}



	/// <summary>
	/// Returns the shoot point for a direction: weapon number 1 uses the usp arrays and 2 the ak
	/// arrays, chosen by whether the player is moving; any other number falls back to the ak idle
	/// points.
	/// </summary>
	public Vector3 getShootPos(string dirStr)
    {
		int weaponNum = (int)MyGameGolbal.playerObj.weaponListObj.curNum;
		Transform[] arr;
		if (weaponNum == 1)
		{

			if (v_playerInput.isMoveing)
			{
				arr = shoot_usp1_move_pos_arr;
			}
			else
			{
				arr = shoot_usp1_idle_pos_arr;
			}

		}
		else if (weaponNum == 2)
		{
			if (v_playerInput.isMoveing)
			{
				arr = shoot_ak1_move_pos_arr;
			}
			else
			{
				arr = shoot_ak1_idle_pos_arr;
			}


		}
        else 
        {
			arr = shoot_ak1_idle_pos_arr;
		}
		int idx = getDirArrIdx(dirStr);
		return arr[idx].position;
	}





	/// <summary>
	/// Same lookup for casing drop points; other weapon numbers fall back to the usp move points.
	/// </summary>
	public Vector3 getDankePos(string dirStr)
	{
		int weaponNum = (int)MyGameGolbal.playerObj.weaponListObj.curNum;
		Transform[] arr;
		if (weaponNum == 1)
		{
		
			if (v_playerInput.isMoveing)
			{
				arr = danke_usp1_move_pos_arr;
			}
			else
			{
				arr = danke_usp1_idle_pos_arr;
			}

		}
		else if (weaponNum == 2)
		{
			if (v_playerInput.isMoveing)
			{
				arr = danke_ak1_move_pos_arr;
			}
			else
			{
				arr = danke_ak1_idle_pos_arr;
			}


		}
		else 
		{
			arr = danke_usp1_move_pos_arr;
		}
		int idx = getDirArrIdx(dirStr);
		return arr[idx].position;

		
	}

	/// <summary>
	/// Maps a direction name to index 0 to 4, the order of every per-direction array; any other
	/// string gives 0.
	/// </summary>
	private int getDirArrIdx(string dirStr)
    {
        if (dirStr== "up")
        {
			return 0;
        }
        else if (dirStr == "left")
        {
			return 1;
		}
		else if (dirStr == "down")
		{
			return 2;
		}
		else if (dirStr == "45_s")
		{
			return 3;
		}
		else if (dirStr == "45_n")
		{
			return 4;
		}
		return 0;
	}
	/// <summary>
	/// Folds the eight facings into five sprite directions: 1 and 5 left, 3 up, 7 down, 6 and 8
	/// 45_s, 2 and 4 45_n. Other facings fall through to the lookups' defaults, index 0 and
	/// nearBoxLeft.
	/// </summary>
	private string getDirStr()
    {
		string dirStr = string.Empty;
		if (v_playerInput.playerDir == 1 || v_playerInput.playerDir == 5)
		{
			dirStr = "left";
		}
		else if (v_playerInput.playerDir == 6 || v_playerInput.playerDir == 8)
		{
			dirStr = "45_s";
		}
		else if (v_playerInput.playerDir == 3)
		{
			dirStr = "up";
		}
		else if (v_playerInput.playerDir == 7)
		{
			dirStr = "down";
		}
		else if (v_playerInput.playerDir == 2 || v_playerInput.playerDir == 4)
		{
			dirStr = "45_n";
		}
		return dirStr;
	}

	/// <summary>
	/// Hit collider for a direction, defaulting to nearBoxLeft.
	/// </summary>
	private PolygonCollider2D getDirNearBox(string dirStr)
    {
        if (dirStr== "left")
        {
			return nearBoxLeft;
		}
		else if (dirStr == "45_s")
		{
			return nearBox45s;
		}
		else if (dirStr == "up")
		{
			return nearBoxUp;
		}
		else if (dirStr == "down")
		{
			return nearBoxDown;
		}
		else if (dirStr == "45_n")
		{
			return nearBox45n;
		}
		return nearBoxLeft;
	}



	#endregion

	#region drop normal
	/// <summary>
	/// Active drop rules; the two globals set by updateCurDropInfo reflect all of them together.
	/// </summary>
	private List<DropControlInfo> dropControlInfoArr = new List<DropControlInfo>();
	public void addDropControlInfo(DropControlInfo info)
    {
		dropControlInfoArr.Add(info);
		updateCurDropInfo();
	}

	/// <summary>
	/// Remove matches by Equals, so passing the info object added earlier takes it out and
	/// recomputes the globals.
	/// </summary>
	public void delDropControlInfo(DropControlInfo info)
	{
		dropControlInfoArr.Remove(info);
		updateCurDropInfo();
	}

	/// <summary>
	/// Any rule with is_no_drop_blood turns blood drops off, and any with is_drop_item_in_place
	/// turns in-place drops on; with no rules, blood shows and items drop normally.
	/// </summary>
	private void updateCurDropInfo()
    {
		bool isHasDrop = false;
		bool isHasPlaceDrop = false;
		for (int i = 0; i < dropControlInfoArr.Count; i++)
        {
            if (dropControlInfoArr[i].is_no_drop_blood)
            {
				isHasDrop = true;
			}
            if (dropControlInfoArr[i].is_drop_item_in_place)
            {
				isHasPlaceDrop = true;
			}
		}

		if (isHasDrop)
        {
			MyGameGolbal.gb_is_show_drop_blood = false;
		}
        else
        {
			MyGameGolbal.gb_is_show_drop_blood = true;
		}

		if (isHasPlaceDrop)
        {
			MyGameGolbal.gb_is_drop_item_in_place = true;
		}
        else
        {
			MyGameGolbal.gb_is_drop_item_in_place = false;
		}

	}
	#endregion
}
