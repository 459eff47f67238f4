/*
 * Drives the main-home top bar: the money and level display, the two side panels that slide in and
 * out, the sale banner, the safe icon and a blinking photo-request tip. Start reads session state
 * from gPTBuffer to set up the sale banner, sound, money, the panel start positions and the shop
 * or country-code route. Update does work only while a bit in actionMode is set, and currently
 * that only blinks the tip. Money is kept as a gold part and a silver part of one total counted in
 * hundredths, and each money setter redraws through UpdateMoneyInfo, which also reports the total
 * to MainHomeMenu. SpriteAni loops sprite frames by starting itself again as a new coroutine every
 * 0.1 seconds.
 */
using UnityEngine;
using System.Collections;


public class MainHomeInterface : MonoBehaviour
{
    public static MainHomeInterface Instance;

    public GameObject objSale;
    public UISprite sprSaleBG;
    public UILabel lbSale;
    public UISprite usLogo;
    public UISprite usWinLeft, usWinRight;
    public UILabel ulLevel;
    public UISprite usLevelExpBar;
    public UISprite usLevelExpBarGnd;
	public UISprite usLevelMark;
	public UILabel ulGoldVar;
	public UISprite usGoldVar;
	public UILabel ulSilverVar;
	public UISprite usSilverVar;
    public UISprite usPhotoReq;
    public UILabel ulPhotoReq;
    public UILabel ulBtnFriends;
    public UILabel ulBtnShop;
    public UILabel ulBtnNotice;
    public UILabel ulBtnOption;
    public UILabel ulBtnOtherGames;
    public UILabel ulVersion;
    public UILabel ulSelChannel;
    public UIButton btnSafe;
    public UISprite usSafe;

    bool bWindowStatus = false;
    /// <summary>
    /// Resting local positions of the side panels as float arrays, x at 0 and y at 1, taken in
    /// Awake before anything moves them.
    /// </summary>
    private float[] saveLeftPos, saveRightPos;

    long i64GoldMoney = 0, i64SilverMoney = 0;
    private float photoReqTick = 0.0f;

    /// <summary>
    /// Bit set of running per-frame actions. Update returns at once while it is 0.
    /// </summary>
    private uint actionMode = 0;
    private const uint actionPhotoReqTip = 1u;

    private int _lLevel = 0;
    private bool bsafeAni = false;
	
    void Awake()
    {
        Instance = this;
        // Taken in Awake so the positions exist before Start or SetWindowMode use them.
        saveLeftPos = LogicHelper.ConvertToFloatArray(usWinLeft.transform.localPosition);
        saveRightPos = LogicHelper.ConvertToFloatArray(usWinRight.transform.localPosition);
    }

	void Start ()
	{
        objSale.SetActive(false);
        btnSafe.isEnabled = false;
        usSafe.enabled = false;

        if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nISONSALE == 1)
        {
            objSale.SetActive(true);

            // Cycles frames 1 to 6 of the bonus animation on the sale background and bobs the
            // percent label with it.
            StartCoroutine(SpriteAni(1, 6, "bonusAni_", sprSaleBG));
            lbSale.text = "+" + gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSALEPER + "%";
        }
        else objSale.SetActive(false);

        gPTBuffer.bGameServerLogin = false;
        if (gPTBuffer.customize != null)
        {
            // The safe button is enabled only when the customize list holds more than one integer.
            if (gPTBuffer.customize.lINTEGERLIST.Count > 1)
            {
                btnSafe.isEnabled = true;
                usSafe.enabled = true;
            }
        }

        EnablePhotoReqTip(false);
        SetUIText();


        usLogo.spriteName = gPTBuffer.GetLogoSprName();
        usLogo.MakePixelPerfect();

        MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND) == 0 ? true : false);



        // Splits the stored total into gold and silver and draws it.
        SetGoldSilverMoney(gPTBuffer.nCommonRefUserGold);

        LogicHelper.SetXtoLocalPosition(usWinLeft.transform, saveLeftPos[0]);
        LogicHelper.SetXtoLocalPosition(usWinRight.transform, saveRightPos[0]);
        // Puts the panels back at their saved x, then has AniTickMgrMain call openWindowAnimation
        // on MainHomeMenu with arguments 1 and 1.5.
        AniTickMgrMain.Instance.UTIL_TimeCallBack(MainHomeMenu.Instance.gameObject, "openWindowAnimation", 1, 1.5f);
        usWinLeft.enabled = true;
        usWinRight.enabled = true;

        // With no country code yet, it first shows the store-failure message if freeAllinFlag was
        // set, then requests the code and registers the callbacks here by method name. With a
        // code, a set flag goes straight to the shop scene. Both branches clear the flag, so this
        // happens only once.
        if (gPTBuffer.countryCode.Length == 0)
        {
            if (gPTBuffer.freeAllinFlag == true)
            {
                gPTBuffer.freeAllinFlag = false;
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_LOAD_STORE));
            }

    		webContryCode.Instance.Get_ContryCode(gameObject, "CallShopScene", "CallShopFailed", gPTBuffer.stMyInfo.szIp, false);
        }
        else
        {
            if (gPTBuffer.freeAllinFlag == true)
            {
                gPTBuffer.freeAllinFlag = false;
                MainHomeSocketProcess.Instance.GotoSceneShop();
            }
        }
        
        PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
	}

    void SetUIText()
    {
        ulBtnFriends.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_FRIENDS);
        ulBtnShop.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_SHOP);
        ulBtnNotice.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_NOTICE);
        ulBtnOption.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_OPTION);
        ulBtnOtherGames.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_OTHER);
        ulPhotoReq.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_PHOTO);
        ulSelChannel.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_SEL_CH);
        ulVersion.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_VERSION) + " " + gPTBuffer.thisVer;

		// In this game mode the level is shown as a sprite mark, and the number label and
		// experience bar are hidden. Other modes do the reverse.
		if (gPTBuffer.isGameCovua())
		{
			usLevelMark.enabled = true;
			ulLevel.enabled = false;
			usLevelExpBar.enabled = false;
            usLevelExpBarGnd.enabled = false;
		}
		else
		{
			usLevelMark.enabled = false;
			ulLevel.enabled = true;
			usLevelExpBar.enabled = true;
            usLevelExpBarGnd.enabled = true;
		}
    }

    //////////////////////////////////////////////////////////////////////////////

    void Update()
    {
        if (actionMode == 0) return;

        if ((actionMode & actionPhotoReqTip) != 0)
        {
            // On the Windows player or after a Facebook login the tip is hidden every frame, and
            // the timer does not advance.
            if (Application.platform == RuntimePlatform.WindowsPlayer || gPTBuffer.bFacebookLogin)
            {
                usPhotoReq.enabled = false;
                ulPhotoReq.enabled = false;
            }
            else
            {
                photoReqTick += Time.deltaTime;
                if (photoReqTick > 10.0f)
                {
                    EnablePhotoReqTip(false);
                }
                else
                {
                    // Flips every half second. At 0.7 s the mode is 1, which is odd, so the tip is
                    // hidden; at 1.3 s the mode is 2, so it is shown. After 10 s the tip is
                    // switched off and its bit is cleared.
                    int mode = (int)(photoReqTick / 0.5f);
                    if ((mode & 1) == 1)
                    {
                        usPhotoReq.enabled = false;
                        ulPhotoReq.enabled = false;
                    }
                    else
                    {
                        usPhotoReq.enabled = true;
                        ulPhotoReq.enabled = true;
                    }
                }
            }
        }
    }

    void CallShopScene()
    {
    }

    void CallShopFailed()
    {
        PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_LOAD_STORE));
    }

    //////////////////////////////////////////////////////////////////////////////

    void UpdateMoneyInfo()
    {
		long gold = i64GoldMoney;
		long silver = i64SilverMoney;
		// With gold from 1 to 9999, both gold and grey silver are shown. With 0 gold, only silver
		// is shown. From 10000 gold upward, the gold label is hidden and the silver label is
		// reused in orange with the i_gold sprite to show the gold amount. For example, a total of
		// 1234567 splits into 12345 gold and 67 silver, which takes the third branch.
		if (gold < 10000)
		{
			if (gold > 0)
			{
				ulGoldVar.text = gPTBuffer.GetMoneyString(gold);
				ulGoldVar.enabled = true;
				usGoldVar.enabled = true;

				ulSilverVar.text = silver.ToString();
				ulSilverVar.color = new Color(0.700000f, 0.700000f, 0.700000f, 1.000000f);
				usSilverVar.spriteName = "i_silver";
				ulSilverVar.enabled = true;
				usSilverVar.enabled = true;
			}
			else
			{
				ulGoldVar.enabled = false;
				usGoldVar.enabled = false;

				ulSilverVar.text = silver.ToString();
				ulSilverVar.color = new Color(0.700000f, 0.700000f, 0.700000f, 1.000000f);
				usSilverVar.spriteName = "i_silver";
				ulSilverVar.enabled = true;
				usSilverVar.enabled = true;
			}
		}
		else
		{
			ulGoldVar.enabled = false;
			usGoldVar.enabled = false;

			ulSilverVar.text = gPTBuffer.GetMoneyString(gold);
			ulSilverVar.color = new Color(1.000000f, 0.439216f, 0.000000f, 1.000000f);
			usSilverVar.spriteName = "i_gold";
			ulSilverVar.enabled = true;
			usSilverVar.enabled = true;
		}
        // Passes the combined total in hundredths, rebuilt from the two fields.
        MainHomeMenu.Instance.SetFreeGoldMoneyForCheck(i64GoldMoney * 100 + i64SilverMoney);
    }

    //////////////////////////////////////////////////////////////////////////////

    public void SetWindowMode(bool bOpenWindow)
    {
        // A repeated call with the current state does nothing, so the same animation is never
        // restarted.
        if (bWindowStatus == bOpenWindow) return;
        usWinLeft.enabled = true; usWinRight.enabled = true;

        if (bOpenWindow)
        {
            // Opening sets the panels 196 units outward and then moves them back to rest. Closing
            // does the reverse.
            LogicHelper.SetXYtoLocalPosition(usWinLeft.transform, saveLeftPos[0] - 196, saveLeftPos[1]);
            LogicHelper.SetXYtoLocalPosition(usWinRight.transform, saveRightPos[0] + 196, saveRightPos[1]);
            
            AniTickMgrMain.Instance.UTIL_Move(usWinLeft.gameObject, 20, saveLeftPos[0], saveLeftPos[1]);
            AniTickMgrMain.Instance.UTIL_Move(usWinRight.gameObject, 20, saveRightPos[0], saveRightPos[1]);
        }
        else
        {
            LogicHelper.SetXYtoLocalPosition(usWinLeft.transform, saveLeftPos[0], saveLeftPos[1]);
            LogicHelper.SetXYtoLocalPosition(usWinRight.transform, saveRightPos[0], saveRightPos[1]);

            AniTickMgrMain.Instance.UTIL_Move(usWinLeft.gameObject, 20, saveLeftPos[0] - 196, saveLeftPos[1]);
            AniTickMgrMain.Instance.UTIL_Move(usWinRight.gameObject, 20, saveRightPos[0] + 196, saveRightPos[1]);
        }

        bWindowStatus = bOpenWindow;
    }

    public bool isOpenWindowAndDoneAni()
    {
        // True only when the panels are open and the right panel has no pending animation. The
        // left panel is not checked.
        if (bWindowStatus && !AniTickMgrMain.Instance.isThereAniList(usWinRight.gameObject)) return true;

        return false;
    }

    public void SetLevel(int level)
    {
		if (gPTBuffer.isGameCovua())
		{
			// A level is converted through Convert24LvTo11Lv to choose the sprite, and level 0
			// maps straight to LV0.
			if (level == 0) usLevelMark.spriteName = "LV0";
			else usLevelMark.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv(level);
		}
		else
		{
			ulLevel.text = level.ToString();
            _lLevel = level;
            SetSafeAni();
		}
    }

    public void SetLevelExp(int exp)
    {
		if (gPTBuffer.isGameCovua()) return;

        if (exp < 0 || exp > 100) 
        {
            Debug.Log("MainHomeInterface:SetLevelExp, #ERROR exp = " + exp);
            return;
        }
        // Valid exp values from 0 to 100 give a bar width of 14 to 114. Values outside that range
        // are logged and ignored.
        usLevelExpBar.width = 14 + exp;
    }

    public void SetGoldMoney(long money)
    {
        i64GoldMoney = money;
        UpdateMoneyInfo();
    }

    public void SetSilverMoney(long money)
    {
        i64SilverMoney = money;
        UpdateMoneyInfo();
    }

    /// <summary>
    /// Splits a total counted in hundredths, for example 250 gives 2 gold and 50 silver.
    /// </summary>
    public void SetGoldSilverMoney(long total)
    {
        if (total == 0)
        {
            i64GoldMoney = 0;
            i64SilverMoney = 0;
        }
        else
        {
            i64GoldMoney = total / 100;
            i64SilverMoney = total % 100;
        }
        UpdateMoneyInfo();
    }

    public void EnablePhotoReqTip(bool onOff)
    {
        // On web platforms the tip is always off.
        if (gPTBuffer.isPlatformWeb())
            onOff = false;

        if (onOff)
        {
            photoReqTick = 0.0f;
            // Restarts the 10 second timer and turns on the Update branch.
            actionMode |= actionPhotoReqTip;
        }
        else
        {
            actionMode &= ~actionPhotoReqTip;
        }

        usPhotoReq.enabled = onOff;
        ulPhotoReq.enabled = onOff;
    }

    IEnumerator SpriteAni(int nextFrame, int maxFrame, string frameName, UISprite spr)
    {        
        // The sprite name is frameName followed by the frame number, for example bonusAni_3.
        spr.spriteName = frameName + nextFrame;        

        switch (nextFrame)
        {
            case 1:
            case 2:
            case 3:
                // Frames 1 to 3 raise the sale label by 0.7 each and frames 4 to 6 lower it by the
                // same amount, so over a six-frame cycle it ends where it started.
                lbSale.transform.localPosition = new Vector3(lbSale.transform.localPosition.x, lbSale.transform.localPosition.y + 0.7f);
                break;
            case 4:
            case 5:
            case 6:
                lbSale.transform.localPosition = new Vector3(lbSale.transform.localPosition.x, lbSale.transform.localPosition.y - 0.7f);
                break;
        }

        yield return new WaitForSeconds(0.1f);
        nextFrame = nextFrame + 1;
        if (nextFrame > maxFrame)
        {
            nextFrame = 1;
        }
        // Starts a new coroutine for the next frame instead of looping, wrapping after maxFrame
        // back to 1. The chain runs until the object stops its coroutines.
        StartCoroutine(SpriteAni(nextFrame, maxFrame, frameName, spr));        
    }

    public void SetSafeAni()
    {
        if (bsafeAni == true) return;

        // The flag is set before the level test, so only the first call decides: the animation
        // starts only if _lLevel was at least 30 then.
        bsafeAni = true;

        if (_lLevel >= 30)
        {
            StartCoroutine(SpriteAni(1, 6, "icon_safe", usSafe));
        }
    }
}
