using Photon;
using UnityEngine;

/// <summary>
/// Network-synced map marker. The owner's copy follows the local "Player" car at a fixed height of
/// 258 and takes its yaw. Remote copies snap to the position and rotation last received through
/// Photon. Start tints the first child c1 for the owner and c2 for everyone else.
/// </summary>
public class CarPointMul : Photon.MonoBehaviour {
    Transform mycar;
    private Vector3 pos;
    private Quaternion rot;
    public Color c1;
    public Color c2;
    // Use this for initialization
    void Start () {
        if (photonView.isMine) {

                        // Renderer.material gives this renderer its own material instance, so the
                        // tint leaves other markers unchanged.
                        transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.color = c1;
        } else

            {
                        transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.color = c2;

            }

            
		
	}
	
	// Update is called once per frame
	void Update () {

        if (photonView.isMine)
        {
            if (!mycar)
            {
                if (GameObject.FindGameObjectWithTag("Player") != null)
                {

                    mycar = GameObject.FindGameObjectWithTag("Player").transform;
                }
            }
            else
            {
                transform.position = new Vector3(mycar.position.x, 258, mycar.position.z);
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, mycar.eulerAngles.y, transform.eulerAngles.z);
            }
        }
        else
        {
            transform.position = this.pos;
            transform.rotation = this.rot;
            
        }
	}

    /// <summary>
    /// Write and read order must match: position first, then rotation.
    /// </summary>
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            //We own this player: send the others our data
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);

        }
        else
        {
            //Network player, receive data
            this.pos = (Vector3)stream.ReceiveNext();
            this.rot = (Quaternion)stream.ReceiveNext();
        }
    }
}
