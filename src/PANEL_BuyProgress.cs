/*
 * Shows a progress window that collects up to five status lines and spins a circle sprite while
 * work is in progress. AddMsg opens the window if needed, turns the spinner on and redraws the
 * message list. Hide stops the spinner and starts a five-second countdown that Update uses to
 * clear the messages and close the window. Show opens a fresh, empty window only when it is not
 * already open.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 기본 메시지 창
/// </summary>
public class PANEL_BuyProgress : MonoBehaviour
{
	public static PANEL_BuyProgress Instance;


	public UILabel ulTitle;
	public UILabel ulMsg;
	public UISprite sprWScreen;

	public UISprite sprCircle;
	/// <summary>
	/// Seconds left before auto-close; zero means no countdown is running.
	/// </summary>
	float fAutoCloseTime = 0;
	float fCircleTime = 0;
	bool bCircleRot = false;
	List<string> lMsg = new List<string>();
	
	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		EnableWindow(false);
		SetUIText();
		fAutoCloseTime = 0;
	}

	
	private void Update()
	{
		if (fAutoCloseTime != 0)
		{
			// Hide sets this to 5, so the window closes about five seconds later. AddMsg does not
			// reset it, so a countdown that has started still closes the window.
			fAutoCloseTime -= Time.deltaTime;
			if(fAutoCloseTime <= 0)
			{
				fAutoCloseTime = 0;
				ulMsg.text = string.Empty;
				lMsg.Clear();
				EnableWindow(false);
			}
		}

		if(gameObject.activeSelf == true)
		{
			if (bCircleRot == true)
			{
				if (sprCircle.enabled == false)
					sprCircle.enabled = true;

				// The angle grows by 200 degrees per second; taking it modulo 360 and negating it
				// turns the sprite clockwise.
				fCircleTime += Time.deltaTime * 200;
				sprCircle.transform.localEulerAngles = new Vector3(0, 0, -(fCircleTime % 360));
			}
			else
			{
				if(sprCircle.enabled == true)
					sprCircle.enabled = false;
			}
		}
	}


	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}
	/// <summary>
	/// 타이틀 텍스트 출력
	/// </summary>
	public void SetUIText()
	{
		ulTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);
	}

	/// <summary>
	/// 메시지 박스 출력
	/// </summary>
	public void Show()
	{
		// An open window is left as it is, so messages already shown are not cleared.
		if (gameObject.activeSelf == true)
			return;

		EnableWindow(true);
		lMsg.Clear();
		ulMsg.text = string.Empty;
		fAutoCloseTime = 0;
	}

	public void Hide()
	{
		if (gameObject.activeSelf == false)
			return;

		bCircleRot = false;
		fAutoCloseTime = 5.0f;

	}

	public void AddMsg(string szMsg)
	{
		if (gameObject.activeSelf == false)
			EnableWindow(true);
		
		bCircleRot = true;

		ulMsg.text = string.Empty;
		// Holds at most five lines: with five already stored, the oldest is dropped before adding.
		// After six calls, messages 2 to 6 are shown.
		if (lMsg.Count > 4)
			lMsg.RemoveAt(0);
		
		lMsg.Add(szMsg);

		
		// The label is rebuilt from the list each time, with newlines only between entries.
		for (int i = 0; i < lMsg.Count; i++)
		{
			ulMsg.text += lMsg[i];
			if(i != lMsg.Count-1)
				ulMsg.text += "\n";
		}
	}


	/// <summary>
	/// 윈도우 on/off
	/// </summary>
	/// <param name="onOff"></param>
	public void EnableWindow(bool onOff)
	{
		if (onOff == true)
		{
			// Raising the panel depth puts this window above the others while it is open; -100
			// pushes it behind them when closed.
			GetComponent<UIPanel>().depth = 360;
			SetBlendWallScreen(0.0f);
		}
		else
		{
			GetComponent<UIPanel>().depth = -100;
		}

		gameObject.SetActive(onOff);
	}
}
