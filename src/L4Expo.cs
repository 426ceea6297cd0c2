/*
 * When the player first enters the trigger, plays both sounds, activates the first child and frees
 * every rigidbody in Objects, pushing each away from ExpoPoint.
 */
using UnityEngine;

public class L4Expo : MonoBehaviour
{

    public Rigidbody[] Objects;
    public Transform ExpoPoint;

    public AudioSource a1, a2;

    bool Once = false;

    void Start()
    {

    }


    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player")
        {
            if (!Once)
            {
                Once = true;

                a1.Play();
                a2.Play();

                transform.GetChild(0).gameObject.SetActive(true);

                foreach (Rigidbody o in Objects)
                {
                    o.isKinematic = false;
                    // Scaling by mass gives heavy and light bodies similar pushes; the explosion
                    // reaches 20 units.
                    o.AddExplosionForce(o.mass * Time.deltaTime * 100000, ExpoPoint.position, 20);
                }

            }
        }
    }
}
