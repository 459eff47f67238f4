/*
 * Shows a short warning that hides itself three seconds later, timed against GameMain._fSysTime,
 * and picks its background sprite by the current language.
 */
using UnityEngine;

public class REC_DLG_WARN : MonoBehaviour
{
    static public REC_DLG_WARN Instance  = null;
    public UILabel _lbMsg;
    public UISprite _sprField;

    /// <summary>
    /// A value of 0 means no deadline is pending. Show stores an absolute deadline of now plus 3
    /// seconds.
    /// </summary>
    private float _fHideTime = 3.0f;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {

        if (_fHideTime != 0 && _fHideTime < GameMain._fSysTime)
        {
            _fHideTime = 0.0f;
            gameObject.SetActive(false);
        }
    }

    void Start ()
    {
        _fHideTime = 3.0f;
        gameObject.SetActive(false);
	}

    public void Show(string strMsg, Point ptPos)
    {
        SetLanguage();

        gameObject.SetActive(true);

        // Each call restarts the three-second timer from the current _fSysTime.
        _fHideTime = 3.0f + GameMain._fSysTime;

        _lbMsg.text = strMsg;
    }

    public void Hide()
    {
        _fHideTime = 3.0f;

        gameObject.SetActive(false);
    }

    private void SetLanguage()
    {
        // Indonesian uses S_DontMove and every other language uses the _en sprite.
        // MakePixelPerfect resizes the sprite to match the chosen image.
        if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
        {
            _sprField.spriteName = "S_DontMove";
            _sprField.MakePixelPerfect();
        }
        else
        {
            _sprField.spriteName = "S_DontMove_en";
            _sprField.MakePixelPerfect();
        }
    }
}
