/*
 * Holds one Inspector-set furniture kind and has no behaviour of its own.
 */
using UnityEngine;

public class UIFurnitureBtnState : MonoBehaviour {
	public CV.furniture whatKind;
}
