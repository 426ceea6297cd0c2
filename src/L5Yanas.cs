/*
 * Watches the player's car each frame. Once the car is within half a unit of this object and
 * within 5 degrees of its rotation, it freezes the car, moves the main camera to LookPos, starts
 * the bridge and plays a sound. Ten seconds later it marks the scenario finished on the pause
 * menu, checks cargo and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class L5Yanas : MonoBehaviour
{

    public Transform Player;


    public float dist;
    public float angle;

    bool once = false;

    public Transform LookPos;


    void Start()
    {
        // The car comes from the PlayersCar component on PlayersSpecCar; while Player is unset,
        // Update does nothing.
        Player = GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.transform;
    }


    void Update()
    {
        if (Player)
        {
            dist = Vector3.Distance(transform.position, Player.position);
            angle = Quaternion.Angle(transform.rotation, Player.rotation);


            if (!once)
            {
                // Example: distance 0.3 with angle 3 stops the car, but distance 0.3 with angle 10
                // does not.
                if (dist < 0.5f && angle < 5)
                {
                    once = true;
                    StopCar();
                }
            }
        }
    }


    void StopCar()
    {

        transform.GetChild(0).gameObject.SetActive(false);

        Player.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
        Player.gameObject.GetComponent<Rigidbody>().isKinematic = true;

        // RCC_Camera is disabled first so that it stops moving the camera and the pose copied from
        // LookPos stays.
        GameObject.Find("Main Camera").GetComponent<RCC_Camera>().enabled = false;

        GameObject.Find("Main Camera").transform.position = LookPos.position;
        GameObject.Find("Main Camera").transform.rotation = LookPos.rotation;

        GameObject.FindGameObjectWithTag("Bridge").GetComponent<BridgeOpener>().StartBridgeNow();


        GetComponent<AudioSource>().Play();

        StartCoroutine(FinCoun());
    }


    IEnumerator FinCoun()
    {
        yield return new WaitForSeconds(10);
        

        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FinishedScenario = true;
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().CheckCargo();
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
    }
}
