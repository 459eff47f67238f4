/*
 * Moves a trailer effect to follow the held left mouse button. Awake works out scale factors
 * between actual screen pixels and the ScreenSet resolution. Update applies them to the mouse
 * position.
 */
using UnityEngine;

public class GameLobbyEffectTrailer : MonoBehaviour 
{
	public 	Transform 
		trTrailer;
	
	private float _fAdjTrailX;
	private float _fAdjTrailY;
	private float halfSizeWidth;
	private float halfSizeHeight;
	
	void Awake()
	{
		_fAdjTrailX = (float)ScreenSet.nUserScreenSetX / Screen.width;
		_fAdjTrailY = (float)ScreenSet.nUserScreenSetY / Screen.height;
		
		halfSizeWidth = ScreenSet.nUserScreenSetX / 2.0f;
		halfSizeHeight = ScreenSet.nUserScreenSetY / 2.0f;
	}

	void Start ()
	{
		if (trTrailer == null)
		{
			Debug.Log("GameLobbyEffectTrailer:Start, #ERROR trTrailer == null");
		}
	}
	
	void Update ()
	{
		if (Input.GetMouseButton(0) == true)
		{
			if (trTrailer != null)
			{
				// Scaled x and y are shifted by half the ScreenSet size so the screen centre maps
				// to 0. For example, with ScreenSet 1280 and Screen.width 640, mouse x 320 gives
				// 320*2-640 = 0. Z is fixed at -60.
				trTrailer.localPosition = new Vector3(Input.mousePosition.x * _fAdjTrailX - halfSizeWidth, Input.mousePosition.y * _fAdjTrailY - halfSizeHeight, -60.0f);
			}
		}
	}
}
