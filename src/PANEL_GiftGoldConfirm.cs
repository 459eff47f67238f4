/*
 * Confirms a gold gift before it is sent. Set_Info stores the recipient ID, nickname and amount
 * and builds the message. OnOk sends the gift request through the current scene's socket process,
 * then closes this dialog and PANEL_SetGiftGold. The stored ID and amount can be read through
 * Get_ToId and Get_GiftGold.
 */
using UnityEngine;
using System;

public class PANEL_GiftGoldConfirm : MonoBehaviour
{
	public static PANEL_GiftGoldConfirm Instance;
	
	public UIButton ubOk;
	public UIButton ubCancel;

	public UILabel ulTitle;
    public UILabel ulOk;
    public UILabel ulCancel;
	public UILabel ulMsg;

	public UISprite sprWScreen;

    string _szToId = string.Empty;
    string _szToNick = string.Empty;
    Int64 _nGiftGold = 0;
	
	bool bVisiable = false;


	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start()
	{
        SetUIText();
		EnableWindow(false);
	}

    void SetUIText()
    {
		ulTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);
        ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
    }

	// Window 을 시작한다.
	public void EnableWindow(bool onOff)
	{
        if (onOff == true)
        {
			// Depth 335 keeps the confirmation above panels drawn at lower depths.
			this.gameObject.GetComponent<UIPanel>().depth = 335;
            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            // Fades the backing sprite's alpha from 0 to 0.70 over a span of 30.
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, (int)30, 0.00f, 0.70f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
        }
        else
        {
            this.gameObject.GetComponent<UIPanel>().depth = -100;
        }
		
		this.gameObject.SetActive(onOff);

		bVisiable = onOff;
	}
	
	public bool Get_IsVisible()
	{
		return bVisiable;
	}

	// Wall 스크린 조절....
    void SetBlendWallScreen(float blend)
    {
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
    }
	
	void Update()
	{
		
	}
	
	public void Set_Info(string szToId, string szToNick, Int64 nGiftGold)
	{
		_szToId = szToId;
		_szToNick = szToNick;
		_nGiftGold = nGiftGold;

        string contBuffer = LTEXTMSG.get(LTEXTMSGIDX.ALL_GOLD_GIFT_CONFIRMMSG);
        // The amount is divided by 100 with integer division before formatting, so 150000 shows as
        // 1500 and 12345 as 123. The bracketed hex codes are NGUI colour tags that tint the amount
        // and then switch back to white.
        contBuffer = contBuffer.Replace("@money", "[FFD000]" + gPTBuffer.GetMoneyString(_nGiftGold / 100) + "[FFFFFF]");
        // Replaces every @nick placeholder with the recipient's nickname.
        contBuffer = contBuffer.Replace("@nick", _szToNick);

		ulMsg.text = contBuffer;
	}
	
	public string Get_ToId()
	{
		return _szToId;
	}
	
	public Int64 Get_GiftGold()
	{
		return _nGiftGold;
	}

//---------------------------------------------------------------------------------------------
// Call Back
//---------------------------------------------------------------------------------------------
	public void OnCancel()
	{
        // Window 를 비활성화 시킨다....
        EnableWindow(false);
	}
	
	public void OnOk()
	{
		// Only the SCMainHome and SCFriends scenes send a request; in any other scene, OK just
		// closes both windows.
		if(Application.loadedLevelName.Equals("SCMainHome"))
		{
			MainHomeSocketProcess.Instance.PP_UserGoldGiftReq();
		}
		else if(Application.loadedLevelName.Equals("SCFriends"))
		{
			FriendsSocketProcess.Instance.PP_UserGoldGiftReq();
		}
		
		// Window 를 비활성화 시킨다....
        EnableWindow(false);
		PANEL_SetGiftGold.Instance.EnableWindow(false);
	}
}
