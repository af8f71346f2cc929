/*
 * A coroutine sets the player's shadow alpha every 0.1 seconds from the nearest light box in
 * lightBoxArr.
 */
using UnityEngine;
using System.Collections;

public class Map_5_area2_shadow : MonoBehaviour
{
    public Transform[] lightBoxArr;
    int lastOpacity;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(startCheckFar());
    }
    IEnumerator startCheckFar()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            startCheck();
        }
    }
    void startCheck()
    {
        float tmpLastDis = 999;
        for (int i = 0; i < lightBoxArr.Length; i++)
        {
            float tmpTmpDis = Util.fromToPlayer(lightBoxArr[i].position);
            if (tmpTmpDis < tmpLastDis)
            {
                tmpLastDis = tmpTmpDis;
            }
        }
        // Alpha = 100 + ceil(25.833334 × d), capped at 235; e.g. d = 2 gives 152.
        int tmpTmpOpac = 100 + Mathf.CeilToInt(25.833334f * tmpLastDis);
        if (tmpTmpOpac > 235)
        {
            tmpTmpOpac = 235;
        }
        // lastOpacity starts at 0, below the 100 minimum, so the first check always writes.
        if (lastOpacity != tmpTmpOpac)
        {
            lastOpacity = tmpTmpOpac;
            MyGameGolbal.playerViewJs.game_shadow_sp.color = new Color32(0, 0, 0, (byte)tmpTmpOpac);
        }
    }
}
