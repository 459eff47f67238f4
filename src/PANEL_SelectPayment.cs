/*
 * Shows a panel for choosing a payment method, with in-app and local options and a cancel button.
 * EnableWindow brings the panel forward and fades in a backdrop to alpha 0.7, or pushes it back
 * and deactivates it. Only the Cancel label gets its text from here; Cancel hides the panel.
 */
using UnityEngine;

public class PANEL_SelectPayment : MonoBehaviour
{
	public static PANEL_SelectPayment Instance;
	public UILabel ulTitle;
	public UILabel ulInApp;
	public UILabel ulLocal;
	public UILabel ulCancel;
	public UISprite usInAppIcon;
	public UISprite sprWScreen;
	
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
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}
	
	public void EnableWindow(bool onOff)
	{
		if(onOff) 
		{
			SetUIText();
			
			// Showing places the panel at z -100 and depth 300 in front of other panels.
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
			// Hiding sets depth -300, which is lower than the -100 the other panels use when
			// hidden.
			gameObject.GetComponent<UIPanel>().depth = -300;
		}
		gameObject.SetActive(onOff);
	}
	
	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	void OnCANCEL()
	{
		EnableWindow(false);
	}
	
	void OnINAPP()
	{
	}
	
	void OnLOCAL()
	{
	}
}
