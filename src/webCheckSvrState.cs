/*
 * Asks the config server for the service state when the scene starts. If the reply reports a
 * nonzero state, it hides the loading window and shows the server's message as a quit-type notice.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class webCheckSvrState : MonoBehaviour
{
	public int		serverState=1;
	public string	serverMsg=string.Empty;

	void Start()
	{
		// The check runs only when the last scene was the game scene, help, lobby or login.
		if(gPTBuffer.LastSceneName().Equals(gPTBuffer.GameSceneName) || gPTBuffer.LastSceneName().Equals("SCHelp")
		  || gPTBuffer.LastSceneName().Equals("SCGameLobby") || gPTBuffer.LastSceneName().Equals("SCLogin") )
		{
			StopCoroutine("OnStateCallback"); 
			StartCoroutine(OnStateCallback());		
		}
	}

	public IEnumerator OnStateCallback()
	{
		string url = string.Empty;
		// The format string has no placeholders, so the URL is ConfigURL plus the debug query.
		url = string.Format(gPTBuffer.ConfigURL + "?debug="+gPTBuffer.ConnectionTarget);


		Debug.Log (url);

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);
		yield return www;

		if ( www.error == null)
		{
			Debug.Log (www.text);
			
			string result = www.text; // 결과 문자열
			string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token1 = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			result = token1 [1];

			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			szMsg1 = result.Replace( "\n", string.Empty );
			szMsg2 = szMsg1.Replace ("\r", string.Empty);
			string[] token = szMsg2.Split('|');

			int nCode = 100;
			if(token.Length > 0)
			{
				nCode = token[0][0];
			}
			// The first character's code must be a decimal digit (48 to 57) before the number and
			// message are read. Otherwise serverState keeps its default of 1 and nothing is shown.
			if(nCode >= 48 && nCode <= 57 && token.Length > 0)
			{
				serverState = int.Parse(token[0]);
				serverMsg = token[1];
				if(serverState != 0)
				{
					PANLoading.Instance.EnableWindow( false );
					PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.QUIT);
					PANMsgBox.Instance.MessageBox( string.Empty, serverMsg );
				}
			}
		}
	} 
}
