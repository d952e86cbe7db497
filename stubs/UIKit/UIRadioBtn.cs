// Stand-in for the EZ GUI UIRadioBtn: keeps its control state (0 selected, 1 not); a tap selects
// it, then calls its method like a button. No drawing.
using UnityEngine;

public class UIRadioBtn : UIButtonBase
{
	[SerializeField] int state = 1;

	// The current control state.
	public int StateNum
	{
		get { return state; }
	}

	public bool Value
	{
		get { return state == 0; }
		set { state = value ? 0 : 1; }
	}

	public void SetState(int s)
	{
		state = s;
	}

	protected override void OnTap()
	{
		Value = true;
	}
}
