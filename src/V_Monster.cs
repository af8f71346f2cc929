/*
 * Drives one enemy or boss. Start finds its child objects, setMonsterObj builds its stats, reset
 * restores a clean state whenever the pool respawns it, and Update handles facing and timed buffs.
 * Hits arrive through OnTriggerEnter2D and go to hurtNow, which applies damage to the shield or to
 * health, then to hurtBack for stun, knockback and blood, or to deadNow for the death sequence and
 * rewards. attackNow starts each attack; for bosses it reads a data-driven attack order and
 * dispatches a skill through useSkillNow. Most skills set a flag in a play method, and the
 * projectiles are released when an animation event reaches nearAttackNow, enableShootAttack or
 * enableThrowMonster, which call checkCastSomeSkill. The flags isAttacking, isHurting and isDefIng
 * gate attacks and damage, and animation-event methods clear them; delayed work runs through
 * MyGameGolbal.globalTimeline.Plan, so callbacks recheck this, isDead or their targets because the
 * monster may have died or been pooled in the meantime.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using DG.Tweening;
using UltimatePooling;
using CodeStage.AntiCheat.ObscuredTypes;
using Chronos;
using GameDataEditor;

public class V_Monster : MonoBehaviour
{

	/// <summary>
	/// Prefab kind of this monster. Many behaviours branch on it, and setSp uses its enum name as
	/// the key of the GDEMonsterSpRootData row that supplies attack_sp and the stat flags.
	/// </summary>
	public Monster_All_Pb prefab_Name;

	/// <summary>
	/// Facing as the string "right" or "left". FlipX decides which way to flip from the current
	/// value, so every caller runs FlipX first and only then writes the new direction.
	/// </summary>
	[HideInInspector]
		public string curImgDir = "right";
	public GameObject monster_bullet;
	/// <summary>
	/// When set, deadAnimPlayOver moves the corpse to the "dead_idx_2" sorting layer and, outside
	/// rooms, takes it out of the live sorting lists.
	/// </summary>
	public bool isDeadToFloor;

	//特殊队长怪
	[Range (0, 9)]
		public int specialType = 0;
	[Range (0, 100)]
		public int specialLevel = 0;
	/// <summary>
	/// Level chosen by setMonsterObj after all adjustments. hurtNow passes it to the experience
	/// reward on death.
	/// </summary>
	[HideInInspector]
		public int curLevel;
	public MonsterObj monsterObj;

	[HideInInspector]
		public Animator anim;
	/// <summary>
	/// X position from the previous facing check. The value -9999 means no sample yet, so the first
	/// check after reset or a split teleport only records a position and does not flip.
	/// </summary>
	private float lastX;
	[HideInInspector]
		public bool isAttacking = false;
	[HideInInspector]
		public bool isDefIng = false;
	[HideInInspector]
		public bool isHurting = false;
	[HideInInspector]
		public bool isDead = false;
	private GameObject nearWeaponBox;
	/// <summary>
	/// Countdown for checkFlipX. reset sets the first check to 0.05 s, and checkFlipX then repeats
	/// it every 0.1 s.
	/// </summary>
	private float checkFlipTimeTip = 0.05f;
	/// <summary>
	/// Material captured in Start. reset restores it, and hurtBack passes it to Util.setHurtColor
	/// as the normal look to return to after a hit tint.
	/// </summary>
	private Material materialInit;
	/// <summary>
	/// Full widths of the two health-bar sprites, captured once. Health, heal and shield updates
	/// all pass them to NumberUtil.changeHpBar to scale a bar by a ratio.
	/// </summary>
	private float baseHpBarWidth1;
	private float baseHpBarWidth2;
	/// <summary>
	/// Number of floor blood decals spawned this life. Its parity changes which decal variants
	/// hurtBack may pick, so neighbouring splats differ.
	/// </summary>
	private int floorBloodCount;
	[HideInInspector]
		public GameObject box;
	private Transform dead_box_pos;
	/// <summary>
	/// Sorting floor height from the prefab. reset restores it, because deadNow may replace it with
	/// dead_sort_floor_Height.
	/// </summary>
	private float init_sort_floor_Height;
	public float dead_sort_floor_Height;
	private Vector3 initBoxPos;
	[HideInInspector]
		public BoxCollider2D hurtBox;
	[HideInInspector]
		public SpriteRenderer sp;
	[HideInInspector]
		public bool isOpenAi = true;
	[HideInInspector]
		public GameObject blood;
	[HideInInspector]
		public BehaviorDesigner.Runtime.BehaviorTree ai;
	[HideInInspector]
		public PolyNavAgent polyNavAgent;
	/// <summary>
	/// Path-agent avoidance values from the prefab. deadNow sets both to zero so the corpse stops
	/// steering others, and reset puts them back.
	/// </summary>
	private float initAvoidRadius;
	private float initLookAhandDistance;
	/// <summary>
	/// Pending timeline event that ends the current hurt stun. hurtBack cancels it before
	/// scheduling a new one, and reset cancels it, so at most one such event is pending.
	/// </summary>
	private Occurrence hurtOc;

	[HideInInspector]
		public GameObject
		hpBar;
	[HideInInspector]
		public GameObject
		hpBarFlip;

	[HideInInspector]
		public SpriteRenderer
		hpBarSp;
	[HideInInspector]
		public SpriteRenderer
		hpBarFlipSp;


	[HideInInspector]
		public bool isFlip = false;
	/// <summary>
	/// Becomes true on the first hit that is not invincible and does not skip the stun. FlipX only
	/// shows world health bars once it is set, so untouched monsters show no bar.
	/// </summary>
	private bool isHurt = false;
	/// <summary>
	/// When true, setSp ignores the data table and only the flags set in the inspector apply.
	/// </summary>
	public bool isUseUnitySet;
	/// <summary>
	/// Stat modifier flags. setSp combines each one with the data table, so true in either place
	/// wins, and setMonsterObj passes them on through setSpecialPro.
	/// </summary>
	public bool isHighHp;
	public bool isLowHp;
	public bool isHighDeCrtical;
	public bool isHighMingZhong;
	public bool isHighShanbi;
	public bool isHighAtk;
	public bool isLowAtk;
	public bool isHighDef;
	/// <summary>
	/// True while a leaping skill or a spawn drop is in the air. hurtNow turns every hit received
	/// meanwhile into invincible, so no damage and no stun apply.
	/// </summary>
	private bool isJumping;


	/// <summary>
	/// True while a boss shield is up. hurtNow then routes damage to the shield hit points, and
	/// anything except melee is set to zero.
	/// </summary>
	private bool isUseBlocking = false;
	[HideInInspector]
		public GameObject
		block_effect;
	[HideInInspector]
		public ParticleSystemRenderer
		block_effect_sp;
	[HideInInspector]
		public GameObject
		blockHpBar;
	[HideInInspector]
		public GameObject
		blockHpBarFlip;

	[HideInInspector]
		public SpriteRenderer
		blockHpBarSp;
	[HideInInspector]
		public SpriteRenderer
		blockHpBarFlipSp;

	/// <summary>
	/// Position in the boss attack order. attackNow advances it once per boss attack and reset sets
	/// it back to 0; monsterObj turns it into the action type and parameter.
	/// </summary>
	private int curAttackOrderIdx;
	/// <summary>
	/// Damage for the current boss action, from DamageUtil in attackNow. Skill emitters copy its
	/// type and amount into their own DamageObj. It is set to null for plain "atk_n" attacks and
	/// for the spawn skills 113 and 18.
	/// </summary>
	private DamageObj curAtkActionDamageObj;
	private GameObject rarityShine;
	private float rarityShineInitSx;
	private float rarityShineInitSz;
	private Color initColor;
	[HideInInspector]
		public float
		initScale;
	[HideInInspector]
		public int
		giveExp;
	[HideInInspector]
		public Vector3
		savePos;

	[HideInInspector]
		public bool
		isInRoom;
	private Transform
		skill_about;

	private SortLiveUtil mySortLiveUtil;
	[HideInInspector]
		public bool
		isSpawnMonster;
	/// <summary>
	/// Lazy boss classification. isBossTag 0 means not yet computed; setIsBoss fills the two flags
	/// from boss_key and sets the tag to 1. reset clears the tag so each new life classifies again.
	/// </summary>
	private bool isBossC;
	private bool isLittleBossC;
	private int isBossTag = 0;
	/// <summary>
	/// Number of defensive stances used this life. checkDefNow allows at most 5.
	/// </summary>
	private int hasDefCount;
	/// <summary>
	/// Number of mines planted this life. checkSetBoomNow allows 5, or 15 for bosses.
	/// </summary>
	private int hasSetBoom;
	[Range (0, 5)]
		public int deadSpawnCount;
	[HideInInspector]
		public Transform
		shootPoint;
	[HideInInspector]
		public Transform
		shootPoint2;
	[HideInInspector]
		public Transform
		shootPoint3;
	[HideInInspector]
		public Transform
		shootPoint4;
	public GDEMonsterSpRootData monsterSpRoot;

	public bool is_spawn_for_sp;
	public bool isHard = true;
	[Range (1, 2)]
		public int attackType = 1; //0 近 1 placeRunBullet 2 指定方向dory

	[HideInInspector]
		public bool
		isUseLoad = false;

	private GameObject
		lowAtkEffect;
	private GameObject
		freezeEffect;
	private GameObject
		dizzyEffect;
	private GameObject
		bleedEffect;
	/// <summary>
	/// Mirrors of the active status effects. While dizzy or frozen, updateAnimForStatus halts the
	/// behaviour tree and freezes the animator speed.
	/// </summary>
	[NonSerialized]
		public bool
		gb_is_dizzy_ing = false;
	[NonSerialized]
		public bool
		gb_is_freeze_ing = false;
	[NonSerialized]
		public bool
		gb_is_low_atk_ing = false;
	public bool is999WaveMonster;
	public Transform waveTargetFor999;
	/// <summary>
	/// Set by the death animation's end event. Every stage of the fade-and-despawn chain in deadNow
	/// requires it together with isDead, so a monster respawned before the chain finishes is left
	/// alone.
	/// </summary>
	private bool isDeadAnimPlayOver;
	[HideInInspector]
		public bool isInPlayerSmoke;

	public GameObject skill_17_boss8_men_pb;
	public GameObject land_boom_2_pb;
	private Transform throwMonsterStartPoint;
	private Transform throwMonsterEndPoint; //投掷怪UFO
	/// <summary>
	/// Fraction of health lost between boss splits (1 / split count), worked out on the first call
	/// to checkFenLie.
	/// </summary>
	private float fenLieSkipRate;
	private Transform spawnAbout;
	private Transform spawnStartPos;
	private Transform[] spawnEndPosArr;
	private Vector3 skill_2_tar_pos;
	private GameObject
		skill_2_box_ob;
	private Vector3 skill_4_tar_pos;
	private Transform[] skill_5_pointArr;
	private Transform[] skill_6_pointArr;
	private Transform[] skill_7_pointArr;
	private Vector3 skill_8_tar_pos;
	private Transform skill_8_line;
	public SpriteRenderer skill_8_line_sp;
	private GameObject skill_8_box;
	private Transform[] skill9SpawnEndPosArr;
	/// <summary>
	/// Boss skill latches. A play method sets one, and the matching _cast method, reached through
	/// checkCastSomeSkill when the animation's attack frame fires, clears it and releases the
	/// effect.
	/// </summary>
	private bool is_boss_skill_9_cast;
	private Transform skill_9_shine;
	public SpriteRenderer spawnJiaChongLineSp;
	private Transform[] skill_10_spawn_pos_arr;
	private int skill_10_cur_type = 0; //1 dao 2 blue 3 green
	private Transform[] skill_12_target_pos_arr_1;
	private Transform[] skill_12_target_pos_arr_2;
	private GameObject skill_11_shine;
	private GameObject skill_15_box;
	private GameObject skill_16_box;
	private string skill_113_spawn_monster_pb;
	private bool is_boss_skill_113_cast;
	private Transform skill_113_shine;
	private Transform[] skill_17_pointArr;
	private Transform[] skill_flyBall_pointArr;
	private GameObject skill_flyBall_pb;
	private bool is_boss_skill_fly_ball_cast;
	private int is_boss_skill_fly_ball_skill_id;
	private Transform[] skill_placeBall_pointArr;
	private GameObject skill_placeBall_pb;
	private int skill_placeBall_count;
	/// <summary>
	/// Place-ball latch. It holds the skill id waiting to be cast, and 0 means nothing is waiting.
	/// </summary>
	private int is_boss_skill_place_ball_cast;
	private Transform[] skill_lineBall_pointArr_1;
	private Transform[] skill_lineBall_pointArr_2;
	private Transform[] skill_lineBall_pointArr_3;
	private GameObject skill_lineBall_pb;
	private int is_boss_skill_line_ball_cast;
	private bool is_boss_skill_105_cast;
	private bool is_boss_skill_105_has_use;
	private Transform suck_blood_pos;
	private bool is_boss_skill_107_cast;
	private Transform[] skill_115_tar_pointArr;
	private bool is_boss_skill_115_cast;
	private Transform skill_126_fly_point;
	private Transform skill_126_fly_point_2;
	private string skill_129_use_skill_id;
	private float skill_129_val;
	private bool is_boss_skill_130_cast;
	private Transform skill_201_box;
	private GameObject skill_201_shine;
	private GameObject skill_1_box;
	private GameObject skill_2_box;
	private GameObject skill_3_box;
	private GameObject skill_4_box;

	/// <summary>
	/// Fills the hit collider, behaviour tree and animator only when they are still unset. It is
	/// public so other code can wire these before Start runs, and Start calls it first because
	/// everything after it uses them.
	/// </summary>
	public void init ()
	{
		if (hurtBox == null) {
			hurtBox = GetComponent<BoxCollider2D> ();
		}
		if (ai == null) {
			ai = GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ();
		}
		if (anim == null) {
			anim = GetComponent<Animator> ();
		}
	}

	/// <summary>
	/// One-time setup. It must run in this order: child objects and initial values are captured
	/// first, because reset restores them and bossInit and setMonsterObj rely on them.
	/// </summary>
	void Start ()
	{

	
		init ();
	
		// The sorting helper's starting floor height is saved so reset can restore it after a
		// death changed it.
		mySortLiveUtil = GetComponent<SortLiveUtil> ();
		init_sort_floor_Height = mySortLiveUtil.m_floorHeight;
		nearWeaponBox = transform.Find ("NearWeaponBox").gameObject;
		sp = GetComponent<SpriteRenderer> ();
		materialInit = sp.material;
		box = transform.Find ("box").gameObject;
		dead_box_pos = transform.Find ("dead_box_pos");
		initBoxPos = box.transform.localPosition;
		blood = transform.Find ("blood").gameObject;
		skill_about = transform.Find ("skill_about");
		polyNavAgent = GetComponent<PolyNavAgent> ();

		initAvoidRadius = polyNavAgent.avoidRadius;
		initLookAhandDistance = polyNavAgent.lookAheadDistance;

		hpBar = transform.Find ("hpBar").gameObject;
		hpBarSp = hpBar.GetComponent<SpriteRenderer> ();
		hpBarFlip = transform.Find ("hpBarFlip").gameObject;
		hpBarFlipSp = hpBarFlip.GetComponent<SpriteRenderer> ();
		// The bar sprites' starting widths are full health; later updates scale these widths by a
		// ratio.
		baseHpBarWidth1 = hpBarSp.size.x;
		baseHpBarWidth2 = hpBarFlipSp.size.x;
	

		shootPoint = transform.Find ("shootPoint");
		shootPoint2 = transform.Find ("shootPoint2");
		shootPoint3 = transform.Find ("shootPoint3");
		shootPoint4 = transform.Find ("shootPoint4");
	
		// The rarity glow is optional. Its x and z scale are saved because FlipX mirrors x and
		// sets y to 0.
		if (transform.Find ("rarity_shine") != null) {
			rarityShine = transform.Find ("rarity_shine").gameObject;
			rarityShineInitSx = rarityShine.transform.localScale.x;
			rarityShineInitSz = rarityShine.transform.localScale.z;
		
		}
		initColor = sp.color;
		initScale = transform.localScale.x;

		// The status-effect visuals live under an optional "buff" child. Without it they stay
		// null, and the close methods check for that.
		Transform buff = transform.Find ("buff");
		if (buff != null) {
			lowAtkEffect = buff.Find ("atk_down").gameObject;
			freezeEffect = buff.Find ("freeze").gameObject;
			dizzyEffect = buff.Find ("xuanyun").gameObject;
			bleedEffect = buff.Find ("bleed").gameObject;
		}
	
		// reset runs before bossInit, so on this first pass the shield bars and effect are still
		// null and reset skips them.
		reset ();

		bossInit ();

		// A scene-placed special monster builds its own stats with AI off; bossInit has already
		// classified it from the inspector boss_key.
		if (specialType != 0) {
			ai.enabled = false;
			setMonsterObj (specialType, specialLevel, boss_key, "null", false, false, false, false);
		}

		// A little boss tints its rarity glow and shield particles by rarity. This reads
		// monsterObj.bossBaseData, so monsterObj must already be built. The colour defaults to
		// plain blue when the rarity matches none of the four cases.
		if (isLittleBoss ()) {
			ParticleSystem p1 = rarityShine.GetComponent<ParticleSystem> ();
			ParticleSystem.ColorOverLifetimeModule col1 = p1.colorOverLifetime;
			Gradient grad1 = new Gradient ();
			Color32 startCo1 = Color.blue;
			Color32 endCo1 = Color.blue;

			ParticleSystem p2 = block_effect.GetComponent<ParticleSystem> ();
			ParticleSystem.ColorOverLifetimeModule col2 = p2.colorOverLifetime;
			Gradient grad2 = new Gradient ();

			if (monsterObj.bossBaseData.rarity == (int)BossRarityType.green) { //绿
				startCo1 = new Color32 (0x32, 0xa9, 0x46, 0xFF);
				endCo1 = new Color32 (0x32, 0xda, 0x63, 0xFF);
			} else if (monsterObj.bossBaseData.rarity == (int)BossRarityType.blue) { //蓝
				startCo1 = new Color32 (0x1c, 0x5f, 0xff, 0xFF);
				endCo1 = new Color32 (0x1c, 0x5f, 0xff, 0xFF);
			} else if (monsterObj.bossBaseData.rarity == (int)BossRarityType.purple) { //紫
				startCo1 = new Color32 (0xb2, 0x25, 0xc1, 0xFF);
				endCo1 = new Color32 (0xA9, 0x10, 0xDF, 0xFF);
			} else if (monsterObj.bossBaseData.rarity == (int)BossRarityType.yellow) { //黄
				startCo1 = new Color32 (0xe6, 0xe9, 0x2d, 0xFF);
				endCo1 = new Color32 (0xef, 0xbf, 0x37, 0xFF);
			}

			// Both gradients fade alpha from 0.75 to 0.9 at about the middle and to 0 at the end
			// of each particle's life. Writing the gradient into the colour-over-lifetime module
			// changes the live particle system.
			grad1.SetKeys (new GradientColorKey[] { new GradientColorKey (startCo1, 0.0f), new GradientColorKey (endCo1, 1f) }, new GradientAlphaKey[] { new GradientAlphaKey (0.75f, 0.0f), new GradientAlphaKey (0.9f, 0.526f), new GradientAlphaKey (0f, 1.0f) });
			col1.color = grad1;

			grad2.SetKeys (new GradientColorKey[] { new GradientColorKey (startCo1, 0.0f), new GradientColorKey (endCo1, 1f) }, new GradientAlphaKey[] { new GradientAlphaKey (0.75f, 0.0f), new GradientAlphaKey (0.9f, 0.526f), new GradientAlphaKey (0f, 1.0f) });
			col2.color = grad2;

		}

		reCheckDir ();
	
		// After a preload the instance goes straight back to the pool; the next OnSpawned runs
		// reset again.
		if (isUseLoad) {
			isUseLoad = false;
			UltimatePool.despawn (gameObject);
		}
		
	}

	//clear
	private void clearBuff ()
	{
		if (monsterObj != null) {
			monsterObj.buffList.Clear ();
		}
		closeBleedEffect ();
		closeDizzyEffect ();
		closeFreezeEffect ();
		closeLowAtkEffect ();

		gb_is_dizzy_ing = false;
		gb_is_freeze_ing = false;
		gb_is_low_atk_ing = false;
	}

	/// <summary>
	/// Loads this prefab's special-attack row; deadNow, attackNow and others read its attack_sp and
	/// attack_sp_value. Each stat flag can only change from false to true here, taking the table
	/// value 1 as true; a flag already true stays true, and a row with a null Key leaves every flag
	/// unchanged.
	/// </summary>
	void setSp ()
	{
		monsterSpRoot = new GDEMonsterSpRootData (prefab_Name.ToString ());
		if (!isUseUnitySet) {
			if (monsterSpRoot.Key != null) {
				if (!isHighHp) {
					isHighHp = monsterSpRoot.isHighHp == 1 ? true : false;
				}
				if (!isLowHp) {
					isLowHp = monsterSpRoot.isLowHp == 1 ? true : false;
				}
				if (!isHighDeCrtical) {
					isHighDeCrtical = monsterSpRoot.isHighDeCrtical == 1 ? true : false;
				}
				if (!isHighMingZhong) {
					isHighMingZhong = monsterSpRoot.isHighMingZhong == 1 ? true : false;
				}
				if (!isHighShanbi) {
					isHighShanbi = monsterSpRoot.isHighShanbi == 1 ? true : false;
				}
				if (!isHighAtk) {
					isHighAtk = monsterSpRoot.isHighAtk == 1 ? true : false;
				}
				if (!isLowAtk) {
					isLowAtk = monsterSpRoot.isLowAtk == 1 ? true : false;
				}
				if (!isHighDef) {
					isHighDef = monsterSpRoot.isHighDef == 1 ? true : false;
				}
			}
		}
		
	}

	/// <summary>
	/// Builds the runtime stats and the per-spawn settings. Spawners call it right after taking an
	/// instance from the pool, so boss_key is assigned first and the boss checks below classify the
	/// new key.
	/// </summary>
	public void setMonsterObj (int type = 0, int level = 0, string boss_key = "null", string special_drop_key = "null", bool isOpenAi = true, bool isInRoom = false, bool isSpawnMonster = false, bool is999WaveMonster = false)
	{
		this.boss_key = boss_key;
		this.isInRoom = isInRoom;
		this.isSpawnMonster = isSpawnMonster;
		this.is999WaveMonster = is999WaveMonster;
		// Type 0 falls back to the ordinary monster type.
		if (type == 0) { //检查类型
			type = (int)MonsterType.ordinaryType;
		}
		StringBuilder sd = new StringBuilder ();
		string drop_key = string.Empty;
		// The drop table depends on the kind: little bosses use the area's little-boss key, big
		// bosses use a key built from the map id (map 5 gives "h1m5_gb_boss"), and everything else
		// uses the area's monster key.
		if (isLittleBoss ()) {
			drop_key = MyGameGolbal.cur_area_set_base.little_boss_drop_key;
			// On map 1000 a little boss takes its level from the player's progress on that map,
			// and every fifth step (progress divisible by 5) uses a separate drop key. This sets
			// level to a non-zero value, so the level-0 defaults below are skipped.
			if (MyGameGolbal.playerObj.getCurMapId () == 1000) { //深坑地图
				level = MyGameGolbal.playerObj.getCurDeepHole1000ProcessId ();
				if (level % 5 == 0) {
					drop_key = "d1000_1_gb_little_boss_5";
				} else {
					drop_key = "d1000_1_gb_little_boss";
				}
			}
		} else if (isBoss ()) { //检查类型
			sd.Append ("h");
			sd.Append ("1");
			sd.Append ("m");
			sd.Append (MyGameGolbal.playerObj.getCurMapId ());
			sd.Append ("_gb_boss");
			drop_key = sd.ToString ();
		} else {
			drop_key = MyGameGolbal.cur_area_set_base.drop_monster_key;
		}

		string special_drop_key_ = "null";
		if (special_drop_key != "null") {
			special_drop_key_ = special_drop_key;
		}

		// Level 0 means "choose automatically". On map 1000 it grows with progress: double up to
		// 100, then 3 per step beyond, so progress 60 gives 120 and progress 130 gives 200 + 30 ×
		// 3 = 290. Other maps outside 601–620 use the area's set monster level.
		if (level == 0) {
			if (MyGameGolbal.playerObj.getCurMapId () == 1000) { //深坑地图
				level = MyGameGolbal.playerObj.getCurDeepHole1000ProcessId ();
				if (level <= 100) {
					level *= 2;
				} else {
					level = 200 + (level - 100) * 3;
				}
			} else if (MyGameGolbal.playerObj.getCurMapId () >= 601 && MyGameGolbal.playerObj.getCurMapId () <= 620) { //第三模块地图特殊处理
				if (level > 40) {
					level = (int)MyGameGolbal.playerObj.curLevel + 3;
				} else if (level < 20) {
					level = (int)MyGameGolbal.playerObj.curLevel - 3;
				} else {
					level = (int)MyGameGolbal.playerObj.curLevel;
				}
			} else {
				level = MyGameGolbal.cur_area_set_base.level_monster;
			}
		}
		// A negative level is an offset from the player's level; with the player at 30, -2 gives
		// 28.
		if (level < 0) {
			level = (int)MyGameGolbal.playerObj.curLevel + level;
		}
		curLevel = level;
		monsterObj = null;
		// Stats are looked up by the key "lv_" + level. If the lookup throws, the exception is
		// logged and monsterObj stays null; setSp still runs, and setSpecialPro is skipped.
		try {
			monsterObj = new MonsterObj ("lv_" + level, type, boss_key, drop_key, special_drop_key_);
		} catch (Exception e) {
			Debug.Log ("ex = " + e);
		}
		setSp ();
		if (monsterObj != null) {
			monsterObj.setSpecialPro (isHighHp, isLowHp, isHighDeCrtical, isHighMingZhong, isHighShanbi, isHighAtk, isLowAtk, isHighDef);
		}
		this.isOpenAi = isOpenAi;
		// Without AI the behaviour tree is both disabled and stopped; otherwise it is enabled and
		// restarted, so a pooled instance does not keep its old AI state.
		if (!this.isOpenAi && GetComponent<BehaviorDesigner.Runtime.BehaviorTree> () != null) {
			GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = false;
			GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().DisableBehavior ();
		} else {
			GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = true;
			GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().EnableBehavior ();
		}
	}

	/// <summary>
	/// Pool callback on each respawn. It returns the monster to its starting state before the
	/// spawner calls setMonsterObj.
	/// </summary>
	void OnSpawned (PoolGroup pool)
	{
		reset ();
	}

	/// <summary>
	/// Restores everything one life may have changed. It uses sp, hurtBox, box, mySortLiveUtil,
	/// nearWeaponBox, hpBar, anim and polyNavAgent, so it needs Start's lookups to have run.
	/// </summary>
	public void reset ()
	{
		isBossTag = 0;  	
		isUseBlocking = false;
		curAttackOrderIdx = 0;
		isHurt = false;
		checkFlipTimeTip = 0.05f;
		// The -9999 sentinel makes the next facing check only record a position, so a teleport or
		// respawn does not cause a flip.
		lastX = -9999f;
		isAttacking = false;
		     
		isHurting = false;
		isDead = false;
		

		// Stops tweens still running from the last life, such as the death fade or a hurt tint,
		// before the material and colour are reset.
		sp.DOKill ();

		sp.material = materialInit;
		sp.color = initColor;

		hurtBox.enabled = true;
		box.transform.localPosition = initBoxPos;
		mySortLiveUtil.m_floorHeight = init_sort_floor_Height;
		nearWeaponBox.SetActive (false);
		transform.DOKill ();
		isDeadAnimPlayOver = false;
		isInPlayerSmoke = false;
	
		if (prefab_Name != Monster_All_Pb.flower) {
			anim.Play ("idle");
		}
		if (skill_1_box != null) {
			skill_1_box.SetActive (false);
		}
		if (skill_2_box != null) {
			skill_2_box.SetActive (false);
		}
		if (skill_3_box != null) {
			skill_3_box.SetActive (false);
		}
		if (block_effect != null) {
			block_effect.SetActive (false);
		}

		hpBar.SetActive (false);
		hpBarFlip.SetActive (false);
		if (blockHpBar != null) {
			blockHpBar.SetActive (false);
			blockHpBarFlip.SetActive (false);
		}
		// The sorting layer goes back to "live_idx" after 0.6 s rather than at once; spawners
		// change the layer briefly while a monster drops in.
		MyGameGolbal.globalTimeline.Plan (0.6f, () => {
			if (sp != null) {
				sp.sortingLayerName = "live_idx";
			}
		});

		floorBloodCount = 0;
		anim.enabled = true;
		anim.SetFloat ("changeSpeed", 1f);
		if (hurtOc != null) {
			MyGameGolbal.globalTimeline.Cancel (hurtOc);
			hurtOc = null;
		}
		// In the guide mode playerOnlyForShowNode1 the AI and the spawn call sound are left alone.
		// Otherwise the tree is stopped and then restarted only if isOpenAi, which clears any
		// behaviour left from the previous life.
		if (MyGameGolbal.isGuide != (int)MyGameStartUpGuideType.playerOnlyForShowNode1) {
			ai.DisableBehavior ();
			if (!isOpenAi) {
				ai.enabled = false;
			} else {
				ai.enabled = true;
				ai.EnableBehavior ();
			}
			if (!isUseLoad) {
				// The spawn call sound starts after a random 0–1.5 s delay so a group does not
				// shout at once. In drive mode only about 10% of monsters play it.
				MyGameGolbal.globalTimeline.Plan (UnityEngine.Random.Range (0.0f, 1.5f), () => {
					if (this != null) {
						//释放音效
						if (MyGameGolbal.isDrive) {
							if (UnityEngine.Random.Range (0.0f, 1.0f) < 0.1f) {
								AudioUitl.monsterCallPlay (prefab_Name);
							}
						} else {
							AudioUitl.monsterCallPlay (prefab_Name);
						}
					}
				});
			}
		}
		

		// Skill counters go back to their starting sizes; each cast then grows them up to a
		// per-skill cap.
		skill_5_ball_count = 6;
		skill_flyBall_count = 6;
		is_boss_skill_fly_ball_cast = false;
		skill_placeBall_count = 0;
		is_boss_skill_place_ball_cast = 0;
		is_boss_skill_105_cast = false;
		is_boss_skill_105_has_use = false;
		is_boss_skill_107_cast = false;
		is_boss_skill_line_ball_cast = 0;
		skill_113_spawn_monster_count = 1;
		skill_9_spawn_monster_count = 1;
		is_boss_skill_9_cast = false;
		skill_10_cur_type = 0;
		hasDefCount = 0;
		hasSetBoom = 0;
		isAttacking = false;
		isHurting = false;
		isDefIng = false;

		if (rarityShine != null) {
			ParticleSystem p1 = rarityShine.GetComponent<ParticleSystem> ();
			var em1 = p1.emission;
			em1.enabled = true;
		}
		is_spawn_for_sp = false;

		curFenLieIdx = 1;
		// Undoes the zero avoidance values that deadNow set on the path agent.
		polyNavAgent.lookAheadDistance = initLookAhandDistance;
		polyNavAgent.avoidRadius = initAvoidRadius;
		// Buffs are cleared last; their close methods use the AI and animator state set above.
		clearBuff ();
	}

	// Update is called once per frame
	void Update ()
	{

		// Facing checks and buff ticks run every frame, including while dead; checkFlipX skips its
		// work once isDead is set.
		checkFlipX ();
		CheckBuff ();
	}

	/// <summary>
	/// Expires timed buffs and applies bleed damage over time.
	/// </summary>
	private void CheckBuff ()
	{
		if (monsterObj != null) {
			int i;
			for (i = 0; i < monsterObj.buffList.Count; i++) {
				BuffObj buff = monsterObj.buffList [i];
				// A buff expires once more than its duration has passed since it was created;
				// Time.time is in seconds.
				if (Time.time - buff.createTime >= buff.times) {
					monsterObj.buffList.Remove (buff);
					// The list shifts left after Remove, so the index steps back to visit the
					// element that moved into this slot.
					i--;

					if (buff.baseData.sub_type == (int)BuffSubType.frozen) {
						closeFreezeEffect ();
					} else if (buff.baseData.sub_type == (int)BuffSubType.atkDown) {
						closeLowAtkEffect ();
					} else if (buff.baseData.sub_type == (int)BuffSubType.bleed) {
						closeBleedEffect ();
					} else if (buff.baseData.sub_type == (int)BuffSubType.dizzy) {
						closeDizzyEffect ();
					}
				} else {
					// cast_skip > 0 and checkSkipCast are tested before the sub-type, so
					// checkSkipCast runs for any buff with a tick interval, but only bleed deals
					// damage.
					if (buff.baseData.cast_skip > 0f && buff.checkSkipCast (Time.deltaTime) && buff.baseData.sub_type == (int)BuffSubType.bleed) { //释放持续伤害
						// Each bleed tick deals ceil(refVal × value1), with a minimum of 1; refVal
						// 40 and value1 0.1 give 4. The monster passes itself as the attacker with
						// isNoHard, so the tick does not stun, and hurtNow takes the given
						// DamageObj.
						int initHarm = Mathf.CeilToInt ((float)(int)buff.refVal * buff.baseData.value1);
						if (initHarm <= 0) {
							initHarm = 1;
						}
						DamageObj damageObj = new DamageObj (1, initHarm);
						hurtNow (this.gameObject, damageObj, true);

					}
				}
				
			}
		}
	}

	/// <summary>
	/// Bosses and little bosses both ignore buffs, because isBoss covers both, and so do dead
	/// monsters.
	/// </summary>
	public void addBuff (BuffObj buff)
	{
		if (isDead || isBoss ()) {
			return;
		}
		//释放音效
		if (buff.baseData.sub_type == (int)BuffSubType.frozen) {
			AudioController.Play ("ice_boom");
		} else if (buff.baseData.sub_type == (int)BuffSubType.dizzy) {
			AudioController.Play ("black3_boom");
		}

		bool addSucc = monsterObj.addBuff (buff);
		if (addSucc) { //添加成功
			if (buff.baseData.sub_type == (int)BuffSubType.frozen) {
				openFreezeEffect ();
			} else if (buff.baseData.sub_type == (int)BuffSubType.atkDown) {
				openLowAtkEffect ();
			} else if (buff.baseData.sub_type == (int)BuffSubType.bleed) {
				openBleedEffect ();
			} else if (buff.baseData.sub_type == (int)BuffSubType.dizzy) {
				openDizzyEffect ();
			}
		}
	}

	private void closeFreezeEffect ()
	{
		if (freezeEffect != null) {
			freezeEffect.SetActive (false);
		}
		gb_is_freeze_ing = false;
		updateAnimForStatus ();
	}

	private void closeDizzyEffect ()
	{
		if (dizzyEffect != null) {
			dizzyEffect.SetActive (false);
		}
		gb_is_dizzy_ing = false;
		updateAnimForStatus ();

	}

	private void closeBleedEffect ()
	{
		if (bleedEffect != null) {
			bleedEffect.SetActive (false);
		}
	}

	private void closeLowAtkEffect ()
	{
		if (lowAtkEffect != null) {
			lowAtkEffect.SetActive (false);
		}
		gb_is_low_atk_ing = false;
	}

	private void openBleedEffect ()
	{
		if (bleedEffect != null) {
			bleedEffect.SetActive (true);
		}

				
	}

	private void openLowAtkEffect ()
	{
		if (lowAtkEffect != null) {
			lowAtkEffect.SetActive (true);
		}
		gb_is_low_atk_ing = true;

	}

	/// <summary>
	/// Freeze and dizzy also go through updateAnimForStatus, which halts the AI and animation.
	/// Unlike the close methods, these two do not check for a missing effect object.
	/// </summary>
	public void openFreezeEffect ()
	{
		freezeEffect.SetActive (true);
		gb_is_freeze_ing = true;
		updateAnimForStatus ();
	}

	public void openDizzyEffect ()
	{
		dizzyEffect.SetActive (true);
		gb_is_dizzy_ing = true;
		updateAnimForStatus ();
	}

	/// <summary>
	/// Any freeze or dizzy stops the behaviour tree and sets the animator speed parameter to 0.
	/// Once both have ended the animator speed returns to 1, and the tree restarts only if this
	/// monster was spawned with AI.
	/// </summary>
	public void updateAnimForStatus ()
	{
		if (gb_is_dizzy_ing || gb_is_freeze_ing) {
			ai.enabled = false;
			ai.DisableBehavior ();
			anim.SetFloat ("changeSpeed", 0f);
		} else {
			if (isOpenAi) {
				ai.enabled = true;
				ai.EnableBehavior ();
			}
			anim.SetFloat ("changeSpeed", 1f);
		}
	}

	/// <summary>
	/// Turns the sprite to face its direction of travel, about every 0.1 s.
	/// </summary>
	private void checkFlipX ()
	{
		checkFlipTimeTip -= Time.deltaTime;
		if (checkFlipTimeTip <= 0f && !isDead) {
			checkFlipTimeTip = 0.1f;
			float playerX = transform.position.x;
			if (lastX == -9999f) {
				lastX = playerX;
				return;
			}
			if (!isHurting && !isAttacking) {
				// A move of more than 0.05 units in x against the current facing flips the sprite.
				// From x 1.00 to 1.07 while facing left it turns right; a drift of 0.03 does
				// nothing.
				float diff = playerX - lastX;
				if (diff > 0.05f && curImgDir == "left") { //需要朝右
					FlipX ();
					curImgDir = "right";
				} else if (diff < -0.05f && curImgDir == "right") { //需要朝左
					FlipX ();
					curImgDir = "left";
				}
			}
			// lastX is updated even while hurt or attacking, so knockback or a lunge does not
			// cause a late flip once those flags clear.
			lastX = playerX;
		}
	}

	/// <summary>
	/// Mirrors the monster by the sign of its x scale, based on the facing before the caller
	/// changes curImgDir. The rarity glow follows the mirror, and its y scale is set to 0.
	/// </summary>
	public void FlipX (bool isInit = false)
	{
		if (curImgDir == "left") {
			transform.localScale = new Vector3 (initScale, initScale, 1f);
			if (rarityShine != null) {
				rarityShine.transform.localScale = new Vector3 (rarityShineInitSx, 0f, rarityShineInitSz);
			}
			isFlip = false;   
			// The health bar has left and right variants, so the visible one is swapped with the
			// facing. This happens only after the first hit, and shield bars only for bosses and
			// only while the shield is up.
			if (isHurt) { //已经受击过
				hpBar.SetActive (true);
				hpBarFlip.SetActive (false);

				if (isBoss ()) {
					if (isUseBlocking) {
						blockHpBar.SetActive (true);
					}
					blockHpBarFlip.SetActive (false);
				}
			}
		} else {
			transform.localScale = new Vector3 (-initScale, initScale, 1f);
			if (rarityShine != null) {
				rarityShine.transform.localScale = new Vector3 (-rarityShineInitSx, 0f, rarityShineInitSz);
			}
			isFlip = true;
    
			if (isHurt) { //已经受击过
				hpBar.SetActive (false);
				hpBarFlip.SetActive (true);  
				if (isBoss ()) {
					blockHpBar.SetActive (false);
					if (isUseBlocking) {	
						blockHpBarFlip.SetActive (true);
					}
				}
			}
		}

		// Big bosses other than boss_3_1 and boss_3_2 show their health in the UI (see hurtNow),
		// so all of their world bars are hidden after any flip.
		if (isBigBoss () && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_1" && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_2") {
			hpBar.SetActive (false);
			hpBarFlip.SetActive (false);
			blockHpBar.SetActive (false);
			blockHpBarFlip.SetActive (false);
		}

	}

	/// <summary>
	/// Animation event at the end of a melee swing. The dust monster then turns off its AI and
	/// burrows with "down". The cycle continues through down_body, down_over, up_body and up_over.
	/// </summary>
	public void endNearAttack ()
	{
		isAttacking = false;
		if (prefab_Name == Monster_All_Pb.dust_monster) {
			ai.enabled = false;
			if (!isDead) {
				anim.Play ("down");
			}

		}
	} 

	public void endShootAttack ()
	{
		isAttacking = false;
	}

	public void enableNearAttackBoxButNoSkill ()
	{
		nearAttackNow (false);
	}

	public void enableNearAttackBox ()
	{
		nearAttackNow ();
	}

	/// <summary>
	/// Animation event for the melee hit frame. The weapon collider is active for only 0.1 s, or
	/// 0.25 s for the shield monster, so a swing lands once.
	/// </summary>
	public void nearAttackNow (bool isCastSkill = true)
	{
		//释放音效
		AudioUitl.playMonsterAttackAudio (prefab_Name);
		nearWeaponBox.SetActive (true);
		float diffT = 0.1f;
		if (prefab_Name == Monster_All_Pb.shield_monster) {
			diffT = 0.25f;
		}
		MyGameGolbal.globalTimeline.Plan (diffT, () => {
			if (this != null && nearWeaponBox != null) {
				nearWeaponBox.SetActive (false);
			}
		});

		// Turrets and the flower turn to the player at the moment they fire.
		if (prefab_Name == Monster_All_Pb.fort || prefab_Name == Monster_All_Pb.flower) {
			reCheckDir ();
		}
		if (isBigBoss ()) {
			if (boss_key == "boss_1" || boss_key == "boss_2" || boss_key == "boss_4" || boss_key == "boss_6" || boss_key == "boss_7" || boss_key == "boss_8") {
				Util.shakeCamera ("boss_attack", "", 2);
			}
		}
		if (prefab_Name == Monster_All_Pb.firemen) {
			AudioController.Play ("womanB_attacking");
		}

		// For bosses, the weapon box carries the skill damage only when useSkillNow marked it with
		// isUseSkillSet; otherwise it gets null. The hit frame is also the moment when armed
		// skills are released, unless isCastSkill is false.
		if (isBoss ()) {
			boss_skill_one_ball script = nearWeaponBox.GetComponent<boss_skill_one_ball> ();
			if (curAtkActionDamageObj != null && curAtkActionDamageObj.isUseSkillSet) {
				script.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
			} else {
				script.damageObj = null;
			}
			if (isCastSkill) {
				checkCastSomeSkill ();
			}
		}
	}

	/// <summary>
	/// Animation event for a single bullet from the monsterCustom shoot point, with no skill
	/// release.
	/// </summary>
	public void enableShootAttack2 ()
	{
		//释放音效
		AudioUitl.playMonsterShootAttackAudio (prefab_Name);
		GameObject bullet = UltimatePool.spawn (monster_bullet);
		V_Monster_Bullet script = bullet.GetComponent<V_Monster_Bullet> ();
		script.shoot (this, null, (int)ShootPointType.monsterCustom);
	}

	/// <summary>
	/// Animation event for the ranged hit frame. A latched skill 115 replaces the normal volley
	/// with a five-way fan.
	/// </summary>
	public void enableShootAttack (int idx = (int)ShootPointType.monsterCommon)
	{
		reCheckDir ();
		//释放音效
		AudioUitl.playMonsterShootAttackAudio (prefab_Name);

		if (!is_boss_skill_115_cast) {
			// head_monster_near fires one missile: it rises 5 units over 1 s, then turns toward a
			// point 0.3 to the right of the player's feet and flies there in 0.8 s before
			// exploding. This path reads curAtkActionDamageObj, so it must be set.
			if (prefab_Name == Monster_All_Pb.head_monster_near) {
				DamageObj damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
				GameObject skill127_ball_1_pb = MyGameGolbal.skill_dao_dan_2_pb;
				GameObject skill127Ball = GameObject.Instantiate (skill127_ball_1_pb);
				skill127Ball.transform.position = shootPoint.position;
				skill127Ball.transform.DOMove (shootPoint.position + new Vector3 (0f, 5f, 0f), 1f);
				MyGameGolbal.globalTimeline.Plan (1f, () => { 
					var tarPos = MyGameGolbal.playerViewJs.box.transform.position + new Vector3 (0.3f, 0f, 0f);
					var dir1 = tarPos - skill127Ball.transform.position;
					// The angle from Atan2 points along +x; subtracting 90 degrees turns an
					// upward-drawn sprite to face the target.
					skill127Ball.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg - 90));
					skill127Ball.transform.DOMove (tarPos, 0.8f).SetEase (Ease.Linear);

					MyGameGolbal.globalTimeline.Plan (0.8f, () => {
						GameObject skill_27_boom = MyGameGolbal.skill_dao_dan_2_boom_pb;
						GameObject bulletBoom = UltimatePool.spawn (skill_27_boom);
						bulletBoom.GetComponent<PlayNormalAnim> ().playAnim ("boom");
						boss_skill_one_ball jsBoom = bulletBoom.GetComponent<boss_skill_one_ball> ();
						jsBoom.damageObj = damageObj;
						bulletBoom.transform.position = skill127Ball.transform.position;
						Util.shakeCamera ("other_boom", "", 2);
						AudioController.Play ("fire_ball_bone");
						GameObject.Destroy (skill127Ball);
					});

				});
			} else {
				GameObject bullet = UltimatePool.spawn (monster_bullet);
				GameObject bullet2 = null;
				GameObject bullet3 = null;
				GameObject bullet4 = null;

				V_Monster_Bullet script = bullet.GetComponent<V_Monster_Bullet> ();
				if (prefab_Name == Monster_All_Pb.tank) {
					script.shoot (this, shootPoint.Find ("tar"), (int)ShootPointType.tank_left);
				} else {
					script.shoot (this);
				}
				// The "atk_3b" special fires three bullets instead of one.
				if (monsterSpRoot.attack_sp == "atk_3b") {
					bullet2 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script2 = bullet2.GetComponent<V_Monster_Bullet> ();
					script2.shoot (this);

					bullet3 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script3 = bullet3.GetComponent<V_Monster_Bullet> ();
					script3.shoot (this);
				}
				// The tank fires from four named shoot points, each aimed at that point's "tar"
				// child. Other monsters with a second shoot point fire one extra bullet from it,
				// except fly2.
				if (prefab_Name == Monster_All_Pb.tank) {
					bullet2 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script2 = bullet2.GetComponent<V_Monster_Bullet> ();
					script2.shoot (this, shootPoint2.Find ("tar"), (int)ShootPointType.tank_middle);

					bullet3 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script3 = bullet3.GetComponent<V_Monster_Bullet> ();
					script3.shoot (this, shootPoint3.Find ("tar"), (int)ShootPointType.tank_right);

					bullet4 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script4 = bullet4.GetComponent<V_Monster_Bullet> ();
					script4.shoot (this, shootPoint4.Find ("tar"), (int)ShootPointType.tank_right2);
				} else if (shootPoint2 != null && prefab_Name != Monster_All_Pb.fly2) {
					bullet2 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script2 = bullet2.GetComponent<V_Monster_Bullet> ();
					script2.shoot (this, null, (int)ShootPointType.monsterShootLeft);
				}

				// For bosses, one DamageObj built from the action damage is shared by every bullet
				// of this volley. The hit frame then releases latched skills.
				if (isBoss ()) {
					boss_skill_one_ball script_boss = bullet.GetComponent<boss_skill_one_ball> ();
					if (curAtkActionDamageObj != null && curAtkActionDamageObj.isUseSkillSet) {
						script_boss.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
						if (bullet2 != null) {
							bullet2.GetComponent<boss_skill_one_ball> ().damageObj = script_boss.damageObj;
						}
						if (bullet3 != null) {
							bullet3.GetComponent<boss_skill_one_ball> ().damageObj = script_boss.damageObj;
						}
						if (bullet4 != null) {
							bullet4.GetComponent<boss_skill_one_ball> ().damageObj = script_boss.damageObj;
						}
					} else {
						script_boss.damageObj = null;
					}
					checkCastSomeSkill ();
				}
			}
		} else {
			// Fan volley: the latch is cleared and one bullet goes to each of the five targets.
			// With "atk_3b", three bullets per target share one damage total divided by 3 with
			// integer division, so 100 becomes 33 per bullet.
			is_boss_skill_115_cast = false;
			DamageObj damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
			if (monsterSpRoot.attack_sp == "atk_3b") {
				damageObj.damage = (int)damageObj.damage / 3;
			}
			for (int i = 0; i < 5; i++) {
				GameObject bullet = UltimatePool.spawn (monster_bullet);
				V_Monster_Bullet script = bullet.GetComponent<V_Monster_Bullet> ();
				script.shoot (this, skill_115_tar_pointArr [i]);
				boss_skill_one_ball script_boss = script.GetComponent<boss_skill_one_ball> ();
				script_boss.damageObj = damageObj;

				if (monsterSpRoot.attack_sp == "atk_3b") {
					GameObject bullet2 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script2 = bullet2.GetComponent<V_Monster_Bullet> ();
					script2.shoot (this, skill_115_tar_pointArr [i]);
					boss_skill_one_ball script_boss2 = script2.GetComponent<boss_skill_one_ball> ();
					script_boss2.damageObj = damageObj;

					GameObject bullet3 = UltimatePool.spawn (monster_bullet);
					V_Monster_Bullet script3 = bullet3.GetComponent<V_Monster_Bullet> ();
					script3.shoot (this, skill_115_tar_pointArr [i]);
					boss_skill_one_ball script_boss3 = script3.GetComponent<boss_skill_one_ball> ();
					script_boss3.damageObj = damageObj;

				}
			}
		}
	}

	/// <summary>
	/// Gives each latched skill a chance to fire at the attack frame. Every _cast method here
	/// except playSkill_7_cast returns at once unless its play method armed it; playSkill_7_cast
	/// applies its own boss1, health and chance checks.
	/// </summary>
	private void checkCastSomeSkill ()
	{
		playBossSkill_flyBall_cast ();
		playBossSkill_placeBall_cast ();
		playBossSkill_lineBall_cast ();
		playSkill_7_cast ();
		playSkill_9_cast ();
		playBossSkill_113_cast ();
		playSkill_105_cast ();
		playSkill_107_cast ();
		playSkill_130_cast ();
	}

	/// <summary>
	/// Animation event for a monster that throws other monsters. The thrown type is picked at
	/// random from the area's '|'-separated pb_monster_key list, and each name must match a
	/// Monster_All_Pb member for Enum.Parse.
	/// </summary>
	public void enableThrowMonster ()
	{
		if (throwMonsterStartPoint == null) {
			throwMonsterStartPoint = transform.Find ("drop_monster_start_point");
			throwMonsterEndPoint = transform.Find ("drop_monster_end_point");
		}
		if (MyGameGolbal.cur_area_set_base.pb_monster_key != "null") {
			AudioController.Play ("flybat_shoot");
			string[] pb_monster_key_arr = MyGameGolbal.cur_area_set_base.pb_monster_key.Split (new Char[] { '|' });
			string pb_monster_key = pb_monster_key_arr [UnityEngine.Random.Range (0, pb_monster_key_arr.Length)];

			Monster_All_Pb pb_ = (Monster_All_Pb)System.Enum.Parse (typeof(Monster_All_Pb), pb_monster_key);
			GameObject monsterPb = Util.getMonsterPb (pb_);
			GameObject instance = UltimatePool.spawn (monsterPb);
			V_Monster vMonsterJs = instance.GetComponent<V_Monster> ();
			bool isIn = false;
			if (isInRoom) {
				isIn = true;
				instance.transform.SetParent (transform.parent);
			}
			// The thrown monster starts with AI off and counts as spawned, so hurtNow gives no
			// drops for it. Inside a room it is parented to the room, like its thrower.
			vMonsterJs.setMonsterObj ((int)MonsterType.strongType, 0, "null", "null", false, isIn, true);
			instance.transform.position = throwMonsterStartPoint.position;
			instance.GetComponent<Animator> ().Play ("idle");
			instance.GetComponent<SpriteRenderer> ().sortingLayerName = "live_up_idx";
			instance.transform.DOKill ();
			// The throw is an arc: a 0.2 s move to the landing x at 0.4 above the start, then
			// after 0.1 s a 0.4 s bounce down to the landing point. Its behaviour tree is enabled
			// 0.5–0.8 s after that, unless it has died.
			instance.transform.DOMove (new Vector3 (throwMonsterEndPoint.position.x, throwMonsterStartPoint.position.y + 0.4f, 0f), 0.2f).SetEase (Ease.OutCubic);
			MyGameGolbal.globalTimeline.Plan (0.1f, () => {
				if (this != null) {
					if (instance != null) {
						instance.transform.DOMove (throwMonsterEndPoint.position, 0.4f).SetEase (Ease.OutBounce);
					}
				}

				MyGameGolbal.globalTimeline.Plan (UnityEngine.Random.Range (0.5f, 0.8f), () => {
					if (instance != null && !vMonsterJs.isDead) {
						instance.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = true;
					}
				});
			});
			// The thrown monster draws on the upper layer for its first 0.5 s so it shows above
			// the others while in the air.
			MyGameGolbal.globalTimeline.Plan (0.5f, () => {
				if (instance != null) {
					instance.GetComponent<SpriteRenderer> ().sortingLayerName = "live_idx";
				}
			});
		}
		checkCastSomeSkill ();
	}

	/// <summary>
	/// Animation event at the end of a split: spawns the offspring at "fen_lie_end_point". The boss
	/// variant spawns a full yi_xing2, the normal one the spawn-only version. A living parent jumps
	/// to "fen_lie_start_point" and can be hit again; checkFenLie had turned its collider off.
	/// </summary>
	public void fenlie_over ()
	{
		GameObject monsterPb = Util.getMonsterPb ((Monster_All_Pb.yi_xing2_for_spawn));
		if (monsterSpRoot.attack_sp == "fen_lie_boss") {
			monsterPb = Util.getMonsterPb ((Monster_All_Pb.yi_xing2));
		}
		GameObject instance = UltimatePool.spawn (monsterPb);
		V_Monster vMonsterJs = instance.GetComponent<V_Monster> ();
		instance.transform.position = transform.Find ("fen_lie_end_point").position;
		bool isIn = false;
		if (isInRoom) {
			isIn = true;
			instance.transform.SetParent (transform.parent);
		}
		vMonsterJs.setMonsterObj ((int)MonsterType.strongType, 0, "null", "null", true, isIn, true);
		if (!isDead) {
			// The teleport would look like fast movement to checkFlipX, so the facing sample is
			// cleared.
			lastX = -9999f;
			transform.position = transform.Find ("fen_lie_start_point").position;
			hurtBox.enabled = true;
		}
	
		isAttacking = false;
	}

	/// <summary>
	/// Animation event after the defensive stance ends; all three action flags are cleared so the
	/// monster can attack and be damaged again.
	/// </summary>
	public void def_back_over ()
	{
		if (this != null && !isDead) {
			isDefIng = false;
			isAttacking = false;
			isHurting = false;
		}
	}

	/// <summary>
	/// The mine-layer's alternative attack: a 50% chance per attack while under the per-life cap.
	/// The mine deals twice the current attack and lands 0.08 below the feet. isDefIng stays set
	/// until set_boom_over, and hurtNow turns every hit into zero damage meanwhile.
	/// </summary>
	private bool checkSetBoomNow ()
	{
		//灾难炸弹兵
		if (prefab_Name == Monster_All_Pb.set_boom_monster) {  
			int setMaxCount = 5;
			if (isBoss ()) {
				setMaxCount = 15;
			}
			if (UnityEngine.Random.Range (0, 100) < 50 && hasSetBoom < setMaxCount) {
				hasSetBoom++;
				isDefIng = true;
				anim.Play ("set_boom");  
				GameObject land_boom_1 = UltimatePool.spawn (land_boom_2_pb);
				boss_skill_one_ball jsBoss1 = land_boom_1.GetComponent<boss_skill_one_ball> ();
				jsBoss1.damageObj = new DamageObj ((int)DamageType.historyMonster, (int)monsterObj.curAtk * 2);
				land_boom_1.transform.position = box.transform.position + new Vector3 (0f, -0.08f, 0f);
				return true;
			}
		}
		return false;
	}

	public void set_boom_over ()
	{
		isDefIng = false;
		isAttacking = false;
		isHurting = false;
	}

	//格挡
	private bool checkDefNow (bool isMust = false)
	{
		if (prefab_Name == Monster_All_Pb.shield_monster || prefab_Name == Monster_All_Pb.crab || prefab_Name == Monster_All_Pb.bug_ci || prefab_Name == Monster_All_Pb.fort || prefab_Name == Monster_All_Pb.boss9_for_spawn) {
			if (isDefIng) {
				return true;
			}
			if (isMust || UnityEngine.Random.Range (0, 100) < 30) {	
				if (hasDefCount < 5) {
					hasDefCount++;
					reCheckDir ();
					anim.Play ("def");  
					isDefIng = true;
					MyGameGolbal.globalTimeline.Plan (3f, () => {
						if (this != null && !isDead) {
							anim.Play ("def_back");
						}
					});
					if (prefab_Name == Monster_All_Pb.fort) {
						AudioController.Play ("fort_def");
					}

					return true;
				}
			}
		}
		return false;
	}

	//分离
	private bool checkFenLie ()
	{
		bool is1 = false;
		// Boss splitting happens at equal health steps. With attack_sp_value 4 the step is 0.25,
		// so at 55% health the lost fraction is 0.45, and 0.45 / 0.25 = 1.8 reaches split index 1
		// and fires it. The next split needs 0.5 lost.
		if (monsterSpRoot.attack_sp == "fen_lie_boss") {
			float maxV = float.Parse (monsterSpRoot.attack_sp_value, System.Globalization.CultureInfo.InvariantCulture);
			if (fenLieSkipRate == 0f) {
				fenLieSkipRate = 1f / maxV;
			}

			if ((1f - ((int)monsterObj.curHp / (float)(int)monsterObj.maxHp)) / fenLieSkipRate >= curFenLieIdx) {
				is1 = true;
				curFenLieIdx++;
			}
		} else if (monsterSpRoot.attack_sp == "fen_lie_normal") {
			if (curFenLieIdx < 2 && (float)(int)monsterObj.curHp / (float)(int)monsterObj.maxHp <= float.Parse (monsterSpRoot.attack_sp_value, System.Globalization.CultureInfo.InvariantCulture)) {
				is1 = true;
				curFenLieIdx++;
			}
		}

		if (is1) {
			hurtBox.enabled = false;
			anim.Play ("fenlie");
			AudioController.Play ("yi_xing2_fenlie");
			return true;
		}
		return false;
	}

	//标准伤害
	public void attackNow ()
	{
		//判断是否能攻击
		if (isAttacking || isHurting) { //跳过
			return;
		}  
		// The flag is set before the alternatives so that a stance, a mine or a split also counts
		// as the current attack; each of these later clears it through its own end event.
		isAttacking = true;

		if (!isBoss () && checkDefNow ()) {
			return;
		}
		if (checkSetBoomNow ()) {
			return;
		}
		if (checkFenLie ()) {
			return;
		}
		//分离后停止

		reCheckDir ();

		if (!isBoss ()) {
			anim.Play ("attack");
			// Spawner monsters summon once per life, gated by is_spawn_for_sp. The count is 1, or
			// 2 for "spawn_monster_2" and on the harder difficulties. Children share this
			// monster's level and room parent, and attack_sp_value must name a Monster_All_Pb
			// member.
			if (monsterSpRoot.attack_sp == "spawn_monster" || monsterSpRoot.attack_sp == "spawn_monster_2") {
				if (!is_spawn_for_sp) {
					is_spawn_for_sp = true;
					int cntTmp = 1;
					if (monsterSpRoot.attack_sp == "spawn_monster_2") {
						cntTmp = 2;
					}
					//特殊关卡
					if (MyGameGolbal.playerObj.getCurDifficult () == (int)GameDifficultType.normal2) {
						cntTmp = 2;
					} else if (MyGameGolbal.playerObj.getCurDifficult () == (int)GameDifficultType.hard) {
						cntTmp = UnityEngine.Random.Range (2, 3);
					} else if (MyGameGolbal.playerObj.getCurDifficult () == (int)GameDifficultType.hard2) {
						cntTmp = UnityEngine.Random.Range (2, 3);
					} else if (MyGameGolbal.playerObj.getCurDifficult () == (int)GameDifficultType.hard3) {
						cntTmp = UnityEngine.Random.Range (2, 3);
					} else if (MyGameGolbal.playerObj.getCurDifficult () == (int)GameDifficultType.hard4) {
						cntTmp = UnityEngine.Random.Range (2, 3);
					} else if (MyGameGolbal.playerObj.getCurDifficult () == (int)GameDifficultType.hard5) {
						cntTmp = UnityEngine.Random.Range (2, 3);
					}
					for (int i = 0; i < cntTmp; i++) {
						GameObject monsterPb = Util.getMonsterPb ((Monster_All_Pb)System.Enum.Parse (typeof(Monster_All_Pb), monsterSpRoot.attack_sp_value));
						GameObject instance = UltimatePool.spawn (monsterPb);
						instance.transform.position = box.transform.position + new Vector3 (0f, UnityEngine.Random.Range (-0.1f, -0.3f), 0f);
						V_Monster vMonsterJs = instance.GetComponent<V_Monster> ();
						bool isIn = false;
						if (isInRoom) {
							isIn = true;
							instance.transform.SetParent (transform.parent);
						}
						vMonsterJs.setMonsterObj ((int)MonsterType.strongType, monsterObj.baseData.level, "null", "null", true, isIn, true);
						Transform spawn_shine = instance.transform.Find ("spawn_shine");
						if (spawn_shine != null) { 
							spawn_shine.gameObject.SetActive (true);
							MyGameGolbal.globalTimeline.Plan (1.6f, () => {
								if (spawn_shine != null) {
									spawn_shine.gameObject.SetActive (false);
								}
							});
						}
					}
					if (skill_113_shine == null) {
						skill_113_shine = transform.Find ("spawn_now");
					}
					if (skill_113_shine != null) {
						skill_113_shine.gameObject.SetActive (true);
						MyGameGolbal.globalTimeline.Plan (2f, () => {
							if (this != null && skill_113_shine != null) {
								skill_113_shine.gameObject.SetActive (false);
							}
						});
					}
				}
			}
		} else {
		
			// Boss attacks follow the data-defined order. For skill113 and skill18 the order's
			// parameter is the prefab name to summon, and they have no damage object.
			string bossOrderType = getCurAttackOrderStr_type ();
			if (bossOrderType == "skill113" || bossOrderType == "skill18") {
				skill_113_spawn_monster_pb = monsterObj.getCurAttackOrderStr_rate (curAttackOrderIdx);
				curAtkActionDamageObj = null;
			} else if (bossOrderType == "skill129") {
				// A skill129 parameter has the form "skillId#value". For "skill130#0.2" the stored
				// id is "skill130" and the value 0.2, which also scales the damage and later the
				// skill130 heal.
				string skill129 = monsterObj.getCurAttackOrderStr_rate (curAttackOrderIdx);
				string[] skill129_arr = skill129.Split ('#');
				skill_129_use_skill_id = skill129_arr [0];
				skill_129_val = float.Parse (skill129_arr [1], System.Globalization.CultureInfo.InvariantCulture);
				curAtkActionDamageObj = DamageUtil.clacMonsterAtkPlayerBySkill (this, skill_129_val);

			} else {
				curAtkActionDamageObj = DamageUtil.clacMonsterAtkPlayerBySkill (this);
			}
			useSkillNow (bossOrderType);
			curAttackOrderIdx++;
		}
		// The attack sound plays only if the attack is still running; playSkill_129 ends the
		// attack at once when health is above its threshold.
		if (isAttacking) {
			if (attackType == (int)MonsterAttackType.shootByDory) {
				AudioUitl.playMonsterAttackAudio (prefab_Name);
			} else if (prefab_Name == Monster_All_Pb.yi_xing2 || prefab_Name == Monster_All_Pb.boss5) {
				AudioController.Play ("yi_xing2_attack");
			} else if (prefab_Name == Monster_All_Pb.womanB) {
				AudioController.Play ("womanB_attack");
			} else if (prefab_Name == Monster_All_Pb.firemen) {
				AudioController.Play ("monster_attack_ren");
			}
		}
	}

	/// <summary>
	/// Maps an attack-order type string to the method that starts it. Marking the damage object
	/// here lets the hit frame in nearAttackNow and enableShootAttack use the skill damage. "atk_n"
	/// clears it, so a plain attack's weapon box gets null.
	/// </summary>
	private void useSkillNow (string bossOrderType)
	{
		if (curAtkActionDamageObj != null) {
			curAtkActionDamageObj.isUseSkillSet = true;
		}
		
		if (bossOrderType == "atk_n") {
			curAtkActionDamageObj = null;
			anim.Play ("attack");
		} else if (bossOrderType == "atk") {
			anim.Play ("attack");
		} else if (bossOrderType == "skill2") { //神行突击1
			playSkill_2 ();
		} else if (bossOrderType == "skill4") { //神行突击2

			playSkill_4 ();
		} else if (bossOrderType == "skill5") { //雷电球1
			playSkill_5 ();
		} else if (bossOrderType == "skill8") {
			playSkill_8 ();
		} else if (bossOrderType == "skill9") { //召唤怪物-加冲精英
			playSkill_9 ();
		} else if (bossOrderType == "skill10") {
			playSkill_10 ();
		} else if (bossOrderType == "skill11") {
			playSkill_11 ();
		} else if (bossOrderType == "skill12") {
			playSkill_12 ();
		} else if (bossOrderType == "skill13") {
			playSkill_13 ();
		} else if (bossOrderType == "skill14") {
			playSkill_14 ();
		} else if (bossOrderType == "skill15") {
			playSkill_15 ();
		} else if (bossOrderType == "skill16") {
			playSkill_16 ();
		} else if (bossOrderType == "skill17") {
			playBossSkill_flyBall (17);
		} else if (bossOrderType == "skill18") { //boss8
			playBossSkill_113 (18);
		} else if (bossOrderType == "skill101") {
			playBossSkill_flyBall (101);
		} else if (bossOrderType == "skill102") {
			playBossSkill_placeBall (102);
		} else if (bossOrderType == "skill103") {
			playBossSkill_flyBall (103);
		} else if (bossOrderType == "skill104") {
			playBossSkill_placeBall (104);
		} else if (bossOrderType == "skill105") {
			playSkill_105 (105);
		} else if (bossOrderType == "skill106") {
			playBossSkill_placeBall (106);
		} else if (bossOrderType == "skill107") {
			playSkill_107 (107);
		} else if (bossOrderType == "skill108") {
			playBossSkill_lineBall (108);
		} else if (bossOrderType == "skill109") {
			playBossSkill_lineBall (109);
		} else if (bossOrderType == "skill110") {
			playBossSkill_flyBall (110);
		} else if (bossOrderType == "skill111") {
			playBossSkill_flyBall (111);
		} else if (bossOrderType == "skill112") {
			playBossSkill_lineBall (112);
		} else if (bossOrderType == "skill113") {
			playBossSkill_113 ();
		} else if (bossOrderType == "skill115") {
			playBossSkill_115 ();
		} else if (bossOrderType == "skill116") {
			playBossSkill_placeBall (116);
		} else if (bossOrderType == "skill117") {
			playBossSkill_flyBall (117);
		} else if (bossOrderType == "skill118") {
			playBossSkill_placeBall (118);
		} else if (bossOrderType == "skill119") {
			playBossSkill_placeBall (119);
		} else if (bossOrderType == "skill120") {
			playBossSkill_placeBall (120);
		} else if (bossOrderType == "skill121") {
			playBossSkill_placeBall (121);
		} else if (bossOrderType == "skill122") {
			playBossSkill_placeBall (122);
		} else if (bossOrderType == "skill201") {
			playSkill_201 ();
		} else if (bossOrderType == "skill123") {
			playBossSkill_flyBall (123);
		} else if (bossOrderType == "skill124") {
			playBossSkill_placeBall (124);
		} else if (bossOrderType == "skill125") {
			playBossSkill_placeBall (125);
		} else if (bossOrderType == "skill126") {
			playSkill_126 ();
		} else if (bossOrderType == "skill127") {
			playSkill_127 (127);
		} else if (bossOrderType == "skill1271") {
			playSkill_127 (1271);
		} else if (bossOrderType == "skill128") {
			playSkill_128 ();
		} else if (bossOrderType == "skill129") {
			playSkill_129 ();
		} else if (bossOrderType == "skill130") {
			playSkill_130 ();
		}
	}

	/// <summary>
	/// Applies one hit from atkObj. It works out the damage, applies invincibility, stance, shield
	/// and health rules, and updates the bars, then hands off to hurtBack or a bare damage number,
	/// and finally handles death rewards. damageObj_ is used only when atkObj's tag matches none of
	/// the special cases below.
	/// </summary>
	private void hurtNow (GameObject atkObj, DamageObj damageObj_ = null, bool isNoHard = false)
	{
		if (isDead || MyGameGolbal.isGameOver) {
			return;
		}

		V_Bullet vBulletSc = null;
		if (atkObj.tag == "bullet_tag") { //玩家子弹
			vBulletSc = atkObj.GetComponent<V_Bullet> ();
		}
		DamageObj damageObj;
		// A player skill object with a damage script brings its own damage and may attach a stun,
		// bleed or freeze buff to a non-boss. The buff duration is parsed from sendStr with the
		// invariant culture, and bleed is based on this hit's damage.
		if (atkObj.tag == "player_skill_atk_box_tag") {
			boss_skill_one_ball sc = atkObj.GetComponent<boss_skill_one_ball> ();
			if (sc != null) {
				damageObj = sc.damageObj;
				//附加buff
				if (sc.sendBuff != string.Empty && !isBoss ()) {
					if (sc.sendBuff == "buff9105") { //眩晕
						addBuff (new BuffObj ("buff9105", float.Parse (sc.sendStr, System.Globalization.CultureInfo.InvariantCulture), 0));
					} else if (sc.sendBuff == "buff9108") { //流血掉血
						addBuff (new BuffObj ("buff9108", float.Parse (sc.sendStr, System.Globalization.CultureInfo.InvariantCulture), (int)damageObj.damage));
					} else if (sc.sendBuff == "buff9104") { //冰冻
						addBuff (new BuffObj ("buff9104", float.Parse (sc.sendStr, System.Globalization.CultureInfo.InvariantCulture), 0));
					}
				}
				// The player's energy, ice and fire balls are used up on hit: an explosion spawns
				// at the ball's position, and the ball's tween stops and it is moved to the
				// origin. Ice also freezes and fire also bleeds, with -1 given as the duration.
				if (atkObj.name.IndexOf ("light_ball_for_player") >= 0) { //boss6晕眩
					GameObject skill_5_boom = UltimatePool.spawn (MyGameGolbal.skill_5_boom_pb);
					skill_5_boom.transform.position = atkObj.transform.position;
					atkObj.transform.DOKill ();
					atkObj.transform.position = Vector3.zero;
					AudioController.Play ("dian_boom_hurt");
				} else if (atkObj.name.IndexOf ("ice_ball_for_player") >= 0) { //boss5伤害
					GameObject ice_boom_1 = UltimatePool.spawn (MyGameGolbal.ice_boom_1_pb);
					ice_boom_1.transform.position = atkObj.transform.position;
					atkObj.transform.DOKill ();
					atkObj.transform.position = Vector3.zero;
					AudioController.Play ("ice_boom");
					addBuff (new BuffObj ("buff9104", -1f, 0));
				} else if (atkObj.name.IndexOf ("red_ball_for_player") >= 0) { //boss5火
					GameObject redBall_boom_1 = UltimatePool.spawn (MyGameGolbal.redBall_boom_1_pb);
					redBall_boom_1.transform.position = atkObj.transform.position;
					atkObj.transform.DOKill ();
					atkObj.transform.position = Vector3.zero;
					AudioController.Play ("fire_boom_1");
					addBuff (new BuffObj ("buff9108", -1f, (int)damageObj.damage));
				} else if (atkObj.name.IndexOf ("skill_4_box_no_epic") >= 0) {
					isNoHard = true;
				}
			} else {
				damageObj = DamageUtil.clacPlayerAtkMonster (this);
			}
		} else if (atkObj.tag == "all_atk_box" && !isBoss ()) { //boss5 技能1
			damageObj = new DamageObj ((int)DamageType.critical, (int)Mathf.CeilToInt ((int)monsterObj.maxHp * 0.25f));
		} else {
			if (damageObj_ != null) {
				damageObj = damageObj_;
			} else {
				damageObj = DamageUtil.clacPlayerAtkMonster (this, atkObj.tag == "bullet_tag");
				// With the critical-heal talent, each critical hit that deals damage has a
				// talent-rate chance to heal the player by the hp-rate talent value times 100.
				if (MyGameGolbal.playerObj.talentListObj.crticalHeal_adRate != 0) { //暴击加血
					if ((int)damageObj.damage != 0) { //伤害不为0
						if ((int)damageObj.damageType == (int)DamageType.critical) { //暴击
							if (UnityEngine.Random.Range (0f, 1f) < MyGameGolbal.playerObj.talentListObj.crticalHeal_adRate) {
								MyGameGolbal.playerObj.castBaseAndEffect ((int)BaseType.curHp, MyGameGolbal.playerObj.talentListObj.crticalHeal_hpRate * 100);
							}
						}
					}
				}
			}
		}
		//免疫眩晕
		if (isJumping) {
			damageObj.damageType = (int)DamageType.invin;
		} else if (isDefIng) {
			damageObj.damageType = (int)DamageType.tip;
			damageObj.damage = 0;
		}

		// Any hit that is not invincible and does not skip the stun cancels the attack of monsters
		// with isHard, starts the hurt state and from now on allows health bars to show.
		if ((int)damageObj.damageType != (int)DamageType.invin && !isNoHard) { //免疫打断
			if (isHard) {
				isAttacking = false;
			}
			isHurting = true;
			isHurt = true;
		}
  
		if ((int)damageObj.damageType != (int)DamageType.invin && !isDefIng) {
			if (atkObj.tag == "bullet_tag") {
				vBulletSc = atkObj.GetComponent<V_Bullet> ();
				MyGameGolbal.playerViewJs.targetHurtNowByPlayer (blood.transform.position, this);
			} else if (atkObj.tag == "player_near_tag") {
				MyGameGolbal.playerViewJs.targetHurtNowByPlayer (blood.transform.position, this);
			}
			//音效
			if (atkObj.tag == "player_near_tag") { //近战
				AudioController.Play ("monster_hurt_near_normal");
			} else if (atkObj.tag == "bullet_tag") { //子弹
				AudioController.Play ("monster_hurt_gun_normal");
			}

			if (vBulletSc != null && vBulletSc.bullet_type == Player_Bullet_All_Pb.bullet_ak_penzi) { //穿刺子弹
				if (Build_Set.blood_level != (int)BloodLevel.neiSe) {
					GameObject hurtMonsterBlood = UltimatePool.spawn (MyGameGolbal.monster_hurt_blood_pb);
					hurtMonsterBlood.transform.position = blood.transform.position;
					GameObject hurtMonsterBlood2 = UltimatePool.spawn (MyGameGolbal.monster_hurt_2_pb);
					hurtMonsterBlood2.transform.position = blood.transform.position;
				}

			}
			// While the shield is up, only melee hurts it; other hits are set to zero and the
			// player gets a hint. The armour-break stat then raises the damage by ceil(damage ×
			// rate), so 100 with 0.2 becomes 120, and zeroed hits stay at zero.
			if (isUseBlocking) { //护盾开启
				if (atkObj.tag != "player_near_tag") { //护盾不受子弹伤害
					damageObj.damage = 0;
					damageObj.damageType = (int)DamageType.tip;
					if (this.name.IndexOf ("boss1") >= 0) {
						MyGameGolbal.vGameingUIRoot.showAlertTxt ("机甲已开启防御护盾,需用近战武器击破!", 2f);
					} else { //怪
						MyGameGolbal.vGameingUIRoot.showAlertTxt ("丧尸皮肤已硬化,需用近战武器击破!", 2f);
					}
				} else {
					AudioUitl.playMonsterHurtAudio (prefab_Name, atkObj);
				}


				//破甲加成
				if (MyGameGolbal.playerObj.curBlockRate != 0) {
					damageObj.damage = (int)damageObj.damage + Mathf.CeilToInt ((int)damageObj.damage * MyGameGolbal.playerObj.curBlockRate);
				}
						

				int curHp = monsterObj.changeBlockHp (-(int)damageObj.damage);
				// The shield breaks when its hit points reach zero. The UI shield bar for big
				// bosses is hidden and the rest of the hit is not applied to health.
				if (curHp <= 0) { //护盾不存在
					isUseBlocking = false;
					block_effect.SetActive (false);

					if (this.name.IndexOf ("boss1") >= 0) {
						MyGameGolbal.vGameingUIRoot.showAlertTxt ("护盾已被击破!", 3f);
					} else {
						MyGameGolbal.vGameingUIRoot.showAlertTxt ("硬化皮肤被击破!", 3f);
					}

					if (isBigBoss () && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_1" && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_2") {
						MyGameGolbal.vGameingUIRoot.hideBossBlockBar ();
					}


				} 

				if ((int)damageObj.damageType != (int)DamageType.invin) {
					if (isBigBoss () && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_1" && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_2") {
						MyGameGolbal.vGameingUIRoot.setBossBlockProVal ((float)(int)monsterObj.curBlockHp / (float)(int)monsterObj.maxBlockHp);
					} else {
						NumberUtil.changeHpBar ((float)(int)monsterObj.curBlockHp / (float)(int)monsterObj.maxBlockHp, baseHpBarWidth1, baseHpBarWidth2, blockHpBarSp, blockHpBarFlipSp, isFlip, false);
					}
				}
			} else { //掉血

				AudioUitl.playMonsterHurtAudio (prefab_Name, atkObj);
				if (monsterSpRoot.attack_sp == "fen_lie_normal") {
					// A normal splitter that has not yet split cannot be killed by one hit: at 30
					// health a 50-damage hit is reduced to 29, which leaves 1 health for
					// checkFenLie to trigger the split.
					if (curFenLieIdx < 2 && (int)monsterObj.curHp - (int)damageObj.damage <= 0) {
						damageObj.damage = (int)monsterObj.curHp - 1;
						if ((int)damageObj.damage < 0) {
							damageObj.damage = 0;
						}
					}
				}
				int curHp = monsterObj.changeHp (-(int)damageObj.damage);
				if (curHp <= 0) {
					isDead = true;
				} else { //检查打断
					// When health drops into one of monsterObj's shield thresholds
					// (checkInBlockStep returns other than -1), the shield refills and comes up
					// again with its particle effect.
					int prodI = monsterObj.checkInBlockStep ();
					if (prodI != -1) { //打断了
						monsterObj.resetBlockHp ();
						isUseBlocking = true;
						block_effect.SetActive (true);
						ParticleSystem p = block_effect.GetComponent<ParticleSystem> ();
						var em = p.emission;
						em.enabled = true;
						AudioController.Play ("block_open");

						if (isBigBoss () && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_1" && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_2") {
							MyGameGolbal.vGameingUIRoot.showBossBlockBar ();
						}

 
					}
				}

			
				// Big bosses other than boss_3_1 and boss_3_2 report health to the UI bar;
				// everyone else scales the world bar by the current/max ratio, for example
				// 250/1000 gives a quarter width.
				if ((int)damageObj.damageType != (int)DamageType.invin) {
					if (isBigBoss () && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_1" && monsterObj.boss_key != (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)"boss_3_2") {
						MyGameGolbal.vGameingUIRoot.setBossHpProVal ((float)(int)monsterObj.curHp / (float)(int)monsterObj.maxHp);
					} else {
						NumberUtil.changeHpBar ((float)(int)monsterObj.curHp / (float)(int)monsterObj.maxHp, baseHpBarWidth1, baseHpBarWidth2, hpBarSp, hpBarFlipSp, isFlip, isDead);
					}
				}
			}
		}

		// The player gains power only from hits that dealt damage, so blocked and zeroed hits give
		// nothing.
		if (atkObj != null && (int)damageObj.damage > 0) {
			MyGameGolbal.playerViewJs.v_getPower ("monster", (int)damageObj.damageType);
		}
		// startPos is where the damage number starts: the bullet's firing point, or the player's
		// body for melee and skills.
		Vector3 startPos = Vector3.zero;
		if (atkObj.tag == "bullet_tag") {//玩家子弹
			startPos = vBulletSc.startPos;
		} else if (atkObj.tag == "player_near_tag" || atkObj.tag == "player_skill_atk_box_tag") {
			startPos = MyGameGolbal.playerViewJs.blood.transform.position;
		}
		
		// Hits that are neither invincible nor made during a stance get the full reaction in
		// hurtBack, which also shows the number; the others only show the number.
		if ((int)damageObj.damageType != (int)DamageType.invin && !isDefIng) {
			hurtBack (atkObj, damageObj, isNoHard);
		} else {
			NumberUtil.showDamage (this.gameObject, startPos, damageObj, blood.transform.position);
		}

		if (isDefIng) {
			AudioController.Play ("tie_gun_hurt");
			Util.shakeCamera ("shoot", "", 2);
		}

		if (!isDead && atkObj != null) {  
			// With the critical-stop talent, a critical hit that deals damage to a surviving
			// non-boss has a talent-rate chance to stun it for 2 s.
			if (MyGameGolbal.playerObj.talentListObj.crticalStop2sRate != 0) {
				if (!isBoss () && (int)damageObj.damage != 0) { //伤害不为0
					if ((int)damageObj.damageType == (int)DamageType.critical) { //暴击
						if (UnityEngine.Random.Range (0f, 1f) < MyGameGolbal.playerObj.talentListObj.crticalStop2sRate) {
							BuffObj buff = new BuffObj ("buff9105", 2f);
							addBuff (buff);
						}
					}
				}
			}
		}

		if (isDead) {
			// On death both bars are hidden at once and again 0.5 s later, which covers any bar
			// shown again in the meantime.
			deadNow ();
			hpBarSp.gameObject.SetActive (false);
			hpBarFlipSp.gameObject.SetActive (false);
			MyGameGolbal.globalTimeline.Plan (0.5f, () => {
				if (this != null) {
					hpBarSp.gameObject.SetActive (false);
					hpBarFlipSp.gameObject.SetActive (false);
				}
			});

			//释放音效		
			if (MyGameGolbal.isDrive) {
				if (UnityEngine.Random.Range (0f, 1f) < 0.3f) {
					AudioUitl.playMonsterDeadAudio (prefab_Name);
				}

			} else {
				AudioUitl.playMonsterDeadAudio (prefab_Name);
			}
	 
			// Drive mode, the two guide showcase stages and summoned monsters give no corpse,
			// experience or drops.
			if (MyGameGolbal.isDrive || MyGameGolbal.isGuide == (int)MyGameStartUpGuideType.playerOnlyForShowNode1 || MyGameGolbal.isGuide == (int)MyGameStartUpGuideType.playerOnlyForShowNode2 || isSpawnMonster) {
				//练习教程boss 不掉落
			} else {
				if (!isBoss ()) {
					Util.dropDeadBody (this, DropBodyType.dead);
				}
				// A boss worth more than 10000 experience gives none when Util.getLifeOnceTip
				// returns false for its name + "_exp".
				if (isBoss () && giveExp > 10000 && !Util.getLifeOnceTip (this.name + "_exp", (int)LifeOnceTipType.gb_active)) { //未掉落过奖励
					giveExp = 0;
				}
				// Monsters of the 999 wave call getExp with 0; the others show the experience
				// gained as a number 0.12 s later, after the last damage number.
				if (is999WaveMonster) {
					MyGameGolbal.playerObj.getExp (0);
				} else {
					int exp = MyGameGolbal.playerObj.getExp (giveExp, curLevel, isBigBoss ());
					if (exp > 0) {

						MyGameGolbal.globalTimeline.Plan (0.12f, () => {
							NumberUtil.showDamage (this.gameObject, startPos, new DamageObj ((int)DamageType.bigAddExp, exp), blood.transform.position);
						});
					}
				}

	
				monsterObj.genDropObj ();
				if (isBigBoss ()) {
					// When the double-boss counter is set, the counter drops by one on each
					// big-boss kill and the drop happens only when it is exactly 1. Starting at 2,
					// the first kill drops nothing and leaves 1, and the second kill drops and
					// leaves 0.
					if (MyGameGolbal.Double_Boss_No_Dead_Count > 0) { //多人联机boss双倍掉落
				

						if (MyGameGolbal.Double_Boss_No_Dead_Count == 1) {
							Util.dropItem (this.gameObject, monsterObj.dropSerObj);
							MyGameGolbal.playerObj.achieveListObj.check_Achieve_kill_boss_count ();
						}
						MyGameGolbal.Double_Boss_No_Dead_Count--;
					} else {
						Util.dropItem (this.gameObject, monsterObj.dropSerObj);
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_kill_boss_count ();
					}

				} else {
					Util.dropItem (gameObject, monsterObj.dropSerObj);
					if (isLittleBoss ()) {
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_kill_little_boss_count ();
						//任务
						MyGameGolbal.playerObj.questListObj.check_one_quest_progress ((int)QuestActionType.getIn, 1);
					} else {
						MyGameGolbal.playerObj.achieveListObj.check_Achieve_kill_monster_count ();
						//任务
						MyGameGolbal.playerObj.questListObj.check_one_quest_progress ((int)QuestActionType.killMonster);
					}
				}		
				if ((int)damageObj.damageType == (int)DamageType.critical) {	
					MyGameGolbal.playerObj.achieveListObj.check_Achieve_crtical_kill_monster_count ();
				}
			}
		}
	}

	/// <summary>
	/// Shows the health bar that matches the current facing. It looks the bars up itself if Start
	/// has not run yet.
	/// </summary>
	public void openHpBar ()
	{
		if (hpBar == null) {
			hpBar = transform.Find ("hpBar").gameObject;
			hpBarFlip = transform.Find ("hpBarFlip").gameObject;
		}
		if (isFlip) {
			hpBar.SetActive (false);
			hpBarFlip.SetActive (true);
		} else {
			hpBar.SetActive (true);
			hpBarFlip.SetActive (false);
		}
	}

	/// <summary>
	/// Animation event at the last frame of the death animation. It lets deadNow's fade chain run,
	/// and 0.3 s later it turns the animator off so the corpse keeps its final pose.
	/// </summary>
	public void deadAnimPlayOver ()
	{
		isDeadAnimPlayOver = true;
		if (isDeadToFloor) {			
			sp.sortingLayerName = "dead_idx_2";
			if (!isInRoom) {
				mySortLiveUtil.removeMyFromAllList ();
			}
		}
		MyGameGolbal.globalTimeline.Plan (0.3f, () => {
			if (this != null) {
				anim.enabled = false;
			}
		});
	}

	/// <summary>
	/// Animation event at the end of an entrance animation: the glow, collider and AI become
	/// active.
	/// </summary>
	public void enter_over ()
	{
		if (rarityShine != null) {
			ParticleSystem p = rarityShine.GetComponent<ParticleSystem> ();
			var em = p.emission;
			em.enabled = true;
		}
		hurtBox.enabled = true;
		ai.enabled = true;
	}

	/// <summary>
	/// Animation event as the dust monster comes back up: it can be hit again and shows its bar,
	/// unless it died underground.
	/// </summary>
	public void up_body ()
	{
		if (!isDead) {
			hurtBox.enabled = true;
			openHpBar ();
		}
	}

	public void up_over ()
	{
		ai.enabled = true;
		if (rarityShine != null) {
			ParticleSystem p = rarityShine.GetComponent<ParticleSystem> ();
			var em = p.emission;
			em.enabled = true;
		}
	}

	/// <summary>
	/// Animation event as the dust monster goes under: it cannot be hit while burrowed.
	/// </summary>
	public void down_body ()
	{
		//释放音效
		AudioController.Play ("dust_monster_down");
		hurtBox.enabled = false;
	}

	/// <summary>
	/// Animation event when the dust monster is fully under. After 0.3–1.3 s it comes up within
	/// about 0.15 of the player's feet, unless it has died or the game is over.
	/// </summary>
	public void down_over ()
	{
		if (rarityShine != null) {
			ParticleSystem p = rarityShine.GetComponent<ParticleSystem> ();
			var em = p.emission;
			em.enabled = false;
		}
		hpBar.SetActive (false);
		hpBarFlip.SetActive (false);

		MyGameGolbal.globalTimeline.Plan (UnityEngine.Random.Range (0.3f, 1.3f), () => {
			if (this != null && !MyGameGolbal.isGameOver && !isDead) {
				transform.position = MyGameGolbal.playerViewJs.box.transform.position + new Vector3 (UnityEngine.Random.Range (-0.15f, 0.15f), UnityEngine.Random.Range (-0.15f, 0.05f), 0f);
				anim.Play ("up");
				//释放音效
				AudioController.Play ("dust_monster_up");
			}
		});

	}

	/// <summary>
	/// Starts the death sequence: stops effects and movement, picks a death animation, schedules
	/// the fade and despawn, and fires special death effects.
	/// </summary>
	private void deadNow ()
	{
		if (isBigBoss () && skill_16_box != null) {
			skill_16_box.SetActive (false);
		}
		transform.DOKill ();
		if (Build_Set.cur_device_type == device_type.MOBILE && mySortLiveUtil.isInNearArr) {
			MyGameGolbal.gb_near_monster_arr.Remove (mySortLiveUtil);
			mySortLiveUtil.isInNearArr = false;
		}
		// Buffs are cleared before the AI is turned off, because the buff close methods can turn
		// the AI back on.
		clearBuff ();

		// A freeze or stun may have set the animator speed to 0, so it is set back to 1 for the
		// death animation to play.
		anim.SetFloat ("changeSpeed", 1f);
		// Which death animation plays depends on the blood setting: the green bug chooses at
		// random between two at low settings, and some human-like monsters use "dead_hexie" at the
		// censored settings.
		if (name.IndexOf ("bug2") >= 0) { //普通绿虫
			if (Build_Set.blood_level > (int)BloodLevel.white) {
				anim.Play ("dead2");
			} else {
				if ((UnityEngine.Random.Range (0f, 1f) > 0.5f)) {
					anim.Play ("dead");
				} else {
					anim.Play ("dead2");
				}
			}
		} else if (Build_Set.blood_level == (int)BloodLevel.hexie || Build_Set.blood_level == (int)BloodLevel.neiSe || Build_Set.blood_level == (int)BloodLevel.blackAdd) {
			if (prefab_Name == Monster_All_Pb.peopleA || prefab_Name == Monster_All_Pb.peopleB || prefab_Name == Monster_All_Pb.white || prefab_Name == Monster_All_Pb.fat || prefab_Name == Monster_All_Pb.police || prefab_Name == Monster_All_Pb.police2) {
				anim.Play ("dead_hexie");
			} else if (prefab_Name == Monster_All_Pb.fat_2) {
				if (Build_Set.blood_level == (int)BloodLevel.blackAdd) {
					anim.Play ("dead");
				} else {
					anim.Play ("dead_hexie");
				}
			} else {
				anim.Play ("dead");
 
			}

		} else {
			anim.Play ("dead");
		}
		if (rarityShine != null) {
			ParticleSystem p = rarityShine.GetComponent<ParticleSystem> ();
			var em = p.emission;
			em.enabled = false;
		}
		ai.enabled = false;
		ai.DisableBehavior ();
		// Zero avoidance and look-ahead stop the corpse from pushing living monsters off their
		// paths.
		polyNavAgent.lookAheadDistance = 0f;
		polyNavAgent.avoidRadius = 0f;
		if (dead_box_pos != null) {
			box.transform.DOLocalMove (dead_box_pos.localPosition, 0.6f);
		}
		if (dead_sort_floor_Height != 0f) {
			mySortLiveUtil.m_floorHeight = dead_sort_floor_Height;
		}
		hurtBox.enabled = false;
		// Corpses stay for the set delay minus 1 s; drive mode uses 1.5 s, group builds 9 s and
		// map 999 6 s. Then they fade over 1 s, play idle 1.1 s later and despawn 1.3 s after
		// that.
		float diff = Consts.const_delay_dead_disappear - 1f;
		if (MyGameGolbal.isDrive) {
			diff = 1.5f;
		} else if (MyGameGolbal.curGroupBuild != null) {
			diff = 9f;
		} else if (MyGameGolbal.playerObj.getCurMapId () == 999) {
			diff = 6f;
		}

		if (transform.Find ("lightning") != null) {
			transform.Find ("lightning").gameObject.SetActive (false);
		}

		MyGameGolbal.globalTimeline.Plan (diff, () => {
			// Each stage checks isDead and isDeadAnimPlayOver, so a corpse that was pooled and
			// respawned meanwhile (reset clears both) is not faded or despawned.
			if (this != null && sp != null && isDead && isDeadAnimPlayOver) {
				sp.DOFade (0f, 1f);

			}
			MyGameGolbal.globalTimeline.Plan (1.1f, () => {
				if (this != null && anim != null && isDead && isDeadAnimPlayOver && gameObject.activeSelf) {
					anim.Play ("idle");	
				}
				MyGameGolbal.globalTimeline.Plan (1.3f, () => {
					if (this != null && isDead && isDeadAnimPlayOver) {
						destroyMy ();  
					}
				});
			});
		});

		//强制死亡效果
		if (!isBigBoss ()) {
			if (monsterSpRoot.attack_sp == "dead_posion_blood") { //死亡留下毒液

				GameObject skill27Ball = UltimatePool.spawn (MyGameGolbal.posion_floor_pb);
				boss_skill_one_ball jsFloor = skill27Ball.GetComponent<boss_skill_one_ball> ();
				jsFloor.sendStr = monsterSpRoot.attack_sp_value.ToString ();
				skill27Ball.transform.position = box.transform.position;
				AudioController.Play ("posion_floor_ground");	
			} else if (monsterSpRoot.attack_sp == "dead_boom") {	//死亡爆炸
				MyGameGolbal.globalTimeline.Plan (0.8f, () => {
					if (this != null) {
						anim.Play ("dead_boom");
						Transform deadBoomPos = transform.Find ("dead_boom_pos");
						GameObject tipBossBoom = UltimatePool.spawn (MyGameGolbal.boom_for_dead_body_pb);
						tipBossBoom.transform.SetParent (deadBoomPos);
						tipBossBoom.transform.localPosition = Vector3.zero;
						tipBossBoom.GetComponent<PlayNormalAnim> ().playAnim ("boom");
						boss_skill_one_ball jsBoom = tipBossBoom.GetComponent<boss_skill_one_ball> ();
						jsBoom.sendStr = monsterSpRoot.attack_sp_value.ToString ();
				
						AudioController.Play ("oil_dead");
						// A shared flag limits camera shake from these explosions to one per 0.2
						// s.
						if (!MyGameGolbal.gb_nearBoxAttackShanking) {
							Util.shakeCamera ("other_boom", "", 2);
							MyGameGolbal.gb_nearBoxAttackShanking = true;
							MyGameGolbal.globalTimeline.Plan (0.2f, () => {
								MyGameGolbal.gb_nearBoxAttackShanking = false;
							});
						}

					}
				});
			}		 else if (monsterSpRoot.attack_sp == "dead_boom_ice") { //死亡爆炸冰冻
				MyGameGolbal.globalTimeline.Plan (0.3f, () => {
					if (this != null) {
						GameObject boom8 = UltimatePool.spawn (MyGameGolbal.ice_boom_3_damage_pb_08);
						boom8.transform.position = transform.position;
						boss_skill_one_ball jsBoom = boom8.GetComponent<boss_skill_one_ball> ();
						jsBoom.sendStr = monsterSpRoot.attack_sp_value.ToString ();
						AudioController.Play ("ice_boom");	
					}
				});
			
			} else if (monsterSpRoot.attack_sp == "dead_boom_posion") { //死亡爆炸毒液
				MyGameGolbal.globalTimeline.Plan (0.3f, () => {
					if (this != null) {
						GameObject boom8 = UltimatePool.spawn (MyGameGolbal.posion_boom_4_damage_pb_08);
						boom8.transform.position = transform.position;
						boss_skill_one_ball jsBoom = boom8.GetComponent<boss_skill_one_ball> ();
						jsBoom.sendStr = monsterSpRoot.attack_sp_value.ToString ();
						AudioController.Play ("posion_boom");
					}
				});			
			}
		}
		//施放被动技能为玩家回血
		if (!MyGameGolbal.isDrive) {
			if (MyGameGolbal.playerObj.talentListObj.killHealRate != 0) {
				MyGameGolbal.playerObj.castBaseAndEffect ((int)BaseType.curHp, MyGameGolbal.playerObj.talentListObj.killHealRate * 100);
			}
		}
	}

	/// <summary>
	/// Reaction to a hit: camera shake, stun with knockback, impact and blood effects, and the
	/// damage number.
	/// </summary>
	private void hurtBack (GameObject atkObj, DamageObj damageObj, bool isNoHard = false)
	{
		Vector3 startPos = Vector3.zero;
		if (atkObj.tag == "bullet_tag") {//玩家子弹
			V_Bullet script = atkObj.GetComponent<V_Bullet> ();
			startPos = script.startPos;
			Util.shakeCamera ("monster_hurt_by_shoot", "", 2);
		} else 	if (atkObj.tag == "player_near_tag" || atkObj.tag == "player_skill_atk_box_tag") {
			startPos = MyGameGolbal.playerViewJs.blood.transform.position;
			// Melee and skill shakes share a 0.2 s cooldown flag so a burst of hits shakes the
			// camera once.
			if (!MyGameGolbal.gb_nearBoxAttackShanking) {
				Util.shakeCamera ("near_box_attack", "", 2);
				MyGameGolbal.gb_nearBoxAttackShanking = true;
				MyGameGolbal.globalTimeline.Plan (0.2f, () => {
					MyGameGolbal.gb_nearBoxAttackShanking = false;
				});

			}
		}
     	
		// Monsters with isHard stop their weapon, play "hurt" and freeze the animator. 0.41 s
		// later the speed comes back and the stun ends, and any earlier pending end is cancelled
		// so repeated hits extend the stun.
		if (!isDead && isHard && !isNoHard) {
			nearWeaponBox.SetActive (false);
			anim.Play ("hurt");
			anim.SetFloat ("changeSpeed", 0f);
			if (hurtOc != null) {
				MyGameGolbal.globalTimeline.Cancel (hurtOc);
			}
    
			hurtOc = MyGameGolbal.globalTimeline.Plan (0.4f + 0.01f, () => {
				if (this != null && anim != null) {
					anim.SetFloat ("changeSpeed", 1f);
					if (!isDead) {
						isHurting = false;
					}
				}
				hurtOc = null;
				
			});
				
			float m_force = 0f;
			float m_forceTime = 0.4f;
			// Knockback strength depends on the place: none in the big pit, 0.15 in open areas,
			// and 0.03 in rooms or item-drop places.
			if (MyGameGolbal.playerObj.getCurAreaType () == Player_in_area_type.map_1_big_pit) { //深坑
				m_force = 0f;    
			} else if (!MyGameGolbal.gb_is_drop_item_in_place && MyGameGolbal.curRoomLevelView == null) {
				if (!isDead) {
					m_force = 0.15f;
				} else {
					m_force = 0.3f;
				}
			} else {
				m_force = 0.03f;
			}

			if (m_force != 0f) {
				// The push points away from the hit's origin: a monster at (0,0) hit from (-1,0)
				// with force 0.15 slides to (0.15,0) over 0.4 s.
				Vector3 toHurt = transform.position - (startPos - transform.position).normalized * m_force;
				transform.DOMove (toHurt, m_forceTime).SetEase (Ease.OutSine);
			}
		} else {
			// Without a stun, the hurt flag clears at once so the monster can act again.
			isHurting = false;
		}
	   
		// A bullet hit shows two impact effects at the point Util.getCollPoint works out from the
		// shot's start, the body centre and the bullet.
		if (atkObj.tag == "bullet_tag") {
			Vector3 collPoint = Util.getCollPoint (startPos, blood.transform.position, atkObj.transform.position) ;
			GameObject hurtMonster = UltimatePool.spawn (MyGameGolbal.monster_hurt_pb);
			hurtMonster.GetComponent<PlayNormalAnim> ().playAnim ("monsterHurt");
			hurtMonster.transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
			hurtMonster.transform.rotation = atkObj.transform.rotation;
			hurtMonster.transform.position = collPoint;
			GameObject hurtMonster2 = UltimatePool.spawn (MyGameGolbal.monster_hurt_2_pb);	
			hurtMonster2.transform.position = collPoint;
			hurtMonster2.GetComponent<PlayNormalAnim> ().playAnim ("monsterHurt");

		}
		if ((int)damageObj.damage != 0) {
			Util.setHurtColor (sp, materialInit, initColor, isBigBoss ());
		}

		//飞机头 机器车 装甲炮 boss9 boss7不出血 head_monster_near
		if (Build_Set.blood_level != (int)BloodLevel.neiSe && prefab_Name != Monster_All_Pb.fort && prefab_Name != Monster_All_Pb.robot1 && prefab_Name != Monster_All_Pb.tank && prefab_Name != Monster_All_Pb.fly2 && prefab_Name != Monster_All_Pb.dog2 && prefab_Name != Monster_All_Pb.set_boom_monster && prefab_Name != Monster_All_Pb.boss9 && prefab_Name != Monster_All_Pb.boss7) { //全黑不出血魔
			if ((int)damageObj.damage != 0 && !isNoHard) {
				float rndScale = UnityEngine.Random.Range (2.0f, 2.3f);
				if ((int)damageObj.damageType == (int)DamageType.critical) {
					rndScale = UnityEngine.Random.Range (2.3f, 2.5f);
				}

				GameObject blood10bulletPb;
				int rndType = UnityEngine.Random.Range (0, 3);
				if (rndType == 0) {
					blood10bulletPb = MyGameGolbal.blood_1_pb;
				} else if (rndType == 1) {
					blood10bulletPb = MyGameGolbal.blood_2_pb;
				} else {
					blood10bulletPb = MyGameGolbal.blood_3_pb;
				}

				GameObject blood10bullet = UltimatePool.spawn (blood10bulletPb);  
				blood10bullet.transform.localScale = new Vector3 (rndScale, rndScale, 1f);
				blood10bullet.transform.position = blood.transform.position;
				if (atkObj.tag == "bullet_tag") {
					blood10bullet.transform.rotation = atkObj.transform.rotation;
				} else {
					blood10bullet.transform.rotation = MyGameGolbal.playerViewJs.rotateTipPb.transform.rotation;
				}
				//判断白血
				if (Build_Set.blood_level == (int)BloodLevel.white) {
					if (base.name.IndexOf ("fly1") >= 0 || base.name.IndexOf ("flyBat") >= 0 || base.name.IndexOf ("bug2") >= 0) {
						blood10bullet.GetComponent<SpriteRenderer> ().color = Consts.const_blood_color_green;
					} else {
						blood10bullet.GetComponent<SpriteRenderer> ().color = Consts.const_blood_color_red;
					}
				} else if (Build_Set.blood_level == (int)BloodLevel.blackAdd) {
					blood10bullet.GetComponent<SpriteRenderer> ().color = Consts.const_blood_color_black;
				}
				blood10bullet.GetComponent<PlayNormalAnim> ().playAnim ("blood_now");
			}
		}
	

		//飞机头 机器车 装甲炮 boss9 boss7不出血 head_monster_near

		if ((Build_Set.blood_level != (int)BloodLevel.neiSe && prefab_Name != Monster_All_Pb.fort && prefab_Name != Monster_All_Pb.robot1 && prefab_Name != Monster_All_Pb.tank && prefab_Name != Monster_All_Pb.fly2 && prefab_Name != Monster_All_Pb.dog2 && prefab_Name != Monster_All_Pb.set_boom_monster && prefab_Name != Monster_All_Pb.boss9 && prefab_Name != Monster_All_Pb.boss7) && MyGameGolbal.gb_is_show_drop_blood) { //地板血
		
			GameObject floor_blood_pb;
			int rndTypeTmp = UnityEngine.Random.Range (0, 3);
			floorBloodCount++;
			if (floorBloodCount % 2 == 0) {
				if (rndTypeTmp == 0) {
					rndTypeTmp = 2;
				} 
			} else {
				if (rndTypeTmp == 2) {
					rndTypeTmp = 1;
				} 
			}

			// Bigger floor splats come from criticals (1.6–2.1) and bosses (1.9–2.3); the boss
			// range replaces the critical one.
			float rndScaleFloor = UnityEngine.Random.Range (1.5f, 1.8f); 
			if ((int)damageObj.damageType == (int)DamageType.critical) {
				rndScaleFloor = UnityEngine.Random.Range (1.6f, 2.1f);
			}
			if (isBoss ()) {
				rndScaleFloor = UnityEngine.Random.Range (1.9f, 2.3f);
			}
			float diffTime = 0.04f;
			// Larger variants land further from the body, 0.2, 0.4 or 0.6 units along the line
			// away from the player's feet, as if sprayed by the hit.
			float farShine = 0.2f;
			if (rndTypeTmp == 2) {
				farShine = 0.6f;
			} else if (rndTypeTmp == 1) {
				farShine = 0.4f;
			}
			if (rndTypeTmp == 0) {
				floor_blood_pb = MyGameGolbal.floor_blood_1_pb;
			} else if (rndTypeTmp == 1) {
				floor_blood_pb = MyGameGolbal.floor_blood_2_pb;
			} else {
				floor_blood_pb = MyGameGolbal.floor_blood_3_pb;
			}
			// The floor splat appears 0.04 s later. It is skipped if the game ended or the hit
			// dealt no damage, and inside a room it is parented under the room's blood node.
			MyGameGolbal.globalTimeline.Plan (diffTime, () => {
				if (this != null) {
					if (MyGameGolbal.isGameOver || (int)damageObj.damage == 0) {
						return;
					}
					GameObject floor_blood = UltimatePool.spawn (floor_blood_pb);
					floor_blood.transform.localScale = new Vector3 (rndScaleFloor, rndScaleFloor, 1f);
					if (MyGameGolbal.curRoomLevelView != null) {
						floor_blood.transform.SetParent (MyGameGolbal.curRoomLevelViewBloodNode);
					}
					Vector3 gs1 = getFootPos ();
					Vector3 gs2 = gs1 - (MyGameGolbal.playerViewJs.getFootPos () - getFootPos ()).normalized * farShine;
					floor_blood.transform.position = gs2;
					// The splat is turned by the angle Util.Angle3Pos gives for the player's feet,
					// a point to the right of them and this monster's feet.
					float a1 = Util.Angle3Pos (MyGameGolbal.playerViewJs.getFootPos (), MyGameGolbal.playerViewJs.getFootPos () + Vector3.right, getFootPos ());
					floor_blood.transform.Rotate (0f, 0f, -a1);
					SpriteRenderer sprite = floor_blood.GetComponent<SpriteRenderer> ();
					//判断白血
					if (Build_Set.blood_level == (int)BloodLevel.white) {
						if (prefab_Name == Monster_All_Pb.fly1 || prefab_Name == Monster_All_Pb.flyBat || prefab_Name == Monster_All_Pb.bug2 || prefab_Name == Monster_All_Pb.bug3) {
							sprite.color = Consts.const_blood_color_green;
						} else {
							sprite.color = Consts.const_blood_color_red;
						}
					} else if (Build_Set.blood_level == (int)BloodLevel.blackAdd) {
						sprite.color = Consts.const_blood_color_black;
					}

					floor_blood.GetComponent<PlayNormalAnim> ().playAnim ("floorBlood");
				}
			});

		}
  
		NumberUtil.showDamage (this.gameObject, startPos, damageObj, blood.transform.position);
    
	}

	/// <summary>
	/// Leaving the player's smoke clears the smoke flag.
	/// </summary>
	void OnTriggerExit2D (Collider2D trig)
	{
		if (trig.gameObject.tag == "player_skill_atk_box_tag") { 
			if (trig.gameObject != null) {
				if (trig.name.IndexOf ("smoke_ball_for_player") >= 0) { //烟雾结束
					isInPlayerSmoke = false;
				} 
			}
		} 
	}

	/// <summary>
	/// Sorts player attacks by tag. Melee and bullets can be repeated by the reflection talent;
	/// skill boxes and the boss area attack cannot.
	/// </summary>
	void OnTriggerEnter2D (Collider2D trig)
	{
		if (isDead) {
			return;
		}
		bool isContinue = false;//反射判断地电闪
	
		if (trig.gameObject.tag == "player_near_tag") { //玩家近战武器
			hurtNow (trig.gameObject);
			isContinue = true;
		} else if (trig.gameObject.tag == "bullet_tag") { //玩家子弹
			V_Bullet script = trig.gameObject.GetComponent<V_Bullet> ();
			// A normal bullet is used up on its first hit; other bullet types keep flying and can
			// hit more monsters.
			if (!script.isHit && (int)script.bullet_type == (int)Player_Bullet_All_Pb.bullet_normal) { //不是穿刺并且未命中过子弹
				script.isHit = true;
				script.destroySelf ();
			}
			hurtNow (trig.gameObject);
			isContinue = true;
		} else if (trig.gameObject.tag == "player_skill_atk_box_tag") { //玩家技能
			if (trig.gameObject != null) {
				// Mines give no hit on touch, and smoke only sets the flag.
				if (trig.name.IndexOf ("land_boom_1") >= 0) { //不处理
					return;
				} else if (trig.name.IndexOf ("smoke_ball_for_player") >= 0) { //烟雾
					isInPlayerSmoke = true;
					return;
				} 
				hurtNow (trig.gameObject);
				isContinue = false;
			}
		} else if (trig.gameObject.tag == "all_atk_box") { //boss5技能1
			if (trig.gameObject != null) {
				hurtNow (trig.gameObject);
				isContinue = false;
			}	
		}
		
		// The reflection talent repeats the same melee or bullet hit 0.12 s later, with a chance
		// equal to the talent rate, if the collider still exists.
		if (isContinue) { //反射攻击
			if (MyGameGolbal.playerObj.talentListObj.getOtherAttackRate != 0) { //攻击反射
				if (UnityEngine.Random.Range (0f, 1f) < MyGameGolbal.playerObj.talentListObj.getOtherAttackRate) {
					MyGameGolbal.globalTimeline.Plan (0.12f, () => {
						if (this != null && trig != null) {
							hurtNow (trig.gameObject); 
						}
					});
				} 
			}
		}
	}

	/// <summary>
	/// Removes the monster from both sorting lists. Bosses, or calls with isDestroy, destroy the
	/// object; others go back to the pool, and OnSpawned will reset them.
	/// </summary>
	public void destroyMy (bool isDestroy = false)
	{
		MyGameGolbal.gb_near_monster_arr.Remove (mySortLiveUtil);
		mySortLiveUtil.removeMyFromAllList ();
		if (isDestroy || isBoss ()) {
			GameObject.Destroy (gameObject);
		} else {
			UltimatePool.despawn (gameObject);
		}
	}

	/// <summary>
	/// The foot position is the "box" child. Blood decals and the player's relative position are
	/// measured from it.
	/// </summary>
	public Vector3 getFootPos ()
	{
		return box.transform.position;
	}

	private void outInitSome ()
	{
		if (blood == null) {
			initScale = transform.localScale.x;
			blood = transform.Find ("blood").gameObject;
			if (transform.Find ("rarity_shine") != null) {
				rarityShine = transform.Find ("rarity_shine").gameObject;
				rarityShineInitSx = rarityShine.transform.localScale.x;
				rarityShineInitSz = rarityShine.transform.localScale.z;
			}

			hpBar = transform.Find ("hpBar").gameObject;
			hpBarFlip = transform.Find ("hpBarFlip").gameObject;
			Transform block_about = transform.Find ("block_about");
			if (block_about != null) { //盾
				blockHpBar = block_about.Find ("blockHpBar").gameObject;
				blockHpBarSp = blockHpBar.GetComponent<SpriteRenderer> ();
				blockHpBarFlip = block_about.Find ("blockHpBarFlip").gameObject;
				blockHpBarFlipSp = blockHpBarFlip.GetComponent<SpriteRenderer> ();
			}
		}
	}

	/// <summary>
	/// Turns to face the player by comparing x positions of the body centres; equal x counts as
	/// left. Monsters of the 999 wave keep their facing, and a monster whose Start has not run is
	/// skipped.
	/// </summary>
	public void reCheckDir ()
	{
		if (is999WaveMonster) { //无需调整
			return;
		}
		
		if (blood == null) {
			return;
		}
		Vector3 tarPos = MyGameGolbal.playerViewJs.blood.transform.position;
		if (tarPos.x <= blood.transform.position.x) { //向左
			if (curImgDir == "right") {
				FlipX ();
				curImgDir = "left";
			}
		} else {
			Vector3 tarPos2 = MyGameGolbal.playerViewJs.blood.transform.position;
			if (tarPos2.x > blood.transform.position.x) { //向右
				if (curImgDir == "left") {
					FlipX ();
					curImgDir = "right";
				}
			}
		}
	}

	/// <summary>
	/// Caches the shared summon start point and landing points under "spawnAbout" on first use.
	/// </summary>
	private void initSpawnPosArr ()
	{
		if (spawnAbout == null) {
			spawnAbout = transform.Find ("spawnAbout");
			spawnStartPos = spawnAbout.Find ("spawnStartPos");
			spawnEndPosArr = new Transform[6];
			spawnEndPosArr [0] = spawnAbout.Find ("dropPos1");
			spawnEndPosArr [1] = spawnAbout.Find ("dropPos2");
			spawnEndPosArr [2] = spawnAbout.Find ("dropPos3");
			spawnEndPosArr [3] = spawnAbout.Find ("dropPos4");
			spawnEndPosArr [4] = spawnAbout.Find ("dropPos5");
		}
	}

	/// <summary>
	/// Drops deadSpawnCount monsters from the spawn start point, each to its own randomly chosen
	/// landing point. bug_ci releases bug2; others parse attack_sp as the prefab name. Each child
	/// starts without AI, lands with a bounce, and gets its behaviour tree 0.1 s + 0.7–0.9 s later.
	/// </summary>
	public void deadSpawnNow ()
	{
		if (deadSpawnCount > 0) {
			initSpawnPosArr ();
			List<int> idxArr = ClacUtil.GetRandomArray (deadSpawnCount, 0, 4);
			for (int i = 0; i < deadSpawnCount; i++) {
				Vector3 tarPos = spawnEndPosArr [idxArr [i]].position;
				Monster_All_Pb monster_all_pb;
				if (prefab_Name == Monster_All_Pb.bug_ci) {
					monster_all_pb = Monster_All_Pb.bug2;
				} else {
					monster_all_pb = (Monster_All_Pb)System.Enum.Parse (typeof(Monster_All_Pb), monsterSpRoot.attack_sp);
				}  
				GameObject monsterPb = Util.getMonsterPb (monster_all_pb);
				GameObject instance = UltimatePool.spawn (monsterPb);
				V_Monster vMonsterJs = instance.GetComponent<V_Monster> ();
				bool isIn = false;
				if (isInRoom) {
					isIn = true;
					instance.transform.SetParent (transform.parent);
				}
				vMonsterJs.setMonsterObj ((int)MonsterType.strongType, monsterObj.baseData.level, "null", "null", false, isIn, true);
				instance.transform.position = spawnStartPos.position;			
				instance.transform.DOMove (new Vector3 (tarPos.x, instance.transform.position.y + 0.4f, 0f), 0.2f).SetEase (Ease.OutCubic);
				MyGameGolbal.globalTimeline.Plan (0.1f, () => {
					if (instance != null) {
						instance.transform.DOMove (tarPos, 0.6f).SetEase (Ease.OutBounce);

						MyGameGolbal.globalTimeline.Plan (0.7f + UnityEngine.Random.Range (0.0f, 0.2f), () => {
							if (instance != null && !vMonsterJs.isDead) {
								instance.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = true;
							}
						});
					}
				});
			}
		} 
	}

	/// <summary>
	/// Any boss_key other than "null" marks a boss, and a key containing "little_boss" also marks a
	/// little boss. A big boss is a boss that is not a little boss.
	/// </summary>
	private void setIsBoss ()
	{
		isBossTag = 1;
		if (boss_key != "null") {
			isBossC = true;
		} else {
			isBossC = false;
		}
		if (boss_key != "null" && boss_key.IndexOf ("little_boss") >= 0) {
			isLittleBossC = true;
		} else {
			isLittleBossC = false;
		}
	}

	public bool isBigBoss ()
	{
		if (isBossTag == 0) {
			setIsBoss ();
		}
		return isBossC && !isLittleBossC;
	}

	public bool isBoss ()
	{
		if (isBossTag == 0) {
			setIsBoss ();
		}
		return isBossC;
	}

	public bool isLittleBoss ()
	{
		if (isBossTag == 0) {
			setIsBoss ();
		}
		return isLittleBossC;
	}

	/// <summary>
	/// "null" here is a real string meaning not a boss; setMonsterObj overwrites it on each spawn.
	/// </summary>
	public string boss_key = "null";
	/// <summary>
	/// Split counter: starts at 1 and is incremented by checkFenLie on each split; reset sets it
	/// back to 1.
	/// </summary>
	private int curFenLieIdx = 1;
	private int skill_5_ball_count = 6;
	private int skill_9_spawn_monster_count = 1;
	private int skill_14_spawn_monster_count = 2;
	private int skill_113_spawn_monster_count = 1;

	public string getCurAttackOrderStr_type ()
	{
		return monsterObj.getCurAttackOrderStr_type (curAttackOrderIdx);
	}

	/// <summary>
	/// Parses the current order entry's parameter with the invariant culture so "0.5" reads the
	/// same on every device locale.
	/// </summary>
	public float getCurAttackOrderStr_rate ()
	{
		return float.Parse (monsterObj.getCurAttackOrderStr_rate (curAttackOrderIdx), System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Dash skill: stores a target slightly above or below the player for boss6 or boss2 and plays
	/// "skill". The dash itself starts in the animation event anim_event_skill_2_2.
	/// </summary>
	public void playSkill_2 ()
	{
		if (prefab_Name == Monster_All_Pb.boss6) { //冲刺光暗
			skill_2_tar_pos = MyGameGolbal.playerView.transform.position + new Vector3 (0f, 0.6f, 0f);
		} else if (prefab_Name == Monster_All_Pb.boss2) {//连砍
			skill_2_tar_pos = MyGameGolbal.playerView.transform.position + new Vector3 (0f, -0.13f, 0f);
		}
		
		reCheckDir ();
		anim.Play ("skill");

		if (prefab_Name == Monster_All_Pb.boss2) { //连砍
			AudioController.Play ("boss2_chongfeng");
		} else if (prefab_Name == Monster_All_Pb.boss6) { //冲刺光暗
			AudioController.Play ("boss_6_chongfeng");
		}
	}

	//2动1
	public void anim_event_skill_2_1 ()
	{
	}

	/// <summary>
	/// Animation event that aims the shield monster's charge at the player's current position.
	/// </summary>
	public void shield_monster_atk_ready ()
	{
		reCheckDir ();
		skill_2_tar_pos = MyGameGolbal.playerView.transform.position + new Vector3 (0f, 0f, 0f);
		AudioController.Play ("shield_monster_chong_ci");
	}

	//2动2
	public void anim_event_skill_2_2 ()
	{
		// The dash ends diffDis past the target along the line from the monster: from (0,0) toward
		// (5,0) with 1.15 it stops at (6.15,0). It takes 0.3 s instead of 0.5 s when the player is
		// within 3 units.
		float diffDis = 1.15f; //定位偏移量
		float tweenTime = 0.5f; //持续时间
		if (Util.fromToPlayer (transform.position) < 3f) {//离玩家距离近就锁定
			tweenTime = 0.3f;
		}

		if (prefab_Name == Monster_All_Pb.shield_monster) { //破甲明显
			diffDis = 0.25f;
			tweenTime = 0.42f;
		}
		Vector3 tarPos = skill_2_tar_pos - (transform.position - skill_2_tar_pos).normalized * diffDis;
		transform.DOMove (tarPos, tweenTime).SetEase (Ease.Linear);

		// The dash box takes the action's damage at the start of the dash. Only big bosses get
		// this box, through bossInit.
		if (skill_2_box != null) {
			boss_skill_one_ball script3 = skill_2_box.GetComponent<boss_skill_one_ball> ();
			script3.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
			skill_2_box.SetActive (true);
			Util.shakeCamera ("boss_skill2", "", 2);
		}
	}

	//2动判断攻击
	public void anim_event_skill_2_2_atk ()
	{
		// Turning the box off and on makes any overlapping target register a fresh trigger enter,
		// so each hit frame can damage again.
		skill_2_box.SetActive (false);
		skill_2_box.SetActive (true);
	}

	public void boss_skill_2_close_ob_box ()
	{
		skill_2_box.SetActive (false);
	}

	//2动完毕
	public void anim_event_skill_2_3 ()
	{
		isAttacking = false;
		skill_2_box.SetActive (false);
	}

	/// <summary>
	/// Leap skill: the landing point is 1.3 above the player's body centre, fixed now, and the
	/// flight happens in animation events 4_1 to 4_3.
	/// </summary>
	public void playSkill_4 ()
	{
		skill_4_tar_pos = MyGameGolbal.playerViewJs.blood.transform.position + new Vector3 (0f, 1.3f, 0f);
		reCheckDir ();
		anim.Play ("skill_fly_1");
		//释放音效
		AudioController.Play ("boss1_jump");
	}

	//4动1
	public void anim_event_skill_4_1 ()
	{
		// In the guide showcase the boss only mimes the leap and does not move.
		if (MyGameGolbal.isGuide == (int)MyGameStartUpGuideType.playerOnlyForShowNode1) {//教程不处理
			return;
		}
		if (!isDead) {
			// Rising 5 units in 0.4 s; isJumping makes the boss invincible until the landing.
			isJumping = true;
		}
		transform.DOMove (transform.position + new Vector3 (0f, 5f, 0f), 0.4f).SetEase (Ease.Linear);
	}

	//4动2
	public void anim_event_skill_4_2 ()
	{
		if (MyGameGolbal.isGuide == (int)MyGameStartUpGuideType.playerOnlyForShowNode1) {
			return;
		}
		anim.Play ("skill_fly_2");
		transform.DOMove (skill_4_tar_pos, 0.2f).SetEase (Ease.Linear);
		//释放音效
		AudioController.Play ("boss1_jump_down");
		// The fall takes 0.2 s; on landing the camera shakes and invincibility ends.
		MyGameGolbal.globalTimeline.Plan (0.2f, () => {
			if (this != null) {
				Util.shakeCamera ("boss_skill4", "", 2);
				anim.Play ("skill_fly_3");
				isJumping = false;
			}
		});
	}

	//4动完毕
	public void anim_event_skill_4_3 ()
	{
		isAttacking = false;
		skill_4_box.SetActive (false);
	}

	//4动判断攻击
	public void anim_event_skill_4_2_atk ()
	{
		// The landing box deals the action damage, and playSkill_6 may add lightning at low
		// health.
		boss_skill_one_ball script3 = skill_4_box.GetComponent<boss_skill_one_ball> ();
		script3.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
		skill_4_box.SetActive (false);
		skill_4_box.SetActive (true);
		playSkill_6 ();
	}

	public void playSkill_5 ()
	{
		reCheckDir ();
		anim.Play ("skill_5");
		// GetComponentsInChildren includes the "pos_arr" container itself, so the array is one
		// shorter than the result and skips the container by name. The point arrays below are
		// filled the same way.
		if (skill_5_pointArr == null) {
			Transform[] trasArrayDir = skill_about.Find ("skill_5").Find ("pos_arr").GetComponentsInChildren<Transform> ();
			skill_5_pointArr = new Transform[trasArrayDir.Length - 1];
			int index = 0;
			for (var i = 0; i < trasArrayDir.Length; i++) {
				if ("pos_arr" != trasArrayDir [i].name) {
					skill_5_pointArr [index] = trasArrayDir [i];
					index++;
				}
			}
		}
	}

	public void anim_event_skill_5_1 ()
	{
		//释放音效		
		MyGameGolbal.globalTimeline.Plan (0.6f, () => {
			AudioController.Play ("dian_cast_light_ball");
		});

		// The pre-increment value is compared, so starting from 6 the first cast fires 7 balls.
		// The count grows by one per cast and is set back to 12 once the compared value is above
		// 12.
		if (skill_5_ball_count++ > 12) {
			skill_5_ball_count = 12;
		}
		List<int> idxArr = ClacUtil.GetRandomArray (skill_5_ball_count, 0, 15);
		for (int i = 0; i < idxArr.Count; i++) {
			GameObject skill15Ball = UltimatePool.spawn (MyGameGolbal.skill_5_ball_pb);
			boss_skill_one_ball script = skill15Ball.GetComponent<boss_skill_one_ball> ();
			script.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
			skill15Ball.transform.position = blood.transform.position + new Vector3 (0f, -1f, 0f);
			// Each ball starts 1 below the body centre and glides to a distinct random point over
			// 4 s.
			skill15Ball.transform.DOMove (skill_5_pointArr [idxArr [i]].position, 4f).SetEase (Ease.Linear);
		}
	}

	public void anim_event_skill_5_end ()
	{
		isAttacking = false;
	}

	/// <summary>
	/// Extra lightning on landing: none above 60% health, 3 bolts below 30%, otherwise 2.
	/// </summary>
	public void playSkill_6 ()
	{
		if (skill_6_pointArr == null) {
			Transform[] trasArrayDir = skill_about.Find ("skill_6").Find ("pos_arr").GetComponentsInChildren<Transform> ();
			skill_6_pointArr = new Transform[trasArrayDir.Length - 1];
			int index = 0;
			for (var i = 0; i < trasArrayDir.Length; i++) {
				if ("pos_arr" != trasArrayDir [i].name) {
					skill_6_pointArr [index] = trasArrayDir [i];
					index++;
				}
			}
		}
		int castCount = 2;
		float tmpCurHp = (int)monsterObj.curHp / (float)(int)monsterObj.maxHp;
		if (tmpCurHp > 0.6) {
			return;
		} else {
			if (tmpCurHp < 0.3) {
				castCount = 3;
			} else if (tmpCurHp < 0.6 && tmpCurHp < 0.4) {
				castCount = 2;
			} 
		}

		List<int> idxArr = ClacUtil.GetRandomArray (castCount, 0, 12);
		for (int i = 0; i < idxArr.Count; i++) {
			GameObject skill16Ball = UltimatePool.spawn (MyGameGolbal.skill_6_ball_pb);
			boss_skill_one_ball script = skill16Ball.GetComponent<boss_skill_one_ball> ();
			script.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
			skill16Ball.transform.position = blood.transform.position + new Vector3 (0f, -1f, 0f);
			// The bolt flies 10 units away from the chosen point, not toward it, over 3 s; the
			// fly-ball and lightning casts below aim the same way.
			Vector3 tarPos = skill16Ball.transform.position - (skill_6_pointArr [idxArr [i]].position - skill16Ball.transform.position).normalized * 10f;
			skill16Ball.transform.DOMove (tarPos, 3f).SetEase (Ease.Linear);
		}
		//释放音效
		AudioController.Play ("dian_shandianlian");
	}

	/// <summary>
	/// Boss1 only: at 80% health or less, with a 50% chance per attack frame, lightning strikes
	/// each preset point in turn, 0.2 s apart.
	/// </summary>
	public void playSkill_7_cast ()
	{
		if (isBigBoss () && name.IndexOf ("boss1") >= 0) { //是boss1
			if (skill_7_pointArr == null) {
				Transform[] trasArrayDir = skill_about.Find ("skill_7").Find ("pos_arr").GetComponentsInChildren<Transform> ();
				skill_7_pointArr = new Transform[trasArrayDir.Length - 1];
				int index = 0;
				for (var i = 0; i < trasArrayDir.Length; i++) {
					if ("pos_arr" != trasArrayDir [i].name) {
						skill_7_pointArr [index] = trasArrayDir [i];
						index++;
					}
				}
			}

			float tmpCurHp = (int)monsterObj.curHp / (float)(int)monsterObj.maxHp;
			if (tmpCurHp > 0.8) {
				return;
			}
			if (UnityEngine.Random.Range (0f, 1f) > 0.5f) {
				return;
			}

			DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
		
			for (int i = 0; i < skill_7_pointArr.Length; i++) {
				float diffTime = i * 0.2f + 0.01f;
				Vector3 pos = skill_7_pointArr [i].position;
				MyGameGolbal.globalTimeline.Plan (diffTime, () => {
					Util.shakeCamera ("boss_skill7", "", 2);
					GameObject skill17Ball = UltimatePool.spawn (MyGameGolbal.skill_7_ball_pb);
					boss_skill_one_ball script = skill17Ball.GetComponent<boss_skill_one_ball> ();
					script.damageObj = tarDamageObj;
					skill17Ball.transform.position = pos;
					//播放音效
					AudioController.Play ("dian_line_shine");
				});
				
			}		
		}
	}

	/// <summary>
	/// Boss4's air strike: caches the aim line and hit box, then plays "ready_fly"; the later
	/// animation events do the rest.
	/// </summary>
	public void playSkill_8 ()
	{
		if (skill_8_line == null) {
			skill_8_line = skill_about.transform.Find ("skill_8_about").Find ("line");
			skill_8_line_sp = skill_8_line.GetComponent<SpriteRenderer> ();
			skill_8_box = skill_about.transform.Find ("skill_8_about").Find ("skill_8_box").gameObject;
		}
		reCheckDir ();
		anim.Play ("ready_fly");
	}

	/// <summary>
	/// Extends the aim line to 10 units over 0.375 s; the boss becomes invincible here.
	/// </summary>
	public void shot_skill_8_line ()
	{
		if (!isDead) {
			isJumping = true;
		}
		skill_8_line.DOScaleY (10, 0.375f);
		//释放音效
		AudioController.Play ("boos4_tusi");
	}

	/// <summary>
	/// Flies 10 units up over 0.8 s and fixes the landing point at the player's current position.
	/// </summary>
	public void anim_event_skill_8_1 ()
	{
		anim.Play ("fly");
		transform.DOMove (transform.position + new Vector3 (0f, 10f, 0f), 0.8f).SetEase (Ease.Linear);
		skill_8_tar_pos = MyGameGolbal.playerViewJs.blood.transform.position;
	}

	/// <summary>
	/// The line is cleared, the boss drops onto the stored point in 0.2 s, and 0.35 s later it
	/// lands with a shake and loses its invincibility.
	/// </summary>
	public void anim_event_skill_8_2 ()
	{
		skill_8_line.localScale = new Vector3 (1f, 0f, 1f);
		anim.Play ("fly_downing");
		//释放音效
		AudioController.Play ("boss4_drop_down_talk");
		transform.DOMove (skill_8_tar_pos, 0.2f).SetEase (Ease.Linear);
		MyGameGolbal.globalTimeline.Plan (0.35f, () => {
			if (this != null) {
				anim.Play ("fly_down");
				Util.shakeCamera ("boss_skill4", "", 2);
				AudioController.Play ("boss4_drop_down");
				isJumping = false;
			}
		});
	}

	public void anim_event_skill_8_3_atk ()
	{
		boss_skill_one_ball script3 = skill_8_box.GetComponent<boss_skill_one_ball> ();
		script3.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
		skill_8_box.SetActive (false);
		skill_8_box.SetActive (true);
	}

	public void anim_event_skill_8_end ()
	{
		isAttacking = false;
		skill_8_box.SetActive (false);
	}


	/// <summary>
	/// Summon skill: caches eight landing points and plays "attack"; the summons appear in
	/// playSkill_9_cast.
	/// </summary>
	public void playSkill_9 ()
	{
		if (skill9SpawnEndPosArr == null) {
			skill9SpawnEndPosArr = new Transform[8];
			Transform tmpTrans = skill_about.Find ("skill_9_about");
			skill9SpawnEndPosArr [0] = tmpTrans.Find ("dropPos1");
			skill9SpawnEndPosArr [1] = tmpTrans.Find ("dropPos2");
			skill9SpawnEndPosArr [2] = tmpTrans.Find ("dropPos3");
			skill9SpawnEndPosArr [3] = tmpTrans.Find ("dropPos4");
			skill9SpawnEndPosArr [4] = tmpTrans.Find ("dropPos5");
			skill9SpawnEndPosArr [5] = tmpTrans.Find ("dropPos6");
			skill9SpawnEndPosArr [6] = tmpTrans.Find ("dropPos7");
			skill9SpawnEndPosArr [7] = tmpTrans.Find ("dropPos8");
		}
		is_boss_skill_9_cast = true;
		reCheckDir ();
		anim.Play ("attack");

		// The count grows by one per cast; once it reaches 5 it is drawn again from 3–5, since the
		// integer Random.Range excludes its upper bound.
		if (skill_9_spawn_monster_count >= 5) {
			skill_9_spawn_monster_count = UnityEngine.Random.Range (3, 6);
		}
		if (skill_9_shine == null) {
			skill_9_shine = skill_about.Find ("spawn_now");
		}
		if (skill_9_shine != null) {
			skill_9_shine.gameObject.SetActive (true);
			MyGameGolbal.globalTimeline.Plan (2f, () => {
				if (this != null && skill_9_shine != null) {
					skill_9_shine.gameObject.SetActive (false);
				}
			});
		}
	}

	/// <summary>
	/// Drops the summons from 8 units above their landing points. They stay invincible while
	/// falling (isJumping) and get their AI 0.1–0.3 s after landing. The line sprite fades as they
	/// land.
	/// </summary>
	public void playSkill_9_cast ()
	{
		if (!is_boss_skill_9_cast) {
			return;
		}
		is_boss_skill_9_cast = false;
		List<int> idxArr = ClacUtil.GetRandomArray (skill_9_spawn_monster_count, 0, 7);
		for (int i = 0; i < skill_9_spawn_monster_count; i++) {
			Vector3 tarPos = skill9SpawnEndPosArr [idxArr [i]].position;
			GameObject monsterPb = Util.getMonsterPb (Monster_All_Pb.jia_chong_for_spawn);
			GameObject instance = UltimatePool.spawn (monsterPb);
			V_Monster vMonsterJs = instance.GetComponent<V_Monster> ();
			vMonsterJs.isJumping = true;
			vMonsterJs.spawnJiaChongLineSp = instance.transform.Find ("line").GetComponent<SpriteRenderer> () as SpriteRenderer;
			vMonsterJs.spawnJiaChongLineSp.color = Color.white;
			bool isIn = false;
			if (isInRoom) {
				isIn = true;
				instance.transform.SetParent (transform.parent);
			}
			vMonsterJs.setMonsterObj ((int)MonsterType.ordinaryType, monsterObj.baseData.level, "null", "null", false, isIn, true);
			instance.transform.position = tarPos + new Vector3 (0f, 8f, 0f);
			vMonsterJs.GetComponent<Animator> ().Play ("idle");
			instance.transform.DOKill ();
			vMonsterJs.spawnJiaChongLineSp.DOKill ();
			MyGameGolbal.globalTimeline.Plan (0.2f, () => {
				if (instance != null) {
					instance.transform.DOMove (tarPos, 1.5f).SetEase (Ease.OutCubic);
				}
			});

			MyGameGolbal.globalTimeline.Plan (1.7f, () => {
				if (vMonsterJs != null) {
					vMonsterJs.spawnJiaChongLineSp.DOFade (0f, 0.2f);
					vMonsterJs.isJumping = false;
					MyGameGolbal.globalTimeline.Plan (UnityEngine.Random.Range (0.1f, 0.3f), () => {
						if (instance != null && !vMonsterJs.isDead) {
							instance.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = true;
						}
					});
				}
			});
		}
		skill_9_spawn_monster_count++;
	}

	/// <summary>
	/// Missile skill: caches six launch points, two in each of three groups, and plays "skill";
	/// three animation events then fire one pair each.
	/// </summary>
	public void playSkill_10 ()
	{
		if (skill_10_spawn_pos_arr == null) {
			skill_10_spawn_pos_arr = new Transform[6];
			Transform tmpTran = skill_about.Find ("skill_10");
			skill_10_spawn_pos_arr [0] = tmpTran.Find ("group_1").Find ("pos_1");
			skill_10_spawn_pos_arr [1] = tmpTran.Find ("group_1").Find ("pos_2");
			skill_10_spawn_pos_arr [2] = tmpTran.Find ("group_2").Find ("pos_1");
			skill_10_spawn_pos_arr [3] = tmpTran.Find ("group_2").Find ("pos_2");
			skill_10_spawn_pos_arr [4] = tmpTran.Find ("group_3").Find ("pos_1");
			skill_10_spawn_pos_arr [5] = tmpTran.Find ("group_3").Find ("pos_2");
		}
		anim.Play ("skill");
	}

	public void fire_skill_110_daodan1 ()
	{
		// The first launch of each cast moves to the next element type, 1 to 2 to 3 and back to 1;
		// the other two launches reuse it.
		skill_10_cur_type++;
		if (skill_10_cur_type == 4) {
			skill_10_cur_type = 1;
		}
		fire_skill_110_daodan (0);
	}

	public void fire_skill_110_daodan2 ()
	{
		fire_skill_110_daodan (1);
	}

	public void fire_skill_110_daodan3 ()
	{
		fire_skill_110_daodan (2);
	}

	public void fire_skill_110_daodan (int idx_)
	{
		// Group index idx_ uses slots idx_ × 2 and idx_ × 2 + 1, so idx_ 1 fires from slots 2 and
		// 3.
		Vector3 tarPos = skill_10_spawn_pos_arr [idx_ * 2].position;
		Vector3 tarPos2 = skill_10_spawn_pos_arr [idx_ * 2 + 1].position;
		DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
		GameObject skill27_ball_1_pb = MyGameGolbal.skill_dao_dan_2_pb;
		if (skill_10_cur_type == 1) {
			skill27_ball_1_pb = MyGameGolbal.skill_dao_dan_2_pb;
		} else if (skill_10_cur_type == 2) {
			skill27_ball_1_pb = MyGameGolbal.skill_dao_dan_2_blue_pb;
		} else if (skill_10_cur_type == 3) {
			skill27_ball_1_pb = MyGameGolbal.skill_dao_dan_2_green_pb;
		}
		GameObject skill27Ball = GameObject.Instantiate (skill27_ball_1_pb);
		GameObject skill27Ball2 = GameObject.Instantiate (skill27_ball_1_pb);
		skill27Ball.transform.position = tarPos;
		skill27Ball2.transform.position = tarPos2;
		skill27Ball.transform.DOMove (tarPos + new Vector3 (0f, 5f, 0f), 1f);
		skill27Ball2.transform.DOMove (tarPos2 + new Vector3 (0f, 5f, 0f), 1f);
		//释放音效
		AudioController.Play ("boss_7_shoot");
		// The pair rises for 1 s, then turns toward the player's feet 0.3 left and right, flies
		// 0.8 s and explodes. The explosion uses the type stored at that moment: normal, ice or
		// poison.
		MyGameGolbal.globalTimeline.Plan (1f, () => {
			var tarPosTmp1 = MyGameGolbal.playerViewJs.box.transform.position + new Vector3 (0.3f, 0f, 0f);
			var dir1 = tarPosTmp1 - skill27Ball.transform.position;
			skill27Ball.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg - 90));
			var tarPosTmp2 = MyGameGolbal.playerViewJs.box.transform.position + new Vector3 (-0.3f, 0f, 0f);
			var dir2 = tarPosTmp2 - skill27Ball2.transform.position;
			skill27Ball2.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Atan2 (dir2.y, dir2.x) * Mathf.Rad2Deg - 90));
			skill27Ball.transform.DOMove (tarPosTmp1, 0.8f).SetEase (Ease.Linear);
			skill27Ball2.transform.DOMove (tarPosTmp2, 0.8f).SetEase (Ease.Linear);
			MyGameGolbal.globalTimeline.Plan (0.8f, () => {
				GameObject skill_27_boom = MyGameGolbal.skill_dao_dan_2_boom_pb;
				if (skill_10_cur_type == 1) {
					skill_27_boom = MyGameGolbal.skill_dao_dan_2_boom_pb;
				} else if (skill_10_cur_type == 2) {
					skill_27_boom = MyGameGolbal.ice_boom_2_damage_pb;
				} else if (skill_10_cur_type == 3) {
					skill_27_boom = MyGameGolbal.posion_boom_3_damage_pb;
				}
				GameObject bulletBoom = UltimatePool.spawn (skill_27_boom);
				GameObject bulletBoom2 = UltimatePool.spawn (skill_27_boom);
				if (skill_10_cur_type == 1) {
					bulletBoom.GetComponent<PlayNormalAnim> ().playAnim ("boom");
					bulletBoom2.GetComponent<PlayNormalAnim> ().playAnim ("boom");
				}
				boss_skill_one_ball jsBoom = bulletBoom.GetComponent<boss_skill_one_ball> ();
				boss_skill_one_ball jsBoom2 = bulletBoom2.GetComponent<boss_skill_one_ball> ();
				jsBoom.damageObj = tarDamageObj;
				jsBoom2.damageObj = tarDamageObj;
				bulletBoom.transform.position = skill27Ball.transform.position;
				bulletBoom2.transform.position = skill27Ball2.transform.position;
				Util.shakeCamera ("other_boom", "", 2);
				AudioController.Play ("fire_ball_bone");
				GameObject.Destroy (skill27Ball);
				GameObject.Destroy (skill27Ball2);
			});

		});
	}

	public void anim_event_skill_10_end ()
	{
		isAttacking = false;
	}

	/// <summary>
	/// Missile rain: caches two sets of impact points and plays "skill_12". The fire events launch
	/// visual missiles, and anim_event_skill_12_end schedules the damaging ones.
	/// </summary>
	public void playSkill_12 ()
	{
		if (skill_12_target_pos_arr_1 == null) {
			Transform tmp_trans = skill_about.Find ("skill_12");
			Transform[] trasArrayDir = tmp_trans.Find ("pos_arr_1").GetComponentsInChildren<Transform> ();
			Transform[] trasArrayDir2 = tmp_trans.Find ("pos_arr_2").GetComponentsInChildren<Transform> ();
			skill_12_target_pos_arr_1 = new Transform[trasArrayDir.Length - 1];
			skill_12_target_pos_arr_2 = new Transform[trasArrayDir2.Length - 1];
			int index = 0;
			for (var i = 0; i < trasArrayDir.Length; i++) {
				if ("pos_arr_1" != trasArrayDir [i].name) {
					skill_12_target_pos_arr_1 [index] = trasArrayDir [i];
					index++;
				}
			}
			index = 0;
			for (var i = 0; i < trasArrayDir2.Length; i++) {
				if ("pos_arr_2" != trasArrayDir2 [i].name) {
					skill_12_target_pos_arr_2 [index] = trasArrayDir2 [i];
					index++;
				}
			}
		}
		anim.Play ("skill_12");
	}

	public void fire_skill_12_daodan1 ()
	{
		fire_skill_12_daodan (0);
	}

	public void fire_skill_12_daodan2 ()
	{
		fire_skill_12_daodan (1);
	}

	public void fire_skill_12_daodan3 ()
	{
		fire_skill_12_daodan (2);
	}

	/// <summary>
	/// Launches a pair of decorative missiles from skill_10's launch points; they rise for 1 s and
	/// are destroyed without dealing damage.
	/// </summary>
	public void fire_skill_12_daodan (int idx_)
	{
		Vector3 tarPos = skill_10_spawn_pos_arr [idx_ * 2].position;
		Vector3 tarPos2 = skill_10_spawn_pos_arr [idx_ * 2 + 1].position;
		GameObject skill27_ball_1_pb = MyGameGolbal.skill_dao_dan_2_pb;
		GameObject skill27Ball = GameObject.Instantiate (skill27_ball_1_pb);
		GameObject skill27Ball2 = GameObject.Instantiate (skill27_ball_1_pb);
		skill27Ball.transform.position = tarPos;
		skill27Ball2.transform.position = tarPos2;
		skill27Ball.transform.DOMove (tarPos + new Vector3 (0f, 5f, 0f), 1f);
		skill27Ball2.transform.DOMove (tarPos2 + new Vector3 (0f, 5f, 0f), 1f);
		//释放音效
		AudioController.Play ("boss_7_shoot");
		
		MyGameGolbal.globalTimeline.Plan (1f, () => {
			GameObject.Destroy (skill27Ball);
			GameObject.Destroy (skill27Ball2);
		});
	}

	public void fire_skill_12_daodan_boom ()
	{

		DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);

		
		// The first set falls in turn, 0.1 s apart, and the second set starts 1.5 s later in the
		// same rhythm; all share one damage object.
		for (int i = 0; i < skill_12_target_pos_arr_1.Length; i++) {
			Transform tarPos = skill_12_target_pos_arr_1 [i];
			MyGameGolbal.globalTimeline.Plan (0.01f + 0.1f * i, () => {
				skill_12_boom_one (tarDamageObj, tarPos);
			});
		}
		MyGameGolbal.globalTimeline.Plan (1.5f, () => {
			if (this != null) {
				for (int i = 0; i < skill_12_target_pos_arr_2.Length; i++) {
					Transform tarPos = skill_12_target_pos_arr_2 [i];
					MyGameGolbal.globalTimeline.Plan (0.01f + 0.1f * i, () => {
						skill_12_boom_one (tarDamageObj, tarPos);
					});
				}
			}
		});
		
	}

	/// <summary>
	/// A missile falls 8 units onto the point in 0.5 s and is replaced by an explosion placed
	/// slightly below and right of the point.
	/// </summary>
	private void skill_12_boom_one (DamageObj tarDamageObj, Transform tarPos)
	{
		GameObject skillBall = GameObject.Instantiate (MyGameGolbal.skill_dao_dan_2_pb);
		skillBall.GetComponent<SpriteRenderer> ().flipY = true;
		skillBall.transform.position = tarPos.position + new Vector3 (0f, 8f, 0f);
		skillBall.transform.DOMove (tarPos.position, 0.5f).SetEase (Ease.Linear);
		

		MyGameGolbal.globalTimeline.Plan (0.5f, () => {
			GameObject.Destroy (skillBall);
			GameObject skill_27_boom = MyGameGolbal.skill_dao_dan_2_boom_pb;
			GameObject bulletBoom = UltimatePool.spawn (skill_27_boom);
			bulletBoom.GetComponent<PlayNormalAnim> ().playAnim ("boom");
			boss_skill_one_ball jsBoom = bulletBoom.GetComponent<boss_skill_one_ball> ();
			jsBoom.damageObj = tarDamageObj;
			bulletBoom.transform.position = tarPos.transform.position + new Vector3 (0.076f, -0.448f, 0f);
			Util.shakeCamera ("other_boom", "", 2);
			AudioController.Play ("fire_ball_bone");
		});
	}

	public void anim_event_skill_12_end ()
	{
		fire_skill_12_daodan_boom ();
		isAttacking = false;
	}

	/// <summary>
	/// Lightning from behind: plays the animation and arms place-ball skill 11. For id 11,
	/// playBossSkill_placeBall does not play "attack".
	/// </summary>
	public void playSkill_11 ()
	{
		if (skill_11_shine == null) {
			skill_11_shine = skill_about.Find ("skill_11").gameObject;
		}
		anim.Play ("skill_11");
		playBossSkill_placeBall (11);
	}

	public void fire_skill_11_start ()
	{
		skill_11_shine.SetActive (true);
	}
	//开始释放
	public void fire_skill_11 ()
	{
		is_boss_skill_place_ball_cast = 11;
		playBossSkill_placeBall_cast ();
	}

	public void fire_skill_11_over ()
	{
		skill_11_shine.SetActive (false);
	}

	public void anim_event_skill_11_end ()
	{
		isAttacking = false;
	}

	public void playSkill_13 ()
	{
		anim.Play ("skill_13");
	}

	public void end_skill_13 ()
	{
		isAttacking = false;
	}

	public void boss_9_change ()
	{
		if (prefab_Name == Monster_All_Pb.boss9) {
			AudioController.Play ("boss_9_change");
		}

	}

	public void boss_9_change_back ()
	{
		if (prefab_Name == Monster_All_Pb.boss9) {
			AudioController.Play ("boss_9_change_back");
		}

	}

	public void boss_9_dead ()
	{
		if (prefab_Name == Monster_All_Pb.boss9) {
			AudioController.Play ("boss_9_dead");
		}

	}

	/// <summary>
	/// Summon stance: the boss defends for 6 s and so takes zero-damage hits. Its summons appear
	/// 2.2 s in.
	/// </summary>
	public void playSkill_14 ()
	{
		anim.Play ("def");
		isDefIng = true;
		MyGameGolbal.globalTimeline.Plan (5.2f, () => {
			if (this != null && anim != null && !isDead) {
				anim.Play ("change_back");
			}
		});

		MyGameGolbal.globalTimeline.Plan (6f, () => {
			end_skill_14 ();
		});

		initSpawnPosArr ();
		if (skill_113_shine == null) {
			skill_113_shine = skill_about.Find ("spawn_now");
		}
		// The summon count grows by one per cast and is drawn again from 2–4 once it goes above 3.
		if (skill_14_spawn_monster_count > 3) {
			skill_14_spawn_monster_count = UnityEngine.Random.Range (2, 5);
		}
		List<int> rndIdxArr = ClacUtil.GetRandomArray (skill_14_spawn_monster_count, 0, 4);
		skill_14_spawn_monster_count++;
		MyGameGolbal.globalTimeline.Plan (2.2f, () => {
			if (skill_113_shine != null) {
				skill_113_shine.gameObject.SetActive (true);
				AudioController.Play ("boss_9_spawn");	
				MyGameGolbal.globalTimeline.Plan (2f, () => {
					if (this != null && skill_113_shine != null) {
						skill_113_shine.gameObject.SetActive (false);
					}
				});
			}

			MyGameGolbal.globalTimeline.Plan (1f, () => {
				AudioController.Play ("boss_9_spawn_2");
				
			});

			// Summons are launched from the start point with their collider off and no room
			// parent. They land with a bounce, play "change_back", and get AI and collider 0.8 s
			// later.
			for (int i = 0; i < rndIdxArr.Count; i++) {
				Vector3 tarPos = spawnEndPosArr [rndIdxArr [i]].position;
				GameObject monsterPb = Util.getMonsterPb (Monster_All_Pb.boss9_for_spawn);
				GameObject instance = UltimatePool.spawn (monsterPb);
				V_Monster vMonsterJs = instance.GetComponent<V_Monster> ();
				instance.GetComponent<Animator> ().Play ("spawn_enter_idle");
				instance.GetComponent<BoxCollider2D> ().enabled = false;
				vMonsterJs.setMonsterObj ((int)MonsterType.strongType, monsterObj.baseData.level, "null", "null", false, false, true);
				instance.transform.position = spawnStartPos.position;			
				instance.transform.DOMove (new Vector3 (tarPos.x, instance.transform.position.y + 0.6f, 0f), 0.4f).SetEase (Ease.OutCubic);
				MyGameGolbal.globalTimeline.Plan (0.3f, () => {
					if (instance != null) {
						instance.transform.DOMove (tarPos, 0.6f).SetEase (Ease.OutBounce);
						MyGameGolbal.globalTimeline.Plan (0.6f + UnityEngine.Random.Range (0.0f, 0.3f), () => {
							if (instance != null && !vMonsterJs.isDead) {
								vMonsterJs.anim.Play ("change_back");
								MyGameGolbal.globalTimeline.Plan (0.8f, () => {
									if (instance != null && !vMonsterJs.isDead) {
										vMonsterJs.ai.enabled = true;
										vMonsterJs.hurtBox.enabled = true;
									}
								});
								Transform spawn_shine = instance.transform.Find ("spawn_shine");
								if (spawn_shine != null) { 
									spawn_shine.gameObject.SetActive (true);
									MyGameGolbal.globalTimeline.Plan (1.6f, () => {
										if (spawn_shine != null) {
											spawn_shine.gameObject.SetActive (false);
										}
									});
								}
							}
						});
					}
				});
			}
		});
	}

	public void end_skill_14 ()
	{
		if (this != null && !isDead) {
			isDefIng = false;
			isAttacking = false;
			isHurting = false;
		}
	}

	/// <summary>
	/// Charge skill: a transformation with isDefIng set, so hits deal no damage. Then four charges
	/// 2 s apart, each ending 1.15 past the player, with a damaging box; the skill ends at 8 s and
	/// the flags clear 0.8 s after that.
	/// </summary>
	public void playSkill_15 ()
	{
		anim.Play ("change");
		isDefIng = true;
		MyGameGolbal.globalTimeline.Plan (1f, () => {
			if (skill_15_box == null) {
				skill_15_box = transform.Find ("skill_15_box").gameObject;
			}
			skill_15_box.SetActive (true);
			anim.Play ("front_run");
			boss_skill_one_ball jsBox = skill_15_box.GetComponent<boss_skill_one_ball> ();
			jsBox.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
			skill_15_move_once ();
			MyGameGolbal.globalTimeline.Plan (2f, () => {
				skill_15_move_once ();
			});
			MyGameGolbal.globalTimeline.Plan (4f, () => {
				skill_15_move_once ();
			});
			MyGameGolbal.globalTimeline.Plan (6f, () => {
				skill_15_move_once ();
			});
			MyGameGolbal.globalTimeline.Plan (8f, () => {
				skill_15_end ();
			});
		});
	}

	public void skill_15_move_once ()
	{
		if (this != null && !isDead) {
			reCheckDir ();
			Vector3 tarPos = MyGameGolbal.playerViewJs.box.transform.position;
			Vector3 rndPos = tarPos - (transform.position - tarPos).normalized * 1.15f;
			float moveTime = 1.0f;
			transform.DOMove (rndPos, moveTime).SetEase (Ease.Linear);
			AudioController.Play ("boss_9_run");
		}
	}

	public void skill_15_end ()
	{
		if (this != null && anim != null && !isDead) {
			anim.Play ("change_back");
			skill_15_box.SetActive (false);
			MyGameGolbal.globalTimeline.Plan (0.8f, () => {
				if (this != null && !isDead) {
					isDefIng = false;
					isAttacking = false;
					isHurting = false;
				}
			});
		}
	}

	/// <summary>
	/// Whirlwind: caches its damage box and plays "skill1_start"; skill_6_move_start runs the
	/// spins.
	/// </summary>
	private void playSkill_16 ()
	{
		if (skill_16_box == null) {
			skill_16_box = transform.Find ("skill_16_box").gameObject;
		}
		anim.Play ("skill1_start");
	}

	/// <summary>
	/// The box takes the action damage. Three 3 s moves toward and past the player start 2 s apart,
	/// so they overlap, and the attack flags clear at 6 s.
	/// </summary>
	public void skill_6_move_start ()
	{
		boss_skill_one_ball jsBox = skill_16_box.GetComponent<boss_skill_one_ball> ();
		jsBox.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
		skill_16_move_once ();
		MyGameGolbal.globalTimeline.Plan (2f, () => {
			skill_16_move_once ();
		});
		MyGameGolbal.globalTimeline.Plan (4f, () => {
			skill_16_move_once ();
		});
		MyGameGolbal.globalTimeline.Plan (6f, () => {
			skill_16_end ();
		});
	}

	private void skill_16_move_once ()
	{
		if (this != null && !isDead) {
			AudioController.Play ("boss_8_xuan_feng_zhan");
			Vector3 tarPos = MyGameGolbal.playerViewJs.box.transform.position;
			Vector3 rndPos = tarPos - (transform.position - tarPos).normalized * 1.15f;
			float moveTime = 3.0f;
			transform.DOMove (rndPos, moveTime).SetEase (Ease.Linear);
		}
	}

	public void skill_6_attack_once ()
	{
		skill_16_box.SetActive (true);
	}

	public void skill_6_attack_close ()
	{
		skill_16_box.SetActive (false);
	}

	private void skill_16_end ()
	{
		isAttacking = false;
		isHurting = false;
	}

	/// <summary>
	/// Summon from the attack order: arms the cast and shows the glow for 2 s. The count grows by
	/// one per cast, is drawn again from 2–3 once it reaches 3, and is forced to 1 for skill 18.
	/// </summary>
	public void playBossSkill_113 (int skill_id = 0)
	{
		is_boss_skill_113_cast = true;
		reCheckDir ();
		anim.Play ("attack");
		if (skill_113_spawn_monster_count >= 3) {
			skill_113_spawn_monster_count = UnityEngine.Random.Range (2, 4);
		}
		if (skill_id == 18) {
			skill_113_spawn_monster_count = 1;
		}
		if (skill_113_shine == null) {
			skill_113_shine = skill_about.Find ("spawn_now");
		}
		if (skill_113_shine != null) {
			skill_113_shine.gameObject.SetActive (true);
			MyGameGolbal.globalTimeline.Plan (2f, () => {
				if (this != null && skill_113_shine != null) {
					skill_113_shine.gameObject.SetActive (false);
				}
			});
		}
	}

	/// <summary>
	/// Places the summons directly on random landing points. The prefab name comes from the attack
	/// order's parameter, and each summon gets AI 0–0.6 s later. Boss8's clones are returned to the
	/// pool after 15 s if still present.
	/// </summary>
	public void playBossSkill_113_cast ()
	{  
		if (!is_boss_skill_113_cast) {
			return;
		}
		is_boss_skill_113_cast = false;
		initSpawnPosArr ();
		List<int> indexArr = ClacUtil.GetRandomArray (skill_113_spawn_monster_count, 0, 4);

		for (int i = 0; i < skill_113_spawn_monster_count; i++) {
			Vector3 tarPos = spawnEndPosArr [indexArr [i]].position; 
			GameObject monsterPb = Util.getMonsterPb ((Monster_All_Pb)System.Enum.Parse (typeof(Monster_All_Pb), skill_113_spawn_monster_pb));
			GameObject instance = UltimatePool.spawn (monsterPb);
			instance.transform.position = tarPos;
			V_Monster vMonsterJs = instance.GetComponent<V_Monster> ();
			bool isIn = false;
			if (isInRoom) {
				isIn = true;
				instance.transform.SetParent (transform.parent);
			}
			vMonsterJs.setMonsterObj ((int)MonsterType.strongType, monsterObj.baseData.level, "null", "null", false, isIn, true);
			vMonsterJs.GetComponent<Animator> ().Play ("idle");

			MyGameGolbal.globalTimeline.Plan (0.0f + UnityEngine.Random.Range (0.0f, 0.6f), () => {
				if (instance != null && !vMonsterJs.isDead) {
					instance.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled = true;
				}
			});
			Transform spawn_shine = instance.transform.Find ("spawn_shine");
			if (spawn_shine != null) { 
				spawn_shine.gameObject.SetActive (true);
				MyGameGolbal.globalTimeline.Plan (1.6f, () => {
					if (spawn_shine != null) {
						spawn_shine.gameObject.SetActive (false);
					}
				});
			}
			//boss8分身特殊处理
			if (vMonsterJs.prefab_Name == Monster_All_Pb.boss8_for_spawn) {
				MyGameGolbal.globalTimeline.Plan (15f, () => {
					if (instance != null) {
						UltimatePool.despawn (instance);
					}
				});
			}
		}
		skill_113_spawn_monster_count++;
    
	}

	/// <summary>
	/// Arms a projectile fan and picks the projectile for the skill id. Skill 17 uses its own four
	/// fixed points and four projectiles; the count is capped at 10.
	/// </summary>
	public void playBossSkill_flyBall (int skillId)
	{
		is_boss_skill_fly_ball_cast = true;
		reCheckDir ();
		anim.Play ("attack");
		if (skill_flyBall_pointArr == null) {
			Transform[] trasArrayDir = skill_about.Find ("skill_flyBall_pointArr").Find ("pos_arr").GetComponentsInChildren<Transform> ();
			skill_flyBall_pointArr = new Transform[trasArrayDir.Length - 1];
			int index = 0;
			for (var i = 0; i < trasArrayDir.Length; i++) {
				if ("pos_arr" != trasArrayDir [i].name) {
					skill_flyBall_pointArr [index] = trasArrayDir [i];
					index++;
				}
			}
		}
		if (skillId == 101) {
			skill_flyBall_pb = MyGameGolbal.skill_101_pb;
			is_boss_skill_fly_ball_skill_id = 101;
		} else if (skillId == 103) {
			skill_flyBall_pb = MyGameGolbal.skill_103_pb;
			is_boss_skill_fly_ball_skill_id = 103;
		} else if (skillId == 110) {
			skill_flyBall_pb = MyGameGolbal.skill_110_pb;
			is_boss_skill_fly_ball_skill_id = 110;
		} else if (skillId == 111) {
			skill_flyBall_pb = MyGameGolbal.skill_5_ball_pb;
			is_boss_skill_fly_ball_skill_id = 111;
		} else if (skillId == 117) {
			skill_flyBall_pb = MyGameGolbal.skill_117_pb;
			is_boss_skill_fly_ball_skill_id = 117;
		} else if (skillId == 123) {
			skill_flyBall_pb = MyGameGolbal.skill_gold_ball_1_pb;
			is_boss_skill_fly_ball_skill_id = 123;
		} else if (skillId == 17) {//boss8地刺
			if (skill_17_pointArr == null) {
				Transform[] trasArrayDir = skill_about.Find ("skill_17_point").GetComponentsInChildren<Transform> ();
				skill_17_pointArr = new Transform[trasArrayDir.Length - 1];
				int index = 0;
				for (var i = 0; i < trasArrayDir.Length; i++) {
					if ("skill_17_point" != trasArrayDir [i].name) {
						skill_17_pointArr [index] = trasArrayDir [i];
						index++;
					}
				}
			}
			skill_flyBall_pb = skill_17_boss8_men_pb;
			is_boss_skill_fly_ball_skill_id = 17;
			skill_flyBall_count = 4;
		}
		
		if (skill_flyBall_count > 10) {
			skill_flyBall_count = 10;
		}
	}

	private int skill_flyBall_count = 6;

	/// <summary>
	/// Fires the armed fan. Skill 17 uses points 0–3 and launches from the boss's position; the
	/// others pick skill_flyBall_count random points and launch from the body centre.
	/// </summary>
	public void playBossSkill_flyBall_cast ()
	{  
		if (!is_boss_skill_fly_ball_cast) {
			return;
		}
		is_boss_skill_fly_ball_cast = false;
		int type = 1; //0或者1一个时间
		List<int> indexArr;
		if (is_boss_skill_fly_ball_skill_id == 17) {
			AudioController.Play ("boss_8_xuan_feng_zhan");
			indexArr = new List<int>(4);
			indexArr.Add (0);
			indexArr.Add (1);
			indexArr.Add (2);
			indexArr.Add (3);
		} else {
			indexArr = ClacUtil.GetRandomArray (skill_flyBall_count, 0, skill_flyBall_pointArr.Length - 1);
		}
		
		DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);

		for (int i = 0; i < indexArr.Count; i++) {
			Vector3 tarPosTmp;
			float diffTime = 0.01f;
			if (type == 2) {
				diffTime = i * 0.1f + 0.01f;
			} else if (type == 1) {
				bool isOpenSO = true;
				// On map 999 about 30% of casts are silent, so many bosses do not stack sounds.
				if (MyGameGolbal.playerObj.getCurMapId () == 999 && UnityEngine.Random.Range (0, 100) < 30) {
					isOpenSO = false;
				}
				if (isOpenSO) {
					// One sound for every three balls: at indices 0 and 3.
					if (i == 0 || i == 3) { //一组两个只播放一次
						if (is_boss_skill_fly_ball_skill_id == 111) {
							AudioController.Play ("dian_cast_light_ball");
						} else if (is_boss_skill_fly_ball_skill_id == 117) {
							AudioController.Play ("ice_ball");
						} else if (is_boss_skill_fly_ball_skill_id == 123) {
							AudioController.Play ("gold_ball_1");
						} else {
							AudioController.Play ("flybat_shoot");
						}
					}
				}
			}

			if (is_boss_skill_fly_ball_skill_id == 17) {
				tarPosTmp = skill_17_pointArr [i].position;
			} else {
				tarPosTmp = skill_flyBall_pointArr [indexArr [i]].position;
			}
			MyGameGolbal.globalTimeline.Plan (diffTime, () => {
				if (this != null) {
					GameObject skillBall = UltimatePool.spawn (skill_flyBall_pb);
					boss_skill_one_ball script = skillBall.GetComponent<boss_skill_one_ball> ();
					script.damageObj = tarDamageObj;
					if (is_boss_skill_fly_ball_skill_id == 17) {
						skillBall.transform.position = transform.position;
					} else {
						skillBall.transform.position = blood.transform.position;
					}
					// Every ball flies 10 units away from its point over 3.4 s; one damage object
					// is shared by the whole fan.
					Vector3 endPosTmp2 = skillBall.transform.position - (tarPosTmp - skillBall.transform.position).normalized * 10f;
					skillBall.transform.DOMove (endPosTmp2, 3.4f).SetEase (Ease.Linear);
				}
			});

		}
		skill_flyBall_count++;
	}

	/// <summary>
	/// Arms a placed-hazard skill and sets its count and prefab. A count of 0 becomes the skill's
	/// start value and a count above the cap becomes the cap. For 102: the first cast uses 6, each
	/// cast adds one, and the count never goes past 10.
	/// </summary>
	public void playBossSkill_placeBall (int skillId)
	{
		is_boss_skill_place_ball_cast = skillId;

		reCheckDir ();
		if (is_boss_skill_place_ball_cast != 11) {
			anim.Play ("attack");
		}
		// The point array is built only once per instance: from the skill_106 container if 106 is
		// the first skill armed, otherwise from the generic container.
		if (skill_placeBall_pointArr == null) {
			Transform[] trasArrayDir;
			if (is_boss_skill_place_ball_cast == 106) {
				trasArrayDir = skill_about.Find ("skill_106").Find ("pos_arr").GetComponentsInChildren<Transform> ();
			} else {
				trasArrayDir = skill_about.Find ("skill_placeBall_pointArr").Find ("pos_arr").GetComponentsInChildren<Transform> ();
			}
			
			skill_placeBall_pointArr = new Transform[trasArrayDir.Length - 1];
			int index = 0;
			for (var i = 0; i < trasArrayDir.Length; i++) {
				if ("pos_arr" != trasArrayDir [i].name) {
					skill_placeBall_pointArr [index] = trasArrayDir [i];
					index++;
				}
			}
		}
		if (is_boss_skill_place_ball_cast == 102) { //普通障碍001
			if (skill_placeBall_count > 10) {
				skill_placeBall_count = 10;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 6;
			}
			skill_placeBall_pb = MyGameGolbal.skill_102_pb;
			AudioController.Play ("black_ball_open");
		} else if (is_boss_skill_place_ball_cast == 104) { //阻碍毒气
			if (skill_placeBall_count > 10) {
				skill_placeBall_count = 10;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 6;
			}
			skill_placeBall_pb = MyGameGolbal.skill_104_pb;
			AudioController.Play ("posion_fire_1");
		} else if (is_boss_skill_place_ball_cast == 106) { //冲向玩家
			if (skill_placeBall_count > 5) {
				skill_placeBall_count = 5;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 3;
			}
			skill_placeBall_pb = MyGameGolbal.skill_106_pb;
			AudioController.Play ("chong_qun");
		} else if (is_boss_skill_place_ball_cast == 116) { //en001
			if (skill_placeBall_count > 10) {
				skill_placeBall_count = 10;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 6;
			}
			skill_placeBall_pb = MyGameGolbal.skill_116_pb;
			AudioController.Play ("black_ball_open");
		} else if (is_boss_skill_place_ball_cast == 118) { //准心伤害
			if (skill_placeBall_count > 10) {
				skill_placeBall_count = 10;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 6;
			}
		} else if (is_boss_skill_place_ball_cast == 119) { //放毒
			if (skill_placeBall_count > 8) {
				skill_placeBall_count = 8;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 5;
			}
		} else if (is_boss_skill_place_ball_cast == 120) { //蜘蛛网
			if (skill_placeBall_count > 7) {
				skill_placeBall_count = 7;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 4;
			}
			skill_placeBall_pb = MyGameGolbal.skill_120_pb;
			AudioController.Play ("cast_web");
		} else if (is_boss_skill_place_ball_cast == 121 || is_boss_skill_place_ball_cast == 11) { //雷电后面的圈
			if (skill_placeBall_count > 10) {
				skill_placeBall_count = 10;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 6;
			}
		} else if (is_boss_skill_place_ball_cast == 122) { //从后方追赶8个 风
			if (skill_placeBall_count > 8) {
				skill_placeBall_count = 8;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 4;
			}
		} else if (is_boss_skill_place_ball_cast == 124) { //金色大球二
			if (skill_placeBall_count > 8) {
				skill_placeBall_count = 8;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 4;
			}
			skill_placeBall_pb = MyGameGolbal.skill_gold_ball_2_pb;
			AudioController.Play ("gold_ball_2");
		} else if (is_boss_skill_place_ball_cast == 125) { //苍蝇2001
			if (skill_placeBall_count > 8) {
				skill_placeBall_count = 8;
			} else if (skill_placeBall_count == 0) {
				skill_placeBall_count = 4;
			}
			skill_placeBall_pb = MyGameGolbal.skill_black_ball_4_pb;
			AudioController.Play ("skill_125_black_ball_4");
		}
	}

	/// <summary>
	/// Releases the armed hazard once and clears the latch. Most ids spawn their prefab at random
	/// points 0.2 s apart; 118, 119, 121/11 and 122 have their own sequences.
	/// </summary>
	public void playBossSkill_placeBall_cast ()
	{
		int skillId = 0;
		if (is_boss_skill_place_ball_cast == 0) {
			return;
		}
		skillId = is_boss_skill_place_ball_cast;
		is_boss_skill_place_ball_cast = 0;

		List<int> indexArr = ClacUtil.GetRandomArray (skill_placeBall_count, 0, skill_placeBall_pointArr.Length - 1);

		if (skillId != 118 && skillId != 119 && skillId != 121 && skillId != 11 && skillId != 122) {

			DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);

			for (int i = 0; i < indexArr.Count; i++) {
				float diffTime = i * 0.2f + 0.01f;
				var pos = skill_placeBall_pointArr [indexArr [i]].position;
				MyGameGolbal.globalTimeline.Plan (diffTime, () => {
					GameObject skill_zaji = UltimatePool.spawn (skill_placeBall_pb);
					boss_skill_one_ball script = skill_zaji.GetComponent<boss_skill_one_ball> ();
					script.damageObj = tarDamageObj;
					skill_zaji.transform.position = pos;
				});
			}
		} else if (skillId == 118) { //准心
			DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
			for (int i = 0; i < indexArr.Count; i++) {
				float diffTime = i * 0.2f + 0.01f;
				var pos = skill_placeBall_pointArr [indexArr [i]].position;
				MyGameGolbal.globalTimeline.Plan (diffTime, () => {
					GameObject zhunxin = UltimatePool.spawn (MyGameGolbal.skill_118_zhunxin);
					AudioController.Play ("dao_dan_suo_ding");
					zhunxin.transform.position = pos;
					MyGameGolbal.globalTimeline.Plan (1f, () => {
						GameObject bullet = UltimatePool.spawn (MyGameGolbal.skill_118_bullet);
						bullet.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 62.3f));
						bullet.transform.position = pos + new Vector3 (0f, 8f, 0f);
						bullet.transform.DOMove (pos + new Vector3 (0f, 0.1f, 0f), 0.4f);
						AudioController.Play ("dao_dan_fly");
						MyGameGolbal.globalTimeline.Plan (0.4f, () => {
							UltimatePool.despawn (zhunxin);
							UltimatePool.despawn (bullet);
							GameObject skill29Boom = UltimatePool.spawn (MyGameGolbal.skill_118_boom);
							skill29Boom.GetComponent<PlayNormalAnim> ().playAnim ("boom");
							boss_skill_one_ball jsBoss = skill29Boom.GetComponent<boss_skill_one_ball> ();
							jsBoss.damageObj = tarDamageObj;
							skill29Boom.transform.position = pos;
							Util.shakeCamera ("other_boom", "", 2);
							AudioController.Play ("fire_ball_bone");
						});
					});
				});
			}
		} else if (skillId == 119) { //放毒
			// Poison: a drop lands, a poison pool appears 0.3 s later, and the pool gets the
			// action's rate as a string.
			string sendStr = curAtkActionDamageObj.rate.ToString ();
			for (int i = 0; i < indexArr.Count; i++) {
				float diffTime = i * 0.2f + 0.01f;
				var pos = skill_placeBall_pointArr [indexArr [i]].position;
				MyGameGolbal.globalTimeline.Plan (diffTime, () => {
					GameObject skill29Ball = UltimatePool.spawn (MyGameGolbal.skill_119_bullet);
					skill29Ball.transform.position = pos;
					AudioController.Play ("posion_drop");
					MyGameGolbal.globalTimeline.Plan (0.3f, () => {
						GameObject skill27Floor = UltimatePool.spawn (MyGameGolbal.posion_floor_pb);
						boss_skill_one_ball script = skill27Floor.GetComponent<boss_skill_one_ball> ();
						script.sendStr = sendStr;
						skill27Floor.transform.position = pos;
						MyGameGolbal.globalTimeline.Plan (0.2f, () => {
							AudioController.Play ("posion_floor_ground");		
						});
					});
				});
			}
		} else if (skillId == 121 || skillId == 11) { //雷电从后面攻击
			AudioController.Play ("dian_shandianlian");
			DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);

			for (int i = 0; i < indexArr.Count; i++) {
				float diffTime = i * 0.3f + 0.01f;
				var pos = skill_placeBall_pointArr [indexArr [i]].position;
				MyGameGolbal.globalTimeline.Plan (diffTime, () => {
					if (this != null) {
						GameObject skill16Ball = UltimatePool.spawn (MyGameGolbal.skill_6_ball_pb);
						boss_skill_one_ball script = skill16Ball.GetComponent<boss_skill_one_ball> ();
						script.damageObj = tarDamageObj;
						if (skillId == 11) {
							skill16Ball.transform.position = skill_11_shine.transform.position;
						} else {
							skill16Ball.transform.position = blood.transform.position;
						}
						Vector3 tarPos = skill16Ball.transform.position - (pos - skill16Ball.transform.position).normalized * 10f;
						skill16Ball.transform.DOMove (tarPos, 3f).SetEase (Ease.Linear);
					}
				});
			}
		} else if (skillId == 122) { //风从后面攻击
			AudioController.Play ("boss_6_skill_feng");
			DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);

			for (int i = 0; i < indexArr.Count; i++) {
				float diffTime = i * 0.2f + 0.01f;
				var pos = skill_placeBall_pointArr [indexArr [i]].position;
				MyGameGolbal.globalTimeline.Plan (diffTime, () => {
					if (this != null) {
						GameObject skill_122 = UltimatePool.spawn (MyGameGolbal.skill_122_pb);
						boss_skill_one_ball script = skill_122.GetComponent<boss_skill_one_ball> ();
						script.damageObj = tarDamageObj;
						skill_122.transform.position = box.transform.position;
						Vector3 tarPos = skill_122.transform.position - (pos - skill_122.transform.position).normalized * 10f;
						skill_122.transform.DOMove (tarPos, 6f).SetEase (Ease.Linear);
					}
				});
			}
		}
		skill_placeBall_count++;
	}

	/// <summary>
	/// Arms a row attack and caches three rows of points. Skills 108, 109 and 112 set the staggered
	/// mode.
	/// </summary>
	public void playBossSkill_lineBall (int skillId)
	{
		is_boss_skill_line_ball_cast = skillId;
		reCheckDir ();
		anim.Play ("attack");
		if (skill_lineBall_pointArr_1 == null) {
			Transform tmpTran = skill_about.Find ("skill_lineBall_pointArr");
			Transform[] trasArrayDir = tmpTran.Find ("pos_arr_1").GetComponentsInChildren<Transform> ();
			Transform[] trasArrayDir2 = tmpTran.Find ("pos_arr_2").GetComponentsInChildren<Transform> ();
			Transform[] trasArrayDir3 = tmpTran.Find ("pos_arr_3").GetComponentsInChildren<Transform> ();
			skill_lineBall_pointArr_1 = new Transform[trasArrayDir.Length - 1];
			skill_lineBall_pointArr_2 = new Transform[trasArrayDir2.Length - 1];
			skill_lineBall_pointArr_3 = new Transform[trasArrayDir3.Length - 1];
			int index = 0;
			for (var i = 0; i < trasArrayDir.Length; i++) {
				if ("pos_arr_1" != trasArrayDir [i].name) {
					skill_lineBall_pointArr_1 [index] = trasArrayDir [i];
					index++;
				}
			}
			index = 0;
			for (var i = 0; i < trasArrayDir2.Length; i++) {
				if ("pos_arr_2" != trasArrayDir2 [i].name) {
					skill_lineBall_pointArr_2 [index] = trasArrayDir2 [i];
					index++;
				}
			}
			index = 0;
			for (var i = 0; i < trasArrayDir3.Length; i++) {
				if ("pos_arr_3" != trasArrayDir3 [i].name) {
					skill_lineBall_pointArr_3 [index] = trasArrayDir3 [i];
					index++;
				}
			}
		}

		if (is_boss_skill_line_ball_cast == 108) {//3001 行走球偏挑战
			skill_lineBall_pb = MyGameGolbal.skill_108_pb;
			is_boss_skill_line_ball_type = 2;
			AudioController.Play ("zhuaji_open");
		} else if (is_boss_skill_line_ball_cast == 109) {//4001 飞猪偏挑战
			skill_lineBall_pb = MyGameGolbal.skill_109_pb;
			is_boss_skill_line_ball_type = 2;
		} else if (is_boss_skill_line_ball_cast == 112) {//6001 red闪电偏挑战
			skill_lineBall_pb = MyGameGolbal.skill_7_little_boos_pb;
			is_boss_skill_line_ball_type = 2;
		}

	}

	private int is_boss_skill_line_ball_type = 1;//0或者1一个时间

	/// <summary>
	/// For each index of row 1, one projectile is spawned on each of the three rows at the same
	/// time, so rows 2 and 3 need at least as many points as row 1. Only row 1 plays sounds.
	/// </summary>
	public void playBossSkill_lineBall_cast ()
	{
		int skillId = 0;
		if (is_boss_skill_line_ball_cast == 0) {
			return;
		}
		skillId = is_boss_skill_line_ball_cast;
		is_boss_skill_line_ball_cast = 0;

		DamageObj tarDamageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);

		for (int i = 0; i < skill_lineBall_pointArr_1.Length; i++) {
			float diffTime = 0.01f;
			float maxDiff = 0.3f;
			if (skillId == 109) {
				maxDiff = 0.16f;
			} else if (skillId == 112) {
				maxDiff = 0.22f;
			} else if (skillId == 108) {
				maxDiff = 0.30f;
			}
			// In staggered mode the columns fire one after another: for skill 109 (0.16 s apart)
			// column 3 fires at 0.49 s.
			if (is_boss_skill_line_ball_type == 2) {
				diffTime = i * maxDiff + 0.01f;
			}

			
			var tarPosTmp1 = skill_lineBall_pointArr_1 [i].position;
			MyGameGolbal.globalTimeline.Plan (diffTime, () => {
				if (this != null) {
					playBossSkill_lineBall_One (skillId, tarPosTmp1, true, tarDamageObj);
				}
			});

			var tarPosTmp2 = skill_lineBall_pointArr_2 [i].position;
			MyGameGolbal.globalTimeline.Plan (diffTime, () => {
				if (this != null) {
					playBossSkill_lineBall_One (skillId, tarPosTmp2, false, tarDamageObj);
				}
			});
			var tarPosTmp3 = skill_lineBall_pointArr_3 [i].position;
			MyGameGolbal.globalTimeline.Plan (diffTime, () => {
				if (this != null) {
					playBossSkill_lineBall_One (skillId, tarPosTmp3, false, tarDamageObj);
				}
			});
		}
	
	}

	/// <summary>
	/// Spawns one projectile of a row. Skill 112 is raised 1.1 units. Skill 108 is tilted 30
	/// degrees toward the facing, and a second one tilted the other way follows 0.16 s later.
	/// </summary>
	public void playBossSkill_lineBall_One (int skillId, Vector3 tarPos, bool isPlaySound, DamageObj dj)
	{
		GameObject skillBall = UltimatePool.spawn (skill_lineBall_pb);
		boss_skill_one_ball js = skillBall.GetComponent<boss_skill_one_ball> ();
		js.damageObj = dj;
		if (skillId == 112) {
			skillBall.transform.position = tarPos + new Vector3 (0f, 1.1f, 0f);
		} else {
			skillBall.transform.position = tarPos;
		}
		
		float angelFix = -30f;
		if (curImgDir == "right") {
			angelFix = 30f;
		}
		if (skillId == 108) {
			skillBall.transform.rotation = Quaternion.Euler (0f, 0f, angelFix);
			if (isPlaySound) {
				AudioController.Play ("zhua_ji");
			}
			MyGameGolbal.globalTimeline.Plan (0.16f, () => {
				if (this != null) {
					if (isPlaySound) {
						AudioController.Play ("zhua_ji");
					}
					GameObject skillBall2 = UltimatePool.spawn (skill_lineBall_pb);
					boss_skill_one_ball js2 = skillBall2.GetComponent<boss_skill_one_ball> ();
					js2.damageObj = dj;
					skillBall2.transform.position = tarPos;
					skillBall2.transform.rotation = Quaternion.Euler (0f, 0f, -angelFix);
				}
			});
			
		} else if (skillId == 109) {
			if (isPlaySound) {
				AudioController.Play ("yao_ji");		
			}
		} else if (skillId == 112) {
			if (isPlaySound) {
				AudioController.Play ("dian_line_shine");		
			}
		}
	}

	/// <summary>
	/// Full heal, usable once per life: it arms only when health is at half or below. Otherwise
	/// only the animation plays.
	/// </summary>
	public void playSkill_105 (int skillId)
	{
		reCheckDir ();
		anim.Play ("attack");
		if ((int)monsterObj.curHp <= (int)monsterObj.maxHp * 0.5f && !is_boss_skill_105_has_use) {
			is_boss_skill_105_has_use = true;
		} else {
			return;
		}
		
		is_boss_skill_105_cast = true;
	}

	/// <summary>
	/// Heals by max health, shows the value and scales the bar again.
	/// </summary>
	public void playSkill_105_cast ()
	{
		if (!is_boss_skill_105_cast) {
			return;
		}
		is_boss_skill_105_cast = false;
		GameObject skill25_daodan = UltimatePool.spawn (MyGameGolbal.skill_105_pb);
		skill25_daodan.transform.SetParent (transform);
		skill25_daodan.transform.localPosition = box.transform.localPosition;
		AudioController.Play ("monster_heal");
		int heal_val = (int)monsterObj.maxHp;
		DamageObj damageObj = new DamageObj ((int)DamageType.cast, heal_val);
		NumberUtil.showDamage (this.gameObject, box.transform.position, damageObj, blood.transform.position);
		monsterObj.changeHp (heal_val);
		NumberUtil.changeHpBar ((float)(int)monsterObj.curHp / (float)(int)monsterObj.maxHp, baseHpBarWidth1, baseHpBarWidth2, hpBarSp, hpBarFlipSp, isFlip);
	}

	/// <summary>
	/// Life drain used by an animation event: heals ceil(max health × attack_sp_value), so 2000
	/// with 0.05 heals 100.
	/// </summary>
	public void suck_blood_now ()
	{
		if (suck_blood_pos == null) {
			suck_blood_pos = transform.Find ("suck_blood_pos");
		}
		GameObject bulletObj = UltimatePool.spawn (MyGameGolbal.monster_heal_pb_2);
		bulletObj.transform.SetParent (transform);
		bulletObj.transform.localPosition = suck_blood_pos.localPosition;
		bulletObj.GetComponent<PlayNormalAnim> ().playAnim ();
		AudioController.Play ("monster_heal");
		int heal_val = Mathf.CeilToInt ((int)monsterObj.maxHp * Convert.ToSingle (monsterSpRoot.attack_sp_value, System.Globalization.CultureInfo.InvariantCulture));
		DamageObj damageObj = new DamageObj ((int)DamageType.cast, heal_val);
		NumberUtil.showDamage (this.gameObject, box.transform.position, damageObj, blood.transform.position);
		monsterObj.changeHp (heal_val);
		NumberUtil.changeHpBar ((float)(int)monsterObj.curHp / (float)(int)monsterObj.maxHp, baseHpBarWidth1, baseHpBarWidth2, hpBarSp, hpBarFlipSp, isFlip);
	}

	/// <summary>
	/// Poison spray: arms the spray, which is attached to the boss's body and faces left or right
	/// at the attack frame.
	/// </summary>
	public void playSkill_107 (int skillId)
	{
		
		reCheckDir ();
		anim.Play ("attack");
		is_boss_skill_107_cast = true;
	}

	public void playSkill_107_cast ()
	{
		if (!is_boss_skill_107_cast) {
			return;
		}
		is_boss_skill_107_cast = false;
		GameObject skillSpray = UltimatePool.spawn (MyGameGolbal.skill_107_pb);
		skillSpray.transform.SetParent (transform);
		skillSpray.transform.localPosition = blood.transform.localPosition;
		if (curImgDir == "left") {
			skillSpray.transform.rotation = Quaternion.Euler (0, 0, 90f);
		} else {
			skillSpray.transform.rotation = Quaternion.Euler (0, 0, -90f);
			
		}
		boss_skill_one_ball js = skillSpray.GetComponent<boss_skill_one_ball> ();
		js.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
		AudioController.Play ("posion_fire_long");
	}

	/// <summary>
	/// Arms the five-way fan that the next enableShootAttack fires. The hunter plays its own
	/// animation for it.
	/// </summary>
	public void playBossSkill_115 ()
	{
		reCheckDir ();
		if (prefab_Name == Monster_All_Pb.hunter) {
			anim.Play ("attack_skill");
		} else {
			anim.Play ("attack");
		}
		is_boss_skill_115_cast = true;
		initSkill115Point ();
	}

	/// <summary>
	/// The fan targets are the "point5" children of five rows under skill_lineBall_pointArr.
	/// </summary>
	private void initSkill115Point ()
	{
		if (skill_115_tar_pointArr == null) {
			skill_115_tar_pointArr = new Transform[5];
			Transform tmpTran = skill_about.Find ("skill_lineBall_pointArr");
			skill_115_tar_pointArr [0] = tmpTran.Find ("pos_arr_1").Find ("point5");
			skill_115_tar_pointArr [1] = tmpTran.Find ("pos_arr_2").Find ("point5");
			skill_115_tar_pointArr [2] = tmpTran.Find ("pos_arr_3").Find ("point5");
			skill_115_tar_pointArr [3] = tmpTran.Find ("pos_arr_4").Find ("point5");
			skill_115_tar_pointArr [4] = tmpTran.Find ("pos_arr_5").Find ("point5");
		}
	}

	/// <summary>
	/// Pull skill: a glow appears, and 1 s later the player is moved to the skill point unless the
	/// game is over. The attack then ends without an animation event.
	/// </summary>
	public void playSkill_126 ()
	{  
		reCheckDir ();
		if (skill_126_fly_point == null) {
			skill_126_fly_point = skill_about.Find ("skill_126_point");
			skill_126_fly_point_2 = skill_126_fly_point.Find ("skill_126_point_2");
		}
		GameObject shine = UltimatePool.spawn (MyGameGolbal.skill_126_shine_pb);
		shine.transform.position = skill_126_fly_point_2.position;
		shine.GetComponent<PlayNormalAnim> ().playAnim ();
		AudioController.Play ("skill_126");
		MyGameGolbal.globalTimeline.Plan (1f, () => {
			if (!MyGameGolbal.isGameOver) {
				MyGameGolbal.playerView.transform.position = skill_126_fly_point.position;
			}
			isAttacking = false;
		});
	}

	/// <summary>
	/// Plays "skill1"; variant 1271 also arms the five-way fan.
	/// </summary>
	public void playSkill_127 (int skill_id)
	{
		reCheckDir ();
		anim.Play ("skill1");
		if (skill_id == 1271) {
			is_boss_skill_115_cast = true;
			initSkill115Point ();
		}
	}


	/// <summary>
	/// Forces a defensive stance, subject to the prefab list and the five-per-life limit in
	/// checkDefNow.
	/// </summary>
	public void playSkill_128 ()
	{
		reCheckDir ();
		checkDefNow (true);
	}

	/// <summary>
	/// Delayed skill: at 45% health or less it runs the skill id stored by attackNow; with max 1000
	/// that means 450 or less. Above that the attack simply ends.
	/// </summary>
	public void playSkill_129 ()
	{
		if ((int)monsterObj.curHp <= (int)monsterObj.maxHp * 0.45f) {	
			useSkillNow (skill_129_use_skill_id);
		} else {
			isAttacking = false;
		}
	}

	/// <summary>
	/// Percentage heal, normally reached through skill129. It arms the heal released at the attack
	/// frame.
	/// </summary>
	public void playSkill_130 ()
	{  
		reCheckDir ();
		anim.Play ("attack");
		is_boss_skill_130_cast = true;
	}

	/// <summary>
	/// Heals ceil(max health × skill_129_val), so 5000 with 0.2 heals 1000; the value comes from
	/// the last skill129 entry.
	/// </summary>
	public void playSkill_130_cast ()
	{
		if (!is_boss_skill_130_cast) {
			return;
		}
		is_boss_skill_130_cast = false;
		GameObject skill25_daodan = UltimatePool.spawn (MyGameGolbal.skill_105_pb);
		skill25_daodan.transform.SetParent (transform);
		skill25_daodan.transform.localPosition = box.transform.localPosition;
		AudioController.Play ("monster_heal");
		int heal_val = Mathf.CeilToInt ((int)monsterObj.maxHp * skill_129_val);
		DamageObj damageObj = new DamageObj ((int)DamageType.cast, heal_val);
		NumberUtil.showDamage (this.gameObject, box.transform.position, damageObj, blood.transform.position);
		monsterObj.changeHp (heal_val);
		NumberUtil.changeHpBar ((float)(int)monsterObj.curHp / (float)(int)monsterObj.maxHp, baseHpBarWidth1, baseHpBarWidth2, hpBarSp, hpBarFlipSp, isFlip);
	}

	/// <summary>
	/// Draining aura: the damage box grows from 0 to 3.2 over 1 s at 0.5, 1.5, 2.5 and 3.5 s. From
	/// 1.5 s to 4.5 s the boss heals four times, and everything is switched off at 4.5 s.
	/// </summary>
	public void playSkill_201 ()
	{
		if (skill_201_box == null) {
			skill_201_box = skill_about.Find ("skill201").Find ("skill_201_damage_box");
			skill_201_shine = skill_about.Find ("skill201").Find ("shine").gameObject;
		}
		reCheckDir ();
		anim.Play ("skill_201");
		boss_skill_one_ball jsBox = skill_201_box.GetComponent<boss_skill_one_ball> ();
		jsBox.damageObj = new DamageObj ((int)curAtkActionDamageObj.damageType, (int)curAtkActionDamageObj.damage);
		skill_201_box.gameObject.SetActive (true);
		skill_201_shine.SetActive (true);

		MyGameGolbal.globalTimeline.Plan (0.5f, () => {
			anim_event_skill_201_one ();
		});
		MyGameGolbal.globalTimeline.Plan (1.5f, () => {
			skill_201_suck_blood ();

			anim_event_skill_201_one ();
		});
		MyGameGolbal.globalTimeline.Plan (2.5f, () => {
			skill_201_suck_blood ();

			anim_event_skill_201_one ();
		});
		MyGameGolbal.globalTimeline.Plan (3.5f, () => {
			skill_201_suck_blood ();

			anim_event_skill_201_one ();
		});
		MyGameGolbal.globalTimeline.Plan (4.5f, () => {
			skill_201_suck_blood ();
			anim_event_skill_201_end ();
		});
	}

	public void skill_201_suck_blood ()
	{
		if (this != null && !isDead) {
			// Each drain heals 1.5% of max health, rounded up: 3000 gives 45.
			int heal_val = Mathf.CeilToInt ((int)monsterObj.maxHp * 0.015f);
			DamageObj damageObj = new DamageObj ((int)DamageType.cast, heal_val);
			NumberUtil.showDamage (this.gameObject, box.transform.position, damageObj, blood.transform.position);
			monsterObj.changeHp (heal_val);
			NumberUtil.changeHpBar ((float)(int)monsterObj.curHp / (float)(int)monsterObj.maxHp, baseHpBarWidth1, baseHpBarWidth2, hpBarSp, hpBarFlipSp, isFlip);
		}
	}

	public void anim_event_skill_201_one ()
	{
		if (this != null) {
			// A dead boss stops the pulses and hides the glow instead of growing the box.
			if (!isDead) {
				skill_201_box.localScale = Vector3.zero;
				skill_201_box.DOScale (new Vector3 (3.2f, 3.2f, 1f), 1f);
			} else {
				AudioController.Play ("monster_heal");
				skill_201_shine.SetActive (false);
				skill_201_box.localScale = Vector3.zero;
			}
		}
	}

	public void anim_event_skill_201_end ()
	{
		if (this != null) {
			skill_201_shine.SetActive (false);
			skill_201_box.gameObject.SetActive (false);
			skill_201_box.localScale = Vector3.zero;
		}
	}

	public void skill_201_anim_end ()
	{
		isAttacking = false;
	}

	/// <summary>
	/// Footstep animation event: shakes the camera and plays the footstep sound for boss1 or
	/// boss2/boss8.
	/// </summary>
	public void anim_event_boss_move_shake ()
	{
		Util.shakeCamera ("boss_move", "", 2);
		if (prefab_Name == Monster_All_Pb.boss1) {
			AudioController.Play ("boss1_move");
		} else if (prefab_Name == Monster_All_Pb.boss2 || prefab_Name == Monster_All_Pb.boss8) {
			AudioController.Play ("boss2_move");
		}
	}

	/// <summary>
	/// Wires boss-only objects. Big bosses get their dash and leap boxes if present, and every
	/// boss, little ones included, needs a "block_about" child with shield bars and a shield
	/// effect.
	/// </summary>
	private void bossInit ()
	{
		if (isBoss ()) {
			if (!isLittleBoss ()) {
		
				Transform tmp = skill_about.Find ("skill_2_box");
				if (tmp != null) {
					skill_2_box = tmp.gameObject;
				}
				tmp = skill_about.Find ("skill_4_box");
				if (tmp != null) {
					skill_4_box = tmp.gameObject;
				}
				
			}
			Transform block_about = transform.Find ("block_about");
			blockHpBar = block_about.Find ("blockHpBar").gameObject;
			blockHpBarSp = blockHpBar.GetComponent<SpriteRenderer> ();
			blockHpBarSp.sortingLayerName = "live_idx";
			blockHpBarFlip = block_about.Find ("blockHpBarFlip").gameObject;
			blockHpBarFlipSp = blockHpBarFlip.GetComponent<SpriteRenderer> ();
			blockHpBarFlipSp.sortingLayerName = "live_idx";
			block_effect = block_about.Find ("block_effect").gameObject;
			block_effect_sp = block_effect.GetComponent<ParticleSystemRenderer> ();
		}
	}
}
