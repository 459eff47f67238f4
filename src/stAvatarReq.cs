/*
 * Holds no logic. Its public fields group one avatar request's target UITexture and parent object,
 * size, mode and state flags, error code, retry count, and an event target object with a
 * method-name string.
 */
using UnityEngine;

public class stAvatarReq
{
	public int					actionMode;
	public int					ACCESS_MODE;
	public bool					isMain;
	public bool					isPhoto;
	public bool					isRefresh;
	public float				delayCheck;

	public bool					isDownloading;

	public string				name;
	public GameObject			objParent;
	public UITexture			uTex;

	public float				width;
	public float				height;
	public bool					bReady;
	public bool					bEnabled;
	public bool					bDirectUrl;

	public int					MAN_WOMAN;
	public bool					isCompleted;
	public int					errorCode;
	public int					retryCount;
	public GameObject			eventTarget;
	public string				eventFunc;
	public bool					bBreakProcess;
}
