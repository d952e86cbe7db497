// Stand-in for the EZ GUI UIScrollList: keeps its items (parented under the list) and a scroll
// position from 0 to 1; no drawing, no dragging, no layout.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
	public bool clipContents = true;
	public bool clipWhenMoving = true;
	public bool controlIsEnabled = true;

	[SerializeField] float scrollPosition;

	readonly List<UIListItemContainer> items = new List<UIListItemContainer>();

	public int Count
	{
		get { return items.Count; }
	}

	public float ScrollPosition
	{
		get { return scrollPosition; }
		set { scrollPosition = Mathf.Clamp01(value); }
	}

	// Adds the object as the last item; it becomes a list item if it is not one already.
	public void AddItem(GameObject itemGO)
	{
		UIListItemContainer item = itemGO.GetComponent<UIListItemContainer>();
		if (item == null)
			item = itemGO.AddComponent<UIListItemContainer>();
		InsertItem(item, items.Count);
	}

	public void AddItem(UIListItemContainer item)
	{
		InsertItem(item, items.Count);
	}

	public void InsertItem(UIListItemContainer item, int position)
	{
		if (item == null)
			return;
		items.Insert(Mathf.Clamp(position, 0, items.Count), item);
		item.transform.parent = transform;
	}

	public UIListItemContainer GetItem(int index)
	{
		return index >= 0 && index < items.Count ? items[index] : null;
	}

	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count)
			return;
		UIListItemContainer item = items[index];
		items.RemoveAt(index);
		if (destroy && item != null)
			Destroy(item.gameObject);
	}

	public void ClearList(bool destroy)
	{
		while (items.Count > 0)
			RemoveItem(items.Count - 1, destroy);
	}

	// Scrolls so that the item is in view: the position becomes the item's share of the list.
	public void ScrollToItem(int index, float scrollTime)
	{
		ScrollPosition = items.Count > 1 ? (float)index / (items.Count - 1) : 0f;
	}

	// The kit re-reads its camera here; there is no camera to read.
	public void UpdateCamera()
	{
	}
}
