/*
 * Forwards its message, spoken line and display time (3 s by default) to the gameplay UI root's
 * paper message.
 */
using UnityEngine;

public class M_Paper_Msg : MonoBehaviour {

	public string msg;
	public string sayMsg = string.Empty;
	public float sayMsgTime = 3;

	public void openPaperMsg(){
		MyGameGolbal.vGameingUIRoot.openPaperMsg(msg,sayMsg,sayMsgTime);
	}

}
