/*
 * Flies a pooled monster bullet. shoot picks a target, places the bullet at the chosen shoot point
 * and turns certain bullet types toward the aim point. It then tweens the bullet linearly to a
 * point beyond the target over a flight time set by the shooter's prefab, and plans a despawn on
 * the Chronos timeline just after the tween ends. Because pooled bullets are reused, each shot
 * first cancels the earlier planned despawn and kills the earlier tween.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UltimatePooling;
using Chronos;

public class V_Monster_Bullet : MonoBehaviour
{
    Timeline timeline;
    Occurrence planOc;
    [HideInInspector] public GameObject atkObj;//where is atked from 哪里被击中的GameObject

    //传的参数 atkObj
    public void shoot(V_Monster vMonsterJs, Transform tar = null, int shootPointIdx = 1)
    {
        atkObj = vMonsterJs.gameObject;

        Transform tmpTar = null;
        // Target priority: the wave target for 999-wave monsters, then an explicit tar, then the
        // player's blood transform.
        if (vMonsterJs.is999WaveMonster)
        {
            tmpTar = vMonsterJs.waveTargetFor999;
        }
        else if (tar == null)
        {
            tmpTar = MyGameGolbal.playerViewJs.blood.transform;
        }
        else
        {
            tmpTar = tar;
        }
        Vector3 tarPos = tmpTar.position;
        // Scatter applies only when no explicit target was passed: the aim point moves by a random
        // offset within a 1.5-unit sphere for the atk_3b attack sprite, or for shoot point 2 on
        // any monster except fly2.
        if (tar == null)
        {
            if (vMonsterJs.monsterSpRoot.attack_sp == "atk_3b")
            {
                tarPos = tarPos + UnityEngine.Random.insideUnitSphere * 1.5f;
            }
            else if (shootPointIdx == 2 && vMonsterJs.prefab_Name != Monster_All_Pb.fly2)
            {
                tarPos = tarPos + UnityEngine.Random.insideUnitSphere * 1.5f;
            }
        }

        // With a shoot point, the bullet starts at shootPoint to shootPoint4 by index, and an
        // index outside 1 to 4 leaves it where it already was; without one, it starts at the
        // monster.
        if (vMonsterJs.shootPoint != null)
        {
            //important! solve bullet neet to bomb shootpoint
            if (shootPointIdx == 1)
            {
                transform.position = vMonsterJs.shootPoint.position;
            }
            else if (shootPointIdx == 2)
            {
                transform.position = vMonsterJs.shootPoint2.position;
            }
            else if (shootPointIdx == 3)
            {
                transform.position = vMonsterJs.shootPoint3.position;
            }
            else if (shootPointIdx == 4)
            {
                transform.position = vMonsterJs.shootPoint4.position;
            }
        }
        else
        {
            transform.position = atkObj.transform.position;
        }

        //方向偏转
        //特殊的普通子弹,予以朝向 vMonsterJs.shoot_point
        if (this.name.IndexOf("monster_bullet_5") >= 0 || this.name.IndexOf("monster_bullet_daodan_1") >= 0)
        {
            // Only bullets whose names contain these substrings turn to face the aim point, using
            // the angle between the +x direction and the target.
            float tmpAngle = Util.Angle3Pos(transform.position, transform.position + Vector3.right, tarPos);
            transform.Rotate(0, 0, -tmpAngle);
        }


        Monster_All_Pb tmpPrefabName = vMonsterJs.prefab_Name;
        timeline = GetComponent<Timeline>();
        // A pooled bullet can be shot again before its earlier despawn fires; cancelling the old
        // Occurrence stops that timer from ending the new flight.
        if (planOc != null)
        {
            timeline.Cancel(planOc);
            planOc = null;
        }
        // Flight time depends only on the shooter's prefab and defaults to 1 s; distance varies,
        // so the bullet's speed varies too.
        float flyTime = 1f;
        if (tmpPrefabName == Monster_All_Pb.fly1)
        {
            flyTime = 5.28f;
        }
        else if (tmpPrefabName == Monster_All_Pb.flyBat)
        {
            flyTime = 5.94f;
        }
        else if (tmpPrefabName == Monster_All_Pb.police)
        {
            flyTime = 4f;
        }
        else if (tmpPrefabName == Monster_All_Pb.police2)
        {
            flyTime = 5.2f;
        }
        else if (tmpPrefabName == Monster_All_Pb.hunter)
        {
            flyTime = 3.8f;
        }
        else if (tmpPrefabName == Monster_All_Pb.bug3)
        {
            flyTime = 5f;
        }
        else if (tmpPrefabName == Monster_All_Pb.ruan_ni_guai_2)
        {
            flyTime = 5.28f;
        }
        else if (tmpPrefabName == Monster_All_Pb.ruan_ni_guai_3)
        {
            flyTime = 4f;
        }
        else if (tmpPrefabName == Monster_All_Pb.zhang_yu_guai)
        {
            flyTime = 5f;
        }
        else if (tmpPrefabName == Monster_All_Pb.robot1)
        {
            flyTime = 3.8f;
        }
        else if (tmpPrefabName == Monster_All_Pb.boss9)
        {
            flyTime = 3.8f;
        }
        else if (tmpPrefabName == Monster_All_Pb.boss9_for_spawn)
        {
            flyTime = 3.8f;
        }
        else if (tmpPrefabName == Monster_All_Pb.bee)
        {
            flyTime = 7f;
        }
        else if (tmpPrefabName == Monster_All_Pb.fly2)
        {
            flyTime = 5.94f;
        }
        else if (tmpPrefabName == Monster_All_Pb.tank)
        {
            flyTime = 5.28f;
        }
        else if (tmpPrefabName == Monster_All_Pb.rpg_monster_shoot)
        {
            flyTime = 4.6f;
        }
        else if (tmpPrefabName == Monster_All_Pb.fort)
        {
            flyTime = 5.28f;
        }
        else if (tmpPrefabName == Monster_All_Pb.flower)
        {
            flyTime = 5.28f;
        }
        else if (tmpPrefabName == Monster_All_Pb.rpg_monster_near)
        {
            flyTime = 4.6f;
        }
        //加上发射偏差
        Vector3 tarPosAddFactor = Vector3.zero;
        // Pushes the aim point 20 units past the target, along the line from the shoot point or
        // blood transform: firing from (0,0,0) at (10,0,0) gives (10,0,0) - (-1,0,0)*20 =
        // (30,0,0), so the bullet overshoots rather than stopping on the target.
        if (vMonsterJs.shootPoint != null)
        {
            tarPosAddFactor = tarPos - (UnityEngine.Vector3.Normalize(vMonsterJs.shootPoint.position - tarPos) * 20);
        }
        else
        {
            tarPosAddFactor = tarPos - (UnityEngine.Vector3.Normalize(vMonsterJs.blood.transform.position - tarPos) * 20);
        }


        // Kills any tween left from an earlier use so that two moves never drive the same
        // transform.
        transform.DOKill();
        transform.DOMove(tarPosAddFactor, flyTime).SetEase(Ease.Linear);//加20像素 进行射偏
        // Despawns 0.01 s after the tween should end, timed on the Chronos timeline.
        planOc = timeline.Plan(flyTime + 0.01f, destroySelf);
    }

    void destroySelf()
    {
        // this != null uses Unity's destroyed-object check; the activeSelf test skips objects that
        // are already despawned.
        if (this != null)
        {
            if (gameObject.activeSelf)
            {
                UltimatePool.despawn(this.gameObject);
            }
        }
    }
}
