/*
 * On start, tweens the local position to (tarX, tarY, 0) over time seconds with sine easing, then
 * loops back and forth indefinitely.
 */
using UnityEngine;
using DG.Tweening;

public class ShipAnim : MonoBehaviour
{
    public float tarX = 0f;
    public float tarY = 0f;
    public float time = 5f;

    // Use this for initialization
    void Start()
    {
        transform.DOLocalMove(new Vector3(tarX, tarY), time).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }
}
