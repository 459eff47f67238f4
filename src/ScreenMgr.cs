using UnityEngine;

/// <summary>
/// Single instance that lives across scenes. It letterboxes iOS cameras to 3:2 or 16:9 and
/// reapplies the stored resolution on Android.
/// </summary>
public class ScreenMgr : MonoBehaviour {
	public GameObject m_objBackScissor;
	public static ScreenMgr self = null;

	void Awake() {
		// A later copy destroys itself, so only the first instance keeps running.
		if(self) {
			Object.Destroy(this);
			Object.Destroy(gameObject);
			return;
		}
		else {
			self = this;
			Object.DontDestroyOnLoad(gameObject);
		}
		
		Application.targetFrameRate = 60;

		// 이 시점에서 Unity가 만든 scene의 resolution 이므로 이제 customize 하자.
		UpdateResolution();
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// scene이 불려질때 (client의 resolution이 바뀌었을 수 있고 Camera 다시 초기화 해줘야 한다.)
	void OnLevelWasLoaded(int level) {
		// 이 제어 코드는 최상위 ScreenMgr 객체만 무조건 갖도록 한다.
		if(self != this) return;

		// scene을 로드할 때마다 갱신한다.
		UpdateResolution();
	}
		
	// resolution을 조정하자
	void UpdateResolution() {
		if(gPTBuffer.isPlatformIOS() == true) {
			// We scale to other devices using viewports and clipping (black bars)
			Camera[] cameraList = Camera.allCameras;
			float targtetW = 3f, targetH = 2f;

			// Only these widths get 16:9; every other iOS width gets 3:2.
			if((Screen.width == 1136) || (Screen.width == 1334) || (Screen.width == 1920)) {
				targtetW = (float)16f;
				targetH = (float)9f;
			}

			float fTargetW = (float)Screen.width / targtetW;
			float fTargetH = (float)Screen.height / targetH;

			if(fTargetW > fTargetH) {
				// width 배경 이동 루틴
				float fMoveValue = (fTargetW - fTargetH) * 0.5f;
				fMoveValue /= fTargetW;
	       
				// Each camera's existing rect is squeezed into the middle band, keeping its
				// relative position.
				foreach(var cam in cameraList) {
					cam.rect = new Rect(
							((float)(Screen.width * fMoveValue) / (float)Screen.width) + (cam.rect.x * ( 1.0f - ( 2.0f * fMoveValue ) ) ), 
							cam.rect.y, 
							cam.rect.width * ( 1.0f -  2.0f * fMoveValue ), 
							cam.rect.height
					);
				}

				// 겹칠(?)모양의 background collor 만들어 주는 루틴
				GameObject goScScissorL = (GameObject)Instantiate(m_objBackScissor);
				// Bar cameras render no layers, so they draw only what their clear settings give.
				goScScissorL.camera.rect = new Rect(0f, 0f, (float)(Screen.width * fMoveValue) / (float)Screen.width, 1f);
				goScScissorL.camera.cullingMask = 0;
				GameObject goScScissorR = (GameObject)Instantiate(m_objBackScissor);
				goScScissorR.camera.rect = new Rect(((float)Screen.width - (float)(Screen.width * fMoveValue)) / (float)Screen.width, 0f, (float)(Screen.width * fMoveValue) / (float)Screen.width, 1f);
				goScScissorR.camera.cullingMask = 0;
			} else if(fTargetW < fTargetH) {
				// height 배경 이동
				float fMoveValue = (fTargetH - fTargetW) * 0.5f;
				fMoveValue /= fTargetH;
				foreach(var cam in cameraList) {
					cam.rect = new Rect(
							cam.rect.x,
							((float)(Screen.height * fMoveValue) / (float)Screen.height) + (cam.rect.y * ( 1.0f - ( 2.0f * fMoveValue ) ) ), 
							cam.rect.width, 
							cam.rect.height * ( 1.0f -  2.0f * fMoveValue )
					);
				}
				
				// 겹칠(?)모양의 background collor 만들어 주는 루틴
				GameObject goScScissorU = (GameObject)Instantiate(m_objBackScissor);
				goScScissorU.camera.rect = new Rect(0f, 0f, 1f, (float)(Screen.height * fMoveValue) / (float)Screen.height);
				goScScissorU.camera.cullingMask = 0;
				GameObject goScScissorD = (GameObject)Instantiate(m_objBackScissor);
				goScScissorD.camera.rect = new Rect(0f, ((float)(Screen.height - (Screen.height * fMoveValue))) / (float)Screen.height, 1f, (float)(Screen.height * fMoveValue) / (float)Screen.height);
				goScScissorD.camera.cullingMask = 0;
			} else {
			}
		} else if((gPTBuffer.isPlatformAndroid() == true)) {
			// Uses the resolution chosen in ScreenSet.Start.
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		}
	}
}
