/*
 * Lobby chat window with two message lists: the mini list in objGrid, tracked by IvMsgs and
 * countListMsg, and the main list in objGridMain, tracked by IvMsgsMain and countListMsgMain.
 * AddListMsg prefixes the sender id and passes the text to CreateListSetMsg, which splits it into
 * rows made from the pfIvMsg prefab. It then repositions that grid and moves its SpringPanel so
 * the newest rows come into view. Each list is capped at listMsgMax rows by dropping the oldest.
 * OnSubmit sends typed text through GameLobbySocketProcess and hides P_Chat.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 로비인게임 - 채팅창 처리
/// </summary>
public class Panel_Chat_Lobby : MonoBehaviour
{
	public static Panel_Chat_Lobby Instance;
	
	public GameObject	pfIvMsg;
	
	public UISlicedSprite		sprInputBackImg;					// 인풋 백판
	public UIInput 				mInput; 					// 입력창
	public UIPanel 				mExtWinPanel; 				// 확장창
	public UISlicedSprite 		mExtWinGnd; 				// 확장창 배경판
	
	public GameObject 	objGrid;
	public UIGrid 		msgGrid;
	
	public GameObject 	objGridMain;
	public UIGrid 		msgGridMain;
	
	private uint 		activeMode;
	private float 		fadeTick;
	public GameObject mCover; // 메시지 전체 터치 쿨관용 ..
	
	private float				scrollY;
	private List<GameObject>	IvMsgs;									// 메시지 리스트
	private List<GameObject>	IvMsgsMain;								// 메시지 리스트
	private int extWinMode;
	private int countListMsg;
	private int countListMsgMain;
	
	private string priID;
	public SpringPanel uSping;
	public SpringPanel uSpingMain;
	
	/// <summary>
	/// Row cap per list; adding the 41st row destroys the oldest one.
	/// </summary>
	private int listMsgMax = 40;
	
	public UIPanel P_Chat;

	
	private void Awake()
	{		
		Instance = this;
		
		IvMsgs = new List<GameObject>();
		IvMsgsMain = new List<GameObject>();
	}
	
	private void Start()
	{
		ResetContents();
		SetText();
	}
	
	void ResetContents()
	{
		EnableExtWindow(false);
	}
	
	/// <summary>
	/// 텍스트 초기 설정
	/// </summary>
	private void 		SetText()
	{		
		mInput.label.text = LTEXTMSG.get(LTEXTMSGIDX.MSG_INPUT);	
	}

	/// <summary>
	/// Turning the window on rescrolls both lists to their newest rows.
	/// </summary>
	private void EnableExtWindow(bool onOff)
	{
		if(onOff)
		{
			extWinMode = 1;			
		}
		else
		{
			extWinMode = 0;			
		}
		
		if(onOff)
		{
			UpdateListScroll();
			UpdateListScrollMain();
		}
	}
	
	public void SetPrimaryID(string id)
	{
		priID = id;
	}
	
	/// <summary>
	/// The mini list scrolls only past 2 rows, by 23 units per extra row: with 5 rows the target y
	/// is scrollY + 69, while x and z are copied from mExtWinPanel.
	/// </summary>
	public void UpdateListScroll()
	{
		if(countListMsg <= 2)
			return;
		
		float x = mExtWinPanel.transform.localPosition.x;
		float z = mExtWinPanel.transform.localPosition.z;
		
		uSping.target = new Vector3(x, scrollY + ((countListMsg - 2) * 23), z);
		
		uSping.enabled = true;
		
	}
	
	/// <summary>
	/// Same as UpdateListScroll, but for the main list with room for 18 rows: 20 rows give scrollY
	/// + 46.
	/// </summary>
	public void UpdateListScrollMain()
	{
		if(countListMsgMain <= 18)
			return;
		
		float x = mExtWinPanel.transform.localPosition.x;
		float z = mExtWinPanel.transform.localPosition.z;
		
		uSpingMain.target = new Vector3(x, scrollY + ((countListMsgMain - 18) * 23), z);
		
		uSpingMain.enabled = true;
		
	}
	
	/// <summary>
	/// 받아온 msg를 list에 등록시킨다
	/// </summary>
	private void CreateListSetMsg(string msg, bool bMiniChat = false)
	{
		// Builds the row one character at a time and measures the label after each one. When the
		// width reaches 1000, the label falls back to the text before that character and the row
		// is committed. The rest of the message, from that character on, goes to a recursive call
		// as a new row. In a message without newlines, if the 58th character pushes the width to
		// 1003, this row keeps 57 characters and the next row starts with the 58th. Newlines
		// become spaces and trigger no measurement.
		if(!bMiniChat)
		{
		
			GameObject objMsg;
			IvChatMsg_Lobby objIvMsg;
			
			string beforeMsg = string.Empty;
			string beforeMsgBox = string.Empty;
		
			objMsg = NGUITools.AddChild(objGridMain.gameObject, pfIvMsg);
			
			objIvMsg = (IvChatMsg_Lobby) objMsg.GetComponent("IvChatMsg_Lobby");	
		
			objIvMsg.mMSG.text = string.Empty;
				
			for(int i=0 ; i<msg.Length ; i++)
			{
				if( msg[i].Equals('\n') )
				{
					beforeMsg = beforeMsg + " ";
				}
				else
				{
					beforeMsg = beforeMsg + msg[i];
					objIvMsg.mMSG.text = beforeMsg;
				
					objIvMsg.mMSG.AssumeNaturalSize();
					
					if(objIvMsg.mMSG.width >= 1000)
					{
						objIvMsg.mMSG.text = beforeMsgBox;
						
						IvMsgsMain.Add(objMsg);
						countListMsgMain++;
				
						if(countListMsgMain > listMsgMax)
							DeleteListMsgMain();
								
						beforeMsg = string.Empty;		
						
						for(int j=i ; j<msg.Length ; j++)
						{
							beforeMsg = beforeMsg + msg[j];
						}
				
						CreateListSetMsg(beforeMsg, bMiniChat);
						return; // 자신을 제거해준다
					}
					
					beforeMsgBox = beforeMsg;
				}
			}
			
			if(objMsg == null)
				return;
	
			// Commits the last, or only, row and enforces the cap.
			IvMsgsMain.Add(objMsg);
			countListMsgMain++;
		
			if(countListMsgMain > listMsgMax)
				DeleteListMsgMain();
		}
		else
		{
		
			GameObject objMsg;
			IvChatMsg_Lobby objIvMsg;
		
			string beforeMsg = string.Empty;
			string beforeMsgBox = string.Empty;
			
			// Mini-chat rows go to objGrid and have their BoxCollider disabled, so they ignore
			// touches; otherwise this branch wraps and caps exactly like the main one.
			objMsg = NGUITools.AddChild(objGrid.gameObject, pfIvMsg);
			
			// 클릭 방어 컬라이더
			objMsg.GetComponent<BoxCollider>().enabled = false;
			
			objIvMsg = (IvChatMsg_Lobby) objMsg.GetComponent("IvChatMsg_Lobby");	
		
			objIvMsg.mMSG.text = string.Empty;
				
			for(int i=0 ; i<msg.Length ; i++)
			{
				if( msg[i].Equals('\n') )
				{
					beforeMsg = beforeMsg + " ";
				}
				else
				{
					beforeMsg = beforeMsg + msg[i];
					objIvMsg.mMSG.text = beforeMsg;
				
					objIvMsg.mMSG.AssumeNaturalSize();
					
					if(objIvMsg.mMSG.width >= 1000)
					{
						objIvMsg.mMSG.text = beforeMsgBox;
						
						IvMsgs.Add(objMsg);
						countListMsg++;
				
						if(countListMsg > listMsgMax)
							DeleteListMsg();
								
						beforeMsg = string.Empty;		
						
						for(int j=i ; j<msg.Length ; j++)
						{
							beforeMsg = beforeMsg + msg[j];
						}
				
						CreateListSetMsg(beforeMsg, bMiniChat);
						return; // 자신을 제거해준다
					}
					
					beforeMsgBox = beforeMsg;
				}
			}
			
			if(objMsg == null)
				return;
	
			IvMsgs.Add(objMsg);
			countListMsg++;
		
			if(countListMsg > listMsgMax)
				DeleteListMsg();
		}
	}
	
	/// <summary>
	/// 메시지 아이디를 등록한 후
	/// 메시지 리스트를 추가시킨다
	/// </summary>
	public void AddListMsg(string id, string msg, bool bMiniChat = false)
	{
		// The row text reads "[id] message", and bMiniChat picks the list.
		string send = "[" + id + "] " + msg;

		CreateListSetMsg(send, bMiniChat);
		
		// Each call repositions and rescrolls only the list that received the text.
		if(bMiniChat)
		{
			msgGrid.Reposition();
			UpdateListScroll();
		}
		else
		{
			msgGridMain.Reposition();
			UpdateListScrollMain();
		}
	}
	
	/// <summary>
	/// 메세지 리스트 삭제
	/// </summary>
	public void DeleteListMsg()
	{
		if(IvMsgs.Count == 0)
			return;
		
		// Always removes the oldest row, at index 0; DestroyImmediate removes it within this call,
		// so the Reposition below lays out only the remaining rows.
		GameObject one = IvMsgs[0];
		
		// 초기화
		DestroyImmediate(one.gameObject);
	
		IvMsgs.Remove(one);
		countListMsg--;

		msgGrid.Reposition();
	}
	
	/// <summary>
	/// 메세지 리스트 삭제
	/// </summary>
	public void DeleteListMsgMain()
	{
		if(IvMsgsMain.Count == 0)
			return;
		
		GameObject one = IvMsgsMain[0];
		
		// 초기화
		DestroyImmediate(one.gameObject);
	
		IvMsgsMain.Remove(one);
		countListMsgMain--;

		msgGridMain.Reposition();
	}
	
	/// <summary>
	/// 메시지 리스트 초기화
	/// </summary>
	public void ResetListMsgMain()
	{
		// Destroys every row of the main list and zeroes its counter, leaving the grid empty.
		for(int i = 0; i < IvMsgsMain.Count; i++)
		{
			GameObject one = IvMsgsMain[i];
			
			// 초기화
			DestroyImmediate(one.gameObject);

		}		
		
		IvMsgsMain.Clear();

		IvMsgsMain = new List<GameObject>();

		countListMsgMain = 0;
		msgGridMain.Reposition();
		
	}
	
	/// <summary>
	/// 메시지 리스트 초기화
	/// </summary>
	public void ResetListMsg()
	{
		for(int i = 0; i < IvMsgs.Count; i++)
		{
			GameObject one = IvMsgs[i];
			
			// 초기화
			DestroyImmediate(one.gameObject);

		}		
		
		IvMsgs.Clear();

		IvMsgs = new List<GameObject>();

		countListMsg = 0;
		msgGrid.Reposition();
		
	}
	
	/// <summary>
	/// 입력 해제시 (해당 메시지 전송)
	/// </summary>
	public void OnSubmit()
	{
		string message = mInput.value;
		
		//inputbox 초기화 시킨다.
		int spaceCount = 0;
		for(int i=0; i<message.Length; i++)
		{	
			// 32 is an ASCII space; a message made
			// only of spaces, including an empty one, is cleared without sending.
			if(message[i] == 32)
			{
				spaceCount++;
			}
		}
		
		if(spaceCount==message.Length)
		{
			mInput.value = string.Empty;
			return;
		}
		
		if(message.Length > 0) 
		{
			Debug.Log("> UIInput receiver : " + message);
			
			// Only the raw text is sent; nothing is added to either list here.
			GameLobbySocketProcess.Instance.Req_Chat(message);
		}
		
		mInput.value = string.Empty;
	
		// 채팅창 꺼준다
		P_Chat.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 채팅창 취소 버튼
	/// </summary>
	public void OnChatCancel()
	{
		// Hides the panel and drops the typed text without sending it.
		P_Chat.gameObject.SetActive(false);
		mInput.value = string.Empty;
	}
	
	/// <summary>
	/// 채팅 버튼
	/// </summary>
	public void OnChat()
	{		
		// Both grids are repositioned whenever the panel is shown.
		P_Chat.gameObject.SetActive(true);
		
		msgGrid.Reposition();
		msgGridMain.Reposition();
	}
}
