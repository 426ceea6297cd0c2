// Stand-ins for the vehicle package's camera, settings, ground materials, garage orbit camera and steering wheel.
using UnityEngine;

/// <summary>
/// These classes only hold fields: here no camera follows a car and no setting changes driving,
/// unlike the real package.
/// </summary>
public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, FPS }
    public CameraMode cameraMode;
    public Transform playerCar;
    public float TPSDistance = 6, TPSHeight = 2;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float distance = 6, height = 2;
}

public class RCCCameraOrbit : MonoBehaviour
{
    public float TPSDistance = 9;
}

public class SteeringWheel : MonoBehaviour { }

public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();
    public bool useAccelerometerForSteering, useSteeringWheelForSteering;
    public float UIButtonSensitivity = 3, gyroSensitivity = 2;
}

public class RCC_GroundMaterials
{
    public class GroundMaterialFrictions { }
    public static readonly RCC_GroundMaterials Instance = new RCC_GroundMaterials();
    public GroundMaterialFrictions[] frictions = { new GroundMaterialFrictions(), new GroundMaterialFrictions(), new GroundMaterialFrictions() };
    public int[] terrainSplatMapIndex = new int[2];
}
