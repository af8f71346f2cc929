/*
 * Passes the end of the death animation to the owning V_Destroy, found on the parent or on this
 * object, and moves wrecks that fall to the floor into a dead sorting layer.
 */
using UnityEngine;

public class V_Destroy_Anim_Event : MonoBehaviour {
    private V_Destroy vDestroy;

    // Use this for initialization
    void Start() {
        // The parent is checked first because most destructibles animate an "img" child, while
        // cups animate their root.
        if (this.transform.parent != null) {
            this.vDestroy = this.transform.parent.GetComponent<V_Destroy>();
        }
        if (this.vDestroy == null) {
            this.vDestroy = this.GetComponent<V_Destroy>();
        }
    }


    public void deadAnimPlayOver() {
        if (this.vDestroy != null && this.vDestroy.isDeadToFloor) {
            this.vDestroy.sp.sortingLayerName = "dead_idx_1";
            this.vDestroy.mySortLiveUtil.stopCheckSort();
            this.vDestroy.mySortLiveUtil.removeMyFromAllList();
        }
    }
}
