/*
 * Waits for the sibling V_Destroy to report isDead, then asks Util.getLifeOnceTip once whether the
 * health-item hint may appear, and if so shows a five-second alert worded for PC or for mobile.
 */
using UnityEngine;

public class GuideUseQ : MonoBehaviour {
    private V_Destroy woodJs;
    private bool isShow;
    // Use this for initialization
    void Start () {
        woodJs = GetComponent<V_Destroy>();        
    }
	
	// Update is called once per frame
	void Update () {
        if (woodJs.isDead) {
            
            if (!isShow) {
                bool isShow2 = Util.getLifeOnceTip("guide_hp_box", 1, true);
                if (isShow2){
                    if (Build_Set.cur_device_type == device_type.PC)
                    {
                        MyGameGolbal.vGameingUIRoot.showAlertTxt("捡取药品,按[02D014]Q键使用[-],恢复生命", 5f);
                    }
                    else if (Build_Set.cur_device_type == device_type.MOBILE)
                    {
                        MyGameGolbal.vGameingUIRoot.showAlertTxt("点击屏幕右边的[02D014]药品键[-],恢复生命", 5f);
                    }
                    
                }          
                // Latched even when the tip was refused, so getLifeOnceTip is queried only once
                // per instance.
                isShow = true;
            }
        }
    }
}
