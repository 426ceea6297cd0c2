/*
 * Turns the first child about local Z to the angle val, which comes from car speed, engine RPM or
 * wheel spin, each scaled by MaxAngle. The car controller is taken from the PlayersSpecCar object,
 * or retried from its PlayerCar each frame while it is missing.
 */
using UnityEngine;

public class Ibreler : MonoBehaviour {

	private	Transform	myObj;
	private	RCC_CarControllerV3	myCarEngine;
	public	float	MaxAngle = 0f;
	private	float		val = 0f;
	public	bool	Speed;
	public	bool	RPM;
	public bool Wheel;
	public Rigidbody myWheel;
	public PlayersCar myP;
	
	void Start () {
	if(transform.GetChild(0) != null)	{
	    myObj = transform.GetChild(0).gameObject.transform;
	}
	myP = GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>();	
	myCarEngine = myP.GetComponent<RCC_CarControllerV3>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(myCarEngine)	{
		myObj.localEulerAngles = new Vector3(0,0,val);
	    if(Speed)	{
		   SpeedoMeter();
	    }
		if(RPM)	{
		  RPMMeter();
		}
		if(Wheel)	{
		   WheeloMeter();
		}
	    }
		else if(myP.PlayerCar)	{
		    myCarEngine = myP.PlayerCar.GetComponent<RCC_CarControllerV3>();
		}
		
	}
	
	void SpeedoMeter ()	{
	   val = MaxAngle * myCarEngine.speed / myCarEngine.maxspeed;
	}
	
	void RPMMeter () {
	   float val2 = MaxAngle * myCarEngine.engineRPM / myCarEngine.maxEngineRPM;
	   // Eases toward the RPM angle instead of jumping to it; at 60 fps about 3% of the remaining
	   // gap closes each frame.
	   val = Mathf.Lerp(val,val2,Time.deltaTime * 2);
	}
	
	void WheeloMeter () {
	    val = myWheel.angularVelocity.magnitude * MaxAngle;
	}
	
	void FuelMeter () {
	
	
	}
}
