// Stand-in for the EZ GUI sprite base (SpriteRoot): colour, size and hidden state only, no drawing.
using UnityEngine;

public abstract class UISpriteBase : MonoBehaviour
{
	public float width;
	public float height;

	[SerializeField] Color color = Color.white;
	[SerializeField] bool hidden;

	public Color Color
	{
		get { return color; }
		set { color = value; }
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public void Hide(bool tf)
	{
		hidden = tf;
	}

	public bool IsHidden()
	{
		return hidden;
	}
}
