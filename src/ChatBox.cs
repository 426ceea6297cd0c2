/*
 * Restarts typing on each Writeit call. It removes any existing typeText component, adds a new
 * one, and passes the string to Writeits by SendMessage. The UI fields are not read here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatBox : MonoBehaviour {
    public RawImage ArkaPlan;
    public RawImage Avatar;
    public Text Yazi;
    public float Sure;
    private float Saydamlik;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void Writeit(string Text)
    {
        if (gameObject.GetComponent<typeText>()) {
        Destroy(gameObject.GetComponent<typeText>()); }
        gameObject.AddComponent<typeText>();
        gameObject.SendMessage("Writeits", Text);

    }




}
