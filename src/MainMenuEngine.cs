/*
 * Runs the main menu. Start forces Mode to Career, asks for a nickname if none is saved, opens
 * multiplayer when OpenMulti is 1, applies the saved Steer choice to RCC_Settings and refreshes
 * the balance every second. The Open and Close methods toggle a child of StandartMenuPanel by
 * index (0 options, 1 shop, 2 nickname, 3 fuel, 4 multiplayer, 5 single list) together with the
 * panel's backdrop Image. The play methods store the Mode and LoadLevel keys that Loading reads,
 * then load scene 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuEngine : MonoBehaviour {
	//Buttons
	public	Transform	StandartMenuPanel;
	public	InputField	NickTyper;
	public	Text		NameText;
	public  Text		MoneyText;
	/// <summary>
	/// Msg keeps the finished-scenario popup from showing again within eight seconds.
	/// </summary>
	private bool		Msg;
	void Start () {
	    PlayerPrefs.SetString("Mode","Career");
	    if(!PlayerPrefs.HasKey("NickName"))	{
		    OpenNickTyper();
		}
	    else	{
		   NameText.text = PlayerPrefs.GetString("NickName");
		}
		
		// OpenMulti is a one-shot flag that is cleared after use, and OpenMulti() replaces the
		// Career mode set above with Multi.
		if(PlayerPrefs.GetInt("OpenMulti") == 1)	{
		    OpenMulti();
			PlayerPrefs.SetInt("OpenMulti",0);
		}
		
		// Steer 1 selects the accelerometer, 0 the steering wheel and 2 neither. A missing key
		// reads as 0, which gives the steering wheel.
		if(PlayerPrefs.GetInt("Steer") == 1)	{
		     RCC_Settings.Instance.useAccelerometerForSteering = true;
			 RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}
		if(PlayerPrefs.GetInt("Steer") == 0)	{
		     RCC_Settings.Instance.useAccelerometerForSteering = false;
			 RCC_Settings.Instance.useSteeringWheelForSteering = true;
		}
		if(PlayerPrefs.GetInt("Steer") == 2)	{
		     RCC_Settings.Instance.useAccelerometerForSteering = false;
			 RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}
		
		InvokeRepeating("ShowMoney",0.1f,1.0f);
		
	}
	private void ShowMoney () {
	    // The N format adds group separators and two decimals, so 12500 shows as CR 12,500.00
	    // under an English culture.
	    MoneyText.text = "CR " + PlayerPrefs.GetInt("AccountBalance").ToString("N");
	}
	
	public void ClickNoise () {
	    GetComponent<AudioSource>().Play();
	}
	//NickTyper
	public void OpenNickTyper ()	{
	    StandartMenuPanel.transform.GetChild(2).gameObject.SetActive(true);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = true;
		if(PlayerPrefs.HasKey("NickName"))	{
		    NickTyper.text = PlayerPrefs.GetString("NickName");
		}
		ClickNoise();
	}
	
	void CloseNickTyper ()	{
	    StandartMenuPanel.transform.GetChild(2).gameObject.SetActive(false);
		// Plays no click itself, because SaveMyName plays one before calling it.
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = false;
	}
	
	public void SaveMyName ()	{
	   PlayerPrefs.SetString("NickName",NickTyper.text);
	   NameText.text = PlayerPrefs.GetString("NickName");
	   ClickNoise();
	   CloseNickTyper();
	}
	//Options
	public void OpenOptions ()	{
	    StandartMenuPanel.transform.GetChild(0).gameObject.SetActive(true);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = true;
		ClickNoise();
	}
	
	public void CloseOptions ()	{
	    StandartMenuPanel.transform.GetChild(0).gameObject.SetActive(false);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = false;
		ClickNoise();
	}
	//Shop
	public void OpenShop ()	{
	    StandartMenuPanel.transform.GetChild(1).gameObject.SetActive(true);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = true;
		ClickNoise();
	}
	
	public void CloseShop ()	{
	    StandartMenuPanel.transform.GetChild(1).gameObject.SetActive(false);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = false;
		ClickNoise();
	}
	
	//Fuel
	
	public void OpenFuel ()	{
	    StandartMenuPanel.transform.GetChild(3).gameObject.SetActive(true);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = true;
		ClickNoise();
	}
	
	public void CloseFuel ()	{
	    StandartMenuPanel.transform.GetChild(3).gameObject.SetActive(false);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = false;
		ClickNoise();
	}
	//Multiplayer
	public void OpenMulti ()	{
	    PlayerPrefs.SetString("Mode","Multi");
		// Without a CarBought key the player goes to the garage first, and Mode stays Multi.
		if(PlayerPrefs.HasKey("CarBought"))	{
	        StandartMenuPanel.transform.GetChild(4).gameObject.SetActive(true);
		    StandartMenuPanel.gameObject.GetComponent<Image>().enabled = true;
		   ClickNoise();
		}
		else	{
		    OpenGarage();
		}
	}
	
	public void CloseMulti ()	{
	    StandartMenuPanel.transform.GetChild(4).gameObject.SetActive(false);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = false;
		ClickNoise();
	}
	//Garage
	public void OpenGarage ()	{
	   ClickNoise();
	   // Loading loads scene LoadLevel+1, so this value leads to scene 4, while the play methods'
	   // value 2 leads to scene 3.
	   PlayerPrefs.SetInt("LoadLevel",3);
	   Application.LoadLevel(2);
	
	}
	//SingleList
	public void OpenSingleList ()	{
	    StandartMenuPanel.transform.GetChild(5).gameObject.SetActive(true);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = true;
		ClickNoise();
	}
	
	public void CloseSingleList ()	{
	    StandartMenuPanel.transform.GetChild(5).gameObject.SetActive(false);
		StandartMenuPanel.gameObject.GetComponent<Image>().enabled = false;
		ClickNoise();
	}
	
	public void SinglePlay ()	{
	  // A scenario starts only for Level values below 13; from 13 up a popup shows instead.
	  if(PlayerPrefs.GetInt("Level") < 13)	{
	    PlayerPrefs.SetString("Mode","Scenario");
		PlayerPrefs.SetInt("LoadLevel",2);
	    Application.LoadLevel(2);
	  }
	  else if(!Msg)	{
	      GameObject.Find("StandartCanvas").GetComponent<PopCreator>().CreatePopUp("finished_scenario_error");
		  Msg = true;
		  StartCoroutine(msgTimer());
	   }
		// The click plays in every case, even when the popup is held back by Msg.
		ClickNoise ();
	}
	
	public void CareerPlay () {
	   PlayerPrefs.SetString("Mode","Career");
	   	if(PlayerPrefs.HasKey("CarBought"))	{	
	          PlayerPrefs.SetInt("LoadLevel",2);
		   ClickNoise ();
	       Application.LoadLevel(2);
		}
		else	{
		    OpenGarage();
		}
	}
	
	IEnumerator	msgTimer ()	{
	   yield return new WaitForSeconds(8f);
	   Msg = false;	
	}
	
	void Update () {
	  if(Input.GetKeyDown("escape"))	{
	  }
	  
	  if(Input.GetKeyDown("j"))	{
	    PlayerPrefs.DeleteAll();
	  }
	}
	
	
}
