/*
 * Shows a message box on PANEL_MSGBOX with a title and text, can hide it after a delay, and for
 * network messages ends the socket and blocks input until OK. OnOK then acts on the stored message
 * type: for LOGIN it resets connection flags and goes back to the login scene, for QUIT it quits,
 * and in both cases a web player gets a browser close call instead. Every OK path hides the box
 * and resets the backdrop that Update fades in.
 */
using System;
using UnityEngine;

public class REC_DLG_MSGBOX : MonoBehaviour
{
    public GameObject _ojBlockInput;
    public UISprite _sprWallScreen;
    float _fWallScreenAlpha;

    public static GameObject _ojMsgBox = null;
    UILabel _scTitle;
    UILabel _scMsg;

    public UILabel _scOkButton;
    
    MSG_TYPE _eMsgType;

    /// <summary>
    /// Deadline in GameMain._fSysTime; zero means no auto-hide, and Update clears it once the
    /// deadline passes.
    /// </summary>
    float _fHideTime = 0.0f;
    public bool _bInit = false;

    // Use this for initialization
    void Start()
    {
        // Start runs once, so Init gets only this single attempt; Init also hides the input
        // blocker.
        if (!_bInit)
        {
            _bInit = Init();
        }
    }

    void OnEnable()
    {
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    void OnDisable()
    {
        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    bool Init()
    {
        Debug.Log("Initializing");

        if (_ojMsgBox == null)
            if ((_ojMsgBox = GameObject.Find("PANEL_MSGBOX")) == null)
            {
                return false;
            }

        if (_scTitle == null)
            if ((_scTitle = GameObject.Find("PANEL_MSGBOX/L_TITLE").GetComponent<UILabel>()) == null)
            {
                return false;
            }

        if (_scMsg == null)
            if ((_scMsg = GameObject.Find("PANEL_MSGBOX/L_MSG").GetComponent<UILabel>()) == null)
            {
                return false;
            }

        _ojBlockInput.SetActive(false);

        _scOkButton.text = GTEXT.get(GTEXTIDX.T_D_OK);

        return true;
    }

    void Update()
    {
        if (_fHideTime != 0 && _fHideTime < GameMain._fSysTime)
        {
            _fHideTime = 0;
            _ojMsgBox.SetActive(false);

            SetWallScreenAlpha(0.0f);
            _fWallScreenAlpha = 0.0f;
        }

        // Alpha grows by 0.01 per frame until past 0.5, so the fade speed depends on frame rate.
        if(_fWallScreenAlpha <= 0.5f && _ojMsgBox.activeSelf)
        {
            _fWallScreenAlpha += 0.01f;
            SetWallScreenAlpha(_fWallScreenAlpha);
        }
    }

    public void Show(string Title, string Msg)
    {
        // An empty title is replaced by the localised notice word.
        if(Title.Equals(string.Empty))
        {
            _scTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);
        }
        else
        {
            _scTitle.text = Title;
        }
        _scMsg.text = Msg;
    }

    public void Set_NetMsg(MSG_TYPE type)
    {
        // The socket is closed before the box is armed; the stored type decides what OnOK does,
        // and the active blocker keeps other input away until then.
        GameSocket.End();

        _eMsgType = type;
        _ojBlockInput.SetActive(true);
    }

    public void SetAutoHide(float fTime)
    {
        _fHideTime = GameMain._fSysTime + fTime;
    }

    void OnOK()
    {
        switch (_eMsgType)
        {
            case MSG_TYPE.LOGIN:
                {
                    GameSocket.End();
                    gPTBuffer.bGameServerLogin = false;
                    GameSocket.m_bdisMessage = false;
                    GameSocket.m_bfaileMsg = false;
                    GameMain._g_LoopAniMgr.clear(true);

					if (Application.platform == RuntimePlatform.WindowsWebPlayer
						|| Application.platform == RuntimePlatform.OSXWebPlayer)
					{
						Application.ExternalEval("webPlayerClose();");
					}
					else
                    {
                        gPTBuffer.SceneLogin();
                    }
                }
                break;
            case MSG_TYPE.QUIT:
                {
                    GameSocket.End();

					if (Application.platform == RuntimePlatform.WindowsWebPlayer
						|| Application.platform == RuntimePlatform.OSXWebPlayer)
					{
						Application.ExternalEval("webPlayerClose();");
					}
					else
					{
						Application.Quit();
					}
                }
                break;
        }

        // Types other than LOGIN and QUIT only close the box.
        _ojMsgBox.SetActive(false);

        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    public void SetWallScreenAlpha(float Alpha)
    {
        _sprWallScreen.color = new Color(0.0f, 0.0f, 0.0f, Alpha);
    }
}
