/*
 * Shows a speech-bubble box of up to five text lines that hides itself four seconds after it is
 * enabled or last given text. AddMsg splits each message into lines no wider than 250 label units
 * and tracks the widest line. While the box is active, ResizeBox uses those lines and that width
 * to size the border sprites and the pointer, then shifts the panel relative to its stored origin.
 * The child label doubles as a measuring tool: text is written to it, its natural width is read,
 * and only then is the final joined text written. EnableBox(true) must come before AddMsg, because
 * only an active box is resized and relabeled.
 */
using UnityEngine;
using System.Collections.Generic;



public class PanCBox : MonoBehaviour {

#region CONTROL_MEM_VARS
	/// <summary>
	/// Pointer height used by ResizeBox: 0 puts it near the top edge, 2 near the bottom, and any
	/// other value centres it; -1 also hides it (see SetStepPoint).
	/// </summary>
	public  int         stepPoint             = 0                 ;

	/// <summary>
	/// True puts the pointer outside the left edge and leaves the panel at its origin; false puts
	/// it on the right and shifts the panel left by the frame width.
	/// </summary>
	public  bool        leftPoint             = true              ;
	/// <summary>
	/// When false, ResizeBox raises the panel 17 units for each line after the first, which largely
	/// cancels the box's roughly 18.8-unit downward growth per line.
	/// </summary>
	public  bool        downScale             = true              ;

	private UISprite    BoxGnd          = null              ;
	private UISprite    BoxUp           = null              ;
	private UISprite    BoxDown         = null              ;
	private UISprite    BoxRight        = null              ;
	private UISprite    BoxLeft         = null              ;
	private UISprite    BoxCo1          = null              ;
	private UISprite    BoxCo2          = null              ;
	private UISprite    BoxCo3          = null              ;
	private UISprite    BoxCo4          = null              ;
	private UISprite    BoxPoint        = null              ;
	
	private UILabel     uLabel          = null              ;
	private UIFont      uFont           = null              ;

	private const int   maxLimitChar = 36                    ;

	/// <summary>
	/// Widest line in label units; ResetMsg restores it to 60, every AddMsg pass recomputes it, and
	/// ResizeBox turns it into the frame width.
	/// </summary>
	private int         maxWidth                = 60                ;
	private float       cutLimitRelativeWidth   = 17.0f             ;
	
	private UIPanel     uMain           = null              ;
	/// <summary>
	/// True from EnableBox(true) until the timeout; it gates both Update's countdown and AddMsg's
	/// resize.
	/// </summary>
	private bool        activeMode      = false             ;
	/// <summary>
	/// Seconds left before Update hides the box; set to 4 by EnableBox(true) and again by each
	/// AddMsg on an active box.
	/// </summary>
	private float       runTickDelay    = 0.0f              ;
	/// <summary>
	/// Displayed lines, oldest first; AddMsg never lets it exceed five.
	/// </summary>
	private List<string>     showMsg         = null              ;

	/// <summary>
	/// Base panel position. TransPanel always offsets from this, so repeated resizes do not
	/// accumulate; it is captured in Awake and can be replaced through SetLocalPosition.
	/// </summary>
	private float        orgX           = 0.0f              ;
	private float        orgY           = 0.0f              ;
	private float        orgZ           = 0.0f              ;

	#endregion

	/// <summary>
	/// Children are looked up by fixed names, so the prefab must contain each one; the origin is
	/// read before any TransPanel call moves the panel.
	/// </summary>
	void Awake() {
		uMain           = this.GetComponent< UIPanel   >()   ;
		BoxGnd          = transform.FindChild( "BoxGnd"  ).GetComponent< UISprite >() ;
		BoxUp           = transform.FindChild( "BoxUp"   ).GetComponent< UISprite >() ;
		BoxDown         = transform.FindChild( "BoxDown" ).GetComponent< UISprite >() ;
		BoxRight        = transform.FindChild( "BoxRight").GetComponent< UISprite >() ;
		BoxLeft         = transform.FindChild( "BoxLeft" ).GetComponent< UISprite >() ;
		BoxCo1          = transform.FindChild( "BoxCo1"  ).GetComponent< UISprite >() ;
		BoxCo2          = transform.FindChild( "BoxCo2"  ).GetComponent< UISprite >() ;
		BoxCo3          = transform.FindChild( "BoxCo3"  ).GetComponent< UISprite >() ;
		BoxCo4          = transform.FindChild( "BoxCo4"  ).GetComponent< UISprite >() ;
		BoxPoint        = transform.FindChild( "BoxPoint").GetComponent< UISprite >() ;

		uLabel          = transform.FindChild( "Label" ).GetComponent< UILabel >()    ;

		showMsg         = new List< string >()                                        ;
		                  ResetMsg()                                                  ;

		orgX = uMain.transform.localPosition.x ;
		orgY = uMain.transform.localPosition.y ;
		orgZ = uMain.transform.localPosition.z ;

	}

	void Start() {
		uFont           = uLabel.bitmapFont         ;
		// Hidden only after Awake has cached its references, so the box stays invisible until
		// EnableBox(true).
		gameObject.SetActive( false )               ;

		SetPointVector( leftPoint )                 ;
	}

	// Update is called once per frame
	void Update() {
		if ( activeMode == false ) return ;

		// Counts down only while active; at zero the box hides, and its lines are cleared the next
		// time it is enabled.
		runTickDelay -= Time.deltaTime ;
		if ( runTickDelay > 0.0f ) return ;

		EnableBox( false ) ;
	}

	/// <summary>
	/// Blanks the label, empties the line list and restores the 60-unit minimum width.
	/// </summary>
	void ResetMsg() {
		uLabel.text = " "                       ;
		for ( int i=0; i<showMsg.Count; i++ ) {
			string	str	= showMsg[ i ] ;
			showMsg.Remove( str ) ;
		}
		showMsg.Clear()         ;
		showMsg = new List< string >() ;

		maxWidth = 60 ;
	}

	void ShiftUpLine() {
		// Drops the oldest line; an empty list is left as is.
		if ( showMsg.Count == 0 ) return ;
	
		string	str	= showMsg[ 0 ] ;
		showMsg.Remove( str ) ;
	}

	int  GetMaxWidth() {
		return maxWidth ;
	}

	void ResizeBox() {
		float baseX  = 0.0f ;
		float baseY  = 0.0f ;

		// Frame width is maxWidth scaled by 13/17, so the 60-unit minimum gives about 45.9; height
		// starts at 30 for a single line.
		float sx = GetMaxWidth() ;
		float sy = 30.0f ;

		float rel = sx / 17.0f ;
		sx = rel * 13.0f ;

		// Centring the frame at half its width puts its left edge at x = 0.
		baseX = baseX + sx / 2.0f ;

		int showLineCount = showMsg.Count ;
		if ( showLineCount > 5 ) showLineCount = 5 ;

		// Each line after the first adds 35 * 0.7 / 30 * 23, about 18.8 units. With three lines sy
		// is about 67.6 and the centre drops by half the extra, so the top edge stays at y = 15
		// and the box grows downward.
		if ( showLineCount > 1 ) {
			float ssy = ( showLineCount - 1 ) * 35 * 0.7f ;
			ssy /= 30 ;
			ssy *= 23 ;
			sy += ssy ;

			baseY = baseY - ssy / 2.0f ;
		}

		Debug.Log( "uLabel.height = " + uLabel.height + "   sx =" + sx ) ;

		// The background is 10 wider and 15 taller than the frame, the four edge strips are 22
		// thick and centred on the frame edges, and each corner sprite sits one unit beyond its
		// corner.
		BoxGnd.width                     = (int)sx + 10 ;
		BoxGnd.height                    = (int)sy + 15 ;
		BoxGnd.transform.localPosition   = new Vector3( baseX, baseY, 0 ) ;

		BoxUp.width                      = (int)sx ;
		BoxUp.height                     = 22 ;
		BoxUp.transform.localPosition    = new Vector3( baseX, baseY + sy / 2.0f, 0 ) ;

		BoxDown.width                    = (int)sx ;
		BoxDown.height                   = 22 ;
		BoxDown.transform.localPosition  = new Vector3( baseX, baseY - sy / 2.0f, 0 ) ;

		BoxRight.width                   = 22 ;
		BoxRight.height                  = (int)sy ;
		BoxRight.transform.localPosition = new Vector3( baseX + sx / 2.0f, baseY, 0 ) ;

		BoxLeft.width                    = 22 ;
		BoxLeft.height                   = (int)sy ;
		BoxLeft.transform.localPosition  = new Vector3( baseX - sx / 2.0f, baseY, 0 ) ;

		// CO1
		BoxCo1.transform.localPosition   = new Vector3( baseX - sx / 2.0f - 1, baseY + sy / 2.0f + 1, 0 ) ;
		// CO2
		BoxCo2.transform.localPosition   = new Vector3( baseX + sx / 2.0f + 1, baseY + sy / 2.0f + 1, 0 ) ;
		// CO3
		BoxCo3.transform.localPosition   = new Vector3( baseX + sx / 2.0f + 1, baseY - sy / 2.0f - 1, 0 ) ;
		// CO4
		BoxCo4.transform.localPosition   = new Vector3( baseX - sx / 2.0f - 1, baseY - sy / 2.0f - 1, 0 ) ;

		float posPX            = 0.0f ;
		float posPY            = baseY ;

		// The pointer sits 14 units past the chosen side edge.
		if ( leftPoint==true ) {
			posPX = baseX - ( sx / 2.0f + 10 + 4 ) ;
		}
		else {
			posPX = baseX + ( sx / 2.0f + 10 + 4 ) ;
		}

		// stepPoint 0 places the pointer 20 below the top edge, 2 places it 20 above the bottom,
		// and any other value leaves it at the vertical centre.
		if ( stepPoint==0 ) {
			posPY = baseY + sy / 2.0f - 20 ;
		}
		else if ( stepPoint==2 ) {
			posPY = baseY - sy / 2.0f + 20 ;
		}

		BoxPoint.transform.localPosition = new Vector3( posPX, posPY, 0 ) ;

		float nxMaxX = 0 ;
		float nxMaxY = 0 ;

		// A right-side pointer moves the panel left by the whole frame width, so the box ends at
		// the origin instead of starting there.
		if ( leftPoint == false ) nxMaxX = -sx ;
		if ( downScale == false ) nxMaxY = ( showLineCount-1 ) * 17 ;

		TransPanel( nxMaxX, nxMaxY ) ;

		// Runs last because checkString and checkMaxWidth leave the label holding measuring text
		// or nothing.
		UpdateToLabel() ;
	}

	void TransPanel( float seekX, float seekY ) {
		uMain.transform.localPosition = new Vector3( orgX + seekX, orgY + seekY, orgZ ) ;
	}

	/// <summary>
	/// Joins the lines with a newline after each one, the last included.
	/// </summary>
	void UpdateToLabel() {
		string	nowMsg	= string.Empty				;

		for ( int i=0; i<showMsg.Count; i++ ) {
			string	str	= showMsg[ i ] ;
			nowMsg += str + "\n" ;
		}

		// label update 
		uLabel.text      = nowMsg ;
		Debug.Log( "Label : relativeSize " + uLabel.width.ToString() + " , " + uLabel.height.ToString() ) ;
	}

	// public ========================================//

	// 켜고 끄기.   시간 설정은 함수 콜과 동시에 4초 설정되어 있음.
	public void EnableBox( bool onOff ) {
		// Lines are cleared only when the box is not already active, so messages added while it
		// shows keep accumulating.
		if ( !activeMode ) ResetMsg() ;

		if ( onOff == true ) runTickDelay = 4.0f        ;
		activeMode = onOff                              ;
		gameObject.SetActive( onOff )                   ;
	}

	/// <summary>
	/// Rebuilds maxWidth from the stored lines: each line's label width times the label's x scale,
	/// plus 40; when that exceeds the current value, maxWidth becomes that plus 20. The label text
	/// is overwritten while measuring.
	/// </summary>
	void checkMaxWidth() {
		maxWidth = 60 ;

		for ( int i=0; i<showMsg.Count; i++ ) {
			string	str	= showMsg[ i ] ;
			uLabel.text   = str ;
			int	w	= (int)((float)uLabel.width * uLabel.transform.localScale.x + 40) ;

			if ( maxWidth < w ) {
				maxWidth = w + 20 ;
			}
		}
	}

	public void SetLimitRelativeWidth( float rWidth ) {
		cutLimitRelativeWidth = rWidth ;
	}

	/// <summary>
	/// If msg fits within 250 units it is stored whole and may widen maxWidth. Otherwise characters
	/// are added one at a time until the label exceeds 250; the prefix before that character is
	/// stored, maxWidth takes the overflowing width, and the rest from that character on is
	/// returned. An empty return means nothing is left.
	/// </summary>
	string checkString( string msg ) {
		string	msgOver	= string.Empty ;

		int	limitWidth	= 250 ;
		uLabel.text   = msg ;
		uLabel.AssumeNaturalSize() ;
		Debug.Log( "uLabel.width = " + uLabel.width ) ;
		if ( uLabel.width > limitWidth ) {
			string	sx	= string.Empty ;
			string	sy	= string.Empty ;

			for ( int i=0; i<msg.Length; i++ ) {
				sx += msg[ i ];
				uLabel.text   = sx ;
				uLabel.AssumeNaturalSize() ;
				if ( uLabel.width > limitWidth ) {
					for ( int j=i; j<msg.Length; j++ ) {
						msgOver += msg[ j ] ;
					}
					
					showMsg.Add( sy ) ;
					maxWidth = uLabel.width ;

					break ;
				}
				sy = sx ;
			}
		}
		else {
			int w = uLabel.width ;
			if ( maxWidth < w ) maxWidth = w ;
			showMsg.Add( msg ) ;
		}
		uLabel.text   = string.Empty ;
		
		return msgOver ;
	}

	/// <summary>
	/// Each pass stores one line and returns any overflow, so a long message becomes several
	/// consecutive lines, with the oldest line dropped first whenever five are held.
	/// </summary>
	public void AddMsg( string msg ) {
		string	messageD	= msg ;
		do
		{
			// Drops the oldest line once 5 or more are stored, so the list tops out at 5 entries
			// after the next line is added.
			if ( showMsg.Count >= 5 ) ShiftUpLine() ;
			checkMaxWidth() ;
			string	messageC	= checkString( messageD ) ;
			
			
			Debug.Log( "PanCBox.AddMsg, msg = " + messageD ) ;

			if ( messageC.Length == 0 ) break ;
			messageD = messageC ;

		}while ( true ) ;

		// An inactive box only stores lines; layout and label wait for an AddMsg after it is
		// enabled.
		if ( activeMode == true ) {
			ResizeBox() ;
			runTickDelay = 4.0f        ;
		}
	}

	/// <summary>
	/// Changes only the pointer sprite and side; the pointer moves on the next ResizeBox.
	/// </summary>
	public void SetPointVector( bool leftVec ) {
		leftPoint = leftVec ;

		if ( leftPoint==true ) {
			BoxPoint.spriteName = "CBox9" ;
		}
		else {
			BoxPoint.spriteName = "CBox10" ;
		}
	}

	public void SetScaleVector( bool downVec ) {
		downScale = downVec ;
	}

	/// <summary>
	/// -1 hides the pointer and any other value shows it; ResizeBox reads the value for vertical
	/// placement.
	/// </summary>
	public void SetStepPoint( int step ) {
		stepPoint = step ;
		if ( stepPoint==-1 ) {
			BoxPoint.enabled = false ;
		}
		else {
			BoxPoint.enabled = true ;
		}
	}

	/// <summary>
	/// Sets the base that TransPanel offsets from; the panel does not move until the next
	/// ResizeBox.
	/// </summary>
	public void SetLocalPosition( Vector3 vecPos ) {
		orgX = vecPos.x ;
		orgY = vecPos.y ;
		orgZ = vecPos.z ;

	}
}
