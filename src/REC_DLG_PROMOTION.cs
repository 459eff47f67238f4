/*
 * Lets the player choose the piece to promote to within a time limit. Set stores the offered piece
 * kinds, the player's team and two timings: a hide deadline from its own argument and a countdown
 * from rData.nTIME, which TimeBarProc draws by shrinking the bar each frame. Each piece button
 * picks the matching offered kind, and PromotionSend sends it with the team and hides the dialog.
 * Clear resets all of this state.
 */
using UnityEngine;

public class REC_DLG_PROMOTION : MonoBehaviour 
{
    public UISprite _sprWallScreen;
    float _fWallScreenAlpha;
    public UILabel _lbTitle;
    public UISprite _sprBishop;
    public UISprite _sprRook;
    public UISprite _sprQueen;
    public UISprite _sprKnight;
    public UISprite _sprTimeBar;

    float _fHideTime = 0f;
    float _fSettingTime = 0f;
    float _fElapsedTime = 0f;
    float _fPassTime = 0f;

    int _nMyTeam = 0;
    int _nSelectKind = 0;
    bool _bTimeOver = false;

    public static REC_DLG_PROMOTION Instance = null;

    /// <summary>
    /// Offered kinds; Set fills one slot per entry of rData.lPIECE, and slots it does not reach
    /// keep their earlier values.
    /// </summary>
    int[] _nKind = new int[4];

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        _lbTitle.text = GTEXT.get(GTEXTIDX.T_D_PROMOTION);
        gameObject.SetActive(false);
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

    void Update()
    {
        // Deadline set by Set; 0 means none, and it is cleared once it fires.
        if(_fHideTime != 0f && _fHideTime < GameMain._fSysTime)
        {
            _fHideTime = 0f;
            gameObject.SetActive(false);

            SetWallScreenAlpha(0.0f);
            _fWallScreenAlpha = 0.0f;
        }

        if (_fWallScreenAlpha <= 0.5f && gameObject.activeSelf)
        {
            _fWallScreenAlpha += 0.01f;
            SetWallScreenAlpha(_fWallScreenAlpha);
        }

        TimeBarProc();
    }

    public void Set(R_PROMOTION rData, float fTime)
    {
        // fTime gives the hide deadline, which can differ from the countdown shown by the bar.
        _fHideTime = GameMain._fSysTime + fTime;

        // The raw nTIME is kept here; TimeBarProc scales it by 0.001 before comparing it with
        // elapsed system time.
        _fSettingTime = rData.nTIME;
        _fElapsedTime = GameMain._fSysTime;

        _nMyTeam = rData.lPIECE[0].nTEAM;

        for (int i = 0; i < rData.lPIECE.Count; i++)
        {
            _nKind[i] = rData.lPIECE[i].nKIND;  // 선택할 수 있는 프로모션의 정보를 세팅
        }

        // 내 팀을 구별
        if(rData.lPIECE[0].nTEAM == 2)  // 흑이면 
        {
            _sprBishop.spriteName = "Eaten_Black_Bishop0";
            _sprKnight.spriteName = "Eaten_Black_Knight0";
            _sprQueen.spriteName = "Eaten_Black_Queen0";
            _sprRook.spriteName = "Eaten_Black_Rook0";
        }
        else
        {
            _sprBishop.spriteName = "Eaten_White_Bishop0";
            _sprKnight.spriteName = "Eaten_White_Knight0";
            _sprQueen.spriteName = "Eaten_White_Queen0";
            _sprRook.spriteName = "Eaten_White_Rook0";
        }
    }

    public void TimeBarProc()   // 시간이 지나는 상황을 보여줌
    {
        // Set does not reset _bTimeOver, so once the bar runs out it stays still until Clear.
        if(!_bTimeOver)
        {
            _fPassTime = GameMain._fSysTime - _fElapsedTime;   
            float ftemp = (_fPassTime / (_fSettingTime * 0.001f));

            if (ftemp >= 1)
            {
                _bTimeOver = true;
                ftemp = 1f;
            }

            // The full bar is 212 wide: with nTIME 10000 and 5 time units passed, ftemp is 0.5 and
            // the width 106; at or past the limit the width is 0.
            float postemp = 212 * ftemp;
            _sprTimeBar.width = (int)(212f - postemp);
            _sprTimeBar.height = 22;
        }    
    }

    public void OnQueen()
    {
        // The last slot whose kind falls in either range wins; if none does, _nSelectKind keeps
        // its previous value, which is 0 after Clear.
        for(int i = 0; i < 4; i++)
        {
            if(_nKind[i] >= 41 && _nKind[i] <= 48 || _nKind[i] >= 90 && _nKind[i] <= 97)    // 퀸 프로모션만 걸러서 _nSelectKind 에 저장
            {
                _nSelectKind = _nKind[i];
            }
        }

        PromotionSend();
    }

    public void OnBishop()
    {
        for (int i = 0; i < 4; i++)
        {
            if (_nKind[i] >= 25 && _nKind[i] <= 32 || _nKind[i] >= 74 && _nKind[i] <= 81)    // 비숍 프로모션만 걸러서 _nSelectKind 에 저장
            {
                _nSelectKind = _nKind[i];
            }
        }

        PromotionSend();
    }

    public void OnRook()
    {
        for (int i = 0; i < 4; i++)
        {
            if (_nKind[i] >= 17 && _nKind[i] <= 24 || _nKind[i] >= 66 && _nKind[i] <= 73)    // 룩 프로모션만 걸러서 _nSelectKind 에 저장
            {
                _nSelectKind = _nKind[i];
            }
        }

        PromotionSend();
    }

    public void OnKnight()
    {
        for (int i = 0; i < 4; i++)
        {
            if (_nKind[i] >= 33 && _nKind[i] <= 40 || _nKind[i] >= 82 && _nKind[i] <= 89)    // 나이트 프로모션만 걸러서 _nSelectKind 에 저장
            {
                _nSelectKind = _nKind[i];
            }
        }

        PromotionSend();
    }

    public void PromotionSend()
    {
        S_PROMOTION_SET _Send = new S_PROMOTION_SET();

        // The team is the one Set read from the first offered piece.
        _Send.stPIECE.nKIND = _nSelectKind;
        _Send.stPIECE.nTEAM = _nMyTeam;

        _Send.send();

        gameObject.SetActive(false);

        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }


    public void Clear()
    {
        _nMyTeam = 0;
        _bTimeOver = false;
        _nSelectKind = 0;
        _fHideTime = 0f;
        _fElapsedTime = 0f;
        _fPassTime = 0f;
        _fSettingTime = 0f;

        gameObject.SetActive(false);

        SetWallScreenAlpha(0.0f);
        _fWallScreenAlpha = 0.0f;
    }

    public void SetWallScreenAlpha(float Alpha)
    {
        _sprWallScreen.color = new Color(0.0f, 0.0f, 0.0f, Alpha);
    }
}
