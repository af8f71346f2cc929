using UnityEngine;
using DG.Tweening;

public class EnemyFlyZhunxin : MonoBehaviour {

    private SpriteRenderer sp;
    private bool isHide;
    public float hideTip = 0.5f;
    // Use this for initialization
    void Start ()
    {
        sp = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Uses the fixed step inside Update, so the blink speed depends on the physics rate and
        // not on frame time.
        hideTip -= Time.fixedDeltaTime;
        // hideTip is never reset, so after it runs out a fade toward the other alpha starts every
        // frame with a zero or negative duration.
        if (hideTip <= 0)
        {
            if (isHide)
            {
                sp.DOFade(0.65f, hideTip);
                isHide = false;
            }
            else
            {
                sp.DOFade(1f, hideTip);
                isHide = true;
            }
        }
	}
}
