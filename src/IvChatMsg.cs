/*
 * Shows a chat message by writing it into the assigned label.
 */
using UnityEngine;

public class IvChatMsg : MonoBehaviour {
    public UILabel mMSG;

    void Awake()
    {
    }

    public void SetMsg(string msg)
    {
        mMSG.text = msg;
    }
}
