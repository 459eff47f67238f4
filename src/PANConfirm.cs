using UnityEngine;
using System;

public class PANConfirm : MonoBehaviour
{
	public static PANConfirm Instance;
	///////////
	public UILabel _scTitle;
	public UILabel _scMsg;
    
	public UILabel ulOk;
	public UILabel ulCancel;

	public UISprite sprWScreen;

	CONFIRM_TYPE _eConfirmType;
	GameObject _ojReturnObj;

	float orgX;
	float orgY;
	float orgZ;

	void Awake()
	{
		Instance = this;

		orgX = this.transform.localPosition.x;
		orgY = this.transform.localPosition.y;
		orgZ = this.transform.localPosition.z;
	}

	// Use this for initialization
	void Start ()
	{
		EnableWindow(false);
		SetUIText();
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	// UI Processing
	public void SetUIText()
	{
		_scTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);
		ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}

	// On, Off the window
	public void EnableWindow(bool onOff)
	{
		if (onOff == true)
		{
			transform.localPosition = new Vector3(orgX, orgY, -30f);
			GetComponent<UIPanel>().depth = 300;

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

		}
		else
		{
			transform.localPosition = new Vector3(orgX, orgY, orgZ);
			GetComponent<UIPanel>().depth = -100;
		}
		
		this.gameObject.SetActive(onOff);
	}
	public void Show(string Msg)
	{
		_scMsg.text = Msg;
	}
	public void SetBuying(GameObject obj, bool bIsIAP, bool bIsIAB, bool bIsFB)
	{
		if (bIsFB == true)
		{
			// 물품이 선택되지 않았으니 재 시도를 요구함.
			if (obj == null)
			{
				_eConfirmType = CONFIRM_TYPE.RETRY;
				_scMsg.text = LTEXTMSG.get(LTEXTMSGIDX.IAP_CONFIRM_REQTIME_DELAYED);
				return;
			}

			_eConfirmType = CONFIRM_TYPE.FB;
			_ojReturnObj = obj;
			
			ITEM_ITEM scItem = _ojReturnObj.GetComponent<ITEM_ITEM>();
			
			Int64 nGold = gPTBuffer.__INT64(scItem._nGoldHi, scItem._nGoldLo);
			string strMoney = gPTBuffer.GetMoneyString(nGold / 100);
			
			_scMsg.text = "Game Gold : [FFD000]+" + strMoney + "\n\n";
			_scMsg.text += LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYCONFIRM);
		}
		else if(bIsIAP == true)
		{
			// 물품이 선택되지 않았으니 재 시도를 요구함.
			if (obj == null)
			{
				_eConfirmType = CONFIRM_TYPE.RETRY;
				_scMsg.text = LTEXTMSG.get(LTEXTMSGIDX.IAP_CONFIRM_REQTIME_DELAYED);
				return;
			}

			_eConfirmType = CONFIRM_TYPE.IAP;
			_ojReturnObj = obj;

			ITEM_ITEM scItem = _ojReturnObj.GetComponent<ITEM_ITEM>();

			Int64 nGold = gPTBuffer.__INT64(scItem._nGoldHi, scItem._nGoldLo);
			string strMoney = gPTBuffer.GetMoneyString(nGold / 100);

			_scMsg.text = "Game Gold : [FFD000]+" + strMoney + "\n\n";
			_scMsg.text += LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYCONFIRM);
		}
		else if(bIsIAB == true)
		{
			// 물품이 선택되지 않았으니 재 시도를 요구함.
			if (obj == null)
			{
				_eConfirmType = CONFIRM_TYPE.RETRY;
				_scMsg.text = LTEXTMSG.get(LTEXTMSGIDX.IAP_CONFIRM_REQTIME_DELAYED);
				return;
			}
			
			_eConfirmType = CONFIRM_TYPE.IAB;
			_ojReturnObj = obj;
			
			ITEM_ITEM scItem = _ojReturnObj.GetComponent<ITEM_ITEM>();
			
			Int64 nGold = gPTBuffer.__INT64(scItem._nGoldHi, scItem._nGoldLo);
			string strMoney = gPTBuffer.GetMoneyString(nGold / 100);
			
			_scMsg.text = "Game Gold : [FFD000]+" + strMoney + "\n\n";
			_scMsg.text += LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYCONFIRM);
		}
		else
		{
			_eConfirmType = CONFIRM_TYPE.BUY;
			_ojReturnObj = obj;
			
			ITEM_ITEM scItem = _ojReturnObj.GetComponent<ITEM_ITEM>();
		
			string sMoney = gPTBuffer.int_2_char(scItem._nOnCash, false, false);
			
			Int64 nGold = gPTBuffer.__INT64(scItem._nGoldHi, scItem._nGoldLo);
			string strMoney = gPTBuffer.GetMoneyString(nGold / 100);
			
			_scMsg.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ONCASH) + " : -" + sMoney + "\nGame Gold : [FFD000]+" + strMoney + "\n\n";
			_scMsg.text += LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYCONFIRM);
		}
	}
	
	public void SetBuying(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		
		_eConfirmType = CONFIRM_TYPE.MGENIE;
		_ojReturnObj = obj;
		
		ITEM_ITEM scItem = _ojReturnObj.GetComponent<ITEM_ITEM>();

		Int64 nGold = gPTBuffer.__INT64(scItem._nGoldHi, scItem._nGoldLo);
		string strMoney = gPTBuffer.GetMoneyString(nGold / 100);

		_scMsg.text = "Game Gold : [FFD000]+" + strMoney + "\n\n";
		_scMsg.text += LTEXTMSG.get(LTEXTMSGIDX.STORE_MSG_BUYCONFIRM);
	}

	// Close button has been taken.
	private void OnCLOSE()
	{
		EnableWindow(false);
	}
	// Event processing when you press the OK button
	private void OnOK()
	{
		if (_eConfirmType != CONFIRM_TYPE.MGENIE)
		{
			EnableWindow(false);
		}

		switch (_eConfirmType)
		{
		case CONFIRM_TYPE.BUY:
			PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
			
			ITEM_ITEM scItem = _ojReturnObj.GetComponent<ITEM_ITEM>();

			webShop.Instance.Buy_Gold(scItem._szCode);
			break;
		case CONFIRM_TYPE.IAP:
				StoreInterface.eIAPStep = IAP_STEP.IAP_PURCHASE_RESULT_WAIT;
				string productID_IAP = "G" + gPTBuffer.GetGameCode() + _ojReturnObj.GetComponent<ITEM_ITEM>()._szCode;
				#if UNITY_IPHONE
				JsIapBridge.RequestPurchaseProduct(productID_IAP);
				#endif
			break;
		case CONFIRM_TYPE.IAB:
			StoreInterface.eIABStep = IAB_STEP.IAB_PURCHASE_RESULT_WAIT;
			string productID_IAB = "g" + gPTBuffer.GetGameCode() + _ojReturnObj.GetComponent<ITEM_ITEM>()._szCode;
#if UNITY_ANDROID
			GoogleIAB.purchaseProduct(productID_IAB);
#endif
			PANEL_BuyProgress.Instance.Show();
				break;
		case CONFIRM_TYPE.RETRY:
			break;
		case CONFIRM_TYPE.FB:
			Application.ExternalCall("inapp_fbook", _ojReturnObj.GetComponent<ITEM_ITEM>()._szCode);
			break;
		case CONFIRM_TYPE.MGENIE:
			StoreSocketProcess.Instance.PP_CypayOrder();
			break;
		}
	}


	// Processing the event cancel button
	private void OnCANCEL ()
	{
		EnableWindow(false);
	}

	public string GetItemCode()
	{
		if (_ojReturnObj != null)
		{
			ITEM_ITEM scItem = _ojReturnObj.GetComponent<ITEM_ITEM>();
			return scItem._szCode;
		}

		return string.Empty;
	}
}
