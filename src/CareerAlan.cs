/*
 * Trigger zone for the cargo delivery loop, run once for Career mode and once for Multi mode, each
 * with its own PlayerPrefs keys ending in S or M. A pickup zone gives a "Player" with no cargo a
 * random cargo and a random destination other than its own parent, saves both, and hides the other
 * drop points. A drop zone accepts only the saved destination; it clears the keys, removes the
 * cargo, reopens every drop point and pauses. Both kinds stop the car, save the game, and then
 * either advance the tutorial or show an interstitial ad.
 */
using UnityEngine;

public class CareerAlan : MonoBehaviour {
    public bool TakeCargo;
    public bool DropCargo;
    

	// Use this for initialization
	void Start () {

        // A zone with both flags set acts as a drop zone, because DropCargo is checked first.
        if (DropCargo == false && TakeCargo == false)
        {
            Debug.LogError(transform.parent.gameObject.name + " bölgenin alanları tanımlanmadı");

        }
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider col)
    {
        if (GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().Career)
        {
            if (DropCargo == true)
            {
                
                // Destinations are matched by the parent's GameObject name, so drop point names
                // must be unique.
                if (col.gameObject.tag == "Player" && PlayerPrefs.GetString("CargoPointS") == transform.parent.name)
                {
                    // The keys are deleted before CheckCargo and Writeit run, so both see the
                    // no-cargo state; GetString on a missing key returns an empty string.
                    PlayerPrefs.DeleteKey("CargoPointS");
                    PlayerPrefs.DeleteKey("CargoNoS");
                    GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().CheckCargo();

                    col.gameObject.GetComponent<CargoLists>().CloseCargo();
                    GameObject.Find("Drops").GetComponent<DropList>().OpenAll();
                    GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
                    GameObject.Find("CargoPointText").GetComponent<CargoPointText>().Writeit();
                    GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().SaveGame();
                    col.GetComponent<Rigidbody>().velocity = Vector3.zero;

                    //Tutorial
                    if (PlayerPrefs.HasKey("TutoF") == false)
                    {
                        PlayerPrefs.SetInt("1bitti", 1);
                        GameObject.Find("Tutorials").gameObject.transform.GetChild(1).gameObject.SetActive(true);
                        GameObject.Find("TutoTabe").gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        GameObject.Find("TutoTabe").gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                       GameObject.Find("PauseMenu").GetComponent<ReklamInterstitial>().Show();
                            
                    }

                                    

                }

            }
            else if (TakeCargo == true)
            {
                // HasKey on CargoNoS serves as the "already carrying" test. The key is written
                // only after a cargo is chosen and deleted on delivery.
                if (col.gameObject.tag == "Player" && PlayerPrefs.HasKey("CargoNoS") == false)
                {
                    // With 4 Cargos, the exclusive upper bound gives an index from 0 to 3.
                    col.GetComponent<CargoLists>().CargoNo = Random.Range(0,col.GetComponent<CargoLists>().Cargos.Length);
                    col.GetComponent<CargoLists>().UseCargo();
                    // Seeding the key with this zone's own name makes the loop below draw at least
                    // once and keep drawing until another point comes up. With 5 points, each draw
                    // ends the loop with a 4/5 chance. DropPoints must contain some point with a
                    // different name, or the loop never ends.
                    PlayerPrefs.SetString("CargoPointS",transform.parent.name);
       
                    while(transform.parent.name == PlayerPrefs.GetString("CargoPointS"))
                    {
                        // Candidates come from the DropList on this zone's root, while CleanOthers
                        // and OpenAll are called on the object named Drops.
                        PlayerPrefs.SetString("CargoPointS", transform.root.GetComponent<DropList>().DropPoints[Random.Range(0, transform.root.GetComponent<DropList>().DropPoints.Length)].gameObject.name);
                    }

                    // The destination is saved before Writeit and CleanOthers run, because both
                    // read CargoPointS.
                    GameObject.Find("CargoPointText").GetComponent<CargoPointText>().Writeit();
                    PlayerPrefs.SetInt("CargoNoS", col.GetComponent<CargoLists>().CargoNo);
                    GameObject.Find("Drops").GetComponent<DropList>().CleanOthers();
                    GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().SaveGame();
                    col.GetComponent<Rigidbody>().velocity = Vector3.zero;

                    //Tutorial
                    if (PlayerPrefs.HasKey("TutoF") == false)
                    {

                        GameObject.Find("Tutorials").gameObject.transform.GetChild(2).gameObject.SetActive(true);

                        PlayerPrefs.SetInt("TutoF", 1);
                    }
                    else
                    {
                        GameObject.Find("PauseMenu").GetComponent<ReklamInterstitial>().Show();
                    }
                    
                }

            }
        }
        //Multi

        if (GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().Multi)
        {
            if (DropCargo == true)
            {

                if (col.gameObject.tag == "Player" && PlayerPrefs.GetString("CargoPointM") == transform.parent.name)
                {
                    PlayerPrefs.DeleteKey("CargoPointM");
                    PlayerPrefs.DeleteKey("CargoNoM");
                    GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().CheckCargo();

                    col.gameObject.GetComponent<CargoLists>().CloseCargo();
                    GameObject.Find("Drops").GetComponent<DropList>().OpenAll();
                    GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
                    GameObject.Find("CargoPointText").GetComponent<CargoPointText>().Writeit();
                    GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().SaveGame();
                    col.GetComponent<Rigidbody>().velocity = Vector3.zero;

                    //Tutorial
                    if (PlayerPrefs.HasKey("TutoF") == false)
                    {
                        PlayerPrefs.SetInt("1bitti", 1);
                        GameObject.Find("Tutorials").gameObject.transform.GetChild(1).gameObject.SetActive(true);
                        GameObject.Find("TutoTabe").gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        GameObject.Find("TutoTabe").gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        GameObject.Find("PauseMenu").GetComponent<ReklamInterstitial>().Show();
                    }



                }

            }
            else if (TakeCargo == true)
            {
                // Mirrors the Career branch using the CargoPointM and CargoNoM keys, which
                // CargoPointText and DropList read in Multi mode.
                if (col.gameObject.tag == "Player" && PlayerPrefs.HasKey("CargoNoM") == false)
                {
                    print("burasi iyi");
                    col.GetComponent<CargoLists>().CargoNo = Random.Range(0, col.GetComponent<CargoLists>().Cargos.Length);
                    col.GetComponent<CargoLists>().UseCargo();
                    PlayerPrefs.SetString("CargoPointM", transform.parent.name);

                    while (transform.parent.name == PlayerPrefs.GetString("CargoPointM"))
                    {
                        PlayerPrefs.SetString("CargoPointM", transform.root.GetComponent<DropList>().DropPoints[Random.Range(0, transform.root.GetComponent<DropList>().DropPoints.Length)].gameObject.name);
                    }

                    GameObject.Find("CargoPointText").GetComponent<CargoPointText>().Writeit();
                    PlayerPrefs.SetInt("CargoNoM", col.GetComponent<CargoLists>().CargoNo);
                    GameObject.Find("Drops").GetComponent<DropList>().CleanOthers();
                    GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().SaveGame();
                    col.GetComponent<Rigidbody>().velocity = Vector3.zero;

                    //Tutorial
                    if (PlayerPrefs.HasKey("TutoF") == false)
                    {

                        GameObject.Find("Tutorials").gameObject.transform.GetChild(2).gameObject.SetActive(true);

                        PlayerPrefs.SetInt("TutoF", 1);
                    }
                    else
                    {
                        GameObject.Find("PauseMenu").GetComponent<ReklamInterstitial>().Show();
                    }

                }

            }
        }
    }
}
