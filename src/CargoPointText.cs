/*
 * Writes the saved destination into the attached Text, from CargoPointS in Career mode or
 * CargoPointM in Multi mode. A missing key yields an empty string.
 */
using UnityEngine;
using UnityEngine.UI;

public class CargoPointText : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        Writeit();
    }

    public void Writeit()
    {
        if (GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().Career)
        {
            GetComponent<Text>().text = PlayerPrefs.GetString("CargoPointS");

        }
        if (GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>().Multi)
        {
            GetComponent<Text>().text = PlayerPrefs.GetString("CargoPointM");

        }


    }
}
