/// <summary>
/// The logged-in user's record (gPTBuffer.stMyInfo): account, game server address, money, level, photo and
/// the options read from Config at login.
/// </summary>
public class stMYINFO
{
	public string szId;
	public string szPwd;
	public string szIp;
	public int nSex;
	public stLEVEL stLV;
	public stPHOTO_INFO stPHOTO;
	// game server of the chosen channel
	public string szHostIp;
	public int nPort;
	public int nChannel;
	public int nChLevel;
	public string szChannelName;
	// money as hi/lo halves and joined
	public int nHiMoney;
	public int nLoMoney;
	public long n64Money;
	public int nGameCnt;
	public int nGameWin;
	public int nGameLose;
	// 1: this account may not connect
	public int nDisconnect;
	public int nPlatinum;
	public bool bAdmin;
	public bool bViewMode;
	// options
	public bool bFullScreen;
	public bool bDisInvite;
	public bool bDisAllMsg;
	public bool bDisGameMsg;
	public bool bSound;
	public bool bVoice;
	public bool bAutoShow;
	public int nCharacterNum;
	// chess: piece set and showing the reachable squares
	public int nPieceType;
	public bool bView_Pos;

	public stMYINFO()
	{
		szId = szPwd = szIp = szHostIp = szChannelName = string.Empty;
		stLV = new stLEVEL();
		stPHOTO = new stPHOTO_INFO();
	}
}
