/*
 * One lobby room row that holds its NGUI widgets and a room record, and passes that record to the
 * lobby socket singleton when chosen.
 */
using UnityEngine;

public class GameLobbyRoomItemA : MonoBehaviour {

	public UILabel ulNo;
	public UISprite usMission;
	public UISprite usX2;
	public UISprite usPrivate;
	public UILabel ulMoney;
	public UISprite usGoldMark;
	public GameObject[] ubUsers;
	public UITexture[] utPhotos;
	public UISprite[] usUsersFrame;
	public UISprite ussGround;
	public UILabel ulInfoExt;

	public stGAMEROOMINFO INFO;

	void Start(){

		// The background sprite is hidden when the row starts.
		ussGround.enabled = false;

	}
	
	void OnRoom(){
		
		GameLobbySocketProcess.Instance.OnSelectRoom( INFO );
		
	}
	
	public void UpdateInfo(){
		
		
		
	}
	
}
