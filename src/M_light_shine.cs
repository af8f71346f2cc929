/*
 * Makes three child lights flicker. When the countdown runs out while they are lit, they go dark
 * for a random 0.2 to 2 seconds; while dark, they relight for only 0.12 to 0.15 seconds.
 */
using UnityEngine;
using System;

public class M_light_shine : MonoBehaviour
{
    GameObject light1;
    GameObject light2;
    GameObject light3;
    float lightShineTip = 5;
    void Start()
    {
        // The three children must exist under these names, since a null Find result makes
        // .gameObject throw.
        light1 = transform.Find("light_1_1").gameObject;
        light2 = transform.Find("light_1_2").gameObject;
        light3 = transform.Find("light_1_3").gameObject;
    }
    void Update()
    {
        // The countdown subtracts the elapsed frame time every rendered frame, so real flicker timing
        // does not depend on frame rate.
        lightShineTip -= Time.deltaTime;
        if (lightShineTip <= 0)
        {
            // Only light1's state is read; the other two are always switched together with it.
            if (light1.activeSelf)
            {
                light1.SetActive(false);
                light2.SetActive(false);
                light3.SetActive(false);
                lightShineTip = UnityEngine.Random.Range(0.2f, 2f);
            }
            else
            {
                light1.SetActive(true);
                light2.SetActive(true);
                light3.SetActive(true);
                lightShineTip = UnityEngine.Random.Range(0.12f, 0.15f);
            }
        }
    }
}
