using UnityEngine;

/// <summary>
/// A question with Yes and No in the play: each answer sends its method (when one is given) to the
/// object that asked, and the popup closes. It stands on the back-button stack as the message boxes
/// do, so the back button answers No.
/// </summary>
public class Popup_YesNo : MonoBehaviour
{
	public SpriteText	Fnt_Message;
	
	private GameObject	Target;
	private string		YesMethod;
	private string		NoMethod;
	
	void Start()
	{
		if(BackButtonManager.Instance != null)
			BackButtonManager.Instance.AddStack(new BackState(gameObject, "Click_No"));
	}
	
	public void SetMessage(string TmpMessage)
	{
		Fnt_Message.Text = TmpMessage;
	}
	
	public void SetSendMessage(GameObject TmpTarget, string TmpYesMethod, string TmpNoMethod)
	{
		Target		= TmpTarget;
		YesMethod	= TmpYesMethod;
		NoMethod	= TmpNoMethod;
	}
	
	private void Click_Yes()
	{
		Answer(YesMethod);
	}
	
	private void Click_No()
	{
		Answer(NoMethod);
	}
	
	private void Answer(string MethodName)
	{
		Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click", false);
		if(!string.IsNullOrEmpty(MethodName))
		{
			Target.SendMessage(MethodName);
		}
		if(BackButtonManager.Instance != null)
			BackButtonManager.Instance.RemoveFinalStack(gameObject);
		Destroy(gameObject);
	}
}
