/*
 * Holds a weapon's data and three position markers, which init sets to the object's current
 * position. A 2D trigger hit records the current position, and a hit on the monster, building or
 * destroy tag calls destroySelf.
 */
using UnityEngine;

public class V_NearWeapon : MonoBehaviour
{
    [HideInInspector] public WeaponObj weaponObj;
    [HideInInspector] public Vector3 startPos;//弹药或零件销毁的index. 用于消失动画
    [HideInInspector] public Vector3 lastPos;//弹药或零件出现的index. 用于消失动画. 这样配合unity graph tree,更灵活
    [HideInInspector] public Vector3 colliderPos;//碰撞时玩家位置.用于播放消失动画替身的起始动画位置(替代 MyGameGolbal.playerViewJs.transform.position / startPos)

    //初始化
    public void init(WeaponObj obj)
    {
        weaponObj = obj;
        resetNow();
    }

    void resetNow()
    {
        startPos = transform.position;
        lastPos = transform.position;
        colliderPos = transform.position;
    }

    public void attack()
    {
    }

    //碰撞检测
    void OnTriggerEnter2D(Collider2D trig)
    {
        colliderPos = transform.position;

        if (trig.gameObject.tag == "monster_tag" || trig.gameObject.tag == "building_tag" || trig.gameObject.tag == "destroy_tag")
        {
            if (trig.gameObject.tag == "building_tag")
            {

            }
            else if (trig.gameObject.tag == "destroy_tag")
            {

            }
            destroySelf();
        }
    }

    void destroySelf()
    {
    }
}
