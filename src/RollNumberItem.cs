using UnityEngine;

/// <summary>
/// One button of the gift-gold roller: a digit or a zero-count in the rolls (three copies, nSetNumber 0..2,
/// so the roll can wrap), or an amount in the button list. Items sit in a grid under the scroll panel.
/// </summary>
public class RollNumberItem : MonoBehaviour
{
	public int nNumber;		// 값 (숫자, 자릿수 또는 금액)
	public int nSetNumber;	// 몇 번째 묶음인지 (0, 1, 2)

	// scrolls the roll's panel so this item sits at the centre of its clip; bJump moves at once, else the spring glides there
	public void Set_Center(bool bJump)
	{
		Transform tGrid = transform.parent;
		if (tGrid == null || tGrid.parent == null)
			return;
		Transform tPanel = tGrid.parent;
		UIPanel panel = tPanel.GetComponent<UIPanel>();
		if (panel == null)
			return;

		// item position in the panel's space, and how far it lies from the clip centre
		float fX = tGrid.localPosition.x + transform.localPosition.x;
		float fY = tGrid.localPosition.y + transform.localPosition.y;
		Vector2 v2Clip = panel.clipOffset;
		Vector3 v3Pos = tPanel.localPosition;
		Vector3 v3Target = new Vector3(v3Pos.x - (fX - v2Clip.x), v3Pos.y - (fY - v2Clip.y), v3Pos.z);

		if (bJump)
		{
			tPanel.localPosition = v3Target;
			panel.clipOffset = new Vector2(fX, fY);
			return;
		}
		SpringPanel spring = tPanel.GetComponent<SpringPanel>();
		if (spring == null)
			spring = tPanel.gameObject.AddComponent<SpringPanel>();
		spring.target = v3Target;
		spring.enabled = true;
	}
}
