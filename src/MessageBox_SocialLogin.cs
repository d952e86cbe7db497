using UnityEngine;

/// <summary>
/// Asks the player to log in to the social network; it closes once the login holds, and says so
/// when the login fails.
/// </summary>
public class MessageBox_SocialLogin : MessageBoxParent
{
	public SpriteText Fnt_Message;

	public void Init()
	{
		Fnt_Message.Text = Localization.instance.Get("SocialLoginMsg");

		Show(this, BoxSize.Short);
		Anim_Show();
	}

	void Click_Login()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		Android_Facebook.Instance.FB_LogIn();

		if (Android_Facebook.Instance.FB_IsLogin())
		{
			Die();
		}
		else
		{
			Fnt_Message.Text = Localization.instance.Get("SocialLoginFailed");
		}
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
	}
}
