// Stands in for the NGUI controls (UIButton, UIButtonMessage, UIInput, UIToggle, UIPopupList, UIProgressBar, UISlider, UIScrollBar).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	bool bEnabled = true;

	// A disabled button takes no clicks: its collider is switched with it.
	public bool isEnabled
	{
		get { return bEnabled; }
		set
		{
			bEnabled = value;
			Collider c = collider;
			if (c != null) c.enabled = value;
		}
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	// A click sends functionName to the target (this object when none is set).
	public void OnClick()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIInput : MonoBehaviour
{
	string szValue = "";
	string szDefault = "";
	UILabel mLabel;

	public bool isSelected { get; set; }

	// The label showing the input, made as a child when the scene gives none.
	public UILabel label
	{
		get { if (mLabel == null) { mLabel = NGUITools.AddWidget<UILabel>(gameObject); UpdateLabel(); } return mLabel; }
		set { mLabel = value; UpdateLabel(); }
	}

	public string value
	{
		get { return szValue; }
		set { szValue = value ?? ""; UpdateLabel(); }
	}

	public string defaultText
	{
		get { return szDefault; }
		set { szDefault = value ?? ""; UpdateLabel(); }
	}

	void UpdateLabel()
	{
		if (mLabel != null) mLabel.text = szValue.Length > 0 || isSelected ? szValue : szDefault;
	}

	void OnSelect(bool bSelected)
	{
		isSelected = bSelected;
		UpdateLabel();
	}
}

public class UIToggle : MonoBehaviour
{
	public UIWidget activeSprite;
	public bool value;
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value;
}

public class UIProgressBar : MonoBehaviour
{
	public delegate void OnDragFinished();
	public OnDragFinished onDragFinished;
	float fValue = 1f;

	public float value
	{
		get { return fValue; }
		set { fValue = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

public class UISlider : UIProgressBar {}

public class UIScrollBar : UISlider
{
	public float barSize = 1f;
}
