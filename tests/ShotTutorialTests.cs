/*
 * Plays the shot mechanics in the play scene using host text commands and Input state. Shoot turns
 * a world position into screen coordinates by adding half the screen size, so the world origin
 * lands at the screen centre, then holds the touch for the given seconds. Apple spawns a normal
 * apple with zero speed, so a hit depends only on the aim. The later tests cover the tutorial
 * scene and a stage's opening dialogue, restoring the shared stage index afterwards.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's shot (Mng_Controller and its sound ball), the power shot, the tutorial play of scene 1
/// (Mng_Tutorial) and the dialogue that opens a stage (Mng_Dialogue, Popup_Dialogue).
/// </summary>
public class ShotTutorialTests
{
	/// <summary>A host command, as the player types it.</summary>
	static void Command(string line)
	{
		Program.Command(line, TextWriter.Null);
	}

	/// <summary>A touch held on the world position for the time, then released.</summary>
	static void Shoot(Vector3 pos, float seconds)
	{
		// Example: world (-100, 300) on a 640 by 960 screen gives touch 220 780, the same point
		// the first test sets directly.
		Command("touch " + (pos.x + Screen.width * 0.5f) + " " + (pos.y + Screen.height * 0.5f) + " " + seconds);
	}

	static EnemiesBaseAI Apple(Vector3 pos)
	{
		EnemiesBaseAI apple = Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, pos);
		apple.MovingSpeed = 0f;
		return apple;
	}

	[Fact]
	public void AHeldTouchAimsTheDottedLineAndTheReleaseKillsTheAppleAndScores()
	{
		Play.Start(3);
		Play.Run(0.2f);
		EnemiesBaseAI apple = Apple(new Vector3(-100f, 300f, 0f));
		// The touch is held on the apple's screen point and the dotted aim line shows; clearing
		// input releases the shot.
		Input.SetTouch(220f, 780f);
		Play.Run(0.2f);
		Assert.True(Mng_Controller.instance.DottedLineParent.activeSelf);
		Input.Clear();
		Play.Run(1.5f);
		Assert.True(apple.Dead);
		Assert.True(Mng_Score.instance.GetTotalScore() > 0f);
		Assert.Equal(0, Mng_Controller.CurrentSoundWaveCount);
	}

	[Fact]
	public void HoldingChargesOnlyUpToTheAllowedLevelAndAChargedBallHitsHarder()
	{
		Play.Start(3);
		Play.Run(0.2f);
		Mng_Controller controller = Mng_Controller.instance;
		// With the charge capped at level 1, holding past the full-power time reaches level 1 and
		// no higher.
		controller.MaxLevelFullPower = 1;
		Input.SetTouch(320f, 900f);
		Play.Run(controller.GetFullPowerTime() + 0.1f);
		Assert.Equal(1, controller.LevelFullPower);
		Assert.True(controller.IsPowerUpState);
		Input.Clear();
		Play.Run(Time.FrameStep);
		// The level drops to 0 one frame after release.
		Assert.Equal(0, controller.LevelFullPower);
		Play.Run(1.5f);

		// The same aim without the charge: a watermelon above takes less from a plain ball.
		EnemiesBaseAI melon = Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, new Vector3(0f, 300f, 0f));
		melon.MovingSpeed = 0f;
		Shoot(new Vector3(0f, 400f, 0f), 0.1f);
		Play.Run(1.5f);
		// The plain ball's damage is the life lost; life is then restored so the charged shot
		// starts from the same point.
		float plainDamage = melon.TotalLife - melon.Life;
		melon.Life = melon.TotalLife;
		Shoot(new Vector3(0f, 400f, 0f), controller.GetSecondPowerTime() + 0.1f);
		Play.Run(1.5f);
		// Held past the second power time, the ball must do more than 1.4 times the plain damage.
		Assert.True(melon.TotalLife - melon.Life > plainDamage * 1.4f);
	}

	[Fact]
	public void TheFullGaugeFiresAPowerShotOnAShakeThatHitsTheWholeScreen()
	{
		Play.Start(3);
		Play.Run(0.2f);
		Mng_Controller controller = Mng_Controller.instance;
		// A shake with an empty gauge fires nothing.
		Command("shake");
		Assert.Equal(0, controller.CountFirePowerShot);
		// Three times the power shot time fills the gauge at once to state 1; after twice that
		// time it is in state 3 with the bar full.
		controller.AddPowerShotDeltaTime(controller.PowerShotTime * 3f);
		Assert.Equal(1, Mng_Controller.PowerShotState);
		Play.Run(controller.PowerShotTime * 2f);
		Assert.Equal(3, Mng_Controller.PowerShotState);
		Assert.Equal(1f, controller.Prg_PowerShot.Value);

		EnemiesBaseAI left = Apple(new Vector3(-250f, 400f, 0f));
		EnemiesBaseAI right = Apple(new Vector3(250f, -300f, 0f));
		Command("shake");
		Play.Run(1.5f);
		// Apples on opposite sides both die from one shake, and the gauge starts over.
		Assert.True(left.Dead && right.Dead);
		Assert.Equal(1, controller.CountFirePowerShot);
		Assert.Equal(0, Mng_Controller.PowerShotState);
		Assert.True(controller.Prg_PowerShot.Value < 0.2f);
	}

	[Fact]
	public void TheTutorialTalksGuidesThreeDrillsAndEndsTheStageCleared()
	{
		Play.Start(1);
		Play.Run(0.1f);
		Popup_Dialogue popup = Object.FindObjectOfType<Popup_Dialogue>();
		Assert.Equal("The fruit are coming for the earth! Only your sound can stop them.", popup.Lbl_Message[0].Text);
		Assert.Equal("Dr. K", popup.Lbl_Name[0].Text);
		// drills records the charge cap plus one each time a tutorial apple shows. The check fails
		// if the cap ever falls below its last seen value, and a final 3 means the cap reached 2.
		int drills = 0;
		for (int i = 0; i < 200 && GameManager.gameState != GameState.GameOver; i++)
		{
			Play.Run(0.25f);
			Enemies_AppleTutorial apple = System.Array.Find(Object.FindObjectsOfType<Enemies_AppleTutorial>(), e => e.gameObject.activeInHierarchy && !e.Dead);
			if (apple != null)
			{
				Assert.False(Mng_Controller.instance.MaxLevelFullPower < drills - 1);
				drills = Mng_Controller.instance.MaxLevelFullPower + 1;
				Shoot(apple.transform.position, 0.1f);
			}
			else if (Mng_Controller.CurrentSoundWaveCount == 0)
			{
				// With no apple and nothing in flight, a tap moves the talk on.
				Command("touch 320 100");
			}
		}
		Assert.Equal(3, drills);
		// Nine kills across the three drills.
		Assert.Equal(9, Mng_Score.instance.CountKillEnemies.get());
		Assert.Equal(GameState.GameOver, GameManager.gameState);

		// The cleared tutorial stage is the first round cleared, in the save: a later start goes home.
		Play.Run(3f);
		Assert.True(Object.FindObjectOfType<Popup_Result>().GO_ResultClear.activeSelf);
		GameData.ResetGameData();
		GameData.LoadGameData(PlayerPrefs.GetString("GameData", string.Empty));
		Assert.Equal(1, GameData.userinfo.ClearRound.get());
	}

	[Fact]
	public void AStageNotYetClearedShowsItsLinesOneTapAtATimeThenPlays()
	{
		// The index is set before the start because scene 3 reads it as it builds.
		GameManager.StageIndex.set(9);
		try
		{
			Play.Start(3);
			Play.Run(0.5f);
			Popup_Dialogue popup = Object.FindObjectOfType<Popup_Dialogue>();
			// The state stays Ready while the line waits, even after two seconds; one tap moves it
			// to Play and removes the dialogue manager.
			Assert.Equal(GameState.Ready, GameManager.gameState);
			Assert.Equal("So you are the one who has been popping my apples. Prepare yourself!", popup.Lbl_Message[0].Text);
			Assert.Equal("Apple Boss", popup.Lbl_Name[0].Text);
			Assert.Equal("BossApple0", popup.PS_Boss.CurAnimName);
			Play.Run(2f);
			Assert.Equal(GameState.Ready, GameManager.gameState);
			Command("touch 320 480");
			Play.Run(0.1f);
			Assert.Equal(GameState.Play, GameManager.gameState);
			Assert.Null(Object.FindObjectOfType<Mng_Dialogue>());

			// Once the stage is cleared its lines are not shown again.
			GameData.userinfo.ClearRound.set(10);
			GameData.SaveGameData();
			// Scene 3 is reloaded with round 10 saved as cleared, so the index 9 stage counts as
			// cleared.
			Application.LoadLevel(3);
			Play.Run(0.1f);
			Assert.Equal(GameState.Play, GameManager.gameState);
			Assert.Null(Object.FindObjectOfType<Popup_Dialogue>());
		}
		finally
		{
			GameManager.StageIndex.set(0);
		}
	}
}
