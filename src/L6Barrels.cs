/*
 * Explodes the barrel once, when any collider not tagged WorldCreator enters its trigger. It
 * activates the first child effect, plays its sound at a random pitch and launches itself upward.
 * If the collider is the player, it also raises the effect's force, sets the camera to TPS,
 * disables it, and two seconds later fails the scenario and pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class L6Barrels : MonoBehaviour
{
    bool once = false;


    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag != "WorldCreator")
        {
            if (!once)
            {
                if (x.gameObject.tag == "Player")
                {
                    // The force is set before Explode activates the child, so the effect already
                    // has the raised value when it runs.
                    transform.GetChild(0).gameObject.GetComponent<UnityStandardAssets.Effects.ExplosionPhysicsForce>().explosionForce = 100000f;
                    GameObject.Find("Main Camera").GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;
                    GameObject.Find("Main Camera").GetComponent<RCC_Camera>().enabled = false;
                    StartCoroutine(FinCoun());
                }

                Explode();
            }
        }
    }

    void Explode()
    {
        // The latch is set here, so any entry that triggers an explosion blocks later ones.
        once = true;
        transform.GetChild(0).gameObject.SetActive(true);
        GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.2f);
        GetComponent<AudioSource>().Play();
        GetComponent<Rigidbody>().AddForce(Vector3.up * Time.deltaTime * 2500000);
    }


    IEnumerator FinCoun()
    {
        yield return new WaitForSeconds(2);


        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FailedScenario = true;
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
    }
}
