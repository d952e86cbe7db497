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

	/// <summary>
	/// Puts the index into the collection of that kind, if it is not there yet.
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

	/// <summary>
	/// The book entry of a boss as it looks in that stage: the boss's first entry plus its look (the
	/// skin CVSkeleton gives it there, "1" to "3"). Other enemies are not told apart here: Apple.
	/// </summary>
	public static DictionaryEnemyType GetDictionaryEnemyType(EnemiesType enemyType, int EpisodeIndex, int StageIndex)
	{
		DictionaryEnemyType first;
		switch(enemyType)
		{
		case EnemiesType.BossApple:			first = DictionaryEnemyType.Boss_Apple;			break;
		case EnemiesType.BossAppleHard:		first = DictionaryEnemyType.Boss_BigApple;		break;
		case EnemiesType.BossOrange:		first = DictionaryEnemyType.Boss_Orange;		break;
		case EnemiesType.BossPear:			first = DictionaryEnemyType.Boss_Pear;			break;
		case EnemiesType.BossPineapple:		first = DictionaryEnemyType.Boss_Pineapple;		break;
		case EnemiesType.BossStrawberry:	first = DictionaryEnemyType.Boss_Strawberry;	break;
		case EnemiesType.BossWatermelon:	first = DictionaryEnemyType.Boss_Watermelon;	break;
		case EnemiesType.BossDragonFruit:	first = DictionaryEnemyType.Boss_DragonFruit;	break;
		case EnemiesType.BossGrape:			first = DictionaryEnemyType.Boss_Grape;			break;
		default:							return DictionaryEnemyType.Apple;
		}
		int look = int.Parse(CVSkeleton.GetSkinName(enemyType, EpisodeIndex, StageIndex)) - 1;
		return (DictionaryEnemyType)((int)first + look);
	}
}
