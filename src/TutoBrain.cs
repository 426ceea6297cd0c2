/*
 * At start, if no TutoF key is saved and the mode is not Scenario, shows the first child plus one
 * child of TutoTabe: the first if 1bitti is unset, otherwise the second.
 */
using UnityEngine;

public class TutoBrain : MonoBehaviour
{
    void Start()
    {
        if (!PlayerPrefs.HasKey("TutoF") && PlayerPrefs.GetString("Mode") != "Scenario")
        {
            transform.GetChild(0).gameObject.SetActive(true);

            if (!PlayerPrefs.HasKey("1bitti"))
            {
                GameObject.Find("TutoTabe").gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                GameObject.Find("TutoTabe").gameObject.transform.GetChild(1).gameObject.SetActive(true);
            }
        }

    }


    void Update()
    {

    }
}
