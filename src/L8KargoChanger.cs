/*
 * Runs a one-time cargo swap when the player enters the trigger. It freezes the car and fades Pan
 * in, then a second later moves the car to t1, hides t1's first child, destroys Doklumler and
 * loads cargo 3. A second after that it destroys Pan, releases the car and clears Do.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L8KargoChanger : MonoBehaviour
{

    public GameObject myCar;
    bool once = false;

    public Image Pan;
    public bool Do;

    public Transform t1;
    public GameObject Doklumler;


    void Start()
    {
        myCar = GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar;
    }

    void Update()
    {
        if (once)
        {
            // Pan is destroyed at the end of BackToMe, and this check stops Update from using it
            // after that.
            if (Pan)
            {
                if (Do)
                {
                    // The fade eases Pan's alpha: at 60 fps each frame closes about 17% of the
                    // remaining gap to 1.
                    Pan.color = new Color(Pan.color.r, Pan.color.g, Pan.color.b, Mathf.Lerp(Pan.color.a, 1, Time.deltaTime * 10)); ;
                }
                else
                {
                    if (Pan.color.a != 0)
                    {
                        Pan.color = new Color(Pan.color.r, Pan.color.g, Pan.color.b, Mathf.Lerp(Pan.color.a, 0, Time.deltaTime * 10)); ;
                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if(c.gameObject.tag == "Player")
        {
            if (!once)
            {
                once = true;
                myCar.GetComponent<Rigidbody>().isKinematic = true;

                // Pan becomes the last sibling, so it draws over the other UI under the same
                // parent.
                Pan.transform.SetSiblingIndex(Pan.transform.parent.childCount - 1); ;
                Do = true;

                GameObject.Find("Main Camera").GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;

                transform.GetChild(0).gameObject.SetActive(true);
                StartCoroutine(BackToMe());
            }
        }
    }


    IEnumerator BackToMe()
    {
        yield return new WaitForSeconds(1);

        myCar.transform.position = t1.position;
        myCar.transform.rotation = t1.rotation;

        t1.GetChild(0).gameObject.SetActive(false);

        Destroy(Doklumler.gameObject);

        // CargoNo has to be set before UseCargo so that cargo 3 is the one applied.
        myCar.GetComponent<CargoLists>().CargoNo = 3;
        myCar.GetComponent<CargoLists>().UseCargo();


        yield return new WaitForSeconds(1);


        Destroy(Pan.gameObject);

        myCar.GetComponent<Rigidbody>().isKinematic = false;

        Do = false;
    }

}
