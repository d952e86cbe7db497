/*
 * Checks the message-box core on scene 2 without loading save data. A yes/no box calls its opener
 * back by method name only on Ok, and No or the back key just close it. The fade button stays up
 * while any box is open. The back button closes only the top box, and queued popups show in the
 * order they were added.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The message-box core (Mng_MessageBox, MessageBoxParent, the back button and the popup queue) on the
/// home screen, where the game opens most boxes.
/// </summary>
public class MessageBoxTests
{
	/// <summary>A script that a box calls back by name, as the game's boxes call their openers.</summary>
	class Opener : MonoBehaviour
	{
		/// <summary>
		/// Counts callbacks; the box reaches Answer through the method name passed when the box is
		/// created.
		/// </summary>
		public int Answers;
		void Answer() { Answers++; }
	}

	static T Open<T>() where T : Component
	{
		Play.Run(0.1f);
		return Object.FindObjectsOfType<T>().Single(b => b.gameObject.activeInHierarchy);
	}

	static void Tap(Component box, string button)
	{
		box.transform.Find(button).GetComponent<UIButton>().Tap();
		Play.Run(0.5f);
	}

	[Fact]
	public void YesNoShowsItsTextYesAnswersAndNoOrBackOnlyClose()
	{
		Play.Start(2);
		Opener opener = new GameObject("Opener").AddComponent<Opener>();
		Mng_MessageBox boxes = Mng_MessageBox.instance;

		boxes.CreateMessageBox_YesNo(new Vector3(0, 0, -50), "Sell this pet?", opener.gameObject, "Answer", 0);
		MessageBox_YesNo box = Open<MessageBox_YesNo>();
		Assert.Equal("Sell this pet?", box.Fnt_Message2.Text);
		Assert.True(Effect_Fade.Instance.Btn_Fade.gameObject.activeSelf);
		Tap(box, "Btn_Ok");
		Assert.Equal(1, opener.Answers);
		Assert.True(box == null);
		Assert.False(Effect_Fade.Instance.Btn_Fade.gameObject.activeSelf);

		boxes.CreateMessageBox_YesNo(new Vector3(0, 0, -50), "Sell this pet?", opener.gameObject, "Answer", 0);
		box = Open<MessageBox_YesNo>();
		Tap(box, "Btn_No");
		Assert.True(box == null);

		boxes.CreateMessageBox_YesNo(new Vector3(0, 0, -50), "Sell this pet?", opener.gameObject, "Answer", 0);
		box = Open<MessageBox_YesNo>();
		// Escape is held for exactly one frame and then cleared, so the back key acts once.
		Input.SetKey(KeyCode.Escape);
		Engine.Frame();
		Input.Clear();
		Play.Run(0.1f);
		Assert.True(box == null);
		Assert.Equal(1, opener.Answers);
		// After three closes the back-button stack is empty, so no box was left registered.
		Assert.Empty(BackButtonManager.Instance.listStack);
	}

	[Fact]
	public void TheBackButtonClosesOnlyTheTopBox()
	{
		Play.Start(2);
		Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0, 0, -50), "First", null, string.Empty, 0);
		MessageBox_YesNo first = Open<MessageBox_YesNo>();
		Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, -60), "Second");
		MessageBox_Yes second = Open<MessageBox_Yes>();

		// Only the top box closes. The fade stays because the first box is still open.
		BackButtonManager.Instance.Click_BtnBack();
		Play.Run(0.1f);
		Assert.True(second == null);
		Assert.False(first == null);
		Assert.True(Effect_Fade.Instance.Btn_Fade.gameObject.activeSelf);
	}

	[Fact]
	public void QueuedPopupsShowOneAfterAnother()
	{
		Play.Start(2);
		Mng_MessageBoxStack stack = Mng_MessageBoxStack.Instance;
		stack.AddPopup(() => Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, -50), "Gift"));
		stack.AddPopup(() => Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0, 0, -50), "Mission"));

		// The first queued popup shows now; closing it brings up the next one, in the order added.
		stack.ShowNextPopup(false);
		MessageBox_Yes box = Open<MessageBox_Yes>();
		Assert.Equal("Gift", box.Fnt_Message.Text);
		Tap(box, "Btn_Ok");
		Assert.True(box == null);
		Assert.Equal("Mission", Open<MessageBox_Yes>().Fnt_Message.Text);
	}
}
