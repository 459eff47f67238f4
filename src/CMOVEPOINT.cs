/*
 * Builds one board marker sprite for the cell at column nCol and row nRow, choosing its art from
 * the bKing and nEat arguments. Capture markers also get a looping fade, registered with the
 * shared animation manager. Clear deletes the sprite, and the getters return the sprite, the cell
 * and the cell's board position.
 */
using UnityEngine;

public class CMOVEPOINT
{
	private Point				_ptMyPos;
	private Point				_ptMyImagePos;
	private Point				_ptMovePointSize;
	private UISprite			_sprMovePoint;

	public CMOVEPOINT()
	{
		
	}
	
	/// <summary>
	/// The marker is 76 by 76. bKing loads the impossible-point art. nEat of 0 without bKing loads
	/// the move-point art. nEat above 0 loads the eat-point art, and because that check runs last,
	/// its sprite is the one stored.
	/// </summary>
	public bool MovePoint_Init(int nCol, int nRow, int nEat, bool bKing)
	{
		this._ptMovePointSize = new Point(76f, 76f);
        this._ptMyPos = new Point(nCol, nRow);
        this._ptMyImagePos = new Point(FUNCTION.Get_BoardPos(this._ptMyPos).x, FUNCTION.Get_BoardPos(this._ptMyPos).y);

		
		if(bKing == true)
		{
			_sprMovePoint = FUNCTION.Load_MovePoint(_ptMovePointSize, (int)TYPE_SPRITE.TP_OBJECT, "S_Impossible_Point", "S_Impossible_Point", 5, true);
            if (gPTBuffer.stMyInfo.bView_Pos)
            {
                _sprMovePoint.color = new UnityEngine.Color(1, 1, 1, 1);
            }
            else
            {
                _sprMovePoint.color = new UnityEngine.Color(1, 1, 1, 1);
            }
		}
		
		if(nEat == 0 && bKing == false)
		{
			_sprMovePoint = FUNCTION.Load_MovePoint(_ptMovePointSize, (int)TYPE_SPRITE.TP_OBJECT, "S_Move_Point", "S_Move_Point", 5, true);
            _sprMovePoint.color = new UnityEngine.Color(1, 1, 1, 1);
		}
		
		if(nEat > 0)
		{
			_sprMovePoint = FUNCTION.Load_MovePoint(_ptMovePointSize, (int)TYPE_SPRITE.TP_OBJECT, "S_Eat_Point", "S_Eat_Point", 5, true);
            _sprMovePoint.color = new UnityEngine.Color(1, 1, 1, 1);

			// Fades the eat marker from 255 to 0 alpha over 0.4 seconds, set to loop, and hands
			// the animation to GameMain._g_AniMgr.
			AniAlpha ani = new AniAlpha();
			ani.Setting(_sprMovePoint, 255, 0, 0.4f, 255, 255, 255);
			ani.SetLoop(0);
			ani.Start(0, false);
			GameMain._g_AniMgr.AddAni(_sprMovePoint, ani, null, null);
		}

		this._ptMyPos.x = nCol;
		this._ptMyPos.y = nRow;
		// The sprite is placed at an offset of -9 on x and +10 on y from the cell's board
		// position, so it does not sit exactly on _ptMyImagePos.
		Point ptExPos = new Point(FUNCTION.Get_BoardPos(nCol, nRow).x-9, FUNCTION.Get_BoardPos(nCol, nRow).y+10);
		this._sprMovePoint.transform.localPosition = FUNCTION.SetSpritePosition(ptExPos.x, ptExPos.y, (int)this._sprMovePoint.width, (int)this._sprMovePoint.height);
		// Enables both the collider and the sprite, so every finished marker ends up active
		// whichever art was chosen.
		this._sprMovePoint.GetComponent<BoxCollider>().enabled = true;
		this._sprMovePoint.enabled = true;

		return true;
	}

	public void Clear()
	{
		if(this._sprMovePoint != null)
			FUNCTION.Del_spr(this._sprMovePoint);
	}
		
	public UISprite GetSprite()
	{ 
		return this._sprMovePoint;
	}
	
	public Point GetPos()
	{ 
		return this._ptMyPos; 
	}
	
	public Point GetImgPos()
	{ 
		return this._ptMyImagePos; 
	}
}
