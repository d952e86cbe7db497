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
