// Stand-in for the EZ GUI control base (AutoSpriteControlBase): a sprite with a text label and an
// enabled flag; no drawing.
using UnityEngine;

public abstract class UIControlBase : UIAnimSpriteBase
{
	public string text = "";
	public bool controlIsEnabled = true;

	// The control's label: it shows in the control's child SpriteText when it has one.
	public string Text
	{
		get
		{
			SpriteText label = GetComponentInChildren<SpriteText>(true);
			return label != null ? label.Text : text;
		}
		set
		{
			text = value;
			SpriteText label = GetComponentInChildren<SpriteText>(true);
			if (label != null)
				label.Text = value;
		}
	}
}
