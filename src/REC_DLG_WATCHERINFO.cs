/*
 * Lists players as rows in an NGUI grid, one row per player, copied from a prefab. AddInfo fills
 * each row with a class sprite, a booking rank, an ID and money split into gold and silver, then
 * lays out the grid. DelInfo destroys all rows, and Show and OnClose switch the dialog on or off.
 * Awake publishes the static Instance, and Start hides the dialog until Show is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class REC_DLG_WATCHERINFO : MonoBehaviour
{
    public UIGrid   _Grid;
    public GameObject   _pfInfo;

    // 인스턴스 선언
    public static REC_DLG_WATCHERINFO   Instance            = null;

    void Awake()
    {
        // Set in Awake so the reference exists even though Start turns the object off.
        Instance    = this;
    }

    void Start()
    {
        gameObject.SetActive( false );
    }

    void Update()
    {

    }

    /// <summary>
    /// Rows are only appended here, so rows already in the grid stay until DelInfo removes them.
    /// </summary>
    public   void   AddInfo( List<CPLAYER>  ListPlayer )
    {
        for( int i = 0; i < ListPlayer.Count; ++i )
        {
            stMATCHUSERINFO     info    = ListPlayer[i].Get_MatchUserInfo();

            GameObject  goInfo  = Instantiate( _pfInfo ) as GameObject;
            goInfo.transform.parent         = _Grid.transform;
            goInfo.transform.localScale     = new Vector3( 1.0f, 1.0f, 1.0f );
            goInfo.transform.localRotation  = new Quaternion( 0.0f, 0.0f, 0.0f, 0.0f );
            goInfo.transform.localPosition  = new Vector3( 0.0f, 0.0f, -10.0f );
            

            // Each row is named after the player's serial number.
            goInfo.name = info.nSERIAL.ToString();

            goInfo.transform.FindChild( "CLASS" ).GetComponent<UISprite>().spriteName           = "Class" + gPTBuffer.Convert24LvTo11Lv( info.stLEVEL.nLV );

            // A rank of -1 means no booking rank, and the label is left blank.
            if( ListPlayer[i].GetJoinBookingRank() != -1 )
            {
                goInfo.transform.FindChild( "COUNT" ).GetComponent<UILabel>().text            = ListPlayer[i].GetJoinBookingRank().ToString();
            }
            else
            {
                goInfo.transform.FindChild( "COUNT" ).GetComponent<UILabel>().text            = string.Empty;
            }

            goInfo.transform.FindChild( "ID" ).GetComponent<UILabel>().text                 = info.szID;

            UILabel lbGold = goInfo.transform.FindChild( "L_GOLD" ).GetComponent<UILabel>();
            UISprite spGold = goInfo.transform.FindChild( "S_GOLD" ).GetComponent<UISprite>();

            // Joins the high and low halves into one 64-bit total.
            Int64 nGold = FUNCTION.__INT64( info.stMONEY.nHIMONEY ,info.stMONEY.nLOMONEY );
            // Gold shows the hundreds, cut down by the Int64 cast; for example, 12345 shows as
            // 123. Its sprite sits at the label's x plus half its scaled width.
            if( nGold >= 100 )
            {
                lbGold.text = FUNCTION.int_2_char( (Int64)( nGold * 0.01 ), false, false );                
                spGold.enabled = true;
                spGold.transform.localPosition = new Vector3( lbGold.transform.localPosition.x + lbGold.width * lbGold.transform.localScale.x / 2f, lbGold.transform.localPosition.y, 0 );
            }
            else
            {
                lbGold.text = string.Empty;
                spGold.enabled = false;
            }

            UILabel lbSilver = goInfo.transform.FindChild( "L_SILVER" ).GetComponent<UILabel>();
            UISprite spSilver = goInfo.transform.FindChild( "S_SILVER" ).GetComponent<UISprite>();

            // Above 1,000,000 the silver part is always hidden.
            if( nGold > 1000000 )
            {
                lbSilver.text = string.Empty;
                spSilver.enabled = false;
            }
            else if( nGold < 100 )
            {
                // Here nGold is below 100, so for non-negative totals the remainder is nGold
                // itself; 57 shows only silver "57", and 0 hides both.
                if( nGold % 100 == 0 )
                {
                    lbSilver.text = string.Empty;
                    spSilver.enabled = false;                    
                }
                else
                {
                    lbSilver.text = FUNCTION.int_2_char( nGold % 100 , false, false );
                    spSilver.transform.localPosition = new Vector3( lbSilver.transform.localPosition.x + lbSilver.width * lbSilver.transform.localScale.x / 2f, lbSilver.transform.localPosition.y, 0 );
                    spSilver.enabled = true;
                }
            }
            else
            {
                // From 100 up to 1,000,000, the silver text is the remainder; 12345 gives "45",
                // and 12300 hides it.
                if( nGold % 100 == 0 )
                {
                    lbSilver.text = string.Empty;
                    spSilver.enabled = false;
                }
                else
                {
                    lbSilver.text = FUNCTION.int_2_char( nGold % 100, false, false );
                    spSilver.transform.localPosition = new Vector3( lbSilver.transform.localPosition.x + lbSilver.width * lbSilver.transform.localScale.x / 2f, lbSilver.transform.localPosition.y, 0 );
                }
            }
            // The row's button sends its messages to the main game object.
            goInfo.GetComponentInChildren<UIButtonMessage>().target    = GameMain._objGameMain;
        }
        // Lays out the newly added children.
        _Grid.Reposition();
    }

    public   void   DelInfo()
    {
        // Index 0 is the grid's own transform, so the loop stops before it and leaves the grid in
        // place; inactive rows are included.
        Transform[]     atKe    = _Grid.transform.GetComponentsInChildren<Transform>( true );

        for( int i = atKe.Length - 1; i > 0; --i )
            DestroyImmediate( atKe[i].gameObject );
    }

    public   void OnClose()
    {
        gameObject.SetActive( false );
    }

    public void Show()
    {
        gameObject.SetActive( true );
    }
}
