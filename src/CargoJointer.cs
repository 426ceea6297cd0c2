/*
 * Watches the FixedJoint that holds cargo. For ten seconds after Awake the joint cannot break;
 * after that its configured break force is restored. When the joint is gone, it reacts once: it
 * spawns myObj with its sound, marks the scenario failed, and pauses the game three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CargoJointer : MonoBehaviour {
    FixedJoint myJ;
    bool Once;
    public GameObject myObj;
    float BreakPo;
	// Use this for initialization
	void Awake () {
        myJ = GetComponent<FixedJoint>();
        BreakPo = myJ.breakForce;
        myJ.breakForce = Mathf.Infinity;
        StartCoroutine(Isle());

	}
	
	// Update is called once per frame
	void Update () {
        // Unity destroys a joint when it breaks, so the null check detects the break, and Once
        // stops it from firing again.
        if (!Once && !myJ)
        {
            Once = true;
           
            Kopar();

        }

	}

    void Kopar ()
    {

        StartCoroutine(KopSay());
        
       

        }
    IEnumerator Isle()
        {
            yield return new WaitForSeconds(10);

            myJ.breakForce = BreakPo;
        }

    IEnumerator KopSay()
        {

            if (myObj)
            {
                Instantiate(myObj, transform.position, Quaternion.identity);
                if (GetComponent<AudioSource>())
                {
                    GetComponent<AudioSource>().Play();

                }
            }
            GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FailedScenario = true;
            yield return new WaitForSeconds(3);
            GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
        }

    }
