/*
 * After a 0.2 second wait, fills each menu label by sending two messages to components on this
 * same GameObject: "ChooseText" with the Text to target, then "DoitYourSelf" with a key string.
 * The pairing depends on order, because the receiver of "DoitYourSelf" has to act on whichever
 * Text the "ChooseText" just before it named. Every pair must therefore stay adjacent and in that
 * order. Several labels share a key, so the key list is not one key per field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MainMenuLanguager : MonoBehaviour
{
    /// <summary>
    /// Each Text is assigned in the Inspector. A field left unassigned is passed as null to
    /// "ChooseText".
    /// </summary>
    public Text SinglePlayer;
    public Text MultiPlayer;
    public Text Exit;
    public Text Achivements;
    public Text LeaderBoard;
    public Text Market;
    public Text Options;
    public Text Garage;
    public Text LikeUs;
    public Text Fuel;
    public Text OptionsTitle;
    public Text Sens;
    public Text SteerMod;
    public Text GraphSet;
    public Text low;
    public Text med;
    public Text high;
    public Text ultra;
    public Text backmenuopt;
    public Text TypeYourName;
    public Text Submit;
    public Text MultiTitle;
    public Text StartQuickGame;
    public Text JoinGame;
    public Text JoinThisGame;
    public Text multiError;
    public Text MultiBack;
    public Text Career;
    public Text Scenario;
    public Text SingleChose;
    public Text SingleBack;

    // Start is called before the first frame update
    void Start()
    {
        // Start only launches the coroutine, so the labels keep their Inspector text for the first
        // frames.
        StartCoroutine(waitAz());
    }
    IEnumerator waitAz()
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 this wait never finishes
        // and no label is set.
        yield return new WaitForSeconds(0.2f);

        // SendMessage calls every MonoBehaviour on this GameObject that has a method with this
        // name. With the default options, Unity logs an error when no component receives the
        // message.
        gameObject.SendMessage("ChooseText", SinglePlayer);
        gameObject.SendMessage("DoitYourSelf", "SinglePlayer");

        gameObject.SendMessage("ChooseText", MultiPlayer);
        gameObject.SendMessage("DoitYourSelf", "MultiPlayer");

        gameObject.SendMessage("ChooseText", Exit);
        gameObject.SendMessage("DoitYourSelf", "Exit");

        gameObject.SendMessage("ChooseText", Achivements);
        gameObject.SendMessage("DoitYourSelf", "Achivements");

        gameObject.SendMessage("ChooseText", LeaderBoard);
        gameObject.SendMessage("DoitYourSelf", "LeaderBoard");

        gameObject.SendMessage("ChooseText", Market);
        gameObject.SendMessage("DoitYourSelf", "Market");

        gameObject.SendMessage("ChooseText", Options);
        gameObject.SendMessage("DoitYourSelf", "Options");

        gameObject.SendMessage("ChooseText", Garage);
        gameObject.SendMessage("DoitYourSelf", "Garage");

        gameObject.SendMessage("ChooseText", LikeUs);
        // Keys are passed exactly as written, so spellings and casing such as "likeUs" here and
        // "submit" below must match what the receiving component expects.
        gameObject.SendMessage("DoitYourSelf", "likeUs");

        gameObject.SendMessage("ChooseText", Fuel);
        gameObject.SendMessage("DoitYourSelf", "Fuel");

        gameObject.SendMessage("ChooseText", OptionsTitle);
        // OptionsTitle gets the same "Options" key as the Options button, just as MultiTitle
        // reuses "MultiPlayer" further down.
        gameObject.SendMessage("DoitYourSelf", "Options");

        gameObject.SendMessage("ChooseText", SteerMod);
        gameObject.SendMessage("DoitYourSelf", "SteerMod");

        gameObject.SendMessage("ChooseText", GraphSet);
        gameObject.SendMessage("DoitYourSelf", "GraphSet");

        gameObject.SendMessage("ChooseText", low);
        gameObject.SendMessage("DoitYourSelf", "Low");

        gameObject.SendMessage("ChooseText", med);
        gameObject.SendMessage("DoitYourSelf", "Med");

        gameObject.SendMessage("ChooseText", high);
        gameObject.SendMessage("DoitYourSelf", "High");

        gameObject.SendMessage("ChooseText", ultra);
        gameObject.SendMessage("DoitYourSelf", "Ultra");

        gameObject.SendMessage("ChooseText", backmenuopt);
        // backmenuopt, MultiBack and SingleBack all receive the key "Quit_".
        gameObject.SendMessage("DoitYourSelf", "Quit_");

        // Sens is handled after the graphics labels rather than in field order. Order only matters
        // inside each pair, not between labels.
        gameObject.SendMessage("ChooseText", Sens);
        gameObject.SendMessage("DoitYourSelf", "Sens");

        gameObject.SendMessage("ChooseText", TypeYourName);
        gameObject.SendMessage("DoitYourSelf", "TypeName");

        gameObject.SendMessage("ChooseText", Submit);
        gameObject.SendMessage("DoitYourSelf", "submit");

        gameObject.SendMessage("ChooseText", MultiTitle);
        gameObject.SendMessage("DoitYourSelf", "MultiPlayer");

        gameObject.SendMessage("ChooseText", StartQuickGame);
        gameObject.SendMessage("DoitYourSelf", "StartQuick");

        gameObject.SendMessage("ChooseText", JoinGame);
        gameObject.SendMessage("DoitYourSelf", "JoinGame");

        gameObject.SendMessage("ChooseText", JoinThisGame);
        gameObject.SendMessage("DoitYourSelf", "JoinThisGame");

        gameObject.SendMessage("ChooseText", multiError);
        gameObject.SendMessage("DoitYourSelf", "MultiError");

        gameObject.SendMessage("ChooseText", MultiBack);
        gameObject.SendMessage("DoitYourSelf", "Quit_");

        gameObject.SendMessage("ChooseText", Scenario);
        gameObject.SendMessage("DoitYourSelf", "Scenario");

        gameObject.SendMessage("ChooseText", Career);
        gameObject.SendMessage("DoitYourSelf", "Career");

        gameObject.SendMessage("ChooseText", SingleChose);
        gameObject.SendMessage("DoitYourSelf", "ChooseSingle");

        gameObject.SendMessage("ChooseText", SingleBack);
        gameObject.SendMessage("DoitYourSelf", "Quit_");
    }
}
