using UnityEngine;

/// <summary>
/// Keeps a map marker over the local "Player" car. It copies the car's X/Z position and yaw but
/// keeps the marker's own height and other angles. Until such a car exists, it searches again every
/// frame.
/// </summary>
public class CarMapPointer : MonoBehaviour {
    Transform mycar ;
	
	// Update is called once per frame
	void Update () {
        if (!mycar)
        {
            if (GameObject.FindGameObjectWithTag("Player") != null)
            {

                mycar = GameObject.FindGameObjectWithTag("Player").transform;
            }
        }
        else
        {
            transform.position = new Vector3(mycar.position.x, transform.position.y, mycar.position.z);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, mycar.eulerAngles.y, transform.eulerAngles.z);
        }
    }
}
