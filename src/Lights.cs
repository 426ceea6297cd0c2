/*
 * Mirrors the player car's indicator and headlight state onto HUD images and backs the buttons
 * that toggle wipers, hazard flashers and headlights. Until myCar is found through
 * PlayersSpecCar's PlayerCar, the toggles do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lights : MonoBehaviour {

	public	CarControllerScript	myCar;
	public	Texture[]	flashes;
	public	RawImage	flashImage;
	public	RawImage	lightTexture;
	public	RawImage	Wiper;
	public	Color[]		bipColors;
	public	Image		GearShift;
	public	Image		HighTorq;
	public  Image		FuelMeter;
	public	Text		Speed;
	public PlayersCar myP;
	
	void Start () {
	   myP = GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>();
	}
	
	// Update is called once per frame
	void Update () {

	  if(myCar)	{
	     // flashes needs four textures: 0 and 1 for flashInfo off and on, 2 and 3 for lights off
	     // and on.
	     flashImage.texture = myCar.flashInfo ? flashes[1] : flashes[0];
		 lightTexture.texture = myCar.LightsOn ? flashes[3] : flashes[2];
	  }
	  else if(myP.PlayerCar)	{
	      myCar = myP.PlayerCar.GetComponent<CarControllerScript>();
	  }
	
	}
	
	
	public void Wipers () {
	    if(myCar)	{
		   myCar.WipersOn = !myCar.WipersOn;
		    if(myCar.WipersOn)	{
			   Wiper.color = Color.green;
			}
			else	{
			    Wiper.color = Color.white;
			}
		}
	}
	
	public void Flashers () {
	    if(myCar)	{
	        myCar.flashOn = !myCar.flashOn;
		}
	}
	
	public void HeadLights ()	{
		  if(myCar)	{
	        myCar.LightsOn = !myCar.LightsOn;
		  }
	}
}
