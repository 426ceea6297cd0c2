/*
 * Looks up the CarControllerScript on its root object when it starts.
 */
using UnityEngine;

public class GearStick : MonoBehaviour {
CarControllerScript myCar;
	void Start(){
	myCar=transform.root.gameObject.GetComponent<CarControllerScript>();
}

public float[] angles;
float angle;

	void Update () {
	
	}
}
