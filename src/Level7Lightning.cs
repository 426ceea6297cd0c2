/*
 * Stages a lightning strike on the player's first entry into the trigger. The camera switches to
 * TPS. One second later the car loses control, the camera script is disabled, a lightning prefab
 * spawns at the car turned -90 degrees about X, and two sounds play. The Sun flashes to intensity
 * 100 for 0.2 seconds. After five more seconds the scenario is marked finished, cargo is checked
 * and the game pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level7Lightning : MonoBehaviour
{

    public Camera myCam;
    Transform Car;
    public AudioSource a1, a2;
    bool go = false, once = false;

    public GameObject Lightnin;




    void Start()
    {

    }

    void Update()
    {
        if (go)
        {
            // The field of view eases toward 120, closing about 1.7% of the gap per frame at 60
            // fps.
            myCam.fieldOfView = Mathf.Lerp(myCam.fieldOfView, 120, Time.deltaTime);
        }


    }



    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player")
        {
            if (!once)
            {
                // The entering collider's transform is kept so the coroutine acts on that car.
                Car = x.transform;
                once = true;

                GameObject.Find("Main Camera").GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;

                StartCoroutine(FinCoun());
            }
        }
    }



    IEnumerator FinCoun()
    {
        yield return new WaitForSeconds(1);
        Car.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;

        GameObject.Find("Main Camera").GetComponent<RCC_Camera>().enabled = false;

        GameObject lightning = Instantiate(Lightnin, Car.position, Quaternion.identity);
        lightning.transform.localEulerAngles = new Vector3(-90, 0, 0);


        go = true;
        a1.Play();
        a2.Play();

        // The prior intensity is stored so that the flash can be undone afterwards.
        float sunIntensity = GameObject.Find("Sun").GetComponent<Light>().intensity;

        GameObject.Find("Sun").GetComponent<Light>().intensity = 100;
        yield return new WaitForSeconds(0.2f);

        GameObject.Find("Sun").GetComponent<Light>().intensity = sunIntensity;


        yield return new WaitForSeconds(5);



        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FinishedScenario = true;
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().CheckCargo();
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();

    }
}
