/*
 * Spawns pooled cars on one of two lanes every two seconds, from the moment the player touches
 * this trigger until reset or game over. Each car tweens from its lane's start point to its end
 * point over ten seconds, and a timeline callback then returns it to the pool.
 */
using UnityEngine;
using Chronos;
using DG.Tweening;
using UltimatePooling;

public class Map_6_race_car : MonoBehaviour
{
	public GameObject[] car1PbArr;
	public GameObject[] car2PbArr;
	public Transform startPoint1;
	public Transform startPoint2;
	public Transform endPoint1;
	public Transform endPoint2;
	private bool isStart = false;

	/// <summary>
	/// Seconds left until the next car; Update counts it down and refills it to 2.
	/// </summary>
	private float spawnDelayTimeTip = 2f;

	public void reset()
	{
		isStart = false;
		spawnDelayTimeTip = 2f;
	}

	void Update ()
	{
		if(isStart == false || MyGameGolbal.isGameOver == true)
			return;

		spawnDelayTimeTip -= Time.deltaTime;
		if(spawnDelayTimeTip <= 0)
		{
			spawnDelayTimeTip = 2f;

			spawnCar();
		}
	}

	private void spawnCar()
	{
		int randIdx = 0;
		var car = gameObject;
		Vector3 endPoint = Vector3.zero;
		// Rolls 51 to 99, 49 of 100, pick lane 1 with two prefab choices; the rest pick lane 2
		// with three, so the arrays need at least that many entries.
		if(Random.Range(0,100) > 50)
		{
			randIdx = Random.Range(0, 2);
			car = UltimatePool.spawn(car1PbArr[randIdx], transform);
			car.transform.position = startPoint1.position;
			endPoint = endPoint1.position;
		}
		else
		{
			randIdx = Random.Range(0, 3);
			car = UltimatePool.spawn(car2PbArr[randIdx], transform);
			car.transform.position = startPoint2.position;
			endPoint = endPoint2.position;
		}
		var delayOverTime = 10.0f;
		car.transform.DOMove(endPoint, delayOverTime).SetEase(Ease.Linear);

		MyGameGolbal.globalTimeline.Plan(delayOverTime, () => {
			if(car != null)
				UltimatePool.despawn(car);

			return;
		});
	}

	void OnTriggerEnter2D(Collider2D trig)
	{
		// Once started, further player contacts are ignored until reset clears isStart.
		if(isStart == true || MyGameGolbal.isGameOver == true)
			return;

		if(trig.gameObject.tag =="player_tag")
		{
			isStart = true;
		}
	}


}
