/*
 * An empty MonoBehaviour; attaching it adds no behavior.
 */
using UnityEngine;
using System.Collections.Generic; // for list<>

public class ItemColliderManager : MonoBehaviour {
}
