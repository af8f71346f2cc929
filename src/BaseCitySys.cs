using UltimatePooling;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataEditor;

/// <summary>
/// Unity MonoBehaviours are made with AddComponent or by the scene, not with this constructor.
/// </summary>
public class BaseCitySys : MonoBehaviour
{
    public BaseCitySys(){
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
