/*
 * Runs the in-game pause panel (child 0) and the shop panel (child 1). Pausing sets Time.timeScale
 * to 0 outside multiplayer and picks which pause-panel buttons to show from the game mode and the
 * finished/failed flags. CheckCargo computes cargo pay for display, and in scenario mode NextLevel
 * credits it to the PlayerPrefs "AccountBalance". Every scene exit here stores a target in
 * PlayerPrefs "LoadLevel" and then loads scene 2. A rewarded ad is requested in Start and again on
 * each later shop opening.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePauseMenu : MonoBehaviour {

/// <summary>
/// PauResu reads this to decide between pausing and resuming.
/// </summary>
public bool GamePaused;
public GameModeManager myGame;
/// <summary>
/// When either flag is true, PauResu will not resume, and PauseGame shows the matching result
/// buttons.
/// </summary>
public bool FinishedScenario;
public bool FailedScenario;
public Text Multipler;
public Text EarnedMoney;

/// <summary>
/// Set true in Start, right after its ad request, so the first OpenShop skips a second request.
/// </summary>
private bool onceReq;
/// <summary>
/// Last computed payout; it stays a float until NextLevel floors it into the balance.
/// </summary>
private float earnedMoney;

  void Start(){
onceReq=true;
	GameObject.Find("rewardParent").GetComponent<GoogleMobileAdsDemoScript>().RequestRew();
	// Time.timeScale is global and carries over between scenes, so a pause left at 0 would
	// otherwise freeze this scene.
	Time.timeScale=1;
	myGame=GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>();
	// Children 0 to 8 of the pause panel each send their Text and then their own name to the
	// "ChooseText" and "DoitYourSelf" receivers on this object.
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(0).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(1).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(2).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(3).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(4).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(5).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(6).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(7).gameObject.name);
	
	gameObject.SendMessage("ChooseText",transform.GetChild(0).transform.GetChild(8).gameObject.GetComponent<Text>());
	gameObject.SendMessage("DoitYourSelf",transform.GetChild(0).transform.GetChild(8).gameObject.name);
	
	transform.GetChild(0).transform.GetChild(9).gameObject.GetComponent<Text>().text=PlayerPrefs.GetString("NickName");
	// The "N" format adds group separators and two decimals, so 12500 shows as "CR 12,500.00" in
	// an English culture.
	transform.GetChild(0).transform.GetChild(10).gameObject.GetComponent<Text>().text="CR "+PlayerPrefs.GetInt("AccountBalance").ToString("N");
	
	}
	
	/// <summary>
	/// After a finish or a fail, a paused game stays paused here, so this toggle can't dismiss the
	/// result screen.
	/// </summary>
	public void PauResu() {
	  if(!GamePaused){
	  PauseGame();
	  }
	  else if(GamePaused&&!FinishedScenario&&!FailedScenario){
	  ResumeGame();
	  }
	}
	
	
	public void PauseGame(){
	 GamePaused=true;
	  // In multiplayer mode time keeps running while the panel is open.
	  if(!myGame.Multi){
	Time.timeScale=0;
	  }
	  transform.GetChild(0).gameObject.SetActive(true);
	  transform.GetChild(1).gameObject.SetActive(false);

	  
	  // In scenario mode, buttons 1, 2, 4 and 5 are hidden first. A finish then shows 2 and 5, a
	  // fail shows 4, and otherwise 1 is shown. Child 3 is never toggled.
	  if(myGame.Scenario){
	  transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
	  transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
	  transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(false);
	  transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(false);
	  
	  
	  	  if(FinishedScenario){
	  transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
	  transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(true);
	  
	  }
	  else if(FailedScenario){
	  transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(true);}
	  else{
	  transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true); 
	  }
	  }
	  else{
	  // Outside scenario mode, FinishedScenario is ignored. A fail shows only button 4, and
	  // otherwise only button 1 is shown.
	  if(!FailedScenario){
	  transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
	  transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
	  transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(false);
	  transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(false);
	  
	  }
	  else{
	  transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
	  transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
	  transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(true);
	  transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(false);
	  
	  }
	  }
	}
	
	public void ResumeGame(){
	GamePaused=false;
	  if(!myGame.Multi){
	Time.timeScale=1;
	  }
	  // The shop panel (child 1) is left as it is.
	  transform.GetChild(0).gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Without the "CarBought" key, "LoadLevel" becomes 3. With it, "Level" is incremented and
	/// "LoadLevel" gets the current scene index minus 1. The method keeps running after LoadLevel,
	/// so the credit below still happens.
	/// </summary>
	public void NextLevel(){
	if(PlayerPrefs.HasKey("CarBought")){
	PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
	PlayerPrefs.SetInt("LoadLevel",Application.loadedLevel-1);
	Application.LoadLevel(2);
	  if(myGame.Scenario){
	    // A negative trailer index for the level means there is no cargo, so nothing is paid.
	    if(myGame.TrailerForLevesOnScenario[myGame.Level]>=0){
	// The truck bonus multiplies the price: price 500 with bonus 1.5 gives 750 credits.
	earnedMoney=myGame.CargoPriceList[myGame.TrailerForLevesOnScenario[myGame.Level]]*GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.GetComponent<CargoLists>().CargoMultipler;
	// Flooring drops the fraction: 750.6 earned adds 750.
	PlayerPrefs.SetInt("AccountBalance",PlayerPrefs.GetInt("AccountBalance")+Mathf.FloorToInt(earnedMoney));
	// Clears the bonus and money labels that CheckCargo filled.
	Multipler.text=string.Empty;
	EarnedMoney.text=string.Empty;
	}
	}
	}
	else{
	PlayerPrefs.SetInt("LoadLevel",3);
	Application.LoadLevel(2);
	}
	}
	
	/// <summary>
	/// The mode checks are independent, and each matching branch overwrites the labels in turn.
	/// Scenario prices the level's trailer, while Career and Multi price the car's own CargoNo. No
	/// money is credited here.
	/// </summary>
	public void CheckCargo(){
	  if(myGame.Scenario){
	    if(myGame.TrailerForLevesOnScenario[myGame.Level]>=0){
	earnedMoney=myGame.CargoPriceList[myGame.TrailerForLevesOnScenario[myGame.Level]]*GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.GetComponent<CargoLists>().CargoMultipler;
	
	// A float multiplier of 1.5 shows as "Truck Bonus x1.5".
	Multipler.text="Truck Bonus x"+ GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.GetComponent<CargoLists>().CargoMultipler.ToString();
	EarnedMoney.text="CR "+earnedMoney.ToString("N");
	}
	}
	
	
	
	    if(myGame.Career){
	earnedMoney=myGame.CargoPriceList[GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.gameObject.GetComponent<CargoLists>().CargoNo]*GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.GetComponent<CargoLists>().CargoMultipler;

	Multipler.text="Truck Bonus x"+ GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.GetComponent<CargoLists>().CargoMultipler.ToString();
	EarnedMoney.text="CR "+earnedMoney.ToString("N");
	}
	
	    if(myGame.Multi){
	earnedMoney=myGame.CargoPriceList[GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.gameObject.GetComponent<CargoLists>().CargoNo]*GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.GetComponent<CargoLists>().CargoMultipler;

	Multipler.text="Truck Bonus x"+ GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>().PlayerCar.GetComponent<CargoLists>().CargoMultipler.ToString();
	EarnedMoney.text="CR "+earnedMoney.ToString("N");
	}
	
	}

	
	/// <summary>
	/// Stores the same "LoadLevel" value as NextLevel but leaves "Level" unchanged.
	/// </summary>
	public void Restart(){
	PlayerPrefs.SetInt("LoadLevel",Application.loadedLevel-1);
	Application.LoadLevel(2);
	}
	
	public void MainMenu(){
	// Calls SaveGame and Leaving on the game mode manager before the scene switch.
	myGame.SaveGame();
	myGame.Leaving();
	PlayerPrefs.SetInt("LoadLevel",0);
	Application.LoadLevel(2);
	}
	
	public void CloseRewardAds(){
	transform.GetChild(1).gameObject.SetActive(false);
	}
	
	public void Purchaser(string x){
	transform.GetChild(1).gameObject.SetActive(false);
	// Closes the shop first, then passes the product id to the Purchaser component on this object.
	GetComponent<Purchaser>().BuyProduct(x);
	}
	
	/// <summary>
	/// Toggles the shop. Each opening after the first requests a rewarded ad; the first is skipped
	/// because Start already requested one.
	/// </summary>
	public void OpenShop(){
	if(transform.GetChild(1).gameObject.activeInHierarchy){
	transform.GetChild(1).gameObject.SetActive(false);
	}
	else{
	transform.GetChild(1).gameObject.SetActive(true);
	    if(onceReq){
	      onceReq=false;
	    }
	    else{
	    GameObject.Find("rewardParent").GetComponent<GoogleMobileAdsDemoScript>().RequestRew();
    		}
	}

	  
	
	}

}
