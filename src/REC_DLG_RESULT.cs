/*
 * Shows the end-of-match result dialog. Set fills its labels and sprites from an R_RESULTINFO,
 * picks which result board is visible and schedules a hide time. Update fades in a black wall
 * screen while the dialog is active and hides everything once GameMain._fSysTime passes that time.
 * Awake publishes the instance through the static Instance. Start applies the language-specific
 * sprites and then deactivates the object, so it stays hidden until something activates it again;
 * Update only runs while it is active.
 */
using UnityEngine;


public class REC_DLG_RESULT : MonoBehaviour
{
	public UISprite _sprWallScreen;

	/// <summary>
	/// Current wall-screen alpha; it is reset to 0 on enable, disable and hide, and raised step by
	/// step in Update.
	/// </summary>
	private float _fWallScreenAlpha;

	public UISprite _sprNormal_Win;
	public UISprite _sprNormal_Lose;

	public UISprite _sprGiveup_Win;
	public UISprite _sprGiveup_Lose;

	public UISprite _sprDraw;

	public UISprite _sprPiece;

	public UISprite _sprExpGege;

	public UISprite _sprGoldMark;
	public UISprite _sprSilverMark;

	public UILabel _lbID;

	public UILabel _lbGold;
	public UILabel _lbSilver;

	public UILabel _lbTakeGold;
	public UILabel _lbTakeSilver;
	public UILabel _lbTakeExp;

	public UILabel _lbDrawType;

	/// <summary>
	/// Result code from Set. A give-up adds 2, so 0 and 1 become 2 and 3. Codes of 10 and up choose
	/// a draw reason. It stays -1 until Set is first called.
	/// </summary>
	private int _nType = -1;

	/// <summary>
	/// These player-panel labels are looked up by path in Set. Update dereferences them when the
	/// hide time passes, so a hide time must only be pending after Set has found them.
	/// </summary>
	private UILabel _lbMy_Hor_Result;
	private UILabel _lbMy_Ver_Result;
	private UILabel _lbOther_Hor_Result;
	private UILabel _lbOther_Ver_Result;

	public bool _bInit = false;

	public static REC_DLG_RESULT Instance = null;

	/// <summary>
	/// GameMain._fSysTime value at which Update hides the dialog; 0 means no hide is pending.
	/// </summary>
	private float _fHideTime;

	void Awake ()
	{
		// Each Awake overwrites Instance, so the most recently awakened dialog is the one
		// reachable statically.
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		SetLanguage();

		// Deactivating after SetLanguage means the board sprites already carry their language
		// names before the dialog is first shown.
		this.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		this.SetWallScreenAlpha(0);
		_fWallScreenAlpha = 0;

		// Each time the dialog is shown, only z is forced to -300; x and y are kept.
		this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, -300.0f);
	}

	void OnDisable()
	{
		this.SetWallScreenAlpha(0);
		_fWallScreenAlpha = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		// Once it fires, the hide time is cleared so the hide runs only once per Set.
		if(_fHideTime != 0.0f && _fHideTime < GameMain._fSysTime)
		{
			_fHideTime = 0.0f;
			
			this._lbMy_Hor_Result.enabled = false;
			this._lbMy_Ver_Result.enabled = false;
			this._lbOther_Hor_Result.enabled = false;
			this._lbOther_Ver_Result.enabled = false;

			this.gameObject.SetActive(false);
			this.SetWallScreenAlpha(0);
			_fWallScreenAlpha = 0;
		}

		// Raises alpha by 0.01 per frame while it is at most 0.5, so it stops near 0.51 after
		// about 51 frames. The fade speed follows the frame rate, not time.
		if(_fWallScreenAlpha <= 0.5f && this.gameObject.activeSelf == true)
		{
			_fWallScreenAlpha += 0.01f;

			this.SetWallScreenAlpha(_fWallScreenAlpha);
		}
	}

	/// <summary>
	/// nType 0 shows the winner's ID and money and 1 shows the loser's; other values are draw
	/// codes. bGiveup selects the give-up boards, and fTime is how long to wait from now until the
	/// hide.
	/// </summary>
	public void Set(R_RESULTINFO info, int nType, bool bGiveup, float fTime)
	{
		_nType = nType;
		_fHideTime = GameMain._fSysTime + fTime;

		// GameObject.Find returns null when no object matches the path, and GetComponent on that
		// null would throw, so these panels must exist when Set runs.
		_lbMy_Hor_Result = GameObject.Find("PANEL_USERINFO_HOR0/USER_RESULT").GetComponent<UILabel>();
		_lbMy_Ver_Result = GameObject.Find("PANEL_USERINFO_VER0/USER_RESULT").GetComponent<UILabel>();
		_lbOther_Hor_Result = GameObject.Find("PANEL_USERINFO_HOR1/USER_RESULT").GetComponent<UILabel>();
		_lbOther_Ver_Result = GameObject.Find("PANEL_USERINFO_VER1/USER_RESULT").GetComponent<UILabel>();

		// The panel labels are only relabelled when the local player is one of the two users.
		// Otherwise they keep whatever they showed before.
		if(info.stWIN_USER.szID == GameMain.Instance.GetMyID() || info.stLOSE_USER.szID == GameMain.Instance.GetMyID())
		{
			if(nType == 0)
			{
				_lbMy_Hor_Result.text = GTEXT.get(GTEXTIDX.T_B_WINNER);
				_lbMy_Hor_Result.color = new Color(255.0f/255.0f, 200.0f/255.0f, 68.0f/255.0f);

				_lbMy_Ver_Result.text = GTEXT.get(GTEXTIDX.T_B_WINNER);
				_lbMy_Ver_Result.color = new Color(255.0f/255.0f, 200.0f/255.0f, 68.0f/255.0f);


				_lbOther_Hor_Result.text = GTEXT.get(GTEXTIDX.T_B_LOSER);
				_lbOther_Hor_Result.color = new Color(200.0f/255.0f, 200.0f/255.0f, 200.0f/255.0f);

				_lbOther_Ver_Result.text = GTEXT.get(GTEXTIDX.T_B_LOSER);
				_lbOther_Ver_Result.color = new Color(200.0f/255.0f, 200.0f/255.0f, 200.0f/255.0f);


				_lbMy_Hor_Result.enabled = true;
				_lbMy_Ver_Result.enabled = true;
				_lbOther_Hor_Result.enabled = true;
				_lbOther_Ver_Result.enabled = true;
			}
			else if(nType == 1)
			{
				_lbMy_Hor_Result.text = GTEXT.get(GTEXTIDX.T_B_LOSER);
				_lbMy_Hor_Result.color = new Color(200.0f/255.0f, 200.0f/255.0f, 200.0f/255.0f);

				_lbMy_Ver_Result.text = GTEXT.get(GTEXTIDX.T_B_LOSER);
				_lbMy_Ver_Result.color = new Color(200.0f/255.0f, 200.0f/255.0f, 200.0f/255.0f);


				_lbOther_Hor_Result.text = GTEXT.get(GTEXTIDX.T_B_WINNER);
				_lbOther_Hor_Result.color = new Color(255.0f/255.0f, 200.0f/255.0f, 68.0f/255.0f);

				_lbOther_Ver_Result.text = GTEXT.get(GTEXTIDX.T_B_WINNER);
				_lbOther_Ver_Result.color = new Color(255.0f/255.0f, 200.0f/255.0f, 68.0f/255.0f);

				_lbMy_Hor_Result.enabled = true;
				_lbMy_Ver_Result.enabled = true;
				_lbOther_Hor_Result.enabled = true;
				_lbOther_Ver_Result.enabled = true;
			}
		}

		// Draw reasons: 10 is the 50-move rule, 20 threefold repetition, 30 stalemate, 40 to 49
		// lack of objects, and 50 clears the text. Any other code of 10 or more leaves the
		// previous text in place.
		if(_nType >= 10)
		{
			if(_nType == 10)
			{
				_lbDrawType.text = GTEXT.get(GTEXTIDX.T_CTMSG_50_MOVE_RULE);
			}
			else if(_nType == 20)
			{
				_lbDrawType.text = GTEXT.get(GTEXTIDX.T_CTMSG_3_FOLD_REPETITION);
			}
			else if(_nType == 30)
			{
				_lbDrawType.text = GTEXT.get(GTEXTIDX.T_CTMSG_STALEMATE);
			}
			else if(_nType >= 40 && _nType < 50)
			{
				_lbDrawType.text = GTEXT.get(GTEXTIDX.T_CTMSG_LACK_OF_OBJECTS);
			}
			else if(_nType == 50)
			{
				_lbDrawType.text = string.Empty;
			}
		}

		if(bGiveup == true)
		{
			// The shift happens after the draw text is chosen. A draw code such as 10 becomes 12
			// and still falls to the default case below.
			_nType += 2;
		}

		// This branch tests the parameter nType, not the shifted _nType, so a give-up win still
		// fills the winner's data here.
		if(nType == 0)
		{
			_lbID.text = info.stWIN_USER.szID;
			this.SetMoney(FUNCTION.__INT64(info.stWIN_USER.stMONEY.nHIMONEY, info.stWIN_USER.stMONEY.nLOMONEY), true);

			// The piece sprite and experience bar come from whichever of stUSER1 and stUSER2 is
			// the local player, whatever the result. A team value of 2 picks the black pawn.
			if(GameMain.Instance.GetMyID() == info.stUSER1.szID)
			{
				if(info.nTEAM1 == 2)
				{
					this._sprPiece.spriteName = "Eaten_Black_Pawn0";
				}
				else
				{
					this._sprPiece.spriteName = "Eaten_White_Pawn0";
				}

				// Shows progress within the current level; for example, EXP 1500, MIN 1000 and MAX
				// 2000 give "500  /  1000".
				this._lbTakeExp.text = (info.stUSER1.stLEVEL.nEXP - info.stUSER1.stLEVEL.nEXP_MIN).ToString() + "  /  " + (info.stUSER1.stLEVEL.nEXP_MAX - info.stUSER1.stLEVEL.nEXP_MIN).ToString();
				float Per = this.Get_ExpPerMax(info.stUSER1.stLEVEL.nEXP, info.stUSER1.stLEVEL.nEXP_MIN, info.stUSER1.stLEVEL.nEXP_MAX);
				// A full bar is 118 wide, so a fraction of 0.5 gives a width of 59.
				float Width = 118 * Per;
				this._sprExpGege.width = (int)Width;
				this._sprExpGege.height = 18;
			}
			else
			{
				if(info.nTEAM2 == 2)
				{
					this._sprPiece.spriteName = "Eaten_Black_Pawn0";
				}
				else
				{
					this._sprPiece.spriteName = "Eaten_White_Pawn0";
				}

				this._lbTakeExp.text = (info.stUSER2.stLEVEL.nEXP - info.stUSER2.stLEVEL.nEXP_MIN).ToString() + "  /  " + (info.stUSER2.stLEVEL.nEXP_MAX - info.stUSER2.stLEVEL.nEXP_MIN).ToString();
				float Per = this.Get_ExpPerMax(info.stUSER2.stLEVEL.nEXP, info.stUSER2.stLEVEL.nEXP_MIN, info.stUSER2.stLEVEL.nEXP_MAX);
				float Width = 118 * Per;
				this._sprExpGege.width = (int)Width;
				this._sprExpGege.height = 18;
			}
		}
		else if(nType == 1)
		{
			_lbID.text = info.stLOSE_USER.szID;
			this.SetMoney(FUNCTION.__INT64(info.stLOSE_USER.stMONEY.nHIMONEY, info.stLOSE_USER.stMONEY.nLOMONEY), false);

			if(GameMain.Instance.GetMyID() == info.stUSER1.szID)
			{
				if(info.nTEAM1 == 2)
				{
					this._sprPiece.spriteName = "Eaten_Black_Pawn0";
				}
				else
				{
					this._sprPiece.spriteName = "Eaten_White_Pawn0";
				}

				this._lbTakeExp.text = (info.stUSER1.stLEVEL.nEXP - info.stUSER1.stLEVEL.nEXP_MIN).ToString() + "  /  " + (info.stUSER1.stLEVEL.nEXP_MAX - info.stUSER1.stLEVEL.nEXP_MIN).ToString();
				float Per = this.Get_ExpPerMax(info.stUSER1.stLEVEL.nEXP, info.stUSER1.stLEVEL.nEXP_MIN, info.stUSER1.stLEVEL.nEXP_MAX);
				float Width = 118 * Per;
				this._sprExpGege.width = (int)Width;
				this._sprExpGege.height = 18;
			}
			else
			{
				if(info.nTEAM2 == 2)
				{
					this._sprPiece.spriteName = "Eaten_Black_Pawn0";
				}
				else
				{
					this._sprPiece.spriteName = "Eaten_White_Pawn0";
				}

				this._lbTakeExp.text = (info.stUSER2.stLEVEL.nEXP - info.stUSER2.stLEVEL.nEXP_MIN).ToString() + "  /  " + (info.stUSER2.stLEVEL.nEXP_MAX - info.stUSER2.stLEVEL.nEXP_MIN).ToString();
				float Per = this.Get_ExpPerMax(info.stUSER2.stLEVEL.nEXP, info.stUSER2.stLEVEL.nEXP_MIN, info.stUSER2.stLEVEL.nEXP_MAX);
				float Width = 118 * Per;
				this._sprExpGege.width = (int)Width;
				this._sprExpGege.height = 18;
			}
		}

		// Uses the shifted code, so cases 2 and 3 are the give-up boards.
		switch(_nType)
		{
		case 0:
			this._sprNormal_Win.enabled = true;
			this._sprNormal_Lose.enabled = false;

			this._sprDraw.enabled = false;
			this._sprGiveup_Win.enabled = false;
			this._sprGiveup_Lose.enabled = false;

			this._lbDrawType.enabled = false;
			this.Set_Info_Enabled(true);
			break;

		case 1:
			this._sprNormal_Lose.enabled = true;
			this._sprNormal_Win.enabled = false;

			this._sprDraw.enabled = false;
			this._sprGiveup_Win.enabled = false;
			this._sprGiveup_Lose.enabled = false;

			this._lbDrawType.enabled = false;
			this.Set_Info_Enabled(true);
			break;

		case 2:
			this._sprGiveup_Win.enabled = true;
			this._sprGiveup_Lose.enabled = false;

			this._sprDraw.enabled = false;
			this._sprNormal_Win.enabled = false;
			this._sprNormal_Lose.enabled = false;

			this._lbDrawType.enabled = false;
			this.Set_Info_Enabled(true);
			break;

		case 3:
			this._sprGiveup_Lose.enabled = true;
			this._sprGiveup_Win.enabled = false;

			this._sprDraw.enabled = false;
			this._sprNormal_Win.enabled = false;
			this._sprNormal_Lose.enabled = false;
			
			this._lbDrawType.enabled = false;
			this.Set_Info_Enabled(true);
			break;

		// Draw codes land here. The info widgets and both money labels and marks are hidden, but
		// the money text set earlier stays on them.
		default:
			this._sprDraw.enabled = true;
			this._lbDrawType.enabled = true;

			this._sprGiveup_Win.enabled = false;
			this._sprGiveup_Lose.enabled = false;

			this._sprNormal_Win.enabled = false;
			this._sprNormal_Lose.enabled = false;

			this.Set_Info_Enabled(false);

			this._lbTakeGold.enabled = false;
			this._lbTakeSilver.enabled = false;
			this._sprSilverMark.enabled = false;
			this._sprGoldMark.enabled = false;
			break;
		}
	}

	/// <summary>
	/// Toggles the piece sprite, experience bar, ID label and experience text together.
	/// </summary>
	private void Set_Info_Enabled(bool bEnabled)
	{
		this._sprPiece.enabled = bEnabled;
		this._sprExpGege.enabled = bEnabled;
		this._lbID.enabled = bEnabled;
		this._lbTakeExp.enabled = bEnabled;
	}

	/// <summary>
	/// Returns the fraction of the level range already earned. It returns 0 when the range or the
	/// progress is zero or below. It is not capped at 1, so an EXP above MAX widens the bar past
	/// 118.
	/// </summary>
	private float Get_ExpPerMax(int Exp, int Min, int Max)
	{
		float nMax = Max - Min;
		float nExp = Exp - Min;
		
		if(nMax <= 0 || nExp <= 0)
		{
			return 0.0f;
		}
		
		float Per = nExp / nMax;
		
		return Per;
	}

	/// <summary>
	/// Splits the amount into gold (lMoney / 100) and silver (lMoney % 100); for example, 12345
	/// shows gold 123 and silver 45. Losses are negated before splitting, but the thresholds test
	/// lMoney as passed.
	/// </summary>
	private void SetMoney(long lMoney, bool bWin)
	{
		if(lMoney >= 100)
		{
			// At 1000000 and above only gold is shown, by integer division, so 1234567 shows 12345
			// and the remainder is dropped.
			if(lMoney >= 1000000)
			{
			    _lbTakeGold.enabled = true;
			    _lbTakeSilver.enabled = false;

				if(bWin == true)
				{
					_lbTakeGold.text = (lMoney / 100).ToString();
				}
				else
				{
					_lbTakeGold.text = ((-lMoney) / 100).ToString();
				}

			    this.SetMoneyMark(1);
			}
			else
			{
			    _lbTakeGold.enabled = true;
			    _lbTakeSilver.enabled = true;

				if(bWin == true)
				{
				    _lbTakeGold.text = FUNCTION.int_2_char(lMoney / 100, false, false);
				    _lbTakeSilver.text = FUNCTION.int_2_char(lMoney % 100, false, false);
				}
				else
				{
				    _lbTakeGold.text = FUNCTION.int_2_char((-lMoney) / 100, false, false);
				    _lbTakeSilver.text = FUNCTION.int_2_char((-lMoney) % 100, false, false);
				}

			    // Places the silver label 30 units to the right of the gold label's x plus half
			    // its scaled width, after the gold text has been set.
			    _lbTakeSilver.transform.localPosition = new Vector3(_lbTakeGold.transform.localPosition.x + _lbTakeGold.width * _lbTakeGold.transform.localScale.x / 2 + 30, _lbTakeGold.transform.localPosition.y, _lbTakeGold.transform.localPosition.z);
			    
			    this.SetMoneyMark(0);

			    // A whole-gold amount such as 500 shows only gold 5 with the gold mark. The call
			    // above is repeated to move the marks into place.
			    if((lMoney % 100) == 0)
				{
					_lbTakeSilver.enabled = false;
					this.SetMoneyMark(1);
				}
			}
		}
		else
		{
			// Below 100 only silver is shown; for example, 45 shows silver 45 and the silver mark.
			_lbTakeGold.enabled = false;
			_lbTakeSilver.enabled = true;

			if(bWin == true)
			{
				_lbTakeSilver.text = (lMoney % 100).ToString();
			}
			else
			{
				_lbTakeSilver.text = ((-lMoney) % 100).ToString();
			}

			this.SetMoneyMark(2);
		}
	}

	/// <summary>
	/// 0 shows both marks, 1 only gold and 2 only silver. Each mark sits at its label's x plus half
	/// the label's scaled width, so the label text must be set before this call.
	/// </summary>
	private void SetMoneyMark(int nType)
	{
		if(nType == 0)
		{
			this._sprGoldMark.enabled = true;
			this._sprSilverMark.enabled = true;
			
			this._sprGoldMark.transform.localPosition = new Vector3(this._lbTakeGold.transform.localPosition.x + this._lbTakeGold.width * this._lbTakeGold.transform.localScale.x / 2, this._lbTakeGold.transform.localPosition.y, this._lbTakeGold.transform.localPosition.z);
			
			this._sprSilverMark.transform.localPosition = new Vector3(this._lbTakeSilver.transform.localPosition.x + this._lbTakeSilver.width * this._lbTakeSilver.transform.localScale.x / 2, this._lbTakeSilver.transform.localPosition.y, this._lbTakeSilver.transform.localPosition.z);
		}
		else if(nType == 1)
		{
			this._sprGoldMark.enabled = true;
			this._sprSilverMark.enabled = false;
			
			this._sprGoldMark.transform.localPosition = new Vector3(this._lbTakeGold.transform.localPosition.x + this._lbTakeGold.width * this._lbTakeGold.transform.localScale.x / 2, this._lbTakeGold.transform.localPosition.y, this._lbTakeGold.transform.localPosition.z);
		}
		else if(nType == 2)
		{
			this._sprGoldMark.enabled = false;
			this._sprSilverMark.enabled = true;
			
			this._sprSilverMark.transform.localPosition = new Vector3(this._lbTakeSilver.transform.localPosition.x + this._lbTakeSilver.width * this._lbTakeSilver.transform.localScale.x / 2, this._lbTakeSilver.transform.localPosition.y, this._lbTakeSilver.transform.localPosition.z);
		}
	}

	public void SetWallScreenAlpha(float Alpha)
	{
		   // A black overlay whose alpha alone changes.
		   _sprWallScreen.color = new Color(0, 0, 0, Alpha);
	}

	/// <summary>
	/// Indonesian uses the plain sprite names and every other language uses the "_en" variants.
	/// MakePixelPerfect resizes each sprite to its new image.
	/// </summary>
	private void SetLanguage()
	{
		if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
		{
			this._sprGiveup_Lose.spriteName = "D_Result_board_Giveup_Lose";
			this._sprGiveup_Lose.MakePixelPerfect();

			this._sprGiveup_Win.spriteName = "D_Result_board_Giveup_Win";
			this._sprGiveup_Win.MakePixelPerfect();

			this._sprNormal_Lose.spriteName = "D_Result_board_Normal_Lose";
			this._sprNormal_Lose.MakePixelPerfect();

			this._sprNormal_Win.spriteName = "D_Result_board_Normal_Win";
			this._sprNormal_Win.MakePixelPerfect();

			this._sprDraw.spriteName = "D_Draw";
			this._sprDraw.MakePixelPerfect();
		}
		else
		{
			this._sprGiveup_Lose.spriteName = "D_Result_board_Giveup_Lose_en";
			this._sprGiveup_Lose.MakePixelPerfect();

			this._sprGiveup_Win.spriteName = "D_Result_board_Giveup_Win_en";
			this._sprGiveup_Win.MakePixelPerfect();

			this._sprNormal_Lose.spriteName = "D_Result_board_Normal_Lose_en";
			this._sprNormal_Lose.MakePixelPerfect();

			this._sprNormal_Win.spriteName = "D_Result_board_Normal_Win_en";
			this._sprNormal_Win.MakePixelPerfect();

			this._sprDraw.spriteName = "D_Draw_en";
			this._sprDraw.MakePixelPerfect();
		}
	}
}
