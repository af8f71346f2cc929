/*
 * Shows a ten-second alert and then quits the application whenever checkHack runs.
 */
using UnityEngine;

public class HackEx : MonoBehaviour {

	public HackEx()
	{
	}

	public void checkHack()
	{
        MyGameGolbal.vGameingUIRoot.showAlertTxt("监测到非法程序，你的数据将丢失", 10f);
        Application.Quit();
	}
}
