/*
 * Shows a one-line banner message by playing an animation on this object. Awake records the
 * starting local position, and Start moves the banner to y 370 while keeping x and z. ShowMessage
 * stops any running animation, replaces the text, and chooses a clip based on the current scene,
 * the game code, the bHeight flag and the screen width.
 */
using UnityEngine;

public class PANEL_ScrollMessage : MonoBehaviour {

	public static PANEL_ScrollMessage Instance;
	public UILabel ulMessage;
	
	private bool isVisiable;
	private float[]	savePos;
	
	// Use this for initialization
	void Awake () 
	{
		Instance = this;
		// Stored as an array of x, y and z, which Start reads back.
		savePos = LogicHelper.ConvertToFloatArray(transform.localPosition);
	}
	
	void Start () 
	{		
		transform.localPosition = new Vector3(savePos[0], 370, savePos[2]);
	}

	public void ShowMessage(string msg, bool bHeight = false)
	{
		// Stopping first lets a new message restart the animation from the beginning.
		if(transform.animation.isPlaying)
		{
			transform.animation.Stop();
		}
		ulMessage.text = msg;
		
		// In the game scene, the BOTTING game code always uses its own clip, and bHeight is
		// ignored there.
		if(Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
		{
			switch (gPTBuffer.GAMECODE) 
			{
			case (int)GAME_ID.BOTTING:
				transform.animation.Play("ScrollMsgBanting");
				break;
				
			default:
				if (!bHeight) 
				{
					transform.animation.Play("ScrollMessageMain");
				} 
				else 
				{
					// iOS screens exactly 1136 pixels wide get a separate tall clip. Other tall
					// cases use "ScrollMessageHeight".
					if (gPTBuffer.isPlatformIOS() && Screen.width == 1136) 
					{
						transform.animation.Play("ScrollMessageHeight1136");
					} 
					else 
					{
						transform.animation.Play("ScrollMessageHeight");
					}
				}
				break;
			}
		}
		else
		{
			if (!bHeight) 
			{
				transform.animation.Play("ScrollMessageMain");
			} 
			else 
			{
				if (gPTBuffer.isPlatformIOS() && Screen.width == 1136) 
				{
					transform.animation.Play("ScrollMessageHeight1136");
				} 
				else 
				{
					transform.animation.Play("ScrollMessageHeight");
				}
			}
		}
	}
}
