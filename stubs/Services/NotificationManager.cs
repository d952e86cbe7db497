// Stand-in for the native share sheet plugin: no sheet is shown; opening one prints what it would
// share, as Application.OpenURL prints its address.
using UnityEngine;

/// <summary>
/// The device's share sheet for a picture and a message.
/// </summary>
public class NotificationManager : MonoBehaviour
{
	private static NotificationManager s_Instance = null;
	public static NotificationManager Instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = FindObjectOfType(typeof(NotificationManager)) as NotificationManager;
			return s_Instance;
		}
	}

	/// <summary>Opens the share sheet with the picture at imagePath and the message.</summary>
	public void OpenActionSheetWithImagePath(string imagePath, string message)
	{
		Debug.Log("Share: " + message + " [" + imagePath + "]");
	}
}
