/*
 * Drives the options screen. Start reads the saved sensitivity, steering mode and quality from
 * PlayerPrefs and moves marker transforms over the matching entries. The public methods, called
 * from UI events, write each choice to RCC_Settings and PlayerPrefs together. Methods indexes 0, 1
 * and 2 stand for steering wheel, accelerometer and buttons, matching "Steer" values 0, 1 and 2.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class Options : MonoBehaviour
{
    public Scrollbar Sens;
    public Transform[] Methods;
    public Transform Choosed;
    public Text[] Qualities;
    public Transform QualityChooser;
    public Text Error;

    // Start is called before the first frame update
    void Start()
    {
       // SensVal is stored as ten times the slider value, so 5 becomes 0.5. A missing key reads as
       // 0.
       Sens.value = PlayerPrefs.GetFloat("SensVal") / 10;
        // This placement is overwritten a few lines below when the saved "Steer" value re-applies
        // a mode.
        if (RCC_Settings.Instance.useAccelerometerForSteering)
        {
            Choosed.position = Methods[1].position;
        }

        else if (RCC_Settings.Instance.useSteeringWheelForSteering)
        {
            Choosed.position = Methods[0].position;
        }
        else
        {
            Choosed.position = Methods[2].position;
        }

        for (int i = 0; i < Qualities.Length; i++)
        {
            // Entries above QualityMax are shown in red. With no QualityMax saved, GetInt returns
            // 0, so every entry after the first turns red.
            if (i > PlayerPrefs.GetInt("QualityMax"))
            {
                Qualities[i].color = Color.red;
            }
        }
        // A missing "Quality" key reads as 0. The saved value must be a valid index into
        // Qualities.
        QualityChooser.position = Qualities[PlayerPrefs.GetInt("Quality")].transform.position;

        // With no "Steer" key saved the value reads as 0, so the steering wheel becomes the
        // default mode.
        if (PlayerPrefs.GetInt("Steer") == 0)
        {
            UseSteer();
        }
        if (PlayerPrefs.GetInt("Steer") == 1)
        {
           GyroSteer();
        }
        if (PlayerPrefs.GetInt("Steer") == 2)
        {
            Buttons();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Sensitivity()
    {
        // A slider value of 0.5 gives UIButtonSensitivity 5, gyroSensitivity 2 and a stored 5.
        // Values below 0.1 are pushed back to 0.1 and nothing is applied.
        if (Sens.value >= 0.1f)
        {
            RCC_Settings.Instance.UIButtonSensitivity = 10 * Sens.value;
            RCC_Settings.Instance.gyroSensitivity = 4 * Sens.value;
            PlayerPrefs.SetFloat("SensVal", 10 * Sens.value);
        }

        else
        {
            Sens.value = 0.1f;
        }

       
    }
    public void GyroSteer()
    {
        Choosed.position = Methods[1].position;
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false; 
        PlayerPrefs.SetInt("Steer", 1);
    }
    public void UseSteer()
    {
        Choosed.position = Methods[0].position;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = true;
        PlayerPrefs.SetInt("Steer", 0);
    }

    public void Buttons()
    {
        Choosed.position = Methods[2].position;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        PlayerPrefs.SetInt("Steer", 2);
    }

    public void Qualiter(int x)
    {
        // Levels above QualityMax are refused, and the error label shows "Quality_error" through
        // the same ChooseText and DoitYourSelf message pair.
        if(x <= PlayerPrefs.GetInt("QualityMax"))
        {
            PlayerPrefs.SetInt("Quality", x);
            QualitySettings.SetQualityLevel(x);

            QualityChooser.position = Qualities[x].transform.position;
            // After the quality level changes, two components on the WindZone object are asked to
            // refresh.
            GameObject.Find("WindZone").GetComponent<Quality>().ShaderCheck();
            GameObject.Find("WindZone").GetComponent<WindQualiter>().Winder();
        }
        else
        {
            Error.gameObject.SendMessage("ChooseText", Error);
            Error.gameObject.SendMessage("DoitYourSelf", "Quality_error");

        }
    }
}
