/*
 * Until the player's car controller is found through the PlayersSpecCar object, each frame retries
 * the lookup; once it is cached, the code scales Meter's width to FuelLeft over 100 and shows the
 * speed doubled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelMeterGame : MonoBehaviour
{
    private RCC_CarControllerV3 myCar;

    public Transform Meter;

    public Text SpeedUI;

    private void Start()
    {
    }

    private void Update()
    {
        if (myCar)
        {
            this.Meter.localScale = new Vector3(this.myCar.FuelLeft / 100f, this.Meter.localScale.y, this.Meter.localScale.z);
            if (this.SpeedUI)
            {
                // A speed of 37.6 doubles to 75.2 and shows as 75.
                this.SpeedUI.text = Mathf.FloorToInt(this.myCar.speed * 2f).ToString();
            }
            return;
        }
        if (GameObject.Find("PlayersSpecCar").gameObject.GetComponent<PlayersCar>().PlayerCar != null)
        {
            this.myCar = GameObject.Find("PlayersSpecCar").gameObject.GetComponent<PlayersCar>().PlayerCar.GetComponent<RCC_CarControllerV3>();
        }
    }
}
