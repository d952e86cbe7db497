using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps the player's record in PlayerPrefs under "PlayerRecord" (the string that the game data
/// save carries as P_PR): the record written as XML and protected with Encryptor.
/// </summary>
public static class RecordManager
{
	const string Key = "PlayerRecord";
	static readonly XmlSerializer serializer = new XmlSerializer(typeof(PlayerRecord));

	/// <summary>
	/// A copy of the stored record; an empty store gives a new, zeroed record.
	/// </summary>
	public static PlayerRecord GetRecord()
	{
		string stored = PlayerPrefs.GetString(Key, string.Empty);
		if (string.IsNullOrEmpty(stored))
			return new PlayerRecord();

		string xml = Encryptor.GetDecryptString(stored, false);
		using (StringReader reader = new StringReader(xml))
		{
			return (PlayerRecord)serializer.Deserialize(reader);
		}
	}

	public static void SetRecord(PlayerRecord record)
	{
		using (StringWriter writer = new StringWriter())
		{
			serializer.Serialize(writer, record);
			PlayerPrefs.SetString(Key, Encryptor.GetEncryptString(writer.ToString(), false));
		}
	}
}
