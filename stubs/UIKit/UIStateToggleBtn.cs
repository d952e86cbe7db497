// Stand-in for the EZ GUI UIStateToggleBtn: a button with two states (0 and 1); a tap moves to the
// next state, then calls its method like a button. No drawing.
using UnityEngine;

public class UIStateToggleBtn : UIButtonBase
{
	const int StateCount = 2;

	[SerializeField] int state;

	// The current toggle state.
	public int StateNum
	{
		get { return state; }
	}

	public void SetToggleState(int s)
	{
		state = s;
	}

	protected override void OnTap()
	{
		state = (state + 1) % StateCount;
	}
}
