/*
 * Switches the camera between a following view and a fixed interior view, from the C key or from a
 * call to ChangeCam. InCam holds the current mode and each toggle flips it.
 */
using UnityEngine;

public class CamScript : MonoBehaviour {
    public bool InCam;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown("c"))
        {
            ChangeCam();
        }
		
	}
    public Transform myIn;
    public void ChangeCam()
    {
        if (InCam == true)
        {
            InCam = false;
            GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
            // Unparenting lets SmoothFollow move the camera in world space again.
            transform.parent = null;
            GetComponent<AudioLowPassFilter>().enabled = false;
            GameObject.Find("CloseDownInners").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("OpenUpInners").transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            // Interior mode parents the camera to myIn and zeroes its local pose so it sits
            // exactly on that anchor. It enables the low-pass filter and shows the first child of
            // CloseDownInners instead of the one under OpenUpInners.
            InCam = true;
            GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
            transform.parent = myIn;
            transform.localPosition = Vector3.zero; transform.localEulerAngles = Vector3.zero;
            GetComponent<AudioLowPassFilter>().enabled = true;
            GameObject.Find("CloseDownInners").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("OpenUpInners").transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
