using UnityEngine;

/// <summary>
/// Warns that the chosen stage is hard for the player's present power; going on opens the stage's
/// ready box.
/// </summary>
public class MessageBox_IsHardLevel : MessageBoxParent
{
	public SpriteText Fnt_Title;
	public SpriteText Fnt_Message;

	SInt CurrentMissionLevel = new SInt();
	SInt CurrentEpisode = new SInt();
	SInt CurrentStage = new SInt();
	Vector3 AnimPos;

	bool IsYes = false;

	public void Init(int myMissionLevel, int myEpisode, int myStage, Vector3 animPos)
	{
		CurrentMissionLevel.set(myMissionLevel);
		CurrentEpisode.set(myEpisode);
		CurrentStage.set(myStage);
		AnimPos = animPos;
		IsYes = false;

		Fnt_Title.Text = string.Format(Localization.instance.Get("Format_StageNormal"), myEpisode + 1, myStage + 1);
		Fnt_Message.Text = Localization.instance.Get("HardLevelMsg");

		Show(this, BoxSize.Short);
		Anim_Show();
	}

	void Click_Yes()
	{
		// Ignores repeated taps so only one ready box opens.
		if (IsYes) return;
		IsYes = true;

		Die();

		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Ready(transform.position, CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get(), AnimPos);
		}
	}

	void Click_No()
	{
		Die();
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio(IsYes ? "Sounds/UI/button_click" : "Sounds/UI/button_quit");

		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
	}
}
