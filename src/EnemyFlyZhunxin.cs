using UnityEngine;
using DG.Tweening;

public class EnemyFlyZhunxin : MonoBehaviour {

    private SpriteRenderer sp;
    private bool isHide;
    public float hideTip = 0.5f;
    private float hideInterval;
    // Use this for initialization
    void Start ()
    {
        sp = GetComponent<SpriteRenderer>();
        hideInterval = hideTip;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Counts down by frame time, so the blink speed follows elapsed time.
        hideTip -= Time.deltaTime;
        // When hideTip runs out it is reset, and a fade toward the other alpha runs over one
        // interval.
        if (hideTip <= 0)
        {
            hideTip = hideInterval;
            if (isHide)
            {
                sp.DOFade(0.65f, hideInterval);
                isHide = false;
            }
            else
            {
                sp.DOFade(1f, hideInterval);
                isHide = true;
            }
        }
	}
}
