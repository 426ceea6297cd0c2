using UnityEngine;

/// <summary>
/// Fires only once, on the first "Player" entry. It sends Key to FindText on DialogerText and,
/// depending on its flags, starts or calms the weather through the WeatherControl on GameCanvas.
/// </summary>
public class ChatTrigger : MonoBehaviour {
    public string Key;
    private bool once;
    public bool StartStorm;
    public bool CalmStorm;
	

    void OnTriggerEnter(Collider Obje)
    {
        if ( Obje.gameObject.tag ==  "Player" && once == false  )
        {
            once = true;
            GameObject.Find("DialogerText").SendMessage("FindText", Key);
            if (StartStorm) {
                GameObject.Find("GameCanvas").GetComponent<WeatherControl>().ChangeWeather();
            }
            if (CalmStorm)
            {
                GameObject.Find("GameCanvas").GetComponent<WeatherControl>().CalmWeather();
            }
        }

    }

}
