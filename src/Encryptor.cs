using System;
using System.Text;

/// <summary>
/// Protects a save string: the text's bytes are mixed with a key (one for the game data, one for the
/// other saves) and written as Base64. It reads back only what it wrote.
/// </summary>
public static class Encryptor
{
	static readonly byte[] GameDataKey = Encoding.UTF8.GetBytes("SATI-GameData");
	static readonly byte[] SaveKey = Encoding.UTF8.GetBytes("SATI-Save");

	public static string GetEncryptString(string text, bool IsGameData)
	{
		return Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(text), IsGameData));
	}

	public static string GetDecryptString(string text, bool IsGameData)
	{
		return Encoding.UTF8.GetString(Mix(Convert.FromBase64String(text), IsGameData));
	}

	static byte[] Mix(byte[] data, bool IsGameData)
	{
		byte[] key = IsGameData ? GameDataKey : SaveKey;
		for (int i = 0; i < data.Length; i++)
			data[i] ^= key[i % key.Length];
		return data;
	}
}
