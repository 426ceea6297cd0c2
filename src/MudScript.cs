/*
 * Handles a mud clump that spawns with a random rotation and a Size clamped to 0.5–2. A clump
 * smaller than 1 that touches an object named "Col" sticks to that object's parent, turns
 * kinematic and counts up with the wheel's spin until it breaks loose. A loose clump grows toward
 * Size, becomes a physics body after 3 s and is destroyed 2 s later if it is still unparented.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MudScript : MonoBehaviour
{
    public float Size;
    public Rigidbody Whel;
    public Rigidbody myBody;
    public float WithWheelKillTime;

    // Start is called before the first frame update
    void Start()
    {
        transform.localEulerAngles = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
        StartCoroutine(KillMe());
        if (Size < 0.5f)
        {
            Size = 0.5f;
        }
        if (Size > 2)
        {
            Size = 2;
        }
        myBody = GetComponent<Rigidbody>();
    }

    IEnumerator KillMe()
    {
       yield return new WaitForSeconds(3);
       // The parent is checked only at these two moments. A clump that is attached at the 5 s
       // check is not destroyed, and the timer does not run again until killer restarts it.
       if (!transform.parent)
        {
            myBody.isKinematic = false;
        }
        
        yield return new WaitForSeconds(2);
        if (!transform.parent)
        {
            Destroy(gameObject);
        }
        

    }
    void killer()
    {
        StartCoroutine(KillMe());
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.parent) {
            // Adds a tenth of the wheel's angular speed once per frame, so the total depends on
            // frame rate. At 20 rad/s it adds 2 per frame and passes 1000 after 501 frames.
            WithWheelKillTime += Whel.angularVelocity.magnitude / 10;

            // Requiring isKinematic makes the release happen once, because the body is made
            // non-kinematic in this same block.
            if (WithWheelKillTime > 1000 && myBody.isKinematic)
            {
                transform.parent = null;
                myBody.isKinematic = false;
                // Restarts the timer sequence, so a clump thrown off the wheel becomes physical
                // after 3 s and is destroyed 2 s after that.
                killer();
            }

        }
        if (!transform.parent)
        {
            // At 60 fps the factor is 20/60, so each frame closes about a third of the remaining
            // gap to Size.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(Size,Size, Size), Time.deltaTime * 20);
        }
    }

    private void OnTriggerEnter(Collider x)
    {
        // After clamping, only sizes from 0.5 up to just under 1 can stick. The scale check also
        // requires the clump to have grown past 0.3 first.
        if (x.gameObject.name == "Col" && Size < 1)
        {
            if (transform.localScale.x > 0.3f)
            {
                Destroy(GetComponent<BoxCollider>());
                transform.parent = x.transform.parent;
                myBody.isKinematic = true;
                // Update reads Whel whenever the clump has a parent, so the wheel body is taken
                // here together with the parent.
                Whel = x.transform.parent.gameObject.GetComponent<Rigidbody>();

            }
        }
    }

}
