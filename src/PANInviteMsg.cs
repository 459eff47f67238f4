using UnityEngine;

/// <summary>
/// Popup of a game-room invitation received in the lobby: the inviter's profile and the room.
/// OK joins the room with the invitation's password; refusing only closes (the protocol has no answer packet).
/// </summary>
public class PANInviteMsg : MonoBehaviour
{
	public static PANInviteMsg Instance;

	public UISprite sprWScreen;
	public UILabel ulTitle;
	public UILabel ulMsg;
	public UILabel ulProfileTitle;
	public UILabel ulID;
	public UILabel ulLevel;
	public UILabel ulRecordTitle;
	public UILabel ulRecord;
	public UILabel ulRuleTitle;
	public UILabel ulRoom;
	public UILabel ulOK;
	public UILabel ulRefuse;
	public UITexture utPhoto;

	stINVITEMSG INFO;
	float[] orgPos;

	void Awake()
	{
		Instance = this;
		orgPos = LogicHelper.ConvertToFloatArray(this.transform.localPosition);
	}

	void Start()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_TITLE);
		ulMsg.text = LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_MSG);
		ulProfileTitle.text = LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_PROFILE);
		ulRecordTitle.text = LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_GAMERECORD);
		ulRuleTitle.text = LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_RULE);
		ulOK.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulRefuse.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_REFUSE);
		// 초대가 먼저 왔으면 닫지 않는다.
		if (INFO == null)
			EnableWindow(false);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

	void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			LogicHelper.SetZtoLocalPosition(this.transform, -40);
			this.gameObject.GetComponent<UIPanel>().depth = 120;
			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			this.transform.localPosition = new Vector3(orgPos[0], orgPos[1], orgPos[2]);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		this.gameObject.SetActive(onOff);
	}

	// shows the invitation; a newer one replaces the shown one, none is shown while entering a room
	public void EnableShow(stINVITEMSG info)
	{
		if (info == null || gPTBuffer._bIsJoinRoom)
			return;
		INFO = info;

		ulID.text = INFO.szID;
		ulLevel.text = "Lv. " + INFO.stLV.nLEVEL.ToString();
		ulRecord.text = gPTBuffer.GetMoneyString(INFO.nWIN) + "[FFD000]W [FFFFFF]" + gPTBuffer.GetMoneyString(INFO.nLOSE) + "[FFD000]L";
		// 방 번호는 1부터 보여주고, 판돈은 골드(1/100) 단위
		long nAnte = gPTBuffer.__INT64(INFO.nHIPANMONEY, INFO.nLOPANMONEY);
		ulRoom.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_NO) + " " + (INFO.nNO + 1).ToString() + " / " + gPTBuffer.GetMoneyString(nAnte / 100);

		AvtDownloader.Instance.reqAvatar(false, INFO.stPHOTO.szPHOTO.Length > 0, false, INFO.stPHOTO.szPHOTO, null, utPhoto, 74, 74, false, false, INFO.nSEX, false);

		EnableWindow(true);
	}

	void OnOK()
	{
		EnableWindow(false);
		if (INFO == null)
			return;
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		GameLobbySocketProcess.Instance.Req_JoinRoom(INFO.nNO, INFO.szPWD);
		INFO = null;
	}

	void OnREFUSE()
	{
		EnableWindow(false);
		INFO = null;
	}
}
