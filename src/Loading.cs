/*
 * Shows text for the current mode on the loading screen, then loads the next scene. Start reads
 * the saved Mode (Scenario, Multi or Career) and activates the matching child among the first
 * three. For each of header, topic and content it sends ChooseText with the target Text and then
 * DoitYourSelf with a string, so a component on this object must receive both messages in that
 * order. StartLoader then sets the loading label the same way and loads scene LoadLevel+1, through
 * PhotonNetwork in Multi mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	public Text[]	Header;
	public Text[]	Topic;
	public Text[]	Content;
	public Text		LoadingText;
	
	void Start () {
	// timeScale is set to 1 because WaitForSeconds in StartLoader uses scaled time and would never
	// finish at 0.
	Time.timeScale = 1;
	  if(PlayerPrefs.GetString("Mode") == "Scenario")	{
	      print(PlayerPrefs.GetString("Mode"));
          transform.GetChild(0).gameObject.SetActive(true);
	      transform.GetChild(1).gameObject.SetActive(false);
		  transform.GetChild(2).gameObject.SetActive(false);
	      gameObject.SendMessage("ChooseText",Header[0]);
	      gameObject.SendMessage("DoitYourSelf","Loading_Scenario_Header");
	      gameObject.SendMessage("ChooseText",Topic[0]);
	      gameObject.SendMessage("DoitYourSelf","Loading_Scenario_Topic");
	      gameObject.SendMessage("ChooseText",Content[0]);
	      // Scenario content follows the saved Level; for example, Level 4 sends
	      // Loading_Scenario_Content_4.
	      gameObject.SendMessage("DoitYourSelf","Loading_Scenario_Content_" + PlayerPrefs.GetInt("Level"));
	  }
	  
	  if(PlayerPrefs.GetString("Mode") == "Multi")	{
	      transform.GetChild(0).gameObject.SetActive(false);
	      transform.GetChild(1).gameObject.SetActive(true);
		  transform.GetChild(2).gameObject.SetActive(false);
	      gameObject.SendMessage("ChooseText",Header[1]);
	      gameObject.SendMessage("DoitYourSelf","Loading_Multi_Header");
	      gameObject.SendMessage("ChooseText",Topic[1]);
	      gameObject.SendMessage("DoitYourSelf","Loading_Multi_Topic");
	      gameObject.SendMessage("ChooseText",Content[1]);
		  // The integer Random.Range excludes its maximum, so this picks content 0 to 4.
		  int randy = Random.Range(0,5);
	      gameObject.SendMessage("DoitYourSelf","Loading_Multi_Content_" + randy);
	  }
	  
	  if(PlayerPrefs.GetString("Mode") == "Career")	{
	      transform.GetChild(0).gameObject.SetActive(false);
	      transform.GetChild(1).gameObject.SetActive(false);
		  transform.GetChild(2).gameObject.SetActive(true);
	      gameObject.SendMessage("ChooseText",Header[2]);
	      gameObject.SendMessage("DoitYourSelf","Loading_Career_Header");
	      gameObject.SendMessage("ChooseText",Topic[2]);
	      gameObject.SendMessage("DoitYourSelf","Loading_Career_Topic");
	      gameObject.SendMessage("ChooseText",Content[2]);
		  int randy = Random.Range(0,5);
	      gameObject.SendMessage("DoitYourSelf","Loading_Career_Content_" + randy);
	  }
	
	     StartCoroutine(StartLoader());

	}
	
	
	IEnumerator StartLoader () {
	     print(PlayerPrefs.GetInt("LoadLevel"));
	    yield return new WaitForSeconds(0.5f);
	    gameObject.SendMessage("ChooseText",LoadingText);
	    gameObject.SendMessage("DoitYourSelf","Loading_text");
	    yield return new WaitForSeconds(0.5f);
	    if(PlayerPrefs.GetString("Mode") != "Multi")	{	
	        // For example, LoadLevel 2 loads scene 3.
	        Application.LoadLevel(PlayerPrefs.GetInt("LoadLevel")+1);
	    }
	    else	{
	        PhotonNetwork.LoadLevel(PlayerPrefs.GetInt("LoadLevel")+1);
	    }
		
	}
}
