using UnityEngine;

/// <summary>
/// Reads the encrypted level sheets. No decoder is here: every sheet answers "error", which its callers
/// take as a sheet that is not encrypted, and they read the plain text instead.
/// </summary>
public class Mng_Encryption : MonoBehaviour
{
	static Mng_Encryption instance;
	public static Mng_Encryption Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(Mng_Encryption)) as Mng_Encryption;
				if (instance == null)
					instance = new GameObject("Mng_Encryption").AddComponent<Mng_Encryption>();
			}
			return instance;
		}
	}

	public string GetDecodeData(string data)
	{
		return "error";
	}
}
