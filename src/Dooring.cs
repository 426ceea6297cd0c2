using UnityEngine;

public class Dooring : MonoBehaviour {
    public bool DoorOpen;
    public Transform Door;
    public float OpenAngle;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Eases toward the target angle by about 2 times deltaTime per frame, so it slows as it
        // nears the angle.
        Door.localEulerAngles = new Vector3(Door.localEulerAngles.x, Mathf.LerpAngle(Door.localEulerAngles.y, DoorOpen == true ? OpenAngle : 0, Time.deltaTime * 2), Door.localEulerAngles.z);
	}
}
