/*
 * Replaces the current scene with 3_CreateRole when clickBtnStart is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class V_StartScene : MonoBehaviour
{
    public V_StartScene() { }

    public void clickBtnStart()
    {
        SceneManager.LoadScene("3_CreateRole");
    }
}
