/*
 * Checks the save round trip. SaveGameData writes GameData state into the PlayerPrefs key
 * GameData, and LoadFromFile flushes and reloads PlayerPrefs before parsing that key, the way a
 * restart would. An unreadable or half-broken save falls back to a new player, and the play scene
 * started on its own reads the saved earth level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The save (GameData): a new player's defaults, and what a save writes comes back from the save file.
/// </summary>
public class SaveTests
{
	static void LoadFromFile()
	{
		// Save then Reload drop whatever exists only in memory, so the load sees just what reached
		// the file.
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
		GameData.LoadGameData(PlayerPrefs.GetString("GameData", string.Empty));
	}

	[Fact]
	public void ANewPlayerStartsFromTheDefaultsAndASaveComesBackAfterARestart()
	{
		Play.Start(0);
		GameData.LoadGameData(PlayerPrefs.GetString("GameData", string.Empty));
		Assert.Equal(0, GameData.userinfo.Gold.get());
		Assert.Equal(0, GameData.userinfo.Level.get());
		Assert.Equal(new[] { 0 }, GameData.satis.Select(s => s.Type.get()));
		Assert.Empty(GameData.pets);

		GameData.userinfo.Gold.set(1234);
		GameData.userinfo.EarthLevel.set(7);
		GameData.CreateSATI(2);
		GameData.CreatePet(5, false);
		string code = GameData.pets[0].Code;
		StageRecord record = StageManager.GetStageRecord(0, 0, 0);
		record.AddPlayResult(true, 4200, 30, StageManager.GetStageInfo(0, 0, 0));
		StageManager.SetStageRecord(record);
		GameData.SaveGameData();
		// The stored string is encoded, so the gold value never appears in it as plain text.
		Assert.DoesNotContain("1234", PlayerPrefs.GetString("GameData"));

		// Memory is cleared first, so every value checked next must come from the file.
		GameData.ResetGameData();
		LoadFromFile();
		Assert.Equal(1234, GameData.userinfo.Gold.get());
		Assert.Equal(7, GameData.userinfo.EarthLevel.get());
		Assert.Equal(new[] { 0, 2 }, GameData.satis.Select(s => s.Type.get()));
		Assert.Equal(2, GameData.GetSelectedSATIType);
		Pet pet = Assert.Single(GameData.pets);
		Assert.Equal(5, pet.Type.get());
		Assert.Equal(code, pet.Code);
		StageManager.GetDictionaryStageRecords();
		Assert.Equal(4200, StageManager.GetStageRecord(0, 0, 0).GetBestScore());
	}

	[Fact]
	public void ASaveThatCannotBeReadStartsANewPlayerAndNothingIsWrittenBeforeALoad()
	{
		Play.Start(0);
		GameData.userinfo.Gold.set(50);
		GameData.SaveGameData();
		// Before any load, SaveGameData writes nothing to the key.
		Assert.Equal(string.Empty, PlayerPrefs.GetString("GameData", string.Empty));

		// A string that is not a save resets to a new player and writes that player's save.
		GameData.LoadGameData("not a save");
		Assert.Equal(0, GameData.userinfo.Gold.get());
		Assert.Single(GameData.satis);
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("GameData", string.Empty));

		// A save that breaks part-way starts a new player too, not the part read plus the defaults.
		GameData.CreateSATI(2);
		// The current save is decrypted and decoded, its Tutorial field broken, then encoded and
		// encrypted again, so only that one field is bad.
		System.Collections.Hashtable save = (System.Collections.Hashtable)Procurios.Public.JSON.JsonDecode(Encryptor.GetDecryptString(GameData.GetSaveData(), true));
		save["Tutorial"] = "broken";
		GameData.LoadGameData(Encryptor.GetEncryptString(Procurios.Public.JSON.JsonEncode(save), true));
		// The type 2 SATI added just before is gone, showing the whole save was dropped.
		Assert.Equal(new[] { 0 }, GameData.satis.Select(s => s.Type.get()));
	}

	[Fact]
	public void ThePlayStartedOnItsOwnReadsTheSavedEarthLevel()
	{
		Play.Start(0);
		GameData.LoadGameData(string.Empty);
		GameData.userinfo.EarthLevel.set(4);
		GameData.SaveGameData();
		// Flushed to the file and cleared from memory, then scene 3 is started directly, so the
		// play scene has to load the save itself.
		PlayerPrefs.Save();
		GameData.ResetGameData();

		Engine.Reset();
		Program.Start(3);
		Play.Run(0.2f);
		Assert.Equal(4, GameData.userinfo.EarthLevel.get());
		// The earth's max health follows the loaded level through CVEarthShield.GetHP.
		Assert.Equal(CVEarthShield.GetHP(4), Mng_Earth.instance.MaxHealth);
	}
}
