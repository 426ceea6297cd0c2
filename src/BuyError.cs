/*
 * On Awake, fills three UI texts through the GarageEngine object by SendMessage. For each text it
 * first names the target Text with ChooseText, then passes a string to DoitYourSelf. CloseThis
 * only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyError : MonoBehaviour {
public Text[] texts;

	// Use this for initialization
	void Awake () {
        ChangeText();
        ChangeBuy();
        ChangeOk();
	}

    void ChangeText()
    {
        // ChooseText has to arrive before DoitYourSelf so the string is applied to the Text chosen
        // here.
        GameObject.Find("GarageEngine").SendMessage("ChooseText",texts[0]);
        GameObject.Find("GarageEngine").SendMessage("DoitYourSelf", "buy_error");
    }
    void ChangeBuy()
    {
        GameObject.Find("GarageEngine").SendMessage("ChooseText", texts[1]);
        GameObject.Find("GarageEngine").SendMessage("DoitYourSelf", "buy_get_more_coins");
    }
    void ChangeOk()
    {
        GameObject.Find("GarageEngine").SendMessage("ChooseText", texts[2]);
        GameObject.Find("GarageEngine").SendMessage("DoitYourSelf", "ok");
    }

    public void CloseThis()
    {
        gameObject.SetActive(false);
    }



}
