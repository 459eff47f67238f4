/*
 * Runs a change-password dialog: OnOK checks both entered passwords, lowercases them and sends the
 * request through _webPwd while a loading panel shows. Update then polls _webPwd's start and end
 * flags every frame. Once both are set, it clears them so the reply is handled only once, hides
 * the loading panel and shows a result message. Awake must run before EnableWindow, because hiding
 * puts the panel back at the position Awake recorded.
 */
using LitJson;
using System;
using UnityEngine;

public class REC_DLG_CHANGEPWD : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance woken, so other code can reach the dialog without a
    /// reference.
    /// </summary>
    public static REC_DLG_CHANGEPWD Instance;
    public webPwd _webPwd;
    public UIInput _scEditPWDNOW;
    public UIInput _scEditPWDNEW;
    public UISprite sprWScreen;
    /// <summary>
    /// Original local position from Awake; showing moves only the z to -30, and hiding puts all
    /// three back.
    /// </summary>
    private float orgX;
    private float orgY;
    private float orgZ;

    private void Awake()
    {
        Instance = this;
        orgX = base.transform.localPosition.x;
        orgY = base.transform.localPosition.y;
        orgZ = base.transform.localPosition.z;
    }

    private void OnCANCEL()
    {
        OnCLOSE();
    }

    private void OnCLOSE()
    {
        // Clearing both fields means a reopened dialog never shows the previous attempt.
        _scEditPWDNOW.value = "";
        _scEditPWDNEW.value = "";
        EnableWindow(false);
    }

    private void OnOK()
    {
        string pwdNow = string.Empty;
        string pwdNew = string.Empty;
        // The new password is only checked after the current one passes, so only one error box
        // appears per press.
        if (!gPTBuffer.InfoCheck(INFOCHECK.PWD, _scEditPWDNOW.value))
        {
            PANMsgBox.Instance.MessageBox(string.Empty, "Error : PASSWORDNOW");
        }
        else
        {
            // Both passwords are lowercased before sending, so the case the user typed is not
            // kept.
            pwdNow = _scEditPWDNOW.value.ToLower();
            if (!gPTBuffer.InfoCheck(INFOCHECK.PWD, _scEditPWDNEW.value))
            {
                PANMsgBox.Instance.MessageBox(string.Empty, "Error : PASSWORDNEW");
            }
            else
            {
                pwdNew = _scEditPWDNEW.value.ToLower();
                PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
                _webPwd.Req_ChangePwd(pwdNow, pwdNew);
            }
        }
    }

    private void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1f, 1f, 1f, blend);
    }

    public void Show()
    {
    }

    private void Start()
    {
        EnableWindow(false);
    }

    private void Update()
    {
        // Both flags must be true; Start set without End means a request is still in flight.
        if (_webPwd && _webPwd.ChanPwdStart && _webPwd.ChanPwdEnd)
        {
            _webPwd.ChanPwdStart = false;
            _webPwd.ChanPwdEnd = false;
            // ChanPwdOK other than 1 is reported as a server connection failure, whatever
            // ChanPwdResult holds.
            if (_webPwd.ChanPwdOK == 1)
            {
                string strMsg = string.Empty;
                switch (_webPwd.ChanPwdResult)
                {
                    case 0:
                        strMsg = "0" + LTEXTMSG.get(LTEXTMSGIDX.CHANPWD_MSG_RESULT_0);
                        break;

                    case 1:
                        strMsg = "1" + LTEXTMSG.get(LTEXTMSGIDX.CHANPWD_MSG_RESULT_1);
                        break;

                    default:
                        strMsg = "Default" + LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_DEFAULT);
                        break;
                }
                PANLoading.Instance.EnableWindow(false);
                PANMsgBox.Instance.MessageBox(string.Empty, strMsg);
                // Only result 0 closes and clears the dialog; other results leave it open for
                // another try.
                if (_webPwd.ChanPwdResult == 0)
                {
                    OnCLOSE();
                }
            }
            else
            {
                PANLoading.Instance.EnableWindow(false);
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
            }
        }
    }

    public void EnableWindow(bool onOff)
    {
        if (onOff)
        {
            // A z of -30 brings the panel forward while it is shown.
            base.transform.localPosition = new Vector3(orgX, orgY, -30f);
            SetBlendWallScreen(0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            // Fades the backdrop sprite's alpha from 0 to 0.6 over 60 units of the animation
            // manager.
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.6f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
        }
        else
        {
            base.transform.localPosition = new Vector3(orgX, orgY, orgZ);
        }
        base.gameObject.SetActive(onOff);
    }
}
