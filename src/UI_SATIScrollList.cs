/*
 * Builds seven SATI list items into a scroll list on Awake and scrolls to the selected SATI type
 * on Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SATIScrollList : MonoBehaviour {
	public UIScrollList ScList_SATI;
	List<LIC_SATI> lic_Items = new List<LIC_SATI>();
	/// <summary>
	/// Each item is set up with the scene's select box and its own index, and its x and y scale are
	/// multiplied by heightRevision. Items that fail the cast are skipped.
	/// </summary>
	void Awake(){
		Object instObject = Resources.Load("Prefabs/ListItem/LIC_SATI", typeof(LIC_SATI));
		MB_Select_SATI sb = FindObjectOfType(typeof(MB_Select_SATI)) as MB_Select_SATI;
		for(int i=0; i<7; i++){
			LIC_SATI t_item = Instantiate(instObject) as LIC_SATI;
			if(t_item != null){
				t_item.InfoBoxRefresh(sb, i, false);
				t_item.transform.localScale = new Vector3(t_item.transform.localScale.x * ResolutionController.heightRevision, t_item.transform.localScale.y * ResolutionController.heightRevision, t_item.transform.localScale.z);

				t_item.transform.parent = ScList_SATI.transform;
				UIListItemContainer container = t_item.GetComponent<UIListItemContainer>();
				ScList_SATI.AddItem(container);
				lic_Items.Add(t_item);
			}
		}
	}
	public void Init(){
		// Types 2 and below scroll to item 1. For example, 0 becomes 1 and 5 stays 5.
		int t_scrollindex = GameData.GetSelectedSATIType;	//선택된 SATI가 어떤 Scroll에 있는지 초기화
		if(t_scrollindex <= 2)
			t_scrollindex = 1;
		if(ScList_SATI.Count > 0){
			ScList_SATI.ScrollToItem(t_scrollindex, 0f);	//해당 SATI를 중앙으로 스크롤
		}
	}	
	public void Refresh(MonoBehaviour script){
		for(int i=0; i < lic_Items.Count; i++){
			// This pass uses a null select box and true, unlike the false used in Awake.
			lic_Items[i].InfoBoxRefresh(null, i, true);
		}
	}
	/// <summary>
	/// Returns the item at index 1, or null when the list holds fewer than two items.
	/// </summary>
	public GameObject GetTutoItem(){
		GameObject tuto = null;
		for(int i=0; i < lic_Items.Count; i++){
			if(i == 1){
				tuto = lic_Items[i].gameObject;
				break;
			}
		}
		return tuto;
	}
}
