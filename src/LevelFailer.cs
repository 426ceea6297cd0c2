/*
 * On the first Player-tagged entry into this trigger, marks the scenario failed on PauseMenu's
 * GamePauseMenu and takes control from the car. Three seconds later it shows the interstitial and
 * pauses the game, and Once stops later entries from repeating this.
 */
using UnityEngine;
using System.Collections;

public class LevelFailer : MonoBehaviour {

	private	bool Once;
	void Start () {
	
	}


	void OnTriggerEnter (Collider x)	{
	   if(!Once)	{
		   if(x.gameObject.tag == "Player")	{
				  Once = true;
		         GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FailedScenario = true;
		          x.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
		          StartCoroutine(azBekle());
		   }
		 }
	}
	
	
	IEnumerator	azBekle () {
	
	    yield return new WaitForSeconds (3f);
		GameObject.Find("PauseMenu").GetComponent<ReklamInterstitial>().Show();
	    GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
	}

}
