/*
 * Draws a long value as a row of per-character sprites and plays entry and exit animations on
 * them. Number_Set clears any earlier sprites, formats the value as text, loads one sprite per
 * glyph, lays them out left to right and shifts rows longer than six glyphs. Number_Start is meant
 * to run afterwards, because it animates whatever glyph list Number_Set left behind; with no
 * glyphs it does nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NUMBER
{
	//-------------------------------------------------------------------
	public enum MOVETYPE
	{
	    NONE = 0,
	    CUSTOM00 = 1,
	    CUSTOM01 = 2,
	}

	private List<UISprite>			_lNumber;
	private Point			_ptSymbol_Pos = new Point(0, 0);
	private Point			_ptFirst_Pos = new Point(0, 0);
	private long						_nData;
	private bool						_bSymbol;
	private float						_fWidth;
	private float						_fHeight;

	public NUMBER()
	{
		this._lNumber = new List<UISprite>();
	}

	public void Clear()
	{

		for(int i = 0; i < this._lNumber.Count; i++)
		{
			FUNCTION.Del_spr(this._lNumber[i]);
		}

		this._lNumber.Clear();
		this._nData = 0;
		this._bSymbol = false;
		this._fWidth = 0;
		this._fHeight = 0;
		this._ptSymbol_Pos.x = 0;
		this._ptSymbol_Pos.y = 0;
		this._ptFirst_Pos.x = 0;
		this._ptFirst_Pos.y = 0;
	}

    public void Number_Set(string pfilename, long data, int nEx, int nEy, int nSelx, int nSely, float Posx, float Posy, float fLayer, int nFrameCnt, bool bSymbol, SHIFTDIRECTION Direction, string szMat)
    {
        Clear();

        string strData = FUNCTION.int_2_char(data, true, true);

        float nStaPosx = Posx;
        float nStaPosy = Posy;

        this._bSymbol = bSymbol;


        int nCnt = 0;

        // Each character maps to a frame index appended to pfilename. Digits use their value
        // (character code minus 48), ',' uses 10, '+' uses 11 and '-' uses 12. Signs are skipped
        // unless bSymbol is true, and '$' is always skipped.
        for (int i = 0; i < strData.Length; i++)
        {
            char zValue = strData[i];
            int nValue = 0;

            if (zValue == '-')
            {
                if (this._bSymbol == true) nValue = 12;
                else continue;
            }
            else if (zValue == '+')
            {
                if (this._bSymbol == true) nValue = 11;
                else continue;
            }
            else if (zValue == ',')
                nValue = 10;
            else if (zValue == '$')
                continue;
            else nValue = zValue - 48;

            // Each sprite is loaded with frame pfilename+"0" and then renamed to the frame it
            // needs. _fWidth keeps the width of the latest glyph, and that width sets the spacing
            // and the shift below.
            UISprite spr = FUNCTION.Load_Image(new Point(nSelx, nSely), nFrameCnt, pfilename, pfilename + "0", (int)fLayer, false);

            this._fWidth = spr.width;
            this._fHeight = spr.height;

            spr.spriteName = pfilename + nValue.ToString();
            spr.GetComponent<BoxCollider>().enabled = false;
            this._lNumber.Add(spr);

            // Each glyph moves the pen right by its width minus 5. A comma is drawn 13 left of the
            // pen and then pulls the pen back 26. With a width of 30, a digit advances the pen 25,
            // while a comma moves it 1 to the left.
            if (nValue == 10)
            {
                spr.transform.localPosition = FUNCTION.SetSpritePosition(nStaPosx - 13, nStaPosy, (int)spr.width, (int)spr.height);
                nCnt += 1;
                nStaPosx -= 26;
            }
            else spr.transform.localPosition = FUNCTION.SetSpritePosition(nStaPosx, nStaPosy, (int)spr.width, (int)spr.height);
            nStaPosx += this._fWidth - 5;
        }

        // 데이터가 6글자 이상이면 별도처리
        if (this._lNumber.Count > 6)
        {
            switch (Direction)	// 숫자 위치 조정
            {
                case SHIFTDIRECTION.LEFT:	//6글자 기준과의 차이만큼 왼쪽으로 이동
                    for (int i = 0; i < this._lNumber.Count; i++)
                    {
                        float nSpriteX = FUNCTION.GetSpritePosition(this._lNumber[i].transform.localPosition.x, this._lNumber[i].transform.localPosition.y, (int)this._lNumber[i].width, (int)this._lNumber[i].height).x;
                        this._lNumber[i].transform.localPosition = FUNCTION.SetSpritePosition(nSpriteX - ((this._fWidth - 5) * (this._lNumber.Count - 6)), nStaPosy, (int)this._lNumber[i].width, (int)this._lNumber[i].height);
                    }

                    break;
                case SHIFTDIRECTION.CENTER:	//6글자 기준이므로 차이만큼의 1/2 만큼 이동

                    for (int i = 0; i < this._lNumber.Count; i++)
                    {
                        float nSpriteX = FUNCTION.GetSpritePosition(this._lNumber[i].transform.localPosition.x, this._lNumber[i].transform.localPosition.y, (int)this._lNumber[i].width, (int)this._lNumber[i].height).x;
                        this._lNumber[i].transform.localPosition = FUNCTION.SetSpritePosition(nSpriteX - ((this._fWidth - 5) * (this._lNumber.Count - 6) / 2), nStaPosy, (int)this._lNumber[i].width, (int)this._lNumber[i].height);
                    }

                    break;
            }
        }
    }

	public void Number_Start(float fMove, float fDelay, NUMBERSTYLE Style)
	{
		// Styles other than NORMAL and PENALTY_MONEY leave the glyphs unanimated.
		int nCnt = this._lNumber.Count;
		if(nCnt == 0)
			return;
		
		// Each glyph fades in from 0 to 255 alpha and shrinks from five times to normal size over
		// 0.2 seconds, starting at fDelay plus 0.05 seconds per index. Each glyph then fades out
		// over 0.3 seconds, starting at fMove plus 0.1 seconds per index.
		if(Style == NUMBERSTYLE.NORMAL){
			for (int i = 0; i < this._lNumber.Count; i++)
			{
				Point ptPos = FUNCTION.Get_SprPos(this._lNumber[i]);
				FUNCTION.Set_SprPos(this._lNumber[i], ptPos);
				
				AniAlpha AlphaSprIn = new AniAlpha();
				AlphaSprIn.Setting(_lNumber[i], 0, 255, 0.2f, 255, 255, 255);
				AlphaSprIn.Start(fDelay + i * 0.05f, false);
				
				AniScale ScaleSprIn = new AniScale();
				ScaleSprIn.Setting(this._lNumber[i], this._lNumber[i].width*5, this._lNumber[i].height*5, this._lNumber[i].width, this._lNumber[i].height, 0.2f, 0, 0, false);
				ScaleSprIn.start(fDelay + i * 0.05f);
				
				AniAlpha AlphaSprOut = new AniAlpha();
				AlphaSprOut.Setting(_lNumber[i], 255, 0, 0.3f, 255, 255, 255);
				AlphaSprOut.Start(fMove + i*0.1f, true);
				
				GameMain._g_AniMgr.AddAni(this._lNumber[i], AlphaSprIn, AlphaSprOut, ScaleSprIn);
			}
			
			// Pulses all glyphs together: 1x to 2x over 0.3 seconds at fDelay plus 0.07 seconds
			// per glyph, then back to 1x over 0.1 seconds. With 4 glyphs and fDelay 0, the pulse
			// starts at 0.28 and shrinks back at 0.58.
			for (int i = 0; i < this._lNumber.Count; i++)
			{
				AniScale ScaleSprIn2 = new AniScale();
				ScaleSprIn2.Setting(_lNumber[i], this._lNumber[i].width, this._lNumber[i].height, this._lNumber[i].width*2, this._lNumber[i].height*2, 0.3f, 0, 0, false);
				ScaleSprIn2.start(fDelay + _lNumber.Count * 0.07f);
				
				AniScale ScaleSprIn3 = new AniScale();
				ScaleSprIn3.Setting(_lNumber[i], this._lNumber[i].width*2, this._lNumber[i].height*2, this._lNumber[i].width, this._lNumber[i].height, 0.1f, 0, 0, false);
				ScaleSprIn3.start(fDelay + (_lNumber.Count * 0.07f + 0.3f));
				
				GameMain._g_AniMgr.AddAni(this._lNumber[i], ScaleSprIn2, ScaleSprIn3, null);
			}
		}
		else if (Style == NUMBERSTYLE.PENALTY_MONEY){
			for (int i = 0; i < this._lNumber.Count; i++)
			{
                Point ptSta = new Point(UnityEngine.Random.Range(0, 940), UnityEngine.Random.Range(0, 620));
				Point ptPos = FUNCTION.Get_SprPos(this._lNumber[i]);
				
				AniLineMove lineMove = new AniLineMove();				
				lineMove.Setting(this._lNumber[i], ptSta, ptPos, 0.3f, false);
				lineMove.Start(fDelay, false,string.Empty);
				AniAlpha alphaIn = new AniAlpha();
				alphaIn.Setting(_lNumber[i], 0, 255, 0.3f, 255, 255, 255);
				alphaIn.Start(fDelay, false);
				AniAlpha alphaOut = new AniAlpha();
				alphaOut.Setting(_lNumber[i], 255, 0, 0.5f, 255, 255, 255);
				alphaOut.Start(2+i*0.1f, true);
				
				GameMain._g_LoopAniMgr.AddAni(this._lNumber[i], lineMove, alphaIn, alphaOut);
				
				AniScale ScaleSprIn = new AniScale();
				ScaleSprIn.Setting(_lNumber[i], this._lNumber[i].width*3, this._lNumber[i].height*3, this._lNumber[i].width, this._lNumber[i].height, 0.3f, 0, 0, false);
				ScaleSprIn.start(fDelay);
				
				GameMain._g_LoopAniMgr.AddAni(this._lNumber[i], ScaleSprIn, null, null);
			}
		}
	}
}
