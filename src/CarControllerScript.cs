/*
 * Drives a vehicle's lights and wipers: headlight, stop and flasher lens flares, and rotating
 * wiper arms. The flasher and headlight switches are shared across a Photon room. Start records
 * the base brightness that later passes scale from. Update runs the light pass only when flashers
 * exist, swings the wipers, and tags the object "Player" or "Opponet" by network ownership. The
 * owner writes flashOn and then LightsOn, and remote copies read them in that same order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarControllerScript : Photon.MonoBehaviour {
    //flash
    public LensFlares[] Stops;
    private float stopStartAmount;
    public LensFlares[] Flashers;
    public LensFlares[] Lights;
    public bool flashOn;
    private float flashStartAmount;
    private bool flashState;
    public bool flashInfo;
    public bool LightsOn;
   private Rigidbody myBody;
    public int TruckType;

    public Transform[] WiperObjects;
    public bool WipersOn;
    public float WipersMaxAngle;
    private bool WipersUp;
    private float wiperAngle;
    // Use this for initialization
    void Start () {
        // Only element 0 is read, and every flasher is later reset to this one value.
        if (Flashers.Length > 0)
        {
            flashStartAmount = Flashers[0].multi;
        }
        if (Stops.Length > 0)
        {
            stopStartAmount = Stops[0].multi;
        }

	}
	
	// Update is called once per frame
	void Update () {
        if (Flashers.Length > 0) {
        Flashing();   
        }
        Wipers();

        if (PhotonNetwork.inRoom)
        {
            if (photonView.isMine)
            {
                gameObject.tag = "Player";


            }
            else
            {
                gameObject.tag = "Opponet";

            }
        }
        
    }
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            //We own this player: send the others our data
           
            stream.SendNext(flashOn);
            stream.SendNext(LightsOn);

        }
        else
        {
            //Network player, receive data
         
            flashOn = (bool)stream.ReceiveNext();
            LightsOn = (bool)stream.ReceiveNext();
        }
    }
    public void Flashing()
    {
        foreach (LensFlares l in Lights)
        {
            // Headlights scale from the stop-light base: with stopStartAmount 1.0 they get 1.3
            // when on and 0 when off. A first child, if present, is toggled along with them.
            l.multi = LightsOn == true ? stopStartAmount * 1.3f : 0;

            if (LightsOn == true && l.transform.childCount > 0)
            {

                l.transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (LightsOn != true && l.transform.childCount > 0)
            {
                l.transform.GetChild(0).gameObject.SetActive(false);


            }


        }
        // flashState stays true for the full one-second blink, so only one blink coroutine runs at
        // a time.
        if (flashOn == true && flashState == false)
        {
            StartCoroutine(flashOnOff());
        }
        if (flashOn != true)
        {
            // All flashers are set together, so checking the last one shows whether a reset is
            // still pending.
            if (Flashers[Flashers.Length - 1].multi != flashStartAmount)
            {
                for (int i = 0; i < Flashers.Length; i++)
                {
                    Flashers[i].multi = flashStartAmount;
                }

            }

        }

    }
    /// <summary>
    /// One blink sets the flashers to 1.5 times base for half a second, then back to base for half
    /// a second. flashInfo is true during the bright half.
    /// </summary>
    IEnumerator flashOnOff()
    {
        flashState = true;
        flashInfo = true;
        for (int i = 0; i < Flashers.Length; i++)
        {
            Flashers[i].multi = flashStartAmount * 1.5f;
        }
        yield return new WaitForSeconds(0.5f);
        flashInfo = false;
        for (int i = 0; i < Flashers.Length; i++)
        {
            Flashers[i].multi = flashStartAmount;
        }
        yield return new WaitForSeconds(0.5f);
        flashState = false;

    }
    void Wipers()
    {
        if (WipersOn == true)
        {


            // The angle moves 200 degrees per second, rising until it passes WipersMaxAngle and
            // then falling until it goes below 0. At 60 fps that is about 3.33 degrees per frame.
            wiperAngle = WipersUp == true ? wiperAngle - 200 * Time.deltaTime : wiperAngle + 200 * Time.deltaTime;
            if (wiperAngle > WipersMaxAngle && WipersUp == false)
            {
                WipersUp = true;
            }
            if (wiperAngle < 0 && WipersUp == true)
            {
                WipersUp = false;
            }
            for (int i = 0; i < WiperObjects.Length; i++)
            {
                WiperObjects[i].transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, wiperAngle);


            }

        }
        else if (wiperAngle > 0)
        {
            // After the wipers are switched off, the arm keeps moving until its angle reaches 0 or
            // less, so it finishes returning to rest.
            wiperAngle = WipersUp == true ? wiperAngle - 200 * Time.deltaTime : wiperAngle + 200 * Time.deltaTime;
            if (wiperAngle > WipersMaxAngle && WipersUp == false)
            {
                WipersUp = true;
            }


            for (int i = 0; i < WiperObjects.Length; i++)
            {
                WiperObjects[i].transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, wiperAngle);


            }

        }

    }


}
