/*
 * Shows an error panel after a failed server reconnect. It offers Retry, Cancel and Exit. Retry
 * stores a target GameObject and a method name, hides the loading panel and shows this panel.
 * Pressing Retry sends that method name to the target through SendMessage, clears both, and brings
 * the loading screen back. Exit either closes the web player or exits the game, depending on the
 * platform.
 */
using UnityEngine;

public class PANEL_Retry : MonoBehaviour
{
	public static PANEL_Retry Instance;
	public UIButton ubCancel;
	public UIButton ubExit;
	public UIButton ubRetry;
	public UILabel ulCancel;
	public UILabel ulExit;
	public UILabel ulRetry;
	public UILabel ulMsg;
	public UISprite sprWScreen;

	/// <summary>
	/// Target for the retry message. It is held only until OnTRY runs.
	/// </summary>
	private GameObject retryEventObj;
	private string retryEventName = string.Empty;

	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// The panel starts hidden. Its labels are filled once here and again each time it is
		// shown.
		EnableWindow(false);
		SetUIText();
	}

	private void SetUIText()
	{
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulExit.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_EXIT);
		ulRetry.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
	}

	void Update()
	{
	}

	public void EnableWindow(bool onOff)
	{
		if(onOff) 
		{
			SetUIText();

			transform.localPosition = new Vector3(0, 0,-120);
			gameObject.GetComponent<UIPanel>().depth = 330;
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
		gameObject.SetActive(onOff);
	}

	public void Retry(GameObject funcobj, string funcname, bool isServerSet)
	{
		retryEventObj = funcobj;
		retryEventName = funcname;
		EnableWindow(true);

		// When isServerSet is true, Cancel is greyed out, so the only choices are Retry or Exit.
		if (isServerSet) {
			ubCancel.isEnabled = false;
		}
		else {
			ubCancel.isEnabled = true;
		}
		
		ulMsg.text = LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT);

		if(PANLoading.Instance != null)
		{
			PANLoading.Instance.EnableWindow(false);
		}
	}

	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	void OnCANCEL()
	{
		EnableWindow(false);
	}
	
	void OnTRY()
	{
		// Nothing is sent if no target is stored or the method name is empty.
		if(retryEventObj != null && retryEventName.Length > 0)
		{
			retryEventObj.SendMessage(retryEventName);
		}
		// Both fields are cleared so a later Retry cannot resend the old message.
		retryEventObj = null;
		retryEventName = string.Empty;
		EnableWindow(false);

		if(PANLoading.Instance != null)
		{
			PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		}
	}

	void OnEXIT()
	{
		if(gPTBuffer.isPlatformWeb())
		{
			GameSocket.End();
			Application.ExternalEval("webPlayerClose();");			
		}
		else
		{
			gPTBuffer.GameExit();
		}
	}
}
