/*
 * Shows a remaining-time readout in hours and minutes that hides itself after three seconds. Once
 * the stored time goes negative, it raises a message box one time. The time sits in a static field
 * written by SetCutNowTime or EnableCutTimeInfo. Update counts down the display delay, redraws the
 * digit sprites about once a second and polls isGameTimeOver. ToggleCutTimeWin, reached through
 * the OnCutTimeCheck callback, switches the readout on or off.
 */
using UnityEngine;

public class PANEL_CutTimeInfo : MonoBehaviour
{
    public static PANEL_CutTimeInfo Instance = null;

    public UIPanel upCutTimeInfo;
    public UISprite[] uCutTimeNums;
	public UILabel ulCutTimeInfo;

    /// <summary>
    /// True while the readout is showing; Update counts the delay and redraws only while it is set.
    /// </summary>
    bool ActCutTimeInfo;
    float cutTimeDelay = 0;
    /// <summary>
    /// Seconds since the last redraw; once it passes one second, Update redraws and resets it to
    /// zero.
    /// </summary>
    float cutTimeCheckTick = 0.0f;
    /// <summary>
    /// Static, so every instance shares it. Zero means no time is set, and a negative value counts
    /// as time over.
    /// </summary>
    static int cutNowTime = 0;

    public static float cutTimeStartTick = 0.0f;

    /// <summary>
    /// Latches after the time-over message appears, so Update raises it only once until Awake runs
    /// again.
    /// </summary>
    bool bGameTimeOver = false;

    void Awake()
    {
        Instance = this;
        ActCutTimeInfo = false;
        cutTimeDelay = 0;
        cutTimeCheckTick = 0;

        bGameTimeOver = false;
    }

    // Use this for initialization
    void Start()
    {
		SetUIText ();
		EnableCutTimeInfo(false, 0);    
    }

    void SetUIText()
    {
        ulCutTimeInfo.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_CUTTIME);
    }

    // Update is called once per frame
    void Update()
    {
        if (ActCutTimeInfo)
        {
            cutTimeDelay -= Time.deltaTime;
            cutTimeCheckTick += Time.deltaTime;

            // 자동.
            if (cutTimeDelay < 0)
            {
                EnableCutTimeInfo(false, 0);
            }
            else if (cutTimeCheckTick > 1.0f)
            {
                cutTimeCheckTick = 0.0f;
                int newTime = cutNowTime;
                // A negative stored time would give negative digits, so it is drawn as zero.
                if (newTime < 0)
                    newTime = 0;
                UpdateCutTime(newTime);
            }
        }

        // 게임 전환
        if (bGameTimeOver == false)
        {
            if (isGameTimeOver() == true)
            {
                bGameTimeOver = true;
                PANMsgBox.Instance.MessageBox("", LTEXTMSG.get(LTEXTMSGIDX.T_LIMIT_OVER));
            }
        }
    }

    // CallBack
    void OnCutTimeCheck()
    {
        ToggleCutTimeWin();
    }

    /// <summary>
    /// Splits seconds into minutes 0–59 and hours capped at 99, dropping the seconds. For example,
    /// 3725 gives minute 2 and hour 1, so the sprites, lowest digit first, become NP2, NP0, NP1,
    /// NP0.
    /// </summary>
    void UpdateCutTime(int nowTime)
    {
        int m_minute = 0;
        int m_hour = 0;

        m_minute = ((nowTime / 60) % 60);
        m_hour = nowTime / 3600;
        if (m_hour > 99) m_hour = 99;

        uCutTimeNums[0].spriteName = "NP" + (m_minute % 10).ToString();
        uCutTimeNums[1].spriteName = "NP" + (m_minute / 10).ToString();
        uCutTimeNums[2].spriteName = "NP" + (m_hour % 10).ToString();
        uCutTimeNums[3].spriteName = "NP" + (m_hour / 10).ToString();
    }

    public void SetCutNowTime(int nowTime)
    {
        // Captured before overwriting, so a new time pops up at once only when no time was set
        // before; otherwise it waits for a toggle.
        int prevTime = cutNowTime;
        cutNowTime = nowTime;
        cutTimeStartTick = 0.0f;

        // 기존것이 다 된거면, 바로 보여줌.
        if (prevTime == 0)
        {
            ShowCutTimeInfo();
        }
    }

    public void EnableCutTimeInfo(bool onOff, int nowTime)
    {
        // On
        if (onOff == true)
        {
            cutNowTime = nowTime;
            UpdateCutTime(cutNowTime);
            cutTimeDelay = 3;
            cutTimeCheckTick = 0;
            ActCutTimeInfo = true;
            cutTimeStartTick = 0.0f;
        }
        // OFF
        else
        {
            ActCutTimeInfo = false;
        }

        upCutTimeInfo.gameObject.SetActive(onOff);
    }

    public void ToggleCutTimeWin()
    {
        // On -> Off
        if (ActCutTimeInfo == true)
        {
            EnableCutTimeInfo(false, 0);
        }
        // Off -> On
        else
        {
            ShowCutTimeInfo();
        }
    }

    public void ShowCutTimeInfo()
    {
        // A zero or negative stored time leaves the readout hidden.
        if (cutNowTime <= 0)
            return;

		int nowTime = cutNowTime;
		if (nowTime < 0)
			nowTime = 0;
        EnableCutTimeInfo(true, nowTime);
    }

    public bool isGameTimeOver()
    {
        // Zero means no time is set, so it is not over; only a negative value reports time over.
        if (cutNowTime == 0)
            return false;

        int nowTime = cutNowTime;
        if (nowTime < 0)
            return true;

        return false;
    }

}
