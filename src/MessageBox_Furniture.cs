using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pieces of one furniture kind that the player owns: browse them and place one in the home.
/// It hides the box that opened it until it closes.
/// </summary>
public class MessageBox_Furniture : MessageBoxParent
{
	public SpriteText Fnt_Title;
	public SpriteText Fnt_Name;
	public SpriteText Fnt_Count;

	private GameObject temp;
	private CV.furniture Kind;
	private List<FURNITURE> Owned = new List<FURNITURE>();
	private int Cursor;

	/// <summary>
	/// selectNumber is the kind (CV.furniture); the browse starts at the piece placed now.
	/// </summary>
	public void Init(int selectNumber, GameObject messagebox)
	{
		if (messagebox != null) temp = messagebox;
		if (temp != null) temp.SetActive(false);

		Kind = (CV.furniture)selectNumber;
		int placedIndex = PlayerPrefs.GetInt(Kind.ToString(), 0);

		Owned.Clear();
		Cursor = 0;
		for (int i = 0; i < GameData.furniture.Count; i++)
		{
			if (GameData.furniture[i].Number == selectNumber)
			{
				if (GameData.furniture[i].Index == placedIndex) Cursor = Owned.Count;
				Owned.Add(GameData.furniture[i]);
			}
		}

		Fnt_Title.Text = Localization.instance.Get(Kind.ToString());
		Refresh();

		Show(this, BoxSize.Half);
		Anim_Show();
	}

	void Refresh()
	{
		if (Owned.Count == 0)
		{
			Fnt_Name.Text = Localization.instance.Get("NoFurniture");
			Fnt_Count.Text = "0/0";
			return;
		}

		Fnt_Name.Text = GameData.GetFurnitureName(Owned[Cursor].Number, Owned[Cursor].Index);
		Fnt_Count.Text = string.Format("{0}/{1}", Cursor + 1, Owned.Count);
	}

	void Click_Prev()
	{
		if (Owned.Count == 0) return;

		FrequencyFunction.OneShotAudio("Sounds/UI/menu_click");
		Cursor = (Cursor + Owned.Count - 1) % Owned.Count;
		Refresh();
	}

	void Click_Next()
	{
		if (Owned.Count == 0) return;

		FrequencyFunction.OneShotAudio("Sounds/UI/menu_click");
		Cursor = (Cursor + 1) % Owned.Count;
		Refresh();
	}

	/// <summary>
	/// The shown piece becomes the kind's placed piece (kept under the kind's name, as the home
	/// reads it) and the home's furniture is drawn again.
	/// </summary>
	void Click_Place()
	{
		if (Owned.Count == 0) return;

		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		PlayerPrefs.SetInt(Kind.ToString(), Owned[Cursor].Index);
		PlayerPrefs.Save();

		if (Mng_FarmingHome.Instance != null) Mng_FarmingHome.Instance.ViewFurnitures();

		Die();
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (temp != null)
		{
			temp.SetActive(true);
			temp = null;
			gameObject.SetActive(false);
		}
		else
		{
			if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
		}
	}
}
