// Stand-in for the game server client: never opens a connection and answers from local state.
// Platform and partner come from GAME_OS and GAME_COMPANY (enum names), the first of each if unset.
using System;
using UnityEngine;

public class Mng_Server : MonoBehaviour
{
	public enum ServerType { Live, China, Test }

	static Mng_Server instance;
	public static Mng_Server Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(Mng_Server)) as Mng_Server;
				if (instance == null)
					instance = new GameObject("Mng_Server").AddComponent<Mng_Server>();
			}
			return instance;
		}
	}

	public OSType osType = Parse("GAME_OS", OSType.Android);
	public CompanyType company = Parse("GAME_COMPANY", CompanyType.Fenrevio);
	public ServerType serverType = ServerType.Live;
	/// <summary>The server does not demand encrypted level sheets: plain ones are read.</summary>
	public bool OnEncrypt = false;

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	static T Parse<T>(string variable, T fallback) where T : struct
	{
		T value;
		return Enum.TryParse(Environment.GetEnvironmentVariable(variable), out value) ? value : fallback;
	}
}
