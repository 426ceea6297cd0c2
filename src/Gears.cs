/*
 * Gear buttons for the player's truck. High, Drive and Reverse act only when a car is bound, no
 * gear change is running and gas input is zero. They then set the drive type, move and tint
 * MyChanger to a Lists slot, and play a random clip; otherwise the Kanirt clip plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gears : MonoBehaviour {

public RCC_CarControllerV3 myCar;
public PlayersCar myP;
public AudioClip[] Clips;
public AudioClip Kanirt;
public Image MyChanger;
public Transform[] Lists;


	void Start () {
	myP=GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>();
	}
	
	void Update(){
	// Binds once PlayersCar has a car, then keeps it.
	if(myCar){
	}
	else if(myP.PlayerCar){
	myCar=myP.PlayerCar.GetComponent<RCC_CarControllerV3>();
	}
	}

	public void High(){
	if(myCar&&!myCar.changingGear&&myCar.gasInput==0){
	// High and Reverse use AWD with extra rear torque, and Drive uses RWD without it.
	myCar._wheelTypeChoise=RCC_CarControllerV3.WheelType.AWD;
	myCar.FrontMe();
	MyChanger.transform.position=Lists[0].position;
	MyChanger.color=Color.red;
	myCar.applyEngineTorqueToExtraRearWheelColliders=true;
	PlayAudio();
	}
	else{
	KanirtAudio();
	}
	}
	
	public void Drive(){
	if(myCar&&!myCar.changingGear&&myCar.gasInput==0){
	myCar._wheelTypeChoise=RCC_CarControllerV3.WheelType.RWD;
	myCar.FrontMe();
	MyChanger.transform.position=Lists[1].position;
	MyChanger.color=Color.green;
	myCar.applyEngineTorqueToExtraRearWheelColliders=false;
	PlayAudio();
	}
	else{
	KanirtAudio();
	}
	}
	
	
		public void Reverse(){
		if(myCar&&!myCar.changingGear&&myCar.gasInput==0){
		myCar._wheelTypeChoise=RCC_CarControllerV3.WheelType.AWD;
		myCar.ReverseMe();
		MyChanger.transform.position=Lists[2].position;
		MyChanger.color=Color.magenta;
		myCar.applyEngineTorqueToExtraRearWheelColliders=true;
		PlayAudio();
		}
		else{
		KanirtAudio();
		}
	}
	
	public void PlayAudio(){
	// The integer Random.Range excludes its maximum, so any index from 0 to Length-1 can play.
	GetComponent<AudioSource>().PlayOneShot(Clips[Random.Range(0,Clips.Length)]);
	}
	
	public void KanirtAudio(){
	GetComponent<AudioSource>().PlayOneShot(Kanirt);
	}
}
