/*
 * Password prompt for joining a room. CheckInfo stores the room number and the expected password,
 * EnableWindow opens or closes the popup, and OnOK compares the typed text against the stored one.
 * A match closes the popup, shows the loading screen and sends the join request with that room and
 * password. A mismatch only reveals the wrong-password label.
 */
using UnityEngine;

public class PANCheckPW : MonoBehaviour {

	// class instance..
	public  static PANCheckPW			Instance;
	//
	public  UISprite					sprWScreen;
	public  UILabel						ulOK;						
	public  UILabel						ulCANCEL;					
	public  UILabel						ulInfo1;
	public  UILabel						ulInfo2;
	public  UIInput						uiPassword;
	//원래위치..(나중에 원래 위치로 복귀시키기 위함.)
	private	float[]						orgPos;
	private string						checkPW;
	private int							intoRoomNo;

	void Awake () {
		
		Instance				= this;
		// Kept so that EnableWindow(false) can put the panel back after the show path has moved
		// its Z to -40.
		orgPos					= LogicHelper.ConvertToFloatArray(this.transform.localPosition);
	}
	
	// Use this for initialization
	void Start ()
	{	
		ulOK.text				= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCANCEL.text			= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulInfo1.text			= LTEXTUI.get(LTEXTUIIDX.CHECKPWD_T_TITLE);
		ulInfo2.text			= LTEXTUI.get(LTEXTUIIDX.CHECKPWD_T_WRONG);
		uiPassword.value		= "";
		ulInfo2.enabled			= false;
		EnableWindow(false);
	}

	// 화면을 보이거나 사라지게 하게 한다.
	private void	SetBlendWallScreen(float blend)
	{
		sprWScreen.color		= new Color(1.0f,1.0f,1.0f,blend);
	}

	public void EnableWindow(bool onOff)
	{
		if ( onOff )
		{
			LogicHelper.SetZtoLocalPosition(this.transform,-40);

			this.gameObject.GetComponent<UIPanel>().depth = 100;
			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject,false);
			// Fades the dim backdrop from alpha 0 to 0.7. The alpha is zeroed just above so the
			// fade starts from transparent.
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject,sprWScreen,60,0.0f,0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			uiPassword.value		= "";
			ulInfo2.enabled			= false;
		}
		else
		{
			transform.localPosition	= new Vector3(orgPos[0],orgPos[1],orgPos[2]);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		this.gameObject.SetActive(onOff);
	}

	public void CheckInfo(int roomNo, string pw)
	{
		checkPW = pw;
		intoRoomNo = roomNo;
	}

	private void OnCANCEL()
	{
		EnableWindow(false);
	}
	
	private void OnOK()
	{
		// checkPW is set only by CheckInfo, so that call must come before the OK button is used.
		if ( checkPW.Equals(uiPassword.value) )
		{
			EnableWindow(false);
			PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING,true);
			GameLobbySocketProcess.Instance.Req_JoinRoom(intoRoomNo, uiPassword.value);
		}
		else
		{
			ulInfo2.enabled = true;
		}
	}
}
