/*
 * Moves this object to a random absolute position once per LateUpdate for a set number of frames,
 * then snaps it back to the origin. Start publishes the instance through MyGameGolbal.cameraShake
 * so ShakeNow can be called from elsewhere.
 */
using UnityEngine;

//1.不管哪种抖动，这个类瞬间开启也瞬间关闭；
//2.由lateupdate驱动执行；
public class CameraShake : MonoBehaviour {
	private Vector2 shakeStrong=Vector2.zero;
	private float minStrong;
	private int shakeCount=2;//抖动x，y轴分2批来； 必须大于1
	private float skipTime;

	void Start () {
		MyGameGolbal.cameraShake = this;
	}
	
	public void ShakeNow(Vector2 strong, float shakeTime, int shakeCount, float minStrong = 0){
		skipTime /= shakeCount;
		shakeStrong = strong;
		this.minStrong = minStrong;
		this.shakeCount = shakeCount;
		if (this.shakeCount < 2) {
			this.shakeCount = 2;
		}
	}

	//长抖动和短抖动，多层次抖动需要修改属性值，创建多个抖动管理器来控制抖动；
	void LateUpdate()
	{
		// Each positive count spends one frame on a random position. For example, ShakeNow with
		// shakeCount 3 gives three random frames, then a frame at zero, then the count sits at -1
		// and nothing runs.
		if (shakeCount > 0) {
			Vector3 v;
			if (minStrong != 0) {
				float m_x;
				// With minStrong set, each axis picks a sign (values 51..99 of 0..99 mean
				// positive) and a size between minStrong and that axis's strength.
				if(UnityEngine.Random.Range(0, 100)>50){
					m_x = Random.Range(minStrong, shakeStrong.x);
				}else{
					m_x = Random.Range(-shakeStrong.x, -minStrong);
				}
				float m_y;
				if(UnityEngine.Random.Range(0, 100)>50){
					m_y = Random.Range(minStrong, shakeStrong.y);
				}else{
					m_y = Random.Range(-shakeStrong.y, -minStrong);
				}
				v = new Vector3 (m_x, m_y, 0);
			} else {
				v = new Vector3 (Random.Range (-shakeStrong.x, shakeStrong.x), Random.Range (-shakeStrong.y, shakeStrong.y), 0);
			}
			transform.position = v;
			shakeCount--;
		} else if (shakeCount == 0) {
			transform.position = Vector3.zero;
			shakeCount--;
		}
	}
}
