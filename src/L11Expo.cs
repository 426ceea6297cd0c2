/*
 * Runs a timed bleed-out after the player first enters this trigger: Update drains Timer and shows
 * the share left in the Blood image. When the timer runs out it fails the scenario through the
 * pause menu. Meanwhile the Cin audio fades up and then slowly down.
 */
using UnityEngine;
using UnityEngine.UI;

public class L11Expo : MonoBehaviour
{
    public Image Blood;
    public float Timer;
    float TimeStart;
    public bool Starts;
    public AudioSource Cin, Exp;
    bool Cining, once;
    // Start is called before the first frame update
    void Start()
    {
        TimeStart = Timer;
        Cin.volume = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Starts)
        {
            Timer -= Time.deltaTime;
            // Fill runs from 1 to 0 as Timer drains; with Timer set to 30, after 15 seconds the
            // image is half full.
            Blood.fillAmount = Timer / TimeStart;
            Cin.volume -= Time.deltaTime / 10;
            if (Timer <= 0)
            {
                GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FailedScenario = true;
                GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
            }
            // Cin also loses deltaTime/10 above on every frame, so while rising it gains about 0.9
            // per second net, and afterwards it drops 0.2 per second.
            if (Cining)
            {
                Cin.volume += Time.deltaTime;
                if (Cin.volume == 1)
                {
                    Cining = false;
                }
            }
            else
            {
                Cin.volume -= Time.deltaTime / 10;
            }

        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player" && !once)
        {
            Cining = true;
            Starts = true;
            Exp.Play();
            Cin.Play();
            once = true;
            transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("Music_Player").GetComponent<MusicPlayer>().FadeIn();
            GameObject.Find("L11Human").transform.GetChild(0).gameObject.SetActive(true);

        }
    }
}
