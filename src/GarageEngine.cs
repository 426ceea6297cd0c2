/*
 * Runs the garage. It shows one truck from Cars at a time, eases five stat bars toward its values,
 * handles buying and choosing trucks through PlayerPrefs, and moves the camera between an orbit
 * view and the hood view. ChangeCar wraps the index, activates only that truck, reads its stats,
 * shows Canvasim child 0 or 1, and records Price and ChossedCar. BuyCar and ChangeCurrentCar then
 * use those two values. Ownership is kept as "Truck{index}" keys, and the selection as
 * "ChoosenCar".
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageEngine : MonoBehaviour {
 public int[] MoneyList;
 public string[] NameList;
 public Transform Canvasim;
/// <summary>
/// Price and ChossedCar belong to the truck ChangeCar last showed.
/// </summary>
private int Price;
private int ChossedCar;
 public GameObject[] Cars;
 private int CarCount;
 private int CurrentCar;
 public Text InfoText;
 public Text PriceText;
 public Text NameText;
 public Text PlayerNameText;
 public Text PlayerAccountBalance;
 public Text BackToMenu;
 public Text BackToGame;
 public Transform Power;
 public Transform Handling;
 public Transform SeeringCap;
 public Transform FuelConst;
 public Transform CargoBon;
/// <summary>
/// Raw stats of the shown truck; Update turns each into a bar length.
/// </summary>
private float powerer;
private float handler;
private float steerer;
private float fueler;
private float cargor;

private bool Flasher;
private bool Doors;
private bool InCam;
private bool Lights;

private GameObject ChoosedCar;
public Transform OrbitPos;
public bool InOutCam;
private Vector3 MovePos;
/// <summary>
/// Captured in Start so Update can ease the orbit back after leaving the hood view.
/// </summary>
private Vector3 OrbitStartPos;
public RCCCameraOrbit myCam;

	void Start () {
	// Starts from the saved choice. CarCount must be set before ChangeCar(0), which shows that
	// truck without stepping.
	if(PlayerPrefs.HasKey("ChoosenCar")){
	CurrentCar=PlayerPrefs.GetInt("ChoosenCar");}
	CarCount=Cars.Length;
	ChangeCar(0);
	
  	gameObject.SendMessage("ChooseText",BackToMenu);
 	gameObject.SendMessage("DoitYourSelf","Quit_");
  	gameObject.SendMessage("ChooseText",BackToGame);
 	gameObject.SendMessage("DoitYourSelf","backToGame");
 	PlayerNameText.text=PlayerPrefs.GetString("NickName");
	PlayerAccountBalance.text="CR "+PlayerPrefs.GetInt("AccountBalance").ToString("N");
	
	
	OrbitStartPos=OrbitPos.position;
	
	}
	
	void Update(){
	
	// The bars move only while the truck has positive torque. Each x scale moves at 2 units a
	// second toward stat over divisor, e.g. torque 1000 / 2000 = 0.5. Every bar takes its y and z
	// from Power.
	if(powerer>0){
	Power.localScale=new Vector3(Mathf.MoveTowards(Power.localScale.x,(powerer/2000),Time.deltaTime*2),Power.localScale.y,Power.localScale.z);
	Handling.localScale=new Vector3(Mathf.MoveTowards(Handling.localScale.x,(handler/0.5f),Time.deltaTime*2),Power.localScale.y,Power.localScale.z);
	SeeringCap.localScale=new Vector3(Mathf.MoveTowards(SeeringCap.localScale.x,(steerer/60),Time.deltaTime*2),Power.localScale.y,Power.localScale.z);
	FuelConst.localScale=new Vector3(Mathf.MoveTowards(FuelConst.localScale.x,(fueler/2.5f),Time.deltaTime*2),Power.localScale.y,Power.localScale.z);
	CargoBon.localScale=new Vector3(Mathf.MoveTowards(CargoBon.localScale.x,(cargor/3f),Time.deltaTime*2),Power.localScale.y,Power.localScale.z);
	}
	PlayerAccountBalance.text="CR "+PlayerPrefs.GetInt("AccountBalance").ToString("N");
	
	// Each frame covers a deltaTime*5 share of the remaining gap. TPSDistance heads to 0 in the
	// hood view and to 9 outside it.
	if(InOutCam){
	MovePos=GameObject.Find("HoodCamera").transform.position;
	OrbitPos.position=Vector3.Lerp(OrbitPos.position,MovePos,Time.deltaTime*5);
	myCam.TPSDistance=Mathf.Lerp(myCam.TPSDistance,0,Time.deltaTime*5);
	}
	else{
	OrbitPos.position=Vector3.Lerp(OrbitPos.position,OrbitStartPos,Time.deltaTime*5);
	myCam.TPSDistance=Mathf.Lerp(myCam.TPSDistance,9,Time.deltaTime*5);
	}
	
	}
	
	void Writeit(string Metin){
	InfoText.text=Metin;
	
	}
	
void PlaySound(){
GetComponent<AudioSource>().Play();


}
	
	/// <summary>
	/// x is the step, e.g. -1, 0 or +1. With 5 cars, index 4 plus 1 exceeds 4 and wraps to 0, while
	/// 0 minus 1 wraps to 4.
	/// </summary>
	public	void ChangeCar (int x) {
	  CurrentCar+=x;
	  if(CurrentCar>CarCount-1){
	  CurrentCar=0;
	  }
	  if(CurrentCar<0){
	  CurrentCar=CarCount-1;
	  }
	  for(int a =0 ; a<CarCount ; a++){
	  if(a!=CurrentCar){
	  Cars[a].gameObject.SetActive(false);}
	  else{
	  // The chosen truck is placed at height 3.5 before it is activated.
	  Cars[a].transform.position=new Vector3(Cars[a].transform.position.x,3.5f,Cars[a].transform.position.z);
	  Cars[a].gameObject.SetActive(true);
	  ChoosedCar=Cars[a];
	  ChoosedCar.GetComponent<CarControllerScript>().flashInfo=false;
	  NameText.text=NameList[a];
	  	  powerer=Cars[a].GetComponent<RCC_CarControllerV3>().engineTorque;
	  steerer=Cars[a].GetComponent<RCC_CarControllerV3>().steerAngle;
	  fueler=Cars[a].GetComponent<RCC_CarControllerV3>().FuelConst;
	  handler=Cars[a].GetComponent<RCC_CarControllerV3>().HandlingMult;
	  cargor=Cars[a].GetComponent<CargoLists>().CargoMultipler;
	  // Ownership is only whether the key exists. Child 0 shows for an owned truck that isn't the
	  // saved choice, and child 1 for an unowned one.
	  if(PlayerPrefs.HasKey("Truck"+a.ToString())){
	  Canvasim.GetChild(0).gameObject.SetActive(true);
	  Canvasim.GetChild(1).gameObject.SetActive(false);
	  if(PlayerPrefs.HasKey("ChoosenCar")&&PlayerPrefs.GetInt("ChoosenCar")==a)
	  {
	  Canvasim.GetChild(0).gameObject.SetActive(false);
	  }
	  }
	  else{
	  Canvasim.GetChild(0).gameObject.SetActive(false);
	  Canvasim.GetChild(1).gameObject.SetActive(true);
	// SendMessage runs its receivers at once, so the label text is set before the price is
	// appended below.
	gameObject.SendMessage("ChooseText",PriceText);
	gameObject.SendMessage("DoitYourSelf","unlock");
	PriceText.text=PriceText.text+" \n CR "+MoneyList[a].ToString("N");
	  }
	  
	  Price=MoneyList[a];
	  ChossedCar=a;
	  }
	  }
	  PlaySound();
	}
	
	/// <summary>
	/// With a balance of 10000 and a price of 7500, the balance becomes 2500, and the truck is
	/// marked owned and chosen. The first purchase sets "CarBought" and swaps the back buttons. If
	/// the price is too high, MainPanel child 0 opens instead.
	/// </summary>
	public void BuyCar(){

if(Price<=PlayerPrefs.GetInt("AccountBalance"))	{
PlayerPrefs.SetInt("AccountBalance",PlayerPrefs.GetInt("AccountBalance")-Price);
PlayerPrefs.SetInt("Truck"+ChossedCar.ToString(),1);
PlayerPrefs.SetInt("ChoosenCar",ChossedCar);


Canvasim.GetChild(0).gameObject.SetActive(false);
Canvasim.GetChild(1).gameObject.SetActive(false);

PlayerAccountBalance.text="CR "+PlayerPrefs.GetInt("AccountBalance").ToString("N");

	      if(!PlayerPrefs.HasKey("CarBought")){
	      PlayerPrefs.SetInt("CarBought",1);
	      BackToMenu.gameObject.SetActive(false);
	      BackToGame.gameObject.SetActive(true);
	      }
	
}
else{
GameObject.Find("MainPanel").transform.GetChild(0).gameObject.SetActive(true);
}
PlaySound();
	}

public void ChangeCurrentCar()
	{
	PlayerPrefs.SetInt("ChoosenCar",ChossedCar);
	Canvasim.GetChild(0).gameObject.SetActive(false);
	  }
	
	public void OpenShop (){
	GameObject.Find("MainPanel").transform.GetChild(1).gameObject.SetActive(true);
	GameObject.Find("MainPanel").gameObject.GetComponent<Image>().enabled=true;
	GameObject.Find("MainPanel").transform.GetChild(0).gameObject.SetActive(false);
	PlaySound();	
	}
	
	public void CloseShop (){
	GameObject.Find("MainPanel").transform.GetChild(1).gameObject.SetActive(false);
	GameObject.Find("MainPanel").gameObject.GetComponent<Image>().enabled=false;
	PlaySound();	
	}
	
	public void TurnToMainMenu(){
		PlayerPrefs.SetInt("LoadLevel",0);
	// Loads scene 1 with "LoadLevel" set to 0.
	Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Picks the target by the saved "Mode" string. Scenario also increments "Level", and Multi
	/// sets "OpenMulti". Any other mode does nothing.
	/// </summary>
	public void TurnBackToGame(){
	 if(PlayerPrefs.GetString("Mode")=="Scenario"){
	PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
	PlayerPrefs.SetInt("LoadLevel",2);
	Application.LoadLevel(2);
	}
	   if(PlayerPrefs.GetString("Mode")=="Career"){
	    PlayerPrefs.SetInt("LoadLevel",2);
	Application.LoadLevel(2);
	}
	      if(PlayerPrefs.GetString("Mode")=="Multi"){
	   PlayerPrefs.SetInt("OpenMulti",1);
	   PlayerPrefs.SetInt("LoadLevel",0);
	Application.LoadLevel(2);
	}
	
	}
	
	public void Lighters(){
	// Acts on the truck that ChangeCar last activated.
	ChoosedCar.GetComponent<CarControllerScript>().LightsOn=!ChoosedCar.GetComponent<CarControllerScript>().LightsOn;
	}
	
	
	public void Doorer(){
	ChoosedCar.GetComponent<Dooring>().DoorOpen=!ChoosedCar.GetComponent<Dooring>().DoorOpen;
	}
	
	/// <summary>
	/// Update eases the camera toward the new state over the following frames.
	/// </summary>
	public void Camer(){
	InOutCam=!InOutCam;
	}
}
