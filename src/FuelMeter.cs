/*
 * Each frame, sets Meter's y scale to the saved Fuel preference divided by 100.
 */
using UnityEngine;

public class FuelMeter : MonoBehaviour
{
    public Transform Meter;

    private void Start()
    {
    }

    private void Update()
    {
        Meter.localScale = new Vector3(this.Meter.localScale.x, PlayerPrefs.GetFloat("Fuel") / 100f, this.Meter.localScale.z);
    }
}
