// Stand-in for the EZ GUI SpriteText: keeps text, colour and anchor; no drawing.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public enum Anchor_Pos
	{
		Upper_Left,
		Upper_Center,
		Middle_Left,
		Middle_Center
	}

	public string text = "";

	[SerializeField] Color color = Color.white;
	[SerializeField] Anchor_Pos anchor = Anchor_Pos.Upper_Left;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public Color Color
	{
		get { return color; }
		set { color = value; }
	}

	public Anchor_Pos Anchor
	{
		get { return anchor; }
		set { anchor = value; }
	}
}
