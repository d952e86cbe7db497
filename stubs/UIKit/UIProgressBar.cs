// Stand-in for the EZ GUI UIProgressBar: keeps its value (0 to 1), label and colour; no drawing.
using UnityEngine;

public class UIProgressBar : UIControlBase
{
	[SerializeField] float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}
