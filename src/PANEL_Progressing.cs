/*
 * A modal progress panel with a title and a message. EnableWindow(title, msg) shows the panel
 * first and then sets both texts, and EnableWindow(false) hides it again.
 */
using UnityEngine;

public class PANEL_Progressing : MonoBehaviour {
	public static PANEL_Progressing		Instance;
	
	public UILabel 	ulTitle = null;
	public UILabel 	ulMessage = null;
	public UISprite sprWScreen = null;
	public UISprite uslGnd = null;
	
	private bool	isVisiable = false;
	private float[] gndSize;
	
	void Awake(){ 
		Instance = this;
		// The background sprite's starting scale is stored as a float array on wake-up.
		gndSize = LogicHelper.ConvertToFloatArray(uslGnd.transform.localScale);
	}

	void Start(){ 
		EnableWindow(false);		
	}
	
	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	void SetMessage( string title, string msg){
		ulTitle.text = title;
		ulMessage.text = msg;
		int lineCount = ulMessage.maxLineCount;
		if(lineCount < 2){
			lineCount = 1;
		}
	}
	
	public void EnableWindow( string title, string msg ){
		EnableWindow( true );
		SetMessage( title, msg );
	}
		
	public void EnableWindow( bool onOff ){
		// When shown, the panel sits at z -40 with depth 300 and its backdrop fades in from alpha
		// 0; when hidden, it sits at z 10 with depth -100.
		if(onOff == true){
			this.transform.localPosition = new Vector3(0,0,-40);
			SetBlendWallScreen(0);
			this.gameObject.GetComponent<UIPanel>().depth = 300;
			
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen,30, 0, .7f);
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else{
			this.transform.localPosition = new Vector3(0,0, 10);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
			
		}
		
		this.gameObject.SetActive( onOff );
		isVisiable = onOff;
	}
	
	public bool isEnable(){ return this.isVisiable; }
}
