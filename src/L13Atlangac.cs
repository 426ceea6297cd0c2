/*
 * Runs a one-time scripted ending when an object tagged "Player" enters this trigger. It takes
 * over the main camera and the car, gives the car a forward push and slows time. The Waiter
 * coroutine then switches on the Karart, Ac, Cek and Yaz flags one after another, and Update
 * animates the UI for each flag that is set. Finally it marks the scenario finished on the pause
 * menu and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L13Atlangac : MonoBehaviour
{
    private Transform Car;

    public Transform CarTut;
    public Transform CamTut;

    public GameObject Tabela;

    public Image Pan;
    public Text EndOf;
    public Transform[] Cizgi;
    public bool Karart;
    public bool Ac;
    public bool Cek;
    public bool Yaz;
    public L13Patlangac patla;


    private bool once;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Karart)
        {
            // Lerp with Time.deltaTime moves alpha a fraction of the remaining gap each frame, so
            // it approaches 1 ever more slowly; at 60 fps alpha goes from 0 to about 0.017 on the
            // first frame.
            Pan.color = new Color(0, 0, 0, Mathf.Lerp(Pan.color.a, 1, Time.deltaTime));

        }

        if(Ac)
        {
            for (int i = 0; i < Cizgi.Length; i++)
            {
                // Only the y scale changes, moving toward 2 at 10 units per second; from 0 this
                // takes 0.2 seconds.
                Cizgi[i].transform.localScale = new Vector3(Cizgi[i].transform.localScale.x, Mathf.MoveTowards(Cizgi[i].transform.localScale.y, 2, Time.deltaTime*10), Cizgi[i].transform.localScale.z);
            }
            

        }
        else
        {

        }
          
        if(Cek)
        {
            // Only Cizgi[1] slides, so the array needs at least two entries; x moves to 1011 at
            // 4000 units per second.
            Cizgi[1].transform.localPosition = new Vector3 (Mathf.MoveTowards(Cizgi[1].transform.localPosition.x,1011, Time.deltaTime*4000), Cizgi[1].transform.localPosition.y, Cizgi[1].transform.localPosition.z);


        }
        else
        {

        }

        if(Yaz)
        {
            // Text alpha chases Pan's alpha, so the text can only become as opaque as the panel
            // already is.
            EndOf.color = new Color(EndOf.color.r, EndOf.color.g, EndOf.color.b, Mathf.Lerp(EndOf.color.a, Pan.color.a, Time.deltaTime));
        }
        else
        {

        }
    }

    private void OnTriggerEnter(Collider x)
    {
        if(x.gameObject.tag == "Player" && once == false)
        {
            GameObject.Find("Music_Player").GetComponent<MusicPlayer>().FadeIn();
            once = true;
            transform.GetChild(0).gameObject.SetActive(true);
            Tabela.SetActive(false);
            GameObject.Find("Main Camera").GetComponent<RCC_Camera>().enabled = false;
            Car = x.transform;

            GameObject.Find("Main Camera").transform.position = CamTut.position;
            GameObject.Find("Main Camera").transform.rotation = CamTut.rotation;
            x.GetComponent<RCC_CarControllerV3>().canControl = false;
            // The car is made kinematic while it is teleported, and velocity is cleared before
            // physics is turned back on.
            x.GetComponent<Rigidbody>().isKinematic = true;
            x.transform.position = CarTut.position;
            x.transform.rotation = CarTut.rotation;

            x.GetComponent<Rigidbody>().velocity = Vector3.zero;
            x.GetComponent<Rigidbody>().isKinematic = false;
            // The force is scaled by mass and by this frame's deltaTime, so the push depends on
            // the frame time at the moment of entry.
            x.GetComponent<Rigidbody>().AddForce(x.transform.forward * x.GetComponent<Rigidbody>().mass * 40000 * Time.deltaTime);
            // WaitForSeconds uses scaled time, so the first 5-second wait lasts about 7.1 real
            // seconds at 0.7.
            Time.timeScale = 0.7f;

            StartCoroutine(Waiter());
        }
    }

    IEnumerator Waiter()
    {
        yield return new WaitForSeconds(5f);
        patla.Patla = false;
        // Moving Pan to the last sibling makes it draw over the other UI under the same parent.
        Pan.transform.SetSiblingIndex(Pan.transform.parent.childCount - 1);
        Karart = true;
        Time.timeScale = 1;
        yield return new WaitForSeconds(2);
        Ac = true;
        yield return new WaitForSeconds(0.5f);
        Cek = true;
        yield return new WaitForSeconds(0.5f);
        Yaz = true;
        yield return new WaitForSeconds(10);
        Pan.transform.SetSiblingIndex(0);
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FinishedScenario = true;
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().CheckCargo();
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();



    }
}
