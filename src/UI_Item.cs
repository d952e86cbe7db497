using UnityEngine;

/// <summary>
/// UI Item.
/// Update : 2014-12-15
///  Text UI Item prefab 
/// </summary>
public class UI_Item : MonoBehaviour
{
	/// <summary>
	/// Only ShakerType.Shower maps to an icon (index 3); any other type destroys this object at
	/// once.
	/// </summary>
	public PackedSprite		PS_Icon;								// Item icon sprite 
	public ProgressRenderer Prg_Time;								// Progress renderer 
	public float			AnimationTime;							// Animation time 
	private bool			OnHide;									// On hide boolean 
	
	/// <summary>
	/// Init the specified shakerType.
	/// Shower item UI Init 
	/// </summary>
	/// <param name='shakerType'>
	/// Shaker type.
	/// </param>
	public void 	Init(ShakerType shakerType)
	{
		// Display Item Icon
		int	Index	= -1;
		switch(shakerType)
		{
		case ShakerType.Shower 			: Index = 3; 							break;				// Shower 아이템 추가 
		}
		// If the icon sheet has fewer than four animations the icon keeps its default frame, but
		// the item still shows.
		if(Index >= 0) 
		{
			// Init icon
			if(Index < PS_Icon.animations.Length) 	PS_Icon.PlayAnim(Index);
			Show();
		}
		else	
		{
			// delete
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Sets the PRG.
	/// Set progress bar value 
	/// </summary>
	public void 	SetPrg(float prgValue) 
	{
		// Expected range 0 to 1; Show resets the bar to full at 1.
		Prg_Time.SetValue(prgValue);
	}
	
	/// <summary>
	/// Show this instance.
	/// Display UI for item
	/// </summary>
	private void 	Show() 
	{
		// Show Init
		Prg_Time.SetValue(1.0f);
		
		// Show Animation
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)
		transform.localScale	= Vector3.zero;																								// Effect를 Scale(0, 0, 0)으로 초기화함 
		// Grows to plain unit scale, without the screen-rate factor used by the text popups.
		iTween.ScaleTo(gameObject, 
			iTween.Hash("scale", Vector3.one, "time", AnimationTime, "easeType", "easeOutBack")); 														// Effect를 Scale(0, 0, 0)에서 Scale(1, 1, 1)로 ScaleTo함 
		// Effect를 Scale(0, 0, 0)으로 생성한 뒤 Scale(1, 1, 1)까지 ScaleTo함 (2014/02/09)
	}
	
	/// <summary>
	/// Hide this instance.
	/// UI for item hide
	/// </summary>
	public void 	Hide() 
	{
		// Guard so repeated Hide calls start only one shrink and one delayed Destroy.
		if(OnHide)	return;
		OnHide 					= true;
		// Effect를 Scale(1, 1, 1)에서 Scale(0, 0, 0)으로 생성한 뒤 Destroy함 (2014/02/09)
		iTween.ScaleTo(gameObject, 
			iTween.Hash("scale", Vector3.zero, "time", AnimationTime, "easeType", "easeInBack")); 															// Effect를 Scale(1, 1, 1)에서 Scale(0, 0, 0)로 생성한 뒤 Destroy함 
		// Effect를 Scale(1, 1, 1)에서 Scale(0, 0, 0)으로 생성한 뒤 Destroy함 (2014/02/09)
		Destroy(gameObject, AnimationTime);
	}
}
