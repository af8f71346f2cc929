/*
 * After a delay, resets the player's tag, unloads the Loading_<loadingId> scene asynchronously,
 * frees unused assets, additively loads the map named by MyGameGolbal.TMP_CUR_MAP_SCENE and clears
 * the map-change flag.
 */
using UnityEngine;
using System.Collections;
using UltimatePooling;
using UnityEngine.SceneManagement;

public class V_loading_scene : MonoBehaviour
{
    [Range(1,2)]public int loadingId;//为了方便ide,编辑器预览动画,制作的变量
    public GameObject loadingBg;

    // Use this for initialization
    void Start()
    {


    }

    IEnumerator delayLoadingScene(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        loadingScene();
    }

    void loadingScene()
    {
        MyGameGolbal.playerView.tag = "player_tag";//重置标志.若玩家正面撞击房门则会出现标签更替.

        // A loadingId of 1 unloads the scene "Loading_1".
        SceneManager.UnloadSceneAsync("Loading_" + loadingId);
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene(MyGameGolbal.TMP_CUR_MAP_SCENE, LoadSceneMode.Additive);
        MyGameGolbal.isChangeMapIng = false;//切换地图完成. (切换到另一场景,变量重复使用.做一下scene的标志. 以前采用重设场景,不需要这种判断)
    }
}
