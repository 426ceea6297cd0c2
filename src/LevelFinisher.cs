/*
 * On a Player-tagged entry into this trigger, unless the scenario is already marked failed, marks
 * it finished, runs the cargo check, pauses the game and then shows the interstitial.
 */
using UnityEngine;

public class LevelFinisher : MonoBehaviour {

	private	bool	Once;
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider x) {
	
	 if(!Once)	{
	    if(x.gameObject.tag == "Player" && !GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FailedScenario)	{
	       // Once is set only here, so entries that were turned away can still finish the level
	       // later.
	       Once = true;
	      GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().FinishedScenario = true;
	      GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().CheckCargo();
	     GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().PauseGame();
		 GameObject.Find("PauseMenu").GetComponent<ReklamInterstitial>().Show();
	    }
		}
	
	}
}
