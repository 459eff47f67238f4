/*
 * Runs the main home screen: a singleton whose button handlers open other scenes or send requests
 * through MainHomeSocketProcess, and whose public setters are called from outside to update
 * badges, the free-gold counter and the player photo. The panel switches between a ranking view
 * and a gold-box view. The gold-box button flips bShowRanking, and SetRankingOrGoldBoxMode closes
 * the window and schedules openWindowAnimation, which relabels the UI, resets one list, refreshes
 * the other and reopens the window. Each free-gold setter ends in EnableFreeGoldButton, which sets
 * the activeMode bit that Update uses to run a blinking animation.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public class MainHomeMenu : MonoBehaviour {
	/// <summary>
	/// Bit in activeMode; while it is set, Update runs UpdateFreeGoldFocusAni, which clears it
	/// again when the blink ends.
	/// </summary>
	private const uint activeFreeGoldFocus = 0x00000001;

    /// <summary>
    /// Assigned in Awake so other components can reach this menu; a later instance overwrites an
    /// earlier one.
    /// </summary>
    public static MainHomeMenu Instance = null;

	public UILabel					ulRankTitle;

	public UIButton					ubFreeGoldBtn;
	public UIButton					ubFacebookLogin;
	public UIButton					safeBtn;
	public UISprite					usFreeGoldBtnFreeCount;

	public UISprite					ussFreeGold;
	public UISprite					usFreeGoldInfoGnd;
	public UILabel					ulFreeGoldInfoMsg;

	public UILabel					ulGoldBoxBtnName;

	public UISprite             ussGiftBoxCnt;
	public UILabel				ulGiftBoxCnt;
	public UISprite             ussGiftBoxBtnGnd;
	public UISprite				usGiftBoxBtnGoldMark;

	public UISprite             ussFriendsMsgCnt;
	public UILabel				ulFriendsMsgCnt;

	public UISprite				ussRankScrollB;
	public UISprite				ussRankScrollF;

	public UILabel				ulGoldBoxInfo;

	public UITexture			utPhoto;

	public UISprite             usNoticeNewMark;
	public UISprite             usOtherGameNewMark;

	public UISprite				utsWallPaper;

	/// <summary>
	/// Bit set of running animations; zero lets Update return right after the countdown and Escape
	/// checks.
	/// </summary>
	private uint				activeMode;

	private int					saveFreeGoldCount;
	private long				saveUserMoney;
	
	/// <summary>
	/// Absolute Time.time at which free gold can be claimed again; SetFreeGoldTime builds it from a
	/// relative number of seconds.
	/// </summary>
	private float				saveFreeGoldTime;

	private float				freeGoldAniTick;
	private int					freeGoldAniFrame;

	/// <summary>
	/// Next Time.time at which the countdown text may be rebuilt, so Update formats it at most
	/// every half second.
	/// </summary>
	private float				freeGoldTimeCalTerm;

	private int					newGiftBoxCount;
	private int					newMessageCount;

	/// <summary>
	/// Set by SetAddedGoldBox and consumed on the next switch into gold-box mode, so the list is
	/// reset and refreshed once.
	/// </summary>
	private bool				bAddedGoldBox;

	/// <summary>
	/// Starts true, so the screen opens in ranking mode.
	/// </summary>
	private bool				bShowRanking				= true;

	void Awake() {
		Instance				= this;

		newMessageCount			= 0;
		newGiftBoxCount			= 0;
	}

	void Start () {
		// The wallpaper belongs to gold-box mode (openWindowAnimation with id 0), so it starts
		// hidden.
		utsWallPaper.enabled = false;

		ulGoldBoxInfo.enabled			= false;

		SetNoticeNewMark(false);
		SetOtherGamesNewMark(false);

		SetGiftBoxCount(0);
		SetMessageCountOfFriends(0);
		SetChargeInfoMessage(false, null);

		// 멀티 언어 기능 추가
		SetUIText();

		// The Facebook button shows only when posting is on, the platform is mobile and the user
		// is not logged in. When the platform is not mobile or posting is off, the safe button
		// moves to x = 224.69 and keeps its y. When the user is already logged in, it stays where
		// it is.
		if(gPTBuffer.bUseFBPosting) {
			if(!gPTBuffer.isPlatformMobile()) {
				ubFacebookLogin.gameObject.SetActive(false);
				safeBtn.gameObject.transform.localPosition = new Vector3(224.69f, safeBtn.gameObject.transform.localPosition.y, 0);
			} else {
				if(FacebookAddressManager.Instance.isFBLoggedIn()) {
					ubFacebookLogin.gameObject.SetActive(false);
				} else {
					ubFacebookLogin.gameObject.SetActive(true);
				}
			}
		} else {
			ubFacebookLogin.gameObject.SetActive(false);
			safeBtn.gameObject.transform.localPosition = new Vector3(224.69f, safeBtn.gameObject.transform.localPosition.y, 0);
		}
	}

	// 멀티 언어 기능 추가
	private void SetUIText() {
		ulGoldBoxInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_GB_MSG2);

		SetModeUIText(bShowRanking);

		ulFreeGoldInfoMsg.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_T_FREEGOLD);

		// Indonesian uses its own free-gold sprite, 80 wide instead of 65.
		if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
			ussFreeGold.spriteName = "i_goldFree_i";
			ussFreeGold.width = 80;
			ussFreeGold.height = 67;
		} else {
			ussFreeGold.spriteName = "i_goldFree";
			ussFreeGold.width = 65;
			ussFreeGold.height = 67;
		}
	}

	/// <summary>
	/// Title and button label swap: in ranking mode the title reads ranking and the button offers
	/// the gold box, and the reverse in gold-box mode, along with the button colour and scrollbar
	/// sprites.
	/// </summary>
	private void SetModeUIText(bool bRankingMode) {
		if (bRankingMode == true) {
			ulRankTitle.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANKING_TITLE);
			ulGoldBoxBtnName.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_GOLDBOX_TITLE);
			ulGoldBoxInfo.enabled = false;

			ussGiftBoxBtnGnd.spriteName = "b_blue";
			usGiftBoxBtnGoldMark.enabled = true;

			ussRankScrollB.spriteName = "scrollBar";
			ussRankScrollF.spriteName = "scroll 1";
		} else {
			ulRankTitle.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_GOLDBOX_TITLE);
			ulGoldBoxBtnName.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANKING_TITLE);
			ulGoldBoxInfo.enabled = true;

			ussGiftBoxBtnGnd.spriteName = "b_yellow";
			usGiftBoxBtnGoldMark.enabled = false;

			ussRankScrollB.spriteName = "scroll_notice_b";
			ussRankScrollF.spriteName = "scroll_notice_f";
		}
	}

	void Update () {

		// The countdown is computed only while the info message is visible.
		if (usFreeGoldInfoGnd.enabled == true) {
			if (freeGoldTimeCalTerm < Time.time) {
				if (saveFreeGoldTime > 0) {

					freeGoldTimeCalTerm = Time.time + 0.5f;

					// Example: 125.7 s left gives minute 2 and second 5 (125.7 % 60 = 5.7,
					// truncated), shown as "02 : 05"; once the time is up, the free-gold label
					// comes back.
					float restTime = saveFreeGoldTime - Time.time;
					if (restTime > 0) {
						int	minuteOffset = (int)(restTime / 60);
						int	secondOffset = (int)(restTime % 60);

						ulFreeGoldInfoMsg.text = (minuteOffset < 10 ? ("0" + minuteOffset.ToString()) : minuteOffset.ToString());
						ulFreeGoldInfoMsg.text += " : " + (secondOffset < 10 ? ("0" + secondOffset.ToString()) : secondOffset.ToString());
					} else {
						// 멀티 언어 기능 추가
						ulFreeGoldInfoMsg.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_T_FREEGOLD);
					}
				}
			}
		}

		// 종료 추가
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Escape opens the quit window and ends the frame, so the blink does not advance this
			// frame.
			PANExit.Instance.EnableWindow(true, OUT_TYPE.QUIT);

			return;
		}

		if (activeMode == 0) {
			return;
		}

		if ((activeMode & activeFreeGoldFocus) != 0) {
			UpdateFreeGoldFocusAni();
		}
	}

	/// <summary>
	/// Every 0.4 s it advances one frame: odd frames hide the message, even frames show it. The
	/// step to frame 21 hides both and clears the bit, which gives about 8.4 s of blinking.
	/// </summary>
	private void UpdateFreeGoldFocusAni () {
		freeGoldAniTick += Time.deltaTime;
		if (freeGoldAniTick < 0.4f) {
			return;
		}

		freeGoldAniTick = 0;
		freeGoldAniFrame++;

		if (freeGoldAniFrame > 20) {
			usFreeGoldInfoGnd.enabled = false;
			ulFreeGoldInfoMsg.enabled = false;

			activeMode &= ~(activeFreeGoldFocus);
		} else {
			if ((freeGoldAniFrame & 1) != 0) {
				usFreeGoldInfoGnd.enabled = false;
				ulFreeGoldInfoMsg.enabled = false;
			} else {
				usFreeGoldInfoGnd.enabled = true;
				ulFreeGoldInfoMsg.enabled = true;
			}
		}
	}

	// ====
	private void OnBtnFacebookLogin() {
		FacebookAddressManager.Instance.Req_OnlyFacebookLogin();
	}

	private void OnBtnFreeGold() {
		// While the wait is not over, a press only shows the countdown; after that it asks the
		// server for the free charge.
		if(saveFreeGoldTime > Time.time) {
			SetChargeTimeMessage();
		} else {
			MainHomeSocketProcess.Instance.PP_FreeChargeReq();
		}
	}

	private void OnBtnGoldBox() {
		if (GameSocket.isActive == true) {
			return;
		}

		// Presses are ignored while a socket request is running or the window is not fully open.
		if(MainHomeInterface.Instance.isOpenWindowAndDoneAni() == false) {
			return;
		}

		if(bShowRanking == false) {
			//20150618 황금상자 상태안에서 Onlyreward를 체크하면 Scroll View가 붙어버림, Animation 진행중이라면 버튼 블럭.
			if(PANEL_TakeGoldAni.Instance.isActive() == true) {
				return;
			}
		}

		// Any toggle clears the friends message badge.
		SetMessageCountOfFriends(0);
		if (bShowRanking == true) {
			bShowRanking = false;

			SetRankingOrGoldBoxMode(bShowRanking);

            //20150619 황금상자 날짜가 바뀌어서 한번만 Update 할수 있도록,
			if(bAddedGoldBox == true) {
				MainHomeGoldBox.Instance.ResetAndUpdate();
			    bAddedGoldBox   = false;
			}
		} else {
			bShowRanking = true;

			SetRankingOrGoldBoxMode(bShowRanking);
			UpdateGoldBoxCount();
		}
        // Because UpdateGoldBoxCount hides the badge outside ranking mode, switching to gold-box
        // mode hides it and switching back shows the stored count.
        UpdateGoldBoxCount();
	}

	private void OnBtnFriends() {
		SetMessageCountOfFriends(0);
		UpdateNewMessageCount();

		MainHomeSocketProcess.Instance.GotoSceneFriends();
	}
	
	/// <summary>
	/// Shop gate used while the country code is known. On Android or iOS, flag value 1 opens the
	/// shop for everyone, 0 opens it only when countryCode equals NATIONAL_CODE, and any other
	/// value shows the pre-service message. Other platforms always open it. With an empty code, a
	/// spinner is shown and webContryCode is asked for it, and it calls CallShopScene or
	/// CallShopFailed back by name on this object.
	/// </summary>
	private void OnBtnShop() {

		//국가코드가 비워져있으면 국가코드를 갱신해주고 검사
		if(gPTBuffer.countryCode.Length > 0) {

			if(gPTBuffer.isPlatformAndroid()) {
				if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENAND == 1) {
					MainHomeSocketProcess.Instance.GotoSceneShop();
				} else if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENAND == 0) {
					if(gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE)) {
						MainHomeSocketProcess.Instance.GotoSceneShop();
					} else {
						PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
					}
				} else {
					PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
				}
			}
			else if(gPTBuffer.isPlatformIOS()) {
				if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENIOS == 1) {
					MainHomeSocketProcess.Instance.GotoSceneShop();
				} else if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENIOS == 0) {
					if(gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE)) {
						MainHomeSocketProcess.Instance.GotoSceneShop();
					} else {
						PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
					}
				} else {
					PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
				}
			} else {
				MainHomeSocketProcess.Instance.GotoSceneShop();
			}
		} else {
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);	

			//20160114 목소리 IP가 요금 과금정책에 영향을 끼치지 않도록 항상 디바이스에 있는 진짜 IP를 쓴다
			webContryCode.Instance.Get_ContryCode(gameObject, "CallShopScene", "CallShopFailed", gPTBuffer.stMyInfo.szIp, true);
		}
	}

	/// <summary>
	/// Hides the spinner and repeats the OnBtnShop gate against gPTBuffer.countryCode.
	/// </summary>
	private void CallShopScene() {
		PANLoading.Instance.EnableWindow(false);

		if(gPTBuffer.isPlatformAndroid()) {
            if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENAND == 1) {
				MainHomeSocketProcess.Instance.GotoSceneShop();
			} else if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENAND == 0) {
				if(gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE)) {
					MainHomeSocketProcess.Instance.GotoSceneShop();
				} else {
					PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
				}
			} else {
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
			}
		}
		else if(gPTBuffer.isPlatformIOS()) {
            if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENIOS == 1) {
				MainHomeSocketProcess.Instance.GotoSceneShop();
			} else if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENIOS == 0) {
				if(gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE)) {
					MainHomeSocketProcess.Instance.GotoSceneShop();
				} else {
					PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
				}
			} else {
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
			}
		} else {
			MainHomeSocketProcess.Instance.GotoSceneShop();
		}
	}

	/// <summary>
	/// With no country code to compare, only flag value 1 opens the shop on Android or iOS; 0 shows
	/// the pre-service message here.
	/// </summary>
	private void CallShopFailed() {
		PANLoading.Instance.EnableWindow(false);

		//실패했으므로 기존의 노티스 버튼의 값을 통해 체크하여 넘어가도록 한다.
		if(gPTBuffer.isPlatformAndroid()) {
			if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENAND == 1) {
				MainHomeSocketProcess.Instance.GotoSceneShop();
			} else {
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
			}
		} else if(gPTBuffer.isPlatformIOS()) {
			if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSHOPOPENIOS == 1) {
				MainHomeSocketProcess.Instance.GotoSceneShop();
			} else {
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_PRE_SERVICE));
			}
		}			
		else {
			MainHomeSocketProcess.Instance.GotoSceneShop();
		}
	}

	/// <summary>
	/// Public entry to the same shop path for other components.
	/// </summary>
	public void OnChangeShopScene() {
		OnBtnShop();
	}
	
	private void OnBtnNotice() {
		MainHomeSocketProcess.Instance.GotoSceneNews();
	}

	private void OnBtnOption() {
		MainHomeSocketProcess.Instance.GotoSceneOption();
	}

	private void OnMyPhoto() {
		MainHomeSocketProcess.Instance.PP_MyPageReq();
	}

	private void OnOtherGames() {
		MainHomeSocketProcess.Instance.GotoSceneOtherGames();
	}

	private void OnSafe() {
		MainHomeSocketProcess.Instance.PP_ReqSafeOpen();
	}

	// ====
	private void EnableFreeGoldButton (bool bEnable) {
		if (bEnable == true) {
			// The blink starts only when the counter is at its maximum of 10 and both userGold
			// (built from nHGOLD and nLGOLD) and nGOLDINSAFE are zero. Any other state clears the
			// bit.
			long userGold = gPTBuffer.__INT64(gPTBuffer.INFO_CONNECT.stMYINFO.nHGOLD, gPTBuffer.INFO_CONNECT.stMYINFO.nLGOLD);
			int subGold = gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDINSAFE;

			if(saveFreeGoldCount == 10 && userGold == 0 && subGold == 0)
				activeMode |= activeFreeGoldFocus;
			else
				activeMode &= ~(activeFreeGoldFocus);

			// Restarting the counters lets each new qualifying state blink for the full 21 frames.
			freeGoldAniTick = 0;
			freeGoldAniFrame = 0;
		}
		else {
			activeMode &= ~(activeFreeGoldFocus);
		}

		// Hides any countdown message that was showing, whatever bEnable is.
		usFreeGoldInfoGnd.enabled = false;
		ulFreeGoldInfoMsg.enabled = false;

		ubFreeGoldBtn.isEnabled = bEnable;
		// A disabled button dims the counter sprite to half grey at half alpha.
		if (bEnable == true)
			usFreeGoldBtnFreeCount.color = new Color(1f, 1f, 1f, 1f);
		else
			usFreeGoldBtnFreeCount.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

	}

	/// <summary>
	/// Within this class, EnableFreeGoldButton is reached only through this wrapper, so the button
	/// is always enabled here.
	/// </summary>
	private void EnableFreeGolfButtonCheck () {
		EnableFreeGoldButton(true);
	}

	// ====
	void SetChargeTimeMessage () {
		// Schedules OnChargeInfoMessageOff on AniTickMgrMain so the message hides itself again.
		AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "OnChargeInfoMessageOff", 0, 4);

		usFreeGoldInfoGnd.enabled = true;
		ulFreeGoldInfoMsg.enabled = true;
	}

	void OnChargeInfoMessageOff () {
		usFreeGoldInfoGnd.enabled = false;
		ulFreeGoldInfoMsg.enabled = false;
	}

	void SetChargeInfoMessage (bool onOff, string msg) {


	}

	public void SetNoticeNewMark(bool onOff) {
		usNoticeNewMark.enabled = onOff;
	}

	public void SetOtherGamesNewMark(bool onOff) {
		usOtherGameNewMark.enabled = onOff;
	}

	/// <summary>
	/// Clamps to 0..10 so the sprite name stays within free_0..free_10; for example, 12 becomes
	/// free_10. The focus check runs afterwards, because a count of 10 can start the blink.
	/// </summary>
	public void SetFreeGoldCount(int count) {
		if(count < 0) {
			count = 0;
		}

		if(count > 10) {
			count = 10;
		}

		usFreeGoldBtnFreeCount.spriteName = "free_" + count.ToString();
        // Resizes the sprite to the native size of the newly chosen image.
        usFreeGoldBtnFreeCount.MakePixelPerfect();
		saveFreeGoldCount = count;

		EnableFreeGolfButtonCheck();
	}

	/// <summary>
	/// Example: with Time.time at 100 and secTimes 300, the button waits until 400; zero or a
	/// negative value makes it ready at once.
	/// </summary>
	public void SetFreeGoldTime(float secTimes) {
		saveFreeGoldTime = Time.time + secTimes;

		EnableFreeGolfButtonCheck();
	}

	public void SetFreeGoldMoneyForCheck(long money) {
		saveUserMoney = money;

		EnableFreeGolfButtonCheck();
	}

	public bool isRankingMode() {
		return bShowRanking;
	}

	/// <summary>
	/// Closes the window first, then schedules openWindowAnimation with id 1 for ranking or 0 for
	/// the gold box; the callback does the switching and reopens the window.
	/// </summary>
	public void SetRankingOrGoldBoxMode(bool bRankingMode) {
		MainHomeInterface.Instance.SetWindowMode(false);
		if(bRankingMode == true) {
            AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "openWindowAnimation", 1, 1);
		} else {
            AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "openWindowAnimation", 0, 1);
		}
	}

	/// <summary>
	/// For ranking it resets the gold box and refreshes the rankings. For the gold box it resets
	/// the rankings and reuses cached INFOs when present, or otherwise asks the server for them. It
	/// ends by reopening the window.
	/// </summary>
	void openWindowAnimation(int id) {
		bool	bRankingMode = (id == 1 ? true : false);

		SetModeUIText(bRankingMode);

		if(bRankingMode == true) {
			MainHomeGoldBox.Instance.ResetGoldBox();
			MainHomeRankingInfo.Instance.SetDragFinishedEvent();
			MainHomeRankingInfo.Instance.UpdateRankingInfos();
		} else {
			MainHomeRankingInfo.Instance.ResetRanking();
            if (MainHomeGoldBox.Instance.INFOs != null)
            {
                UnityEngine.Debug.Log("@MainHomeGoldBox.Instance.UpdateGoldBoxInfos()");
                MainHomeGoldBox.Instance.ResetAndUpdate();
            }
            else
            {
                UnityEngine.Debug.Log("@MainHomeSocketProcess.Instance.PP_UpdateGlodBox()");
                MainHomeSocketProcess.Instance.PP_UpdateGlodBox();
            }
		}

		if (id == 0)
			this.utsWallPaper.enabled = true;
		else
			this.utsWallPaper.enabled = false;

		MainHomeInterface.Instance.SetWindowMode(true);
	}

	/// <summary>
	/// A count of zero hides both the badge background and its number.
	/// </summary>
	void UpdateNewMessageCount() {
		if(newMessageCount == 0) {
			ussFriendsMsgCnt.enabled = false;
			ulFriendsMsgCnt.enabled = false;
		} else {
			ussFriendsMsgCnt.enabled = true;
			ulFriendsMsgCnt.enabled = true;

			ulFriendsMsgCnt.text = newMessageCount.ToString();
		}
	}

	public void SetMessageCountOfFriends(int count) {
		newMessageCount = count;
		UpdateNewMessageCount();
	}

	/// <summary>
	/// The badge is hidden in gold-box mode even when the count is not zero.
	/// </summary>
	void UpdateGoldBoxCount() {
		if(newGiftBoxCount == 0 || bShowRanking == false) {
			ussGiftBoxCnt.enabled = false;
			ulGiftBoxCnt.enabled = false;
		} else {
			ussGiftBoxCnt.enabled = true;
			ulGiftBoxCnt.enabled = true;

			ulGiftBoxCnt.text = newGiftBoxCount.ToString();
		}
	}

	/// <summary>
	/// In gold-box mode the count is only stored; it appears when OnBtnGoldBox switches back and
	/// calls UpdateGoldBoxCount.
	/// </summary>
	public void SetGiftBoxCount(int count) {
		newGiftBoxCount = count;

		if (bShowRanking == true) {
			UpdateGoldBoxCount();
		}
	}

	/// <summary>
	/// Stops at zero, and the badge text changes only at the next UpdateGoldBoxCount call.
	/// </summary>
	public void DecGiftBoxCount() {
		if(newGiftBoxCount > 0) {
			newGiftBoxCount--;
		}
	}

	// ====
	public void SetMyPhoto(string szPhoto, int nSEX) {
        //20150129 온라인 경우만 호출 됨.
        if (gPTBuffer.INFO_CONNECT.stMYINFO.szNICK.Length == 0)
        {
            // An empty nickname skips the avatar request.
            return;
        }

        //20150618 SCMyInfo 인 상태에서는 강제로 서버 사진으로 로드하도록 한다.
        bool bForceGameServer = false;
        if (gPTBuffer.LastSceneName().Equals("SCMyInfo") == true)
        {
            bForceGameServer = true;
        }

        // The second argument is true only when szPhoto is not empty; the image loads into utPhoto
        // at 64 by 64.
        AvtDownloader.Instance.reqAvatar(false, szPhoto.Length > 0 ? true : false, bForceGameServer, szPhoto, null, utPhoto, 64, 64, false, false, nSEX, false);
	}

	/// <summary>
	/// Marks the gold-box list for one reset and refresh on the next switch into gold-box mode.
	/// </summary>
	public void SetAddedGoldBox() {
		bAddedGoldBox = true;
	}
}
