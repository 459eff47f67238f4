/*
 * Drives the chat UI: a collapsible scrolling message list, a text input that sends chat packets,
 * and a 4 by 5 emoticon picker that fades in and out in a diagonal sweep. It also forwards calls
 * to the per-player speech boxes and emoticon bubbles by index. Awake caches the child controls
 * and builds the emoticon buttons, and Start resets to a collapsed list with the picker hidden.
 * The extended list and the picker exclude each other, so opening one closes the other. AddListMsg
 * wraps text into rows at most 400 units wide, keeps no more than 40 rows and scrolls to the
 * newest.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Chat : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance, so other code can reach the panel without a
    /// reference.
    /// </summary>
    public static Panel_Chat Instance;

    #region CONTROL_MEM_VARS

    public PanCEmo[] CEmoMsg = new PanCEmo[2]; //0 나의 캐릭터, 1 상대 캐릭터
    public PanCBox[] CBoxMsg = new PanCBox[2]; //0 나의 캐릭터, 1 상대 캐릭터
    public GameObject pfIvMsg; //리스트에 추가되는 한줄 메시지의 프리팹
    public GameObject pfBtnEmo; //이모티콘 파인트의 각각 버튼을 만들때 사용하는 프리팹

    UISlicedSprite mModeGnd; //상단 ChatWin 에서 확장 모드일때와 기본 모드일때 바탕이 다르다
    UIInput mInput; //메시지 입력칸 (UIInput컨트롤)
    UIPanel mExtWinPanel; //스크롤하는 리스트 부분
    UISprite mExtWinGnd; //확장모드시 리스트의 바탕
    GameObject objGrid; //UI 에서의 Grid 사용으로 리스트의 라인을 위치설정하는데 사용됨
    UIPanel mEMOTICONWin; //전체 이모티콘 파인트의 바탕
    SpringPanel uSping; //리스트 스크롤할 수 있는 SpringPanel 컨트롤

    /// <summary>
    /// 0 means idle, 1 fading the picker buttons in, and 2 fading them out; Update animates only
    /// while the value is nonzero.
    /// </summary>
    uint activeMode; //이모티콘에서 버튼이 나오는 과정 애니메이션 처리용
    /// <summary>
    /// Accumulates frame time so fade steps happen at most once every 0.02 seconds.
    /// </summary>
    float fadeTick;

    #endregion

    public GameObject mCover; //이모티콘이나 리스트 확장 모드일때 영향을 받지 않도록 화면을 덮는 사각형

    private float scrollY; //리스트 스크롤할때 기준 Y 위치값
    /// <summary>
    /// Tracks whether the picker is open; it turns false at once on close, while the window stays
    /// active until the fade-out ends.
    /// </summary>
    private bool bEmoticon;
    
    private LBtEmo[] emoBtn4x5 = new LBtEmo[20]; //이모티콘의 20갯수

    private List<GameObject> IvMsgs; //리스트의 메시지 인스턴스 목록
    private UIGrid msgGrid; //리스트의 메시지 위치설정
    private int extWinMode; //확장모드시 1
    private int listMsgMax = 40; //리스트 최대 메시지 갯수
    private int countListMsg; //현재 표현된 리스트 메시지 갯수

    private string priID;

    void Awake()
    {
        Instance = this;

        mModeGnd = transform.FindChild("BTNWinMode").GetComponentInChildren<UISlicedSprite>();
        mInput = transform.FindChild("ChatWin/Input").GetComponent<UIInput>();
        mExtWinPanel = transform.FindChild("ChatWin/MView").GetComponent<UIPanel>();
        mExtWinGnd = transform.FindChild("ChatWin/ExtWinGnd").GetComponent<UISprite>();
        mEMOTICONWin = transform.FindChild("EmoWin").GetComponent<UIPanel>();

        msgGrid = transform.FindChild("ChatWin/MView").GetComponentInChildren<UIGrid>();
        objGrid = msgGrid.gameObject;
        uSping = transform.FindChild("ChatWin/MView").GetComponent<SpringPanel>();

        scrollY = mExtWinPanel.transform.localPosition.y;
        
        priID = string.Empty;

        IvMsgs = new List<GameObject>();

        CreateEmoListButtons();
    }

    void CreateEmoListButtons()
    {
        // Four buttons per row, 50 units apart: index i goes to column i % 4 and row i / 4, so
        // index 5 lands at (0, 96). IDs run from 1 to 20.
        for (int i = 0; i < 20; i++)
        {
            GameObject objBtEmo = NGUITools.AddChild(mEMOTICONWin.gameObject, pfBtnEmo);

            float nxX = -50.0f + (i % 4) * 50.0f;
            float nxY = 146.0f - (i / 4) * 50.0f;

            objBtEmo.transform.localPosition = new Vector3(nxX, nxY, -10) ;
            emoBtn4x5[i] = (LBtEmo)objBtEmo.GetComponent("LBtEmo");
            emoBtn4x5[ i].SetID( i + 1 ) ;
        }
    }


    void Update()
    {
        if (activeMode == 0) { return; }

        fadeTick += Time.deltaTime;
        if (fadeTick < 0.02f) return;
        fadeTick = 0;

        if (activeMode == 1) //show
        {
            float blend = 0.0f;
            for (int i = 0; i < 8; i++)
            {
                blend = EmoBtnsLineFade(i, 0.2f);

                if (blend < 0.5f) break;
                if (i == 7 && blend >= 1.0f) {
                    activeMode = 0 ;
                }
            }
        }
        else if (activeMode == 2)   //hide
        {
            float blend = 0.0f;
            for (int i = 0; i < 8; i++)
            {
                blend = EmoBtnsLineFade(i, -0.2f);

                if (blend > 0.5f) break;

                if (i == 7 && blend <= 0.0f)
                {
                    mEMOTICONWin.gameObject.SetActive(false);
                    activeMode = 0;
                }
            }
        }


    }

    void Start()
    {
        ResetContents();
    }

    /// <summary>
    /// Start-up state: empty input, collapsed list, and the picker hidden without animation.
    /// </summary>
    void ResetContents()
    {
        mInput.value = string.Empty;
        EnableExtWindow(false);
        EnableEmoticon(false, false);
    }

    #region FUNCTION_CONTROL

    /// <summary>
    /// Opening the list first closes an open picker with its fade-out; the cover object always
    /// follows the list's visibility.
    /// </summary>
    void EnableExtWindow(bool onOff)
    {
        if (onOff) //////// extened
        {
            if (bEmoticon) { EnableEmoticon(false, true); }
            extWinMode = 1;

            //configure
            mModeGnd.spriteName = "B_chatM1";
        }
        else ////// default
        {
            extWinMode = 0;

            //configure
            mModeGnd.spriteName = "B_chatM0";
        }

        //active
        mExtWinGnd.enabled = onOff;
        mExtWinPanel.gameObject.SetActive(onOff);

        mCover.gameObject.SetActive( onOff ) ;
        //configure
        if (onOff)
        {
            // Rearranges the grid and scrolls to the newest row each time the list opens.
            msgGrid.Reposition();
            UpdateListScroll();
        }

    }

    /// <summary>
    /// With animation, opening activates the window and starts the fade-in, while closing starts
    /// the fade-out and leaves the window active until Update hides it. Without animation the
    /// window is shown or hidden immediately.
    /// </summary>
    void EnableEmoticon(bool onOff, bool showAni)
    {
        if (onOff)
        {
            if (extWinMode == 1) { EnableExtWindow(false); }
            if (showAni) { ShowFadeInEmoBtns(); }            
        }
        else
        {
            if (showAni) { ShowFadeOutEmoBtns(); }            
        }

        bEmoticon = onOff;
        if (showAni)
        {
            if (onOff)
            {                
                mEMOTICONWin.gameObject.SetActive(onOff);                
            }            
        }
        else
        {
            mEMOTICONWin.gameObject.SetActive(onOff);
        }

    }
#endregion

    #region PUBLIC_OPERATIONS

    public void SetPrimaryID( string id ) {
        priID = id ;
    }

    /// <summary>
    /// Scrolls only when there are more than 8 rows. The spring target keeps the panel's current x
    /// and z and moves y by 19 units per extra row, so 12 rows target scrollY + 76.
    /// </summary>
    public void UpdateListScroll()
    {
        if (countListMsg > 8)
        {
            float baseY = mExtWinPanel.transform.localPosition.x;
            float baseX = mExtWinPanel.transform.localPosition.z;
            uSping.target = new Vector3(baseY, scrollY + (countListMsg - 8) * 19, baseX);
            uSping.enabled = true;
        }
    }

    /// <summary>
    /// Creates one list row and fills it one character at a time. When the row reaches 400 units it
    /// keeps the text before that character, registers the row, and recurses on the rest starting
    /// with that character. Every row counts toward the 40-row limit, and the oldest is destroyed
    /// beyond it.
    /// </summary>
    void CreateListSetMsg( string msg )
    {
        GameObject objIvMAdd = NGUITools.AddChild(objGrid.gameObject, pfIvMsg);
        IvChatMsg ivMsg = (IvChatMsg)objIvMAdd.GetComponent("IvChatMsg");

        string nxMsgC   = string.Empty ;
        string nxMsgD   = string.Empty ;

        ivMsg.mMSG.text = string.Empty ;
        for ( int j=0; j<msg.Length; j++ ) {
            nxMsgC += msg[j] ;
            ivMsg.mMSG.text = nxMsgC ;

            ivMsg.mMSG.AssumeNaturalSize() ;

            if ( ivMsg.mMSG.width >= 400 ) {
                ivMsg.mMSG.text = nxMsgD ;
                IvMsgs.Add(objIvMAdd);
                countListMsg += 1;

                if (countListMsg > listMsgMax) DeleteListMsg();

                nxMsgC = string.Empty ;

                for ( int c=j; c<msg.Length; c++ ) {
                    nxMsgC += msg[c] ;
                }
                
                CreateListSetMsg( nxMsgC ) ;
                return ;
            }
            
            nxMsgD  = nxMsgC ;
        }

        IvMsgs.Add(objIvMAdd);
        countListMsg += 1;

        if (countListMsg > listMsgMax) DeleteListMsg();
    }

    public void AddListMsg(string id, string msg)
    {
        // The sender ID is prefixed in brackets and wrapped together with the text.
        string nxMsg = "[" + id + "]" + msg;
        
        CreateListSetMsg( nxMsg ) ;

        msgGrid.Reposition();
        UpdateListScroll();

    }

    /// <summary>
    /// DestroyImmediate removes the row at once, so the Reposition that follows no longer places
    /// it.
    /// </summary>
    public void DeleteListMsg()
    {
        if (IvMsgs.Count == 0) return;

        GameObject findObj = IvMsgs[0];
        DestroyImmediate(findObj.gameObject);
        IvMsgs.Remove(findObj);
        countListMsg -= 1;

        msgGrid.Reposition();
    }

    /// <summary>
    /// Destroys every row, zeroes the counter and repositions the now-empty grid.
    /// </summary>
    public void ResetListMsg()
    {
        for (int i = 0; i < IvMsgs.Count; i++)
        {
            GameObject findObj = IvMsgs[i];
            DestroyImmediate(findObj.gameObject);
        }
        IvMsgs.Clear();
        IvMsgs = new List<GameObject>();
        countListMsg = 0;

        msgGrid.Reposition();
    }

    /// <summary>
    /// Each player-indexed helper does nothing when that slot has no component assigned.
    /// </summary>
    public void EnableMsgEmoticon( int player, bool onOff, int nID )
    {
        if ( CEmoMsg[ player ] != null ) CEmoMsg[ player ].EnableMessage( onOff, nID ) ;
    }

    public void EnableMsgBox(int player, bool onOff)
    {
        if ( CBoxMsg[ player ] != null ) CBoxMsg[ player ].EnableBox( onOff ) ;
    }

    public void AddMsgBox( int player, string str )
    {
        if (CBoxMsg[player] != null) CBoxMsg[player].AddMsg(str);
    }

    /// <summary>
    /// Only indices below gPTBuffer.MAX_USER are used. The box is enabled before the text is added
    /// because AddMsg lays out only an active box, and enabling an inactive box clears its old
    /// lines first.
    /// </summary>
    public void EnableMsgBox(int player, bool onOff, string msg)
    {
        if (player < gPTBuffer.MAX_USER)
        {
            if (CBoxMsg[player] != null)
            {
                CBoxMsg[player].EnableBox(onOff);
                if (onOff) CBoxMsg[player].AddMsg(msg);
            }
        }
    }

    public void SetOptionPoint(int player, bool leftPoint)
    {
        if (CBoxMsg[player] != null)
            CBoxMsg[player].SetPointVector(leftPoint);
    }

    public void SetOptionPointPos(int player, int pos)
    {
        if (CBoxMsg[player] != null)
            CBoxMsg[player].SetStepPoint(pos);
    }

    public void SetOptionPointPos(int player, bool downVec)
    {
        if (CBoxMsg[player] != null)
            CBoxMsg[player].SetScaleVector(downVec);
    }

    public void SetOptionEmoGround(int player, int sVec)
    {
        if (CEmoMsg[player] != null)
            CEmoMsg[player].SetOptionGround(sVec);
    }
    #endregion

    #region CALLBACK
    /// <summary>
    /// Toggles between the collapsed and the extended list.
    /// </summary>
    void OnClickMode()
    {
        if (extWinMode == 0)
        {
            EnableExtWindow(true);
        }
        else
        {
            EnableExtWindow(false);
        }
    }

    void OnClickEmo(GameObject obj) //이모티콘의 (좌측에 표현될) 이모티콘 버튼
    {
        // The picker neither opens nor closes when the user is an admin, when GameMain._bEmoSend
        // is set, while the local emoticon bubble is still animating, or when Get_MySerial()
        // returns 2 or more.
        if ( gPTBuffer.stMyInfo.bAdmin || GameMain._bEmoSend == true || CEmoMsg[ 0 ].isActiveAni() || GameMain.Instance.GetBoard().Get_MySerial() >= 2)
        {
            return ;
        }

        if (bEmoticon)
        {
            EnableEmoticon(false, true);
        }
        else
        {
            EnableEmoticon(true, true);
        }
    }

    public void OnSubmit()
    {
        // Admin users cannot send chat, and their input is left untouched.
        if ( gPTBuffer.stMyInfo.bAdmin ) return ;


        string nxMsg = mInput.value;

        int iBlank = 0;
        for (int i = 0; i < nxMsg.Length; i++)
        {
            // 32 is a space, so input made only of spaces, or empty
            // input, is cleared and not sent.
            if (nxMsg[i] == 32)
                iBlank++;
        }

        if (iBlank == nxMsg.Length)
        {
            mInput.label.text = string.Empty;
            mInput.value = string.Empty;
            return;
        }

        // Non-blank text is sent as a chat packet; the input is cleared either way.
        if (nxMsg.Length > 0)
        {
            Debug.Log("> UIInput receiver : " + nxMsg);
            S_SESSIONCHATMSG pkMsg = new S_SESSIONCHATMSG();
            pkMsg.szCHATMSG = nxMsg;
            pkMsg.send();
        }


        mInput.label.text = string.Empty;
        mInput.value = string.Empty;
    }

    void OnClickEmoticon(GameObject obj) //모든 이모티콘 리스트중 선택된 이모티콘
    {
        // Clicks during the fade-out are ignored, so a closing picker cannot send another
        // emoticon.
        if (activeMode == 2) return ;

        LBtEmo btnMsg = (LBtEmo)obj.GetComponent("LBtEmo");
        int nID = btnMsg.GetID();
        Debug.Log("OnClickEmoticon : ID " + nID);
        
        S_EMOTICONSEND pkMsg = new S_EMOTICONSEND();
        pkMsg.szID = gPTBuffer.stMyInfo.szId;
        pkMsg.nEINDEX = nID;
        pkMsg.send();

        // Marks an emoticon as sent, which blocks OnClickEmo until the flag is cleared.
        GameMain._bEmoSend = true ;
        EnableEmoticon(false, true);
    }

    #endregion

    #region FADE_EFFECTS

    /// <summary>
    /// Clamps blend to 0 to 1 and stores it in forAniBlend, which EmoBtnsLineFade reads as each
    /// line's current value; indices outside 0 to 19 are ignored.
    /// </summary>
    void SetBlendEmoBtn(int index, float blend)
    {
        if (index < 0 || index > 19) return;
        if (blend < 0.0f) blend = 0.0f;
        if (blend > 1.0f) blend = 1.0f;

        emoBtn4x5[index].emoSprite.color = new Color(1.0f, 1.0f, 1.0f, blend);
        emoBtn4x5[index].gndBtn.color = new Color(1.0f, 1.0f, 1.0f, blend);
        emoBtn4x5[index].forAniBlend = blend;
    }

    void ShowFadeInEmoBtns()
    {
        activeMode = 1;
        for (int i = 0; i < 20; i++)
        {
            SetBlendEmoBtn(i, 0.0f);
        }
        fadeTick = 0;
    }

    void ShowFadeOutEmoBtns()
    {
        activeMode = 2;
        for (int i = 0; i < 20; i++)
        {
            SetBlendEmoBtn(i, 1.0f);
        }
        fadeTick = 0;
    }

    /// <summary>
    /// Lines are the grid's diagonals, where row plus column equals the line number, so the fade
    /// sweeps from the top-left button to the bottom-right one. Each line takes its current value
    /// from one of its buttons and returns the unclamped sum.
    /// </summary>
    float EmoBtnsLineFade(int line, float incBlend)
    {
        float curVal = 0.0f;

        if (line == 0)
        {
            curVal = emoBtn4x5[0].forAniBlend + incBlend;
            SetBlendEmoBtn(0, curVal);
        }
        else if (line == 1)
        {
            curVal = emoBtn4x5[1].forAniBlend + incBlend;
            SetBlendEmoBtn(1, curVal);
            SetBlendEmoBtn(4, curVal);
        }
        else if (line == 2)
        {
            curVal = emoBtn4x5[2].forAniBlend + incBlend;
            SetBlendEmoBtn(2, curVal);
            SetBlendEmoBtn(5, curVal);
            SetBlendEmoBtn(8, curVal);
        }
        else if (line == 3)
        {
            curVal = emoBtn4x5[3].forAniBlend + incBlend;
            SetBlendEmoBtn(3, curVal);
            SetBlendEmoBtn(6, curVal);
            SetBlendEmoBtn(9, curVal);
            SetBlendEmoBtn(12, curVal);
        }
        else if (line == 4)
        {
            curVal = emoBtn4x5[7].forAniBlend + incBlend;
            SetBlendEmoBtn(7, curVal);
            SetBlendEmoBtn(10, curVal);
            SetBlendEmoBtn(13, curVal);
            SetBlendEmoBtn(16, curVal);
        }
        else if (line == 5)
        {
            curVal = emoBtn4x5[11].forAniBlend + incBlend;
            SetBlendEmoBtn(11, curVal);
            SetBlendEmoBtn(14, curVal);
            SetBlendEmoBtn(17, curVal);
        }
        else if (line == 6)
        {
            curVal = emoBtn4x5[15].forAniBlend + incBlend;
            SetBlendEmoBtn(15, curVal);
            SetBlendEmoBtn(18, curVal);
        }
        else if (line == 7)
        {
            curVal = emoBtn4x5[19].forAniBlend + incBlend;
            SetBlendEmoBtn(19, curVal);
        }

        return curVal;
    }

    #endregion
}
