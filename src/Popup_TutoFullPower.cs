using UnityEngine;

/// <summary>
/// The goal of a tutorial drill (which charge to shoot with), written in the charge's colour.
/// </summary>
public class Popup_TutoFullPower : MonoBehaviour
{
	public SpriteText Lbl_Goal;

	public void RenewGoal(string Goal, Color GoalColor)
	{
		Lbl_Goal.Text = Goal;
		Lbl_Goal.Color = GoalColor;
	}
}
