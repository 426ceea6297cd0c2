/*
 * Unparents this hinged rigidbody at start with a break force of its mass times 5000, reparents it
 * while the old parent is inactive, and destroys it once that parent is gone.
 */
using UnityEngine;

public class JointEklem : MonoBehaviour {
private	GameObject	myP;
	void Start () {
	
	         myP = transform.parent.gameObject;
		     transform.parent = null;
             GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
             GetComponent<HingeJoint>().breakForce = GetComponent<Rigidbody>().mass*5000;
	}
	
	// Update is called once per frame
	void Update () {
	if(myP && !myP.activeInHierarchy)	{
	    transform.parent = myP.transform;
	}
		
	if(!myP)	{
	    Destroy(this.gameObject);
	}			
	}
}
