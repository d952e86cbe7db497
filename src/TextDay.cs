using UnityEngine;

/// <summary>
/// Day.
/// Update : 2014-02-25
/// UI Text Day
/// </summary>
public class TextDay : MonoBehaviour
{
	/// <summary>
	/// Only holds the label reference; Start sets nothing, so the text must be assigned from
	/// elsewhere.
	/// </summary>
	public SpriteText	Lbl_Day;		// Display Day (today, yesterday, after tomorrow, past)
	
	private void 	Start()
	{
	}	
}
