using UnityEngine;

/// <summary>
/// A furniture icon of one kind (whatKind); SetIndexOfFurniture shows which piece of that kind.
/// </summary>
public class UIFurnitureState : MonoBehaviour
{
	public CV.furniture whatKind;
	public PackedSprite Ps_Furniture;

	/// <summary>
	/// The icon's animations are the pieces of the kind, in index order.
	/// </summary>
	public void SetIndexOfFurniture(int index)
	{
		Ps_Furniture.PlayAnim(index);
	}
}
