/*
 * Chooses the screen size for each platform at startup. Android gets 960x640, or 480x320 when the
 * high-resolution option is 0, applied full screen. On iOS and web the current screen size is
 * stored instead. The static fields keep the result for other code. It also disables sleep, resets
 * webServerSet.runCount, and loads the SCLogin scene once more than half a second has passed.
 */
using UnityEngine;

public class ScreenSet : MonoBehaviour {
	public static int nUserScreenSetX = 960;
	public static int nUserScreenSetY = 640;
	float fScreenSetDelay = 0;

	void Start() {
		if(gPTBuffer.isPlatformAndroid() == true) {
			if(Config.getInt(CONFIGIDX.OPTION_HIGHRES) == 0) {
				nUserScreenSetX = 480;
				nUserScreenSetY = 320;
			}
			Screen.SetResolution(nUserScreenSetX, nUserScreenSetY, true);
		} else if(gPTBuffer.isPlatformIOS() == true) {
			nUserScreenSetX = Screen.width;
			nUserScreenSetY = Screen.height;
		} else if((gPTBuffer.isPlatformWeb() == true)) {
			nUserScreenSetX = Screen.width;
			nUserScreenSetY = Screen.height;
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		webServerSet.runCount = 0;
	}

	void Update() {
		fScreenSetDelay += Time.deltaTime;
		if(fScreenSetDelay > (0.5f)) {	// 0.5
			Application.LoadLevel("SCLogin");
		}
	}
}
