/*
 * Registers each assigned prefab in the global prefab dictionary under its object name when the
 * component starts.
 */
using UnityEngine;

public class Some_Item_Pb : MonoBehaviour
{
    public GameObject[] some_item_pb;//array

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < some_item_pb.Length; i++)
        {
            MyGameGolbal.someItemPbDict.Add(some_item_pb[i].name, some_item_pb[i]);
        }
    }
}
