/*
 * Shows a modal prompt asking whether to rejoin a game. SetInfo formats a penalty amount into the
 * warning text and stores the channel number, and EnableWindow brings the panel forward with a
 * fading backdrop. OK sends that stored channel to MainHomeSocketProcess, while Cancel sends 0;
 * both then hide the panel.
 */
using UnityEngine;

public class PANEL_Reconnection : MonoBehaviour
{
	public static PANEL_Reconnection Instance;

	public UILabel ulMsg1;
	public UILabel ulMsg2;
	public UILabel ulOk;
	public UILabel ulCancel;
	public UISprite sprWScreen;

	/// <summary>
	/// Channel number given by the last SetInfo call. OnOK sends it to the server.
	/// </summary>
	private int nReconnectionChno = 0;

	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
	
	private void SetUIText()
	{
		ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulMsg1.text = LTEXTMSG.get(LTEXTMSGIDX.RECONNECTION_NOTICE);
	}

	/// <summary>
	/// Amounts above 100 are split by 100 into Gold and Silver. For example, 12345 becomes 123 Gold
	/// and 45 Silver, 2,000,000 shows only 20000 Gold, and 100 shows 100 Silver.
	/// </summary>
	public void SetInfo(string szMsg, int nChno, long money)
	{
		string szPanalty;
		
		if (money > 100) 
		{
			if (money > 1000000)
			{
				szPanalty = gPTBuffer.int_2_char(money/100) + "Gold";
			}
			else 
			{
				szPanalty = gPTBuffer.int_2_char(money/100) + "Gold " + gPTBuffer.int_2_char(money%100) + "Silver";
			}
		}
		else
		{
			szPanalty = gPTBuffer.int_2_char(money) + "Silver";
		}

		nReconnectionChno = nChno;

		ulMsg2.text = string.Format(LTEXTMSG.get(LTEXTMSGIDX.RECONNECTION_PENALTY_WARNING), szPanalty);
	}

	public void EnableWindow(bool onOff)
	{
		if(onOff) 
		{
			SetUIText();

			// Moves the panel in front (z -100, depth 300) and starts the backdrop at alpha 0,
			// which AniTickMgrMain blends to 0.7.
			transform.localPosition = new Vector3(0, 0,-100);
			gameObject.GetComponent<UIPanel>().depth = 300;
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition = new Vector3(0,0,10);
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
		// Activation is set last, after position and depth are already in place.
		gameObject.SetActive(onOff);
	}

	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	void OnOK()
	{
		MainHomeSocketProcess.Instance.PP_ReconnectionGame(nReconnectionChno);
		EnableWindow(false);
	}

	void OnCANCEL()
	{
		// Cancelling still sends a reconnection call, but with channel 0 instead of the stored
		// channel.
		MainHomeSocketProcess.Instance.PP_ReconnectionGame(0);
		EnableWindow(false);
	}
}
