using UnityEngine;

public class WiperSound : MonoBehaviour
{
    CarControllerScript myCar;
    AudioSource myAudio;
    // Start is called before the first frame update
    void Start()
    {
        // The car controller is looked up on the hierarchy root, so this object must sit under a
        // car that carries one.
        myCar = transform.root.gameObject.GetComponent<CarControllerScript>();
        myAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Checking isPlaying keeps Play from restarting the clip every frame.
        if (myCar.WipersOn == true && myAudio.isPlaying == false) {
            myAudio.Play();
        }
        if (myCar.WipersOn == false && myAudio.isPlaying == true) {
            myAudio.Stop();
        }
    }
}
