/*
 * Holds one Inspector-assigned Texture2D, cursorTexture, and defines no methods.
 */
using UnityEngine;

public class V_Change_Cursor : MonoBehaviour {

	public Texture2D cursorTexture;
}
