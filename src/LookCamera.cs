using UnityEngine;

public class LookCamera : MonoBehaviour {
   Transform myCam;
	void Start () {
	   myCam =  GameObject.FindGameObjectWithTag("MainCamera").transform;
	}
	
	// Update is called once per frame
	void Update () {
	    // Guards against the camera being destroyed after Start.
	    if(myCam)	{
	     transform.LookAt(myCam.position);
		}
	}
}
