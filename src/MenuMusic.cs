using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuMusic : MonoBehaviour
{
    AudioSource myAudio;
    bool Sesci;

    // Start is called before the first frame update
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        StartCoroutine(Ac());
    }
    /// <summary>
    /// Starts playback one second after Start, and the Update fade only begins then.
    /// </summary>
    IEnumerator Ac()
    {
        yield return new WaitForSeconds(1);
        Sesci = true;
        myAudio.Play();
    }
    // Update is called once per frame
    void Update()
    {
        if (Sesci)
        {
            // Volume is clamped to 0 to 1, so this test is always true and the lerp keeps moving
            // toward 1; at 60 fps it closes about 1/60 of the gap per frame.
            if (myAudio.volume < 39.0)
            {
                myAudio.volume = Mathf.Lerp(myAudio.volume, 1, Time.deltaTime);
            }
        }
      
    }
}
