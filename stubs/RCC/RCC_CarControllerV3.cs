// Stand-in for the vehicle package's car controller (RCC_CarControllerV3), with the game's fuel and drive direction.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public enum WheelType { RWD, AWD }
    public WheelType _wheelTypeChoise = WheelType.RWD;
    public bool canControl = true, changingGear, applyEngineTorqueToExtraRearWheelColliders;
    // What driving gives: set by the host.
    public float speed, engineRPM, gasInput;
    public float maxspeed = 220, maxEngineRPM = 7000, engineTorque = 1500, steerAngle = 40, HandlingMult = 1;
    // 1 forward, -1 reverse.
    public int direction = 1;
    public float FuelLeft, FuelConst = 0.1f;
    public bool Isle;

    void Start() { FuelLeft = PlayerPrefs.GetFloat("Fuel"); }

    void Update()
    {
        if (PlayerPrefs.GetInt("Infinity") == 1) FuelConst = 0;
        float burn = FuelConst * gasInput * Time.deltaTime;
        if (burn == 0) return;
        FuelLeft = Mathf.Max(0, FuelLeft - burn);
        if (!Isle) PlayerPrefs.SetFloat("Fuel", FuelLeft);
    }

    public void FrontMe() { direction = 1; }
    public void ReverseMe() { direction = -1; }
}
