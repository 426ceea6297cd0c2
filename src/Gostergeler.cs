/*
 * Tints this object's material to follow the LightsOn state of the car controller on the hierarchy
 * root, and writes the colour only when it differs from the one that state calls for.
 */
using UnityEngine;

public class Gostergeler : MonoBehaviour {

	private	CarControllerScript myCar;
	private MeshRenderer myMesh;
	public Color closedColor;
	public Color openedColor;
	void Start () {
	myCar = transform.root.gameObject.GetComponent<CarControllerScript>();
	myMesh = GetComponent<MeshRenderer>();
	myMesh.material.color = closedColor;
	}
	
	// Update is called once per frame
	void Update () {
	    if(myCar.LightsOn && myMesh.material.color == closedColor)	{
		   myMesh.material.color = openedColor;
	    }
		if(!myCar.LightsOn && myMesh.material.color == openedColor)	{
		   myMesh.material.color = closedColor;
	    } 
	}
}
