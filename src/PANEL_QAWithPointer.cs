using UnityEngine;

/// <summary>
/// Confirm box that reports to a target object through SendMessage: true for Ok, false for Cancel.
/// </summary>
public class PANEL_QAWithPointer : MonoBehaviour {

	public static	PANEL_QAWithPointer Instance;

	public UIButton		ubOk;
	public UIButton		ubCancel;
	public UILabel		ulOk;
	public UILabel		ulCancel;
	public UILabel		ulMsg;
	
	public UISprite		sprWScreen;
	
	private bool		bVisiable = false;

	// 응답받을 Object
	private GameObject	_objMethodObject = null;
	// 응답받을 Method Name
	private string		_szMethodName = string.Empty;

	
	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		SetUIText();

		EnableWindow(false);
	}
	
	void SetUIText()
	{
		ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}

	/// <summary>
	/// Shown at depth 335 with a 30-tick fade to 0.7. Hiding clears the target and method name, so
	/// a later click cannot reach an earlier caller.
	/// </summary>
	public void		EnableWindow(bool onOff) {
		if (onOff == true)
		{

			gameObject.GetComponent<UIPanel>().depth = 335;
			
			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 30, 0.0f ,0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			gameObject.GetComponent<UIPanel>().depth = -100;

			_objMethodObject = null;
			_szMethodName = string.Empty;
		}
		
		gameObject.SetActive(onOff);
		bVisiable = onOff;
	}

	public bool		Get_IsVisible() {
		return bVisiable;
	}
	
	void		SetBlendWallScreen(float blend) {
		sprWScreen.color = new Color(1, 1, 1, blend);
		//Fade Max 0.7f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 조건이 Ok인 경우 해당 메시지 방식으로 반환
	// e.g. targetobj.SendMessage(methodname, true);
	public void		ShowMessage(string msg, GameObject targetobj, string methodname) {
		ulMsg.text = msg;
		
		_objMethodObject = targetobj;
		_szMethodName = methodname;
		
		EnableWindow(true);
	}

	public void		OnCancel() {
		// Target and method are kept before EnableWindow(false) clears them, and the reply is sent
		// after it, so a box the receiver opens stays. Nothing is sent unless both the object and
		// a non-empty method name were given.
		GameObject objTarget = _objMethodObject;
		string szMethod = _szMethodName;

		EnableWindow(false);

		if (objTarget != null && szMethod.Length > 0)
			objTarget.SendMessage(szMethod, false); // 취소했다고 알려줌
	}
	
	public void		OnOk() {
		GameObject objTarget = _objMethodObject;
		string szMethod = _szMethodName;

		EnableWindow(false);

		if (objTarget != null && szMethod.Length > 0)
			objTarget.SendMessage(szMethod, true); // 확인했다고 알려줌
	}
}
