/*
 * Pooled row that treats its BoxCollider's enabled flag as its visibility. Each time that flag
 * changes, it asks its ListOptimizer to recycle and update the scroll bar. The SetPos and GetPos
 * methods move it along a single axis for recycling.
 */
using UnityEngine;

public class ListOptimizerItem : MonoBehaviour {
	public int nItemIndex;

	BoxCollider col;
	/// <summary>
	/// Starts false, so a collider that is already enabled counts as just becoming visible on the
	/// first Update.
	/// </summary>
	bool bColOn;

	ListOptimizer listOptmz = null;

	// Use this for initialization
	void Start () {
		col = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		if(col == null) return;
		if(col.enabled != bColOn) {
			bColOn = col.enabled;
			if(col.enabled) OnVisible();
			else OnInvisible();
		}
	}
	void OnVisible() {
		if(listOptmz != null) {
			listOptmz.OnChangeItem(nItemIndex);
			listOptmz.UpdateScrollBar();
		}
	}
	void OnInvisible() {
	}
	public bool isVisible() { return bColOn; }
	public void SetListOptmz(ListOptimizer opt) { listOptmz = opt; }
	public void SetPosVer(float pos) {
		transform.localPosition =
			new Vector3(transform.localPosition.x, pos, transform.localPosition.z);
	}
	public void SetPosHor(float pos) {
		transform.localPosition =
			new Vector3(pos, transform.localPosition.y, transform.localPosition.z);
	}
	public float GetPosVer() { return transform.localPosition.y; }
	public float GetPosHor() { return transform.localPosition.x; }
}
