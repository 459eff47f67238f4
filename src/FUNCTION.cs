using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers of the chess scene: board sprites (made under OJ_BOARD_OBJECTS, each with a collider
/// and a click message to GameMain), screen and board positions, money text, and the senders of
/// the game requests. Screen points are 960x640 with the origin at the top left and y growing
/// downwards; sprite positions are their top-left corners.
/// </summary>
public static class FUNCTION
{
	private const float SCREEN_HALF_W = 480f;
	private const float SCREEN_HALF_H = 320f;

	// size each sprite was made with, for Get_SprOriSize
	private static Dictionary<UISprite, Point> _mpOriSize = new Dictionary<UISprite, Point>();

	//------------------------------------------------------------ position
	// top-left screen point -> widget local position (centre, y up)
	public static Vector3 SetSpritePosition(float x, float y, int w, int h)
	{
		return new Vector3(x + w * 0.5f - SCREEN_HALF_W, SCREEN_HALF_H - y - h * 0.5f, 0f);
	}

	// widget local position -> top-left screen point
	public static Vector3 GetSpritePosition(float x, float y, int w, int h)
	{
		return new Vector3(x - w * 0.5f + SCREEN_HALF_W, SCREEN_HALF_H - y - h * 0.5f, 0f);
	}

	/// <summary>
	/// Screen point of a board square with 77 px squares, as CPIECE.Get_BoardPos.
	/// </summary>
	public static Point Get_BoardPos(int nCol, int nRow)
	{
		return new Point(9 + 12 + 77f * nCol, 2 + 77f * nRow);
	}

	public static Point Get_BoardPos(Point pos)
	{
		return Get_BoardPos((int)pos.x, (int)pos.y);
	}

	public static Point Get_SprPos(UISprite spr)
	{
		Vector3 v = GetSpritePosition(spr.transform.localPosition.x, spr.transform.localPosition.y, spr.width, spr.height);
		return new Point(v.x, v.y);
	}

	public static void Set_SprPos(UISprite spr, Point pos)
	{
		spr.transform.localPosition = SetSpritePosition(pos.x, pos.y, spr.width, spr.height);
	}

	// keeps the sprite's top-left corner where it was
	public static void Set_SprSize(UISprite spr, Point size)
	{
		Point pos = Get_SprPos(spr);
		spr.width = (int)size.x;
		spr.height = (int)size.y;
		Set_SprPos(spr, pos);
	}

	public static Point Get_SprOriSize(UISprite spr)
	{
		Point size;
		if (_mpOriSize.TryGetValue(spr, out size)) return size;
		return new Point(spr.width, spr.height);
	}

	public static void Set_SprCollider(UISprite spr, bool bEnable)
	{
		spr.GetComponent<BoxCollider>().enabled = bEnable;
	}

	// frame n of a sprite set: the set's name (the object's name) followed by n
	public static void Set_SprFrame(UISprite spr, int nFrame)
	{
		spr.spriteName = spr.gameObject.name + nFrame.ToString();
	}

	public static void Del_spr(UISprite spr)
	{
		if (spr == null) return;
		_mpOriSize.Remove(spr);
		GameObject.DestroyImmediate(spr.gameObject);
	}

	//------------------------------------------------------------ sprites
	/// <summary>
	/// nType is the TYPE_SPRITE kind, szAtlas the sprite set (frames are szAtlas + n), nLayer the
	/// draw depth and bCollider the collider's first state.
	/// </summary>
	public static UISprite Load_Piece(Point ptSize, int nType, string szAtlas, string szSprite, int nLayer, bool bCollider)
	{
		UISprite spr = _make_Sprite(ptSize, szAtlas, szSprite, nLayer, bCollider);
		// placement fades pieces in with this tween (CPIECE.Set_Start_Piacement)
		spr.gameObject.AddComponent<TweenAlpha>().enabled = false;
		return spr;
	}

	public static UISprite Load_MovePoint(Point ptSize, int nType, string szAtlas, string szSprite, int nLayer, bool bCollider)
	{
		return _make_Sprite(ptSize, szAtlas, szSprite, nLayer, bCollider);
	}

	public static UISprite Load_Image(Point ptSize, int nType, string szAtlas, string szSprite, int nLayer, bool bCollider)
	{
		return _make_Sprite(ptSize, szAtlas, szSprite, nLayer, bCollider);
	}

	private static UISprite _make_Sprite(Point ptSize, string szAtlas, string szSprite, int nLayer, bool bCollider)
	{
		UISprite spr = NGUITools.AddWidget<UISprite>(GameObject.Find("OJ_BOARD_OBJECTS"));
		spr.gameObject.name = szAtlas;
		spr.spriteName = szSprite;
		spr.depth = nLayer;
		spr.width = (int)ptSize.x;
		spr.height = (int)ptSize.y;
		_mpOriSize[spr] = ptSize;

		spr.gameObject.AddComponent<BoxCollider>().enabled = bCollider;
		// a click on the sprite reaches GameMain.OnClickSprite with the sprite's object
		UIButtonMessage msg = spr.gameObject.AddComponent<UIButtonMessage>();
		msg.target = GameMain._objGameMain;
		msg.functionName = "OnClickSprite";
		return spr;
	}

	/// <summary>
	/// Avatar texture of ptSize at local position ptPos under the named panel.
	/// </summary>
	public static UITexture Load_tex(Point ptSize, Point ptPos, int nDepth, bool bEnable, string szParent)
	{
		UITexture tex = NGUITools.AddWidget<UITexture>(GameObject.Find(szParent));
		tex.width = (int)ptSize.x;
		tex.height = (int)ptSize.y;
		tex.depth = nDepth;
		tex.transform.localPosition = new Vector3(ptPos.x, ptPos.y, 0f);
		tex.enabled = bEnable;
		return tex;
	}

	//------------------------------------------------------------ money
	public static long __INT64(int nHi, int nLo)
	{
		return gPTBuffer.__INT64(nHi, nLo);
	}

	public static string int_2_char(long nNumber, bool bWon, bool bPlus = false)
	{
		return gPTBuffer.int_2_char(nNumber, bWon, bPlus);
	}

	//------------------------------------------------------------ game requests
	// take-back and draw wait for the opponent's answer
	public static void send_ReturnRequest()
	{
		new S_RETURNREQUEST().send();
		GameMain.Instance.GetBoard().Step_Response_Wait((int)DLG_REPORT_TYPE.DLG_MYSELF_RETURN);
	}

	public static void send_ReturnResult(int nAccept)
	{
		S_RETURNRESULT pkPacket = new S_RETURNRESULT();
		pkPacket.nACCEPT = nAccept;
		pkPacket.send();
	}

	public static void send_DrawRequest()
	{
		new S_DRAWREQUEST().send();
		GameMain.Instance.GetBoard().Step_Response_Wait((int)DLG_REPORT_TYPE.DLG_MYSELF_DRAW);
	}

	public static void send_DrawResult(int nAccept)
	{
		S_DRAWRESULT pkPacket = new S_DRAWRESULT();
		pkPacket.nACCEPT = nAccept;
		pkPacket.send();
	}

	public static void send_GiveupMatch()
	{
		new S_GIVEUPMATCH().send();
	}

	// 1 agrees to the option change, 2 refuses
	public static void send_ChangeAgree(int nType)
	{
		S_CHANGE_AGREE pkPacket = new S_CHANGE_AGREE();
		pkPacket.nTYPE = nType;
		pkPacket.send();
	}

	public static void req_InviteMsg(string szID)
	{
		S_SESSIONINVITE pkPacket = new S_SESSIONINVITE();
		pkPacket.szID = szID;
		pkPacket.send();
	}

	// friend request: an invite message, as PANEL_UserProfile.OnAddFriend in the game scene
	public static void req_SendInvateFriend(string szID)
	{
		S_REQ_SENDMESSAGE pkPacket = new S_REQ_SENDMESSAGE();
		pkPacket.szTOID = szID;
		pkPacket.szMSG = "invite";
		pkPacket.nMSGTYPE = (int)E_MESSAGE.MSG_INVITE;
		pkPacket.send();
	}

	public static void req_SendLike(string szID)
	{
		S_REQ_SENDLIKE pkPacket = new S_REQ_SENDLIKE();
		pkPacket.szREQID = szID;
		pkPacket.send();
	}

	public static void req_SendMessage(string szID, string szMsg)
	{
		S_REQ_SENDMESSAGE pkPacket = new S_REQ_SENDMESSAGE();
		pkPacket.szTOID = szID;
		pkPacket.szMSG = szMsg;
		pkPacket.nMSGTYPE = (int)E_MESSAGE.MSG_NORMAL;
		pkPacket.send();
	}
}
