// Stands in for the NGUI widgets (UIWidget, UILabel, UISprite, UISlicedSprite, UITexture) and their font and atlas data.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width = 100;
	public int height = 100;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}

	public virtual void MakePixelPerfect() {}
}

public class UIFont {}

public class UISpriteData
{
	public string name = "";
	public int width, height;
}

public class UIAtlas
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UILabel : UIWidget
{
	public enum Effect { None, Outline }
	public enum Overflow { ShrinkContent, ResizeFreely }

	public string text = "";
	public int fontSize = 20;
	public FontStyle fontStyle;
	public Effect effectStyle;
	public Color effectColor = new Color(0f, 0f, 0f, 1f);
	public Overflow overflowMethod;
	public int maxLineCount;
	public UIFont bitmapFont;

	// The size the text takes: half the font size for each narrow character, the full size for others.
	public void AssumeNaturalSize()
	{
		int nMaxW = 0, nLines = 0;
		foreach (string szLine in (text ?? "").Split('\n'))
		{
			int nW = 0;
			foreach (char c in szLine) nW += c < 0x80 ? fontSize / 2 : fontSize;
			if (nW > nMaxW) nMaxW = nW;
			nLines++;
		}
		width = nMaxW;
		height = nLines * fontSize;
	}

	public void UpdateNGUIText()
	{
		if (overflowMethod == Overflow.ResizeFreely) AssumeNaturalSize();
	}

	public void Update() { UpdateNGUIText(); }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas = new UIAtlas();

	// Takes the sprite's own size from the atlas.
	public override void MakePixelPerfect()
	{
		UISpriteData sd = atlas?.spriteList.Find(d => d.name == spriteName);
		if (sd == null) return;
		width = sd.width;
		height = sd.height;
	}
}

public class UISlicedSprite : UISprite {}

public class UITexture : UIWidget
{
	public Material material;
	public Texture mainTexture;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}
