/*
 * Launches a physics projectile forward on spawn and removes it after three seconds. On any
 * trigger contact it spawns an impact effect, plays a hit sound at its position and destroys
 * itself. Hits on the "Player" tag use effect 0 and sounds 0–4; other hits use effects 1–7 and
 * sounds 5–7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour {
    public GameObject[] Smashes;
    public AudioClip[] HitSounds;
    // Use this for initialization
    void Start () {
        GetComponent<Rigidbody>().AddForce((transform.forward) * Time.deltaTime * 18000.0f);
        StartCoroutine(Killme());
	}
	IEnumerator Killme()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
	private void OnTriggerEnter(Collider col)
	{
        if (col.transform.tag == "Player")
        {
            Instantiate(Smashes[0], transform.position,Quaternion.identity);
            AudioSource.PlayClipAtPoint(HitSounds[Random.Range(0,5)], transform.position);
        }
        else
        {

            // Integer Random.Range leaves out its maximum, so Smashes and HitSounds each need at
            // least 8 entries.
            Instantiate(Smashes[Random.Range(1, 8)], transform.position, Quaternion.identity);
            AudioSource.PlayClipAtPoint(HitSounds[Random.Range(5, 8)], transform.position);
        }


        Destroy(gameObject);
	}


}
