/*
 * Shows or hides this page indicator's check mark.
 */
using UnityEngine;

public class NewsPagePosItem : MonoBehaviour {

	public UISprite	usCheck;
	
	public void EnableCheck(bool onOff) {
		Debug.Log("NewsPagePosItem:EnableCheck, onOff="+ onOff.ToString());
		usCheck.enabled = onOff;
	}
}
