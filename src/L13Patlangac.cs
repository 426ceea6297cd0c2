/*
 * While Patla is set, Update spawns a Patlang instance near PatPos at most once per second; patlar
 * acts as the cooldown flag that patTimer clears. The first Player entry sets Patla, enables the
 * LevelFailer and switches the camera to TPS. L13Atlangac clears Patla later, which stops the
 * spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class L13Patlangac : MonoBehaviour
{
    public GameObject Patlang;
    public bool Patla;
    private bool patlar;
    public Transform PatPos;
    private bool once;
    public GameObject Failers;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Patla && patlar == false)
        {
            Exploder();
        }
	}

    private void Exploder()
    {
        patlar = true;
        // Integer Random.Range excludes the maximum, so the x and z offsets run from -10 to 9.
        Instantiate(Patlang, PatPos.position + new Vector3(Random.Range(-10, 10), 0, Random.Range(-10, 10))    ,Quaternion.identity);
        StartCoroutine(patTimer());
    }

    IEnumerator patTimer()
    {
        yield return new WaitForSeconds(1f);
        patlar = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && once == false)
        {
            once = true;
            Patla = true;
            Failers.GetComponent<LevelFailer>().enabled = true;
            transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;
        }
    }
}
