using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorial's stages in the play scene (1-3: the mini-SATI drills; 1-5: the power shot fired by a shake)
/// and the demo that the first start shows before the tutorial.
/// </summary>
public class TutorialStageTests
{
	static void Command(string line)
	{
		Program.Command(line, TextWriter.Null);
	}

	static string Line()
	{
		Popup_Dialogue popup = Object.FindObjectOfType<Popup_Dialogue>();
		return popup != null && popup.gameObject.activeInHierarchy ? popup.Lbl_Message[0].Text : null;
	}

	/// <summary>Stage index S of the first episode started in the play scene, with S rounds cleared.</summary>
	static void StartStage(int stage)
	{
		GameManager.StageIndex.set(stage);
		Play.Start(3);
		Play.Run(0.1f);
		GameData.userinfo.ClearRound.set(stage);
	}

	/// <summary>
	/// Plays on as a player would until the play ends: a tap for each line, a shake while the shaking hand shows,
	/// a charged shot at a tutorial apple (when shooting); gives the lines seen, in order.
	/// </summary>
	static List<string> PlayOn(bool shoot)
	{
		List<string> lines = new List<string>();
		for (int i = 0; i < 400 && GameManager.gameState != GameState.GameOver; i++)
		{
			Play.Run(0.25f);
			Enemies_AppleTutorial apple = System.Array.Find(Object.FindObjectsOfType<Enemies_AppleTutorial>(), e => e.gameObject.activeInHierarchy && !e.Dead);
			if (Line() != null)
			{
				if (lines.Count == 0 || lines[lines.Count - 1] != Line()) lines.Add(Line());
				Command("touch 320 100");
			}
			else if (Object.FindObjectOfType<Mng_Tutorial>().GO_ShakeHand.gameObject.activeSelf) Command("shake");
			else if (shoot && apple != null && Mng_Controller.CurrentSoundWaveCount == 0)
			{
				Vector3 pos = apple.transform.position;
				Command("touch " + (pos.x + Screen.width * 0.5f) + " " + (pos.y + Screen.height * 0.5f) + " " + (Mng_Controller.instance.GetFullPowerTime() + 0.1f));
			}
		}
		Assert.Equal(GameState.GameOver, GameManager.gameState);
		Play.Run(3f);
		return lines;
	}

	static string[] Strings(string prefix, int count)
	{
		string[] lines = new string[count];
		for (int i = 0; i < count; i++) lines[i] = Localization.instance.Get(prefix + (i + 1));
		return lines;
	}

	[Fact]
	public void Stage1_3RunsItsMiniSATIDrillsInsteadOfItsWavesAndEndsCleared()
	{
		try
		{
			StartStage(2);
			List<string> lines = PlayOn(true);
			Assert.Equal(Strings("Tutorial_02_0", 4), lines);
			Assert.Null(Object.FindObjectOfType<Enemies_Apple>());
			Assert.Equal(3, GameData.userinfo.ClearRound.get());
		}
		finally { GameManager.StageIndex.set(0); }
	}

	[Fact]
	public void Stage1_5FillsThePowerShotTwiceForAShakeToFireAndEndsCleared()
	{
		try
		{
			StartStage(4);
			List<string> lines = PlayOn(false);
			Assert.Equal(Strings("Tutorial_03_0", 4), lines);
			Assert.Equal(2, Mng_Controller.instance.CountFirePowerShot);
			Assert.Equal(5, GameData.userinfo.ClearRound.get());
		}
		finally { GameManager.StageIndex.set(0); }
	}

	[Fact]
	public void AFirstStartShowsTheDemoWhoseReloadRunsTheTutorial()
	{
		Play.Start(0);
		for (int i = 0; i < 200 && Application.loadedLevel != 5; i++) Engine.Frame();
		Command("key Space");
		Play.Run(1f);
		Assert.Equal(1, Application.loadedLevel);
		GameManager demo = GameManager.instance;
		Assert.Equal(1, demo.OnBot.get());
		Assert.Equal("One year later...", Object.FindObjectOfType<Mng_Tutorial>().Lbl_After1Year.Text);

		for (int i = 0; i < 200 && demo != null; i++)
		{
			Play.Run(0.5f);
			if (demo != null && Line() != null) Command("touch 320 100");
		}
		Assert.True(demo == null);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, GameManager.instance.OnBot.get());
		Assert.Equal(Localization.instance.Get("Tutorial_01_01"), Line());
	}
}
