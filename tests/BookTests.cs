using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The book (MessageBox_Dictionary): what the player owns and meets enters it (BookManager).
/// </summary>
public class BookTests
{
	static T Open<T>() where T : Component
	{
		Play.Run(1f);
		return Object.FindObjectsOfType<T>().Last(b => b.gameObject.activeInHierarchy);
	}

	static Color Mark(MB_Dictionary book, int frame, string kind)
	{
		return book.Go_Frames[frame].transform.Find(kind).GetComponent<PackedSprite>().Color;
	}

	[Fact]
	public void TheBookShowsTheOwnedSATIAndTheFruitsMetInAPlayAsMetWithTheirNotes()
	{
		// Stage 1-1 on its own, a new player's save: apples from its start, watermelons from 10 s.
		Play.Start(3);
		Play.Run(12f);
		Application.LoadLevel(2);
		Play.Run(0.5f);

		Mng_MessageBox.instance.CreateMessageBox_Dictionary(new Vector3(0, 0, -50), 0, null);
		MessageBox_Dictionary box = Open<MessageBox_Dictionary>();
		MB_Dictionary book = box.DictionaryFrame;
		Assert.Equal(Color.white, Mark(book, 0, "Satis"));
		Assert.Equal(Color.black, Mark(book, 1, "Satis"));

		box.GetComponentsInChildren<UIRadioBtn>().First(b => b.name == "Rbtns[2]").Tap();
		Play.Run(0.5f);
		// The entries 10, 11, 12 (the apple's three looks) and, on the third page, 70, 71, 72.
		Assert.Equal(new[] { Color.white, Color.black, Color.black }, new[] { 1, 2, 3 }.Select(i => Mark(book, i, "Aliens")));
		book.Go_Frames[1].GetComponentInChildren<UIButton>().Tap();
		MiniBox_Dictionary info = Open<MiniBox_Dictionary>();
		Assert.NotEqual("FruitNote10", info.Fnt_Note.Text);
		Assert.Equal(Localization.instance.Get("FruitNote10"), info.Fnt_Note.Text);
		info.Off();

		book.transform.Find("Btn_Right").GetComponent<UIButton>().Tap();
		book.transform.Find("Btn_Right").GetComponent<UIButton>().Tap();
		Assert.Equal(Color.white, Mark(book, 1, "Aliens"));
		Assert.Equal(Color.black, Mark(book, 4, "Aliens"));
	}
}
