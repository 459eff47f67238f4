using System;
using UnityEngine;

public class PANLoading : MonoBehaviour
{
	public static PANLoading Instance;
	public UISprite uCircle;
	public UILabel uMsg;
	public UISprite sprWScreen;
	
	public UILabel uIAPState;
	public UISprite usBorder;

	bool activeMode;
	float frameTick;
	LOADING_TYPE actionType;
	bool bLockProcess;

	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
		EnableWindow(false);
		
		if (Application.loadedLevelName.Equals("SCGameLobby"))
		{
			EnableShow(LOADING_TYPE.LOADING, true);
		}
		
		if (Application.loadedLevelName.Equals("SCStore"))
		{
			EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		}
		if (Application.loadedLevelName.Equals("SCFriends"))
		{
			EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		}
		if (Application.loadedLevelName.Equals("SCNews"))
		{
			EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		}
	}
	
	public float timeout = 0;
    public float pasttime = 0;
	void Update()
	{
		// Timeout 0 means no timer is running; a positive value starts counting seconds in
		// pasttime until the overlay is closed and the connection is dropped.
		if( timeout != 0 && pasttime > timeout)
		{
			EnableWindow(false);
			
			// The lobby and game scenes keep their own socket, so a timeout there only hides the
			// overlay and leaves the connection alone.
			if (Application.loadedLevelName.Equals("SCGameLobby") == false &&
				Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) == false)
			{
				GameSocket.End();
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR), false);
				
				if (Application.loadedLevelName.Equals("SCMainHome"))
				{
					MainHomeSocketProcess.Instance.ResetConnection();
				}
				else if (Application.loadedLevelName.Equals("SCMyInfo"))
				{
					MyInfoSocketProcess.Instance.ResetConnection();
				}
				else if (Application.loadedLevelName.Equals("SCFriends"))
				{
					FriendsSocketProcess.Instance.ResetConnection();
				}
				else if (Application.loadedLevelName.Equals("SCStore"))
				{
					StoreSocketProcess.Instance.ResetConnection();
				}
				else if (Application.loadedLevelName.Equals("SCNews"))
				{
					NewsSocketProcess.Instance.ResetConnection();
				}
				else if (Application.loadedLevelName.Equals("SCOption"))
				{
					OptionSocketProcess.Instance.ResetConnection();
				}
				else if(Application.loadedLevelName.Equals("SCOtherGames")){
					OtherGamesSocketProcess.Instance.ResetConnection();
				}
			}
			
			timeout = 0;
            pasttime = 0;		
		}
		else if( timeout != 0 && pasttime < timeout)
		{
			// Counting stops once pasttime reaches timeout; the branch above then fires on the
			// next frame pasttime is past it.
			pasttime += Time.smoothDeltaTime;
		}
		
		if (activeMode == false)
		{
			return;
		}

		// The circle only steps once at least 0.02 s have gone by, so it turns 5 degrees per step,
		// roughly 250 degrees a second, whatever the frame rate.
		frameTick += Time.deltaTime;
		if (frameTick < 0.02f)
		{
			return;
		}

		frameTick = 0.0f;
		uCircle.transform.Rotate(new Vector3(0.0f, 0.0f, 1.0f) * -5.0f);
	}
	
	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

	public void EnableWindow(bool onOff)
	{
		// While the lock is set, every show and hide call is dropped, including the hide that the
		// timeout makes.
		if (bLockProcess)
		{
			return;
		}
		
		if (onOff)
		{
			if (uIAPState != null)
			{
				uIAPState.text = string.Empty;
			}
			
			// 상시 로딩일 경우에는 raycast 를 이녀석이 차단하고 있어서 안되더 라구요... 깊이를 바꿔 보는 방법으로...
			gameObject.GetComponent<UIPanel>().depth = 350;
			
			SetBlendWallScreen(0);
	        // The wall screen fades in from alpha 0 to 0.5 for every type but ONLY_CIRCLE, which
	        // keeps it fully clear.
	        if (actionType != LOADING_TYPE.ONLY_CIRCLE)
	        {
		        AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
		        AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.5f);
		        AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
	        }
		}

		else{ 
			// Closing the overlay always clears the timer, so a later show starts counting from
			// zero.
			timeout = 0;
            pasttime = 0;
			
			// 서버블럭 없이 셀프 로딩을 돌리기 위해서는 raycast 가 되도록 다시 깊이를 원래대로 변경한다.
			gameObject.GetComponent<UIPanel>().depth = -150;
		}
		
		// EnableWindow sets activeMode to onOff, so EnableShow sets it again afterwards for
		// BLOCK_INPUT, which must stay still.
		activeMode = onOff;
		gameObject.SetActive(onOff);
	}
	
	public void IAPMessage(string msg)
	{
		if (uIAPState != null)
		{
			uIAPState.text = msg;
		}
	}

	public void EnableShow(LOADING_TYPE type, bool bShow)
	{
		if (bLockProcess)
		{
			return;
		}
		
		// actionType has to be set before EnableWindow runs, because that call reads it to decide
		// on the fade.
		actionType = type;

		if (bShow == true)
		{
			// pasttime is not reset on show, so a show during a running timer keeps the time
			// already counted.
			timeout = gPTBuffer.connectionTimeout;
		}
		
		if( bShow == false)
		{
			timeout = 0;
			pasttime = 0;
		}
		
		EnableWindow(bShow);
		
		if (bShow)
		{
			switch (type)
			{
				// BLOCK_INPUT hides the label, circle and border but keeps the panel up to catch
				// touches.
				case LOADING_TYPE.BLOCK_INPUT:
					uMsg.enabled = false;
					uCircle.enabled = false;
					usBorder.enabled = false;
					activeMode = false;
					break;
				case LOADING_TYPE.CONNECTING:
					uMsg.text = LTEXTUI.get(LTEXTUIIDX.LOADING_T_ISLOGIN);
					uMsg.enabled = true;	usBorder.enabled = true;
					uCircle.transform.localPosition = new Vector3(-116, 0, 0);
					uCircle.enabled = true;
					activeMode = true;
					break;
				case LOADING_TYPE.LOADING:
					uMsg.text = LTEXTUI.get(LTEXTUIIDX.LOADING_T_ISLOADING);
					uMsg.enabled = true;	usBorder.enabled = true;
					uCircle.transform.localPosition = new Vector3(-116, 0, 0);
					uCircle.enabled = true;
					activeMode = true;
					break;
				case LOADING_TYPE.ONLY_CIRCLE:
					uMsg.enabled = false;
					uCircle.transform.localPosition = new Vector3(0, 0, 0);
					uCircle.enabled = true;
					usBorder.enabled = false;
					activeMode = true;
					break;
			}
			
			frameTick = 0.0f;
		}
	}

	public void EnableIAPShow(bool bShow)
	{
		if (bLockProcess)
		{
			return;
		}
		
		if (bShow == true)
		{
			// Unlike EnableShow, this uses a fixed 180 s and resets pasttime, and turning it off
			// goes through EnableWindow, which clears the timer.
			timeout = 180;	// 구글의 경우 걸릴줄 모르기 때문에 3분으로 타임을 걸어 준다.
			pasttime = 0;
			
			uMsg.enabled = false;	uCircle.enabled = true;	usBorder.enabled = false;
			
			activeMode = true;
		}
		
		EnableWindow(bShow);
	}
	
	public void SetLockProcess(bool onOff)
	{
		bLockProcess = onOff;
	}
}
