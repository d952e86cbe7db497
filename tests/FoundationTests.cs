/*
 * Checks shared services and small helpers that belong to no single screen. These are the pooled
 * one-shot audio player, product and leaderboard ids by platform and partner, blueprint caps, pet
 * skill levels, and two background behaviours that place or tilt an object. Tests that change
 * shared settings, such as Setting.isSound, the server's OS and partner, or Input.acceleration,
 * put them back before they end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FoundationTests
{
	/// <summary>
	/// Only active pool entries count as playing, and the first test expects an entry to go
	/// inactive once its clip has finished.
	/// </summary>
	static OneShot_Audio[] Playing()
	{
		return Mng_Audios.instance.listPooledOneShotAudio.Where(a => a.gameObject.activeInHierarchy).ToArray();
	}

	[Fact]
	public void AudioManagerPlaysAOneShotClipAndTakesTheSlotBack()
	{
		Play.With("Scenes/0/Mng_Audios");
		Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click", true);

		OneShot_Audio slot = Assert.Single(Playing());
		Assert.True(slot.AS_Audio.isPlaying);
		Assert.Equal("button_click", slot.AS_Audio.clip.name);
		Play.Run(1.2f);
		Assert.Empty(Playing());
	}

	[Fact]
	public void AudioPoolCutsTheRingRoundRobinAndGrowsOnlyForUncutSounds()
	{
		Play.Start(0);
		Mng_Audios audios = Mng_Audios.instance;
		// Four cut and four uncut sounds fill eight slots. A further cut sound reuses slot 1
		// rather than growing the pool, while a further uncut one adds a ninth slot, with all nine
		// active.
		for (int i = 0; i < 4; i++) audios.OneShotAudio("Sounds/a", true);
		for (int i = 0; i < 4; i++) audios.OneShotAudio("Sounds/b", false);
		Assert.Equal(8, audios.listPooledOneShotAudio.Count);

		audios.OneShotAudio("Sounds/cut", true);
		Assert.Equal("cut", audios.listPooledOneShotAudio[1].AS_Audio.clip.name);
		audios.OneShotAudio("Sounds/more", false);
		Assert.Equal(9, audios.listPooledOneShotAudio.Count);
		Assert.Equal(9, Playing().Length);
	}

	[Fact]
	public void NoSoundPlaysWhileSoundIsOff()
	{
		Play.Start(0);
		Setting.isSound = false;
		try
		{
			Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click", true);
			Assert.Empty(Playing());
		}
		finally { Setting.isSound = true; }
	}

	[Fact]
	public void PluginIdsFollowThePlatformAndPartner()
	{
		Play.Start(0);
		Mng_Server server = Mng_Server.Instance;
		PluginIDManager ids = PluginIDManager.Instance;
		string android = ids.GetProductId(StoreItemID.TestGem60);
		// An id made for TestGem60 maps back to it, and an unknown id maps to None.
		Assert.Equal(StoreItemID.TestGem60, ids.GetStoreItemID(android));
		Assert.Equal(StoreItemID.None, ids.GetStoreItemID("unknown"));
		Assert.NotEqual(string.Empty, ids.GetAppStoreLink());

		// Leaderboard ids differ by board and by OS, and with the Baidu partner there is no store
		// link. The OS and partner are set back afterwards because Mng_Server.Instance is shared
		// with later tests.
		string board = ids.GetGameCenterLeaderBoardID(LeaderboardType.Score);
		Assert.NotEqual(board, ids.GetGameCenterLeaderBoardID(LeaderboardType.Star));
		server.osType = OSType.iOS;
		Assert.NotEqual(board, ids.GetGameCenterLeaderBoardID(LeaderboardType.Score));
		server.osType = OSType.Android;
		server.company = CompanyType.Baidu;
		Assert.Equal(string.Empty, ids.GetAppStoreLink());
		server.company = CompanyType.Fenrevio;
	}

	[Fact]
	public void BlueprintCountsAreCappedByTheHelperType()
	{
		// Type 1 caps both counts at 8 even though 15 was given. Type 0 gets a cap of 0 from
		// MaxCountCheck, yet it keeps its count of 15.
		Blueprint shield = new Blueprint(1, 15, 15);
		Assert.Equal(8, shield.CurrentCount.get());
		Assert.Equal(8, shield.CurrentAnimCount.get());

		Blueprint none = new Blueprint(0, 15, 3);
		Assert.Equal(0, none.MaxCountCheck());
		Assert.Equal(15, none.CurrentCount.get());
	}

	[Fact]
	public void PetSkillLevelRisesEveryTwoClasses()
	{
		// Classes 1, 3, 4 and 10 give half the class rounded down (0, 1, 2, 5), while class 11
		// gives 0.
		int[] levels = new[] { 1, 3, 4, 10, 11 }.Select(c => new PetPlayAbilities { TotalClass = c }.GetSkillLevel()).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 5, 0 }, levels);
	}

	[Fact]
	public void BackgroundObjectIsPlacedOnceWithinItsScreenRates()
	{
		Play.With();
		GameObject star = new GameObject("Star");
		InitBGObject init = star.AddComponent<InitBGObject>();
		// A width rate of 0.75 puts x at 0.25 of the screen width, and a height range of 0.5 to 1
		// keeps y in the lower half. Layer becomes z. The component then removes itself, while the
		// object stays.
		init.MinWidthRate = init.MaxWidthRate = 0.75f;
		init.MinHeightRate = 0.5f;
		init.MaxHeightRate = 1f;
		init.Layer = 30f;
		Play.Run(0.1f);

		Assert.Equal(0.25f * Screen.width, star.transform.position.x, 3);
		Assert.InRange(star.transform.position.y, 0f, 0.5f * Screen.height);
		Assert.Equal(30f, star.transform.position.z);
		Assert.True(init == null);
		Assert.True(star != null);
	}

	[Fact]
	public void TiltMovesTheObjectTowardsItsSettledPosition()
	{
		Play.With();
		GameObject bg = new GameObject("BG");
		MoveIt move = bg.AddComponent<MoveIt>();
		move.freezeY = true;
		// A tilt of 0.5 on x moves the object to x 50 within a second, and freezeY holds y at 0.
		// The acceleration is reset in finally because Input is shared.
		Input.acceleration = new Vector3(0.5f, 0.5f, 0f);
		try { Play.Run(1f); }
		finally { Input.acceleration = Vector3.zero; }

		Assert.Equal(50f, bg.transform.position.x, 2);
		Assert.Equal(0f, bg.transform.position.y);
	}
}
