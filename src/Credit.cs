using System.Collections;
using UnityEngine;

/// <summary>
/// The credits that the option box opens: the text rolls up from below the screen and the popup
/// closes when it has passed, or on a tap (Close).
/// </summary>
public class Credit : MonoBehaviour
{
	public SpriteText Fnt_Credit;
	/// <summary>
	/// Rolling speed, in units a second.
	/// </summary>
	public float Speed = 60f;

	public void Init()
	{
		Fnt_Credit.Text = Localization.instance.Get("CreditText");
		StartCoroutine(Roll());
	}

	/// <summary>
	/// Rises from where the option box put it (half a screen below the centre) to half a screen
	/// above the centre.
	/// </summary>
	IEnumerator Roll()
	{
		float endY = Screen.height * 0.5f;
		while (transform.position.y < endY)
		{
			transform.position += Vector3.up * Speed * Time.deltaTime;
			yield return null;
		}
		Destroy(gameObject);
	}

	void Close()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");
		Destroy(gameObject);
	}
}
