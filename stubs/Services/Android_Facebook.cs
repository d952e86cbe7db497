// Stand-in for the Facebook plugin (social login, invites, profile pictures): no social network is
// reached, the player is never logged in and a login attempt fails.
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's Facebook session: login state, friend invites and friends' pictures.
/// </summary>
public class Android_Facebook : MonoBehaviour
{
	private static Android_Facebook s_Instance = null;
	public static Android_Facebook Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Android_Facebook)) as Android_Facebook;
				if (s_Instance == null)
					s_Instance = new GameObject("Android_Facebook").AddComponent<Android_Facebook>();
			}
			return s_Instance;
		}
	}

	bool isLogin = false;

	public bool FB_IsLogin()
	{
		return isLogin;
	}

	/// <summary>The attempt fails: no network answers, so the player stays logged out.</summary>
	public void FB_LogIn()
	{
		isLogin = false;
	}

	/// <summary>Ends the session; byPlayer marks a logout the player asked for.</summary>
	public void FB_LogOut(bool byPlayer)
	{
		isLogin = false;
	}

	/// <summary>
	/// Invites friends with the message. An invite needs a login: the player is asked for one (the
	/// game's social login box, the next frame, as the network's own screen would come), and as a
	/// login fails, no invite goes out.
	/// </summary>
	public void FB_AppRequest(string message)
	{
		if (!isLogin)
			StartCoroutine(AskLogin());
	}

	IEnumerator AskLogin()
	{
		yield return null;
		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_SocialLogin(new Vector3(0f, 0f, -130f));
	}

	/// <summary>
	/// Loads the friend's picture into the sprite. Pictures come with a login, so the sprite keeps
	/// the frame it shows.
	/// </summary>
	public void SetImage(PackedSprite sprite, string id, int width, int height)
	{
	}
}
