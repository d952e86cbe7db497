using UnityEngine;

/// <summary>
/// Lets the player choose the next normal stage or the next hard stage; the choice opens that
/// stage's ready box, which grows out of the object that opened this one.
/// </summary>
public class MessageBox_SelfSelectLevel : MessageBoxParent
{
	public SpriteText Fnt_Normal;
	public SpriteText Fnt_Hard;

	GameObject CallbackGameObject;
	SInt NormalEpisode = new SInt();
	SInt NormalStage = new SInt();
	SInt HardEpisode = new SInt();
	SInt HardStage = new SInt();

	bool IsSelected = false;

	public void Init(GameObject callback, int normalEpisode, int normalStage, int hardEpisode, int hardStage)
	{
		CallbackGameObject = callback;
		NormalEpisode.set(normalEpisode);
		NormalStage.set(normalStage);
		HardEpisode.set(hardEpisode);
		HardStage.set(hardStage);
		IsSelected = false;

		Fnt_Normal.Text = string.Format(Localization.instance.Get("Format_StageNormal"), normalEpisode + 1, normalStage + 1);
		Fnt_Hard.Text = string.Format(Localization.instance.Get("Format_StageHard"), hardEpisode + 1, hardStage + 1);

		Show(this, BoxSize.Short);
		Anim_Show();
	}

	// Mission level 0 is the normal mode, 1 the hard mode.
	void Click_Normal()
	{
		OpenReady(0, NormalEpisode.get(), NormalStage.get());
	}

	void Click_Hard()
	{
		OpenReady(1, HardEpisode.get(), HardStage.get());
	}

	void OpenReady(int missionLevel, int episode, int stage)
	{
		if (IsSelected) return;
		IsSelected = true;

		Die();

		if (Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_Ready(transform.position, missionLevel, episode, stage, CallbackGameObject.transform.position);
		}
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio(IsSelected ? "Sounds/UI/button_click" : "Sounds/UI/button_quit");

		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
	}
}
