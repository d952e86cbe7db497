// Stand-in for the EZ GUI SimpleSprite: keeps its texture and UV rectangle; no drawing.
using UnityEngine;

public class SimpleSprite : UISpriteBase
{
	[SerializeField] Texture2D texture;
	[SerializeField] Rect uvs;

	public Texture2D Texture
	{
		get { return texture; }
	}

	public Rect UVs
	{
		get { return uvs; }
	}

	public void SetTexture(Texture2D tex)
	{
		texture = tex;
	}

	public void SetUVs(Rect uv)
	{
		uvs = uv;
	}
}
