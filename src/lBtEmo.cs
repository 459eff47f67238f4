/*
 * Emoticon button that finds its sprites by child name, points its button messages at the chat
 * panel and keeps the ID choosing its sprite.
 */
using UnityEngine;

public class LBtEmo : MonoBehaviour {

	int nID;
	public UISprite gndBtn;
	public UISprite emoSprite;
	public float forAniBlend;
	// Use this for initialization

	void Awake()
	{
		nID = 0;
		gndBtn = transform.FindChild("Background").GetComponent<UISprite>();
		emoSprite = transform.FindChild("emo").GetComponent<UISprite>();

	}

	void Start() {
		transform.GetComponent<UIButtonMessage>().target = Panel_Chat.Instance.gameObject;
	}

	public void SetID(int id)
	{
		// IDs outside 0 to 20 are ignored, keeping the previous ID and sprite; ID 3 selects
		// "emoticon3".
		if(id < 0 || id > 20 )
			return;
		nID = id;
		emoSprite.spriteName = "emoticon" + id.ToString();

		emoSprite.width = 50;
		emoSprite.height = 50;
	}

	public int GetID()
	{
		return nID;
	}
	
}
