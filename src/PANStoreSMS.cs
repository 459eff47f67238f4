/*
 * SMS payment window with up to three fixed offer slots taken from StoreInterface's shop info.
 * Opening the window fills the slots from lSMSONCASH. Pressing slot n builds a text with the
 * offer's SMS number after "#D:" and its message body after "#B:", with the login ID inserted into
 * the body, and passes it to JavaCallTest.JavaSMS. OK closes the window and refreshes the user
 * info and the cash and gold display.
 */
using System;

using UnityEngine;

/// <summary>
/// 문자 결제 윈도우
/// </summary>
public class PANStoreSMS : MonoBehaviour
{
	public static PANStoreSMS Instance;

	public UISprite sprWScreen;
	public UILabel ulTitle;
	public UILabel[] ulBig;
	public UILabel[] ulMoney;
	public UISprite[] usCashMark;

	public UILabel ulOK;
	public UILabel ulChargeInfo;

    float[] orgPos;

	void Awake()
	{
		Instance = this;
		// The original position is saved so EnableWindow changes only z when opening and can
		// restore all three values when closing.
		orgPos = LogicHelper.ConvertToFloatArray(transform.localPosition);
	}

	void Start()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_SMS_TITLE);
        ulOK.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        ulChargeInfo.text = LTEXTUI.get(LTEXTUIIDX.STORE_SMS_CHG_INFO);
		EnableWindow(false);
	}

	private void OnOk()
	{
		EnableWindow(false);

		StoreSocketProcess.Instance.PP_RefreshMiniUserInfo();
		StoreInterface.Instance.RefreshCashGold();
	}

	private void OnITEM0()
	{
		// The count check skips the press when the shop info has no offer for this slot; the other
		// two item handlers do the same for indexes 1 and 2.
		if (StoreInterface.Instance.GetInfo().lSMSONCASH.Count > 0)
		{
			string str;
			
			str = "#D:" + StoreInterface.Instance.GetInfo().lSMSONCASH[0].szSMSNUM;
			str += "#B:" + SMSInsertID(StoreInterface.Instance.GetInfo().lSMSONCASH[0].szSMSTEXT);

			// Entity forms left in the combined string are turned back into angle brackets before
			// it is sent.
			str = str.Replace("&lt;", "<");
			str = str.Replace("&gt;", ">");

			JavaCallTest.Instance.JavaSMS(str);

		}
	}

	private void OnITEM1()
	{
		if (StoreInterface.Instance.GetInfo().lSMSONCASH.Count > 1)
		{
			string str;
			
			str = "#D:" + StoreInterface.Instance.GetInfo().lSMSONCASH[1].szSMSNUM;
			str += "#B:" + SMSInsertID(StoreInterface.Instance.GetInfo().lSMSONCASH[1].szSMSTEXT);

			str = str.Replace("&lt;", "<");
			str = str.Replace("&gt;", ">");

			JavaCallTest.Instance.JavaSMS(str);
		}
	}

	private void OnITEM2()
	{
		if (StoreInterface.Instance.GetInfo().lSMSONCASH.Count > 2)
		{
			string str;
			
			str = "#D:" + StoreInterface.Instance.GetInfo().lSMSONCASH[2].szSMSNUM;
			str += "#B:" + SMSInsertID(StoreInterface.Instance.GetInfo().lSMSONCASH[2].szSMSTEXT);

			str = str.Replace("&lt;", "<");
			str = str.Replace("&gt;", ">");

			JavaCallTest.Instance.JavaSMS(str);
		}
	}

	private string SMSInsertID(string msg)
	{
		msg = msg.Replace("&lt;", "<");
		msg = msg.Replace("&gt;", ">");

		string str = string.Empty;

		// Texts longer than three characters have each 'U' replaced by the login ID and every
		// angle bracket dropped. For example, "X <U>" becomes "X " followed by the login ID.
		// Shorter texts are returned unchanged apart from the entity decoding.
		if (msg.Length > 3)
		{
			for(int i=0; i<msg.Length; i++)
			{
				if (msg[i] == 'U')
				{
					str += gPTBuffer.szLoginID;
				}
				else
				{
					if (msg[i] == '<' || msg[i] == '>')
						continue;

					str += msg[i];
				}
			}
		}
		else
		{
			str = msg;
		}

		return str;
	}

	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	private void UpdateInfo()
	{
		R_INFO_SHOPINFO3 info = StoreInterface.Instance.GetInfo();

		int nTotalCount = info.lSMSONCASH.Count;
		// Capped at three because the window has exactly three slots, backed by ulBig, ulMoney and
		// usCashMark.
		if (nTotalCount > 3)
			nTotalCount = 3;

		for(int i=0; i<3; i++)
		{
			if(i >= nTotalCount)
			{
				// Empty slots get a blank amount and a price of "0". Their money label and cash
				// mark are not switched off here.
				ulBig[i].text = string.Empty;
				ulMoney[i].text = "0";
			}
			else
			{
				ulBig[i].text = info.lSMSONCASH[i].nONCASH.ToString();
				ulMoney[i].text = gPTBuffer.GetMoneyString(info.lSMSONCASH[i].nSALEVALUE);

				ulMoney[i].enabled = true;
				usCashMark[i].enabled = true;
			}
		}
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff == true)
		{
			transform.localPosition = new Vector3(orgPos[0], orgPos[1], -30.0f);
			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			UpdateInfo();
		}
		else
		{
			transform.localPosition = new Vector3(orgPos[0], orgPos[1], orgPos[2]);
		}

		gameObject.SetActive(onOff);
		
	}
}
