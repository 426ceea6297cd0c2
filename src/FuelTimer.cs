/*
 * Tops up a stored fuel value by real elapsed time: on start, CheckFuel compares the clock with a
 * timestamp kept in PlayerPrefs, refills Fuel, then saves Fuel and a new timestamp. Update then
 * raises FuelShower, a display counter seeded from Fuel, and prints it as a count out of 7200.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FuelTimer : MonoBehaviour
{
    public float Fuel;

    public float MaxFuel;

    public Text Timer;

    public float FuelShower;

    private void Start()
    {
        this.CheckFuel();
    }

    private void Update()
    {
        // Rises one unit per 72 seconds, so it climbs from 0 to the cap of 100 in 7200 seconds; 50
        // displays as "3600/7200 CL".
        this.FuelShower += Time.deltaTime / 72f;
        if (this.FuelShower > 100f)
        {
            this.FuelShower = 100f;
        }
        if (this.Timer)
        {
            this.Timer.text = Mathf.FloorToInt(this.FuelShower * 72f).ToString() + "/7200 CL";
        }
    }

    private void CheckFuel()
    {
        if (!PlayerPrefs.HasKey("LastMin"))
        {
            this.Fuel = this.MaxFuel;
            PlayerPrefs.SetFloat("LastYear", DateTime.Now.Year);
            PlayerPrefs.SetFloat("LastMonth", DateTime.Now.Month);
            PlayerPrefs.SetFloat("LastDay", DateTime.Now.Day);
            PlayerPrefs.SetFloat("LastHour", DateTime.Now.Hour);
            PlayerPrefs.SetFloat("LastMin", DateTime.Now.Minute);
            PlayerPrefs.SetFloat("Fuel", this.Fuel);
        }
        float lastYear = PlayerPrefs.GetFloat("LastYear");
        float lastMonth = PlayerPrefs.GetFloat("LastMonth");
        float lastDay = PlayerPrefs.GetFloat("LastDay");
        float lastHour = PlayerPrefs.GetFloat("LastHour");
        float lastMin = PlayerPrefs.GetFloat("LastMin");
        // Date fields are compared separately, so any later year, month or day refills fully;
        // failing those, a gap of 2 or more in the hour field alone does, so 10:59 to 12:00
        // qualifies.
        if (DateTime.Now.Year > lastYear)
        {
            this.Fuel = this.MaxFuel;
        }
        else if (DateTime.Now.Month > lastMonth)
        {
            this.Fuel = this.MaxFuel;
        }
        else if (DateTime.Now.Day > lastDay)
        {
            this.Fuel = this.MaxFuel;
        }
        else if (DateTime.Now.Hour - lastHour >= 2f)
        {
            this.Fuel = this.MaxFuel;
        }
        else
        {
            print("val");
            // With MaxFuel 100 and Fuel 40 saved at 10:20, a check at 11:05 finds 45 minutes, or
            // 2700 seconds; times 100/7200 that adds 37.5, giving 77.5.
            this.Fuel = PlayerPrefs.GetFloat("Fuel") + ((DateTime.Now.Hour - lastHour) * 60f + (DateTime.Now.Minute - lastMin)) * 60f * (this.MaxFuel / 7200f);
            if (this.Fuel > this.MaxFuel)
            {
                this.Fuel = this.MaxFuel;
            }
        }
        // The counter starts from the tank, full refills included.
        this.FuelShower = this.Fuel;
        PlayerPrefs.SetFloat("Fuel", this.Fuel);
        PlayerPrefs.SetFloat("LastYear", DateTime.Now.Year);
        PlayerPrefs.SetFloat("LastMonth", DateTime.Now.Month);
        PlayerPrefs.SetFloat("LastDay", DateTime.Now.Day);
        PlayerPrefs.SetFloat("LastHour", DateTime.Now.Hour);
        PlayerPrefs.SetFloat("LastMin", DateTime.Now.Minute);
    }
}
