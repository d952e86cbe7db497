using UnityEngine;

/// <summary>
/// The items part of the ready box: how many bomb, revival and item-finder capsules the player
/// holds for the stage.
/// </summary>
public class UI_SetItem : MonoBehaviour
{
	public SpriteText Fnt_BombCount;
	public SpriteText Fnt_RevivalCount;
	public SpriteText Fnt_RandomCount;

	private static UI_SetItem s_Instance = null;
	public static UI_SetItem Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(UI_SetItem)) as UI_SetItem;
			}
			return s_Instance;
		}
	}

	public void Init()
	{
		Fnt_BombCount.Text = GameData.items.BoomItemCount.get().ToString();
		Fnt_RevivalCount.Text = GameData.items.RevivalItemCount.get().ToString();
		Fnt_RandomCount.Text = GameData.items.RandomItemCupon.get().ToString();
	}
}
