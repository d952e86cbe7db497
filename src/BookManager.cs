using System.Collections;
using UnityEngine;
using Procurios.Public;

/// <summary>
/// The collection book: which SATIs, mini-SATIs and enemies the player has met, by kind ("SATI",
/// "MINISATI", "Enemies") and index. Each kind is kept in PlayerPrefs under "collection_" + kind as
/// the encrypted JSON {"collection_" + kind: [indexes]}, the form that GameData saves and loads.
/// </summary>
public static class BookManager
{
	/// <summary>
	/// Enters index in the book of the kind; one already there is not entered twice.
	/// </summary>
	public static void AddObjectToCollection(string kind, int index)
	{
		if(IsExistPetInCollect(kind, index))
		{
			return;
		}
		string key = "collection_" + kind;
		Hashtable htData = JSON.JsonDecode(Encryptor.GetDecryptString(PlayerPrefs.GetString(key, string.Empty), false)) as Hashtable;
		if(htData == null || !(htData[key] is ArrayList))
		{
			htData = new Hashtable();
			htData[key] = new ArrayList();
		}
		((ArrayList)htData[key]).Add(index);
		PlayerPrefs.SetString(key, Encryptor.GetEncryptString(JSON.JsonEncode(htData), false));
	}

	public static bool IsExistPetInCollect(string kind, int index)
	{
		string key = "collection_" + kind;
		string data = Encryptor.GetDecryptString(PlayerPrefs.GetString(key, string.Empty), false);
		Hashtable htData = JSON.JsonDecode(data) as Hashtable;
		if(htData == null)
		{
			return false;
		}
		
		ArrayList list = htData[key] as ArrayList;
		if(list == null)
		{
			return false;
		}
		for(int i = 0; i < list.Count; i++)
		{
			if(System.Convert.ToInt32(list[i]) == index)
			{
				return true;
			}
		}
		return false;
	}
}
