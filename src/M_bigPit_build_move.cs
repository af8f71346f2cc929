/*
 * Moves a machine back and forth between its start position and a point moveY below it, with
 * sounds and camera shake. Update counts down a randomized timer. Each time it runs out, the
 * object either hides itself because isClose was requested, or calls moveNow. moveNow flips
 * direction through isDown and plans shakeNow on the global Chronos timeline: 1 s into the 5 s
 * descent, or 3.4 s into the 7 s return.
 */
using DG.Tweening;
using Chronos;
using UnityEngine;

public class M_bigPit_build_move : MonoBehaviour {
    /// <summary>
    /// Countdown to the next move: 3 s for the first, then reset to between 6.5 and 8 s.
    /// </summary>
    private float checkMoveTimeTip = 3f;
    private bool isDown = true;
    private Vector3 startPos;
    [HideInInspector]
    public bool isClose = false;
    public float moveY = -15f;
    public bool isShake = true;
    //消除容错 声音播放
    private int soundShowCount = 0;
    // Use this for initialization
    void Start () {
        startPos = transform.position;
        soundShowCount = 0;
    }
	
	// Update is called once per frame
	void Update () {
        checkMoveTimeTip -= Time.deltaTime;
        if (checkMoveTimeTip <= 0) {
            checkMoveTimeTip = 6.5f+ UnityEngine.Random.Range(0f, 1.5f);
            if (isClose) {
                gameObject.SetActive(false);
                isClose = false;
            } else {
                moveNow();
            }           
        }
    }
    private void moveNow() {
        if (isDown) {
            if (isShake) {
                if (Util.isShakeScreen(transform.position))
                {
                    if (soundShowCount < 4)
                    {
                        AudioController.Play("bigPit_machine_start", transform);
                        soundShowCount++;
                    } 
                }
            }

            isDown = false;
            MyGameGolbal.globalTimeline.Plan(1, () => {
                shakeNow();
            });
            transform.DOMove(startPos + new Vector3(0f, moveY, 0f), 5f).SetEase(Ease.InQuint);
        } else {
            if (isShake) {
                if (Util.isShakeScreen(transform.position))
                {
                    if (soundShowCount < 4)
                    {
                        AudioController.Play("bigPit_machine_stop", transform);
                    } 
                }
            }
            
            isDown = true;
            transform.DOMove(startPos, 7f).SetEase(Ease.OutQuint);
            MyGameGolbal.globalTimeline.Plan(3.4f, () => {
                shakeNow();
            });
        }
    }
    private void shakeNow() {
        if ((this != null)&&Util.isShakeScreen(transform.position) && isShake) {
            Util.shakeCamera("bigPit_build_move", string.Empty, 60);
        }
    }    
}
