// Stand-in for the EZ GUI UIManager: only the input lock that the buttons honour; no input
// dispatch, no cameras. One per scene: found in the scene, or made on first use.
using UnityEngine;

public class UIManager : MonoBehaviour
{
	static UIManager s_instance;

	bool inputLocked;

	public static UIManager instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = FindObjectOfType<UIManager>();
				if (s_instance == null)
					s_instance = new GameObject("UIManager").AddComponent<UIManager>();
			}
			return s_instance;
		}
	}

	// True while taps are ignored. One UnlockInput undoes any number of LockInput calls.
	public bool InputLocked
	{
		get { return inputLocked; }
	}

	public void LockInput()
	{
		inputLocked = true;
	}

	public void UnlockInput()
	{
		inputLocked = false;
	}
}
