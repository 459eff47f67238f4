/*
 * A room row for the extended room record, showing blind and stake amounts, that passes its record
 * on when chosen. Its Start leaves the background as set.
 */
using UnityEngine;

public class GameLobbyRoomItemC : MonoBehaviour {

	public UILabel ulNo;
	public UISprite usMission;
	public UILabel ulMoneyBlind;
	public UISprite usGoldMarkBlind;
	public UILabel ulMoneyStake;
	public UISprite usGoldMarkStake;
	public GameObject[] ubUsers;
	public UITexture[] utPhotos;
	public UISprite ussGround;
	public UILabel ulInfoExt;

	public stGAMEROOMINFOEXT INFO;

	void Start(){

	}
	
	void OnRoom(){
		
		GameLobbySocketProcess.Instance.OnSelectRoom( INFO );
		
	}
	
	public void UpdateInfo(){
		
		
		
	}
	
}
