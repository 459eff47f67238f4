/*
 * Animates a safe icon while the X key is held: Update tracks the key state, and a self-restarting
 * coroutine advances the sprite every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SafeAni : MonoBehaviour
{
	UISprite Safe;
	bool bSafe;

	// Use this for initialization
	void Start ()
	{
		// The coroutine waits 0.1 seconds before touching Safe, so the assignment below is done
		// before first use.
		StartCoroutine (SetSafeAnimation (1, 6));
		
		Safe = GetComponent<UISprite> ();
	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.X)) {
			bSafe = true;
		} else if (Input.GetKeyUp (KeyCode.X)) {
			bSafe = false;
		}
	}
		
	private IEnumerator SetSafeAnimation (int SafenameNum, int SafeMax)
	{
		yield return new WaitForSeconds (0.1f);
		
		if (bSafe == true) {
			Safe.spriteName = "icon_safe" + SafenameNum;
			SafenameNum++;
			// After icon_safe6 the frame wraps back to 1.
			if (SafenameNum > 6) {
				SafenameNum = 1;
			}
			
			
		} else {
			Safe.spriteName = "i_Safe";
			SafenameNum = 1;
		}
		
		// Each step starts a new coroutine with the next frame number, which keeps the loop
		// running.
		StartCoroutine (SetSafeAnimation (SafenameNum, SafeMax));
	}
}
