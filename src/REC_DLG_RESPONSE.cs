/*
 * Popup that shows a title and message through a static Instance; it hides itself on Start, and
 * Show only fills the labels, so the caller must activate it.
 */
using UnityEngine;

public class REC_DLG_RESPONSE : MonoBehaviour
{
    public UILabel _lbTitle;
    public UILabel _lbMsg;

    static public REC_DLG_RESPONSE Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Show(string Title,string Msg)
    {
		_lbTitle.text=Title;
		_lbMsg.text=Msg;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
