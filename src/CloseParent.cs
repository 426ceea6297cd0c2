using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Localizes MyText through Sun, and Close restores normal time when the popup hides.
/// </summary>
public class CloseParent : MonoBehaviour {
    public Text MyText;
    public string Key;
	// Use this for initialization
	void Start () {
        GameObject.Find("Sun").gameObject.SendMessage("ChooseText", MyText);
        GameObject.Find("Sun").gameObject.SendMessage("DoitYourSelf", Key);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Close()
    {

        transform.parent.gameObject.SetActive(false);
		// The popup may have paused the game, so closing it sets time back to normal speed.
		Time.timeScale = 1;
	}
}
