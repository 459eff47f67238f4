/*
 * Shows one chat row; SetMsg writes its text into the mMSG label.
 */
using UnityEngine;

public class IvChatMsg_Lobby : MonoBehaviour
{
	public UILabel mMSG;

	private void Awake()
	{
	}
	
	public void SetMsg(string msg)
	{
		mMSG.text = msg;
	}	
}
