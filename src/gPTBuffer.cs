/*
 * A static hub shared by the client's screens. It holds build constants, login and session state,
 * a two-slot scene history that drives Unity scene loads, platform checks, money formatting, input
 * validation, and helpers that fill and send request packets. Because everything is static, values
 * set on one screen, such as the login id, room info or stMyInfo, are read by the others. Every
 * Scene method goes through SetCurrentSceneName, so the history array must be allocated by
 * Initialize or SceneLogin first. Money is a long that packets split at 100,000,000 into high and
 * low parts, and display formatting groups digits in threes with commas.
 */
using UnityEngine;


public class gPTBuffer
{
	/// <summary>
	/// Selects which title this build is. It is compared against GAMECODE_TYPE values by the logo,
	/// name and chess checks, and formatted into the login version string.
	/// </summary>
	public static int		GAMECODE						= 6;
	public static string	GameSceneName					= "Game";

	public static string FacebookAppId = "YOUR_FACEBOOK_APP_ID";
	public static string NATIONAL_CODE = "ID";
	public static string ConnectionTarget = "35";
	public static string ConfigURL = "http://mobiconfig.example/";
	public static string thisVer = "1.3.7";


	public static R_INTOSESSIONROOMOK	intoRoomInfo					= null;
	public static R_INFO_CUSTOMIZE		customize						= null;
	/// <summary>
	/// Only read on web-player platforms: isPlatformFBWeb needs both a web player and this flag.
	/// </summary>
	public static bool		bIsFacebookWebClient			= false;
	public static string	partnerID						= "syvitia@id";
	public static int		loginChannel					= 11;

	
	//--------------------------------------------------------
	//
	// released application's scenes sequence
	//
	//--------------------------------------------------------

	private static bool gPTInitializeState	= false;
	/// <summary>
	/// Two-slot scene history: index 0 holds the previous scene and index 1 the current one. It is
	/// null until Initialize runs.
	/// </summary>
	public static string[] QueueSceneName;

	
	/// <summary>
	/// Allocates the history with an empty previous scene and the login scene as current. It
	/// returns early while the state flag is set.
	/// </summary>
	public static void Initialize()
	{
		if(gPTInitializeState)
			return;
		QueueSceneName		  = new string[2];
		QueueSceneName[0]	  = "" ;
		QueueSceneName[1]	  = "SCLogin" ;
	}
	
	public static string CurrentSceneName()
	{
		return QueueSceneName[1];
	}
	
	public static string LastSceneName()
	{
		return QueueSceneName[0];
	}
	
	/// <summary>
	/// Shifts current into previous, stores the new name and returns it, so callers can pass the
	/// result straight to the loader. E.g. from SCLogin, passing SCMainHome leaves [SCLogin,
	/// SCMainHome].
	/// </summary>
	public static string SetCurrentSceneName(string sceneName)
	{
		QueueSceneName[0]	= QueueSceneName[1];
		QueueSceneName[1]	= sceneName;
		return QueueSceneName[1];
	}
	
	/// <summary>
	/// Each Scene method records the name before loading, so LastSceneName afterwards names the
	/// scene being left.
	/// </summary>
	public static void SceneScreenSet()
	{
		Application.LoadLevel(SetCurrentSceneName("SCScreenSet"));
	}

	public static void SceneLogin()
	{
		// Allocates the history first if needed, because SetCurrentSceneName indexes
		// QueueSceneName directly.
		if(!gPTInitializeState)
			Initialize();
		Application.LoadLevel(SetCurrentSceneName("SCLogin"));
	}

	public static void SceneMainHome()
	{
		Application.LoadLevel(SetCurrentSceneName("SCMainHome"));
	}

	public static void SceneMyInfo()
	{
		Application.LoadLevel(SetCurrentSceneName("SCMyInfo"));
	}
	public static void SceneFriends()
	{
		Application.LoadLevel(SetCurrentSceneName("SCFriends"));
	}
	public static void SceneStore()
	{
		Application.LoadLevel(SetCurrentSceneName("SCStore"));
	}

	public static void SceneNews()
	{
		Application.LoadLevel(SetCurrentSceneName("SCNews"));
	}

	public static void SceneHelp()
	{
		Application.LoadLevel(SetCurrentSceneName("SCHelp"));
	}

	public static void SceneOption()
	{
		Application.LoadLevel(SetCurrentSceneName("SCOption"));
	}

	public static void SceneSafe()
	{
		Application.LoadLevel(SetCurrentSceneName("SCSafe"));
	}

	public static void SceneOtherGames()
	{
		Application.LoadLevel(SetCurrentSceneName("SCOtherGames"));
	}

	public static void SceneLobby()
	{
		Application.LoadLevel(SetCurrentSceneName("SCGameLobby"));
	}

	public static void SceneSmsEmail()
	{
		Application.LoadLevel(SetCurrentSceneName("SCSms"));
	}
	
	
	/// <summary>
	/// Loads asynchronously, unlike the other scene methods, so the history already names the game
	/// scene before the load finishes.
	/// </summary>
	public static void SceneGame()
	{
		Application.LoadLevelAsync(SetCurrentSceneName (GameSceneName));
	}
	
	public static void GameExit()
	{
		// The socket is ended before the application quits.
		GameSocket.End();
		Application.Quit();
	}
	
	/// <summary>
	/// Windows and macOS standalone players and the Windows editor count as PC; every other
	/// platform returns false.
	/// </summary>
	public static bool IsPlatformPC()
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer ||
		    Application.platform == RuntimePlatform.OSXPlayer ||
		    Application.platform == RuntimePlatform.WindowsEditor)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Checks Android, then iOS, then web (split by the Facebook client flag), then PC. A platform
	/// that matches none of these returns an empty string.
	/// </summary>
	public static string GetPlatformString()
	{
		string sPlatformCode = string.Empty;
		if (isPlatformAndroid())
		{
			sPlatformCode = "ANDROID";
		}
		else if (isPlatformIOS())
		{
			sPlatformCode = "IOS";
		}
		else if (isPlatformWeb())
		{
			if (isPlatformFBWeb())
			{
				sPlatformCode = "FACEBOOK";
			}
			else
			{
				sPlatformCode = "WEB";
			}
		}
		else if (IsPlatformPC())
		{
			sPlatformCode = "PC";
		}
		
		return sPlatformCode;
	}
	
	/// <summary>
	/// Pads to two digits: GAMECODE 6 gives "06" and 12 gives "12".
	/// </summary>
	public static string GetGameCode()
	{
		string code = GAMECODE.ToString();
		if (GAMECODE < 10)
		{
			code = "0" + GAMECODE.ToString();
		}
		return code;
	}

	/// <summary>
	/// Maps GAMECODE to a title sprite name; a code without a case yields an empty string.
	/// </summary>
	public static string GetLogoSprName()
	{
		string name = string.Empty;
		
		switch (GAMECODE)
		{
			case (int)GAMECODE_TYPE.HOLLA : name = "TITLE_HOLLA"; break;
			case (int)GAMECODE_TYPE.BANTING : name = "TITLE_BANTING"; break;
			case (int)GAMECODE_TYPE.CHINESECHESS : name = "TITLE_CHINESECHESS"; break;
			case (int)GAMECODE_TYPE.CHESS : name = "TITLE_CHESS"; break;
			case (int)GAMECODE_TYPE.SUSUN : name = "TITLE_SUSUN"; break;
			case (int)GAMECODE_TYPE.CAPSA_POKER : name = "TITLE_CAPSA"; break;
			case (int)GAMECODE_TYPE.DOMINO : name = "TITLE_DOMINO"; break;
			case (int)GAMECODE_TYPE.DOMINO99 : name = "TITLE_DOMINO99"; break;
			case (int)GAMECODE_TYPE.HOLDEM : name = "TITLE_HOLDEM"; break;
		}
		return name;
	}
	
	// Game index shown in the in-game user info: this title's code.
	public enum GAMEINDEX { HILOW = 6 }

	/// <summary>
	/// Same names as GET_GAMENAME, but the code comes as an argument and unmatched codes return an
	/// empty string.
	/// </summary>
	public static string GetUIGameName(int gameCode)
	{
		string sGameName = string.Empty;
		
		switch (gameCode)
		{
		case (int)GAMECODE_TYPE.HOLLA: sGameName = "Nimbus Capsa Holla"; break;
		case (int)GAMECODE_TYPE.BANTING: sGameName = "Nimbus Capsa Banting"; break;
		case (int)GAMECODE_TYPE.CHINESECHESS: sGameName = "Nimbus Chinese Chess"; break;
		case (int)GAMECODE_TYPE.CHESS: sGameName = "Nimbus Chess"; break;
		case (int)GAMECODE_TYPE.SUSUN: sGameName = "Nimbus Capsa Susun"; break;
		case (int)GAMECODE_TYPE.CAPSA_POKER: sGameName = "Nimbus Poker"; break;
		case (int)GAMECODE_TYPE.DOMINO: sGameName = "Nimbus Domino"; break;
		case (int)GAMECODE_TYPE.DOMINO99: sGameName = "Nimbus Domino99"; break;
		case (int)GAMECODE_TYPE.HOLDEM: sGameName = "Nimbus Holdem"; break;
		}
		
		return sGameName;
	}

	public static LANGUAGE	curLanguage					= LANGUAGE.ENGLISH;

	/// <summary>
	/// Returns the name of the other language without changing curLanguage: INDONESIA when the
	/// current one is ENGLISH, and ENGLISH for any other value.
	/// </summary>
	public static string GetNextLanguage()
	{
		LANGUAGE		eType				= LANGUAGE.ENGLISH;
		switch (curLanguage)
		{
		case LANGUAGE.ENGLISH:
			eType = LANGUAGE.INDONESIA;
			break;
		}
		
		return eType.ToString();
	}

	/// <summary>
	/// True for both chess titles, Chinese chess and chess, and false for every other code.
	/// </summary>
	public static bool isGameCovua()
	{
		if(GAMECODE == (int)GAMECODE_TYPE.CHINESECHESS || GAMECODE == (int)GAMECODE_TYPE.CHESS)
			return true;
		return false;
	}

	/// <summary>
	/// While this is true, both room-creation requests return without sending.
	/// </summary>
	public static bool			_bIsJoinRoom			= false;
	public static bool			freeAllinFlag			= false;
	public static long			nCommonRefUserGold		= 0;
	public static bool bInfoLogin = false;
	/// <summary>
	/// Flag paired with the fixed game-server address, port and channel below; the info-server flag
	/// pairs with its own address and port.
	/// </summary>
	public static bool		bFixConnectGameServer	= false;	// Game Server
	public static string	szFixIP					= "203.0.113.10";
	public static int		nFixPort				= 13101;	// Game Server
	public static int		nFixChNo				= 101;	// Game Server
	public static bool		bFixConnectInfoServer	= false;	// user Server
	public static string	szInfoFixIP				= "203.0.113.11";
	public static int		nInfoFixPort			= 12322;	// user Server

	public static string	szLoginID				= string.Empty;
	public static string	szLoginPW				= string.Empty;

	public static string	szNickName				= string.Empty;
	public static string	szRealPW				= string.Empty;

	public static string	serverIP				= "203.0.113.12";
	public static int		serverPort				= 2003;

	public static float connectionTimeout = 30;
	public static int	MAX_USER					= 4;

	public static bool bGameServerLogin = false;

	public static bool			bGetOncashFailed	= false;
	public static bool			bKickOutByInput		= false;
	public static long			myCashMoney			= 0;
	

	public static string		FACEBOOKmsg			= string.Empty;
	public static string		countryCode			= string.Empty;
	public static string		szFacebookIdNoOnAsset	= string.Empty;
	public static string		szPushDeviceId		= string.Empty;

	public static bool			bFacebookLogin			= false;

	public static bool			bUserGiftGoldUsing		= false;
	public static bool			bPaymentSelectUsing		= false;
	public static bool			bUseFBPosting			= false;

	/// <summary>
	/// Pairs a gold label with its local x and y as recorded when SetGold first registered it.
	/// </summary>
	public class stGOLDLABEL
	{
		public UILabel	Lb;
		public float	fx;
		public float	fy;

		public stGOLDLABEL()
		{
			Lb	= null;
			fx	= 0;
			fy	= 0;
		}
	};

	/// <summary>
	/// Labels seen by SetGold, searched by a linear scan over the stored labels. The list is
	/// cleared wholesale once it holds 10,000 entries.
	/// </summary>
	private static System.Collections.Generic.List<stGOLDLABEL>	lGoldLabelList	= new System.Collections.Generic.List<stGOLDLABEL>();

	/// <summary>
	/// Shows money divided by 100 on the label with an NGUI color tag, then moves the gold sprite
	/// to 16 units right of the label's current local x. E.g. 12345 gives "[fe9a2f]123" and 99
	/// gives "[ffffff]0". With bAllViewMoney true the label text is left untouched.
	/// </summary>
	public static void SetGold(long money, UILabel lText, UISprite sprGoldMark, GOLD_SORT eSort = GOLD_SORT.NULL, bool bAllViewMoney = false, bool bDelPos = false)
	{
		// Clearing drops every remembered position, so labels are registered again at their
		// positions at that moment.
		if (lGoldLabelList.Count >= 10000)
		{
			lGoldLabelList.Clear();
		}
		
		stGOLDLABEL		stTemp			= null;
		for (int i = 0; i < lGoldLabelList.Count; ++i)
		{
			if (lGoldLabelList[i].Lb.Equals(lText))
			{
				// bDelPos drops the stored entry, so the block below registers the label again
				// with its present position.
				if (bDelPos)
				{
					lGoldLabelList.RemoveAt(i);
				}
				else
				{
					stTemp = lGoldLabelList[i];
				}
				break;
			}
		}
		
		lText.enabled						= true;
		lText.color							= Color.white;
		lText.overflowMethod				= UILabel.Overflow.ResizeFreely;
		
		// First sighting, or after bDelPos: record the label and its current local position.
		if (stTemp == null)
		{
			stTemp					= new stGOLDLABEL();
			stTemp.Lb		= lText;
			stTemp.fx		= lText.transform.localPosition.x;
			stTemp.fy		= lText.transform.localPosition.y;
			lGoldLabelList.Add(stTemp);
		}
		if (lText == null)
		{
			return;
		}
		
		if (bAllViewMoney == false)
		{
			// Amounts under 100 display as 0 after the division and are drawn white; larger
			// amounts are drawn orange.
			if (money < 100)
			{
				lText.text						= "[ffffff]" + GetMoneyString(money / 100);
			}
			else
			{
				lText.text						= "[fe9a2f]" + GetMoneyString(money / 100);
			}
		}
		
		// Resizes the label to fit its new text before the sprite is positioned.
		lText.AssumeNaturalSize();
		if (money < 100)
		{
			sprGoldMark.spriteName			= "i_gold";
		}
		else
		{
			sprGoldMark.spriteName			= "i_gold";
		}
		
		if (lText == null)
		{
			return;
		}
		sprGoldMark.enabled					= true;
		
		float				fTextOldX			= stTemp.fx;
		float				fTextOldy			= stTemp.fy;
		
		lText.UpdateNGUIText();
		
		
		const float				fMargin				= 2.0f;
		
		float					fTextScaleX			= lText.width * lText.transform.localScale.x;
		
		float					fSprMarkScaleX		= sprGoldMark.width * sprGoldMark.transform.localScale.x;
		
		// Only x changes; the sprite keeps its own y and z.
		sprGoldMark.transform.localPosition	= new Vector3(lText.gameObject.transform.localPosition.x + 16, sprGoldMark.transform.localPosition.y, sprGoldMark.transform.localPosition.z);
	}

	public static R_ANTE		lastAnte		= null;
	public static R_ANTE_99		lastAnte99		= null;
	public static stMYINFO		stMyInfo		= new stMYINFO();

	public static R_INFO_CONNECTREQ	INFO_CONNECT	= null;

	public static R_INFO_SAFEBOXINFOREQ	stSafeInfo	= null;

	public static int expPer					= 0;

	public static void SetExpPer(int expPerTemp)
	{
		expPer = expPerTemp;
	}
	
	public static int GetExpPer()
	{
		return expPer;
	}

	/// <summary>
	/// Collapses a step in 1..27 to 0..10: steps 1–18 map in threes, 19–26 in pairs, and 27 maps
	/// alone to 10. E.g. 17 gives 5 and 20 gives 6. Any value outside 1..27, including 0, returns
	/// 0.
	/// </summary>
	public static int Convert24LvTo11Lv(int Lv24Step) {
		
		switch (Lv24Step)
		{
		case 1:
		case 2:
		case 3:
			return 0;
			
		case 4:
		case 5:
		case 6:
			return 1;
			
		case 7:
		case 8:
		case 9:
			return 2;

		case 10:
		case 11:
		case 12:
			return 3;

		case 13:
		case 14:
		case 15:
			return 4;

		case 16:
		case 17:
		case 18:
			return 5;

		case 19:
		case 20:
			return 6;

		case 21:
		case 22:
			return 7;

		case 23:
		case 24:
			return 8;

		case 25:
		case 26:
			return 9;

		case 27:
			return 10;
		}

		return 0;
	}

	/// <summary>
	/// Appends digits least-significant first, adding a comma after every third digit while more
	/// remain, then reverses the string. E.g. 1234567 builds "765,432,1" and returns "1,234,567".
	/// Zero returns "0"; a negative value skips the loop and returns an empty string.
	/// </summary>
	public static string GetMoneyString(long money)
	{
		string			szGold			= string.Empty;
		int				nGold			= 0;
		
		if (money == 0)
		{
			szGold			= "0";
		}
		
		while (money > 0)
		{
			int c = (int)(money % 10);
			
			szGold			+= c;
			money			/= 10;
			
			if (money > 0)
			{
				++nGold;
				if (nGold == 3)
				{
					szGold += ",";
					nGold = 0;
				}
			}
		}
		
		// A one-character result reads the same reversed, so it is returned as is.
		if (szGold.Length > 1)
		{
			string			szTemp			= string.Empty;
			nGold = szGold.Length - 1;
			for (int i = 0; i < szGold.Length; ++i)
			{
				szTemp += szGold[nGold - i];
			}
			
			return szTemp;
		}
		
		return szGold;
	}

	/// <summary>
	/// Copies every level field, one by one, into a new stLEVEL.
	/// </summary>
	public static stLEVEL CloneStructLevel(stLEVEL src)
	{
		stLEVEL			dst				= new stLEVEL();
		dst.nLEVEL		= src.nLEVEL;
		dst.nPOINT_H	= src.nPOINT_H;
		dst.nPOINT_L	= src.nPOINT_L;
		dst.nMIN_POINT_H	= src.nMIN_POINT_H;
		dst.nMIN_POINT_L	= src.nMIN_POINT_L;
		dst.nMAX_POINT_H	= src.nMAX_POINT_H;
		dst.nMAX_POINT_L	= src.nMAX_POINT_L;
		dst.nISLEVELUP		= src.nISLEVELUP;
		
		return dst;
	}

	/// <summary>
	/// Copies the connection value, photo string and photo version into a new stPHOTO_INFO.
	/// </summary>
	public static stPHOTO_INFO CloneStructPhoto(stPHOTO_INFO src)
	{
		stPHOTO_INFO	dst				= new stPHOTO_INFO();
		dst.nCONN		= src.nCONN;
		dst.szPHOTO		= src.szPHOTO;
		dst.nPHOTOVER	= src.nPHOTOVER;
		
		return dst;
	}
	
	public static bool isPlatformMobile()
	{
		return true;
	}


	public static bool isPlatformAndroid()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return true;
		}
		
		return false;
	}

	public static bool isPlatformIOS()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Only the Windows and macOS web players count as web; the Facebook client is a subset of
	/// these.
	/// </summary>
	public static bool isPlatformWeb()
	{
		if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True only when running in a web player and bIsFacebookWebClient is set.
	/// </summary>
	public static bool isPlatformFBWeb()
	{
		if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			if (bIsFacebookWebClient)
			{
				return true;
			}
		}

		return false;
	}

	// INFORMATION CHAGE

	public static int GetEntryCmpCharOnString(char ch, string str)
	{
		// Counts occurrences of ch in str: '@' in "a@b@c" gives 2, and an empty string gives 0.
		int nCount = 0;
		for (int i = 0; i < str.Length; ++i)
		{
			if (str[i] == ch)
			{
				++nCount;
			}
		}
		
		return nCount;
	}

	/// <summary>
	/// Formats a long with comma grouping and an optional sign: '-' for negatives, otherwise '+'
	/// when bPlus is set. E.g. -1234 fills str with the reversed "432,1", puts '-' first in buf,
	/// then copies the digits back, giving "-1,234".
	/// </summary>
	public static string int_2_char(long nNumber, bool bWon = false, bool bPlus = false)
	{
		bool bMinus = false;
		int nCommaCount = 0;
		
		if (nNumber < 0)
		{
			bMinus = true;
			nNumber *= -1;
		}
		
		int i=0, j=0;
		int nStrLen = 0, ni=0;
		// Fixed 25-character buffers, zeroed below; i becomes the output length, including any
		// sign.
		char[] buf = new char[25];
		char[] str = new char[25];
		for (int t=0; t<25; ++t)
		{
			str[t] = (char)0x0;
			buf[t] = (char)0x0;
		}
		
		// A do/while loop, so zero still emits a single "0".
		do {
			
			string strnum = (nNumber % 10).ToString();
			
			str[nStrLen++] = (char)(strnum[0]);
			nNumber /= 10;
			
			++nCommaCount;
			if (nNumber != 0)
			{
				// A comma follows every third digit only when more digits remain, so 123 stays
				// "123" while 1234 becomes "1,234".
				if ((nCommaCount % 3) == 0)
				{
					str[nStrLen++] = ',';
				}
			}
			
		} while ( nNumber != 0 );
		
		
		i = nStrLen;
		j = 0;
		
		if (bMinus==true) {
			buf[j++] = '-';
			++i;
		}
		else if (bPlus==true) {
			buf[j++] = '+';
			++i;
		}
		
		// Copies str back to front after any sign, so digits come out most-significant first.
		while (ni < nStrLen) {
			ni=ni+1;
			int nTemp = ni;
			buf[j] = str[nStrLen-nTemp];
			++j;
		}
		
		string szBuf = new string(buf, 0, i);
		return szBuf;
	}
	
	/// <summary>
	/// Copies the first length elements with a plain cast. In C#'s default unchecked context,
	/// values above int.MaxValue wrap, e.g. 4294967295 becomes -1. length must not exceed the size
	/// of buf.
	/// </summary>
	public static int[]	uint_2_int_Array(uint[] buf, int length)
	{
		int[] nBuf = new int[length];
		
		for(int i=0; i<length; ++i)
		{
			nBuf[i] = (int)buf[i];
		}
		
		return nBuf;
	}


	/// <summary>
	/// Joins a high and low part split at 100,000,000: high 12 and low 34567890 give 1234567890.
	/// </summary>
	public static long			__INT64(long nHiMoney, long nLoMoney)
	{
		return ( nHiMoney * 100000000 + nLoMoney );
	}

    /// <summary>
    /// Splits off the high part by integer division, e.g. 1234567890 gives 12; __LOW returns the
    /// remainder, 34567890.
    /// </summary>
    public static int __HI(long nMoney)
	{
		return (int)(nMoney / 100000000);
	}
	
	public static int __LOW(long nMoney)
	{
		return (int)(nMoney % 100000000);
	}

    /// <summary>
    /// Validates by character code. ID and PWD need at least 6 ASCII letters or digits; a nickname
    /// needs at least one letter or digit; a phone number needs at least one character, digits
    /// only. Types without a case return true.
    /// </summary>
    public static bool InfoCheck(INFOCHECK eInfoType, string szValue)
	{
		char[]			pcValue			= szValue.ToCharArray();
		
		switch (eInfoType)
		{
		case INFOCHECK.ID:
		case INFOCHECK.PWD:
		{
			if (pcValue.Length < 6)
			{return false;}
			
			for (int i = 0; i < pcValue.Length; ++i)
			{
				int nlValue				= pcValue[i];
				// The ranges are the ASCII codes for a–z (97–122), 0–9 (48–57) and A–Z (65–90).
				if ((nlValue >= 97 && nlValue <= 122) || (nlValue >= 48 && nlValue <= 57) || (nlValue >= 65 && nlValue <= 90))
				{continue;}
				return false;
			}
			break;
		}
		case INFOCHECK.NICKNAME:
		{
			if (pcValue.Length == 0)
			{return false;}
			
			for (int i = 0; i < pcValue.Length; ++i)
			{
				int nlValue				= pcValue[i];
				if ((nlValue >= 97 && nlValue <= 122) || (nlValue >= 48 && nlValue <= 57) || (nlValue >= 65 && nlValue <= 90))
				{continue;}
				return false;
			}
			break;
		}
		case INFOCHECK.PHONE:
		{
			if (pcValue.Length == 0)
			{return false;}
			
			for (int i = 0; i < pcValue.Length; ++i)
			{
				int nlValue				= pcValue[i];
				if (nlValue >= 48 && nlValue <= 57)
				{continue;}
				return false;
			}
			break;
		}
		case INFOCHECK.EMAIL:
		{
			if (pcValue.Length == 0)
			{return false;}
			
			int nAt						= 0;
			int nPoint					= 0;
			
			for (int i = 0; i < pcValue.Length; ++i)
			{
				int nlValue				= pcValue[i];
				if ((nlValue >= 97 && nlValue <= 122) || (nlValue >= 48 && nlValue <= 57) || (nlValue == 64) || (nlValue == 46) || (nlValue >= 65 && nlValue <= 90))
				{
					if (nlValue == 64) {++nAt;}
					if (nlValue == 46) {++nPoint;}
				}
				else
				{return false;}
			}
			// @ 1, . 1
			if (nAt != 1 || nPoint != 1)
			{return false;}
			break;
		}
		}
		
		return true;
		
	}

	/// <summary>
	/// Each request helper builds a new packet object, fills it and sends it at once.
	/// </summary>
	public static void req_Ping()
	{
		S_PING			packet			= new S_PING();
		packet.send();
	}

	/// <summary>
	/// Does nothing while _bIsJoinRoom is set. Booleans go out as 1 or 0, and the stake is split at
	/// 100,000,000 the same way as __HI and __LOW.
	/// </summary>
	public static void	req_MakeRoom(stMAKEROOM pR_Info)
	{
		if (_bIsJoinRoom)
		{
			return;
		}
		
		S_GAMEROOMCREATE		packet			= new S_GAMEROOMCREATE();
		
		packet.szNAME							= pR_Info.szName;
		packet.szPWD							= pR_Info.szPrivateNo;
		packet.nMAX								= pR_Info.nMaxUser;
		packet.nOPEN							= (pR_Info.bOpen == true) ? 1 : 0;
		packet.nRULE1							= (int)pR_Info.nRule1;
		packet.nRULE2							= (int)pR_Info.nRule2;
		packet.nRULE3							= (int)pR_Info.nRule3;
		packet.nRULE4							= (int)pR_Info.nRule4;
		packet.nRULE5							= (int)pR_Info.nRule5;
		packet.nIPBLOCK							= (pR_Info.bIpblock == true) ? 1 : 0;
		// E.g. nMoney 250000000 sends a high part of 2 and a low part of 50000000.
		packet.nHIPANMONEY						= (int)(pR_Info.nMoney / 100000000);
		packet.nLOPANMONEY						= (int)(pR_Info.nMoney % 100000000);
		
		packet.send();
	}

	/// <summary>
	/// Same as req_MakeRoom, but uses the extended packet, which also carries nValue1 and nValue2.
	/// </summary>
	public static void req_MakeRoom99(stMAKEROOM pR_Info)
	{
		if (_bIsJoinRoom)
		{
			return;
		}
		
		S_GAMEROOMCREATEEXT		packet			= new S_GAMEROOMCREATEEXT();
		
		packet.szNAME							= pR_Info.szName;
		packet.szPWD							= pR_Info.szPrivateNo;
		packet.nMAX								= pR_Info.nMaxUser;
		packet.nOPEN							= (pR_Info.bOpen == true) ? 1 : 0;
		packet.nRULE1							= (int)pR_Info.nRule1;
		packet.nRULE2							= (int)pR_Info.nRule2;
		packet.nRULE3							= (int)pR_Info.nRule3;
		packet.nRULE4							= (int)pR_Info.nRule4;
		packet.nRULE5							= (int)pR_Info.nRule5;
		packet.nEXT_VALUE1						= (int)pR_Info.nValue1;
		packet.nEXT_VALUE2						= (int)pR_Info.nValue2;
		packet.nIPBLOCK							= (pR_Info.bIpblock == true) ? 1 : 0;
		packet.nHIPANMONEY						= (int)(pR_Info.nMoney / 100000000);
		packet.nLOPANMONEY						= (int)(pR_Info.nMoney % 100000000);
		
		packet.send();
	}

	public static void req_JoinRoom(int nNo, string pPass)
	{
	}

	public static void req_RoomOut() {
		S_OUTTOSESSIONROOM pkPacket = new S_OUTTOSESSIONROOM();
		pkPacket.send();
	}

	public static void req_UserInfo(string pID) {
		S_LOBBYUSERINFOREQUEST pkPacket = new S_LOBBYUSERINFOREQUEST();	
		pkPacket.szID = pID;
		pkPacket.send();
	}

	public static void req_InviteOpen() {
		S_SESSIONINVITEREQUEST pkPacket = new S_SESSIONINVITEREQUEST();
		pkPacket.send();
	}

	public static void req_ChatMsg(string str) {
		S_SESSIONCHATMSG  pkPacket = new S_SESSIONCHATMSG();
		pkPacket.szCHATMSG = str;
		pkPacket.send();
	}

	public static string SMSmsg					= string.Empty;
	public static string EMAILmsg				= string.Empty;
	public static string EMAILtitle				= string.Empty;
	public static string SMS_for_Signup			= string.Empty;

	/// <summary>
	/// Loads display and notification settings from Config into stMyInfo, then sends a connect
	/// request built from those settings, the current language, the device code and the partner id.
	/// </summary>
	public static void req_Login(string szID, string szPwd)
	{
		stMYINFO				pUserInfo		= stMyInfo;

		pUserInfo.bFullScreen	= Config.getInt(CONFIGIDX.FULLSCREEN) == 1			? true : false;
		pUserInfo.bDisInvite	= Config.getInt(CONFIGIDX.DIS_INVITE) == 1			? true : false;
		pUserInfo.bDisAllMsg	= Config.getInt(CONFIGIDX.DIS_ALLMSG) == 1			? true : false;
		pUserInfo.bDisGameMsg	= Config.getInt(CONFIGIDX.DIS_GAMEMSG) == 1			? true : false;
		pUserInfo.bSound		= Config.getInt(CONFIGIDX.SOUND) == 1				? true : false;
		pUserInfo.bVoice		= Config.getInt(CONFIGIDX.VOICE) == 1				? true : false;
		pUserInfo.nCharacterNum	= Config.getInt(CONFIGIDX.CHARACTERNUM);
		pUserInfo.bAutoShow		= Config.getInt(CONFIGIDX.AUTOSHOW) == 1			? true : false;

		stMyInfo				= pUserInfo;

		S_CONNECTREQUEST		packet			= new S_CONNECTREQUEST();
		packet.szID 							= szID;			// ID
		packet.szPWD							= szPwd;// PW
		packet.nCHANNELNO						= pUserInfo.nChannel;
		// Inverted relative to the message flags: disabled invites send 0, while disabled messages
		// send 1.
		packet.nINVITESETUP						= (pUserInfo.bDisInvite == true) ? 0 : 1;
		packet.nALLMESSAGE						= (pUserInfo.bDisAllMsg == true) ? 1 : 0;
		packet.nGAMEMESSAGE						= (pUserInfo.bDisGameMsg == true) ? 1 : 0;
		// The enum value of curLanguage is sent as the voice number.
		packet.nVOICENUM						= (int)curLanguage;
		packet.nOSTYPE							= GET_DEVICETYPE_CODE();
		if (isPlatformMobile() == true)
		{
			packet.szFACEBOOKIDNO					= szFacebookIdNoOnAsset;
		}
		else if (isPlatformWeb() == true)
		{
			packet.szFACEBOOKIDNO					= FBPhotoUploader.szFACEBOOKID;
		}
		packet.szPROVIDEID							= partnerID;
		packet.szVERSION						= "S" + GetGameCode() + "." + thisVer;
		packet.send();
	}

	/// <summary>
	/// Reads GAMECODE rather than an argument. Any code without a case falls back to "Unnamed",
	/// where GetUIGameName would return an empty string.
	/// </summary>
	public static string GET_GAMENAME()
	{
		string			szGameName				= string.Empty;

		switch (GAMECODE)
		{
		case (int)GAMECODE_TYPE.BANTING:
		{
			szGameName = "Nimbus Capsa Banting";
			break;
		}
		case (int)GAMECODE_TYPE.CHESS:
		{
			szGameName = "Nimbus Chess";
			break;
		}
		case (int)GAMECODE_TYPE.SUSUN:
		{
			szGameName = "Nimbus Capsa Susun";
			break;
		}
		case (int)GAMECODE_TYPE.CHINESECHESS:
		{
			szGameName = "Nimbus Chinese Chess";
			break;
		}
		case (int)GAMECODE_TYPE.CAPSA_POKER:
		{
			szGameName = "Nimbus Poker";
			break;
		}
		case (int)GAMECODE_TYPE.DOMINO:
		{
			szGameName = "Nimbus Domino";
			break;
		}
		case (int)GAMECODE_TYPE.DOMINO99:
		{
			szGameName = "Nimbus Domino99";
			break;
		}
		case (int)GAMECODE_TYPE.HOLDEM:
		{
			szGameName = "Nimbus Holdem";
			break;
		}
		default:
		{
			szGameName				= "Unnamed";
			break;
		}
		}

		return szGameName;
	}

	/// <summary>
	/// Codes are Android 5, iOS 1, Facebook web 3, other web 2 and anything else 4. The Facebook
	/// check must come before the plain web check: every Facebook web client is also a web player
	/// and would otherwise get 2.
	/// </summary>
	public static int GET_DEVICETYPE_CODE()
	{
		int				nDeviceType			= 0;

		if (isPlatformAndroid())
		{
			nDeviceType				= 5;
		}
		else if (isPlatformIOS())
		{
			nDeviceType				= 1;
		}
		else if (isPlatformFBWeb())
		{
			nDeviceType				= 3;
		}
		else if (isPlatformWeb())
		{
			nDeviceType				= 2;
		}
		else
		{
			nDeviceType				= 4;
		}

		return nDeviceType;
	}
}
