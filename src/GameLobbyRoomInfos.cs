/*
 * Keeps the lobby's room list on screen. Room records come in through AddRoomInfo, EditRoomInfo
 * and DeleteRoomInfo and are stored as LinkRoomInfo entries in a RoomListRecycler; each entry is
 * shown as a row made from one of three prefabs under an NGUI grid. The layout is chosen the same
 * way everywhere: B when gPTBuffer.isGameCovua() is true, otherwise C when GAMECODE is 34,
 * otherwise A. A record's linkObject ties it to a row, and its bReadyUpdate flag must be set for
 * the UpdateType methods to redraw that row; they clear the flag after drawing. Existing rows are
 * reused by rebinding them to other records, and a filter or sort change destroys every row and
 * rebuilds the visible ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene component reached through the static Instance, which Awake assigns. Awake also creates the
/// recycler, so Start and the public methods can rely on RLRecycler not being null.
/// </summary>
public class GameLobbyRoomInfos : MonoBehaviour {

    public static GameLobbyRoomInfos Instance;

    /// <summary>
    /// Row prefabs for the three layouts: A is the default, B is used when isGameCovua() is true
    /// and C when GAMECODE is 34. Each must carry the matching GameLobbyRoomItem component; A and C
    /// also need a UIDragScrollView.
    /// </summary>
    public GameObject pfITEM_A;
    public GameObject pfITEM_B;
    public GameObject pfITEM_C;

    /// <summary>
    /// Scroll view handed to each new row's UIDragScrollView, so that dragging a row scrolls the
    /// list.
    /// </summary>
    public UIScrollView upRoomList;
    /// <summary>
    /// Parent of every row. All row counts and searches read its children, including inactive ones.
    /// </summary>
    public UIGrid ugRoot;
    /// <summary>
    /// Scroll bar that ChangeOptionReSort sets back to 0 after a rebuild.
    /// </summary>
    public UIScrollBar usbBar;

    /// <summary>
    /// Holds the ordered room records, the table of grid objects, the start point of the visible
    /// area and the serial used for sort keys. Every method here reads or changes it.
    /// </summary>
    RoomListRecycler RLRecycler;

    private float saveScrollValue;

    void Awake() {
        Instance = this;

        // The recycler is created here rather than in Start, so it exists before any other
        // component's Start can add rooms through Instance.
        RLRecycler = new RoomListRecycler(100);
    }

	// Use this for initialization
	void Start () {
        // Rows left under the grid are removed first, so the grid and the recycler's table begin
        // empty and in step. Only after that are the handlers attached, through which the recycler
        // asks this component to destroy rows or stop their photo loads.
        ResetContents();

        this.RLRecycler.onDeleteObjectEventHandler += this.OnDeleteObjectEventHandler;
        this.RLRecycler.onBreakObjectEventHandler += this.OnBreakObjectEventHandler;
	}

    /// <summary>
    /// Counts all A rows, inactive ones included. AddRoomTypeA takes this count before adding a
    /// child and uses it as the new row's slot: with no rows the first slot is 0, and with 3 rows
    /// the next is 3.
    /// </summary>
    private int GetCountObjectTypeA()
    {
        GameObject root = ugRoot.gameObject;

        GameLobbyRoomItemA[] items = root.GetComponentsInChildren<GameLobbyRoomItemA>(true);

        return items.Length;
    }

    private int GetCountObjectTypeB()
    {
        GameObject root = ugRoot.gameObject;

        GameLobbyRoomItemB[] items = root.GetComponentsInChildren<GameLobbyRoomItemB>(true);

        return items.Length;
    }

    private int GetCountObjectTypeC()
    {
        GameObject root = ugRoot.gameObject;

        GameLobbyRoomItemC[] items = root.GetComponentsInChildren<GameLobbyRoomItemC>(true);

        return items.Length;
    }

    /// <summary>
    /// Rebinds an existing grid object to a different record, as RefreshRoomInfo does when rows are
    /// recycled. Setting bReadyUpdate first is needed, because UpdateTypeA returns without drawing
    /// when the flag is clear.
    /// </summary>
    private void ChangeObjectTypeA(GameObject destObj, LinkRoomInfo roomInfo)
    {
        if (destObj == null || roomInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:CopyToObjectTypeA, #ERROR destObj == null || roomInfo == null");

            return;
        }

        roomInfo.bReadyUpdate = true;
        roomInfo.linkObject = destObj;
        this.UpdateTypeA(roomInfo);
    }

    /// <summary>
    /// B version of the rebinding step: it links the object, marks the record ready and redraws it
    /// as a B row.
    /// </summary>
    private void ChangeObjectTypeB(GameObject destObj, LinkRoomInfo roomInfo)
    {
        if (destObj == null || roomInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:CopyToObjectTypeB, #ERROR destObj == null || roomInfo == null");

            return;
        }

        roomInfo.bReadyUpdate = true;
        roomInfo.linkObject = destObj;
        this.UpdateTypeB(roomInfo);
    }

    /// <summary>
    /// C version of the rebinding step; the redraw reads roomInfoExt.
    /// </summary>
    private void ChangeObjectTypeC(GameObject destObj, LinkRoomInfo roomInfo)
    {
        if (destObj == null || roomInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:CopyToObjectTypeB, #ERROR destObj == null || roomInfo == null");

            return;
        }

        roomInfo.bReadyUpdate = true;
        roomInfo.linkObject = destObj;
        this.UpdateTypeC(roomInfo);
    }

    /// <summary>
    /// Draws one A row from roomInfo.roomInfo. It does nothing unless the record is marked ready
    /// and linked to an object, and it clears the flag before drawing, so calling it twice without
    /// new data draws only once.
    /// </summary>
    private void UpdateTypeA(LinkRoomInfo roomInfo)
    {
        int i;

        if (roomInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:UpdateTypeA, #ERROR roomInfo == null");

            return;
        }

        if (roomInfo.bReadyUpdate == false)
        {
            return;
        }

        if (roomInfo.linkObject == null)
        {
            return;
        }

        roomInfo.bReadyUpdate = false;

        GameLobbyRoomItemA item = roomInfo.linkObject.GetComponent<GameLobbyRoomItemA>();

        item.INFO = roomInfo.roomInfo;
        // Room numbers are shown one-based: nNO 0 appears as "1".
        item.ulNo.text = (item.INFO.nNO + 1).ToString();

        // A zero nOPEN becomes false and shows the private icon; any other value hides it.
        if (Convert.ToBoolean(item.INFO.nOPEN) == false)
        {
            item.usPrivate.enabled = true;
        }
        else
        {
            item.usPrivate.enabled = false;
        }

        // Frames are shown for seats below nMAXCNT. For example, nMAXCNT 3 with five frames
        // enables frames 0 to 2 and hides 3 and 4.
        for (i = 0; i < item.usUsersFrame.Length; i++) {
            if (i < roomInfo.roomInfo.nMAXCNT)
            {
                item.usUsersFrame[i].enabled = true;
                item.usUsersFrame[i].depth = 7;
                item.usUsersFrame[i].depth = 8;
            }
            else
            {
                item.usUsersFrame[i].enabled = false;
            }
        }

        // Only connected seats (nCONN > 0) are collected, packed in seat order. If seats 2 and 4
        // are connected the lists hold their photos at positions 0 and 1, so avatar slot i shows
        // the i-th connected player, not seat i.
        List<string> lsPHOTO = new List<string>();
        List<int> lsSEX = new List<int>();

        if (item.INFO.stPHOTO1.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO1.szPHOTO); lsSEX.Add(item.INFO.nSEX1);
        }
        if (item.INFO.stPHOTO2.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO2.szPHOTO); lsSEX.Add(item.INFO.nSEX2);
        }
        if (item.INFO.stPHOTO3.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO3.szPHOTO); lsSEX.Add(item.INFO.nSEX3);
        }
        if (item.INFO.stPHOTO4.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO4.szPHOTO); lsSEX.Add(item.INFO.nSEX4);
        }
        if (item.INFO.stPHOTO5.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO5.szPHOTO); lsSEX.Add(item.INFO.nSEX5);
        }

        // Each of the five photo textures first gets SetBreakUITexture, because a recycled row may
        // still be tied to the previous room's download. Slots below nCURCNT are then shown and
        // request an avatar; the second argument is true only when the photo URL is not empty.
        for (i = 0; i < 5; i++)
        {
            AvtDownloader.Instance.SetBreakUITexture(item.utPhotos[i]);

            if (i < item.INFO.nCURCNT)
            {
                item.ubUsers[i].SetActive(true);

                string url = string.Empty;
                int sex = 0;

                url = lsPHOTO[i];
                sex = lsSEX[i];

                AvtDownloader.Instance.reqAvatar(false, (url.Length > 0 ? true : false), false, url, null, item.utPhotos[i], 60.0f, 60.0f, false, false, sex, false);
            }
            else
            {
                item.ubUsers[i].SetActive(false);
            }
        }

        // The stake is built as a 64-bit value from the high and low money fields.
        long pan = gPTBuffer.__INT64(item.INFO.nHIPANMONEY, item.INFO.nLOPANMONEY);

        // A stake of 0 shows a localized text and no coin. Below 100 the amount is shown as is in
        // light grey with the silver coin. From 100 up it is divided by 100 with integer division
        // and shown in gold: 99 shows 99 silver, 250 shows 2 gold.
        if (pan == 0)
        {
            item.ulMoney.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

            item.usGoldMark.enabled = false;
        }
        else
        {
            item.usGoldMark.enabled = true;

            if (pan < 100)
            {
                item.ulMoney.text = gPTBuffer.GetMoneyString(pan);
                item.ulMoney.color = new Color(0.9f, 0.9f, 0.9f, 1.0f);
                item.usGoldMark.spriteName = "i_silver";
            }
            else
            {
                item.ulMoney.text = gPTBuffer.GetMoneyString(pan / 100);
                item.ulMoney.color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
                item.usGoldMark.spriteName = "i_gold";
            }

            // Puts the coin to the right of the money text, at the label's x plus its scaled width
            // plus half the coin's width. For example, width 80, scale 1 and coin width 20 give an
            // offset of 90.
            float newOffsetX = item.ulMoney.width * item.ulMoney.transform.localScale.x;

            newOffsetX += (item.usGoldMark.width / 2.0f);

            item.usGoldMark.transform.localPosition = new Vector3(item.ulMoney.transform.localPosition.x + newOffsetX,
                item.ulMoney.transform.localPosition.y,
                item.ulMoney.transform.localPosition.z);
            
        }

        // Cleared first because a reused row may still show text from its previous room; only one
        // GAMECODE 15 case writes it again.
        item.ulInfoExt.text = string.Empty;

        // The mission sprite depends on GAMECODE and the room's rule fields. Codes 13, 2 and 1
        // test nRULE1, 15 tests nRULE4 and then nRULE5, 32 maps nRULE1 values 0, 1 and others to
        // three sprites, and 34 picks a label. For any other code the sprite is left as it was.
        if (gPTBuffer.GAMECODE == 13 || gPTBuffer.GAMECODE == 2 || gPTBuffer.GAMECODE == 1)
        {
            if (item.INFO.nRULE1 == 1)   // 순수룰 or 뱅팅룰
            {
                if (gPTBuffer.GAMECODE == 13)
                {
                    item.usMission.spriteName = "i_n";
                }
                else
                {
                    item.usMission.spriteName = "i_banting_m";
                }
            }
            else
            {
                item.usMission.spriteName = "i_t";
            }
        }
        else if (gPTBuffer.GAMECODE == 15)
        {
            if (item.INFO.nRULE4 == 1)
            {
                item.usMission.spriteName = "i_7";
            }
            else
            {
                item.usMission.spriteName = "i_5";

                if (item.INFO.nRULE5 == 1)
                {
                    item.ulInfoExt.text = "-" + LTEXTUI.get(LTEXTUIIDX.COMMON_T_5_TAY);
                }
            }
        }
        else if (gPTBuffer.GAMECODE == 32)
        {
            if (item.INFO.nRULE1 == 0)
            {
                item.usMission.spriteName = "i_d";
            }
            else if (item.INFO.nRULE1 == 1)
            {
                item.usMission.spriteName = "i_m";
            }
            else
            {
                item.usMission.spriteName = "i_b";
            }
        }
        else if (gPTBuffer.GAMECODE == 34)
        {
            if (item.INFO.nRULE1 == 0)
            {
                item.usMission.spriteName = "label_normal";
            }
            else
            {
                item.usMission.spriteName = "label_fast";
            }

            // The two labels can differ in size, so the sprite is resized to the native size of
            // the one chosen.
            item.usMission.MakePixelPerfect();
        }

        // The x2 icon shows only when nRULE3 is exactly 1.
        if (item.INFO.nRULE3 == 1)
        {
            item.usX2.enabled = true;
        }
        else
        {
            item.usX2.enabled = false;
        }
    }

    /// <summary>
    /// Draws one B row, with the same ready and linked guard as UpdateTypeA. It has two player
    /// slots, a watch state and two rule values instead of seat frames and a mission icon.
    /// </summary>
    private void UpdateTypeB(LinkRoomInfo roomInfo)
    {
        int i;

        if (roomInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:UpdateTypeB, #ERROR roomInfo == null");

            return;
        }

        if (roomInfo.bReadyUpdate == false)
        {
            return;
        }

        if (roomInfo.linkObject == null)
        {
            return;
        }

        roomInfo.bReadyUpdate = false;

        GameLobbyRoomItemB item = roomInfo.linkObject.GetComponent<GameLobbyRoomItemB>();

        item.INFO = roomInfo.roomInfo;
        item.ulNo.text = (item.INFO.nNO + 1).ToString();
        // This overwrites the sort-key name that AddRoomTypeB gave the object, so B rows end up
        // named by their one-based room number.
        item.gameObject.name = (item.INFO.nNO + 1).ToString();

        if (Convert.ToBoolean(item.INFO.nOPEN) == false)
        {
            item.usPrivate.enabled = true;
        }
        else
        {
            item.usPrivate.enabled = false;
        }

        // Only the last decimal digit of nCURCNT is used as the player count. For example, 12
        // gives 2 and 7 gives 7.
        int currentCount = item.INFO.nCURCNT % 10;
        List<string> lsPHOTO = new List<string>();
        List<int> lsSEX = new List<int>();

        if (item.INFO.stPHOTO1.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO1.szPHOTO); lsSEX.Add(item.INFO.nSEX1);
        }
        if (item.INFO.stPHOTO2.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO2.szPHOTO); lsSEX.Add(item.INFO.nSEX2);
        }
        if (item.INFO.stPHOTO3.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO3.szPHOTO); lsSEX.Add(item.INFO.nSEX3);
        }
        if (item.INFO.stPHOTO4.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO4.szPHOTO); lsSEX.Add(item.INFO.nSEX4);
        }
        if (item.INFO.stPHOTO5.nCONN > 0)
        {
            lsPHOTO.Add(item.INFO.stPHOTO5.szPHOTO); lsSEX.Add(item.INFO.nSEX5);
        }

        // Same photo handling as type A, limited to two slots and to the adjusted count.
        for (i = 0; i < 2; i++)
        {
            AvtDownloader.Instance.SetBreakUITexture(item.utPhotos[i]);

            if (i < currentCount)
            {
                item.ubUsers[i].SetActive(true);

                string url = string.Empty;
                int sex = 0;

                url = lsPHOTO[i];
                sex = lsSEX[i];

                AvtDownloader.Instance.reqAvatar(false, (url.Length > 0 ? true : false), false, url, null, item.utPhotos[i], 60.0f, 60.0f, false, false, sex, false);
            }
            else
            {
                item.ubUsers[i].SetActive(false);
            }
        }

        // Fewer than 2 players shows WATCH_O. With 2 or more, fewer than 2 viewers shows WATCH_T,
        // otherwise WATCH_X.
        if (currentCount < 2)
        {
            item.usState.spriteName = "WATCH_O";
        }
        else if (item.INFO.nCURVIEWPEOPLE < 2)
        {
            item.usState.spriteName = "WATCH_T";
        }
        else
        {
            item.usState.spriteName = "WATCH_X";
        }

        long pan = gPTBuffer.__INT64(item.INFO.nHIPANMONEY, item.INFO.nLOPANMONEY);

        if (pan == 0)
        {
            item.ulMoney.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

            item.usGoldMark.enabled = false;
        }
        else
        {
            item.usGoldMark.enabled = true;

            if (pan < 100)
            {
                item.ulMoney.text = gPTBuffer.GetMoneyString(pan);
                item.ulMoney.color = new Color(0.9f, 0.9f, 0.9f, 1.0f);
                item.usGoldMark.spriteName = "i_silver";
            }
            else
            {
                item.ulMoney.text = gPTBuffer.GetMoneyString(pan / 100);
                item.ulMoney.color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
                item.usGoldMark.spriteName = "i_gold";
            }

            float newOffsetX = item.ulMoney.width * item.ulMoney.transform.localScale.x;

            newOffsetX += (item.usGoldMark.width / 2.0f);

            item.usGoldMark.transform.localPosition = new Vector3(item.ulMoney.transform.localPosition.x + newOffsetX,
                item.ulMoney.transform.localPosition.y,
                item.ulMoney.transform.localPosition.z);
        }

        // nRULE4 and nRULE5 are shown as raw integers, without formatting or lookup.
        string speedString = item.INFO.nRULE4.ToString();
        item.ulTime.text = speedString;

        string periodString = item.INFO.nRULE5.ToString();
        item.ulReturn.text = periodString;
    }

    /// <summary>
    /// Draws one C row from roomInfoExt rather than roomInfo, with the same ready and linked guard.
    /// It shows blind and stake side by side and does not move the coin sprites.
    /// </summary>
    private void UpdateTypeC(LinkRoomInfo roomInfo)
    {
        if (roomInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:UpdateTypeC, #ERROR roomInfo == null");

            return;
        }

        if (roomInfo.bReadyUpdate == false)
        {
            return;
        }

        if (roomInfo.linkObject == null)
        {
            return;
        }

        roomInfo.bReadyUpdate = false;

        GameLobbyRoomItemC item = roomInfo.linkObject.GetComponent<GameLobbyRoomItemC>();

        item.INFO = roomInfo.roomInfoExt;
        item.ulNo.text = (item.INFO.nNO + 1).ToString();

        // Both amounts are built from high and low fields and formatted with the type A rule: 0
        // shows the localized text with no coin, below 100 is silver, and 100 or more is divided
        // by 100 and shown in gold.
        long blind = gPTBuffer.__INT64(item.INFO.nBLIND_H, item.INFO.nBLIND_L);
        long ante = gPTBuffer.__INT64(item.INFO.nHIPANMONEY, item.INFO.nLOPANMONEY);

        if (blind == 0)
        {
            item.ulMoneyBlind.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

            item.usGoldMarkBlind.enabled = false;
        }
        else
        {
            item.usGoldMarkBlind.enabled = true;

            if (blind < 100)
            {
                item.ulMoneyBlind.text = gPTBuffer.GetMoneyString(blind);
                item.ulMoneyBlind.color = new Color(0.9f, 0.9f, 0.9f, 1.0f);
                item.usGoldMarkBlind.spriteName = "i_silver";
            }
            else
            {
                item.ulMoneyBlind.text = gPTBuffer.GetMoneyString(blind / 100);
                item.ulMoneyBlind.color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
                item.usGoldMarkBlind.spriteName = "i_gold";
            }
        }

        if (ante == 0)
        {
            item.ulMoneyStake.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

            item.usGoldMarkStake.enabled = false;
        }
        else
        {
            item.usGoldMarkStake.enabled = true;

            if (ante < 100)
            {
                item.ulMoneyStake.text = gPTBuffer.GetMoneyString(ante);
                item.ulMoneyStake.color = new Color(0.9f, 0.9f, 0.9f, 1.0f);
                item.usGoldMarkStake.spriteName = "i_silver";
            }
            else
            {
                item.ulMoneyStake.text = gPTBuffer.GetMoneyString(ante / 100);
                item.ulMoneyStake.color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
                item.usGoldMarkStake.spriteName = "i_gold";
            }
        }

        // Shows current players, maximum and viewers, for example "3 / 6 / 1".
        item.ulInfoExt.text = item.INFO.nCURCNT.ToString() + " / " + item.INFO.nMAXCNT.ToString() + " / " + item.INFO.nCURVIEWPEOPLE.ToString();

        if (item.INFO.nRULE1 == 0)
        {
            item.usMission.spriteName = "label_normal";
        }
        else
        {
            item.usMission.spriteName = "label_fast";
        }

        item.usMission.MakePixelPerfect();
    }

    /// <summary>
    /// Creates an A row under the grid, registers it in the recycler's slot table at the index
    /// counted just before it was added, links it to the record and draws it. Passing bReposition
    /// false lets a batch of calls end with a single grid Reposition.
    /// </summary>
    private void AddRoomTypeA(LinkRoomInfo roomInfo, bool bReposition)
    {
        GameObject VO;
        int index;

        index = GetCountObjectTypeA();

        VO = NGUITools.AddChild(ugRoot.gameObject, pfITEM_A);
        // The name is the sort key padded to seven digits, so sorting names as text gives the same
        // order as sorting the numbers.
        VO.name = GetRoomNumberToFormString(roomInfo.nSortKey);
        VO.GetComponent<UIDragScrollView>().scrollView = upRoomList;

        this.RLRecycler.SetGridObject(index, VO);

        roomInfo.linkObject = VO;

        this.UpdateTypeA(roomInfo);

        if (bReposition)
        {
            this.ugRoot.Reposition();
        }
    }

    /// <summary>
    /// B version of row creation. It follows the same steps but sets no drag scroll view.
    /// </summary>
    private void AddRoomTypeB(LinkRoomInfo roomInfo, bool bReposition)
    {
        GameObject VO;
        int index = GetCountObjectTypeB();

        VO = NGUITools.AddChild(ugRoot.gameObject, pfITEM_B);
        VO.name = GetRoomNumberToFormString(roomInfo.nSortKey);

        this.RLRecycler.SetGridObject(index, VO);

        roomInfo.linkObject = VO;

        this.UpdateTypeB(roomInfo);

        if (bReposition)
        {
            this.ugRoot.Reposition();
        }
    }

    /// <summary>
    /// C version of row creation; the record must already hold roomInfoExt.
    /// </summary>
    private void AddRoomTypeC(LinkRoomInfo roomInfo, bool bReposition)
    {
        GameObject VO;
        int index = GetCountObjectTypeC();

        VO = NGUITools.AddChild(ugRoot.gameObject, pfITEM_C);
        VO.name = GetRoomNumberToFormString(roomInfo.nSortKey);
        VO.GetComponent<UIDragScrollView>().scrollView = upRoomList;

        this.RLRecycler.SetGridObject(index, VO);

        roomInfo.linkObject = VO;

        this.UpdateTypeC(roomInfo);

        if (bReposition)
        {
            this.ugRoot.Reposition();
        }
    }

    /// <summary>
    /// Calls SetBreakUITexture on each photo texture and then destroys the row with
    /// DestroyImmediate. The immediate destroy means counts and searches of the grid's children in
    /// the same frame no longer see the row, whereas Destroy would wait until the end of the frame.
    /// </summary>
    private void DestroyItemTypeA(GameLobbyRoomItemA rItem)
    {
        int i;

        if (rItem == null)
        {
            Debug.Log("GameLobbyRoomInfos:DestroyItemTypeA, #ERROR rItem == null");

            return;
        }

        for (i = 0; i < rItem.utPhotos.Length; i++)
        {
            AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
        }

        DestroyImmediate(rItem.gameObject);
    }

    /// <summary>
    /// Resolves the record's linked object to its A component. A null record returns silently; an
    /// unlinked one is logged and skipped.
    /// </summary>
    private void DestroyItemTypeA(LinkRoomInfo roomInfo)
    {
        if (roomInfo == null)
        {
            return;
        }
        if (roomInfo.linkObject == null)
        {
            Debug.Log("GameLobbyRoomInfos:DestroyItemTypeA, #ERROR roomInfo.linkObject == null");

            return;
        }

        this.DestroyItemTypeA(roomInfo.linkObject.GetComponent<GameLobbyRoomItemA>());
    }

    /// <summary>
    /// C rows have no photos, so they are only destroyed at once; a null component is ignored
    /// without a log.
    /// </summary>
    private void DestroyItemTypeC(GameLobbyRoomItemC rItem)
    {
        if (rItem == null)
        {
            return;
        }

        DestroyImmediate(rItem.gameObject);
    }

    /// <summary>
    /// Record-based C variant; a null record or a missing link returns silently.
    /// </summary>
    private void DestroyItemTypeC(LinkRoomInfo roomInfo)
    {
        if (roomInfo == null)
        {
            return;
        }
        if (roomInfo.linkObject == null)
        {
            return;
        }

        this.DestroyItemTypeC(roomInfo.linkObject.GetComponent<GameLobbyRoomItemC>());
    }

    /// <summary>
    /// B version of the row teardown: photo textures get SetBreakUITexture, then the row is
    /// destroyed at once.
    /// </summary>
    private void DestroyItemTypeB(GameLobbyRoomItemB rItem)
    {
        int i;

        if (rItem == null)
        {
            Debug.Log("GameLobbyRoomInfos:DestroyItemTypeB, #ERROR rItem == null");

            return;
        }

        for (i = 0; i < rItem.utPhotos.Length; i++)
        {
            AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
        }

        DestroyImmediate(rItem.gameObject);
    }

    /// <summary>
    /// Record-based B variant. A null record returns silently; an unlinked one is logged.
    /// </summary>
    private void DestroyItemTypeB(LinkRoomInfo roomInfo)
    {
      if (roomInfo == null)
      {
        return;
      }
      if (roomInfo.linkObject == null)
      {
        Debug.Log("GameLobbyRoomInfos:DestroyItemTypeB, #ERROR roomInfo.linkObject == null");

        return;
      }

      this.DestroyItemTypeB(roomInfo.linkObject.GetComponent<GameLobbyRoomItemB>());
    }

    /// <summary>
    /// Called when the recycler breaks an object. It detaches every photo texture of an A row but
    /// keeps the row alive, which suits a row that is about to be reused.
    /// </summary>
    private void StopDownlodingPhotoTypeA(GameObject obj)
    {
        int i;

        GameLobbyRoomItemA rItem = obj.GetComponent<GameLobbyRoomItemA>();

        if (rItem == null)
        {
            Debug.Log("GameLobbyRoomInfos:StopDownlodingPhotoTypeA, #ERROR rItem == null");

            return;
        }

        for (i = 0; i < rItem.utPhotos.Length; i++)
        {
            AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
        }
    }

    /// <summary>
    /// B version of the photo detach; an object without a B component is logged and skipped.
    /// </summary>
    private void StopDownlodingPhotoTypeB(GameObject obj)
    {
        int i;

        GameLobbyRoomItemB rItem = obj.GetComponent<GameLobbyRoomItemB>();

        if (rItem == null)
        {
            Debug.Log("GameLobbyRoomInfos:StopDownlodingPhotoTypeB, #ERROR rItem == null");

            return;
        }

        for (i = 0; i < rItem.utPhotos.Length; i++)
        {
            AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
        }
    }

    /// <summary>
    /// Linear search of all A rows, inactive ones included, for the first whose nNO matches;
    /// returns null when none does.
    /// </summary>
    private GameLobbyRoomItemA FindTypeA(int roomNo)
    {
        GameObject root = ugRoot.gameObject;
        GameLobbyRoomItemA[] items = root.GetComponentsInChildren<GameLobbyRoomItemA>(true);

        int i;

        for (i = 0; i < items.Length; i++)
        {
            if (items[i].INFO.nNO == roomNo)
            {
                return items[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Same linear search for B rows.
    /// </summary>
    private GameLobbyRoomItemB FindTypeB(int roomNo)
    {
        GameObject root = ugRoot.gameObject;
        GameLobbyRoomItemB[] items = root.GetComponentsInChildren<GameLobbyRoomItemB>(true);

        int i;

        for (i = 0; i < items.Length; i++)
        {
            if (items[i].INFO.nNO == roomNo)
            {
                return items[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Left-pads to seven digits. For example, 42 gives "0000042" and 123456 gives "0123456";
    /// values of 1000000 or more are returned unpadded.
    /// </summary>
    private string GetRoomNumberToFormString(int no)
    {
        string retString = string.Empty;

        if (no < 10)
        {
            retString = "000000" + no.ToString();
        }
        else if (no < 100)
        {
            retString = "00000" + no.ToString();
        }
        else if (no < 1000)
        {
            retString = "0000" + no.ToString();
        }
        else if (no < 10000)
        {
            retString = "000" + no.ToString();
        }
        else if (no < 100000)
        {
            retString = "00" + no.ToString();
        }
        else if (no < 1000000)
        {
            retString = "0" + no.ToString();
        }
        else
        {
            retString = no.ToString();
        }

        return retString;
    }

    /// <summary>
    /// Recycler callback that destroys a row, choosing the layout in the same order as everywhere
    /// else.
    /// </summary>
    private void OnDeleteObjectEventHandler(GameObject obj)
    {
        if (gPTBuffer.isGameCovua())
        {
            this.DestroyItemTypeB(obj.GetComponent<GameLobbyRoomItemB>());
        }
        else if (gPTBuffer.GAMECODE == 34)
        {
            this.DestroyItemTypeC(obj.GetComponent<GameLobbyRoomItemC>());
        }
        else
        {
            this.DestroyItemTypeA(obj.GetComponent<GameLobbyRoomItemA>());
        }
    }

    public void OnRoomListDragFinished()
    {

    }

    /// <summary>
    /// Delegates entirely to the recycler; the grid objects are not touched here.
    /// </summary>
    public void Clear()
    {
        this.RLRecycler.Clear();
    }

    /// <summary>
    /// Recycler callback that detaches photo loads from a row. B is used when isGameCovua() is true
    /// and A otherwise.
    /// </summary>
    public void OnBreakObjectEventHandler(GameObject obj)
    {
        if (gPTBuffer.isGameCovua())
        {
            this.StopDownlodingPhotoTypeB(obj);
        }
        else
        {
            this.StopDownlodingPhotoTypeA(obj);
        }
    }

    /// <summary>
    /// Destroys every row of the current layout, walking the array from last to first: for 3 rows,
    /// j = 0, 1, 2 visits indexes 2, 1, 0. The recycler's grid table is then reset so it no longer
    /// refers to destroyed objects.
    /// </summary>
    public void ResetContents()
    {
        if (gPTBuffer.isGameCovua())
        {
            GameObject root = ugRoot.gameObject;
            GameLobbyRoomItemB[] items = root.GetComponentsInChildren<GameLobbyRoomItemB>(true);

            for (int i = items.Length, j = 0; j < i; j++)
            {
              this.DestroyItemTypeB(items[(i - 1) - j]);
            }
        }
        else if (gPTBuffer.GAMECODE == 34)
        {
            GameObject root = ugRoot.gameObject;
            GameLobbyRoomItemC[] items = root.GetComponentsInChildren<GameLobbyRoomItemC>(true);

            for (int i = items.Length, j = 0; j < i; j++)
            {
                this.DestroyItemTypeC(items[(i - 1) - j]);
            }
        }
        else
        {
            GameObject root = ugRoot.gameObject;
            GameLobbyRoomItemA[] items = root.GetComponentsInChildren<GameLobbyRoomItemA>(true);

            for (int i = items.Length, j = 0; j < i; j++)
            {
                this.DestroyItemTypeA(items[(i - 1) - j]);
            }
        }

        this.RLRecycler.ResetGridObjects();
    }

    /// <summary>
    /// Adds a room from a stGAMEROOMINFO. The recycler's next free record is filled first, because
    /// the duplicate check reads nNO from it; a room number already listed is logged and not added.
    /// </summary>
    public void AddRoomInfo(stGAMEROOMINFO info, bool bReposition)
    {
        LinkRoomInfo linkInfo = this.RLRecycler.nextFree;

        linkInfo.roomInfo = info;

        // chec dup 2013-9-6
        LinkRoomInfo findInfo = this.RLRecycler.FindLink(linkInfo.roomInfo.nNO);

        if (findInfo != null)
        {
            Debug.Log("GameLobbyRoomInfos:AddRoomInfo, #ERROR already checked, nNo=" + linkInfo.roomInfo.nNO.ToString());

            return;
        }

        // The sort key is taken from roomSerial, which grows by one for each room added, so keys
        // follow the order rooms arrived in.
        linkInfo.nSortKey = this.RLRecycler.roomSerial;
        this.RLRecycler.roomSerial++;

        // The current lobby filter decides whether the record is enabled before it is inserted, so
        // isShowArea below can take that into account.
        linkInfo.bEnable = GameLobbyOptionFilter.Instance.CanEnableRoomList(linkInfo.roomInfo);

        // insert linkInfo
        int index = this.RLRecycler.AddLink(linkInfo);

        linkInfo.bShow = this.RLRecycler.isShowArea(linkInfo);

        // The first record found inside the visible area becomes the recycler's start point while
        // none is set (-1).
        if (linkInfo.bShow && this.RLRecycler.linkStartPoint == -1)
        {
            this.RLRecycler.linkStartPoint = index;
        }

        // Marked ready so that the UpdateType call inside AddRoomType draws the new row.
        linkInfo.bReadyUpdate = true;

        if (gPTBuffer.isGameCovua())
        {
            this.AddRoomTypeB(linkInfo, bReposition);
        }
        else if (gPTBuffer.GAMECODE == 34)
        {
            this.AddRoomTypeC(linkInfo, bReposition);
        }
        else
        {
            this.AddRoomTypeA(linkInfo, bReposition);
        }
    }

    /// <summary>
    /// Extended-info version of adding a room. The duplicate check and filter use the Ext lookups,
    /// and the row is always a C row.
    /// </summary>
    public void AddRoomInfo(stGAMEROOMINFOEXT info, bool bReposition)
    {
        LinkRoomInfo linkInfo = this.RLRecycler.nextFree;

        linkInfo.roomInfoExt = info;

        LinkRoomInfo findInfo = this.RLRecycler.FindLinkExt(linkInfo.roomInfoExt.nNO);

        if (findInfo != null)
        {
            Debug.Log("GameLobbyRoomInfos:AddRoomInfo, #ERROR already checked, nNo=" + linkInfo.roomInfoExt.nNO.ToString());

            return;
        }

        linkInfo.nSortKey = this.RLRecycler.roomSerial;
        this.RLRecycler.roomSerial++;

        linkInfo.bEnable = GameLobbyOptionFilter.Instance.CanEnableRoomListExt(linkInfo.roomInfoExt);

        // insert linkInfo
        int index = this.RLRecycler.AddLink(linkInfo);

        linkInfo.bShow = this.RLRecycler.isShowArea(linkInfo);

        if (linkInfo.bShow && this.RLRecycler.linkStartPoint == -1)
        {
            this.RLRecycler.linkStartPoint = index;
        }

        linkInfo.bReadyUpdate = true;

        this.AddRoomTypeC(linkInfo, bReposition);
    }

    /// <summary>
    /// Replaces a listed room's data and marks it ready. If the record has no linked object the
    /// redraw returns early, but the new data stays in the record and is drawn once a row is bound
    /// to it.
    /// </summary>
    public void EditRoomInfo(stGAMEROOMINFO info)
    {
        LinkRoomInfo linkInfo = this.RLRecycler.FindLink(info.nNO);
        
        if (linkInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:EditRoomInfo, #ERROR not found, nNo=" + info.nNO.ToString());

            return;
        }

        linkInfo.roomInfo = info;
        linkInfo.bReadyUpdate = true;

        if (gPTBuffer.isGameCovua())
        {
            this.UpdateTypeB(linkInfo);
        }
        else
        {
            this.UpdateTypeA(linkInfo);
        }
    }

    /// <summary>
    /// Extended-info version of editing a room; the redraw is always a C row.
    /// </summary>
    public void EditRoomInfo(stGAMEROOMINFOEXT info)
    {
        LinkRoomInfo linkInfo = this.RLRecycler.FindLinkExt(info.nNO);

        if (linkInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:EditRoomInfo, #ERROR not found, nNo=" + info.nNO.ToString());

            return;
        }

        linkInfo.roomInfoExt = info;
        linkInfo.bReadyUpdate = true;

        this.UpdateTypeC(linkInfo);
    }

    /// <summary>
    /// Removes a room and refills the visible rows. When GAMECODE is 34 the lookup is repeated with
    /// FindLinkExt and its result replaces the first one.
    /// </summary>
    public void DeleteRoomInfo(int roomNo)
    {
        LinkRoomInfo findInfo = this.RLRecycler.FindLink(roomNo);

        if (gPTBuffer.GAMECODE == 34)
        {
            findInfo = this.RLRecycler.FindLinkExt(roomNo);
        }

        if (findInfo == null)
        {
            Debug.Log("GameLobbyRoomInfos:DeleteRoomInfo, #ERROR not found, nNo=" + roomNo.ToString());

            return;
        }

        bool bRefresh = findInfo.bShow;

        // find next area for restart index auto.
        int nextIndex = this.RLRecycler.AutoRepositionStartPoint(findInfo);

        LinkRoomInfo nextAreaInfo = null;

        if (nextIndex != -1)
        {
            nextAreaInfo = this.RLRecycler.GetLinkInfoOfIndex(nextIndex);
        }

        this.RLRecycler.DelLink(roomNo);

        if (nextAreaInfo != null)
        {
            this.RLRecycler.linkStartPoint = this.RLRecycler.GetIndexOfLink(nextAreaInfo);
        }

        // The start point is recomputed from the possibly moved index before RefreshRoomInfo binds
        // rows, since the refresh reads the visible records from this start point.
        this.RLRecycler.CalcStartPoint(this.RLRecycler.linkStartPoint);

        // refresh
        this.RefreshRoomInfo();
    }

    /// <summary>
    /// Binds the recycler's visible records to its grid objects slot by slot, reusing rows instead
    /// of creating new ones.
    /// </summary>
    public void RefreshRoomInfo()
    {
        int startPoint = this.RLRecycler.linkStartPoint;

        // A start point of -1 means nothing is visible. If the recycler also holds no records,
        // every row is destroyed.
        if (startPoint == -1)
        {
            if (this.RLRecycler.GetEntryLink() == 0)
            {
                this.ResetContents();
            }

            Debug.Log("GameLobbyRoomInfos:RefreshRoomInfo, #ERROR RLRecycler.linkStartPoint == -1");

            return;
        }

        int showEntry = this.RLRecycler.GetShowEntryLink();
        int objectEntry = this.RLRecycler.GetEntryGridObjects();

        int tnextCount = 0;

        // When fewer records are visible than there are grid objects, AutoRefreshGridObjects is
        // called; a positive return triggers a Reposition at the end. More visible records than
        // objects is logged and the refresh stops.
        if (showEntry != objectEntry)
        {
            if (showEntry < objectEntry)
            {
                tnextCount = this.RLRecycler.AutoRefreshGridObjects();
            }
            else if (showEntry > objectEntry)
            {
                Debug.Log("GameLobbyRoomInfos:RefreshRoomInfo, #ERROR showEntry=" + showEntry.ToString() +
                    ", objectEntry=" + objectEntry.ToString());

                return;
            }
        }

        // A pair is skipped when record i already points to grid object i, so unchanged rows are
        // not redrawn. A mismatch rebinds the object and redraws it in the current layout.
        for (int i = 0; i < showEntry; i++)
        {
            LinkRoomInfo lInfo = this.RLRecycler.GetRoomInfoOfShowIndex(i);
            GameObject gridObj = this.RLRecycler.GetGridObject(i);

            if (lInfo.linkObject != gridObj)
            {
                if (gridObj == null)
                {
                    Debug.Log("GameLobbyRoomInfos:RefreshRoomInfo, #ERROR gridObject == null");

                    return;
                }

                if (gPTBuffer.isGameCovua())
                {
                    this.ChangeObjectTypeB(gridObj, lInfo);
                }
                else if (gPTBuffer.GAMECODE == 34)
                {
                    this.ChangeObjectTypeC(gridObj, lInfo);
                }
                else
                {
                    this.ChangeObjectTypeA(gridObj, lInfo);
                }
            }
        }

        if (tnextCount > 0)
        {
            this.ugRoot.Reposition();
        }
    }

    /// <summary>
    /// Rebuilds the visible rows after a filter or order change; with no records it does nothing.
    /// All rows are destroyed first, so every record's link must be cleared below.
    /// </summary>
    public void ChangeOptionReSort()
    {
        int totalEntry = this.RLRecycler.GetEntryLink();

        if (totalEntry == 0)
        {
            return;
        }

        // all destroy game objects
        ResetContents();

        // 1. hidden all linkinfo, bEnable property changed
        for (int i = 0; i < totalEntry; i++)
        {
            // Each record is filtered again against the current options. It is hidden, unlinked
            // from its destroyed object and marked ready, so that AddRoomType draws it if it
            // becomes visible.
            LinkRoomInfo info = this.RLRecycler.GetLinkInfoOfIndex(i);

            if (info == null)
            {
                Debug.Log("GameLobbyRoomInfos:ChangeOptionReSort, #ERROR info == null");

                return;
            }

            if (gPTBuffer.GAMECODE == 34)
            {
                info.bEnable = GameLobbyOptionFilter.Instance.CanEnableRoomListExt(info.roomInfoExt);
            }
            else
            {
                info.bEnable = GameLobbyOptionFilter.Instance.CanEnableRoomList(info.roomInfo);
            }

            info.bShow = false;
            info.linkObject = null;
            info.bReadyUpdate = true;
        }

        // 2. search first find bEnable
        int entry = this.RLRecycler.ResetFindStartPoint();

        if (entry == -1)
        {
            return;
        }

        // 3. set start point
        LinkRoomInfo startInfo = this.RLRecycler.GetLinkInfoOfIndex(entry);
        // The first enabled record is shown without asking isShowArea; each later record is shown
        // only if isShowArea accepts it.
        startInfo.bShow = true;

        if (gPTBuffer.isGameCovua())
        {
            this.AddRoomTypeB(startInfo, false);
        }
        else if (gPTBuffer.GAMECODE == 34)
        {
            this.AddRoomTypeC(startInfo, false);
        }
        else
        {
            this.AddRoomTypeA(startInfo, false);
        }

        for (int i = entry + 1; i < totalEntry; i++)
        {
            LinkRoomInfo info = this.RLRecycler.GetLinkInfoOfIndex(i);

            info.bShow = this.RLRecycler.isShowArea(info);

            if (info.bShow == false)
            {
                continue;
            }

            if (gPTBuffer.isGameCovua())
            {
                this.AddRoomTypeB(info, false);
            }
            else if (gPTBuffer.GAMECODE == 34)
            {
                this.AddRoomTypeC(info, false);
            }
            else
            {
                this.AddRoomTypeA(info, false);
            }
        }

        // Rows are added with bReposition false, so the grid is laid out once here, and the scroll
        // bar goes back to 0.
        this.ugRoot.Reposition();

        this.usbBar.value = 0;
    }

    /// <summary>
    /// Reorders the records by room number in the chosen direction, then rebuilds the rows through
    /// ChangeOptionReSort so the grid follows the new order.
    /// </summary>
    public void SortTypeA_RoomNo(bool bToHigh)
    {
        if (bToHigh)
        {
            this.RLRecycler.SortRoomNoToHigh();
        }
        else
        {
            this.RLRecycler.SortRoomNoToLow();
        }

        this.ChangeOptionReSort();
    }

    /// <summary>
    /// Sorts by room number using the recycler's Ext sort, then rebuilds the rows through
    /// ChangeOptionReSort.
    /// </summary>
    public void SortTypeC_RoomNo(bool bToHigh)
    {
        if (bToHigh)
        {
            this.RLRecycler.SortRoomNoToHighExt();
        }
        else
        {
            this.RLRecycler.SortRoomNoToLowExt();
        }

        this.ChangeOptionReSort();
    }

    /// <summary>
    /// Sorts with SortSpeedToHigh or SortSpeedToLow, which have no Ext suffix, then rebuilds the
    /// rows.
    /// </summary>
    public void SortTypeC_Speed(bool bToHigh)
    {
        if (bToHigh)
        {
            this.RLRecycler.SortSpeedToHigh();
        }
        else
        {
            this.RLRecycler.SortSpeedToLow();
        }

        this.ChangeOptionReSort();
    }

    /// <summary>
    /// Sorts by table money on the A data and rebuilds the rows.
    /// </summary>
    public void SortTypeA_Ante(bool bToHigh)
    {
        if (bToHigh)
        {
            this.RLRecycler.SortTableMoneyToHigh();
        }
        else
        {
            this.RLRecycler.SortTableMoneyToLow();
        }

        this.ChangeOptionReSort();
    }

    /// <summary>
    /// Sorts by user count on the A data and rebuilds the rows.
    /// </summary>
    public void SortTypeA_User(bool bToHigh)
    {
        if (bToHigh)
        {
            this.RLRecycler.SortUserCountToHigh();
        }
        else
        {
            this.RLRecycler.SortUserCountToLow();
        }

        this.ChangeOptionReSort();
    }

    /// <summary>
    /// Sorts by table money with the recycler's Ext sort and rebuilds the rows.
    /// </summary>
    public void SortTypeC_Ante(bool bToHigh)
    {
        if (bToHigh)
        {
            this.RLRecycler.SortTableMoneyToHighExt();
        }
        else
        {
            this.RLRecycler.SortTableMoneyToLowExt();
        }

        this.ChangeOptionReSort();
    }

    /// <summary>
    /// Sorts by user count with the recycler's Ext sort and rebuilds the rows.
    /// </summary>
    public void SortTypeC_User(bool bToHigh)
    {
        if (bToHigh)
        {
            this.RLRecycler.SortUserCountToHighExt();
        }
        else
        {
            this.RLRecycler.SortUserCountToLowExt();
        }

        this.ChangeOptionReSort();
    }

    /// <summary>
    /// Returns the recycler's record count, whether or not the records are shown.
    /// </summary>
    public int GetEntryLink()
    {
        return this.RLRecycler.GetEntryLink();
    }

    /// <summary>
    /// Passes the recycler's record at this index straight through; range handling is left to the
    /// recycler.
    /// </summary>
    public LinkRoomInfo GetLinkInfoOfIndex(int index)
    {
        return this.RLRecycler.GetLinkInfoOfIndex(index);
    }
}
