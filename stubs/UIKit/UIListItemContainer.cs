// Stand-in for the EZ GUI UIListItemContainer: an item of a UIScrollList that holds other objects
// as its children; no drawing.
using UnityEngine;

public class UIListItemContainer : MonoBehaviour
{
	public void MakeChild(GameObject go)
	{
		go.transform.parent = transform;
	}
}
