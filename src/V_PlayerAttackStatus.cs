/*
 * Animation-event endpoints that forward to the global MyGameGolbal.playerViewJs, which must
 * already be set when any event fires.
 */
using UnityEngine;

public class V_PlayerAttackStatus : MonoBehaviour {

    //***************0201 接受动画事件
    public void NearAttackEnd() {

        MyGameGolbal.playerViewJs.NearAttackEnd();
    }
    public void ShootIdleEnd()
    {
        MyGameGolbal.playerViewJs.ShootEnd();
    }
    /// <summary>
    /// Shares ShootEnd with ShootIdleEnd, so the idle and moving shooting clips end the same way.
    /// </summary>
    public void ShootMoveEnd()
    {
        MyGameGolbal.playerViewJs.ShootEnd();
    }
    //开始射击
    public void ShootNow()
    {
        MyGameGolbal.playerViewJs.ShootNow();
    }

    //近战箱子开启 参数为是否是二段
    public void EnableNearAttackBox(int isCombo = 0)
    {
        MyGameGolbal.playerViewJs.EnableNearAttackBox(isCombo);
    }
}
