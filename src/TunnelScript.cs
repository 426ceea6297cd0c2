/*
 * After the player enters the trigger, eases myF's multi toward zero each frame. Reset restores
 * the value recorded at Start and stops the fade.
 */
using UnityEngine;

public class TunnelScript : MonoBehaviour
{
    public bool CloseThat;
    public LensFlares myF;

    float startMulti;
    void Start()
    {
        startMulti = myF.multi;
    }

    void Update()
    {
        if (CloseThat)
        {
            myF.multi = Mathf.Lerp(myF.multi, 0, Time.deltaTime);
        }
    }

    public void Reset()
    {
        myF.multi = startMulti;
        CloseThat = false;
    }

    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player")
        {
            CloseThat = true;
        }
    }
}
