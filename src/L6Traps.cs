/*
 * On the player's first entry into the trigger, activates the first child, plays the attached
 * sound and makes each rigidbody in Traps non-kinematic, so physics moves them.
 */
using UnityEngine;

public class L6Traps : MonoBehaviour
{
    public Rigidbody[] Traps;
    bool once = false;


    void Start()
    {

    }

    void Update()
    {

    }



    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player")
        {
            if (!once)
            {
                transform.GetChild(0).gameObject.SetActive(true);

                once = true;

                GetComponent<AudioSource>().Play();

                foreach (Rigidbody r in Traps)
                {
                    r.isKinematic = false;
                }
            }
        }
    }
}
