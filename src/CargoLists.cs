/*
 * Shows which cargo a vehicle carries. UseCargo activates only the Cargos entry at CargoNo, hides
 * the rest, shows Kasa for every index except 0, and reports the index to an RCC_PhotonNetwork if
 * one is attached. CloseCargo hides them all and reports the drop, and CargoHad tracks whether
 * cargo is loaded.
 */
using UnityEngine;

public class CargoLists : MonoBehaviour
{

    public GameObject[] Cargos;
    public int CargoNo;
    public bool CargoHad;
    public GameObject Kasa;
    public GameObject Carg;
    public float CargoMultipler;
    // Use this for initialization
    void Start()
    {

    }

    public void UseCargo()
    {
       
        print("get");
        if (CargoNo == 0)
        {
            Kasa.gameObject.SetActive(false);

        }
        else
        {
            Kasa.gameObject.SetActive(true);

        }
        foreach (GameObject gobjA in Cargos)
        {

            // Matching is by name, so any other entry that shares the selected name is shown as
            // well.
            if (gobjA.gameObject.name != Cargos[CargoNo].name)
            {
                gobjA.SetActive(false);

            }
            else
            {
                gobjA.SetActive(true);
            }
        }
        CargoHad = true;
        if (GetComponent<RCC_PhotonNetwork>() != null) {
            GetComponent<RCC_PhotonNetwork>().CargoMult(CargoNo);

        }
    }
    public void CloseCargo()
    {
        for (int i = 0; i < Cargos.Length; i++)
        {

        Cargos[i].gameObject.SetActive(false);
        }
        Kasa.gameObject.SetActive(false);
        CargoHad = false;
        if (GetComponent<RCC_PhotonNetwork>() != null) {
            GetComponent<RCC_PhotonNetwork>().LeaveCargo();

        }
    }
}
