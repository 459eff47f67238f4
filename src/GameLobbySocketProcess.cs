/*
 * Runs the game lobby's side of the server connection for a Unity scene: each frame it reads
 * received packets, sends them to handler methods looked up by packet code, keeps a ping
 * heartbeat, and turns connection failures into message boxes. Room-list packets fill
 * GameLobbyRoomInfos, ante packets fill two ante tables and open the make-room dialog for the
 * current game code, and a room-entry success hands control to the game scene. Outgoing requests
 * (item list, room join, chat) share one pattern: send at once if the socket is active, otherwise
 * connect first. The deferred send runs from OnConnectedEvent when the lobby-connected packet
 * arrives. Many handlers read the shared m_bytebuffer and the static gPTBuffer state.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

////////////////////////////////////////////////////////////////////////////////
////////////////////////////////////////////////////////////////////////////////


public class GameLobbySocketProcess : MonoBehaviour
{

    /// <summary>
    /// Seconds since the last ping request was sent. _rec_Ping reads it to grade the signal, and
    /// SocketProcess resets it every time a new ping goes out.
    /// </summary>
    private float pingTickCount = 0f;
    /// <summary>
    /// Seconds since any packet or ping reply was last received. It is the watchdog that
    /// SocketProcess compares against its 15-second limit.
    /// </summary>
    private float pingReqCheck = 0f;
    /// <summary>
    /// Latch so the network-lost message box is shown once rather than on every frame after the
    /// timeout. Only this class can change it, and nothing here clears it once set.
    /// </summary>
    private bool actionDisconnect = false;
    /// <summary>
    /// Gates packet reading in Update. Start turns it on; entering a room, ending the connection
    /// and PauseSocketProcess turn it off.
    /// </summary>
    private bool bSocketProcessEnable = false;
    /// <summary>
    /// Size of the handler table. Packet codes from 1001 up to 3048 map into it.
    /// </summary>
    private const int eventMaxLimited = 2048;
    /// <summary>
    /// Handler table indexed by packet code minus 1001. Slots with no handler stay null and are
    /// only logged when hit.
    /// </summary>
    private ProtocolEventCall[] ptFunc;
    /// <summary>
    /// Filled by GameSocket.GetPacket. Element 0 holds the received packet code that is used for
    /// dispatch.
    /// </summary>
    private int[] m_iData;
    /// <summary>
    /// One receive buffer reused for every packet. Handlers parse it during their call, and the
    /// next GetPacket in the same loop overwrites it.
    /// </summary>
    private ByteBuffer[] m_bytebuffer;


    /// <summary>
    /// The argument says whether the subscriber should unsubscribe itself. _rec_Connected passes
    /// true, while direct calls on an already active socket pass false.
    /// </summary>
    public delegate void ConnectedEventHandler(bool bRealease);
    /// <summary>
    /// Holds the pending connectFor... handlers while a connection is being made. _rec_Connected
    /// raises it and ResetConnection wipes it.
    /// </summary>
    public event ConnectedEventHandler OnConnectedEvent;


    /// <summary>
    /// Make-room state handed by ref to the make-room dialogs. It carries one ante table, the item
    /// list and the bisCreated flag that blocks quick join and make-room.
    /// </summary>
    private stMAKEROOM _stCreateRoom = new stMAKEROOM();
    /// <summary>
    /// Second ante table filled alongside _stCreateRoom.csANTE. It is the table used for the entry
    /// checks in _check_IsJoin and the minimum-money message in OnSelectRoom.
    /// </summary>
    private ANTE _csANTE = new ANTE();
    /// <summary>
    /// True from the moment OnMakeRoom sends its request until an ante reply with nTYPE 1 arrives.
    /// It stops repeated make-room clicks from sending duplicate requests.
    /// </summary>
    private bool _bIsReq_Make = false;

    /// <summary>
    /// Room to join automatically once the room list arrives, stored as room number plus one so
    /// that 0 means no request. For example, 8 targets the room whose nNO is 7.
    /// </summary>
    static public int nQuickJoinRoomNo = 0;

    /// <summary>
    /// Bit flag that _rec_ConnectEnd tests on ActiveSceneChange to decide whether to load the main
    /// home scene.
    /// </summary>
    const uint ActiveMainHomeScene = 1;
    private uint ActiveSceneChange = 0;


    /// <summary>
    /// Static access point assigned in Awake. If several copies awake, the last one to do so wins.
    /// </summary>
    public static GameLobbySocketProcess Instance = null;

    void Awake()
    {
        // Set before any other setup so that code run from later Awake or Start calls can already
        // reach this instance.
        Instance = this;

        // Starts with the main-home bit set, so any connection end goes back to the main home
        // scene.
        ActiveSceneChange = ActiveMainHomeScene;

        // The table and the receive arrays must exist before InitializeDelegate writes into them
        // and before the first Update reads packets.
        ptFunc = new ProtocolEventCall[eventMaxLimited];
        m_iData = new int[2];
        m_bytebuffer = new ByteBuffer[1];
        m_bytebuffer[0] = new ByteBuffer();

        InitializeDelegate();

    }
    // Use this for initialization
    void Start()
    {
        // Packet processing is only switched on here, after every Awake has run, so handlers can
        // rely on other singletons being set.
        bSocketProcessEnable = true;

        // Asks for the list only when the game server login has already happened and the previous
        // scene was not the game scene. On a first login the request is not sent from here.
        if (gPTBuffer.bGameServerLogin == true && gPTBuffer.LastSceneName().Equals(gPTBuffer.GameSceneName) == false) {
            S_REQ_LISTINFO rs = new S_REQ_LISTINFO();
            rs.send();
        }

      
        // Clears any pending join left over from an earlier visit. Otherwise connectForJoinRoom
        // would see _bIsJoinRoom still true and silently drop the next join request.
        _nJoinRoomNo = -1;
        _strJoinPWD = string.Empty;
        gPTBuffer._bIsJoinRoom = false;
    }

    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    bool SetPEHandler(int index, ProtocolEventCall pEvent)
    {
        // Turns the packet code into a table slot. For example, code 1005 goes to slot 4, code
        // 3048 goes to slot 2047, and code 1000 or 3049 is logged and rejected.
        index -= 1001;
        if (index < 0 || index >= eventMaxLimited)
        {
            Debug.Log("GameLobbySocketProcess:SetPEHandler, #ERROR index = " + index);
            return false;
        }

        ptFunc[index] = pEvent;

        return true;
    }
    // Initialize delegate
    void InitializeDelegate()
    {
        // Clears every slot first, so any packet code not registered below has a null handler and
        // is only logged on receipt.
        for (int i = 0; i < eventMaxLimited; i++)
            ptFunc[i] = null;

        // Each registration casts the packet code to int and binds a parameterless receive method.
        // A handler then reads its data from m_bytebuffer, not from arguments.
        SetPEHandler((int)PK.R_LOBBY_CONNECTED, new ProtocolEventCall(_rec_Connected));
        SetPEHandler((int)PK.R_CONNECTREQUEST, new ProtocolEventCall(_rec_ConnectRequest));
        SetPEHandler((int)PK.R_CONNECTREQUESTERROR, new ProtocolEventCall(_rec_ConnectReqError));
        SetPEHandler((int)PK.R_REQ_PING, new ProtocolEventCall(_rec_Ping));
        SetPEHandler((int)PK.R_REQ_RETURNUSEDTIME, new ProtocolEventCall(_rec_ReturnUsedTime));
        SetPEHandler((int)PK.R_LOBBYUSERINFOREQUEST, new ProtocolEventCall(_rec_LobbyUserInfoReq));
        SetPEHandler((int)PK.R_INTOSESSIONROOMOK, new ProtocolEventCall(_rec_IntoRoomOk));
        SetPEHandler((int)PK.R_ONEUSERDISCONNECT, new ProtocolEventCall(_rec_OneUserDis));
        SetPEHandler((int)PK.R_ONEUSERMESAGESEND, new ProtocolEventCall(_rec_OneUserMsgSend));
        SetPEHandler((int)PK.R_ALLDLGUSERMESSAGESEND, new ProtocolEventCall(_rec_AllUserMsgSend));
        SetPEHandler((int)PK.R_ANTE, new ProtocolEventCall(_rec_Ante));
        SetPEHandler((int)PK.R_LOBBYROOMLIST, new ProtocolEventCall(_rec_RoomList));
        SetPEHandler((int)PK.R_ADDROOMLIST, new ProtocolEventCall(_rec_AddRoomList));
        SetPEHandler((int)PK.R_LOBBYROOMMOD, new ProtocolEventCall(_rec_LobbyRoomMod));
        SetPEHandler((int)PK.R_GAMEROOMONEINSERT, new ProtocolEventCall(_rec_RoomInsert));
        SetPEHandler((int)PK.R_GAMEROOMONEDELETE, new ProtocolEventCall(_rec_GameRoomOneDel));
        SetPEHandler((int)PK.R_INTOSESSIONROOMERROR, new ProtocolEventCall(_rec_IntoSessionRoomErr));
        SetPEHandler((int)PK.R_LOBBYUSERINFOREQUESTERROR, new ProtocolEventCall(_rec_LobbyUserInfoReqErr));
        SetPEHandler((int)PK.R_GAMEROOMCREATEERROR, new ProtocolEventCall(_rec_GameRoomCreateErr));
        SetPEHandler((int)PK.R_GAMEROOMINVITE, new ProtocolEventCall(_rec_Invite_gameroom));
        SetPEHandler((int)PK.R_REQ_LOBBYUSERINFO, new ProtocolEventCall(_rec_UserInfo));
        SetPEHandler((int)PK.R_ITEMLIST, new ProtocolEventCall(_rec_ItemList));
        SetPEHandler((int)PK.R_REQ_SENDLIKE, new ProtocolEventCall(_rec_SendLike));
        SetPEHandler((int)PK.R_REQ_SENDMESSAGE, new ProtocolEventCall(_rec_SendMessage));
        SetPEHandler((int)PK.R_PUSHMESSAGESEND, new ProtocolEventCall(_rec_PushMessageSend));
        SetPEHandler((int)PK.R_ANTE_99, new ProtocolEventCall(_rec_Ante99));
        SetPEHandler((int)PK.R_LOBBYROOMLISTEXT, new ProtocolEventCall(_rec_RoomListExt));
        SetPEHandler((int)PK.R_ADDROOMLISTEXT, new ProtocolEventCall(_rec_AddRoomListExt));
        SetPEHandler((int)PK.R_GAMEROOMONEINSERTEXT, new ProtocolEventCall(_rec_RoomInsertExt));
        SetPEHandler((int)PK.R_LOBBYROOMMODEXT, new ProtocolEventCall(_rec_LobbyRoomModExt));
        SetPEHandler((int)PK.R_CHAT, new ProtocolEventCall(_rec_Chat));
    }

    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    void Update()
    {
        // Once a room has been entered, the whole component goes quiet while the game scene loads,
        // including the disconnect checks.
        if (bAsyncLoadGame) return;

        if (bSocketProcessEnable)
            SocketProcess();

        // Runs even while packet processing is paused, so socket failures still raise a message
        // box.
        SocketChecker();
    }
    /// <summary>
    /// Advances both timers, enforces the 15-second receive timeout, sends a ping every 4 seconds,
    /// then drains up to ten packets this frame. Each one is dispatched to its handler right away.
    /// </summary>
    void SocketProcess()
    {
        pingTickCount += Time.deltaTime;
        pingReqCheck += Time.deltaTime;

        // No packet for more than 15 seconds counts as a lost connection. From then on this method
        // returns before reading packets, so nothing here resets pingReqCheck again.
        if (pingReqCheck > 15.0f)
        {
            // The latch keeps the loading window close and the message box from repeating on every
            // later frame.
            if (actionDisconnect == false)
            {
                PANLoading.Instance.EnableWindow(false);
                PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
                actionDisconnect = true;
            }
            return;
        }


        // ping
        if (pingTickCount > 4.0f)
        {
            pingTickCount = 0.0f;
            // The reply goes to _rec_Ping, which grades how long it took using pingTickCount, the
            // timer just reset here.
            gPTBuffer.req_Ping();
        }

        // Caps the work at ten packets per frame to limit time spent in one Update. Any extra
        // packets wait for the next frame.
        for (int i = 0; i < 10; ++i)
        {
            // Checked again on every pass because a handler such as _rec_IntoRoomOk or
            // _rec_ConnectEnd can turn processing off in the middle of the loop.
            if (GameSocket.isActive == false || bSocketProcessEnable == false) return;
            // A false return means no more packets are waiting this frame. The loop then ends
            // early.
            if (GameSocket.GetPacket(m_iData, m_bytebuffer) == false) return;

            // Any received packet proves the link is alive, so the timeout watchdog restarts even
            // without a ping reply.
            pingReqCheck = 0.0f;

            // Same mapping as SetPEHandler, so a code outside 1001 to 3048 stops this frame's
            // processing instead of indexing past the table.
            int nIdx = m_iData[0] - 1001;
            if (nIdx < 0 || nIdx >= eventMaxLimited)
            {
                Debug.Log("GameLobbySocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
                return;
            }

            if (ptFunc[nIdx] != null) {
                ptFunc[nIdx]();
            } else {
                // Logs the code's enum name so that unregistered packets can be identified.
                PK _ePK = (PK)m_iData[0];
                Debug.Log("SOCKET : PK.CODE = " + _ePK.ToString() + ",  have no func");
            }
        }

    }
    /// <summary>
    /// Polls two failure flags on GameSocket. A message box is shown only while no other box is
    /// open, so an existing message is not replaced.
    /// </summary>
    void SocketChecker()
    {
        if (GameSocket.m_bdisMessage == true && PANMsgBox.Instance.isEnable() == false)
        {
            PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN));
        }

        if (GameSocket.m_bfaileMsg == true && PANMsgBox.Instance.isEnable() == false)
        {
            PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    void _rec_Connected()
    {
        Debug.Log("R_LOBBY_CONNECTED...");
        // Login is sent before OnConnectedEvent is raised, so the login request goes out ahead of
        // any deferred join, chat or item list request.
        gPTBuffer.req_Login(gPTBuffer.szLoginID, gPTBuffer.szLoginPW);

        // A fresh connection starts with an empty room list. The server's room list packets fill
        // it again.
        GameLobbyRoomInfos.Instance.Clear();
        if (OnConnectedEvent != null)
        {
            // Passing true makes each connectFor... subscriber remove itself, so one connection
            // runs each deferred request once.
            OnConnectedEvent(true);
        }
    }
    //////////////////////////////////////////////////////////////////////////////
    void _rec_ConnectRequest()
    {
        // Marks the game server login as done. Start checks this flag when the lobby scene loads
        // again.
        gPTBuffer.bGameServerLogin = true;
        _rec_MyInfo(m_bytebuffer);
    }
    /// <summary>
    /// Copies the login reply into the player info, shows the lobby's profile and handles the
    /// server's refusal and notice flags.
    /// </summary>
    void _rec_MyInfo(ByteBuffer[] bBuffer)
    {
        // Parses the shared receive buffer, so this must run inside the dispatch of the current
        // packet.
        R_CONNECTREQUEST rItem = new R_CONNECTREQUEST(bBuffer);

        stMYINFO mInfo = gPTBuffer.stMyInfo;
        mInfo.szId = rItem.szID;
        mInfo.nChLevel = rItem.nCHLVL;
        mInfo.nSex = rItem.nSEX;
        mInfo.nHiMoney = rItem.nHPOINT;
        mInfo.nLoMoney = rItem.nLPOINT;
        mInfo.nGameCnt = rItem.nGAME;
        mInfo.nGameWin = rItem.nWIN;
        mInfo.nGameLose = rItem.nLOSE;
        mInfo.nDisconnect = rItem.nISDISCONNECTED;
        mInfo.stLV = gPTBuffer.CloneStructLevel(rItem.stLV);
        mInfo.stPHOTO = gPTBuffer.CloneStructPhoto(rItem.stPHOTO);

        mInfo.bAdmin = false;
        mInfo.szIp = rItem.szUSERIP;
        mInfo.szChannelName = rItem.szCHNNAME;     // 2016.09.12 : 채널 이름 추가
        // The combined 64-bit balance is built from the two money parts and is the value used
        // later for entry checks and the zero-balance test.
        mInfo.n64Money = gPTBuffer.__INT64(mInfo.nHiMoney, mInfo.nLoMoney);



        // 접속 불가...
        if (mInfo.nDisconnect == 1)
        {
            // A disconnect flag of 1 closes the socket and stops here. The player info is then
            // neither written back to gPTBuffer nor shown, and any notice is skipped.
            GameSocket.End();
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_RECONNECT));
            return;
        }

        // 공지사항...
        if (rItem.nGONGJITYPE != 0)
        {
            // Any non-zero notice type shows the server's memo text.
            PANMsgBox.Instance.MessageBox(string.Empty, rItem.szGONGJIMEMO);
        }

        // admin port는 무조건 
        if (mInfo.bAdmin) mInfo.bViewMode = true;
        // The updated info is written back before the interface refresh, so UI code reading
        // gPTBuffer sees the same values.
        gPTBuffer.stMyInfo = mInfo;

        GameLobbyInterface.Instance.UpdateMyInfo(mInfo);
    }

    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    void _rec_ConnectReqError()
    {
        // The server's error text is shown, and the box is set to go to the main home scene.
        R_CONNECTREQUESTERROR rItem = new R_CONNECTREQUESTERROR(m_bytebuffer);

        PANLoading.Instance.EnableWindow(false);
        PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szERRMSG);
    }
    //////////////////////////////////////////////////////////////////////////////
    void _rec_Ping()
    {
        // Grades how long the reply took, measured from the last ping sent. Examples: a reply at
        // 2.0 seconds gives level 2, at 2.7 gives 1, at 3.5 gives 0, and under 1.5 gives 3.
        int nLevel = 0;
        if (pingTickCount >= 3.0f)
        {
            nLevel = 0;
        }
        else if (pingTickCount >= 2.5f)
        {
            nLevel = 1;
        }
        else if (pingTickCount >= 1.5f)
        {
            nLevel = 2;
        }
        else nLevel = 3;

        GameLobbyInterface.Instance.SetSignalLevel(nLevel);

        // Also restarts the watchdog, though SocketProcess has already reset it for this packet.
        pingReqCheck = 0.0f;
    }
    //////////////////////////////////////////////////////////////////////////////
    void _rec_ReturnUsedTime()
    {
    }
    //////////////////////////////////////////////////////////////////////////////
    void _rec_LobbyUserInfoReq()
    {
    }
    /// <summary>
    /// Room entry succeeded. The room data and its maximum player count are stored in gPTBuffer for
    /// the game scene, then the lobby stops processing and the game scene loads.
    /// </summary>
    void _rec_IntoRoomOk()
    {
        // Clears the in-progress flag that connectForJoinRoom uses to refuse a second join
        // request.
        gPTBuffer._bIsJoinRoom = false;
        gPTBuffer.intoRoomInfo = new R_INTOSESSIONROOMOK(m_bytebuffer);
        gPTBuffer.MAX_USER = gPTBuffer.intoRoomInfo.nMAXCNT;

        // Both flags stop Update from reading packets, so packets meant for the game scene are not
        // dispatched to lobby handlers during the load.
        bSocketProcessEnable = false;
		bAsyncLoadGame = true;
        gPTBuffer.SceneGame();
    }

    /// <summary>
    /// Shows the server's statement in a message box that is set to go to the main home scene.
    /// </summary>
    void _rec_OneUserDis()
    {
        R_ONEUSERDISCONNECT rItem = new R_ONEUSERDISCONNECT(m_bytebuffer);

        PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szSTATEMENT);
    }
    void _rec_OneUserMsgSend()
    {
        R_ONEUSERMESSAGESEND rItem = new R_ONEUSERMESSAGESEND(m_bytebuffer);

        // An empty message shows nothing. A non-empty one gets a fixed title.
        if (rItem.szMSG.Length > 0) {
            PANMsgBox.Instance.MessageBox("[Admin Message]", rItem.szMSG);
        }
    }
    void _rec_AllUserMsgSend()
    {
        R_ALLDLGUSERMESSAGESEND rItem = new R_ALLDLGUSERMESSAGESEND(m_bytebuffer);
        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szMSG);
    }
   /// <summary>
   /// Stores the ante reply in gPTBuffer, then rebuilds both ante tables from it through
   /// SetAnteConfig.
   /// </summary>
   void _rec_Ante()
    {
        gPTBuffer.lastAnte = new R_ANTE(m_bytebuffer);
        Debug.Log("PROTOCOL : R_ANTE count : " + gPTBuffer.lastAnte.lANTE.Count);
        SetAnteConfig();
    }

    /// <summary>
    /// Same flow as _rec_Ante but for the extended ante records that carry blind and buy-in values.
    /// The log text is the same as _rec_Ante's.
    /// </summary>
    void _rec_Ante99()
    {
        gPTBuffer.lastAnte99 = new R_ANTE_99(m_bytebuffer);
        Debug.Log("PROTOCOL : R_ANTE count : " + gPTBuffer.lastAnte99.lANTE.Count);
        SetAnte99Config();
    }

    /// <summary>
    /// Rebuilds both ante tables from the extended ante reply. nTYPE then chooses the target: 0
    /// feeds the lobby filter, and 1 opens the make-room dialog for this game type.
    /// </summary>
    void SetAnte99Config()
    {

        R_ANTE_99 rItem = gPTBuffer.lastAnte99;

        // Both tables are cleared and leveled for the player's channel level before refilling, so
        // entries from an earlier reply do not remain.
        _stCreateRoom.csANTE.clear();
        _csANTE.clear();

        _stCreateRoom.csANTE.setLevel(gPTBuffer.stMyInfo.nChLevel);
        _csANTE.setLevel(gPTBuffer.stMyInfo.nChLevel);

        for (int i = 0; i < rItem.lANTE.Count; ++i)
        {
            stANTE_INFO_99 info = rItem.lANTE[i];
            // Each record goes into both tables with the same arguments. A default-ante value of 1
            // means true, and any other value means false.
            _stCreateRoom.csANTE.Add(gPTBuffer.stMyInfo.nChLevel,
                info.nANTE_H, info.nANTE_L, info.nMIN_H, info.nMIN_L, info.nMAX_H, info.nMAX_L,
                info.nINDEX, info.nANTE_X2, (info.nDEFAULT_ANTE == 1) ? true : false,
                info.nBLIND_H, info.nBLIND_L, info.nBUYIN_MIN_H, info.nBUYIN_MIN_L,
                info.nBUYIN_MAX_H, info.nBUYIN_MAX_L
                );

            _csANTE.Add(gPTBuffer.stMyInfo.nChLevel,
                info.nANTE_H, info.nANTE_L, info.nMIN_H, info.nMIN_L, info.nMAX_H, info.nMAX_L,
                info.nINDEX, info.nANTE_X2, (info.nDEFAULT_ANTE == 1) ? true : false,
                info.nBLIND_H, info.nBLIND_L, info.nBUYIN_MIN_H, info.nBUYIN_MIN_L,
                info.nBUYIN_MAX_H, info.nBUYIN_MAX_L
                );
        }

        // 필터 셋
        if (rItem.nTYPE == 0)
        {
            // Only the filter list is updated for type 0. No dialog opens.
            GameLobbyOptionFilter.Instance.SetAnteList(rItem);
        }

        //방 만드는거 필터 셋
        if (rItem.nTYPE == 1)
        {
            // Ends the make-room request started by OnMakeRoom, so the button works again whether
            // or not the dialog opens.
            _bIsReq_Make = false;

            // While a room join is in flight, the dialog stays closed so the two flows do not
            // overlap.
            if (gPTBuffer._bIsJoinRoom == false)
            {
                PANLoading.Instance.EnableWindow(false);
                REC_DLG_MAKEROOM_DOMINO99.Instance.set_Info(gPTBuffer.stMyInfo, ref _stCreateRoom);
                REC_DLG_MAKEROOM_DOMINO99.Instance.Show();
                REC_DLG_MAKEROOM_DOMINO99.Instance.EnableWindow(true);
            }
        }
    }

    /// <summary>
    /// Same rebuild as SetAnte99Config for the basic ante records without blind or buy-in values.
    /// For type 1 it picks the make-room dialog by gPTBuffer.GAMECODE.
    /// </summary>
    void SetAnteConfig()
    {
        R_ANTE rItem = gPTBuffer.lastAnte;

        _stCreateRoom.csANTE.clear();
        _csANTE.clear();

        _stCreateRoom.csANTE.setLevel(gPTBuffer.stMyInfo.nChLevel);
        _csANTE.setLevel(gPTBuffer.stMyInfo.nChLevel);

        for (int i = 0; i < rItem.lANTE.Count; ++i)
        {
            stANTE_INFO info = rItem.lANTE[i];
            _stCreateRoom.csANTE.Add(gPTBuffer.stMyInfo.nChLevel,
                info.nANTE_H, info.nANTE_L, info.nMIN_H, info.nMIN_L, info.nMAX_H, info.nMAX_L,
                info.nINDEX, info.nANTE_X2, (info.nDEFAULT_ANTE == 1) ? true : false
                );

            _csANTE.Add(gPTBuffer.stMyInfo.nChLevel,
                info.nANTE_H, info.nANTE_L, info.nMIN_H, info.nMIN_L, info.nMAX_H, info.nMAX_L,
                info.nINDEX, info.nANTE_X2, (info.nDEFAULT_ANTE == 1) ? true : false
                );
        }
        

        // 필터 셋
        if (rItem.nTYPE == 0)
        {
            // Type 0 only refreshes the lobby's ante filter.
            GameLobbyOptionFilter.Instance.SetAnteList(rItem);
        }

        //방 만드는거 필터 셋
        if (rItem.nTYPE == 1)
        {
            // Clears the pending make-room request so OnMakeRoom accepts the next click.
            _bIsReq_Make = false;

            if (gPTBuffer._bIsJoinRoom == false)
            {
                PANLoading.Instance.EnableWindow(false);

                // Each game code has its own dialog, and all get the same player info and
                // _stCreateRoom by reference. Game codes with no branch here use the general
                // dialog.
                if (gPTBuffer.GAMECODE == 1)
                {
                    REC_DLG_MAKEROOM_PHOM.Instance.set_Info(gPTBuffer.stMyInfo, ref _stCreateRoom);
                    REC_DLG_MAKEROOM_PHOM.Instance.EnableWindow(true);
                    REC_DLG_MAKEROOM_PHOM.Instance.Show();
                }
                else if (gPTBuffer.GAMECODE == (int)GameCode.SUSUN)
                {
                    REC_DLG_MAKEROOM_SUSUN.Instance.set_Info(gPTBuffer.stMyInfo, ref _stCreateRoom);
                    REC_DLG_MAKEROOM_SUSUN.Instance.EnableWindow(true);
                    REC_DLG_MAKEROOM_SUSUN.Instance.Show();
                }
                else if (gPTBuffer.GAMECODE == (int)GameCode.VELLALIN)
                {
                    REC_DLG_MAKEROOM_VELLALIN.Instance.set_Info(gPTBuffer.stMyInfo, ref _stCreateRoom);
                    REC_DLG_MAKEROOM_VELLALIN.Instance.EnableWindow(true);
                    REC_DLG_MAKEROOM_VELLALIN.Instance.Show();
                }
                else if (gPTBuffer.GAMECODE == (int)GameCode.JANGSENG || gPTBuffer.GAMECODE == (int)GameCode.JUDA ) //주다도 장썡 set 을 따라감....
                {
                    REC_DLG_MAKEROOM_JANG.Instance.set_Info(gPTBuffer.stMyInfo, ref _stCreateRoom);
                    REC_DLG_MAKEROOM_JANG.Instance.EnableWindow(true);
                    REC_DLG_MAKEROOM_JANG.Instance.Show();
                }
                else if (gPTBuffer.GAMECODE == (int)GameCode.DOMINO)
                {
                    // The domino dialog is opened with SetWindow rather than Show.
                    REC_DLG_MAKEROOM_DOMINO.Instance.set_Info(gPTBuffer.stMyInfo, ref _stCreateRoom);
                    REC_DLG_MAKEROOM_DOMINO.Instance.EnableWindow(true);
                    REC_DLG_MAKEROOM_DOMINO.Instance.SetWindow();
                }
                else
                {
                    REC_DLG_MAKEROOM.Instance.set_Info(gPTBuffer.stMyInfo, ref _stCreateRoom);
                    REC_DLG_MAKEROOM.Instance.EnableWindow(true);
                    REC_DLG_MAKEROOM.Instance.Show();
                }
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    void _rec_RoomList()
    {
        // Rebuilds the whole room list from scratch and then, if a quick-join target was waiting,
        // either joins it or sends it through OnSelectRoom.
        PANLoading.Instance.EnableWindow(false);

        R_LOBBYROOMLIST rItem = new R_LOBBYROOMLIST(m_bytebuffer);
        GameLobbyRoomInfos.Instance.ResetContents();
        Debug.Log("R_LOBBYROOMLIST, ENTRY = " + rItem.lROOMS.Count);

        // Remembers whether the quick-join room was in this list, with a copy of its data, so the
        // join is tried only after every room is added.
        bool entryQuickJoin = false;
        stGAMEROOMINFO quickJoinRoom = new stGAMEROOMINFO();
        for (int i = 0; i < rItem.lROOMS.Count; ++i)
        {
            stGAMEROOMINFO newInfo = new stGAMEROOMINFO();
            CopyGameRoomInfo(rItem.lROOMS[i], newInfo);
            GameLobbyRoomInfos.Instance.AddRoomInfo(newInfo, false);

            // The stored number is one above the room number. With nQuickJoinRoomNo at 8, the room
            // whose nNO is 7 matches.
            if (newInfo.nNO == (nQuickJoinRoomNo - 1)) {
                entryQuickJoin = true;
                CopyGameRoomInfo(rItem.lROOMS[i], quickJoinRoom);
            }
        }
        // Asks the list's layout to lay out the rows again right away after the bulk add.
        GameLobbyRoomInfos.Instance.ugRoot.Reposition();
        GameLobbyRoomInfos.Instance.ugRoot.repositionNow = true;

        PANLoading.Instance.EnableWindow(false);

        // Each branch clears the target before acting, so a later list packet does not join the
        // same room again.
        if (nQuickJoinRoomNo > 0 && entryQuickJoin) {
            // A room with a password goes through OnSelectRoom, which checks entry money and shows
            // the password prompt for closed rooms. A room with no password is joined directly.
            if (quickJoinRoom.szPWD != string.Empty) {
                nQuickJoinRoomNo = 0;
                Instance.OnSelectRoom(quickJoinRoom);
            }
            else {
                PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
                // The number is copied before clearing it, then turned back into a room number by
                // subtracting one.
                int quickRoomNo = nQuickJoinRoomNo;
                nQuickJoinRoomNo = 0;
                Instance.Req_JoinRoom(quickRoomNo-1, string.Empty);
            }
        }
    }
    /// <summary>
    /// Extended-room version of _rec_RoomList. It does not look for the target in the list, so any
    /// waiting quick-join number is requested directly without a password.
    /// </summary>
    void _rec_RoomListExt()
    {
        PANLoading.Instance.EnableWindow(false);

        R_LOBBYROOMLISTEXT rItem = new R_LOBBYROOMLISTEXT(m_bytebuffer);
        GameLobbyRoomInfos.Instance.ResetContents();
        Debug.Log("R_LOBBYROOMLISTEXT, ENTRY = " + rItem.lROOMS.Count);
        for (int i = 0; i < rItem.lROOMS.Count; ++i)
        {
            stGAMEROOMINFOEXT newInfo = new stGAMEROOMINFOEXT();
            CopyGameRoomInfo(rItem.lROOMS[i], newInfo);
            GameLobbyRoomInfos.Instance.AddRoomInfo(newInfo, false);
        }
        GameLobbyRoomInfos.Instance.ugRoot.Reposition();
        GameLobbyRoomInfos.Instance.ugRoot.repositionNow = true;

        PANLoading.Instance.EnableWindow(false);

        // For example, nQuickJoinRoomNo 8 is cleared and room 7 is requested with an empty
        // password.
        if (nQuickJoinRoomNo > 0) {
            int quickRoomNo = nQuickJoinRoomNo;
            nQuickJoinRoomNo = 0;
            PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
            Instance.Req_JoinRoom(quickRoomNo-1, string.Empty);
        }
    }
    /// <summary>
    /// Adds rooms to the existing list without clearing it, then runs the same quick-join check as
    /// _rec_RoomList.
    /// </summary>
    void _rec_AddRoomList()
    {
        R_ADDROOMLIST rItem = new R_ADDROOMLIST(m_bytebuffer);
        Debug.Log("R_ADDROOMLIST, ENTRY = " + rItem.lROOMS.Count);

        bool entryQuickJoin = false;
        stGAMEROOMINFO quickJoinRoom = new stGAMEROOMINFO();
        for (int i = 0; i < rItem.lROOMS.Count; ++i)
        {
            stGAMEROOMINFO newInfo = new stGAMEROOMINFO();
            CopyGameRoomInfo(rItem.lROOMS[i], newInfo);
            // The true flag is passed here and for single inserts, unlike the full-list rebuild,
            // which passes false.
            GameLobbyRoomInfos.Instance.AddRoomInfo(newInfo, true);

            if (newInfo.nNO == (nQuickJoinRoomNo - 1)) {
                entryQuickJoin = true;
                CopyGameRoomInfo(rItem.lROOMS[i], quickJoinRoom);
            }
        }

        if (nQuickJoinRoomNo > 0 && entryQuickJoin) {
            if (quickJoinRoom.szPWD != string.Empty) {
                nQuickJoinRoomNo = 0;
                Instance.OnSelectRoom(quickJoinRoom);
            }
            else {
                PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
                int quickRoomNo = nQuickJoinRoomNo;
                nQuickJoinRoomNo = 0;
                Instance.Req_JoinRoom(quickRoomNo -1, string.Empty);
            }
        }


    }
    /// <summary>
    /// Extended-room version of the incremental add. It does no quick-join handling.
    /// </summary>
    void _rec_AddRoomListExt() 
    {
        R_ADDROOMLISTEXT rItem = new R_ADDROOMLISTEXT(m_bytebuffer);
        Debug.Log("R_ADDROOMLIST, ENTRY = " + rItem.lROOMS.Count);
        for (int i = 0; i < rItem.lROOMS.Count; ++i)
        {
            stGAMEROOMINFOEXT newInfo = new stGAMEROOMINFOEXT();
            CopyGameRoomInfo(rItem.lROOMS[i], newInfo);
            GameLobbyRoomInfos.Instance.AddRoomInfo(newInfo, true);
        }
    }

    /// <summary>
    /// A room's changed data is copied and passed to EditRoomInfo, which is expected to find the
    /// room by its number.
    /// </summary>
    void _rec_LobbyRoomMod()
    {
        R_LOBBYROOMMOD rItem = new R_LOBBYROOMMOD(m_bytebuffer);
        stGAMEROOMINFO newInfo = new stGAMEROOMINFO();
        CopyGameRoomInfo(rItem.stROOM, newInfo);

        GameLobbyRoomInfos.Instance.EditRoomInfo(newInfo);
    }

    void _rec_LobbyRoomModExt()
    {
        R_LOBBYROOMMODEXT rItem = new R_LOBBYROOMMODEXT(m_bytebuffer);
        stGAMEROOMINFOEXT newInfo = new stGAMEROOMINFOEXT();
        CopyGameRoomInfo(rItem.stROOM, newInfo);

        GameLobbyRoomInfos.Instance.EditRoomInfo(newInfo);
    }

    /// <summary>
    /// A single new room is added with the same flag as incremental list additions.
    /// </summary>
    void _rec_RoomInsert()
    {
        R_GAMEROOMONEINSERT rItem = new R_GAMEROOMONEINSERT(m_bytebuffer);
        stGAMEROOMINFO newInfo = new stGAMEROOMINFO();
        CopyGameRoomInfo(rItem.stROOM, newInfo);

        GameLobbyRoomInfos.Instance.AddRoomInfo(newInfo, true);
    }

    void _rec_RoomInsertExt()
    {
        R_GAMEROOMONEINSERTEXT rItem = new R_GAMEROOMONEINSERTEXT(m_bytebuffer);
        stGAMEROOMINFOEXT newInfo = new stGAMEROOMINFOEXT();
        CopyGameRoomInfo(rItem.stROOM, newInfo);

        GameLobbyRoomInfos.Instance.AddRoomInfo(newInfo, true);
    }

    /// <summary>
    /// Removes one room by the number given in the packet.
    /// </summary>
    void _rec_GameRoomOneDel()
    {
        R_GAMEROOMONEDELETE rItem = new R_GAMEROOMONEDELETE(m_bytebuffer);
        GameLobbyRoomInfos.Instance.DeleteRoomInfo(rItem.nNO);
    }

    /// <summary>
    /// The join failed, so the server message is shown, the loading window is removed and the join
    /// flag is cleared so the player can try again.
    /// </summary>
    void _rec_IntoSessionRoomErr()
    {
        R_INTOSESSIONROOMERROR rItem = new R_INTOSESSIONROOMERROR(m_bytebuffer);
        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szERRMSG);
        PANLoading.Instance.EnableWindow(false);
        gPTBuffer._bIsJoinRoom = false;
    }
    void _rec_LobbyUserInfoReqErr()
    {
        R_LOBBYUSERINFOREQUESTERROR rItem = new R_LOBBYUSERINFOREQUESTERROR(m_bytebuffer);
        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szERRMSG);
    }
    /// <summary>
    /// Shows the error and removes the loading window. Clearing _stCreateRoom with true also resets
    /// its state, so the next make-room attempt is not blocked by bisCreated.
    /// </summary>
    void _rec_GameRoomCreateErr()
    {
        R_LOBBYUSERINFOREQUESTERROR rItem = new R_LOBBYUSERINFOREQUESTERROR(m_bytebuffer);
        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szERRMSG);
        PANLoading.Instance.EnableWindow(false);
        _stCreateRoom.clear(true);
    }


    /// <summary>
    /// Builds an invitation record from the packet, with room number, password, rules and inviter
    /// profile, and hands it to the invite panel.
    /// </summary>
    void _rec_Invite_gameroom()
    {
        R_GAMEROOMINVITE rItem = new R_GAMEROOMINVITE(m_bytebuffer);
        stINVITEMSG info = new stINVITEMSG();
        info.szID = rItem.szID;
        info.stLV = gPTBuffer.CloneStructLevel(rItem.stLV);
        info.nGAME = rItem.nGAME;
        info.nWIN = rItem.nWIN;
        info.nLOSE = rItem.nLOSE;
        info.nHPOINT = rItem.nHPOINT;
        info.nLPOINT = rItem.nLPOINT;
        info.nHIPANMONEY = rItem.nPANMONEY_H;
        info.nLOPANMONEY = rItem.nPANMONEY_L;
        info.nNO = rItem.nROOMNO;
        info.szPWD = rItem.szPWD;
        info.nRULE1 = rItem.nRULE1;
        info.nRULE2 = rItem.nRULE2;
        info.nRULE3 = rItem.nRULE3;
        info.nRULE4 = rItem.nRULE4;
        info.nRULE5 = rItem.nRULE5;
        info.nSEX = rItem.nSEX;
        info.stPHOTO = gPTBuffer.CloneStructPhoto(rItem.stPHOTO);

        PANInviteMsg.Instance.EnableShow(info);
    }

    //////////////////////////////////////////////////////////////////////////
    // 2016.07.27 : 방에서 유저 정보를 얻어오기 위해 추가 했습니다.
    void _rec_UserInfo()
    {
        // Only a record for this player updates local state. Records for other users are parsed
        // and then ignored here.
        R_LOBBYUSERINFO rItem = new R_LOBBYUSERINFO(m_bytebuffer);

        if (rItem.stUSER.szID.Equals(gPTBuffer.stMyInfo.szId))
        {
            gPTBuffer.stMyInfo.stLV = gPTBuffer.CloneStructLevel(rItem.stUSER.stLV);
            gPTBuffer.stMyInfo.n64Money = gPTBuffer.__INT64(rItem.stUSER.nHPOINT, rItem.stUSER.nLPOINT);
            GameLobbyInterface.Instance.UpdateMyInfo(gPTBuffer.stMyInfo);

            // A balance of exactly zero sets the free all-in flag and leaves the lobby through
            // GotoSceneMainHome, which also closes the socket.
            if (gPTBuffer.stMyInfo.n64Money == 0) {
                gPTBuffer.freeAllinFlag = true;
                Instance.GotoSceneMainHome();
            }
        }
    }
    //////////////////////////////////////////////////////////////////////////
    void _rec_ItemList()
    {
        // Converts each item record into an stITEM and then replaces _stCreateRoom's item list
        // with the result, after clearing it through item_clear.
        List<stITEM> SortItemList = new List<stITEM>();
        R_ITEMLIST rItem = new R_ITEMLIST(m_bytebuffer);
        for (int i = 0; i < rItem.lITEMS.Count; i++)
        {
            stITEM newItem = new stITEM();
            stITEMLIST target = rItem.lITEMS[i];

            newItem.nCode = target.nCODE;
            // A use value of 1 means true, and any other value means false.
            newItem.bUse = (target.nISUSE == 1) ? true : false;
            newItem.nID = target.nITEMSEQ;
            newItem.nHour = target.nHOUR;
            newItem.nMin = target.nMINUTE;
            newItem.nPlatinum = target.nVIPTYPE;
            newItem.szLimitDate = target.szITEMVALIDTIME;

            SortItemList.Add(newItem);
        }

        Debug.Log("_rec_ItemList : R_ITEMLIST count = " + rItem.lITEMS.Count);
        _stCreateRoom.item_clear();
        for (int i = 0; i < SortItemList.Count; i++) {
            stITEM item = SortItemList[i];
            _stCreateRoom.lItemList.Add(item);
        }
        SortItemList.Clear();
    }
    //////////////////////////////////////////////////////////////////////////
    void _rec_SendLike()
    {
        R_REQ_SENDLIKE rItem;
        rItem = new R_REQ_SENDLIKE(m_bytebuffer);

        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szRESULTMSG);
    }
    void _rec_SendMessage()
    {
        R_REQ_SENDMESSAGE rItem;
        rItem = new R_REQ_SENDMESSAGE(m_bytebuffer);

        PANMsgBox.Instance.MessageBox(string.Empty, rItem.szRESULTMSG);
    }
    /// <summary>
    /// Server push messages go to the scrolling message panel rather than a message box.
    /// </summary>
    void _rec_PushMessageSend()
    {
        R_PUSHMESSAGESEND rItem;
        rItem = new R_PUSHMESSAGESEND(m_bytebuffer);
        PANEL_ScrollMessage.Instance.ShowMessage(rItem.szMSG, false);
    }

    void _rec_Chat()
    {
        R_CHAT rItem;
        rItem = new R_CHAT(m_bytebuffer);
        // The same filtered message is added twice, once with the last flag true and once with it
        // false.
        Panel_Chat_Lobby.Instance.AddListMsg(rItem.szMSGID, CSlangFilter.Instance.filterSlang(rItem.szMSG), true);
        Panel_Chat_Lobby.Instance.AddListMsg(rItem.szMSGID, CSlangFilter.Instance.filterSlang(rItem.szMSG), false);
    }
    #region 프로토콜 처리

    /// <summary>
    /// Copies a room record field by field into a new object that is then given to
    /// GameLobbyRoomInfos. Photo data goes through CloneStructPhoto.
    /// </summary>
    private void CopyGameRoomInfo(stGAMEROOMINFO src, stGAMEROOMINFO dest)
    {
        dest.nNO = src.nNO;
        dest.szNAME = src.szNAME;
        dest.szPWD = src.szPWD;
        dest.nCURCNT = src.nCURCNT;
        dest.nMAXCNT = src.nMAXCNT;
        dest.nOPEN = src.nOPEN;
        dest.stPHOTO1 = gPTBuffer.CloneStructPhoto(src.stPHOTO1);
        dest.stPHOTO2 = gPTBuffer.CloneStructPhoto(src.stPHOTO2);
        dest.stPHOTO3 = gPTBuffer.CloneStructPhoto(src.stPHOTO3);
        dest.stPHOTO4 = gPTBuffer.CloneStructPhoto(src.stPHOTO4);
        dest.stPHOTO5 = gPTBuffer.CloneStructPhoto(src.stPHOTO5);
        dest.nSEX1 = src.nSEX1;
        dest.nSEX2 = src.nSEX2;
        dest.nSEX3 = src.nSEX3;
        dest.nSEX4 = src.nSEX4;
        dest.nSEX5 = src.nSEX5;
        dest.nRULE1 = src.nRULE1;
        dest.nRULE2 = src.nRULE2;
        dest.nRULE3 = src.nRULE3;
        dest.nRULE4 = src.nRULE4;
        dest.nRULE5 = src.nRULE5;
        dest.nMIN_LIMIT_HI = src.nMIN_LIMIT_HI;
        dest.nMIN_LIMIT_LO = src.nMIN_LIMIT_LO;
        dest.nMAX_LIMIT_HI = src.nMAX_LIMIT_HI;
        dest.nMAX_LIMIT_LO = src.nMAX_LIMIT_LO;
        dest.nHIPANMONEY = src.nHIPANMONEY;
        dest.nLOPANMONEY = src.nLOPANMONEY;
        dest.nCURVIEWPEOPLE = src.nCURVIEWPEOPLE;
        dest.nMAXVIEWPEOPLE = src.nMAXVIEWPEOPLE;
        dest.nJHMONEY = src.nJHMONEY;
        dest.nJLMONEY = src.nJLMONEY;
        dest.nIPBLOCK = src.nIPBLOCK;
    }
    /// <summary>
    /// Extended-room copy. It has no photo or sex fields but adds the five extension values and the
    /// blind parts.
    /// </summary>
    private void CopyGameRoomInfo(stGAMEROOMINFOEXT src, stGAMEROOMINFOEXT dest)
    {
        dest.nNO = src.nNO;
        dest.szNAME = src.szNAME;
        dest.szPWD = src.szPWD;
        dest.nCURCNT = src.nCURCNT;
        dest.nMAXCNT = src.nMAXCNT;
        dest.nOPEN = src.nOPEN;
        dest.nRULE1 = src.nRULE1;
        dest.nRULE2 = src.nRULE2;
        dest.nRULE3 = src.nRULE3;
        dest.nRULE4 = src.nRULE4;
        dest.nRULE5 = src.nRULE5;
        dest.nMIN_LIMIT_HI = src.nMIN_LIMIT_HI;
        dest.nMIN_LIMIT_LO = src.nMIN_LIMIT_LO;
        dest.nMAX_LIMIT_HI = src.nMAX_LIMIT_HI;
        dest.nMAX_LIMIT_LO = src.nMAX_LIMIT_LO;
        dest.nHIPANMONEY = src.nHIPANMONEY;
        dest.nLOPANMONEY = src.nLOPANMONEY;
        dest.nCURVIEWPEOPLE = src.nCURVIEWPEOPLE;
        dest.nMAXVIEWPEOPLE = src.nMAXVIEWPEOPLE;
        dest.nJHMONEY = src.nJHMONEY;
        dest.nJLMONEY = src.nJLMONEY;
        dest.nIPBLOCK = src.nIPBLOCK;

        dest.nEXT_VALUE1 = src.nEXT_VALUE1;
        dest.nEXT_VALUE2 = src.nEXT_VALUE2;
        dest.nEXT_VALUE3 = src.nEXT_VALUE3;
        dest.nEXT_VALUE4 = src.nEXT_VALUE4;
        dest.nEXT_VALUE5 = src.nEXT_VALUE5;
        dest.nBLIND_H = src.nBLIND_H;
        dest.nBLIND_L = src.nBLIND_L;
    }

    /// <summary>
    /// Counter behind TestGameRoomInfo. It gives each generated room a new number and name.
    /// </summary>
    int testRoomNo = 0;
    /// <summary>
    /// Fills a room record with generated values. The integer form of Random.Range leaves out the
    /// upper bound, so nCURCNT is 1 to 4 and nOPEN comes out 0.
    /// </summary>
    private void TestGameRoomInfo(stGAMEROOMINFO dest)
    {
        testRoomNo++;

        dest.nNO = testRoomNo;
        dest.szNAME = testRoomNo.ToString();
        dest.szPWD = testRoomNo.ToString();
        dest.nCURCNT = UnityEngine.Random.Range(1, 5);
        dest.nMAXCNT = 5;
        dest.nOPEN = UnityEngine.Random.Range(0, 1);
        dest.stPHOTO1 = new stPHOTO_INFO();
        dest.stPHOTO2 = new stPHOTO_INFO();
        dest.stPHOTO3 = new stPHOTO_INFO();
        dest.stPHOTO4 = new stPHOTO_INFO();
        dest.stPHOTO5 = new stPHOTO_INFO();
        dest.nSEX1 = 0;
        dest.nSEX2 = 1;
        dest.nSEX3 = 0;
        dest.nSEX4 = 1;
        dest.nSEX5 = 0;
        dest.nRULE1 = 0;
        dest.nRULE2 = 0;
        dest.nRULE3 = 0;
        dest.nRULE4 = 0;
        dest.nRULE5 = 0;
        dest.nMIN_LIMIT_HI = 0;
        dest.nMIN_LIMIT_LO = 0;
        dest.nMAX_LIMIT_HI = 0;
        dest.nMAX_LIMIT_LO = 0;
        dest.nHIPANMONEY = 0;
        dest.nLOPANMONEY = 100;
        dest.nCURVIEWPEOPLE = 0;
        dest.nMAXVIEWPEOPLE = 10;
        dest.nJHMONEY = 0;
        dest.nJLMONEY = 0;
        dest.nIPBLOCK = 0;
    }

    /// <summary>
    /// Checks the player against the room's ante using _csANTE, the player's channel level and
    /// 64-bit balance. It returns 1 when entry is allowed and 0 otherwise, and callers treat 1 as
    /// "may join".
    /// </summary>
    private int _check_IsJoin(long nAnte)
    {
        long n64Money = gPTBuffer.stMyInfo.n64Money;
        int nChLevel = gPTBuffer.stMyInfo.nChLevel;

        // check_entry's bool becomes 1 for allowed and 0 for refused.
        int nEntry = _csANTE.check_entry(nChLevel, n64Money, nAnte) ? 1 : 0;
        if (nEntry == 1 ||   // ok
            (nEntry > 0 && gPTBuffer.stMyInfo.nPlatinum == 1))   // vip
            return (1);

        return (nEntry);
    }

    #endregion
    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    void _rec_ConnectEnd()
    {
        // Closes the socket and, when a scene change is flagged, stops packet processing and loads
        // the main home scene.
        Debug.Log("R_CONNECTEDEND.. : socket close");
        GameSocket.End();

        // SceneChange
        if (ActiveSceneChange != 0)
        {
            // Processing stops before the scene change so no handler runs against a closed socket.
            bSocketProcessEnable = false;

            // The bit test lets ActiveSceneChange carry other flags. Only the main-home bit loads
            // a scene here.
            if ((ActiveSceneChange & ActiveMainHomeScene) != 0)
            {
                gPTBuffer.SceneMainHome();
            }
        }
    }
    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    public void GotoSceneMainHome()
    {
        // Sets the main-home bit so _rec_ConnectEnd always loads that scene, whatever the field
        // held before.
        ActiveSceneChange |= ActiveMainHomeScene;
        _rec_ConnectEnd();
    }
    /// <summary>
    /// Lets other code stop and restart packet reading. Update still runs SocketChecker while
    /// reading is paused.
    /// </summary>
    public void PauseSocketProcess(bool bPause)
    {
        bSocketProcessEnable = !bPause;
    }

    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    void OnApplicationPause(bool bPause)
    {
        // Only a resume does anything. On Android the saved resolution is applied again in full
        // screen.
        if (!bPause)
        {            
            if (gPTBuffer.isPlatformAndroid())
            {
                Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
            }

            if (gPTBuffer.isPlatformAndroid())
            {
                // Calls a method on the Android activity held by JavaCallTest after resuming.
                JavaCallTest.Instance.activity.Call("callTest", "screen set");
            }
        }
    }
    /// <summary>
    /// Closes the socket when the application exits.
    /// </summary>
    private void OnApplicationQuit()
    {
        GameSocket.End();
    }

    //////////////////////////////////////////////////////////////////////////////
    #region 방만들기 버튼 이벤트
    public void OnMakeRoom()
    {
        // The button toggles: if this game type's make-room dialog is already open, the click
        // closes it and stops. Otherwise a new make-room request starts.
        if (gPTBuffer.GAMECODE == 1)
        {
            if (REC_DLG_MAKEROOM_PHOM.Instance.gameObject.activeSelf)
            {
                REC_DLG_MAKEROOM_PHOM.Instance.EnableWindow(false);
                return;
            }
        }
        else if (gPTBuffer.GAMECODE == (int)GameCode.SUSUN)
        {
            if (REC_DLG_MAKEROOM_SUSUN.Instance.gameObject.activeSelf)
            {
                REC_DLG_MAKEROOM_SUSUN.Instance.EnableWindow(false);
                return;
            }
        }
        else if (gPTBuffer.GAMECODE == (int)GameCode.VELLALIN)
        {
            if (REC_DLG_MAKEROOM_VELLALIN.Instance.gameObject.activeSelf)
            {
                REC_DLG_MAKEROOM_VELLALIN.Instance.EnableWindow(false);
                return;
            }
        }
        else if (gPTBuffer.GAMECODE == (int)GameCode.JANGSENG || gPTBuffer.GAMECODE == (int)GameCode.JUDA)
        {
            if (REC_DLG_MAKEROOM_JANG.Instance.gameObject.activeSelf)
            {
                REC_DLG_MAKEROOM_JANG.Instance.EnableWindow(false);
                return;
            }
        }

        else if (gPTBuffer.GAMECODE == (int)GameCode.DOMINO)
        {
            if (REC_DLG_MAKEROOM_DOMINO.Instance.gameObject.activeSelf)
            {
                REC_DLG_MAKEROOM_DOMINO.Instance.EnableWindow(false);
                return;
            }
        }

        else if (gPTBuffer.GAMECODE == (int)GameCode.DOMINO99)
        {
            if (REC_DLG_MAKEROOM_DOMINO99.Instance.gameObject.activeSelf)
            {
                REC_DLG_MAKEROOM_DOMINO99.Instance.EnableWindow(false);
                return;
            }
        }

        else
        {
            if (REC_DLG_MAKEROOM.Instance.gameObject.activeSelf)
            {
                REC_DLG_MAKEROOM.Instance.EnableWindow(false);
                return;
            }
        }

        // No new request while a room is already created, a make-room request is pending or a join
        // is in flight.
        if (_stCreateRoom.bisCreated || _bIsReq_Make || gPTBuffer._bIsJoinRoom) return;

        // The flag stays set until an ante reply with nTYPE 1 clears it.
        _bIsReq_Make = true;
        PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);

        // Item list reply is handled by _rec_ItemList. The dialog itself opens from the ante
        // handlers once an nTYPE 1 ante reply arrives.
        Req_ItemList();
    }
    #endregion

    #region 빠른입장 버튼 이벤트
    /// <summary>
    /// Picks a random room the player can enter right now and joins it. If none qualifies, it falls
    /// back to OnMakeRoom.
    /// </summary>
    public void OnQuickJoin()
    {
        // An admin may quick-join only in view mode. A player who has already created a room may
        // not quick-join.
        if (gPTBuffer.stMyInfo.bAdmin && !gPTBuffer.stMyInfo.bViewMode) return;
        if (_stCreateRoom.bisCreated) return;

        // join가능한 리스트만 남기자.
        LinkRoomInfo supportJoinRoom = null;

        // Domino 99 rooms are stored in roomInfoExt and all others in roomInfo, so the same filter
        // is written once for each.
        int entryRoomNum = GameLobbyRoomInfos.Instance.GetEntryLink();
        List<LinkRoomInfo> LinkList = new List<LinkRoomInfo>();
        LinkList.Clear();
        if (gPTBuffer.GAMECODE == (int)GameCode.DOMINO99)
        {
            for (int i = 0; i < entryRoomNum; ++i)
            {
                LinkRoomInfo link_info = GameLobbyRoomInfos.Instance.GetLinkInfoOfIndex(i);
                if (link_info != null && link_info.bEnable)
                {
                    // The room's stake is built from its two money parts. It feeds the entry check
                    // below.
                    long n64Money = gPTBuffer.__INT64(link_info.roomInfoExt.nHIPANMONEY, link_info.roomInfoExt.nLOPANMONEY);
                    // 공개방 또는 맥스카운트, 입장조건 체크하여, 순수한 JOIN 리스트만을 개산한다
                    if (link_info.roomInfoExt.nOPEN == 0 ||
                        link_info.roomInfoExt.nCURCNT >= link_info.roomInfoExt.nMAXCNT) continue;

                    // A zero stake skips the money check. Any other stake must pass _check_IsJoin.
                    if (n64Money != 0 &&
                        this._check_IsJoin(n64Money) != 1) continue;

                    LinkList.Add(link_info);
                }
            }

            if (LinkList.Count != 0)
            {
                // The integer Random.Range leaves out the upper bound. With 3 candidates it
                // returns 0, 1 or 2.
                int nProcessRoomNum = UnityEngine.Random.Range(0, LinkList.Count);
                supportJoinRoom = LinkList[nProcessRoomNum];
            }

            // The loading window is shown in both branches, before either the join or the
            // make-room call.
            PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
            if (supportJoinRoom != null)
            {
                Instance.Req_JoinRoom(supportJoinRoom.roomInfoExt.nNO, string.Empty);
            }
            else
            {
                OnMakeRoom();
            }
        }
        else
        {
            // Same filter for non-Domino 99 games, reading roomInfo instead of roomInfoExt.
            for (int i = 0; i < entryRoomNum; ++i)
            {
                LinkRoomInfo link_info = GameLobbyRoomInfos.Instance.GetLinkInfoOfIndex(i);
                if (link_info != null && link_info.bEnable)
                {
                    long n64Money = gPTBuffer.__INT64(link_info.roomInfo.nHIPANMONEY, link_info.roomInfo.nLOPANMONEY);
                    // 공개방 또는 맥스카운트, 입장조건 체크하여, 순수한 JOIN 리스트만을 개산한다
                    if (link_info.roomInfo.nOPEN == 0 ||
                        link_info.roomInfo.nCURCNT >= link_info.roomInfo.nMAXCNT) continue;

                    if (n64Money != 0 &&
                        this._check_IsJoin(n64Money) != 1) continue;

                    LinkList.Add(link_info);
                }
            }

            if (LinkList.Count != 0)
            {
                int nProcessRoomNum = UnityEngine.Random.Range(0, LinkList.Count);
                supportJoinRoom = LinkList[nProcessRoomNum];
            }

            PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
            if (supportJoinRoom != null)
            {
                Instance.Req_JoinRoom(supportJoinRoom.roomInfo.nNO, string.Empty);
            }
            else
            {
                OnMakeRoom();
            }
        }

    }
    #endregion

    #region 리스트에서 방 선택 이벤트
    /// <summary>
    /// Runs when a listed room is picked. An allowed entry opens the password prompt for a closed
    /// room (nOPEN 0) or joins an open one; a refused entry shows a scrolling message.
    /// </summary>
    public void OnSelectRoom(stGAMEROOMINFO info)
    {
        // The room's stake is built from its two money parts and checked against the player's ante
        // table.
        long nAnte = gPTBuffer.__INT64(info.nHIPANMONEY, info.nLOPANMONEY);

        int nJoin = _check_IsJoin(nAnte);
        // Admins always pass the entry check.
        if (gPTBuffer.stMyInfo.bAdmin == true) nJoin = 1;

        if (nJoin == 1)
        {
            // For a closed room the password dialog receives the room number and its stored
            // password.
            if (info.nOPEN == 0)
            {
                PANCheckPW.Instance.EnableWindow(true);
                PANCheckPW.Instance.CheckInfo(info.nNO, info.szPWD);
            }
            else
            {
                PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
                Instance.Req_JoinRoom(info.nNO, string.Empty);
            }
        }
        else if (nJoin == 0)    // error : 낮음
        {
            string _szMsg = LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN0);
            long n64MinMoney = _csANTE.get_minAnte(gPTBuffer.stMyInfo.nChLevel, gPTBuffer.stMyInfo.n64Money, nAnte);
            // The minimum is divided by 100 before formatting. For example, a minimum of 150000
            // fills "@money" with the formatted value of 1500.
            _szMsg = _szMsg.Replace("@money", gPTBuffer.GetMoneyString(n64MinMoney / 100));

            PANEL_ScrollMessage.Instance.ShowMessage(_szMsg, false);
        }
        else if (nJoin == 2)    // error : 높음
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN2), false);
        }
        else
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN_DEFAULT), false);
        }
    }

    /// <summary>
    /// Same selection flow for extended room records.
    /// </summary>
    public void OnSelectRoom(stGAMEROOMINFOEXT info)
    {
        long nAnte = gPTBuffer.__INT64(info.nHIPANMONEY, info.nLOPANMONEY);

        int nJoin = _check_IsJoin(nAnte);
        if (gPTBuffer.stMyInfo.bAdmin == true) nJoin = 1;

        if (nJoin == 1)
        {
            if (info.nOPEN == 0)
            {
                PANCheckPW.Instance.EnableWindow(true);
                PANCheckPW.Instance.CheckInfo(info.nNO, info.szPWD);
            }
            else
            {
                PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
                Instance.Req_JoinRoom(info.nNO, string.Empty);
            }
        }
        else if (nJoin == 0)    // error : 낮음
        {
            string _szMsg = LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN0);
            long n64MinMoney = _csANTE.get_minAnte(gPTBuffer.stMyInfo.nChLevel, gPTBuffer.stMyInfo.n64Money, nAnte);
            _szMsg = _szMsg.Replace("@money", gPTBuffer.GetMoneyString(n64MinMoney / 100));

            PANEL_ScrollMessage.Instance.ShowMessage(_szMsg, false);
        }
        else if (nJoin == 2)    // error : 높음
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN2), false);
        }
        else
        {
            PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN_DEFAULT), false);
        }
    }

    #endregion
    /// <summary>
    /// Sends the item list request when the socket is active. Otherwise it queues the request on
    /// OnConnectedEvent and starts a connection.
    /// </summary>
    public void Req_ItemList()
    {
        // On a live socket the handler is called directly with false, because it was never
        // subscribed.
        if (isReadyConnection())
        {
            connectForItemList(false);
            return;
        }

        // Subscribing before connecting ensures the handler is in place when the lobby-connected
        // packet arrives.
        OnConnectedEvent += new ConnectedEventHandler(this.connectForItemList);
        OnQA_ItemList(QA_ACK.YES);
    }
    /// <summary>
    /// Connection step for the item list, also used as the callback of the reconnect dialog. A NO
    /// answer cancels the queued request, and a failed connect asks again.
    /// </summary>
    void OnQA_ItemList(QA_ACK ack)
    {
        if (ack != QA_ACK.YES)
        {
            // Removing with a new delegate works because delegates that bind the same method on
            // the same instance compare equal.
            OnConnectedEvent -= new ConnectedEventHandler(this.connectForItemList);
            return;
        }

        // Each failed attempt shows the yes/no dialog with this method as the callback, so the
        // player can retry any number of times.
        if (ReadyConnection() == false) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ItemList);
    }

    /// <summary>
    /// Sends the item request with type 1. When called from the connected event, it first
    /// unsubscribes so a later reconnect does not send it again.
    /// </summary>
    void connectForItemList(bool bRealeaseEvent)
    {
        Debug.Log("GameLobbySocketProcess:connectedForItemList, call event ...");
        if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(this.connectForItemList);

        S_ITEMLISTREQUEST rs = new S_ITEMLISTREQUEST();
        rs.nTYPE = 1;
        rs.send();
    }
    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    int _nJoinRoomNo = -1;
    /// <summary>
    /// Password for the pending join. It is kept with _nJoinRoomNo so a deferred send after
    /// reconnecting uses the values from the latest call.
    /// </summary>
    string _strJoinPWD = string.Empty;
    /// <summary>
    /// Stores the target room and password, then sends right away or after a connection using the
    /// same pattern as Req_ItemList.
    /// </summary>
    public void Req_JoinRoom(int RoomNo, string Pwd)
    {
        _nJoinRoomNo = RoomNo;
        _strJoinPWD = Pwd;

        if (isReadyConnection())
        {
            connectForJoinRoom(false);
            return;
        }

        // Queued until _rec_Connected raises the event, which happens after the login request is
        // sent.
        OnConnectedEvent += new ConnectedEventHandler(this.connectForJoinRoom);
        OnQA_JoinRoom(QA_ACK.YES);
    }
    /// <summary>
    /// Connection step for room join. NO cancels the queued join, and a failed connect offers a
    /// retry through the reconnect dialog.
    /// </summary>
    void OnQA_JoinRoom(QA_ACK ack)
    {
        if (ack != QA_ACK.YES)
        {
            OnConnectedEvent -= new ConnectedEventHandler(this.connectForJoinRoom);
            return;
        }

        if (ReadyConnection() == false) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_JoinRoom);
    }
    /// <summary>
    /// Sends the room-entry request unless one is already in flight. _rec_IntoRoomOk,
    /// _rec_IntoSessionRoomErr and Start clear that flag.
    /// </summary>
    void connectForJoinRoom(bool bRealeaseEvent)
    {
        Debug.Log("GameLobbySocketProcess:connectedForItemList, call event ...");
        if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(this.connectForJoinRoom);

        // A second join while one is pending is silently dropped, so only one entry request is
        // outstanding.
        if (gPTBuffer._bIsJoinRoom) return;
        gPTBuffer._bIsJoinRoom = true;

        S_INTOSESSIONROOM rs = new S_INTOSESSIONROOM();
        rs.nSESSIONINDEX = _nJoinRoomNo;
        rs.szPWD = _strJoinPWD;
        rs.send();
    }
    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    string szStr = string.Empty;
    /// <summary>
    /// Saves the text and sends the chat message, right away on a live socket or after connecting.
    /// Only the latest text is kept.
    /// </summary>
    public void Req_Chat(string str)
    {
        szStr = str;
        if (isReadyConnection())
        {
            connectChat(false);
            return;
        }

        OnConnectedEvent += new ConnectedEventHandler(this.connectChat);
        OnQA_Chat(QA_ACK.YES);
    }

    void OnQA_Chat(QA_ACK ack)
    {
        if (ack != QA_ACK.YES)
        {
            OnConnectedEvent -= new ConnectedEventHandler(this.connectChat);
            return;
        }

        if (ReadyConnection() == false) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_Chat);
    }

    /// <summary>
    /// Sends the saved chat text along with the player's login ID.
    /// </summary>
    void connectChat(bool bRealeaseEvent)
    {
        Debug.Log("GameLobbySocketProcess:connectedForItemList, call event ...");
        if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(this.connectChat);

        S_REQ_CHAT rs = new S_REQ_CHAT();
        rs.szMSG = szStr;
        rs.szREQID = gPTBuffer.szLoginID;
        rs.send();
    }
    //////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////
    public bool isReadyConnection()
    {
        // Only reports whether the socket is active. It does not try to connect.
        if (GameSocket.isActive) return true;
        return false;
    }
    /// <summary>
    /// Returns true at once for an active socket. Otherwise it connects to the host and port stored
    /// in the player info, showing a spinner unless bOnLoading is false.
    /// </summary>
    public bool ReadyConnection(bool bOnLoading = true)
    {
        if (GameSocket.isActive) return true;

        if (bOnLoading) PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
        // On failure the spinner is removed and false is returned so callers can offer a retry. A
        // true result only means the connect call succeeded, and deferred requests still wait for
        // the lobby-connected packet.
        if (GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp, gPTBuffer.stMyInfo.nPort) == false)
        {
            PANLoading.Instance.EnableWindow(false);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Drops every queued deferred request and closes the socket if it is open.
    /// </summary>
    public void ResetConnection()
    {
        // Setting the event to null removes all subscribers, including connectFor... handlers
        // still waiting for a connection.
        OnConnectedEvent = null;
        if (GameSocket.isActive) GameSocket.End();
    }

    /// <summary>
    /// Set once room entry succeeds. From then on Update returns right away, and nothing in this
    /// class clears it.
    /// </summary>
    bool bAsyncLoadGame = false;
}
