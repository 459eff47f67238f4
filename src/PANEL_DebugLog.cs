/*
 * Publishes its label through a static Instance, set in Awake and cleared in OnDisable.
 */
using UnityEngine;

public class PANEL_DebugLog : MonoBehaviour 
{
    public static PANEL_DebugLog Instance;
    public UILabel ulMessage;

    void Awake()
    {
        Instance = this;
    }
    void OnDisable()
    {
        Instance = null;
    }
}
