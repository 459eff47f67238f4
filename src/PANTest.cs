using UnityEngine;

/// <summary>
/// Holds a list panel reference. Start and Update do nothing.
/// </summary>
public class PANTest : MonoBehaviour {
	public UIPanel upListPanel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
