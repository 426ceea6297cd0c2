/*
 * Waits a tenth of a second after start, then activates the third child of the object named
 * Cargos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class L5Cargo : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(CargoOpen());
    }


    IEnumerator CargoOpen()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Cargos").gameObject.transform.GetChild(2).gameObject.SetActive(true);
    }

}
