/*
 * Plays a ranking-change animation in which two players swap places. AniChangeInfo is the entry
 * point: it stores the old and new rank numbers, shows the window, requests both avatars and
 * starts AniStep_0. Each step schedules the next through AniTickMgrMain.UTIL_TimeCallBack, about
 * 1.5s, 1s and then 3s apart. Between step 2 and step 3, Update blinks the up/down marks.
 * AniStep_3 closes the window and may switch to the shop scene.
 */
using UnityEngine;

public class PANEL_RankingChange : MonoBehaviour 
{
	public static PANEL_RankingChange Instance;

	public UILabel ulTitle;

	public GameObject upUP;
	public UILabel ulUP_No;
	public UILabel ulUP_Info;
	public UITexture utUP_Photo;

	public GameObject upDOWN;
	public UILabel ulDOWN_No;
	public UILabel ulDOWN_Info;
	public UITexture utDOWN_Photo;

	public UISprite usUP_Mark;
	public UISprite usDOWN_Mark;

	public UISprite sprWScreen;
	
	/// <summary>
	/// Lets EnableWindow(false) release the avatar textures only when the panel was actually open,
	/// not on the first hide from Start.
	/// </summary>
	private bool isVisiable;

	private int prevUP_No;
	private int newUP_No;
	private int prevDW_No;
	private int newDW_No;
	
	private bool bAniUpDown;
	private float aniTick;
	private int aniTickCount;
	
	void Awake() 
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		EnableWindow(false);
		SetUIText();
	}
	
	private void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_T_RANKCHANGE);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// bAniUpDown is set only in AniStep_2, so the marks blink only during the final phase.
		if ( bAniUpDown == false ) return;

		aniTick += Time.deltaTime;
		if ( aniTick < 0.4f ) return; 
		aniTick = 0f;
		aniTickCount++;
		// Every 0.4s the count advances: even counts show both marks and odd counts hide them, so
		// they blink 0.4s on and 0.4s off.
		if ( (aniTickCount & 1) == 0 )
		{
			usUP_Mark.enabled = true;
			usDOWN_Mark.enabled = true;
		}
		else
		{
			usUP_Mark.enabled = false;
			usDOWN_Mark.enabled = false;
		}
	}
	
	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	private void EnableWindow(bool onOff)
	{
		if ( onOff )
		{
			// Pulls the panel forward to z -70 at depth 300 so it draws over other UI, then fades
			// the backdrop sprite from alpha 0 to 0.7 through AniTickMgrMain.
			transform.localPosition = new Vector3(0f, 0f, -70f);
			gameObject.GetComponent<UIPanel>().depth = 300;
			
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);	
		}
		else
		{
			// Pushes the panel back to z 10 at depth -300 before deactivating, and stops any
			// blinking.
			transform.localPosition = new Vector3(0f, 0f, 10f);
			gameObject.GetComponent<UIPanel>().depth = -300;
			
			// clear
			if ( isVisiable )
			{ 
				AvtDownloader.Instance.SetBreakUITexture(utUP_Photo);
				AvtDownloader.Instance.SetBreakUITexture(utDOWN_Photo);
			}

			bAniUpDown = false;
		}
		
		gameObject.SetActive(onOff);
		isVisiable = onOff;
		
	}
	
	/// <summary>
	/// The step names are passed as strings to UTIL_TimeCallBack, so renaming any AniStep method
	/// breaks the chain. Any clip still playing is stopped so a repeated call restarts cleanly.
	/// </summary>
	private void AniStep_0()
	{
		if ( upUP.transform.animation.isPlaying ) upUP.transform.animation.Stop();
		if ( upDOWN.transform.animation.isPlaying ) upDOWN.transform.animation.Stop();
		bAniUpDown = false;

		usUP_Mark.enabled = true;
		usDOWN_Mark.enabled = true;
		
		// UP starts lower right at (130,-120) and DOWN upper left at (-130,60), each labelled with
		// its previous rank. The RankingUP/RankingDOWN clips in AniStep_1 then move them.
		upUP.transform.localPosition = new Vector3(130f, -120f, upUP.transform.localPosition.z);
		upUP.transform.localScale = new Vector3(1f, 1f, 1f);
		ulUP_No.text = prevUP_No.ToString();

		upDOWN.transform.localPosition = new Vector3(-130f, 60f, upDOWN.transform.localPosition.z);
		upDOWN.transform.localScale = new Vector3(1f, 1f, 1f);
		ulDOWN_No.text = prevDW_No.ToString();
		
		AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "AniStep_1", 0, 1.5f);
	}
	
	private void AniStep_1(int id)
	{
		upUP.transform.animation.Play("RankingUP");
		upDOWN.transform.animation.Play("RankingDOWN");
		AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "AniStep_2", 0, 1f);
	}
	
	private void AniStep_2(int id)
	{
		// Labels switch to the new ranks only after the swap clips have run for 1s, together with
		// the title clip and sound.
		ulUP_No.text = newUP_No.ToString();
		ulDOWN_No.text = newDW_No.ToString();
		ulTitle.transform.animation.Play("RankingChange");
		MAIN_SOUND.Instance.play(MAIN_SOUNDIDX.NS_RANKING_CHANGE, 0f, false);
		AniTickMgrMain.Instance.UTIL_TimeCallBack(gameObject, "AniStep_3", 0, 3);
		bAniUpDown = true;
	}

	private void AniStep_3(int id)
	{
		if ( upUP.transform.animation.isPlaying ) upUP.transform.animation.Stop();
		if ( upDOWN.transform.animation.isPlaying ) upDOWN.transform.animation.Stop();
		if ( ulTitle.transform.animation.isPlaying ) ulTitle.transform.animation.Stop();
		bAniUpDown = false;

		// disable screen
		EnableWindow(false);
		
		// When gPTBuffer.freeAllinFlag is set, the flag is cleared once and the menu switches to
		// the shop scene after the window closes.
		if ( gPTBuffer.freeAllinFlag == true )
		{
			gPTBuffer.freeAllinFlag = false;
			MainHomeMenu.Instance.OnChangeShopScene();
			return;
		}
	}

	public bool isEnable()
	{
		return isVisiable;
	}
	
	public void AniChangeInfo(int prevNo, int newNo, stINFO_RANKINFO infoUP, stINFO_RANKINFO infoDW)
	{
		// Both infos must be non-null; otherwise nothing is shown and the stored rank numbers stay
		// unchanged.
		if ( infoUP == null || infoDW == null ) 
		{
			Debug.Log("AniChangeInfo, #ERROR infoUP == null || inDW == null");		
			return;
		}
		
		prevUP_No = prevNo;
		newUP_No = newNo;
		// Example: prevNo 5 and newNo 4 show UP going from 5 to 4 and DOWN going from 4 to 5, so
		// the passed player drops exactly one place.
		prevDW_No = newNo;
		newDW_No = newNo+1;	
		
		EnableWindow(true);

		// up update		
		ulUP_Info.text = infoUP.szNICK;
		// The photo flag is true only for a non-empty szPHOTO. szPHOTO must not be null, since its
		// Length is read.
		AvtDownloader.Instance.reqAvatar(false
										, infoUP.szPHOTO.Length > 0 ? true : false
										, false
										, infoUP.szPHOTO
										, null
										, utUP_Photo
										, 170f
										, 170f
										, false
										, false
										, infoUP.nSEX
										, false);

		ulDOWN_Info.text = infoDW.szNICK;
		AvtDownloader.Instance.reqAvatar(false
										, infoDW.szPHOTO.Length > 0 ? true : false
										, false
										, infoDW.szPHOTO
										, null
										, utDOWN_Photo
										, 170f
										, 170f
										, false
										, false
										, infoDW.nSEX
										, false);

		// UP's photo at depth 7 draws above DOWN's at 6 wherever the two overlap during the swap.
		utUP_Photo.depth = 7;
		utDOWN_Photo.depth = 6;
		
		AniStep_0();

	}
	
}
