/*
 * Holds the cargo drop points and controls which ones are visible. CleanOthers uses the Mode pref
 * (Career or Multi) to keep only the point named by CargoPointS or CargoPointM active with its
 * third child shown, and disables the rest. OpenAll re-enables every point with that child hidden.
 * In Scenario mode the object disables itself at Start.
 */
using UnityEngine;

public class DropList : MonoBehaviour {
    public Transform[] DropPoints;
    GameObject[] players;
    // Use this for initialization
    void Start () {
        // SetActive(false) does not end this Start call, so the player search and logging below
        // still run.
        if (PlayerPrefs.GetString("Mode") == "Scenario")
        {
            gameObject.SetActive(false);

        }


        players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject gobj in players)
        {
            print(gobj.name);

        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}



    public void CleanOthers()
    {
        if (PlayerPrefs.GetString("Mode") == "Career") {

            foreach (Transform t in DropPoints)
            {
                if (t.gameObject.name == PlayerPrefs.GetString("CargoPointS"))
                {
                    t.gameObject.SetActive(true);
                    // Every drop point needs a child at index 2, which is shown only on the chosen
                    // destination.
                    t.transform.GetChild(2).gameObject.SetActive(true);

                }
                else
                {
                    t.transform.GetChild(2).gameObject.SetActive(false);

                    t.gameObject.SetActive(false);

                }
                    
                }
            }
        if (PlayerPrefs.GetString("Mode") == "Multi")
        {

            foreach (Transform t in DropPoints)
            {
                if (t.gameObject.name == PlayerPrefs.GetString("CargoPointM"))
                {
                    t.gameObject.SetActive(true);
                    t.transform.GetChild(2).gameObject.SetActive(true);

                }
                else
                {
                    t.transform.GetChild(2).gameObject.SetActive(false);
                    t.gameObject.SetActive(false);

                }

            }
        }
    }
    public void OpenAll()
    {
        foreach (Transform t in DropPoints)
        {
            t.transform.GetChild(2).gameObject.SetActive(false);

            t.gameObject.SetActive(true);
        }

    }
}
