/*
 * Spawns raindrop images into RainBox while the weather controller reports a storm, one at a time
 * through a coroutine. It keeps the count of RainDrop-tagged objects below Speed and stops
 * spawning in first-person view outside the car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RainEngine : MonoBehaviour
{
    public bool Rainging;
    public Transform RainBox;
    public GameObject Raindrops;
    public float Speed;
    float TempSpeed;
    bool Created;
    public bool inCar;
    float scaler;
    public WeatherControl myW;
    public RCC_Camera myCam;
    private void Start()
    {
        TempSpeed = Speed;
        myW = GameObject.Find("GameCanvas").GetComponent<WeatherControl>();

    }
    // Update is called once per frame
    void Update()
    {
        // Created stays true until the coroutine's wait ends, so only one spawn coroutine runs at
        // a time.
        if(!Created && GameObject.FindGameObjectsWithTag("RainDrop").Length < Speed && myW.Storm)
        {
            CreateFunction();
            
        }
        if(!inCar && myCam.cameraMode == RCC_Camera.CameraMode.FPS)
        {
            // Speed 0 blocks spawning, since the drop count can never be below zero; TempSpeed
            // restores the configured value.
            Speed = 0;
        }
            else
            {
            Speed = TempSpeed;
            }
    }
    void CreateFunction()
    {
        Created = true;
        StartCoroutine(RainCreate());
    }
    IEnumerator RainCreate()
    {
        GameObject Drop = Instantiate(Raindrops, Vector3.zero, Quaternion.identity);
        Drop.transform.parent = RainBox;
        Drop.transform.localPosition = new Vector3(Random.Range(Screen.width /-2, Screen.width/2), Random.Range(Screen.height / -2, Screen.height / 2),0);
        if (!inCar)
        {
            scaler = Random.Range(1f, 3f);
        }
        else
        {
            scaler = Random.Range(.5f, 1f);
        }
        Drop.transform.localScale = new Vector3(1.5f * scaler, scaler, scaler);
        Drop.transform.localEulerAngles = new Vector3(0, 0, Random.Range(-20, 20));
        // The gap between drops shrinks as Speed grows: with Speed 10 a new drop can come every 2
        // seconds.
        yield return new WaitForSeconds(20 / Speed);
        Created = false;

    }
}
