/*
 * Popup that shows another user's lobby record. EnableShow fills the labels from an
 * R_LOBBYUSERINFOREQUEST with Show, then opens the window, which moves forward to Z -30 and fades
 * in a dim backdrop. When gPTBuffer.GAMECODE is 14 or 6 the level appears as a sprite instead of a
 * number. SetUIText and Show branch on the same test, so the visible widget matches the filled
 * one. Closing restores the position saved in Awake.
 */
using UnityEngine;

public class PANUserInfo : MonoBehaviour {

	// class instance..
	public  static PANUserInfo			Instance;
	//
	public  UILabel						_scId;
	public  UILabel						_scLevel;				// 숫자
	public	UISprite					sprLevel;				// 구슬
	public  UILabel						_scGames;
	public  UILabel						_scWins;
	public  UILabel						_scLoses;
	public  UILabel						_scCloses;
	public  UILabel						_scGold;
	public  UISprite					sprWScreen;
	public  UISprite					sprGold;
	//
	public	UILabel						ulLevel;
	public	UILabel						ulGameCnt;
	public 	UILabel						ulWins;
	public	UILabel						ulLoses;
	public	UILabel						ulGold;
	//
	private bool						isVisiable;
	//원래위치..(나중에 원래 위치로 복귀시키기 위함.)
	private	float						orgX;
	private	float						orgY;
	private	float						orgZ;

	void Awake ()
	{	
		Instance													= this;
		orgX														= this.transform.localPosition.x;
		orgY														= this.transform.localPosition.y;
		orgZ														= this.transform.localPosition.z;
	}

	// Use this for initialization
	void Start ()
	{	
		EnableWindow(false);
		SetUIText();
	}

	public void SetUIText()
	{
		ulLevel.text												= LTEXTUI.get(LTEXTUIIDX.COMMON_T_LEVEL);
		ulGameCnt.text												= LTEXTUI.get(LTEXTUIIDX.USERINFO_T_GAMECOUNT);
		ulWins.text													= LTEXTUI.get(LTEXTUIIDX.COMMON_T_WIN);
		ulLoses.text												= LTEXTUI.get(LTEXTUIIDX.COMMON_T_LOSE);
		ulGold.text													= LTEXTUI.get(LTEXTUIIDX.COMMON_T_GOLD);

		if ( gPTBuffer.GAMECODE == 14 || gPTBuffer.GAMECODE == 6) {
			_scLevel.enabled										= false;
			sprLevel.enabled										= true;
		} else {
			_scLevel.enabled										= true;
			sprLevel.enabled										= false;
		}
	}

	// 화면을 보이거나 사라지게 하게 한다.
	private void	SetBlendWallScreen(float blend)
	{
		sprWScreen.color												= new Color(1.0f,1.0f,1.0f,blend);
	}

	public void EnableWindow(bool onOff)
	{
		if ( onOff ) {
			this.transform.localPosition								= new Vector3(orgX,orgY,-30);
			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject,false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject,sprWScreen,30,0.0f,0.5f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else {
			this.transform.localPosition								= new Vector3(orgX,orgY,orgZ);
		}
		this.gameObject.SetActive(onOff);
		
		isVisiable														= onOff;
	}
	
	/// <summary>
	/// Reports the flag set by EnableWindow, not gameObject.activeSelf.
	/// </summary>
	public	bool	isEnable() {
		return isVisiable;
	}
	
	public void Show(R_LOBBYUSERINFOREQUEST Info)
	{
		_scId.text					= Info.szID;
		if ( gPTBuffer.GAMECODE == 14 || gPTBuffer.GAMECODE == 6) {
			// The level is converted with Convert24LvTo11Lv and picks a sprite named LV plus that
			// number, e.g. LV5 for a converted 5.
			int userLevel			= gPTBuffer.Convert24LvTo11Lv(int.Parse(Info.stLV.nLEVEL.ToString()));
			sprLevel.spriteName		= "LV" + userLevel.ToString();
		}

		else {
			_scLevel.text			= Info.stLV.nLEVEL.ToString();
		}
		_scGames.text				= Info.nGAME.ToString();
		_scWins.text				= Info.nWIN.ToString();
		_scLoses.text				= Info.nLOSE.ToString();
		_scCloses.text				= Info.nDISCOUNT.ToString();
		// Gold is built from nHMONEY and nLMONEY through __INT64, then formatted by int_2_char.
		_scGold.text				= gPTBuffer.int_2_char(gPTBuffer.__INT64(Info.nHMONEY,Info.nLMONEY),false,false);
		// Places the gold icon half the label's scaled width to the right of the label's x. For
		// example, x 100, width 80 and scale 1 give 140, which is the right edge when the label is
		// centred.
		sprGold.transform.localPosition = new Vector3(_scGold.transform.localPosition.x+_scGold.width*_scGold.transform.localScale.x/2.0f, _scGold.transform.localPosition.y, 0);
	}

	public void EnableShow(R_LOBBYUSERINFOREQUEST Info)
	{
		Show(Info);
		EnableWindow(true);
	}

	private void OnCLOSE()
	{
		EnableWindow(false);
	}
}
