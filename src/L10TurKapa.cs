using UnityEngine;

/// <summary>
/// On the Player's first entry, stops the assigned turret and fades the music out.
/// </summary>
public class L10TurKapa : MonoBehaviour
{
    public TurretScript myTur;
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player" && !once)
        {
            once = true;
            myTur.Fire = false;
            GameObject.Find("Music_Player").GetComponent<MusicPlayer>().FadeOut();

        }
    }
}
