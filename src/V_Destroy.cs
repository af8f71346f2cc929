/*
 * Runs a destructible scene object such as a box, cup or vehicle. Start collects its child
 * transforms, colliders and sprites, builds a DestroyObj holding hp and drop keys, and calls reset
 * to arm it. Trigger hits go from OnTriggerEnter2D to hurtNow and then changeHpNow, which lowers
 * hp, turns on smoke and fire effects through playAnim, and calls deadNow once hp reaches zero.
 * deadNow turns off colliders, plays the death animation and explosions, generates drops, may
 * spawn monsters after a delay and checks achievements. Cups die on player contact instead, and
 * boom cars ignore hits here and are detonated from outside through playAnim and deadNow.
 */
using UnityEngine;
using System.Collections.Generic;
using UltimatePooling;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class V_Destroy : MonoBehaviour {
    /// <summary>
    /// Selects the component layout in Start (cups keep sprite and Animator on the root, others on
    /// an "img" child), the drop group key, the death sound and the achievement type.
    /// </summary>
    public Destroy_All_Pb prefab_Name;
    /// <summary>
    /// Built in Start from destroyKey, the group key and specialDropKey; holds curHp, maxHp and the
    /// drop data for this object.
    /// </summary>
    public DestroyObj destroyObj;
    /// <summary>
    /// When true, deadNow hides the "box" child looked up in Start, so such objects need that
    /// child.
    /// </summary>
    public bool isDeadCloseBox;
    /// <summary>
    /// Read by V_Destroy_Anim_Event to move the dead sprite onto a floor sorting layer.
    /// </summary>
    public bool isDeadToFloor;
    /// <summary>
    /// Set when hp reaches zero or a cup breaks; hurtNow ignores hits while it is true, and reset
    /// clears it.
    /// </summary>
    [HideInInspector] public bool isDead;
    /// <summary>
    /// Child "blood" transform, used as the hit point for damage numbers, hit effects and spawned
    /// monsters; Start requires it to exist.
    /// </summary>
    [HideInInspector] public GameObject blood;
    [HideInInspector] public Transform dropPoint;
    [HideInInspector] public Transform dropPointStart;
    [HideInInspector] public Transform dropPointEnd;
    /// <summary>
    /// Explosion prefab spawned up to three times in sequence when a boomCar dies; other types use
    /// the global boom prefabs.
    /// </summary>
    public GameObject boom_3_for_destroy_pb;

    /// <summary>
    /// Sprite material captured in Start and passed to Util.setHurtColor when there is no white
    /// overlay child.
    /// </summary>
    Material materialInit;
    Animator anim;

    /// <summary>
    /// Starts true so OnTriggerEnter2D ignores contacts until Start has run reset.
    /// </summary>
    private bool isIniting = true;
    private Transform childBox;
    private BoxCollider2D box;
    private PolygonCollider2D boxP;

    [HideInInspector] public PolyNavObstacle boxOB;
    [HideInInspector] public SortLiveUtil mySortLiveUtil;
    [HideInInspector] public SpriteRenderer sp;
    /// <summary>
    /// World position of the sprite at Start, passed to ShakeUtil.Shake on each hit as the rest
    /// point.
    /// </summary>
    private Vector3 spInitPos;

    private GameObject hpBar;
    private GameObject hpBarFlip;
    private SpriteRenderer hpBarSp;
    private SpriteRenderer hpBarFlipSp;
    /// <summary>
    /// Hp bar widths at full health; hurtNow passes them with the hp ratio to
    /// NumberUtil.changeHpBar.
    /// </summary>
    private float baseHpBarWidth1;
    private float baseHpBarWidth2;

    /// <summary>
    /// Taken from the sign of localScale.x in Start and passed with both hp bars to
    /// NumberUtil.changeHpBar.
    /// </summary>
    [HideInInspector] public bool isFlip;
    public string destroyKey;
    /// <summary>
    /// Special drop key handed to DestroyObj; the literal "null" is the default.
    /// </summary>
    public string specialDropKey = "null";

    //是否是炸弹车
    public bool isBoomCar;

    /// <summary>
    /// Number of monsters spawned on death; deadNow sets it to 1 when the spawnMonsterRate roll
    /// succeeds.
    /// </summary>
    [Range(0, 6)]
    public int deadSpwanCount;
    /// <summary>
    /// Monster type to spawn; zuobianFeiZombie instead draws each monster from the area's
    /// pb_monster_key list.
    /// </summary>
    public Monster_All_Pb deadSpawnPb;

    // 下面变量都是需要动态查找的，因为有可能某些prefab上没有这些transform
    private Transform boom_point_1;
    private Transform boom_point_2;
    private Transform boom_point_3;
    private Transform fire2;
    private Transform fire3;
    private Transform smoke1;
    private Transform whiteTransform;
    private SpriteRenderer whiteSp;
    private Transform img;


    void Start() {
        // Cups carry the SpriteRenderer and Animator on the root; every other type needs an "img"
        // child holding them.
        if (this.prefab_Name == Destroy_All_Pb.cup) {
            this.sp = this.GetComponent<SpriteRenderer>();
            this.anim = this.GetComponent<Animator>();
        } else {
            this.img = this.transform.Find("img");
            this.sp = this.img.GetComponent<SpriteRenderer>();
            this.anim = this.img.GetComponent<Animator>();
        }
        this.spInitPos = this.sp.transform.position;
        // Optional "white_my" overlay under the sprite; when it is present, hits flash it instead
        // of tinting the material.
        this.whiteTransform = this.sp.transform.Find("white_my");
        if (this.whiteTransform != null) {
            this.whiteSp = this.whiteTransform.GetComponent<SpriteRenderer>();
        }
        this.materialInit = this.sp.material;
        this.childBox = this.transform.Find("box");
        this.box = this.GetComponent<BoxCollider2D>();
        this.boxP = this.GetComponent<PolygonCollider2D>();
        this.boxOB = this.GetComponentInChildren<PolyNavObstacle>();

        //排序相关
        this.mySortLiveUtil = this.GetComponent<SortLiveUtil>();


        this.boom_point_1 = this.transform.Find("boom_point_1");
        this.boom_point_2 = this.transform.Find("boom_point_2");
        this.boom_point_3 = this.transform.Find("boom_point_3");
        this.fire2 = this.transform.Find("fire2");
        this.fire3 = this.transform.Find("fire3");
        this.smoke1 = this.transform.Find("smoke1");

        // 火车没有hpBar暂时
        if (this.transform.Find("hpBar") != null) {
            // An hpBarFlip child is expected whenever hpBar exists.
            this.hpBar = this.transform.Find("hpBar").gameObject;
            this.hpBarSp = this.hpBar.GetComponent<SpriteRenderer>();
            this.hpBarFlip = this.transform.Find("hpBarFlip").gameObject;
            this.hpBarFlipSp = this.hpBarFlip.GetComponent<SpriteRenderer>();
            this.baseHpBarWidth1 = this.hpBarSp.size.x;
            this.baseHpBarWidth2 = this.hpBarFlipSp.size.x;
        }


        // The "blood" child must exist, since its gameObject is read without a null check.
        this.blood = this.transform.Find("blood").gameObject;
        if (this.transform.Find("drop_point") != null) {
            this.dropPoint = this.transform.Find("drop_point");
        }
        if (this.transform.Find("dropPointStart") != null) {
            this.dropPointStart = this.transform.Find("dropPointStart");
        }
        if (this.transform.Find("dropPointEnd") != null) {
            this.dropPointEnd = this.transform.Find("dropPointEnd");
        }

        // 销毁物的几种索引，
        // 1destroyKey:暴击概率的获取索引（V_Destroy 组件的destroyKey 属性,否则就是prefab_Name 对应的默认值）
        // 2groupKey ：掉落组获取掉落物的key（按prefab_Name 取当前区域配置）
        // 3specialDropKey: 获取特殊物品掉落
        if (string.IsNullOrEmpty(this.destroyKey)) {
            // A null or empty key falls back to the prefab name plus "_a". For example, car becomes
            // "car_a". This key picks the crit rate.
            this.destroyKey = prefab_Name.ToString() + "_a";
        }
        // Picks the drop group from the current area config by type: cars, trains and food cars
        // share the car key, and any prefab_Name not listed keeps an empty key.
        string groupKey = string.Empty;
        if (this.prefab_Name == Destroy_All_Pb.car || this.prefab_Name == Destroy_All_Pb.train) {
            groupKey = MyGameGolbal.cur_area_set_base.drop_destroy_car_key;
        } else if (this.prefab_Name == Destroy_All_Pb.woodBox || this.prefab_Name == Destroy_All_Pb.oil || this.prefab_Name == Destroy_All_Pb.rubbish || this.prefab_Name == Destroy_All_Pb.sell_ticket) {
            groupKey = MyGameGolbal.cur_area_set_base.drop_destroy_box_key;
        } else if (this.prefab_Name == Destroy_All_Pb.foodCar) {
            groupKey = MyGameGolbal.cur_area_set_base.drop_destroy_car_key;
        } else if (this.prefab_Name == Destroy_All_Pb.boomCar) {
            groupKey = MyGameGolbal.cur_area_set_base.drop_destroy_boomCar_key;
        } else if (this.prefab_Name == Destroy_All_Pb.cup) {
            groupKey = MyGameGolbal.cur_area_set_base.drop_destroy_cup_key;
        }

        this.destroyObj = new DestroyObj(this.destroyKey, groupKey, specialDropKey);

        // 记录盒子的一些状态（被销毁之前）
        if (this.transform.localScale.x > 0) {
            this.isFlip = false;
        } else if (this.transform.localScale.x < 0) {
            this.isFlip = true;
        }

        // reset turns the colliders back on, plays the idle animation and clears isIniting, so
        // triggers only count from this point.
        reset();

        // 加入车的队列
        if (this.prefab_Name == Destroy_All_Pb.car || this.prefab_Name == Destroy_All_Pb.boomCar || this.prefab_Name == Destroy_All_Pb.train || this.prefab_Name == Destroy_All_Pb.foodCar) {
            MyGameGolbal.allCarList.Add(this);
        }
    }

    /// <summary>
    /// Returns the object to its live state. It leaves hp, the hp bars and the effect children as
    /// they are.
    /// </summary>
    public void reset() {
        this.isDead = false;
        if (this.anim != null) {
            // With blood_level above 1, names containing car_2, car_3 or car_4 use the idle_hexie
            // clip; deadNow uses the same rule to pick dead_hexie.
            if (Build_Set.blood_level > 1) {
                if (this.name.IndexOf("car_2") >= 0 || this.name.IndexOf("car_3") >= 0 || this.name.IndexOf("car_4") >= 0) {
                    this.anim.Play("idle_hexie");
                } else {
                    this.anim.Play("idle");
                }
            } else {
                this.anim.Play("idle");
            }
        }
        if (this.box != null) {
            this.box.enabled = true;
        }
        if (this.boxP != null) {
            this.boxP.enabled = true;
        }
        if (this.boxOB != null) {
            this.boxOB.enabled = true;
        }
        if (this.whiteTransform != null) {
            this.whiteTransform.gameObject.SetActive(false);
        }
        this.isIniting = false;
    }

    // 改变血量
    void changeHpNow(int damage, GameObject atkObj) {
        this.destroyObj.curHp += damage;
        if (this.destroyObj.curHp <= 0) {
            this.destroyObj.curHp = 0;
            this.isDead = true;
            deadNow(atkObj);
        }
        if (isDead) {
            // IndexOf is case-sensitive, so a name like foodCar, which lacks a lowercase "car",
            // needs its own test.
            if (this.name.IndexOf("car") >= 0 || this.name.IndexOf("foodCar") >= 0) {
                Util.shakeCamera("car_boom", string.Empty, 5);
            } else if (this.name.IndexOf("train") >= 0) {
                Util.shakeCamera("train_boom", string.Empty, 5);
            } else {
                // The global gb_nearBoxAttackShanking flag limits this small shake to one per 0.2
                // seconds across all destructibles.
                if (!MyGameGolbal.gb_nearBoxAttackShanking) {
                    Util.shakeCamera("other_boom", string.Empty, 2);
                    MyGameGolbal.gb_nearBoxAttackShanking = true;
                    MyGameGolbal.globalTimeline.Plan(0.2f, () => {
                        MyGameGolbal.gb_nearBoxAttackShanking = false;
                    });
                }
            }
            playAnim("dead");
        } else if ((float)((int)this.destroyObj.curHp) / (float)((int)this.destroyObj.maxHp) <= 0.7) {
            playAnim("fire");
        } else if ((float)((int)this.destroyObj.curHp) / (float)((int)this.destroyObj.maxHp) <= 0.9) {
            playAnim("smoke");
        }
    }


    // 播放特殊帧动画
    public void playAnim(string type) {
        if (type == "smoke") {
            if (Build_Set.cur_device_type == device_type.MOBILE) {
                if (this.smoke1 != null) {
                    this.smoke1.gameObject.SetActive(true);
                }
            }
            if (this.fire2 != null) {
                this.fire2.gameObject.SetActive(true);
            }
        } else if (type == "fire") {
            if (Build_Set.cur_device_type == device_type.MOBILE) {
                if (this.smoke1 != null) {
                    this.smoke1.gameObject.SetActive(true);
                }
            }
            if (this.fire3 != null) {
                this.fire3.gameObject.SetActive(true);
            }

        } else if (type == "dead") {
            if (this.smoke1 != null) {
                this.smoke1.gameObject.SetActive(false);
            }
            if (this.fire2 != null) {
                this.fire2.gameObject.SetActive(false);
            }
            if (this.fire3 != null) {
                this.fire3.gameObject.SetActive(false);
            }
        } else if (type == "boom" && Build_Set.cur_device_type == device_type.MOBILE) {
            if (this.smoke1 != null) {
                this.smoke1.gameObject.SetActive(true);
            }
            if (this.fire2 != null) {
                this.fire2.gameObject.SetActive(true);
            }
            if (this.fire3 != null) {
                this.fire3.gameObject.SetActive(true);
            }
        }
    }


    // 销毁句柄
    public void deadNow(GameObject atkObj) {
        // 播放爆炸音效
        AudioUitl.playDestroyDeadAudio(this.prefab_Name);

        // 关闭hp bar
        if (this.hpBar != null) {
            this.hpBar.SetActive(false);
        }
        if (this.hpBarFlip != null) {
            this.hpBarFlip.SetActive(false);
        }

        // 从近destroy 数组中移除该对象
        if (Build_Set.cur_device_type == device_type.MOBILE) {
            // On mobile the object may sit in the global near-destroy list; it is removed there
            // and its flag cleared.
            bool isInNearArr = false;
            if (this.mySortLiveUtil != null) {
                isInNearArr = this.mySortLiveUtil.isInNearArr;
            }
            if (isInNearArr) {
                MyGameGolbal.gb_near_destroy_arr.Remove(this.mySortLiveUtil);
                this.mySortLiveUtil.isInNearArr = false;
            }
        }

        // 关闭碰撞体
        if (this.box != null) {
            this.box.enabled = false;
        }
        if (this.boxP != null) {
            this.boxP.enabled = false;
        }

        // 播放消毁动画(有血浆时，播放另外以动画)
        if (Build_Set.blood_level > 1) {
            if (this.name.IndexOf("car_2") >= 0 || this.name.IndexOf("car_3") >= 0 || this.name.IndexOf("car_4") >= 0) {
                this.anim.Play("dead_hexie");
            } else {
                this.anim.Play("dead");
            }
        } else {
            this.anim.Play("dead");
        }

        // 炸后稍晚停止播放动画
        if (this.prefab_Name != Destroy_All_Pb.oil && this.prefab_Name != Destroy_All_Pb.woodBox && this.prefab_Name != Destroy_All_Pb.rubbish && this.prefab_Name != Destroy_All_Pb.cup) {
            // Other types freeze their animator 0.3 seconds after death, while oil, woodBox,
            // rubbish and cup keep animating; the this != null test skips the step if the object
            // was destroyed meanwhile.
            MyGameGolbal.globalTimeline.Plan(0.3f, () => {
                if (this != null && this.anim != null) {
                    this.anim.enabled = false;
                }
            });
        }


        // 播放爆炸动画
        if (this.prefab_Name == Destroy_All_Pb.boomCar) {
            // Boom cars chain explosions at boom points 1, 2 and 3, 0.12 seconds apart, each with
            // another death sound; the third is skipped when boom_point_3 is missing.
            GameObject boom1 = UltimatePool.spawn(boom_3_for_destroy_pb);
            boom1.transform.SetParent(this.transform);
            boom1.transform.localPosition = this.boom_point_1.localPosition;
            boom1.GetComponent<PlayNormalAnim>().playAnim("boom");
            AudioUitl.playDestroyDeadAudio(this.prefab_Name);
            MyGameGolbal.globalTimeline.Plan(0.12f, () => {
                GameObject boom2 = UltimatePool.spawn(boom_3_for_destroy_pb);
                boom2.transform.SetParent(this.transform);
                boom2.transform.localPosition = this.boom_point_2.localPosition;
                boom2.GetComponent<PlayNormalAnim>().playAnim("boom");
                AudioUitl.playDestroyDeadAudio(this.prefab_Name);
                MyGameGolbal.globalTimeline.Plan(0.12f, () => {
                    if (this.boom_point_3 != null) {
                        GameObject boom3 = UltimatePool.spawn(boom_3_for_destroy_pb);
                        boom3.transform.SetParent(this.transform);
                        boom3.transform.localPosition = this.boom_point_3.localPosition;
                        boom3.GetComponent<PlayNormalAnim>().playAnim("boom");
                        AudioUitl.playDestroyDeadAudio(this.prefab_Name);
                    }
                });
            });
        } else {
            // Other types spawn an explosion at boom_point_1 at once and a second at boom_point_2
            // after 0.16 seconds, each only if that point exists.
            if (this.boom_point_1 != null) {
                GameObject boom1 = UltimatePool.spawn(MyGameGolbal.boom_1_for_destroy_pb);
                boom1.transform.SetParent(this.transform);
                boom1.transform.localPosition = this.boom_point_1.localPosition;
                boom1.GetComponent<PlayNormalAnim>().playAnim("boom");
            }
            if (this.boom_point_2 != null) {
                MyGameGolbal.globalTimeline.Plan(0.16f, () => {
                    if (this != null) {
                        GameObject boom2 = UltimatePool.spawn(MyGameGolbal.boom_2_for_destroy_pb);
                        boom2.transform.SetParent(this.transform);
                        boom2.transform.localPosition = this.boom_point_2.localPosition;
                        boom2.GetComponent<PlayNormalAnim>().playAnim("boom");
                    }
                });
            }
        }



        // 生成掉落物
        this.destroyObj.genDropObj();


        // Drops are generated on destroyObj first and then handed to Util.dropItem with this
        // object as the origin.
        Util.dropItem(this.gameObject, this.destroyObj.dropSerObj);

        // 盒子是车内盒子则关闭
        if (this.isDeadCloseBox) {
            // childBox comes from Start, so isDeadCloseBox needs a "box" child.
            this.childBox.gameObject.SetActive(false);
        }


        // Except for sell_ticket, monster spawning is decided 0.1 seconds after death.
        if (this.prefab_Name != Destroy_All_Pb.sell_ticket) {
            MyGameGolbal.globalTimeline.Plan(0.1f, () => {
                // Random.Range(1, 101) yields 1 to 100, so spawnMonsterRate works as a percent:
                // with 30, rolls of 1 to 30 set deadSpwanCount to 1, replacing any larger count.
                if (this.destroyObj.spawnMonsterRate > 0 && UnityEngine.Random.Range(1, 101) <= this.destroyObj.spawnMonsterRate) {
                    this.deadSpwanCount = 1;
                }
                // 在房间关卡内不会死亡出怪
                if (this.deadSpwanCount > 0 && MyGameGolbal.curRoomLevelView == null) {
                    // For zuobianFeiZombie the area's '|' separated pb_monster_key supplies the
                    // candidates; the value "null" keeps the fixed deadSpawnPb.
                    string[] pb_monster_key_arr = null;
                    if (this.deadSpawnPb == Monster_All_Pb.zuobianFeiZombie) {
                        if (MyGameGolbal.cur_area_set_base.pb_monster_key != "null") {
                            pb_monster_key_arr = MyGameGolbal.cur_area_set_base.pb_monster_key.Split('|');
                        }
                    }

                    for (int i = 0; i < this.deadSpwanCount; i++) {
                        // 掉落怪物
                        string pb_monster_key_str;
                        Monster_All_Pb curDeadSpawnPb;
                        if (pb_monster_key_arr != null) {
                            // Range(0, Length) excludes the upper bound, so any entry can be
                            // picked; each entry must match a Monster_All_Pb name for Enum.Parse.
                            pb_monster_key_str = pb_monster_key_arr[UnityEngine.Random.Range(0, pb_monster_key_arr.Length)];
                            curDeadSpawnPb = (Monster_All_Pb)Enum.Parse(typeof(Monster_All_Pb), pb_monster_key_str);
                        } else {
                            curDeadSpawnPb = this.deadSpawnPb;
                        }

                        GameObject pb = Util.getMonsterPb(curDeadSpawnPb);

                        GameObject vMonster1 = UltimatePool.spawn(pb);
                        V_Monster monster1 = vMonster1.GetComponent<V_Monster>();
                        monster1.setMonsterObj(2, 0);
                        Vector3 initRandomPos = Vector3.zero;
                        // The first monster appears exactly at the blood point; later ones are
                        // offset by up to 0.33 units on x and y.
                        if (i != 0) {
                            initRandomPos = new Vector3(UnityEngine.Random.Range(-0.33f, 0.33f), UnityEngine.Random.Range(-0.33f, 0.33f), 0);
                        }
                        Vector3 initPos = (this.blood.transform.position) + initRandomPos;
                        vMonster1.transform.position = initPos;
                        // While the subway train map is running, monsters are parented to its
                        // current room.
                        if (MyGameGolbal.map_5_subway_train_main != null && MyGameGolbal.map_5_subway_train_main.isStart) {
                            vMonster1.transform.SetParent(MyGameGolbal.map_5_subway_train_main.getCurRoom().transform);
                        }
                    }
                }
            });
        }


        // 检测成就 (每次只检测一种类型，所以此处采用if,else 分支语句)
        if (this.prefab_Name == Destroy_All_Pb.oil || this.prefab_Name == Destroy_All_Pb.rubbish || this.prefab_Name == Destroy_All_Pb.woodBox || this.prefab_Name == Destroy_All_Pb.cup) {
            MyGameGolbal.playerObj.achieveListObj.check_Achieve_kill_box_count();
        } else {
            // sell_ticket and any other type fall through both checks and count toward neither
            // achievement.
            if (this.prefab_Name == Destroy_All_Pb.car || this.prefab_Name == Destroy_All_Pb.foodCar||this.prefab_Name == Destroy_All_Pb.train || this.prefab_Name == Destroy_All_Pb.boomCar) {
                MyGameGolbal.playerObj.achieveListObj.check_Achieve_kill_car_count();
            }
        }
    }


    // 销毁自身
    public void destroyMy() {
        // Clears child build sorting and the sort lists before the object is destroyed.
        V_BuildBackSort buildBackSort = this.GetComponentInChildren<V_BuildBackSort>();
        if (buildBackSort != null) {
            buildBackSort.clearMyChild();
        }
        if (this.mySortLiveUtil != null) {
            this.mySortLiveUtil.removeMyFromAllList();
        }
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Kills a cup outright, naming the player view as attacker, with no damage calculation.
    /// </summary>
    void cupBoomNow() {
        this.isDead = true;
        this.deadNow(MyGameGolbal.playerView);
    }
    // 被击中
    void hurtNow(GameObject atkObj) {
        // Dead objects ignore hits, which also stops a delayed extra attack from landing after
        // death.
        if (this.isDead) {
            return;
        }
        this.destroyObj.setHpNow();

        // 音效
        AudioUitl.playDestroyHurtAudio(this.prefab_Name, atkObj);

        // Boom cars take no damage from hits; they only show the crafting prompt, and
        // V_Destroy_Boom_Box detonates them.
        if (this.isBoomCar) {
            MyGameGolbal.vGameingUIRoot.showAlertTxt("可制作使用" + Util.getItemNameTxt("boom1") + "炸毁卡车");
            return;
        }

        // startPos is where the damage number starts: the bullet's start position for bullets, the
        // player for melee, and zero otherwise.
        Vector3 startPos = Vector3.zero;
        V_Bullet vBulletJs = null;
        if (atkObj.tag == "bullet_tag") {
            vBulletJs = atkObj.GetComponent<V_Bullet>();
            startPos = vBulletJs.startPos;

            MyGameGolbal.playerViewJs.targetHurtNowByPlayer(this.blood.transform.position);
            if (vBulletJs.bullet_type == Player_Bullet_All_Pb.bullet_ak_penzi) {
                GameObject bullet_ak_penzi_hurt = UltimatePool.spawn(MyGameGolbal.monster_hurt_2_pb);
                bullet_ak_penzi_hurt.transform.position = this.blood.transform.position;
            }
        } else if (atkObj.tag == "player_near_tag") {
            startPos = MyGameGolbal.playerView.transform.position;

            MyGameGolbal.playerViewJs.targetHurtNowByPlayer(this.blood.transform.position);
        }

        // 计算伤害
        DamageObj damageObj;
        // Skill boxes use the damage carried by a boss_skill_one_ball component when there is one,
        // else the normal player formula. Light, ice and red balls also spawn their burst, stop
        // their tweens and are parked at the origin.
        if (atkObj.tag == "player_skill_atk_box_tag") {
            boss_skill_one_ball boss_skill_one_ball = atkObj.GetComponent<boss_skill_one_ball>();
            if (boss_skill_one_ball != null) {
                damageObj = boss_skill_one_ball.damageObj;
            } else {
                damageObj = DamageUtil.clacPlayerAtkDestroy(this.destroyObj);
            }

            if (atkObj.name.IndexOf("light_ball_for_player") >= 0) {
                GameObject pb_boom = UltimatePool.spawn(MyGameGolbal.skill_5_boom_pb);
                pb_boom.transform.position = atkObj.transform.position;
                atkObj.transform.DOKill();
                atkObj.transform.position = Vector3.zero;
                AudioController.Play("dian_boom_hurt");
            } else if (atkObj.name.IndexOf("ice_ball_for_player") >= 0) {
                GameObject pb_boom = UltimatePool.spawn(MyGameGolbal.ice_boom_1_pb);
                pb_boom.transform.position = atkObj.transform.position;
                atkObj.transform.DOKill();
                atkObj.transform.position = Vector3.zero;
                AudioController.Play("ice_boom");
            } else if (atkObj.name.IndexOf("red_ball_for_player") >= 0) {
                GameObject pb_boom = UltimatePool.spawn(MyGameGolbal.redBall_boom_1_pb);
                pb_boom.transform.position = atkObj.transform.position;
                atkObj.transform.DOKill();
                atkObj.transform.position = Vector3.zero;
                AudioController.Play("fire_boom_1");
            }

        } else if (atkObj.tag == "all_atk_box") {
            // all_atk_box deals 35% of maxHp rounded up, as damage type 2: for maxHp 10, 3.5
            // rounds up to 4.
            damageObj = new DamageObj(2, UnityEngine.Mathf.CeilToInt((int)this.destroyObj.maxHp * 0.35f));
        } else {
            damageObj = DamageUtil.clacPlayerAtkDestroy(this.destroyObj);
        }

        // 能量条
        MyGameGolbal.playerViewJs.v_getPower("destroy", (int)damageObj.damageType);

        // 变色
        if (this.whiteTransform != null) {
            Util.destroyHurtColorShine(this.sp, this.whiteSp, Color.white);
        } else {
            Util.setHurtColor(this.sp, this.materialInit, Color.white);
        }
        ShakeUtil.Shake(this.sp.gameObject, 0.24f, 0.4f, this.spInitPos);

        // 改变血量（放在变色后面）
        this.changeHpNow(-(int)damageObj.damage, atkObj);
        // The damage number is shown whether or not the hit killed the object.
        NumberUtil.showDamage(this.gameObject, startPos, damageObj, this.blood.transform.position);
        // 改变血量条（销毁类不会提示死亡,deadNow 会直接关了hpbar）
        if (!this.isDead) {
            // Only melee and skill hits that do not kill shake the camera here, throttled by the
            // same 0.2 second global flag as in changeHpNow.
            if (atkObj.tag == "player_near_tag" || atkObj.tag == "player_skill_atk_box_tag") {
                if (!MyGameGolbal.gb_nearBoxAttackShanking) {
                    Util.shakeCamera("near_box_attack", string.Empty, 2);
                    MyGameGolbal.gb_nearBoxAttackShanking = true;
                    MyGameGolbal.globalTimeline.Plan(0.2f, () => {
                        MyGameGolbal.gb_nearBoxAttackShanking = false;
                    });
                }
            }
            // Passes the whole-number hp ratio: with 30 of 120 hp, the bars get 0.25 of their full
            // widths.
            NumberUtil.changeHpBar((float)((int)this.destroyObj.curHp) / (float)((int)this.destroyObj.maxHp), this.baseHpBarWidth1, this.baseHpBarWidth2, this.hpBarSp, this.hpBarFlipSp, this.isFlip);
        }
    }

    void OnTriggerEnter2D(Collider2D trig) {
        // Contacts that arrive before reset runs in Start are ignored.
        if (this.isIniting) {
            return;
        }
        bool isMulAtk = false;
        // Cups react only to the player body and die at once; attacks do not affect them.
        if (this.prefab_Name == Destroy_All_Pb.cup) {
            if (trig.gameObject.tag == "player_tag") {
                cupBoomNow();
                // Cups named paper_box play their own break sound.
                if (this.name.IndexOf("paper_box") >= 0) {
                    AudioController.Play("paper_box_dead");
                } else {
                    AudioController.Play("cup_break");
                }
            }
        } else if (trig.gameObject.tag == "player_near_tag") {
            hurtNow(trig.gameObject);
            isMulAtk = true;
        } else if (trig.gameObject.tag == "bullet_tag") {
            V_Bullet trigBulletJs = trig.GetComponent<V_Bullet>();
            // ak_penzi bullets are left unmarked; every other bullet gets isHit set before the
            // damage is applied.
            if (trigBulletJs.bullet_type == Player_Bullet_All_Pb.bullet_ak_penzi) {

            } else {
                if (!trig.GetComponent<V_Bullet>().isHit) {
                    trig.GetComponent<V_Bullet>().isHit = true;
                }
            }

            hurtNow(trig.gameObject);
            isMulAtk = true;
        } else if (trig.gameObject.tag == "player_skill_atk_box_tag") {
            // 大范围地雷圈销毁，播放动画的
            if (trig.name.IndexOf("land_boom_1") >= 0) {
                return;
            } else if (trig.name.IndexOf("smoke_ball_for_player") >= 0) {
                return;
            }

            hurtNow(trig.gameObject);
            isMulAtk = false;
        } else if (trig.tag == "all_atk_box") {
            hurtNow(trig.gameObject);
            isMulAtk = false;
        }

        // Melee and bullet hits can repeat: with getOtherAttackRate 0.2, a roll below 0.2
        // schedules one more hurtNow with the same collider 0.12 seconds later. Skill and
        // all_atk_box hits never repeat.
        if (isMulAtk) {
            if ((float)MyGameGolbal.playerObj.talentListObj.getOtherAttackRate != 0 && UnityEngine.Random.Range(0.0f, 1.0f) < (float)MyGameGolbal.playerObj.talentListObj.getOtherAttackRate) {
                MyGameGolbal.globalTimeline.Plan(0.12f, () => {
                    hurtNow(trig.gameObject);
                    Debug.Log(" 获得一次额外攻击   ");
                });
            }
        }
    }
}
