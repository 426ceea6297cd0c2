using UnityEngine;
using UnityEngine.UI;

// The multiplayer panel's buttons: both join an open room; when none is open, quick game creates
// one and join game shows MultiError. In a room, Loading goes on to the game in Multi mode.
public class MultiLobby : MonoBehaviour {
	public Text MultiError;
	bool Quick;

	public void QuickGame(){
	Quick=true;
	PhotonNetwork.JoinRandomRoom();
	}

	public void JoinGame(){
	Quick=false;
	PhotonNetwork.JoinRandomRoom();
	}

	void OnPhotonRandomJoinFailed(object[] codeAndMsg){
	if(Quick){
	PhotonNetwork.CreateRoom(null);}
	else{
	MultiError.gameObject.SetActive(true);}
	}

	void OnJoinedRoom(){
	PlayerPrefs.SetString("Mode","Multi");
	PlayerPrefs.SetInt("LoadLevel",2);
	Application.LoadLevel(2);
	}
}
