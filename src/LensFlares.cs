/*
 * Sets flare brightness to multi divided by the square root of the camera distance, so at 16 units
 * it is multi/4.
 */
using UnityEngine;

public class LensFlares : MonoBehaviour {

	private LensFlare myLens;
	private float	ratio = 0;
	public float multi = 0;
	Transform	Cam;
	void Start () {
	    Cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
		myLens = GetComponent<LensFlare>();
	}
	
	void Update () {
	     ratio = Mathf.Sqrt(Vector3.Distance(transform.position, Cam.position));
		 myLens.brightness = multi / ratio;
	}
}
