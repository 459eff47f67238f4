/*
 * Component storing a checked flag plus name, phone and email strings.
 */
using UnityEngine;

public class ITEM_ADDNAME : MonoBehaviour
{
	public bool _bIsChecked;
	public string _szName = string.Empty;
	public string _szPhoneNumber = string.Empty;
	public string _szEmail = string.Empty;
}
