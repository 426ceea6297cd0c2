/*
 * Starts a turret ambush the first time the player enters this trigger: the first child's turret
 * targets the player and fires, the next three children are shown, and the music player fades in.
 */
using UnityEngine;

public class L10Olaylar : MonoBehaviour
{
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
            transform.GetChild(0).gameObject.GetComponent<TurretScript>().Target = x.transform;
            transform.GetChild(0).gameObject.GetComponent<TurretScript>().Fire = true;
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(true);

            GameObject.Find("Music_Player").GetComponent<MusicPlayer>().FadeIn();
        }
    }
}
