/*
 * Fades an AudioSource in to volume 0.5 and out to silence at 0.3 per second. FadeIn and FadeOut
 * each set one flag and clear the other, and Update stops playback once a fade-out reaches 0.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    AudioSource myAudio;
    bool FadeIns, FadeOuts;
    // Start is called before the first frame update
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (FadeIns)
        {
            // Starting from 0, the fade-in takes about 1.7 s. The last frame can carry the volume
            // slightly past 0.5.
            if(myAudio.volume < 0.5)
                myAudio.volume += Time.deltaTime * 0.3f;

        }
        if (FadeOuts)
        {
            // AudioSource clamps volume to the range 0–1, so repeated subtraction lands exactly on
            // 0, which the equality test below needs.
            if (myAudio.volume != 0)
                myAudio.volume -= Time.deltaTime * 0.3f;

        }
        if (FadeOuts && myAudio.volume == 0)
        {
            if (myAudio.isPlaying)
                myAudio.Stop();
              
        }
    }

    public void FadeIn()
    {
        // FadeIn only works on a stopped source. During a fade-out the source is still playing, so
        // FadeIn does nothing until playback stops.
        if (!myAudio.isPlaying)
        {
            if (!FadeIns)
            {
                myAudio.volume = 0;
                myAudio.Play();
                FadeOuts = false;
                FadeIns = true;
            }
           
                
        }
       
    }
    public void FadeOut()
    {
        if (myAudio.isPlaying)
        {
            if (!FadeOuts)
            {
                FadeIns = false;
                FadeOuts = true;
            }
        }

    }
}
