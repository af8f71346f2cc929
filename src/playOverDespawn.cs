/*
 * Ends a one-shot animation once layer 0 of the Animator reaches normalized time 1. It either
 * deactivates the object (isOverActiveFalse) or despawns it to pool group 1, and Update does
 * neither when isEvent is set. While the animation plays, isOrderByParent keeps the sprite's
 * sorting order one above parent_sp.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UltimatePooling;
using Chronos;

public class playOverDespawn : MonoBehaviour
{
    private SpriteRenderer sp;
    private Animator anim;
    public bool isEvent;
    public bool isOrderByParent;
    public bool isOverActiveFalse;
    [HideInInspector]
    public SpriteRenderer parent_sp;
    private void Start()
    {
        sp = this.GetComponent<SpriteRenderer>();
        anim = this.GetComponent<Animator>();
    }

    public void playOver(){
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(isOverActiveFalse){
            AnimatorStateInfo aniItem = anim.GetCurrentAnimatorStateInfo(0);
            if(aniItem.normalizedTime >= 1){
                playOver();
            }
        }else if(!isEvent){
            if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
                // Clearing parent_sp stops a reused instance from following its old parent until a
                // new one is assigned.
                parent_sp = null;
                UltimatePool.despawn(this.gameObject, 1);
            }else if(isOrderByParent && parent_sp != null && sp.sortingOrder != parent_sp.sortingOrder+1){
                sp.sortingOrder = parent_sp.sortingOrder+1;
            }
        }
    }
}
