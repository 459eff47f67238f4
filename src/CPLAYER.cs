/*
 * Drives one player's pair of match panels, HOR and VER, writing the same data to both copies of
 * every widget. Init binds the widgets by scene path for a seat number, creates the avatar
 * textures, and draws level, ID, money and path icon from the held match-user record. UpdateInfo
 * and reg_Info redraw after the record changes. A millisecond countdown is loaded by set_Time,
 * armed by start_Time, advanced by process and rendered by Draw_Time as four digit labels with a
 * blinking centre label and tick sounds. Money is split into gold and silver labels, and their
 * coin marks are placed from the labels' measured widths.
 */
using UnityEngine;

/// <summary>
/// Widget fields stay null until an Init binds them from the scene. Methods without their own null
/// checks must therefore run only after Init.
/// </summary>
public class CPLAYER {
	/// <summary>
	/// Avatar textures are created by FUNCTION.Load_tex in Init under the seat's panels. They are
	/// destroyed by DeleteTexture, by ObjectClear or by the next Init.
	/// </summary>
	public UITexture _tex_Avt_Hor;
	public UITexture _tex_Avt_Ver;

	public UISprite _sprLevel_Hor;
	public UISprite _sprLevel_Ver;

	public UILabel _lbId_Hor;
	public UILabel _lbId_Ver;

	public UISprite _sprHostMark_Hor;
	public UISprite _sprHostMark_Ver;

	public UISprite _sprPath_Hor;
	public UISprite _sprPath_Ver;

	public UILabel _lbGold_Hor;
	public UILabel _lbGold_Ver;

	public UILabel _lbSilver_Hor;
	public UILabel _lbSilver_Ver;

	/// <summary>
	/// Both labels show _nReturnCnt whenever Set_ReturnCnt, set_Time, Time_init or
	/// Set_ReturnCntText writes it.
	/// </summary>
	public UILabel _lb_Hor_Return_Cnt;
	public UILabel _lb_Ver_Return_Cnt;

	public UISprite _sprAnteGold_Hor;
	public UISprite _sprAnteGold_Ver;
	public UISprite _sprAnteSilver_Hor;
	public UISprite _sprAnteSilver_Ver;

	/// <summary>
	/// Draw_Time writes the tens and ones of minutes and seconds into separate labels, so 75,400 ms
	/// fills them with 0, 1 and 1, 5.
	/// </summary>
	public UILabel _lbTime_Hor_Sec10;
	public UILabel _lbTime_Hor_Sec1;
	public UILabel _lbTime_Hor_Min10;
	public UILabel _lbTime_Hor_Min1;

	public UILabel _lbTime_Ver_Sec1;
	public UILabel _lbTime_Ver_Sec10;
	public UILabel _lbTime_Ver_Min1;
	public UILabel _lbTime_Ver_Min10;

	/// <summary>
	/// process blinks the centre labels once per second while counting, and stop_Time forces them
	/// back on.
	/// </summary>
	public UILabel _lb_Hor_Time_Center;
	public UILabel _lb_Ver_Time_Center;

	/// <summary>
	/// These objects must carry a ParticleSystem. UpdateInfo, Levelup and StopLevelEffect fetch it
	/// with GetComponent on every use.
	/// </summary>
	public GameObject _obj_Hor_LevelUpEffect;
	public GameObject _obj_Ver_LevelUpEffect;

	public UISprite _spr_Hor_Disconnect;
	public UISprite _spr_Ver_Disconnect;
	/// <summary>
	/// Fills the two static position tables shared by every instance with avatar offsets for seats
	/// 0 and 1. Entries created by an earlier construction are kept and get the same offsets
	/// written again. Init reads these offsets when it places the avatar textures.
	/// </summary>
	public CPLAYER(){
		for(int i = 0 ; i < 2 ; i++){
			if(_stPos_Hor[i] == null)
				_stPos_Hor[i] = new stPlayerPos();

			if(_stPos_Ver[i] == null)
				_stPos_Ver[i] = new stPlayerPos();
		}
		_stPos_Hor[0].ptAvt = new Point(-104 , 6);
		_stPos_Hor[1].ptAvt = new Point(-98 , -3);

		_stPos_Ver[0].ptAvt = new Point(-16,22);
		_stPos_Ver[1].ptAvt = new Point(-20,15);
	}
	/// <summary>
	/// Static, so one table serves every CPLAYER, indexed by the seat number passed to Init.
	/// </summary>
	static private stPlayerPos[] _stPos_Hor = new stPlayerPos[2];
	static private stPlayerPos[] _stPos_Ver = new stPlayerPos[2];
	/// <summary>
	/// _bExit holds an exit request set by Set_Exit_Booking and cleared by each Init. _bConnect is
	/// set by Init and must be true for Draw_Time to draw. _bInit gates ObjectClear, and _bChk_Time
	/// turns the countdown on in process.
	/// </summary>
	private bool _bExit = false;
	private bool _bConnect = false;
	private bool _bInit = false;
	private bool _bChk_Time = false;

	/// <summary>
	/// Countdown state. _nMatchTime is the remaining time in milliseconds, _nSecTime the amount it
	/// refills to, and _nSecCnt how many refills remain. _bSecTime makes stop_Time redisplay
	/// _nSecTime.
	/// </summary>
	private float _nMatchTime = 0;
	private float _nSecTime = 0;
	private int _nSecCnt = 0;
	private bool _bSecTime = false;

	/// <summary>
	/// Holds GameMain._fSysTime as of the last start_Time, set_Time or Draw_Time. process subtracts
	/// it from the current time and scales the gap by 1000 into milliseconds.
	/// </summary>
	private float _dwOldTime = 0;
	private stMATCHUSERINFO _stUserInfo = new stMATCHUSERINFO();
	/// <summary>
	/// Stays -1 until an Init or UpdateInfo builds the total from the record's nHIMONEY and
	/// nLOMONEY through FUNCTION.__INT64.
	/// </summary>
	private long _nMoney = -1;
	private long _nMoneySave = -1;
	private int _nReturnCnt = 0;
	/// <summary>
	/// -1 means no join rank has been set, and each Init resets it to -1.
	/// </summary>
	private int _nJoinRank = -1;
	private int _nSerial = -1;
	private int _nLevel = -1;
	private int _nPos = -1;

	/// <summary>
	/// Last whole minute and second that Draw_Time used for its tick decision. They start at -1,
	/// and Time_init sets both to 0.
	/// </summary>
	private float _nOld_Min = -1;
	private float _nOld_Sec = -1;

	#region function
	/***************************
	 *  
	 *   G E T  F U N C T I O N
	 * 
	 * *************************/
	public void Set_JoinBooking(int nJoin){
		_nJoinRank = nJoin;
	}

	/// <summary>
	/// Only Time_init clears this flag. While it is set, stop_Time restores the refill time.
	/// </summary>
	public void Set_SecTime(){
		this._bSecTime = true;
	}

	public void Set_Host(){
		_stUserInfo.nISHOST = 1;
	}

	/// <summary>
	/// Any nonzero nISHOST counts as host here, while reg_Info shows the mark only for exactly 1.
	/// </summary>
	public bool isHost(){
		return (_stUserInfo.nISHOST == 0 ? false : true);
	}

	/// <summary>
	/// Keeps _nSerial equal to the record's serial, which Set_UserInfo also does from a copied
	/// record.
	/// </summary>
	public void Set_Serial(int nSerial){
		_nSerial = nSerial;
		_stUserInfo.nSERIAL = nSerial;
	}

	public void Set_Exit_Booking(bool bExit){
		_bExit = bExit;
	}

	public bool Get_Exit_Booking(){
		return _bExit;
	}

	/// <summary>
	/// Toggles the disconnect sprites without a null check, so Init must have bound them.
	/// </summary>
	public void SetDisconnectEanble(bool bEanble){
		_spr_Hor_Disconnect.enabled = bEanble;
		_spr_Ver_Disconnect.enabled = bEanble;
	}

	/// <summary>
	/// Returns the held record that Set_UserInfo, Set_Host and Set_Serial write into.
	/// </summary>
	public stMATCHUSERINFO Get_MatchUserInfo(){
		return _stUserInfo;
	}

	public UITexture Get_Hor_Texture(){
		return _tex_Avt_Hor;
	}

	public UITexture Get_Ver_Texture(){
		return _tex_Avt_Ver;
	}

	public int GetJoinBookingRank(){
		return _nJoinRank;
	}

	/// <summary>
	/// Stores the count and shows it only when both labels are already bound. Time_init, which each
	/// Init runs by default, resets the count to 0.
	/// </summary>
	public void Set_ReturnCnt(int nReturn){
		_nReturnCnt = nReturn;

		if(_lb_Hor_Return_Cnt != null && _lb_Ver_Return_Cnt != null){
			_lb_Hor_Return_Cnt.text = _nReturnCnt.ToString();
			_lb_Ver_Return_Cnt.text = _nReturnCnt.ToString();
		}
	}

	

	/*******************************
	 *  
	 *   P U B L I C   F U N C T I O N
	 * 
	 * *****************************/

	public void DeleteTexture(){
		// Destroys both avatar objects at once, and only when both exist. The fields keep their
		// references, but Unity's null comparison treats destroyed objects as null, so a later
		// Init skips its own destroy.
		if( _tex_Avt_Hor != null &&
			_tex_Avt_Ver != null){
			GameObject.DestroyImmediate(_tex_Avt_Hor.gameObject);
			GameObject.DestroyImmediate(_tex_Avt_Ver.gameObject);
		}
	}

	/// <summary>
	/// Hides every bound widget pair and destroys the avatars. Does nothing for a serial at or
	/// above gPTBuffer.MAX_USER or before any Init has run. _bInit stays true and the label
	/// references are kept, so reg_Info or a later Init can re-enable them.
	/// </summary>
	public void ObjectClear(){

		if(this._stUserInfo.nSERIAL >= gPTBuffer.MAX_USER)
			return;
			
		if(_bInit == false)
			return;

		if(_sprLevel_Hor != null && _sprLevel_Ver != null){
			_sprLevel_Hor.enabled = false;
			_sprLevel_Ver.enabled = false;
		}

		if(_lbGold_Hor != null && _lbGold_Ver  != null){
			_lbGold_Hor.enabled = false;
			_lbGold_Ver.enabled = false;
		}

		if(_lbSilver_Hor != null && _lbSilver_Ver  != null){
			_lbSilver_Hor.enabled = false;
			_lbSilver_Ver.enabled = false;
		}

		if(_lbId_Hor != null && _lbId_Ver != null){
			_lbId_Hor.enabled = false;
			_lbId_Ver.enabled = false;
		}
		
		if(_sprHostMark_Hor != null && _sprHostMark_Ver != null){
			_sprHostMark_Hor.enabled = false;
			_sprHostMark_Ver.enabled = false;
		}

		if(_lbTime_Hor_Min1 != null && _lbTime_Ver_Min1 != null){
			_lbTime_Hor_Min1.enabled = false;
			_lbTime_Ver_Min1.enabled = false;
		}
	
		if(_lbTime_Ver_Min10 != null && _lbTime_Ver_Min10 != null){
			_lbTime_Hor_Min10.enabled = false;
			_lbTime_Ver_Min10.enabled = false;
		}

		if(_lbTime_Hor_Sec1 != null && _lbTime_Ver_Sec1 != null){
			_lbTime_Hor_Sec1.enabled = false;
			_lbTime_Ver_Sec1.enabled = false;
		}

		if(_lbTime_Hor_Sec10 != null && _lbTime_Ver_Sec10 != null){
			_lbTime_Hor_Sec10.enabled = false;
			_lbTime_Ver_Sec10.enabled = false;
		}

		if(_lb_Hor_Return_Cnt != null && _lb_Ver_Return_Cnt != null){
			_lb_Hor_Return_Cnt.enabled = false;
			_lb_Ver_Return_Cnt.enabled = false;
		}

		if(_lb_Hor_Time_Center != null && _lb_Ver_Time_Center != null){
			_lb_Hor_Time_Center.enabled = false;
			_lb_Ver_Time_Center.enabled = false;
		}
		
		if(_sprAnteGold_Hor != null && _sprAnteGold_Ver != null){
			_sprAnteGold_Hor.enabled = false;
			_sprAnteGold_Ver.enabled = false;
		}

		if(_sprAnteSilver_Hor != null && _sprAnteSilver_Ver != null){
			_sprAnteSilver_Hor.enabled = false;
			_sprAnteSilver_Ver.enabled = false;
		}

		if(_sprPath_Hor != null && _sprPath_Ver != null){
			_sprPath_Hor.enabled = false;
			_sprPath_Ver.enabled = false;
		}

		// Same destroy as DeleteTexture; the next Init creates new textures.
		if(_tex_Avt_Hor != null && _tex_Avt_Ver != null){
			GameObject.DestroyImmediate(_tex_Avt_Hor.gameObject);
			GameObject.DestroyImmediate(_tex_Avt_Ver.gameObject);
		}
	}

	public void HostMarkClear(){
		if(_sprHostMark_Hor != null && _sprHostMark_Ver != null){
			_sprHostMark_Hor.enabled = false;
			_sprHostMark_Ver.enabled = false;
		}
	}

	/// <summary>
	/// Full seat setup from a new record. The record is copied first so every later step reads the
	/// new values; then the per-match flags reset and the seat is stored. Widgets are looked up
	/// only for seats below 2. _bInit is still set and reg_Info still runs for other seats, and
	/// reg_Info returns early only when the serial or seat is at or above gPTBuffer.MAX_USER.
	/// </summary>
	public void Init(stMATCHUSERINFO info , int nPos){
		

		Set_UserInfo(info);
		this._nJoinRank = -1;
		this._bConnect = true;
		this._bExit = false;
		// Money is rebuilt from the copied record, so _nMoney already matches it when reg_Info
		// redraws.
		this._nMoneySave = FUNCTION.__INT64(_stUserInfo.stMONEY.nHIMONEY,_stUserInfo.stMONEY.nLOMONEY);
		this._nMoney = this._nMoneySave;
		this._nPos = nPos;
		this._nLevel = info.stLEVEL.nLV;

		// Each path is a panel name plus the seat number; seat 1 uses
		// "PANEL_USERINFO_HOR1/PANEL_PLAYER_TIME/MIN1". If GameObject.Find returns null, the
		// chained GetComponent call throws.
		if(_nPos < 2){
			_lbTime_Hor_Min1 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/MIN1").GetComponent<UILabel>();
			_lbTime_Hor_Min1.enabled = true;
			_lbTime_Hor_Min10 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/MIN10").GetComponent<UILabel>();
			_lbTime_Hor_Min10.enabled = true;
			_lbTime_Hor_Sec1 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/SEC1").GetComponent<UILabel>();
			_lbTime_Hor_Sec1.enabled = true;
			_lbTime_Hor_Sec10 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/SEC10").GetComponent<UILabel>();
			_lbTime_Hor_Sec10.enabled = true;
			
			_lbTime_Ver_Min1 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/MIN1").GetComponent<UILabel>();
			_lbTime_Ver_Min1.enabled = true;
			_lbTime_Ver_Min10 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/MIN10").GetComponent<UILabel>();
			_lbTime_Ver_Min10.enabled = true;
			_lbTime_Ver_Sec1 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/SEC1").GetComponent<UILabel>();
			_lbTime_Ver_Sec1.enabled = true;
			_lbTime_Ver_Sec10 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/SEC10").GetComponent<UILabel>();
			_lbTime_Ver_Sec10.enabled = true;

			_lb_Hor_Return_Cnt = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/Cnt").GetComponent<UILabel>();
			_lb_Hor_Return_Cnt.enabled = true;

			_lb_Ver_Return_Cnt = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/Cnt").GetComponent<UILabel>();
			_lb_Ver_Return_Cnt.enabled = true;



			_lb_Hor_Time_Center = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/CENTER").GetComponent<UILabel>();
			_lb_Hor_Time_Center.enabled = true;

			_lb_Ver_Time_Center = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/CENTER").GetComponent<UILabel>();
			_lb_Ver_Time_Center.enabled = true;

			// An avatar left from an earlier Init is destroyed before its replacement is created,
			// so repeated Init calls do not stack textures.
			if(_tex_Avt_Hor != null)
				GameObject.DestroyImmediate(_tex_Avt_Hor.gameObject);

			// The HOR avatar is 95 by 95 and the VER avatar 75 by 75, each placed at the seat's
			// offset from the static tables.
			_tex_Avt_Hor = FUNCTION.Load_tex(new Point(95,95),_stPos_Hor[nPos].ptAvt,1,true,"PANEL_USERINFO_HOR" + _nPos);

			if(_tex_Avt_Ver != null)
				GameObject.DestroyImmediate(_tex_Avt_Ver.gameObject);

			_tex_Avt_Ver = FUNCTION.Load_tex(new Point(75,75),_stPos_Ver[nPos].ptAvt,1,true,"PANEL_USERINFO_VER" + _nPos);
			// A non-empty szPHOTO passes true to the downloader for both panels, and an empty one
			// passes false.
			if(_stUserInfo.szPHOTO.Length > 0){
				AvtDownloader.Instance.set_MyAvt(_stUserInfo.szPHOTO , _tex_Avt_Hor , true , false , _stUserInfo.nSEX);
				AvtDownloader.Instance.set_OtherAvt(_stUserInfo.szPHOTO , _tex_Avt_Ver , true,_stUserInfo.nSEX);
			}else{
				AvtDownloader.Instance.set_MyAvt(_stUserInfo.szPHOTO , _tex_Avt_Hor , false , false , _stUserInfo.nSEX);
				AvtDownloader.Instance.set_OtherAvt(_stUserInfo.szPHOTO , _tex_Avt_Ver , false,_stUserInfo.nSEX);
			}


			// In screen modes -1 and 1, both avatars' local rotations are overwritten.
			if(GameMain.Instance.GetScreenMode() == -1 || GameMain.Instance.GetScreenMode() == 1){
				_tex_Avt_Hor.transform.localRotation = new Quaternion(0,0,0,0);
				_tex_Avt_Ver.transform.localRotation = new Quaternion(0,0,0,0);
			}

			// For admin records (nADMIN == 1) the avatar objects are kept but deactivated.
			if(_stUserInfo.nADMIN == 1){
				_tex_Avt_Hor.gameObject.SetActive(false);
				_tex_Avt_Ver.gameObject.SetActive(false);
			}

			_sprLevel_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_CLASS").GetComponent<UISprite>();
			// The sprite name is "Class" followed by gPTBuffer.Convert24LvTo11Lv of the stored
			// level.
			_sprLevel_Hor.spriteName = "Class" + gPTBuffer.Convert24LvTo11Lv(_nLevel).ToString();
			_sprLevel_Hor.enabled = true;

			_sprLevel_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_CLASS").GetComponent<UISprite>();
			_sprLevel_Ver.spriteName = "Class" + gPTBuffer.Convert24LvTo11Lv(_nLevel).ToString();
			_sprLevel_Ver.enabled = true;

			_lbId_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_ID").GetComponent<UILabel>();
			_lbId_Hor.text = _stUserInfo.szID;
			_lbId_Hor.enabled = true;
			
			_lbId_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_ID").GetComponent<UILabel>();
			_lbId_Ver.text = _stUserInfo.szID;
			_lbId_Ver.enabled = true;

			// Gold, silver and their coin marks are only bound here; SetMoney decides which of
			// them show.
			_lbGold_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_GOLD").GetComponent<UILabel>();
			_lbGold_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_GOLD").GetComponent<UILabel>();

			_lbSilver_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_SILVER").GetComponent<UILabel>();
			_lbSilver_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_SILVER").GetComponent<UILabel>();

			_sprAnteGold_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/S_GOLD").GetComponent<UISprite>();
			_sprAnteGold_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/S_GOLD").GetComponent<UISprite>();

			_sprAnteSilver_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/S_SILVER").GetComponent<UISprite>();
			_sprAnteSilver_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/S_SILVER").GetComponent<UISprite>();

			_sprHostMark_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_HOSTMARK").GetComponent<UISprite>();
			_sprHostMark_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_HOSTMARK").GetComponent<UISprite>();
		
			
			this._obj_Hor_LevelUpEffect = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/LEVELUP_EFFECT");
			this._obj_Ver_LevelUpEffect = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/LEVELUP_EFFECT");
			this._spr_Hor_Disconnect = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_DISCONNECT").GetComponent<UISprite>();
			this._spr_Ver_Disconnect = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_DISCONNECT").GetComponent<UISprite>();
			_sprPath_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/S_PATH").GetComponent<UISprite>();
			_sprPath_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/S_PATH").GetComponent<UISprite>();
			
			// SetMoney draws this amount, SetPath picks the path icon, and Time_init clears the
			// countdown to 00:00.
			long lGold = (long)FUNCTION.__INT64(_stUserInfo.stMONEY.nHIMONEY,_stUserInfo.stMONEY.nLOMONEY);
			SetMoney(lGold);
			SetPath();
			Time_init();
		}
		
		// Set even for seats that bound no widgets.
		_bInit = true;
		reg_Info();
	}


	/// <summary>
	/// Rebinds the seat from the record already held, without copying new user data or changing
	/// _nLevel, so an earlier Init(info) or UpdateInfo must have filled them. Widgets are bound
	/// when the seat is below gPTBuffer.MAX_USER instead of below 2.
	/// </summary>
	public void Init(int nPos , bool bIsTimeChange = false)
	{
		this._nJoinRank = -1;
		this._bConnect = true;
		this._bExit = false;
		this._nMoneySave = FUNCTION.__INT64(_stUserInfo.stMONEY.nHIMONEY,_stUserInfo.stMONEY.nLOMONEY);
		this._nMoney = this._nMoneySave;
		this._nPos = nPos;

		if(_nPos < gPTBuffer.MAX_USER){
			_lbTime_Hor_Min1 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/MIN1").GetComponent<UILabel>();
			_lbTime_Hor_Min1.enabled = true;
			_lbTime_Hor_Min10 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/MIN10").GetComponent<UILabel>();
			_lbTime_Hor_Min10.enabled = true;
			_lbTime_Hor_Sec1 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/SEC1").GetComponent<UILabel>();
			_lbTime_Hor_Sec1.enabled = true;
			_lbTime_Hor_Sec10 = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/SEC10").GetComponent<UILabel>();
			_lbTime_Hor_Sec10.enabled = true;
			
			_lbTime_Ver_Min1 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/MIN1").GetComponent<UILabel>();
			_lbTime_Ver_Min1.enabled = true;
			_lbTime_Ver_Min10 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/MIN10").GetComponent<UILabel>();
			_lbTime_Ver_Min10.enabled = true;
			_lbTime_Ver_Sec1 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/SEC1").GetComponent<UILabel>();
			_lbTime_Ver_Sec1.enabled = true;
			_lbTime_Ver_Sec10 = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/SEC10").GetComponent<UILabel>();
			_lbTime_Ver_Sec10.enabled = true;

			_lb_Hor_Return_Cnt = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/Cnt").GetComponent<UILabel>();
			_lb_Hor_Return_Cnt.enabled = true;

			_lb_Ver_Return_Cnt = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/Cnt").GetComponent<UILabel>();
			_lb_Ver_Return_Cnt.enabled = true;



			_lb_Hor_Time_Center = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/PANEL_PLAYER_TIME/CENTER").GetComponent<UILabel>();
			_lb_Hor_Time_Center.enabled = true;

			_lb_Ver_Time_Center = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/PANEL_PLAYER_TIME/CENTER").GetComponent<UILabel>();
			_lb_Ver_Time_Center.enabled = true;

			if(_tex_Avt_Hor != null)
				GameObject.DestroyImmediate(_tex_Avt_Hor.gameObject);

			_tex_Avt_Hor = FUNCTION.Load_tex(new Point(95f,95f),_stPos_Hor[nPos].ptAvt,1,true,"PANEL_USERINFO_HOR" + _nPos);

			if(_tex_Avt_Ver != null)
				GameObject.DestroyImmediate(_tex_Avt_Ver.gameObject);

			_tex_Avt_Ver = FUNCTION.Load_tex(new Point(75f,75f),_stPos_Ver[nPos].ptAvt,1,true,"PANEL_USERINFO_VER" + _nPos);

			if(GameMain.Instance.GetScreenMode() == -1 || GameMain.Instance.GetScreenMode() == 1){
				_tex_Avt_Hor.transform.localRotation = new Quaternion(0,0,0,0);
				_tex_Avt_Ver.transform.localRotation = new Quaternion(0,0,0,0);
			}


			if(_stUserInfo.szPHOTO.Length > 0){
				AvtDownloader.Instance.set_MyAvt(_stUserInfo.szPHOTO , _tex_Avt_Hor , true , false , _stUserInfo.nSEX);
				AvtDownloader.Instance.set_OtherAvt(_stUserInfo.szPHOTO , _tex_Avt_Ver , true,_stUserInfo.nSEX);
			}else{
				AvtDownloader.Instance.set_MyAvt(_stUserInfo.szPHOTO , _tex_Avt_Hor , false , false , _stUserInfo.nSEX);
				AvtDownloader.Instance.set_OtherAvt(_stUserInfo.szPHOTO , _tex_Avt_Ver , false,_stUserInfo.nSEX);
			}

			if(_stUserInfo.nADMIN == 1){
				_tex_Avt_Hor.gameObject.SetActive(false);
				_tex_Avt_Ver.gameObject.SetActive(false);
			}

			_sprLevel_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_CLASS").GetComponent<UISprite>();
			_sprLevel_Hor.spriteName = "Class" + gPTBuffer.Convert24LvTo11Lv(_nLevel).ToString();
			_sprLevel_Hor.enabled = true;

			_sprLevel_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_CLASS").GetComponent<UISprite>();
			_sprLevel_Ver.spriteName = "Class" + gPTBuffer.Convert24LvTo11Lv(_nLevel).ToString();
			_sprLevel_Ver.enabled = true;

			_lbId_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_ID").GetComponent<UILabel>();
			_lbId_Hor.text = _stUserInfo.szID;
			_lbId_Hor.enabled = true;
			
			_lbId_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_ID").GetComponent<UILabel>();
			_lbId_Ver.text = _stUserInfo.szID;
			_lbId_Ver.enabled = true;

			_lbGold_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_GOLD").GetComponent<UILabel>();
			_lbGold_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_GOLD").GetComponent<UILabel>();

			_lbSilver_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_SILVER").GetComponent<UILabel>();
			_lbSilver_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_SILVER").GetComponent<UILabel>();

			_sprAnteGold_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/S_GOLD").GetComponent<UISprite>();
			_sprAnteGold_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/S_GOLD").GetComponent<UISprite>();

			_sprAnteSilver_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/S_SILVER").GetComponent<UISprite>();
			_sprAnteSilver_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/S_SILVER").GetComponent<UISprite>();

			_sprHostMark_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_HOSTMARK").GetComponent<UISprite>();
			_sprHostMark_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_HOSTMARK").GetComponent<UISprite>();
		
			
			this._obj_Hor_LevelUpEffect = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/LEVELUP_EFFECT");
			this._obj_Ver_LevelUpEffect = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/LEVELUP_EFFECT");
			this._spr_Hor_Disconnect = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/USER_DISCONNECT").GetComponent<UISprite>();
			this._spr_Ver_Disconnect = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/USER_DISCONNECT").GetComponent<UISprite>();
			_sprPath_Hor = GameObject.Find("PANEL_USERINFO_HOR" + _nPos + "/S_PATH").GetComponent<UISprite>();
			_sprPath_Ver = GameObject.Find("PANEL_USERINFO_VER" + _nPos + "/S_PATH").GetComponent<UISprite>();
			
			long lGold = (long)FUNCTION.__INT64(_stUserInfo.stMONEY.nHIMONEY,_stUserInfo.stMONEY.nLOMONEY);
			SetMoney(lGold);
			SetPath();
			// With bIsTimeChange true, the remaining time, refills, return count and running flag
			// survive, so rebinding mid-countdown does not restart the clock.
			if(!bIsTimeChange)
				Time_init();
		}
		
		_bInit = true;
		reg_Info();
	}

	/// <summary>
	/// Re-enables the ID and level widgets, redraws money from _nMoney, and shows the host mark
	/// when nISHOST is exactly 1. Skips when the serial is negative or not below
	/// gPTBuffer.MAX_USER, or when the seat is not below it. Otherwise the widgets must already be
	/// bound.
	/// </summary>
	public void reg_Info(){

		if(_stUserInfo.nSERIAL < 0 || _stUserInfo.nSERIAL >= gPTBuffer.MAX_USER)
			return;

		if(_nPos >= gPTBuffer.MAX_USER)
			return;

		_lbId_Hor.enabled = true;
		_lbId_Ver.enabled = true;

		_sprLevel_Hor.enabled = true;
		_sprLevel_Ver.enabled = true;
		
		_lbId_Hor.enabled = true;
		_lbId_Ver.enabled = true;

		SetMoney(_nMoney);
		// Only shows the mark; hiding it is left to HostMarkClear or ObjectClear.
		if(_stUserInfo.nISHOST == 1){
			Set_HostMark();
		}
	}

	/// <summary>
	/// Advances the countdown for non-admin users while _bChk_Time is set. Draw_Time stores the
	/// current time into _dwOldTime, so each call subtracts only the time since the previous draw.
	/// </summary>
	public void process(){
		if(_stUserInfo.nADMIN != 0)
			return;

		if(_bChk_Time){
			float nCurTime = GameMain._fSysTime;
			float nGap = nCurTime - _dwOldTime;
			_nMatchTime -= nGap * 1000f;

			// Running out uses one refill. With _nSecCnt at 2, the count drops to 1 and
			// _nMatchTime jumps back to _nSecTime. Once the count falls below 0, the time stays
			// negative and the count keeps dropping each call, while Draw_Time clamps the display
			// to 00:00.
			if(_nMatchTime < 0f)
			{
				if(--_nSecCnt >= 0)
				{
					_nMatchTime = _nSecTime;
				}
			}
			
			if(_stUserInfo.nSERIAL < gPTBuffer.MAX_USER)
			{
				Draw_Time(_nMatchTime);

				// The centre label is hidden in the first half of each second and shown in the
				// second half. 12,300 ms gives 300 / 500 = 0, so it is hidden; 12,700 ms gives 1,
				// so it is shown.
				bool bDrawOnOff = ((int)(_nMatchTime % 1000f ) / 500 == 0) ? false : true;

				_lb_Hor_Time_Center.enabled = bDrawOnOff ? true : false;
				_lb_Ver_Time_Center.enabled = bDrawOnOff ? true : false;
			}
		}
	}

	/// <summary>
	/// Applies a new record. The level comparison must run before Set_UserInfo overwrites the old
	/// level. A higher level plays both level-up effects with a start rotation of -1.25 in screen
	/// mode -1, 1.25 in mode 1 and 0 otherwise. Level sprites and money are then rebuilt, and
	/// reg_Info redraws.
	/// </summary>
	public void UpdateInfo(stMATCHUSERINFO info){
		if(this._stUserInfo.stLEVEL.nLV < info.stLEVEL.nLV){
			if(GameMain.Instance.GetScreenMode() == -1)
			{
				this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = -1.25f;
				this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = -1.25f;
			}
			else if(GameMain.Instance.GetScreenMode() == 1)
			{
				this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 1.25f;
				this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 1.25f;
			}
			else
			{
				this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 0f;
				this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 0f;
			}
			this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().Play();
			this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().Play();
		}

		Set_UserInfo(info);

		_nLevel = info.stLEVEL.nLV;
		// Written without a null check, so Init must have bound the level sprites.
		_sprLevel_Hor.spriteName = "Class" + gPTBuffer.Convert24LvTo11Lv(info.stLEVEL.nLV).ToString();
		_sprLevel_Ver.spriteName = "Class" + gPTBuffer.Convert24LvTo11Lv(info.stLEVEL.nLV).ToString();

		_nMoneySave = FUNCTION.__INT64(_stUserInfo.stMONEY.nHIMONEY,_stUserInfo.stMONEY.nLOMONEY);
		_nMoney = _nMoneySave;

		reg_Info();

	}


	/// <summary>
	/// Plays both level-up effects with no level check, using start rotations of -1.6, 1.6 or 0 for
	/// screen mode -1, mode 1 and any other mode.
	/// </summary>
	public void Levelup(){
		if(GameMain.Instance.GetScreenMode() == -1)
		{
			this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = -1.6f;
			this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = -1.6f;
		}
		else if(GameMain.Instance.GetScreenMode() == 1)
		{
			this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 1.6f;
			this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 1.6f;
		}
		else
		{
			this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 0f;
			this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().startRotation = 0f;
		}
		this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().Play();
		this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Clears the return count, countdown, refills and tick history, stops counting, and draws
	/// 00:00. Because _nOld_Min becomes 0, the first draw of a time of one minute or more plays a
	/// tick.
	/// </summary>
	public void Time_init()
	{
		_nReturnCnt = 0;
		_nMatchTime = 0f;
		_nSecTime = 0f;
		_nSecCnt = 0;
		_bSecTime = false;
		_dwOldTime = 0f;
		_bChk_Time = false;

		_nOld_Min = 0f;
		_nOld_Sec = 0f;
		
		Set_ReturnCntText(_nReturnCnt);
		Draw_Time(0f);
	}

	/// <summary>
	/// Takes _dwOldTime now, so the first process call does not count time spent before the start.
	/// </summary>
	public void start_Time(){
		this._dwOldTime = GameMain._fSysTime;
		this._bChk_Time = true;
	}

	/// <summary>
	/// Halts the countdown. If Set_SecTime was called, the clock is reset to _nSecTime and redrawn.
	/// The centre labels are left visible because process no longer blinks them.
	/// </summary>
	public void stop_Time(){
		if(_bSecTime)
		{
			_nMatchTime = _nSecTime;
			Draw_Time(_nMatchTime);
		}

		this._bChk_Time = false;

		if(_lb_Hor_Time_Center != null &&
			_lb_Ver_Time_Center != null){

			_lb_Hor_Time_Center.enabled = true;
			_lb_Ver_Time_Center.enabled = true;
		}
	}

	/// <summary>
	/// Loads a countdown in milliseconds without starting it, so start_Time must still follow.
	/// _dwOldTime is reset so elapsed time counts from here.
	/// </summary>
	public void set_Time(int time , int sectime, int seccnt){
		this._dwOldTime = GameMain._fSysTime;
		_nMatchTime = time;
		_nSecTime = sectime;
		_nSecCnt = seccnt;

		Set_ReturnCntText(_nReturnCnt);
		Draw_Time(time);
	}


	/// <summary>
	/// Writes the stored _nReturnCnt to both labels while _nSerial is below gPTBuffer.MAX_USER, a
	/// test the initial -1 also passes. The labels must be bound.
	/// </summary>
	public void Set_ReturnCntText(int cnt){

		if(this._nSerial < gPTBuffer.MAX_USER){
			_lb_Hor_Return_Cnt.text = _nReturnCnt.ToString();
			_lb_Ver_Return_Cnt.text = _nReturnCnt.ToString();
		}
	}
	/// <summary>
	/// Shows a millisecond time as MM:SS digits and decides whether to tick. When the serial is not
	/// below gPTBuffer.MAX_USER, or no Init has set _bConnect, it stops the countdown and draws
	/// nothing. Negative times draw as zero.
	/// </summary>
	public void Draw_Time(float time)
	{
		if(this._stUserInfo.nSERIAL >= gPTBuffer.MAX_USER || _bConnect == false){
			_bChk_Time = false;
			return;
		}

		if(time <= 0){
			time = 0;
		}

		// Minutes and seconds stay fractional and are truncated only where used. 75,400 ms gives
		// nMin 1.256, a remainder of 15,400 and nSec 15.4, drawn as 01:15.
		float nMin = time / (60 * 1000);
		float nMinTemp = time %(60 * 1000); 
		float nSec = nMinTemp / 1000;

		bool bPlaySound = false;

		// From one minute up, a tick plays whenever the whole minute changes. Below a minute but
		// above 10 s, it plays when the tens of seconds change, as from 30 to 29. From 10 s down
		// it plays on each whole-second decrease, and an increase after a refill only records the
		// new second.
		if((int)nMin < 1){
			if((int)nSec <= 10  ){
				if((int)_nOld_Sec != (int)nSec ){
					if((int)_nOld_Sec > (int)nSec)
						bPlaySound |= true;

					_nOld_Sec = nSec;
				}
				
			}else{
	
				if((int)_nOld_Sec / 10 != (int)nSec / 10){
					bPlaySound |= true;
					_nOld_Sec = nSec;
				}
			}
		}else{
			// The seconds history is not updated in this branch, so the first draw below a minute
			// compares against the last value recorded there. After Time_init that value is 0, so
			// 59 s has tens 5 against 0 and ticks.
			if((int)_nOld_Min != (int)nMin){
				bPlaySound = true;
				_nOld_Min = nMin;
			}
		}

		if(bPlaySound){
			SOUND.Instance.play(SOUNDIDX.NS_TICK,0,false);
		}
		
		// Minutes above 99 do not fit two digits; 125 minutes puts 12 in the Min10 label.
		_lbTime_Hor_Min1.text = ((int)nMin % 10).ToString();
		_lbTime_Hor_Min10.text = ((int)nMin / 10).ToString();
		
		_lbTime_Ver_Min1.text = ((int)nMin % 10).ToString();
		_lbTime_Ver_Min10.text = ((int)nMin / 10).ToString();
		
		_lbTime_Hor_Sec1.text = ((int)nSec % 10).ToString();
		_lbTime_Hor_Sec10.text = ((int)nSec / 10).ToString();
		
		_lbTime_Ver_Sec1.text = ((int)nSec % 10).ToString();
		_lbTime_Ver_Sec10.text = ((int)nSec / 10).ToString();

		_dwOldTime = GameMain._fSysTime;
	}

	/// <summary>
	/// Copies each listed field into the held record, then syncs _nSerial so that GetSerial and
	/// Set_ReturnCntText follow the new serial.
	/// </summary>
	public void Set_UserInfo(stMATCHUSERINFO info){
		this._stUserInfo.nADMIN = info.nADMIN;
		this._stUserInfo.nAVTIDX = info.nAVTIDX;
		this._stUserInfo.nGAME = info.nGAME;
		this._stUserInfo.nHPOINT = info.nHPOINT;
		this._stUserInfo.nISHOST = info.nISHOST;
		this._stUserInfo.nLOSE = info.nLOSE;
		this._stUserInfo.nLPOINT = info.nLPOINT;
		this._stUserInfo.nPHOTOVER = info.nPHOTOVER;
		this._stUserInfo.nSERIAL = info.nSERIAL;
		this._stUserInfo.nSEX = info.nSEX;
		this._stUserInfo.nVIPTYPE = info.nVIPTYPE;
		this._stUserInfo.nWIN = info.nWIN;
		this._stUserInfo.stLEVEL.nEXP = info.stLEVEL.nEXP;
		this._stUserInfo.stLEVEL.nEXP_MAX = info.stLEVEL.nEXP_MAX;
		this._stUserInfo.stLEVEL.nEXP_MIN = info.stLEVEL.nEXP_MIN;
		this._stUserInfo.stLEVEL.nLV = info.stLEVEL.nLV;
		this._stUserInfo.stMONEY.nHIMONEY = info.stMONEY.nHIMONEY;
		this._stUserInfo.stMONEY.nLOMONEY = info.stMONEY.nLOMONEY;
		this._stUserInfo.szID = info.szID;
		this._stUserInfo.szLEVEL = info.szLEVEL;
		this._stUserInfo.szPHOTO = info.szPHOTO;
		this._stUserInfo.szUSERIP = info.szUSERIP;
		this._stUserInfo.nGAMETYPE = info.nGAMETYPE;
		this._nSerial = _stUserInfo.nSERIAL;
	}

	/// <summary>
	/// Shows both host marks; the sprites must be bound.
	/// </summary>
	public void Set_HostMark(){
		_sprHostMark_Hor.enabled = true;
		_sprHostMark_Ver.enabled = true;
	}

	/// <summary>
	/// Starts or stops a looping alpha animation on both return-count labels. When starting, if the
	/// time-digit animation is playing (checked on the HOR Min1 label), it is stopped and restarted
	/// first, so both groups restart together. The nesting ends by the third call, whose check
	/// finds the time labels just stopped.
	/// </summary>
	public void Set_ReturnCntAni(bool bAniStart){

		if(bAniStart){
			if(GameMain._g_AniLabelMgr.IsPlaying(_lbTime_Hor_Min1))
			{
				Set_MatchTimeAni(false);
				Set_MatchTimeAni(true);
			}

			AniLabelAlpha ani = new AniLabelAlpha();
			// Each label gets its own AniLabelAlpha with the same settings, started at 0 and given
			// loop 0. It is then registered with GameMain._g_AniLabelMgr under that label.
			ani.Setting(_lb_Hor_Return_Cnt,255,100,0.5f,255,0,0);
			ani.Start( 0.0f );

			ani.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lb_Hor_Return_Cnt,ani , null , null);

			AniLabelAlpha ani2 = new AniLabelAlpha();
			ani2.Setting(_lb_Ver_Return_Cnt,255,100,0.5f,255,0,0);
			ani2.Start( 0.0f );

			ani2.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lb_Ver_Return_Cnt,ani2 , null , null);
		}else{
			// Stopping re-enables each label and sets the fixed colour (219, 134, 41) out of 255.
			// A stopped alpha animation can leave any alpha behind.
			GameMain._g_AniLabelMgr.Stop(_lb_Hor_Return_Cnt);
			GameMain._g_AniLabelMgr.Stop(_lb_Ver_Return_Cnt);

			_lb_Hor_Return_Cnt.enabled = true;
			_lb_Hor_Return_Cnt.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lb_Ver_Return_Cnt.enabled = true;
			_lb_Ver_Return_Cnt.color = new Color(219f/255f,134f/255f,41f/255f,1f);
		}
	}

	/// <summary>
	/// Same pattern for the ten time labels, the four digits and the centre label on each panel.
	/// The restart check is made on the HOR return-count label.
	/// </summary>
	public void Set_MatchTimeAni(bool bAniStart){
		if(bAniStart){
			if(GameMain._g_AniLabelMgr.IsPlaying(_lb_Hor_Return_Cnt))
			{
				Set_ReturnCntAni(false);
				Set_ReturnCntAni(true);
			}

			AniLabelAlpha ani = new AniLabelAlpha();
			ani.Setting(_lbTime_Hor_Min1,255,100,0.5f,255,0,0);
			ani.Start( 0.0f );
			
			ani.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Hor_Min1,ani , null , null);

			AniLabelAlpha ani2 = new AniLabelAlpha();
			ani2.Setting(_lbTime_Ver_Min1,255,100,0.5f,255,0,0);
			ani2.Start( 0.0f );
			
			ani2.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Ver_Min1,ani2 , null , null);

			AniLabelAlpha ani3 = new AniLabelAlpha();
			ani3.Setting(_lbTime_Hor_Min10,255,100,0.5f,255,0,0);
			ani3.Start( 0.0f );
			
			ani3.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Hor_Min10,ani3 , null , null);

			AniLabelAlpha ani4 = new AniLabelAlpha();
			ani4.Setting(_lbTime_Ver_Min10,255,100,0.5f,255,0,0);
			ani4.Start( 0.0f );
			
			ani4.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Ver_Min10,ani4 , null , null);





			AniLabelAlpha ani5 = new AniLabelAlpha();
			ani5.Setting(_lbTime_Hor_Sec1,255,100,0.5f,255,0,0);
			ani5.Start( 0.0f );
			
			ani5.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Hor_Sec1,ani5 , null , null);

			AniLabelAlpha ani6 = new AniLabelAlpha();
			ani6.Setting(_lbTime_Ver_Sec1,255,100,0.5f,255,0,0);
			ani6.Start( 0.0f );
			
			ani6.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Ver_Sec1,ani6 , null , null);

			AniLabelAlpha ani7 = new AniLabelAlpha();
			ani7.Setting(_lbTime_Hor_Sec10,255,100,0.5f,255,0,0);
			ani7.Start( 0.0f );
			
			ani7.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Hor_Sec10,ani7 , null , null);

			AniLabelAlpha ani8 = new AniLabelAlpha();
			ani8.Setting(_lbTime_Ver_Sec10,255,100,0.5f,255,0,0);
			ani8.Start( 0.0f );
			
			ani8.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lbTime_Ver_Sec10,ani8 , null , null);







			AniLabelAlpha ani9 = new AniLabelAlpha();
			ani9.Setting(_lb_Hor_Time_Center,255,100,0.5f,255,0,0);
			ani9.Start( 0.0f );
			
			ani9.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lb_Hor_Time_Center,ani9 , null , null);

			AniLabelAlpha ani10 = new AniLabelAlpha();
			ani10.Setting(_lb_Ver_Time_Center,255,100,0.5f,255,0,0);
			ani10.Start( 0.0f );
			
			ani10.SetLoop( 0 );
			GameMain._g_AniLabelMgr.AddAni(_lb_Ver_Time_Center,ani10 , null , null);
		}else{
			GameMain._g_AniLabelMgr.Stop(_lbTime_Hor_Min1);
			GameMain._g_AniLabelMgr.Stop(_lbTime_Ver_Min1);
			GameMain._g_AniLabelMgr.Stop(_lbTime_Hor_Min10);
			GameMain._g_AniLabelMgr.Stop(_lbTime_Ver_Min10);

			GameMain._g_AniLabelMgr.Stop(_lbTime_Hor_Sec1);
			GameMain._g_AniLabelMgr.Stop(_lbTime_Ver_Sec1);
			GameMain._g_AniLabelMgr.Stop(_lbTime_Hor_Sec10);
			GameMain._g_AniLabelMgr.Stop(_lbTime_Ver_Sec10);

			GameMain._g_AniLabelMgr.Stop(_lb_Hor_Time_Center);
			GameMain._g_AniLabelMgr.Stop(_lb_Ver_Time_Center);

			_lbTime_Hor_Min1.enabled = true;
			_lbTime_Hor_Min1.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lbTime_Ver_Min1.enabled = true;
			_lbTime_Ver_Min1.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lbTime_Hor_Min10.enabled = true;
			_lbTime_Hor_Min10.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lbTime_Ver_Min10.enabled = true;
			_lbTime_Ver_Min10.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lbTime_Hor_Sec1.enabled = true;
			_lbTime_Hor_Sec1.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lbTime_Ver_Sec1.enabled = true;
			_lbTime_Ver_Sec1.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lbTime_Hor_Sec10.enabled = true;
			_lbTime_Hor_Sec10.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lbTime_Ver_Sec10.enabled = true;
			_lbTime_Ver_Sec10.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lb_Hor_Time_Center.enabled = true;
			_lb_Hor_Time_Center.color = new Color(219f/255f,134f/255f,41f/255f,1f);

			_lb_Ver_Time_Center.enabled = true;
			_lb_Ver_Time_Center.color = new Color(219f/255f,134f/255f,41f/255f,1f);
		}
	}

	/// <summary>
	/// Splits an amount into gold (hundreds) and silver (the remainder). Below 100 only silver
	/// shows, with the raw value, so the initial -1 shows -1. From 1,000,000 up only gold shows;
	/// 2,500,000 passes 25000 to FUNCTION.int_2_char. In between both show, and 12,345 gives gold
	/// 123 and silver 45.
	/// </summary>
	public void SetMoney(long lMoney){
		if(lMoney < 100){
			_lbGold_Ver.enabled = false;
			_lbGold_Hor.enabled = false;

			_sprAnteGold_Hor.enabled = false;
			_sprAnteGold_Ver.enabled = false;

			_lbSilver_Hor.enabled = true;
			_lbSilver_Ver.enabled = true;

			_sprAnteSilver_Hor.enabled = true;
			_sprAnteSilver_Ver.enabled = true;

			_lbSilver_Hor.text = lMoney.ToString();
			_lbSilver_Ver.text = lMoney.ToString();

			SetMoneyMark(0);

		}else if(lMoney >= 1000000){
			_lbGold_Ver.enabled = true;
			_lbGold_Hor.enabled = true;

			_sprAnteGold_Hor.enabled = true;
			_sprAnteGold_Ver.enabled = true;

			_lbSilver_Hor.enabled = false;
			_lbSilver_Ver.enabled = false;

			_sprAnteSilver_Hor.enabled = false;
			_sprAnteSilver_Ver.enabled = false;

			_lbGold_Hor.text = FUNCTION.int_2_char((int)(lMoney * 0.01),false , false);
			_lbGold_Ver.text = FUNCTION.int_2_char((int)(lMoney * 0.01),false , false);

			SetMoneyMark(1);
		}else{
			_lbGold_Ver.enabled = true;
			_lbGold_Hor.enabled = true;

			_sprAnteGold_Hor.enabled = true;
			_sprAnteGold_Ver.enabled = true;

			_lbSilver_Hor.enabled = true;
			_lbSilver_Ver.enabled = true;

			_sprAnteSilver_Hor.enabled = true;
			_sprAnteSilver_Ver.enabled = true;
			
			_lbGold_Hor.text = FUNCTION.int_2_char((int)(lMoney * 0.01),false , false);
			_lbGold_Ver.text = FUNCTION.int_2_char((int)(lMoney * 0.01),false , false);

			_lbGold_Hor.AssumeNaturalSize();
			_lbGold_Ver.AssumeNaturalSize();

			// Moves the silver label 20 units past the gold label's scaled width, measured after
			// AssumeNaturalSize so the new text counts. This must come before SetMoneyMark, which
			// places the silver mark from this position.
			_lbSilver_Hor.transform.localPosition = new Vector3(_lbGold_Hor.transform.localPosition.x + ( _lbGold_Hor.width  * _lbGold_Hor.transform.localScale.x ) + 20 , _lbSilver_Hor.transform.localPosition.y,_lbSilver_Hor.transform.localPosition.z);
			_lbSilver_Ver.transform.localPosition = new Vector3(_lbGold_Ver.transform.localPosition.x + ( _lbGold_Ver.width  * _lbGold_Ver.transform.localScale.x ) + 20 , _lbSilver_Ver.transform.localPosition.y,_lbSilver_Ver.transform.localPosition.z);

			_lbSilver_Hor.text = FUNCTION.int_2_char((int)(lMoney % 100),false , false);
			_lbSilver_Ver.text = FUNCTION.int_2_char((int)(lMoney % 100),false , false);
			
			_lbSilver_Hor.AssumeNaturalSize();
			_lbSilver_Ver.AssumeNaturalSize();

			SetMoneyMark(2);
		}

	}

	/// <summary>
	/// Chooses which coin marks show: 0 for silver only, 1 for gold only, 2 for both; any other
	/// value leaves them unchanged. Each call then resizes the four labels. The gold mark goes at
	/// its label's x plus half the scaled width, and the silver mark at its label's x plus the full
	/// scaled width, both at z 0.
	/// </summary>
	public void SetMoneyMark(int nType){
		
		if(nType == 0){
			_sprAnteGold_Hor.enabled = false;
			_sprAnteGold_Ver.enabled = false;

			_sprAnteSilver_Hor.enabled = true;
			_sprAnteSilver_Ver.enabled = true;

		}else if(nType == 1){
			_sprAnteGold_Hor.enabled = true;
			_sprAnteGold_Ver.enabled = true;

			_sprAnteSilver_Hor.enabled = false;
			_sprAnteSilver_Ver.enabled = false;

		}else if(nType == 2){
			_sprAnteGold_Hor.enabled = true;
			_sprAnteGold_Ver.enabled = true;

			_sprAnteSilver_Hor.enabled = true;
			_sprAnteSilver_Ver.enabled = true;
		}

		_lbGold_Hor.AssumeNaturalSize();
		_lbGold_Ver.AssumeNaturalSize();
		_lbSilver_Hor.AssumeNaturalSize();
		_lbSilver_Ver.AssumeNaturalSize();

		_sprAnteGold_Hor.transform.localPosition = new Vector3(_lbGold_Hor.transform.localPosition.x + ( _lbGold_Hor.width * _lbGold_Hor.transform.localScale.x / 2 ) , _lbGold_Hor.transform.localPosition.y , 0);
		_sprAnteGold_Ver.transform.localPosition = new Vector3(_lbGold_Ver.transform.localPosition.x + ( _lbGold_Ver.width * _lbGold_Ver.transform.localScale.x / 2 ) , _lbGold_Ver.transform.localPosition.y, 0);
		_sprAnteSilver_Hor.transform.localPosition = new Vector3(_lbSilver_Hor.transform.localPosition.x + ( _lbSilver_Hor.width * _lbSilver_Hor.transform.localScale.x ) , _lbSilver_Hor.transform.localPosition.y , 0);
		_sprAnteSilver_Ver.transform.localPosition = new Vector3(_lbSilver_Ver.transform.localPosition.x + ( _lbSilver_Ver.width * _lbSilver_Ver.transform.localScale.x ) , _lbSilver_Ver.transform.localPosition.y , 0);
	}

	/// <summary>
	/// Picks the path icon by nGAMETYPE: 3 uses "S_FACEBOOK", 1 or 5 use "S_PHONE", and any other
	/// value hides both sprites. MakePixelPerfect runs in every case.
	/// </summary>
	public void SetPath(){
		if(_stUserInfo.nGAMETYPE == 3){
			_sprPath_Hor.enabled = true;
			_sprPath_Ver.enabled = true;
			
			_sprPath_Hor.spriteName = "S_FACEBOOK";
			_sprPath_Ver.spriteName = "S_FACEBOOK";
		}else if(_stUserInfo.nGAMETYPE == 1 || _stUserInfo.nGAMETYPE == 5){
			_sprPath_Hor.enabled = true;
			_sprPath_Ver.enabled = true;
			
			_sprPath_Hor.spriteName = "S_PHONE";
			_sprPath_Ver.spriteName = "S_PHONE";
		}else{
			_sprPath_Hor.enabled = false;
			_sprPath_Ver.enabled = false;
		}

		_sprPath_Hor.MakePixelPerfect();
		_sprPath_Ver.MakePixelPerfect();
	}

	/// <summary>
	/// Shows both disconnect sprites and plays the disconnect sound on every call;
	/// SetDisconnectEanble(false) hides them again.
	/// </summary>
	public void SetDisconnect(){
		this._spr_Hor_Disconnect.enabled = true;
		this._spr_Ver_Disconnect.enabled = true;

		SOUND.Instance.play(SOUNDIDX.NS_DISCONNECT,0,false);
	}

	/// <summary>
	/// Stops each level-up particle system only while it is playing; the effect objects must have
	/// been bound by Init.
	/// </summary>
	public void StopLevelEffect(){
		if( this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().isPlaying )
			this._obj_Hor_LevelUpEffect.GetComponent<ParticleSystem>().Stop();

		if( this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().isPlaying )
			this._obj_Ver_LevelUpEffect.GetComponent<ParticleSystem>().Stop();
	}
	#endregion
	#region GET FAKE
	public int GetSerial(){
		return _nSerial;
	}

	public string GetID(){
		return _stUserInfo.szID;
	}

	public int isAdmin(){
		return _stUserInfo.nADMIN;
	}

	public int GetPos(){
		return _nPos;
	}

	public long GetMoney(){
		return _nMoney;
	}

	/// <summary>
	/// This and the Min10 and Min1 getters read the HOR labels' text, so they reflect the last draw
	/// rather than the fields.
	/// </summary>
	public string GetReturnCnt(){
		return _lb_Hor_Return_Cnt.text;
	}
	
	public string GetMin10(){
		return _lbTime_Hor_Min10.text;
	}

	public string GetMin1(){
		return _lbTime_Hor_Min1.text;
	}

	public int GetSecCnt(){
		return _nSecCnt;
	}

	public float GetSecTime(){
		return _nSecTime;
	}

	/// <summary>
	/// Remaining milliseconds, which can be negative once all refills are used, unlike the clamped
	/// display.
	/// </summary>
	public float GetTime(){
		return _nMatchTime;
	}
	#endregion
}
