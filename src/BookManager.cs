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
	/// Puts the index into the kind's collection (once), in the form IsExistPetInCollect reads.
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
	/// The fruits' book entry of a boss as it looks in the stage: the boss's first entry plus its
	/// look there (CVSkeleton's skin "1" to "3" is the entry n, n + 1 or n + 2). Not a boss: Apple.
	/// </summary>
	public static DictionaryEnemyType GetDictionaryEnemyType(EnemiesType eType, int EpisodeIndex, int StageIndex)
	{
		DictionaryEnemyType first;
		switch(eType)
		{
			case EnemiesType.BossApple:			first = DictionaryEnemyType.Boss_Apple;			break;
			case EnemiesType.BossPear:			first = DictionaryEnemyType.Boss_Pear;			break;
			case EnemiesType.BossAppleHard:		first = DictionaryEnemyType.Boss_BigApple;		break;
			case EnemiesType.BossOrange:		first = DictionaryEnemyType.Boss_Orange;		break;
			case EnemiesType.BossStrawberry:	first = DictionaryEnemyType.Boss_Strawberry;	break;
			case EnemiesType.BossPineapple:		first = DictionaryEnemyType.Boss_Pineapple;		break;
			case EnemiesType.BossWatermelon:	first = DictionaryEnemyType.Boss_Watermelon;	break;
			case EnemiesType.BossDragonFruit:	first = DictionaryEnemyType.Boss_DragonFruit;	break;
			case EnemiesType.BossGrape:			first = DictionaryEnemyType.Boss_Grape;			break;
			default:							return DictionaryEnemyType.Apple;
		}
		int look = int.Parse(CVSkeleton.GetSkinName(eType, EpisodeIndex, StageIndex)) - 1;
		return (DictionaryEnemyType)((int)first + look);
	}

	/// <summary>
	/// An enemy met in a play enters the fruits' book as it looks in this stage: a fruit with three
	/// looks by the stage's third (0-9, 10-19, 20 on, the bands CVSkeleton gives its skins; a grape
	/// egg's looks are 150, 160 and 170), a boss by its skin. Kinds without an entry (rocks, golden
	/// fruits...) are not kept.
	/// </summary>
	public static void MeetEnemy(EnemiesType eType, int EpisodeIndex, int StageIndex)
	{
		int look = StageIndex < 10 ? 0 : (StageIndex < 20 ? 1 : 2);
		int entry;
		switch(eType)
		{
			case EnemiesType.TutorialApple0:	entry = (int)DictionaryEnemyType.TutorialApple;	break;
			case EnemiesType.Apple:
			case EnemiesType.TutorialApple1:	entry = (int)DictionaryEnemyType.Apple + look;		break;
			case EnemiesType.AppleHard:
			case EnemiesType.TutorialApple2:	entry = (int)DictionaryEnemyType.BigApple + look;	break;
			case EnemiesType.Pear:				entry = (int)DictionaryEnemyType.Pear + look;		break;
			case EnemiesType.Orange:			entry = (int)DictionaryEnemyType.Orange + look;		break;
			case EnemiesType.Strawberry:		entry = (int)DictionaryEnemyType.Strawberry + look;	break;
			case EnemiesType.Pineapple:			entry = (int)DictionaryEnemyType.Pineapple + look;	break;
			case EnemiesType.Watermelon:		entry = (int)DictionaryEnemyType.Watermelon + look;	break;
			case EnemiesType.DragonFruit:		entry = (int)DictionaryEnemyType.DragonFruit + look;	break;
			case EnemiesType.Grape:				entry = (int)DictionaryEnemyType.Grape + look;		break;
			case EnemiesType.GrapeEgg:			entry = 150 + look * 10;							break;
			case EnemiesType.Banana:			entry = (int)DictionaryEnemyType.Banana;			break;
			case EnemiesType.StarFruit:			entry = (int)DictionaryEnemyType.StarFruit;			break;
			case EnemiesType.DropShipApple:		entry = (int)DictionaryEnemyType.Ship_Apple;		break;
			case EnemiesType.DropShipOrange:	entry = (int)DictionaryEnemyType.Ship_Orange;		break;
			case EnemiesType.DropShipStrawberry:	entry = (int)DictionaryEnemyType.Ship_Strawberry;	break;
			case EnemiesType.DropShipPineapple:	entry = (int)DictionaryEnemyType.Ship_Pineapple;	break;
			case EnemiesType.DropShipWatermelon:	entry = (int)DictionaryEnemyType.Ship_Watermelon;	break;
			case EnemiesType.BossApple:
			case EnemiesType.BossAppleHard:
			case EnemiesType.BossPear:
			case EnemiesType.BossOrange:
			case EnemiesType.BossStrawberry:
			case EnemiesType.BossPineapple:
			case EnemiesType.BossWatermelon:
			case EnemiesType.BossDragonFruit:
			case EnemiesType.BossGrape:			entry = (int)GetDictionaryEnemyType(eType, EpisodeIndex, StageIndex);	break;
			default:							return;
		}
		AddObjectToCollection("Enemies", entry);
	}
}
