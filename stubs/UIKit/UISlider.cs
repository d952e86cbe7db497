// Stand-in for the EZ GUI UISlider: keeps its value (0 to 1); no drawing, no dragging.
using UnityEngine;

public class UISlider : UIControlBase
{
	public float defaultValue;

	[SerializeField] float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}
