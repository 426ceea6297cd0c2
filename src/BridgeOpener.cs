/*
 * Opens a bridge once StartBridgeNow is called: both joint bodies become kinematic and lose their
 * hinges so physics stops moving them, then Update turns each joint's first child on its X axis
 * toward zero.
 */
using UnityEngine;

public class BridgeOpener : MonoBehaviour
{
    public Transform Eklem1;
    public float aci1;
    public Transform Eklem2;
    public float aci2;
    public Transform Vida1;
    public float P1;
    public Transform Vida2;
    public float P2;
    public bool Starts;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Starts)
        {
            Eklem1.GetChild(0).gameObject.transform.localEulerAngles = new Vector3(aci1, 0, 0);
            Eklem2.GetChild(0).gameObject.transform.localEulerAngles = new Vector3(aci2, 0, 0);
            // MoveTowards stops at exactly zero, at 6 and 10 degrees per second; with aci1 at 60
            // the first joint is level after 10 seconds.
            aci1 = Mathf.MoveTowards(aci1, 0, Time.deltaTime * 6);
            aci2 = Mathf.MoveTowards(aci2, 0, Time.deltaTime * 10);
        }
    }
    public void StartBridgeNow()
    {
        Eklem1.GetComponent<Rigidbody>().isKinematic = true;
        Destroy(Eklem1.GetComponent<HingeJoint>());
        Eklem2.GetComponent<Rigidbody>().isKinematic = true;
        Destroy(Eklem2.GetComponent<HingeJoint>());
        Starts = true;
    }

}
