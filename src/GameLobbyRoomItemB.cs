/*
 * A lobby room row with time, return and state widgets that sends its stored room record to the
 * lobby socket singleton when chosen.
 */
using UnityEngine;

public class GameLobbyRoomItemB : MonoBehaviour {

	public UILabel ulNo;
	public UILabel ulTime;
	public UILabel ulReturn;
	public UISprite usPrivate;
	public UISprite usState;
	public UILabel ulMoney;
	public UISprite usGoldMark;
	public GameObject[] ubUsers;
	public UITexture[] utPhotos;
	public UILabel ulVS;
	public UISprite ussGround;

	public stGAMEROOMINFO INFO;

	void Start(){


		ussGround.enabled = false;

	}
	
	void OnRoom(){
		
		GameLobbySocketProcess.Instance.OnSelectRoom( INFO );
		
	}
	
}
