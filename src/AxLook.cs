using UnityEngine;

/// <summary>
/// Keeps this object turned to face MyWheel every frame.
/// </summary>
public class AxLook : MonoBehaviour {
    public Transform MyWheel;
    // Update is called once per frame
    void Update () {
        transform.LookAt(MyWheel.position);
    }
}
