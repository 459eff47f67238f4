/*
 * Shows one emoticon face on a balloon sprite for three seconds. On enable, the face grows from 90
 * to about 180 units and back in 0.1 scale steps every 0.02 seconds. It stays opaque until 2
 * seconds, fades out over the next second, then disables itself.
 */
using UnityEngine;


public class PanCEmo : MonoBehaviour {

#region CONTROL_MEM_VARS
	/// <summary>
	/// Selects the balloon sprite; SetGround uses "Balloon" followed by 2 + mode.
	/// </summary>
	public  int          mode                = 0                ;
	private UISprite    mGnd          = null              ;
	private UISprite    mFace         = null              ;

	private bool        activeMode    = false             ;
	private float       checkTick     = 0.0f              ;

	private float       frameTick     = 0.0f              ;
	private float       curScale      = 0.0f              ;
	private int         aniStep       = 0                 ;
	#endregion

	void Awake() {
		mGnd          = transform.FindChild( "EmoGnd"  ).GetComponent< UISprite >() ;
		mFace         = transform.FindChild( "EmoFace" ).GetComponent< UISprite >() ;
	}

	void Start() {
		EnableMessage( false, 1 ) ;
		SetGround() ;
	}

	public bool isActiveAni() { return activeMode ; }

	// Update is called once per frame
	void Update() {
		if ( activeMode == false ) {return;}

		checkTick += Time.deltaTime ;

		if ( aniStep > 0 ) {
			frameTick += Time.deltaTime ;
			if ( frameTick < 0.02f ) return ;
			frameTick = 0 ;
			if ( aniStep == 1 ) {
				// Each step changes the face size by 9 units, so growing and shrinking take about
				// ten steps each.
				if ( curScale < 2.0f ) curScale += 0.1f ;
				else aniStep = 2 ;
			}
			else {
				if ( curScale > 1.0f ) curScale -= 0.1f ;
				else aniStep = 0 ;
			}
			SetScaleRate( curScale ) ;
		}

		if ( checkTick < 2.0f ) return ;
		// Clamping makes the alpha, 3 - checkTick, reach exactly 0 on the frame the emoticon is
		// hidden.
		if ( checkTick > 3.0f ) checkTick = 3.0f ;

		SetBlend( 3.0f - checkTick ) ;

		if ( checkTick >= 3.0f ) {
			EnableMessage( false, 1 ) ;
		}
	}

	void SetBlend( float per ) {
		mGnd.color    = new Color( 1.0f, 1.0f,1.0f, per ) ;
		mFace.color   = new Color( 1.0f, 1.0f,1.0f, per ) ;
	}

	void SetScaleRate( float per ) {
		mFace.width   = (int)( 90 * per ) ;
		mFace.height  = (int)( 90 * per ) ;
	}

	void SetGround() {
		int	nxI	= 2 + mode ;
		mGnd.spriteName   = "Balloon" + nxI.ToString() ;
	}

	public void EnableMessage( bool onOff, int nID ) {
		if ( onOff == true ) {
			// IDs outside 1 to 20 fall back to 1.
			if ( nID < 1 || nID > 20 )
				nID = 1 ;
		
			mFace.spriteName          = "emoticon" + nID.ToString() ;
	
			checkTick = 0 ;
			SetBlend( 1.0f ) ;
	
			frameTick = 0 ;
			curScale  = 1.0f ;
			aniStep   = 1 ;
			SetScaleRate( curScale ) ;

		}
		else {
			// Disabling stops the scale animation; size and alpha are reset on the next enable.
			aniStep = 0 ;
		}
		
		activeMode        = onOff ;
		mGnd.enabled      = onOff ;
		mFace.enabled     = onOff ;
	}

	public void SetOptionGround( int sVec ) {
		mode = sVec ;
		SetGround() ;
	}
}
