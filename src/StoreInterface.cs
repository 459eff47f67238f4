/*
 * Runs the store scene. Start picks one payment mode from the platform, the country code, the card
 * level, the saved config and the static nPAYMENT_TYPE, then asks the socket layer for shop data.
 * UpdateShopInfo passes that data to Show, which fills the item grid with rows of the matching
 * item type. Update polls webShop result flags and steps two state machines, one for iOS purchases
 * and one for Android billing. Those machines advance on event values left in
 * StoreKitEventListener and GoogleIABEventListener, and each event they handle is reset to NONE.
 * Switching the payment mode stores a choice in static fields and reloads the "SCStore" scene, so
 * Start runs again with the new choice.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Scene component that other classes reach through the static Instance. Item rows send their
/// clicks back to it, and its step fields are public statics, so code outside this class can read
/// them and move them on.
/// </summary>
public class StoreInterface : MonoBehaviour {

	// Controller에서 결제 수단에 대한 값을 받는 변수
	public static int nPAYMENT_TYPE = 0;

	// FB 웹게임이냐?
	public static bool bIsFBStart = false;

	private	UnityEngine.Vector3		v3PPcardBtnPos	= new UnityEngine.Vector3(343f, 259f, 0f);		//PPcard 중앙 좌표
	private	UnityEngine.Vector3		v3SmsPayBtnPos	= new UnityEngine.Vector3(229f, 259f, 0f);		//SmsPay 중앙 좌표

	/// <summary>
	/// Row prefab. Show makes one child of ugRoot from it for each listed product. Each row carries
	/// an ITEM_ITEM holding the product's gold, cash and code, which OnITEM later reads.
	/// </summary>
	public GameObject    		pfITEM;
    public UIGrid               ugRoot;

    /// <summary>
    /// Shown only in the plain web cash mode, where it displays lMyOnCash after UpdateCashCheck
    /// succeeds.
    /// </summary>
    public UILabel              ulOncash;
    public UILabel              ulGold;
    public UILabel              ulSilver;

    public UISprite             usOncashMark;
    public UISprite             usGoldMark;
    public UISprite             usSilverMark;

    public UIButton             ubSMSPay;
    public UIButton             ubPPCard;

    /// <summary>
    /// Hidden by Start on every platform other than mobile and FB web. Its label and sprite show
    /// the payment mode the scene was loaded with.
    /// </summary>
    public UIButton             ubChangePayWay; // 결제 수단 변경 // 한국은 SMS 결제, 외국은 IAP 결제
    public UISprite             usChangePayWay; // 결제수단 변경 버튼 아이콘

    /// <summary>
    /// Rolling purchase status text. SetIAPState appends lines to it, and the step machines empty
    /// it once fIAPStateClearTime has passed.
    /// </summary>
    public UILabel              ulIAPState;

    public UISprite             usSceneTitle;

    public UISprite             usSMSBG;
    public UILabel              ulBtnSMSPay;
    public UILabel              ulBtnPPCard;
    public UILabel              ulBtnChangePayWay;

    /// <summary>
    /// Panel for the web shop. Its depth is the only thing changed here: OnITEM sets 100 when web
    /// cash runs short, and GoWepShop sets -100 after it opens the page.
    /// </summary>
    public UIPanel      		pWepShop;// 웹샵

		/// <summary>
		/// Banner with the highest bonus percent on sale. Start hides it; each Show branch shows it
		/// when that branch's maximum is above zero, and SpriteSaleAni animates it.
		/// </summary>
		public	GameObject			m_objSale;		//판매중 조각 이펙트 오브젝트
		public	UISprite			m_sprSaleBG;	//판매중 조각 이펙트 스프라이트
		public	UILabel				m_lbSale;		//판매중 판매보너스

    /// <summary>
    /// Last shop data given to UpdateShopInfo. It stays null until then, and SetGoldMoney(int, int)
    /// writes new gold back into it.
    /// </summary>
    private 	R_INFO_SHOPINFO3    INFO;
    private 	int                 paItemCount     = 0;

    /// <summary>
    /// Consecutive failed cash lookups. UpdateCashCheck retries until this exceeds 3, and any
    /// success or RefreshCashGold sets it back to 0.
    /// </summary>
    private     int                 nGetOnCashCnt = 0;
    /// <summary>
    /// Cash balance from the last successful lookup. OnITEM compares a row's price with it in web
    /// cash mode.
    /// </summary>
    private     long                lMyOnCash       = 0;

    /// <summary>
    /// Scaled game time summed from Time.deltaTime. The status-clear, save-log and receipt
    /// deadlines are all set and checked against this clock, so they follow Time.timeScale.
    /// lateMoneyRefresh uses real time instead.
    /// </summary>
    private     float               fSysTime        = 0.0f;

    /// <summary>
    /// Set in Start when the scene runs in iOS in-app purchase mode. It gates ProcessIAP, picks the
    /// Show branch and decides how OnITEM buys.
    /// </summary>
    private     bool                bIsIAPStart     = false;
	/// <summary>
	/// Current step of the iOS purchase flow. It is static and public, so it outlives this object
	/// and can be moved on from outside.
	/// </summary>
	public static     IAP_STEP            eIAPStep        = IAP_STEP.NONE;
    /// <summary>
    /// Deadline on fSysTime for emptying ulIAPState. A value of 0 means no clear is pending.
    /// </summary>
    private     float               fIAPStateClearTime = 0.0f;
    private     List<string>        lIAPStatemsg  = new List<string>();
    private     bool                bIsSandBox      = false;
    /// <summary>
    /// Deadline on fSysTime for the receipt check to answer: 60 seconds in ProcessIAP, 30 in
    /// ProcessIAB. A value of 0 means no wait is running.
    /// </summary>
    private     float               fOnsmartConfirmTime = 0.0f;
    /// <summary>
    /// Checked before an iOS purchase and in Show before product data is awaited. When false,
    /// OnITEM shows a "not ready" message.
    /// </summary>
    private     bool                bReadyIAPPayment = false;
    /// <summary>
    /// Set true only when product data arrives in ProcessIAP, and checked by OnITEM after
    /// bReadyIAPPayment.
    /// </summary>
    private     bool                bReadyIAPProduct = false;
    private     int                 nReceiptValidationTryCnt = 0;
    private     bool                bIsConfirmForReal = false;
    private     int[]               moneyIconIndex;

    /// <summary>
    /// Special pay mode flag, set in Start from the partner id and customize data. When true, Start
    /// skips the other payment setup, Show lists only MANGOCASH items, and OnITEM always goes
    /// straight to confirmation.
    /// </summary>
    private bool _bIsUsePay = false;
    public void SetUsePay(bool bUse)
    {
        this._bIsUsePay = bUse;
    }
    public bool GetUsePay()
    {
        return this._bIsUsePay;
    }


    //! [20130604]
    //! Android inApp billing results from SDK.
    private bool bIsIABStart = false;
    /// <summary>
    /// Becomes true when billing setup reports support, and false after a setup or inventory
    /// failure. OnITEM refuses Android purchases while it is false.
    /// </summary>
    private bool bReadyIABBilling = false;
    /// <summary>
    /// Current step of the Android billing flow. Like eIAPStep it is public and static, and
    /// ProcessIAB does nothing while it is NONE.
    /// </summary>
    public static IAB_STEP eIABStep        = IAB_STEP.NONE;
    private string szIABPurchaseData = string.Empty; // Purchase Data from SDK as JSON
    private string szIABsignature = string.Empty;    // Signature key from SDK 
    /// <summary>
    /// Purchase being logged, confirmed and consumed. The save-log, confirm URL, consume and
    /// timeout steps all read it, so it must be set before IAB_SAVELOG_REQ_WAIT is reached.
    /// </summary>
    private GooglePurchase curIABpurchase = null;
    /// <summary>
    /// Product ids built as "g" + game code + item code while Show adds rows. The whole list goes
    /// to GoogleIAB.queryInventory once setup succeeds.
    /// </summary>
    List<string> lIABProductIdList = new List<string>();
    /// <summary>
    /// Public list rebuilt just before PP_IABPendingCheck is called. It holds the text after the
    /// first dot of each stored order id.
    /// </summary>
    public List<stINFO_STRING> lIABPendingOrderid = new List<stINFO_STRING>();
    /// <summary>
    /// Queue of purchases to consume, taken from the front one at a time by the consume steps. This
    /// class only reads it and removes its head.
    /// </summary>
    public List<GooglePurchase> lNeedConsumePurchase = new List<GooglePurchase>();

    // IAB Logging data.
    public string szLogPlatform = string.Empty;
    /// <summary>
    /// Log fields set from the current purchase just before PP_SaveInAppLog is called. This class
    /// never writes szLogReceiptkey.
    /// </summary>
    public string szLogOrderid = string.Empty;
    public string szLogPackage = string.Empty;
    public string szLogProductid = string.Empty;
    public string szLogProductToken = string.Empty;
    public string szLogReceiptkey = string.Empty;

    // IAB 결제 로그를 위한 대기 시간 <30초>.
    private float fSaveLogWaitTime = 0f;

    /// <summary>
    /// Real-time moment (Time.realtimeSinceStartup) for a delayed user info refresh. A value of 0
    /// means none is pending.
    /// </summary>
    private float fLateMoneyRefreshTime = 0.0f;
    
    public static StoreInterface Instance = null;


	/// <summary>
	/// Sets Instance before any Start runs in the scene, so other components can use it from their
	/// own Start.
	/// </summary>
	void 	Awake()
	{
		Instance = this;
	}

    /// <summary>
    /// Chooses the payment mode and hides or labels the payment buttons to match, then shows the
    /// user's gold and requests shop info. The first branch that matches wins; a later common block
    /// sets the change button's text and hides SMS.
    /// </summary>
    void    Start()
    {
        // Removes any item rows left under the grid, so the grid is empty before Show adds new
        // rows.
        ResetContents();
        SetUIText();

        // FMOD MUTE SET
        if (Config.getInt(CONFIGIDX.SOUND) == 0) MAIN_SOUND.Instance.mute(true);
        else MAIN_SOUND.Instance.mute(false);

        SetUsePay(false);
	// The special pay mode needs the fixed partner id and a customize block whose first integer is
	// 1. Null and empty checks come before index 0 is read, so a partner without customize data
	// falls to the normal path without an exception.
	if((gPTBuffer.partnerID.Equals("zendetor@id")) &&
		gPTBuffer.customize != null && gPTBuffer.customize.lINTEGERLIST.Count > 0 && gPTBuffer.customize.lINTEGERLIST[0].nVALUE == 1)
	{
		SetUsePay(true);
	}




		// This path hides every payment button, shows the gold and requests shop data, then
		// returns. It therefore skips the nPAYMENT_TYPE reset and the sale banner hiding that end
		// Start.
		if(GetUsePay())
		{
			// Mangopay 일 경우 ==============================//
			ubSMSPay.gameObject.SetActive(false);
			ubPPCard.gameObject.SetActive(false);

			ubChangePayWay.gameObject.SetActive(false);    //!< [20130322] IAP Payout 길이 커짐으로 인해서 무조성 버튼 사용 하지 않음.
			// =============================================//
			
			SetGoldMoney( gPTBuffer.nCommonRefUserGold );
			StoreSocketProcess.Instance.PP_StoreInfo();
			return;
		}
		else
		{
			// Outside the national country code, iOS always uses in-app purchases and has no
			// choice of payment mode.
			if (gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE) == false && gPTBuffer.isPlatformIOS() == true)
 		   {
 		       ubSMSPay.gameObject.SetActive(false);
 		       ubPPCard.gameObject.SetActive(false);

 		       bIsIAPStart = true;
 		       ubChangePayWay.gameObject.SetActive(false);    //!< [20130322] IAP Payout 길이 커짐으로 인해서 무조성 버튼 사용 하지 않음.
 		   }
			// 안드로이드 IAB <20130604>.
			else if(gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE) == false && gPTBuffer.isPlatformAndroid() == true && (gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV < 10))
			{
				ubSMSPay.gameObject.SetActive(false);
				ubPPCard.gameObject.SetActive(false);
				bIsIABStart = true;
				ubChangePayWay.gameObject.SetActive(false);    //!< [20130322] IAP Payout 길이 커짐으로 인해서 무조성 버튼 사용 하지 않음.
			}
		
			else if (gPTBuffer.isPlatformFBWeb())
			{
				if (bIsFBStart)
				{
					// 지역 결제 : 캐시 충전
					ubSMSPay.gameObject.SetActive(false);

					ubPPCard.gameObject.SetActive(true);
					ubPPCard.GetComponentInChildren<UISprite>().spriteName = "change_localpay";
					ubPPCard.GetComponentInChildren<UILabel>().text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_LOCAL);

					ubChangePayWay.gameObject.SetActive(false);
				}
				else
				{
					// 페이스북 결제 : 골드 결제

					ubSMSPay.gameObject.SetActive(false);

					ubPPCard.gameObject.SetActive(true);

					ubChangePayWay.gameObject.SetActive(true);
					ulBtnChangePayWay.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_INAPP);     // 인앱 지불
                	usChangePayWay.spriteName = "b_fbcredit";
				}
			}
			// 결제수단 사용여부 체크
			else if (gPTBuffer.bPaymentSelectUsing == false || gPTBuffer.isPlatformWeb())
			{
                //PC
				// IAP 인지 체크 (PC 웹/모바일 에서는 인앱 결제가 아님)
                if (gPTBuffer.isPlatformIOS() && gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE) == false)
                {
                    ubSMSPay.gameObject.SetActive(false);
                    ubPPCard.gameObject.SetActive(false);

                    bIsIAPStart = true;
                }
                // IAB 인지 체크 (PC 웹/모바일 에서는 인앱 결제가 아님)
                if (gPTBuffer.isPlatformAndroid() && gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE) == false)
                {
                    ubSMSPay.gameObject.SetActive(false);
                    ubPPCard.gameObject.SetActive(false);

                    bIsIABStart = true;
                }
				ubChangePayWay.gameObject.SetActive(false);    //!< [20130322] IAP Payout 길이 커짐으로 인해서 무조성 버튼 사용 하지 않음.
			}
			else if (gPTBuffer.bPaymentSelectUsing && gPTBuffer.isPlatformMobile())
			{
				// A value other than -1 means a choice was just made before a reload. With -1, the
				// saved PAYMENT_TYPE config decides instead.
				if (nPAYMENT_TYPE != -1)
				{
					if (nPAYMENT_TYPE == 1)
					{
						// 지역 결제
                        if (gPTBuffer.isPlatformAndroid())
                        {
                            bIsIABStart = true;
                        }
                        if (gPTBuffer.isPlatformIOS())
                        {
                            bIsIAPStart = true;
                        }

                        ubPPCard.gameObject.SetActive(true);
						ulBtnChangePayWay.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_LOCAL); // 지역 지불
                    	usChangePayWay.spriteName = "change_localpay";
					}
					else
					{// 0
						// IAP / IAB
						ulBtnChangePayWay.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_INAPP);
                    	usChangePayWay.spriteName = "change_inapppay";
					}
				}
				else
				{
					if (Config.getInt(CONFIGIDX.PAYMENT_TYPE) == 1)
					{
						// 지역 결제

                        if (gPTBuffer.isPlatformAndroid())
                        {
                            bIsIABStart = true;
                        }
                        if (gPTBuffer.isPlatformIOS())
                        {
                            bIsIAPStart = true;
                        }

                        ubPPCard.gameObject.SetActive(true);
						ulBtnChangePayWay.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_LOCAL);
                    	usChangePayWay.spriteName = "change_localpay";
					}
					else
					{
						// IAP / IAB
						ulBtnChangePayWay.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_INAPP);
                    	usChangePayWay.spriteName = "change_inapppay";
					}
				}
			}
			
			// 웹 : 결제수단 변경 버튼 숨기기 
	        if (!(gPTBuffer.isPlatformMobile() || gPTBuffer.isPlatformFBWeb()))
	        {
	            ubChangePayWay.gameObject.SetActive(false);
	        }
	        
			ubSMSPay.gameObject.SetActive(false);     //!< SMS 결제 비노출
			
	        // The shop list is not built here. It is built when UpdateShopInfo later receives shop
	        // data.
	        SetGoldMoney( gPTBuffer.nCommonRefUserGold );
	        StoreSocketProcess.Instance.PP_StoreInfo();
			
			// [20130604] 결제 수단 클릭시 결제 수단에 맞게 버튼이 선택되도록 수정함.
			if ( nPAYMENT_TYPE != -1 )
	        {
	            // 0:IAP/IAB, 1:PGWeb 
	            if (nPAYMENT_TYPE == 1)
	            {
					// 지역 결제
	                usChangePayWay.spriteName = "change_localpay";
	                ulBtnChangePayWay.text = ulBtnChangePayWay.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_LOCAL);
	            }
	            else
	            {
					// IAP / IAB
	                usChangePayWay.spriteName = "icon_credit_android";
	                ulBtnChangePayWay.text = "Google Play";
	            }
	        }
	        else
	        {
	            if (nPAYMENT_TYPE == 1)
	            {
					// 지역 결제
	                usChangePayWay.spriteName = "change_localpay";
	                ulBtnChangePayWay.text = ulBtnChangePayWay.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_LOCAL);
	            }
	            else
	            {
					// IAP / IAB
	                usChangePayWay.spriteName = "icon_credit_android";
	                ulBtnChangePayWay.text = "Google Play";
	            }
	        }

	        // 세션 종료 : Scene 전환시
	        if (nPAYMENT_TYPE != -1)
	        {
	            nPAYMENT_TYPE = -1;
	        }
		}
		

	m_objSale.SetActive(false);

    }
    
    //! [20130309] SceneStore 문구 변경
    private void SetUIText()
    {
        // 타이틀
        if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
        {
            // Indonesian uses its own title sprite, and every other language uses the default one.
            usSceneTitle.spriteName = "t_shop_i";
        }
        else
        {
            usSceneTitle.spriteName = "t_shop";
        }
        // Resizes the sprite to its native pixel size, because the two title sprites can differ in
        // size.
        usSceneTitle.MakePixelPerfect();    //!< [20130308] Window 스프라이트 Pixel perfect 지원
        
        // Web
        ulBtnPPCard.text = LTEXTUI.get(LTEXTUIIDX.STORE_B_PPCARD);
    }
		
	/// <summary>
	/// Works only in the special pay mode. It shows a loading circle and sets a real-time deadline
	/// `time` seconds ahead. For example, time 2 at realtime 100 makes Update call
	/// PP_RefreshMiniUserInfo on the first frame after 102.
	/// </summary>
	public void lateMoneyRefresh(float time)
	{
		if(!GetUsePay())return;

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		fLateMoneyRefreshTime = Time.realtimeSinceStartup + time;
	}

    /// <summary>
    /// Each frame this advances the clock, fires any due delayed refresh, handles the back key,
    /// handles finished webShop requests and steps both purchase machines.
    /// </summary>
    void    Update()
    {
        fSysTime += Time.deltaTime;

		// The deadline goes back to 0 before the call, so the refresh fires once per
		// lateMoneyRefresh.
		if (fLateMoneyRefreshTime != 0.0f && fLateMoneyRefreshTime < Time.realtimeSinceStartup)
		{
			fLateMoneyRefreshTime = 0.0f;
			StoreSocketProcess.Instance.PP_RefreshMiniUserInfo();
		}
		
        // Escape is also what Unity reports for the Android back button, so both lead to OnBack.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnBack();
        }

        // A result is taken only when webShop has set both its start and end flags. Both flags are
        // cleared first, so each result is handled once.
        if(webShop.Instance.oncashStart && webShop.Instance.oncashEnd)
        {
            webShop.Instance.oncashStart = false;
            webShop.Instance.oncashEnd = false;

            UpdateCashCheck();
        }

        if (webShop.Instance.buygoldStart && webShop.Instance.buygoldEnd)
        {
            webShop.Instance.buygoldStart = false;
            webShop.Instance.buygoldEnd = false;

            UpdateGoldCheck();
        }

        // Both machines run every frame, but each returns early unless its own mode flag was set
        // in Start.
        ProcessIAP();

        //!< Android IAB.
        ProcessIAB();

    }

    /// <summary>
    /// Steps the iOS flow by reading StoreKitEventListener.IAPEvent. Each handled event is set back
    /// to NONE, so the same event is not handled again on the next frame.
    /// </summary>
    private void ProcessIAP()
    {
        

        // This status-clear check also exists in ProcessIAB. Whichever runs first empties the
        // label and sets the deadline to 0, which stops the second one.
        if (fIAPStateClearTime != 0.0f && fIAPStateClearTime < fSysTime)
        {
            if (ulIAPState != null)
            {
                ulIAPState.text = string.Empty;
            }
            fIAPStateClearTime = 0.0f;
        }
        
        if (!bIsIAPStart)
            return;

        if (eIAPStep == IAP_STEP.NONE)
            return;

        else if (eIAPStep == IAP_STEP.IAP_PRODUCT_DATA_WAIT)
        {
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_PRODUCT_DATA_FAIL)
            {
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                PANEL_BuyProgress.Instance.Show();
                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_REC_ITEMLIST));           //!< IDS_S786_T129 아이템 목록 수신에 실패했습니다.
                PANEL_BuyProgress.Instance.Hide();
                bReadyIAPProduct = false;

                PANLoading.Instance.EnableWindow(false);
            }
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_PRODUCT_DATA_SUCCESS)
            {
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                // Product data arrived, so the flow parks in PENDING_TRANSACTION_CHECK. That step
                // has an empty body here, and nothing in this class moves the flow on from it.
                eIAPStep = IAP_STEP.PENDING_TRANSACTION_CHECK;
                bReadyIAPProduct = true;

                PANLoading.Instance.EnableWindow(false);
            }
        }
        else if (eIAPStep == IAP_STEP.PENDING_TRANSACTION_CHECK)
        {
        }
        else if (eIAPStep == IAP_STEP.IAP_PURCHASE_RESULT_WAIT)
        {
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_ITEM_PURCHASE_SUCCESS)      // 구매 성공 리턴
            {
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_SUCCESS_PURCHASE));        //!< IDS_S786_T141 아이템 구매를 성공했습니다.
            }
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_ITEM_PURCHASE_FAIL)      // 구매 실패 리턴
            {
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_PURCHASE));        //!< IDS_S786_T143 아이템 구매에 실패했습니다. 다시 시도해 주세요.
                PANEL_BuyProgress.Instance.Hide();
            }
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_ITEM_PURCHASE_CANCEL)    // 구매 취소 리턴
            {
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_CANCELLED_PURCHASE));      //!< IDS_S786_T145 아이템 구매를 취소했습니다.
                PANEL_BuyProgress.Instance.Hide();
            }
        }
        else if (eIAPStep == IAP_STEP.IAP_SAVELOG_REQ_WAIT)
        {
            // Moves on when the log save reports success or when fSaveLogWaitTime has passed. That
            // deadline is shared with the Android flow; while it is 0, only the success event can
            // move on.
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_SAVELOG_SUCCESS ||
                (fSaveLogWaitTime != 0.0f && fSaveLogWaitTime < fSysTime))
            {
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                fSaveLogWaitTime = 0.0f;

                // [20130816] 로그 처리 후 영수증 확인 대기.
                eIAPStep = IAP_STEP.ONSMART_RECEIPT_VALID_WAIT;
                // Allows 60 seconds of fSysTime for the receipt check before the timeout branch
                // ends the flow.
                fOnsmartConfirmTime = fSysTime + 60f; //<- 60초.

            }
        }
        else if (eIAPStep == IAP_STEP.ONSMART_RECEIPT_VALID_WAIT)
        {
            // 영수증 유효성 체크 실패
            if (fOnsmartConfirmTime != 0.0f && fOnsmartConfirmTime < fSysTime)
            {
                fOnsmartConfirmTime = 0.0f;

                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                // Timeout.
                PANEL_BuyProgress.Instance.Hide();

                // [20130521] 웹 호출 끝.
                JavaCallTest.Instance.JavaWebPageClose(string.Empty);
            }
            // 영수증 유효성 체크 통신 성공
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_ONSMART_VALIDATION_SUCCESS)
            {
                fOnsmartConfirmTime = 0.0f;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_SUCCESS_CONFIRM_RECEIPT_ONSMART));    //!< IDS_S786_T258 영수증을 확인 하였습니다.
                PANEL_BuyProgress.Instance.Hide();

                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                // 소켓 통신으로 변경된 유저 정보 갱신
                StoreSocketProcess.Instance.PP_RefreshMiniUserInfo();
                
                //!< [20130128] 하나의 아이템 결제로 검증이 모두 완료되지 않은 요청이 존재하면, 해당 요청을 계속 요청합니다.
                eIAPStep = IAP_STEP.PENDING_TRANSACTION_CHECK;


            }
            // 영수증 유효성 체크 통신 실패. 영수증 무효.
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_ONSMART_VALIDATION_FAIL)
            {
                fOnsmartConfirmTime = 0.0f;

                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;

                // 영수증 확인에 실패했습니다.
                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_CONFIRM_RECEIPT));              //!< IDS_S786_T259 영수증 확인에 실패했습니다.
                PANEL_BuyProgress.Instance.Hide();

            }
            // 영수증 유효성 체크 통신 이미 처리된 영수증
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_ONSMART_VALIDATION_ALREADY)
            {
                fOnsmartConfirmTime = 0.0f;

                // <!-- 영수증 조회가 지연되는 경우 10023 결제중 응답 반환 -->
                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_ALREADY_CONFIRM_RECEIPT));          //!< IDS_S786_T261 이미 영수증 확인 처리된 요청입니다.
                PANEL_BuyProgress.Instance.Hide();
                
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;
                
                //!< [20130128] 하나의 아이템 결제로 검증이 모두 완료되지 않은 요청이 존재하면, 해당 요청을 계속 요청합니다.
                eIAPStep = IAP_STEP.PENDING_TRANSACTION_CHECK;
            }
            
            // This result shows the same already-confirmed message but ends at NONE, unlike the
            // ALREADY case above, which goes back to the pending check.
            if (StoreKitEventListener.IAPEvent == IAP_EVENT.EVENT_ONSMART_VALIDATION_RECEIVED)
            {
                fOnsmartConfirmTime = 0.0f;

                // <!-- 영수증 조회가 지연되는 경우 10023 결과 수신 -->
                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_ALREADY_CONFIRM_RECEIPT));          //!< IDS_S786_T260 이미 영수증 확인 요청한 영수증입니다.
                PANEL_BuyProgress.Instance.Hide();
                
                StoreKitEventListener.IAPEvent = IAP_EVENT.NONE;
                eIAPStep = IAP_STEP.NONE;
            }
        }
    }

    //! Android IAB 결제 단계 처리.
    private void ProcessIAB()
    {
        // Clears the status label once its 5-second deadline on fSysTime passes, using the same
        // check as ProcessIAP.
        if (fIAPStateClearTime != 0.0f && fIAPStateClearTime < fSysTime)
        {
            if (ulIAPState != null)
            {
                ulIAPState.text = string.Empty;
            }
            fIAPStateClearTime = 0.0f;
        }

        // Steps the Android billing flow from GoogleIABEventListener.IABEvent. The order is setup,
        // inventory query, pending-purchase check, purchase result, log save, web receipt
        // confirmation, then consumption. Consuming a purchase loops back to the pending check, so
        // stored purchases are handled one after another.
        if (!bIsIABStart)
            return;

        if (eIABStep == IAB_STEP.NONE)
            return;

        else if (eIABStep == IAB_STEP.IAB_INIT_WAIT)
        {
            // 결제 초기화 성공
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_BILLING_SUPPORTED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;
                bReadyIABBilling = true;

                // 상품 목록 조회
                eIABStep = IAB_STEP.IAB_QUERY_INVENTORY_WAIT;
                // Show filled lIABProductIdList before it called GoogleIAB.init, so the inventory
                // query sees every product row.
                string[] aryProductId = lIABProductIdList.ToArray();
                GoogleIAB.queryInventory(aryProductId);

                PANLoading.Instance.EnableWindow(false);
            }
            // 결제 초기화 실패
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_BILLING_NOT_SUPPORTED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                PANLoading.Instance.EnableWindow(false);
                bReadyIABBilling = false;

                PANEL_BuyProgress.Instance.Show();
                PANEL_BuyProgress.Instance.AddMsg("Failed to initialize In App Billing.");
                PANEL_BuyProgress.Instance.Hide();
            }
        }
        else if (eIABStep == IAB_STEP.IAB_QUERY_INVENTORY_WAIT)
        {
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_QUERY_INVENTORY_SUCCEEDED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                // 보류 중인 결제가 있으면 서버에 확인 요청
                if (GoogleIABEventListener.purchasesList.Count > 0)
                {
                    eIABStep = IAB_STEP.IAB_PENDING_BILLING_REQ_WAIT;
                    lIABPendingOrderid.Clear();

                    foreach (GooglePurchase pendingPurchase in GoogleIABEventListener.purchasesList)
                    {
                        // Keeps the part after the first dot. For example, "x.123" gives "123",
                        // and "ab.cd.ef" gives "cd". An order id without a dot adds nothing to the
                        // list.
                        string[] aryValue = pendingPurchase.orderId.Split('.');
                        if (aryValue.Length > 1)
                        {
                            stINFO_STRING pendingOrderId = new stINFO_STRING();
                            pendingOrderId.szVALUE = aryValue[1];
                            lIABPendingOrderid.Add(pendingOrderId);
                        }
                    }

                    StoreSocketProcess.Instance.PP_IABPendingCheck();
                }
            }
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_QUERY_INVENTORY_FAILED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;
                bReadyIABBilling = false;

                PANEL_BuyProgress.Instance.Show();
                PANEL_BuyProgress.Instance.AddMsg("Failed to load inventory.");
                PANEL_BuyProgress.Instance.Hide();
            }
        }
        else if (eIABStep == IAB_STEP.IAB_PENDING_BILLING_CONSUME_REQ)
        {
            if (!PANLoading.Instance.gameObject.activeSelf)
            {
                PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
            }

            GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
            eIABStep = IAB_STEP.NONE;

            if (lNeedConsumePurchase.Count <= 0)
            {
                // 소비할 상품이 없으면 남은 보류 결제 처리
                if (GoogleIABEventListener.purchasesList.Count > 0)
                {
                    eIABStep = IAB_STEP.IAB_PENDING_BILLING_CHECK;
                    PANEL_BuyProgress.Instance.Show();
                    PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_START_PENDING_PUR));
                }
                else
                {
                    PANLoading.Instance.EnableWindow(false);
                }
            }
            else
            {
                eIABStep = IAB_STEP.IAB_PENDING_BILLING_CONSUME_WAIT;
                // Consumes by product id; CONSUME_WAIT then waits for the result event.
                GoogleIAB.consumeProduct(lNeedConsumePurchase[0].productId);
            }
        }
        else if (eIABStep == IAB_STEP.IAB_PENDING_BILLING_CONSUME_WAIT)
        {
            // Success and failure both drop the head and return to CONSUME_REQ, so a failed
            // consume is not retried here. For example, a queue of two takes two consume round
            // trips before the pending check.
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_PURCHASE_SUCCEEDED ||
                GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_PURCHASE_FAILED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                if (lNeedConsumePurchase.Count > 0)
                {
                    lNeedConsumePurchase.RemoveAt(0);
                }

                eIABStep = IAB_STEP.IAB_PENDING_BILLING_CONSUME_REQ;
            }
        }
        else if (eIABStep == IAB_STEP.IAB_PENDING_BILLING_CHECK)
        {
            if (GoogleIABEventListener.purchasesList.Count > 0)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                // 첫 번째 보류 결제를 구매 성공으로 처리
                curIABpurchase = GoogleIABEventListener.purchasesList[0];
                GoogleIABEventListener.curPurchase = curIABpurchase;

                PANEL_BuyProgress.Instance.Show();
                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_START_PENDING_PUR));

                eIABStep = IAB_STEP.IAB_PURCHASE_RESULT_WAIT;
                GoogleIABEventListener.IABEvent = IAB_EVENT.EVENT_PURCHASE_SUCCEEDED;
            }
            else
            {
                // No stored purchases remain, so the flow stops and hides the progress panel.
                eIABStep = IAB_STEP.NONE;
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                PANEL_BuyProgress.Instance.Hide();
            }
        }
        else if (eIABStep == IAB_STEP.IAB_PURCHASE_RESULT_WAIT)
        {
            // 구매 성공 리턴
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_PURCHASE_SUCCEEDED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                curIABpurchase = GoogleIABEventListener.curPurchase;
                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_SUCCESS_PURCHASE));

                // 결제 로그 데이터
                szLogPlatform = "AND";
                // The log keeps only the part after the first dot, or the whole id if it has no
                // dot. For example, "a.b.c" logs "b".
                string[] aryOrderId = curIABpurchase.orderId.Split('.');
                if (aryOrderId.Length > 1)
                {
                    szLogOrderid = aryOrderId[1];
                }
                else
                {
                    szLogOrderid = curIABpurchase.orderId;
                }
                szLogPackage = curIABpurchase.packageName;
                szLogProductid = curIABpurchase.productId;
                szLogProductToken = curIABpurchase.purchaseToken;

                eIABStep = IAB_STEP.IAB_SAVELOG_REQ_WAIT;
                // Gives the log save 30 seconds of fSysTime. The next step also moves on when this
                // passes, so a lost log reply does not block receipt confirmation.
                fSaveLogWaitTime = fSysTime + 30f;
                StoreSocketProcess.Instance.PP_SaveInAppLog();
            }
            // 구매 실패 리턴
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_PURCHASE_FAILED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_PURCHASE));
                PANEL_BuyProgress.Instance.Hide();
            }
        }
        else if (eIABStep == IAB_STEP.IAB_SAVELOG_REQ_WAIT)
        {
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_SAVELOG_SUCCESS ||
                (fSaveLogWaitTime != 0.0f && fSaveLogWaitTime < fSysTime))
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                fSaveLogWaitTime = 0.0f;

                // 웹으로 영수증 확인 요청 (화면 비노출)
                eIABStep = IAB_STEP.ONSMART_RECEIPT_VALID_WAIT;
                // Each value is escaped with EscapeQueryValue before it goes into the query
                // string. The sid is gPTBuffer.szLoginPW, the same value UpdateShopInfo passes to
                // Show as the webShop session id.
                string confirmUrl = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_IAB_CONFIRM) + "?orderId={0}&package={1}&productid={2}&product_token={3}&sid={4}",
                    EscapeQueryValue(curIABpurchase.orderId), EscapeQueryValue(curIABpurchase.packageName), EscapeQueryValue(curIABpurchase.productId),
                    EscapeQueryValue(curIABpurchase.purchaseToken), EscapeQueryValue(gPTBuffer.szLoginPW));
                JavaCallTest.Instance.JavaOpenWeb(confirmUrl);
                // The confirm page is opened through the plugin and kept hidden, and its answer is
                // waited for as a validation event.
                JavaCallTest.Instance.JavaWebShow(false);

                // Allows the web receipt check 30 seconds of fSysTime.
                fOnsmartConfirmTime = fSysTime + 30f;
            }
        }
        else if (eIABStep == IAB_STEP.ONSMART_RECEIPT_VALID_WAIT)
        {
            // 영수증 확인 시간 초과
            if (fOnsmartConfirmTime != 0.0f && fOnsmartConfirmTime < fSysTime)
            {
                fOnsmartConfirmTime = 0.0f;

                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_CONFIRM_REQTIME_DELAYED));
                PANEL_BuyProgress.Instance.Hide();

                JavaCallTest.Instance.JavaWebPageClose(string.Empty);

                // 보류 목록에 없으면 추가
                GooglePurchase savedPurchase = null;
                // Equal order ids count as duplicates, so one purchase is never stored twice.
                foreach (GooglePurchase pendingPurchase in GoogleIABEventListener.purchasesList)
                {
                    if (pendingPurchase.orderId.Equals(curIABpurchase.orderId))
                        savedPurchase = pendingPurchase;
                }
                if (savedPurchase == null)
                {
                    GoogleIABEventListener.purchasesList.Add(curIABpurchase);
                }

                nPAYMENT_TYPE = 1;
                Application.LoadLevel("SCStore");
            }
            // 영수증 확인 성공 : 상품 소비
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_ONSMART_VALIDATION_SUCCESS)
            {
                fOnsmartConfirmTime = 0.0f;

                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                eIABStep = IAB_STEP.IAB_CONSUME_RESULT_WAIT;
                GoogleIAB.consumeProduct(curIABpurchase.productId);
            }
            // 영수증 확인 실패
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_ONSMART_VALIDATION_FAIL)
            {
                fOnsmartConfirmTime = 0.0f;

                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_CONFIRM_RECEIPT));
                PANEL_BuyProgress.Instance.Hide();

                GooglePurchase savedPurchase = null;
                foreach (GooglePurchase pendingPurchase in GoogleIABEventListener.purchasesList)
                {
                    if (pendingPurchase.orderId.Equals(curIABpurchase.orderId))
                        savedPurchase = pendingPurchase;
                }
                if (savedPurchase == null)
                {
                    GoogleIABEventListener.purchasesList.Add(curIABpurchase);
                }
            }
            // 이미 처리된 영수증 : 상품 소비
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_ONSMART_VALIDATION_ALREADY)
            {
                fOnsmartConfirmTime = 0.0f;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_ALREADY_CONFIRM_RECEIPT));

                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                eIABStep = IAB_STEP.IAB_CONSUME_RESULT_WAIT;
                GoogleIAB.consumeProduct(curIABpurchase.productId);
            }
            // 유저 정보 오류
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_ONSMART_VALIDATION_USERINFO_ERR)
            {
                fOnsmartConfirmTime = 0.0f;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_ERR_USERINFO));
                PANEL_BuyProgress.Instance.Hide();

                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                GooglePurchase savedPurchase = null;
                foreach (GooglePurchase pendingPurchase in GoogleIABEventListener.purchasesList)
                {
                    if (pendingPurchase.orderId.Equals(curIABpurchase.orderId))
                        savedPurchase = pendingPurchase;
                }
                if (savedPurchase == null)
                {
                    GoogleIABEventListener.purchasesList.Add(curIABpurchase);
                }
            }
        }
        else if (eIABStep == IAB_STEP.IAB_CONSUME_RESULT_WAIT)
        {
            // 소비 성공 : 보류 목록에서 제거
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_PURCHASE_SUCCEEDED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_SUCCESS_CONFIRM_RECEIPT_ONSMART));

                curIABpurchase = GoogleIABEventListener.curPurchase;
                GooglePurchase consumedPurchase = null;
                foreach (GooglePurchase pendingPurchase in GoogleIABEventListener.purchasesList)
                {
                    if (pendingPurchase.orderId.Equals(curIABpurchase.orderId))
                        consumedPurchase = pendingPurchase;
                }
                if (consumedPurchase != null)
                {
                    GoogleIABEventListener.purchasesList.Remove(consumedPurchase);
                }

                PANEL_BuyProgress.Instance.Hide();

                // 소켓 통신으로 변경된 유저 정보 갱신
                StoreSocketProcess.Instance.PP_RefreshMiniUserInfo();

                // 남은 보류 결제 확인
                eIABStep = IAB_STEP.IAB_PENDING_BILLING_CHECK;
            }
            // A failed consume ends the flow. Any stored copy of the purchase remains for the next
            // pending check.
            if (GoogleIABEventListener.IABEvent == IAB_EVENT.EVENT_PURCHASE_FAILED)
            {
                GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                eIABStep = IAB_STEP.NONE;

                PANEL_BuyProgress.Instance.AddMsg(LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_CONFIRM_RECEIPT));
                PANEL_BuyProgress.Instance.Hide();
            }
        }
    }

    // 보유 캐시 조회 결과
    private void UpdateCashCheck()
    {
        // A getOnCashOK value of 1 means the lookup worked. The balance is then kept for OnITEM's
        // price checks and shown in the cash label.
        if (webShop.Instance.getOnCashOK == 1)
        {
            nGetOnCashCnt = 0;
            PANLoading.Instance.EnableWindow(false);

            lMyOnCash = webShop.Instance.OnCash;
            ulOncash.text = gPTBuffer.GetMoneyString(lMyOnCash);
            Debug.Log(webShop.Instance.OnCash.ToString());
        }
        else
        {
            PANLoading.Instance.EnableWindow(false);

            // 3회 넘게 실패하면 메인으로
            nGetOnCashCnt++;
            // Retries until the fourth straight failure. For example, failures 1 to 3 each request
            // the cash again, and failure 4 raises the count to 4, sets bGetOncashFailed and goes
            // to the main home scene.
            if (nGetOnCashCnt > 3)
            {
                gPTBuffer.bGetOncashFailed = true;
                gPTBuffer.SceneMainHome();
                return;
            }
            // The retry's result comes back through the same webShop flags that Update polls.
            webShop.Instance.Get_OnCash();
        }
    }

    // 골드 구매 결과
    private void UpdateGoldCheck()
    {
        // A buyOK value of 1 means a result arrived, and buyResult then picks the message. Code 0
        // and codes 101 to 106 each have their own text, and any other code uses the default text.
        if (webShop.Instance.buyOK == 1)
        {
            string resultMsg = string.Empty;
            switch (webShop.Instance.buyResult)
            {
                case 0:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYSUCCESS);
                    break;
                case 101:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_101);
                    break;
                case 102:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_102);
                    break;
                case 103:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_103);
                    break;
                case 104:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_104);
                    break;
                case 105:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_105);
                    break;
                case 106:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_106);
                    break;
                default:
                    resultMsg = LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYRESULT_DEFAULT);
                    break;
            }

            PANLoading.Instance.EnableWindow(false);
            PANMsgBox.Instance.MessageBox(string.Empty, resultMsg);

            // After any buy result, both the socket user info and the web cash balance are fetched
            // again, so gold and cash stay current.
            StoreSocketProcess.Instance.PP_RefreshMiniUserInfo();
            webShop.Instance.Get_OnCash();
            Debug.Log(webShop.Instance.OnCash.ToString());
        }
        else
        {
            PANLoading.Instance.EnableWindow(false);
            // No result arrived, so only a server error box is shown and nothing is refreshed.
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
        }
    }

    /// <summary>
    /// Clears the retry count and all four webShop flags before requesting the cash, so a result
    /// left from an earlier request is not handled as this one.
    /// </summary>
    public void RefreshCashGold()
    {
        nGetOnCashCnt = 0;

        webShop.Instance.oncashStart = false;
        webShop.Instance.oncashEnd = false;
        webShop.Instance.buygoldStart = false;
        webShop.Instance.buygoldEnd = false;

        webShop.Instance.Get_OnCash();
    }
	
    /// <summary>
    /// Appends a line and rebuilds the whole label each time. The list holds at most 9 lines: at 8
    /// or fewer a line is added, and at 9 the oldest is dropped first. Nothing happens when the
    /// label is missing.
    /// </summary>
    public void SetIAPState(string msg)
    {
        if (ulIAPState != null)
        {
            ulIAPState.text = string.Empty;
            if (lIAPStatemsg.Count < 9) // 8라인만 출력하도록 함
            {
                lIAPStatemsg.Add(msg);
                for (int i = 0; i < lIAPStatemsg.Count; i++)
                {
                    ulIAPState.text += lIAPStatemsg[i] + "\n";
                }
            }
            else
            {
                lIAPStatemsg.RemoveAt(0);
                lIAPStatemsg.Add(msg);
                for (int i = 0; i < lIAPStatemsg.Count; i++)
                {
                    ulIAPState.text += lIAPStatemsg[i] + "\n";
                }
            }
        }
    }

    /// <summary>
    /// Empties the stored lines now. The label text stays for 5 more seconds of fSysTime, until a
    /// step machine empties it.
    /// </summary>
    public void SetIAPStateClear()
    {
        lIAPStatemsg.Clear();
        fIAPStateClearTime = fSysTime + 5.0f;
    }

    public void SendTransactionId(string id)
    {
        StoreSocketProcess.Instance.PP_SaveTransaction(1, id);
    }

    /// <summary>
    /// Shows the user's gold, passes the login and session ids to webShop, then builds one grid row
    /// per item of the mode's type. Branches are tried in order: special pay, iOS, Android billing,
    /// FB start, then web cash.
    /// </summary>
    private void Show(List<stINFO_GOLDITEMSALE> stItem, string szWebId)
    {
        long    curWon      = gPTBuffer.__INT64(this.INFO.nHGOLD, this.INFO.nLGOLD);

        // Splits the stored gold by 100. For example, 523 shows gold 5 and silver 23, and 45 hides
        // gold and shows silver 45. 1234567 gives 12345, which is at least 10000, so only the
        // silver label shows 12345, in yellow with the i_gold sprite.
        long    curWonLong  = curWon/100;
        long    curWonShort = curWon%100;

        if (curWonLong < 10000)
        {
            if (curWonLong > 0)
            {
                ulGold.text = gPTBuffer.GetMoneyString(curWonLong);
                ulGold.enabled = true;
                usGoldMark.enabled = true;

                ulSilver.text = curWonShort.ToString();
                ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
                usSilverMark.spriteName = "i_silver";
                ulSilver.enabled = true;
                usSilverMark.enabled = true;
            }
            else
            {
                ulGold.enabled = false;
                usGoldMark.enabled = false;

                ulSilver.text = curWonShort.ToString();
                ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
                usSilverMark.spriteName = "i_silver";
                ulSilver.enabled = true;
                usSilverMark.enabled = true;
            }
        }
        else
        {
            ulGold.enabled = false;
            usGoldMark.enabled = false;

            ulSilver.text = gPTBuffer.GetMoneyString(curWonLong);
            ulSilver.color = new Color(1f, 204f/255f, 0f, 1f);
            usSilverMark.spriteName = "i_gold";
            ulSilver.enabled = true;
            usSilverMark.enabled = true;
        }

        webShop.Instance.userID = gPTBuffer.szLoginID;
        webShop.Instance.sessionID = szWebId;

        Debug.Log("Store Item.Count : " + stItem.Count.ToString());

		// This mode lists only MANGOCASH items and hides the cash balance.
		if(GetUsePay()) // Mangopay의 캐시, 골드는 틀린 부분이 있으므로 여기서 전체를 담당하는 것으로..
		{
			// 현금까지만 리스트UP하고, 나머지는 비활성하자..
            ulOncash.enabled = false;
            usOncashMark.enabled = false;

			for (int i = 0; i < stItem.Count; i++)
            {
				if(stItem[i].nITEMTYPE != (int)ITEM_TYPE.MANGOCASH)continue;
			
                GameObject newObj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
                newObj.transform.localPosition = new Vector3(newObj.transform.localPosition.x, newObj.transform.localPosition.y, -1.0f);

                ITEM_ITEM item = newObj.GetComponent<ITEM_ITEM>();
                item._nGoldHi = stItem[i].nHGOLD;
                item._nGoldLo = stItem[i].nLGOLD;
                item._nOnCash = stItem[i].nONCASH;
                item._szCode = stItem[i].szCODE;
                lIABProductIdList.Add("g" + gPTBuffer.GetGameCode() + item._szCode);

                // The cash price is shown as it stands with an "IDR" prefix, for example 15000 as
                // "IDR15000". The iOS, billing and FB branches divide by 100 and use "$", so 499
                // shows as "$4.99".
                float oncash = (float)item._nOnCash;
                long gold = gPTBuffer.__INT64(stItem[i].nHGOLD, stItem[i].nLGOLD);

                UISprite oncashSprite = newObj.transform.FindChild("K_ONCASH").GetComponent<UISprite>();
                newObj.transform.FindChild("L_GOLD").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(gold / 100);
                newObj.transform.FindChild("K_KIND").GetComponent<UISprite>().enabled = false;

                GameObject objSale = newObj.transform.FindChild("OBJSALE").gameObject;
                UISprite sprSale = objSale.transform.FindChild("SALE_GND").GetComponent<UISprite>();
                if (stItem[i].nISSALE == 1)
                {
                    long oldGold = gPTBuffer.__INT64(stItem[i].nBEFOREGOLD_H, stItem[i].nBEFOREGOLD_L);
                    objSale.SetActive(true);
                    // Each sale row starts its own endless 0.1-second animation through sprites 1
                    // to 7.
                    StartCoroutine(SpriteAni(1, 7, "label_bonus_", sprSale));

                    objSale.transform.FindChild("L_SALE").GetComponent<UILabel>().text = "+ " + stItem[i].nSALEPER + "%";
                    objSale.transform.FindChild("L_MONEY").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(oldGold / 100);
                }
                else
                {
                    objSale.SetActive(false);
                }

                oncashSprite.spriteName = getCoinSprite(gold);
				UnityEngine.Transform cashLabelTransform = newObj.transform.FindChild("L_CASH");
                cashLabelTransform.GetComponent<UILabel>().text = "IDR" + oncash.ToString();
                // Moves the price label 22 units right of where the prefab placed it. The web cash
                // branch does not move it.
                cashLabelTransform.localPosition = new Vector3(cashLabelTransform.localPosition.x + 22f, cashLabelTransform.localPosition.y, cashLabelTransform.localPosition.z);
                // Sends the row's button message to this object, where OnITEM receives the clicked
                // row.
                newObj.GetComponent<UIButtonMessage>().target = gameObject;
            }
            // Counts every entry in the server list, including those skipped above.
            paItemCount = stItem.Count;
            // Lays out the rows just added, because NGUITools.AddChild places each one without
            // arranging the grid.
            ugRoot.Reposition();
		}
		else if (bIsIAPStart)
        {
            ulOncash.enabled = false;
            usOncashMark.enabled = false;

            List<string> lProductId = new List<string>();

            // The banner percent is the highest sale percent among type 0 items, while the rows
            // below are built from type 1 items.
            int nallMaxSampro = 0;
            for (int i = 0; i < stItem.Count; i++)
            {
                if (stItem[i].nITEMTYPE != 0) continue;

                if (stItem[i].nISSALE == 1)
                {
                    if (nallMaxSampro < stItem[i].nSALEPER)
                        nallMaxSampro = stItem[i].nSALEPER;
                }
            }

            for (int i = 0; i < stItem.Count; i++)
            {
                if (stItem[i].nITEMTYPE != 1)    // 골드 상품 = 1
                    continue;
				
                GameObject newObj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
                newObj.transform.localPosition = new Vector3(newObj.transform.localPosition.x, newObj.transform.localPosition.y, -1.0f);

                ITEM_ITEM item = newObj.GetComponent<ITEM_ITEM>();
                item._nGoldHi = stItem[i].nHGOLD;
                item._nGoldLo = stItem[i].nLGOLD;
                item._nOnCash = stItem[i].nONCASH;
                item._szCode = stItem[i].szCODE;
                // iOS product ids start with an upper-case "G"; the billing branches use a
                // lower-case "g".
                lProductId.Add("G" + gPTBuffer.GetGameCode() + item._szCode);

                float oncash = item._nOnCash / 100f;
                long gold = gPTBuffer.__INT64(stItem[i].nHGOLD, stItem[i].nLGOLD);

                UISprite oncashSprite = newObj.transform.FindChild("K_ONCASH").GetComponent<UISprite>();
                newObj.transform.FindChild("L_GOLD").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(gold/100);
                newObj.transform.FindChild("K_KIND").GetComponent<UISprite>().enabled = false;

                GameObject objSale = newObj.transform.FindChild("OBJSALE").gameObject;
                UISprite sprSale = objSale.transform.FindChild("SALE_GND").GetComponent<UISprite>();

                if (stItem[i].nISSALE == 1)
                {
                    long oldGold = gPTBuffer.__INT64(stItem[i].nBEFOREGOLD_H, stItem[i].nBEFOREGOLD_L);
                    objSale.SetActive(true);
                    StartCoroutine(SpriteAni(1, 7, "label_bonus_", sprSale));

                    objSale.transform.FindChild("L_SALE").GetComponent<UILabel>().text = "+ " + stItem[i].nSALEPER + "%";
                    objSale.transform.FindChild("L_MONEY").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(oldGold / 100);
                }
                else
                {
                    objSale.SetActive(false);
                }

                oncashSprite.spriteName = getCoinSprite(gold);
                UnityEngine.Transform cashLabelTransform = newObj.transform.FindChild("L_CASH");
                cashLabelTransform.GetComponent<UILabel>().text = "$" + oncash.ToString();
                cashLabelTransform.localPosition = new Vector3(cashLabelTransform.localPosition.x + 22f, cashLabelTransform.localPosition.y, cashLabelTransform.localPosition.z);
                newObj.GetComponent<UIButtonMessage>().target = gameObject;
            }

            // When payment is ready, the loading circle stays up and the flow waits for product
            // data in ProcessIAP. Otherwise the loading window is hidden.
            if (bReadyIAPPayment)
            {
                PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);

                eIAPStep = IAP_STEP.IAP_PRODUCT_DATA_WAIT;
                string[] aryProductId = lProductId.ToArray();
            }
            else
            {
                PANLoading.Instance.EnableWindow(false);
            }

            if(nallMaxSampro > 0)
            {
                this.m_objSale.SetActive(true);
                this.m_lbSale.text = "+" + nallMaxSampro + "%";
                StartCoroutine(SpriteSaleAni(1, 6, "bonusAni_", m_sprSaleBG));
            }

            paItemCount = stItem.Count;
            ugRoot.Reposition();
        }
        //!< [20130604] IAB BEGIN ==========================//
        else if (bIsIABStart)
        {
            //!< [20130604] UI 비노출.
            ulOncash.enabled = false;
            usOncashMark.enabled = false;
            
            // <!-- IAB 보너스 표시 추가 BEGIN -->
            int nallMaxSampro = 0;
            // The banner again takes the highest sale percent among type 0 items, while this
            // branch lists ITEM_TYPE.IAB rows.
            for (int i = 0; i < stItem.Count; i++)
            {
                if (stItem[i].nITEMTYPE != 0) continue;

                if (stItem[i].nISSALE == 1)
                {
                    if (nallMaxSampro < stItem[i].nSALEPER)
                        nallMaxSampro = stItem[i].nSALEPER;
                }
            }
            // <!-- IAB 보너스 표시 추가 END -->
            
            
            int nItemCount = stItem.Count;
            for (int i = 0; i < nItemCount; i++)
            {
                if (stItem[i].nITEMTYPE != (int)ITEM_TYPE.IAB)    // IAB 상품
                    continue;
                    
                GameObject newObj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
                newObj.transform.localPosition = new Vector3(newObj.transform.localPosition.x, newObj.transform.localPosition.y, -1.0f);

                ITEM_ITEM item = newObj.GetComponent<ITEM_ITEM>();
                item._nGoldHi = stItem[i].nHGOLD;
                item._nGoldLo = stItem[i].nLGOLD;
                item._nOnCash = stItem[i].nONCASH;
                item._szCode = stItem[i].szCODE;
                lIABProductIdList.Add("g" + gPTBuffer.GetGameCode() + item._szCode);

                float oncash = item._nOnCash / 100f;
                long gold = gPTBuffer.__INT64(stItem[i].nHGOLD, stItem[i].nLGOLD);

                UISprite oncashSprite = newObj.transform.FindChild("K_ONCASH").GetComponent<UISprite>();
                newObj.transform.FindChild("L_GOLD").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(gold/100);
                newObj.transform.FindChild("K_KIND").GetComponent<UISprite>().enabled = false;

                // BEGIN [기획변경: 20130517][보너스상품 표시] ==========================================//
                GameObject objSale = newObj.transform.FindChild("OBJSALE").gameObject;
                UISprite sprSale = objSale.transform.FindChild("SALE_GND").GetComponent<UISprite>();

                if (stItem[i].nISSALE == 1)
                {
                    long oldGold = gPTBuffer.__INT64(stItem[i].nBEFOREGOLD_H, stItem[i].nBEFOREGOLD_L);
                    objSale.SetActive(true);
                    StartCoroutine(SpriteAni(1, 7, "label_bonus_", sprSale));

                    objSale.transform.FindChild("L_SALE").GetComponent<UILabel>().text = "+ " + stItem[i].nSALEPER + "%";
                    objSale.transform.FindChild("L_MONEY").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(oldGold / 100);
                }
                else
                {
                    objSale.SetActive(false);   
                }
                // END [기획변경: 20130517][보너스상품 표시] ==========================================//

                oncashSprite.spriteName = getCoinSprite(gold);
                UnityEngine.Transform cashLabelTransform = newObj.transform.FindChild("L_CASH");
                cashLabelTransform.GetComponent<UILabel>().text = "$" + oncash.ToString();
                cashLabelTransform.localPosition = new Vector3(cashLabelTransform.localPosition.x + 22f, cashLabelTransform.localPosition.y, cashLabelTransform.localPosition.z);
                newObj.GetComponent<UIButtonMessage>().target = gameObject;
            }
            
            // 구글 Licence key
            string android_licence = GetIABPublicKey();
            eIABStep = IAB_STEP.IAB_INIT_WAIT;
            GoogleIAB.init(android_licence);
            if(nallMaxSampro > 0)
            {
                this.m_objSale.SetActive(true);
                this.m_lbSale.text = "+" + nallMaxSampro + "%";
                StartCoroutine(SpriteSaleAni(1, 6, "bonusAni_", m_sprSaleBG));
            }
            

            paItemCount = stItem.Count;
            ugRoot.Reposition();
        }
        //!< [20130604] IAB end ==============================//
        else
        {
            // FB start mode lists only type 3 items. It has no bonus banner, and it hides the cash
            // balance.
            if (bIsFBStart)
            {
                ulOncash.enabled = false;
                usOncashMark.enabled = false;
                
                for (int i = 0; i < stItem.Count; i++)
                {
                    
                    if (stItem[i].nITEMTYPE != 3) continue;

                    GameObject newObj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
                    newObj.transform.localPosition = new Vector3(newObj.transform.localPosition.x, newObj.transform.localPosition.y, -1.0f);

                    ITEM_ITEM item = newObj.GetComponent<ITEM_ITEM>();
                    item._nGoldHi = stItem[i].nHGOLD;
                    item._nGoldLo = stItem[i].nLGOLD;
                    item._nOnCash = stItem[i].nONCASH;
                    item._szCode = stItem[i].szCODE;

                    float oncash = item._nOnCash / 100f;
                    long gold = gPTBuffer.__INT64(stItem[i].nHGOLD, stItem[i].nLGOLD);

                    UISprite oncashSprite = newObj.transform.FindChild("K_ONCASH").GetComponent<UISprite>();
                    newObj.transform.FindChild("L_GOLD").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(gold / 100);  // 100골드 단위로 보여줌
                    newObj.transform.FindChild("K_KIND").GetComponent<UISprite>().enabled = false;

	                GameObject objSale = newObj.transform.FindChild("OBJSALE").gameObject;
                    UISprite sprSale = objSale.transform.FindChild("SALE_GND").GetComponent<UISprite>();
                    if (stItem[i].nISSALE == 1)
                    {
                        long oldGold = gPTBuffer.__INT64(stItem[i].nBEFOREGOLD_H, stItem[i].nBEFOREGOLD_L);
                        objSale.SetActive(true);
                        StartCoroutine(SpriteAni(1, 7, "label_bonus_", sprSale));

                        objSale.transform.FindChild("L_SALE").GetComponent<UILabel>().text = "+ " + stItem[i].nSALEPER + "%";
                        objSale.transform.FindChild("L_MONEY").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(oldGold / 100);
                    }
                    else
                    {
                        objSale.SetActive(false);
                    }

                    oncashSprite.spriteName = getCoinSprite(gold);
                    UnityEngine.Transform cashLabelTransform = newObj.transform.FindChild("L_CASH");
                    cashLabelTransform.GetComponent<UILabel>().text = "$" + oncash.ToString();
                    cashLabelTransform.localPosition = new Vector3(cashLabelTransform.localPosition.x + 22f, cashLabelTransform.localPosition.y, cashLabelTransform.localPosition.z);
                    newObj.GetComponent<UIButtonMessage>().target = gameObject;
                }

                paItemCount = stItem.Count;
                ugRoot.Reposition();
            }
            else
            {
                // Web cash mode shows the cash balance and requests it. The banner percent comes
                // from the current platform's in-app item type, while the listed rows are
                // ITEM_TYPE.WEB items.
                ulOncash.enabled = true;
                usOncashMark.enabled = true;

                webShop.Instance.Get_OnCash();

                int         nallMaxSampro = 0;
                if (gPTBuffer.isPlatformAndroid())
                {
                    // 안드로이드 IAB 상품 보너스.
                    for (int i = 0; i < stItem.Count; i++)
                    {
                        if (stItem[i].nITEMTYPE != (int)ITEM_TYPE.IAB) continue;

                        if (stItem[i].nISSALE == 1)
                        {
                            if (nallMaxSampro < stItem[i].nSALEPER)
                                nallMaxSampro = stItem[i].nSALEPER;
                        }
                    }
                }
                else if (gPTBuffer.isPlatformIOS())
                {
                    // iOS
                    for (int i = 0; i < stItem.Count; i++)
                    {
                        if (stItem[i].nITEMTYPE != (int)ITEM_TYPE.IOS) continue;

                        if (stItem[i].nISSALE == 1)
                        {
                            if (nallMaxSampro < stItem[i].nSALEPER)
                                nallMaxSampro = stItem[i].nSALEPER;
                        }
                    }
                }

                for (int i = 0; i < stItem.Count; i++)
                {
                    // Cashitem은 0번.
                    if (stItem[i].nITEMTYPE != (int)ITEM_TYPE.WEB) continue;

                    GameObject newObj = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
                    newObj.transform.localPosition = new Vector3(newObj.transform.localPosition.x, newObj.transform.localPosition.y, -1.0f);

                    ITEM_ITEM item = newObj.GetComponent<ITEM_ITEM>();
                    item._nGoldHi = stItem[i].nHGOLD;
                    item._nGoldLo = stItem[i].nLGOLD;
                    item._nOnCash = stItem[i].nONCASH;
                    item._szCode = stItem[i].szCODE;

                    long gold = gPTBuffer.__INT64(stItem[i].nHGOLD, stItem[i].nLGOLD);

                    UISprite oncashSprite = newObj.transform.FindChild("K_ONCASH").GetComponent<UISprite>();
                    GameObject objSale = newObj.transform.FindChild("OBJSALE").gameObject;
                    UISprite sprSale = objSale.transform.FindChild("SALE_GND").GetComponent<UISprite>();
                    if (stItem[i].nISSALE == 1)
                    {
                        long oldGold = gPTBuffer.__INT64(stItem[i].nBEFOREGOLD_H, stItem[i].nBEFOREGOLD_L);
                        objSale.SetActive(true);
                        StartCoroutine(SpriteAni(1, 7, "label_bonus_", sprSale));

                        objSale.transform.FindChild("L_SALE").GetComponent<UILabel>().text = "+ " + stItem[i].nSALEPER + "%";
                        objSale.transform.FindChild("L_MONEY").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(oldGold / 100);
                    }
                    else
                    {
                        objSale.SetActive(false);
                    }

                    // A row with code "REFILL" shows a fixed sprite and the free-money text
                    // instead of a price, and its gold label is hidden.
                    if (item._szCode.Equals("REFILL")) // 무료 머니 보급(프리 캐시) 이면
                    {
                        oncashSprite.spriteName = "K_ONCASH11";

                        //캐시 구분 출력 비활성 [20130912] ==========//
                        newObj.transform.FindChild("K_KIND").GetComponent<UISprite>().enabled = false; // 캐시 스프라이트 비노출
                        newObj.transform.FindChild("L_CASH").GetComponent<UILabel>().text = LTEXTUI.get(LTEXTUIIDX.STORE_T_FREEMONEY);
                        newObj.transform.FindChild("L_GOLD").GetComponent<UILabel>().enabled = false;  

                    }
                    else // 무료 머니 보급(프리 캐시) 아니면
                    {
                        UnityEngine.Transform goldLabelTransform = newObj.transform.FindChild("L_GOLD");
                        goldLabelTransform.GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(gold / 100);

                        oncashSprite.spriteName = getCoinSprite(gold);
                        UnityEngine.Transform cashLabelTransform = newObj.transform.FindChild("L_CASH");
                        // The price label text comes from gPTBuffer.int_2_char on the raw cash
                        // value. It is not divided by 100.
                        cashLabelTransform.GetComponent<UILabel>().text = gPTBuffer.int_2_char(stItem[i].nONCASH, false, false);

                        if (stItem[i].nISSALE == 1)
                        {
                            long oldGold = gPTBuffer.__INT64(stItem[i].nBEFOREGOLD_H, stItem[i].nBEFOREGOLD_L);
                            objSale.SetActive(true);
                            StartCoroutine(SpriteAni(1, 7, "label_bonus_", sprSale));

                            objSale.transform.FindChild("L_SALE").GetComponent<UILabel>().text = "+ " + stItem[i].nSALEPER + "%";
                            objSale.transform.FindChild("L_MONEY").GetComponent<UILabel>().text = gPTBuffer.GetMoneyString(oldGold / 100);
                        }
                        else
                        {
                            objSale.SetActive(false);
                        }
                    }

                    newObj.GetComponent<UIButtonMessage>().target = gameObject;
                }
                
                if(nallMaxSampro > 0)
                {
                    this.m_objSale.SetActive(true);
                    this.m_lbSale.text = "+" + nallMaxSampro + "%";
                    StartCoroutine(SpriteSaleAni(1, 6, "bonusAni_", m_sprSaleBG));
                }
                

                //postion setting
                paItemCount = stItem.Count;
                ugRoot.Reposition();
            }
        }
    }
    
    /// <summary>
    /// initalization.
    /// </summary>
    public void   ResetContents()
    {
        // Passing true also finds inactive rows. DestroyImmediate removes them at once, instead of
        // at the end of the frame, so a Show called in the same frame does not lay them out with
        // the new ones.
        ITEM_ITEM[] aryItem = ugRoot.gameObject.GetComponentsInChildren<ITEM_ITEM>(true);
        int         count   = aryItem.Length;

        for (int i = 0; i < count; i++)
        {
            DestroyImmediate(aryItem[count-1-i].gameObject);
        }
    }

    /// <summary>
    /// Keeps the data for GetInfo and SetGoldMoney, then builds the list, passing szLoginPW as the
    /// webShop session id.
    /// </summary>
    public void UpdateShopInfo(R_INFO_SHOPINFO3 info)
    {
        INFO = info;

        Show(INFO.lGOLDITEM, gPTBuffer.szLoginPW);
    }

	public void	CallSMSPay()
	{
		OnSMSPay();
	}
	
	public void CallPPCard()
	{
		OnPPCard();
	}
	
	/// <summary>
	/// Returns null until UpdateShopInfo has run.
	/// </summary>
	public R_INFO_SHOPINFO3 GetInfo()
	{
		return INFO;
	}




    /// <summary>
    /// Picks the billing key by gPTBuffer.GAMECODE. Any game code not listed returns string.Empty,
    /// which Show still passes to GoogleIAB.init.
    /// </summary>
    private string GetIABPublicKey()
    {
        string licenceKey = string.Empty;
        switch (gPTBuffer.GAMECODE)
        {
            case (int)SERVER_GAMECODE.WINGSPADE_ANDLIVE: // 윙스페이드 라이브
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_1";
                break;
            case (int)SERVER_GAMECODE.WINGSPADE_ANDLIVE_LIVECASINO: // 윙스페이드 라이브/(캐주얼)카지노
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_2";
                break;
            case (int)SERVER_GAMECODE.RUMMY_RUMMYTALK: // 럼미토크
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_3";
                break;
            case (int)SERVER_GAMECODE.RUMMY_CASINO: // 럼미카지노
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_4";
                break;
            case (int)SERVER_GAMECODE.SCHEME_CASINO: // 스키미지노
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_5";
                break;
            case (int)SERVER_GAMECODE.CROZLER: // 크로즐러
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_6";
                break;
            case (int)SERVER_GAMECODE.SUTDA_SUTDADA: // 섯다섯다
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_7";
                break;
            case 34:
                licenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_8";
                break;
				
			default:
				break;
        }

        return licenceKey;
    }

    /// <summary>
    /// Shows a gold amount with the same split as Show. For example, 150 shows gold 1 and silver
    /// 50, and 0 hides the gold label and shows silver 0. It does not change INFO.
    /// </summary>
    public void   SetGoldMoney(long Gold)
    {
		long curWon = Gold;
		
        long    curWonLong   = curWon / 100;
        long    curWonShort   = curWon % 100;

        if (curWonLong < 10000)
        {
            if (curWonLong > 0)
            {
                ulGold.text = gPTBuffer.GetMoneyString(curWonLong);
                ulGold.enabled = true;
                usGoldMark.enabled = true;

                ulSilver.text = curWonShort.ToString();
                ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
                usSilverMark.spriteName = "i_silver";
                ulSilver.enabled = true;
                usSilverMark.enabled = true;
            }
            else
            {
                ulGold.enabled = false;
                usGoldMark.enabled = false;

                ulSilver.text = curWonShort.ToString();
                ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
                usSilverMark.spriteName = "i_silver";
                ulSilver.enabled = true;
                usSilverMark.enabled = true;
            }
        }
		else
		{
            ulGold.enabled = false;
            usGoldMark.enabled = false;

            ulSilver.text = gPTBuffer.GetMoneyString(curWonLong);
            ulSilver.color = new Color(1f, 204f / 255f, 0f, 1f);
            usSilverMark.spriteName = "i_gold";
            ulSilver.enabled = true;
            usSilverMark.enabled = true;
        }
    }

	/// <summary>
	/// Builds the total from the two ints with gPTBuffer.__INT64, shows it like the long overload,
	/// then writes both ints back into INFO when it exists, so GetInfo returns the new gold.
	/// </summary>
	public void SetGoldMoney(int hGold, int lGold)
	{
		long basicGold = gPTBuffer.__INT64(hGold, lGold);

		long	curWon		= basicGold;

		long	curWonLong	= curWon/100;
		long    curWonShort	= curWon%100;

		if (curWonLong < 10000)
		{
			if (curWonLong > 0)
			{
				ulGold.text = gPTBuffer.GetMoneyString(curWonLong);
				ulGold.enabled = true;
				usGoldMark.enabled = true;

				ulSilver.text = curWonShort.ToString();
				ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
				usSilverMark.spriteName = "i_silver";
				ulSilver.enabled = true;
				usSilverMark.enabled = true;
			}
			else
			{
				ulGold.enabled = false;
				usGoldMark.enabled = false;

				ulSilver.text = curWonShort.ToString();
				ulSilver.color = new Color(0.9f, 0.9f, 0.9f, 1f);
				usSilverMark.spriteName = "i_silver";
				ulSilver.enabled = true;
				usSilverMark.enabled = true;
			}
		}
		else
		{
			ulGold.enabled = false;
			usGoldMark.enabled = false;

			ulSilver.text = gPTBuffer.GetMoneyString(curWonLong);
			ulSilver.color = new Color(1f, 204f/255f, 0f, 1f);
			usSilverMark.spriteName = "i_gold";
			ulSilver.enabled = true;
			usSilverMark.enabled = true;
		}

		if (this.INFO != null)
		{
			this.INFO.nHGOLD = hGold;
			this.INFO.nLGOLD = lGold;
		}
	}
	
	//! 결제 수단 변경하기.
	void OnChangePayment()
    {
        // On FB web it only switches to local payment: if bIsFBStart is already true, nothing
        // happens, and OnPPCard switches back. Elsewhere it stores 0 when an in-app mode is
        // running, or 1 otherwise, and Start reads that value after the reload.
        if (gPTBuffer.isPlatformFBWeb())
        {
            //! FB 웹.
            if (!bIsFBStart)
            {
                //! 인앱결제 -> 지역결제.
                bIsFBStart = true;
                
                // 씬 전환.
                Application.LoadLevel("SCStore");
            }
        }
        else
        {
            //! IAB, IAP.
            if (bIsIABStart || bIsIAPStart)
            {
                // pgWeb으로 변경.
                nPAYMENT_TYPE = 0;
            }
            else
            {
                // IAB, IAP로 변경.
                nPAYMENT_TYPE = 1;
            }

            // 씬 전환.
            Application.LoadLevel("SCStore");
        }
        
    }

    /// <summary>
    /// Requests the cash balance again. The result reaches UpdateCashCheck through the webShop
    /// flags polled in Update.
    /// </summary>
    void MangoRefresh()
    {
        webShop.Instance.Get_OnCash();
    }
	
	/// <summary>
	/// Refreshes user info over the socket after a web cash purchase reports back.
	/// </summary>
	public void RecFromWeb_CashBuy()
	{
		StoreSocketProcess.Instance.PP_RefreshMiniUserInfo();
	}

    /// <summary>
    /// Returns an empty string for null or empty input and URL-encodes anything else. For example,
    /// "a&amp;b" becomes "a%26b", so a value cannot split the query string.
    /// </summary>
    private static string EscapeQueryValue(string value)
    {
        return string.IsNullOrEmpty(value) ? string.Empty : WWW.EscapeURL(value);
    }

    /// <summary>
    /// Opens the local payment page with only the user id, through both the plugin and
    /// Application.OpenURL, then lowers the web shop panel to depth -100.
    /// </summary>
    void GoWepShop()
    {
        string _url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC) + "?userid={0}", EscapeQueryValue(gPTBuffer.szLoginID));

        // Java Plugin 을 통해 In-app Browser로 지역결제페이지 오픈.
        JavaCallTest.Instance.JavaOpenWeb(_url);
        Application.OpenURL(_url);

        pWepShop.depth = -100;
    }

    void    OnBack()
    {
        // Leaving the store goes through the socket layer's scene change, not through a direct
        // level load.
        StoreSocketProcess.Instance.GotoSceneMainHome();
    }

    void    OnSMSPay()
    {
        // Outside mobile, a message box explains the limit and the SMS window stays closed.
        if (!gPTBuffer.isPlatformMobile())
        {
            //치료 : Only smartphone.
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
            return;
        }
        PANStoreSMS.Instance.EnableWindow(true);
    }

    void    OnPPCard()
    {
        // On FB web, a true bIsFBStart means the button is the switch back: the flag is cleared
        // and the scene reloads. Otherwise the page calls its OpenChargePage function.
        if (gPTBuffer.isPlatformFBWeb())
        {
            // FB : 인앱 구매 <-> SMS 결제 : 씬을 다시 로딩시킴.
            if (bIsFBStart)
            {
                bIsFBStart = false;
                Application.LoadLevel("SCStore");
            }
            else
            {
                Application.ExternalCall("OpenChargePage", string.Empty);  // 지역결제 요청.
            }
           
        }
        else if(gPTBuffer.isPlatformWeb())
        {
            Application.ExternalCall("OpenChargePage", string.Empty);   // pgWeb 결제 요청.
        }
        else if (gPTBuffer.isPlatformMobile())
        {
            // On mobile the local payment page also gets the game number. GoWepShop and OnITEM
            // send only the user id.
            // Without the Android in-app browser the store's own card form takes the card.
            if (!gPTBuffer.isPlatformAndroid()) { PANEL_PPCard.Instance.EnableWindow(true); return; }
            // The Android page URL carries the user id and the game code as gameno. The user id is
            // escaped; the game code is added as it stands.
            string _url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC) + "?userid={0}&gameno={1}", EscapeQueryValue(gPTBuffer.szLoginID),gPTBuffer.GetGameCode());

            // Java Plugin 을 통해 In-app Browser로 지역결제페이지 오픈.
            JavaCallTest.Instance.JavaOpenWeb(_url);

        }
        else
        {
            // 오류: 스마트폰만 구매할 수 있습니다.
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
        }
    }

    /// <summary>
    /// Routes a clicked row by mode: special pay and FB start go straight to confirmation, web cash
    /// first checks the balance, and iOS and billing first check their ready flags. The SetBuying
    /// flags differ by mode.
    /// </summary>
    void    OnITEM(GameObject obj)
    {
        if (GetUsePay())
        {
            ITEM_ITEM item = obj.GetComponent<ITEM_ITEM>();

            PANConfirm.Instance.SetBuying(obj);
            PANConfirm.Instance.EnableWindow(true);
        }
        
        // FB일 경우
        else if (bIsFBStart)
        {
            // FB에서는 인앱 결제 아이템은 제거함.
            PANConfirm.Instance.SetBuying(obj, false, false, true);

            PANConfirm.Instance.EnableWindow(true);
        }
        
        // 웹 캐시 결제일 경우
        else if (!bIsIAPStart && !bIsIABStart)
        {
            // Compares the price with the balance from the last lookup. For example, a price of
            // 5000 with a balance of 3000 opens the charge page, while an equal balance goes to
            // confirmation.
            int pCash = obj.GetComponent<ITEM_ITEM>()._nOnCash;

            if (pCash > lMyOnCash)
            {
                // 보유 캐시 부족
                if (gPTBuffer.isPlatformMobile())
                {
                    string _url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC) + "?userid={0}", EscapeQueryValue(gPTBuffer.szLoginID));

                    // Java Plugin 을 통해 In-app Browser로 지역결제페이지 오픈.
                    JavaCallTest.Instance.JavaOpenWeb(_url);
                }
                else
                {
					// 지역결제 호출
                    pWepShop.depth = 100;
                }
            }
            else
            {
                PANConfirm.Instance.SetBuying(obj, false, false, false);
                PANConfirm.Instance.EnableWindow(true);
            }
        }
        else
        {
            // IAP일 경우
            if (bIsIAPStart)
            {
                if (bReadyIAPPayment == false)
                {
                    PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_NOT_READY_IAP));               //!< IDS_S786_T240 결제 준비 중입니다.
                    return;
                }
                else if (bReadyIAPProduct == false)
                {
                    PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_NOT_READY_PRODUCT));          //!< IDS_S786_T241 아이템 정보 수신 중입니다.
                    return;
                }

                PANConfirm.Instance.SetBuying(obj, true, false, false);

                PANConfirm.Instance.EnableWindow(true);
            }
            // IAB일 경우
            else if (bIsIABStart)
            {
                // Billing setup answers late on some devices, so a click before BILLING_SUPPORTED
                // only shows the "not ready" message.
                if (bReadyIABBilling == false)
                {
                    // [PostDelay] UI 캐시 충전의 경우 소셜 유저가 클릭하면, billingSupported 동작이 늦어 진다. 달리 대안은 찾을수 없으며 클릭 시 PopUp이 뜨도록 처리함.
                    PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_NOT_READY_IAP));               //!< IDS_S786_T240 결제 준비 중입니다.
                    return;
                }
                // <!-- [20131006] IAB 보류 상품 처리. -->
                if (GoogleIABEventListener.purchasesList.Count > 0)
                {
                    GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
                    eIABStep = IAB_STEP.IAB_PENDING_BILLING_CHECK;
                }
                else
                {
                    // 인앱 하나만 처리하므로 추가로 비노출 처리 없음.
                    PANConfirm.Instance.SetBuying(obj, false, true, false);

                    PANConfirm.Instance.EnableWindow(true);
                }
            }
        }
    }
	
	/// <summary>
	/// Shows frame `nextFrame`, waits 0.1 seconds, then starts a new coroutine for the next frame,
	/// going back to 1 after maxFrame. For example, with a maximum of 7 the frames run 1 to 7, then
	/// 1 again. It stops only when Unity stops this object's coroutines.
	/// </summary>
	private IEnumerator SpriteAni(int nextFrame, int maxFrame, string frameName, UISprite spr)
    {
        spr.spriteName = frameName + nextFrame.ToString();

        yield return new WaitForSeconds(0.1f);

        nextFrame++;
        if (nextFrame > maxFrame)
        {
            nextFrame = 1;
        }

        StartCoroutine(SpriteAni(nextFrame, maxFrame, frameName, spr));
    }

	// 판매중인 보너스 [우측상단]
	private IEnumerator SpriteSaleAni(int nextFrame, int maxFrame, string frameName, UISprite spr)
    {
        // Works like SpriteAni and also bobs the banner text. Frames 1 to 3 each raise it by 0.8
        // and frames 4 to 6 each lower it by 0.8, so a six-frame cycle ends where it began. For
        // example, y 10 becomes 12.4 after frame 3 and 10 again after frame 6.
        spr.spriteName = frameName + nextFrame.ToString();

		//텍스트 상하로 0.8픽셀씩
		switch(nextFrame)
		{
			case 1:
			case 2:
			case 3:
				m_lbSale.transform.localPosition = new Vector3(m_lbSale.transform.localPosition.x, 
																m_lbSale.transform.localPosition.y +0.8f);
				break;
			case 4:
			case 5:
			case 6:
				m_lbSale.transform.localPosition = new Vector3(m_lbSale.transform.localPosition.x, 
																m_lbSale.transform.localPosition.y -0.8f);
				break;
		}
		
        yield return new WaitForSeconds(0.1f);

        nextFrame++;
        if (nextFrame > maxFrame)
        {
            nextFrame = 1;
        }

        StartCoroutine(SpriteSaleAni(nextFrame, maxFrame, frameName, spr));
    }

    /// <summary>
    /// Checks thresholds from highest to lowest and returns the first one met. For example, 4000000
    /// is at least 3000000 but below 5000000, so it gets "coin100", and anything below 3000000 gets
    /// "coin50".
    /// </summary>
    private string getCoinSprite(long gold)
    {
        string result = string.Empty;

        if (gold >= 1000000000L) result = "coin5000";
        else if (gold >= 50000000L) result = "coin2000";
        else if (gold >= 30000000L) result = "coin1000";
        else if (gold >= 15000000L) result = "coin600";
        else if (gold >= 10000000L) result = "coin500";
        else if (gold >= 5000000L) result = "coin200";
        else if (gold >= 3000000L) result = "coin100";
        else result = "coin50";

        return result;
    }
}
