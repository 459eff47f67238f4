/*
 * Fetches an invite message text from a web endpoint for a given message kind. It exposes the text
 * through szSuccessMsg, with getMsgOK set to 1 on success or 0 on failure. Callers poll msgEnd;
 * msgStart and msgEnd are set but never cleared here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class webInviteMsg : MonoBehaviour
{
	public static webInviteMsg Instance;
	public bool			msgStart;
	public bool			msgEnd;
	public int			getMsgOK;
	public string		szSuccessMsg = string.Empty;

	public WEB_MSG		_eMsg = WEB_MSG.SMS;

	void Awake ()
	{
		Instance = this;
	}

	public void Get_InviteMsg( WEB_MSG eWebMsg )
	{
		_eMsg = eWebMsg;
		StartCoroutine(OnInviteMsgCallback(eWebMsg));
	}

	public IEnumerator OnInviteMsgCallback( WEB_MSG eWebMsg )
	{
		msgStart = true;

		// askno is the integer value of the enum member.
		string url = string.Format( webServerSet.Instance.Get_Url(WEBURL.REQ_INVITE_MSG) + "?gcode={0}&askno={1}", gPTBuffer.GetGameCode(), ((int)eWebMsg).ToString() );

		Debug.Log (url);

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);
		yield return www;
		
		if ( www.error != null)
		{
			Debug.Log ("OnMsgCallback : www.error != null");
			Debug.Log (www.error);

			getMsgOK = 0;
		}
		else
		{
			Debug.Log (www.text);

			string result = www.text;
			Debug.Log ("webInviteMsg : " + result);
			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			string szMsg3 = string.Empty;
			szMsg1 = result.Replace( "\n", string.Empty );
			szMsg2 = szMsg1.Replace ("\r", string.Empty);
			szMsg3 = szMsg2.Replace ("\t", string.Empty);
			//<BODY>이벤트</BODY>
			string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token = szMsg3.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			// The payload is the piece after the opening body tag, and there must be some text
			// before that tag. A reply of only <BODY>text</BODY> yields one piece and counts as
			// failure.
			if(token.Length > 1)
			{
				string szMsg = token[1].Trim();
				szSuccessMsg = szMsg;
				Debug.Log (szMsg);
				getMsgOK = 1;
			}
			else
			{
				getMsgOK = 0;
				Debug.Log ("web error");
			}

		}
		
		msgEnd = true;
	}
	
}
