/*
 * Turns the turret toward Target every frame. While Fire is set, it spawns a Bullet at its own
 * position and rotation, tilted up to 5 degrees on each axis, plays GunFire, then waits Rate
 * seconds before the next shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TurretScript : MonoBehaviour
{

    public GameObject Bullet;
    public Transform Target;
    public float Rate;
    public bool Fire;
    bool Charge;

    public AudioClip GunFire;
    AudioSource myAudio;

    void Start()
    {
        myAudio = GetComponent<AudioSource>();

        // The clip is played only through PlayOneShot, so the source is kept from auto-playing or
        // looping.
        myAudio.playOnAwake = false;
        myAudio.loop = false;
    }

    void Update()
    {
        if(Fire)
        {
            if(Target && !Charge)
            {
                Firing();
            }
        }
        if(Target)
        {
            transform.LookAt(Target.position);
        }
    }


    void Firing()
    {
        // Charge blocks further shots until Reload clears it.
        Charge = true;
        GameObject shot = Instantiate(Bullet, transform.position, transform.rotation);
        shot.transform.localEulerAngles += new Vector3(Random.Range(0f, 5f), Random.Range(0f, 5f), Random.Range(0f, 5f));
        myAudio.PlayOneShot(GunFire);
        StartCoroutine(Reload());
    }


    IEnumerator Reload()
    {
        yield return new WaitForSeconds(Rate);
        Charge = false;
    }

}
