/*
 * Runs the play scene and checks several things. It checks how the earth's health, shield effects
 * and red alert respond to damage and healing. It checks how the pause popup stops and restarts
 * play time and how leaving goes back to the map. It checks how the score and floating texts
 * follow play. Each test begins with StartPlay, which gives scene 3 half a second so that
 * Mng_Earth.instance is set before it is used. Tap finds a button by object name anywhere in the
 * scene and gives it a tenth of a second to act.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The earth (Mng_Earth: health, shield, red alert, the end of a lost stage), the pause popup and the
/// texts that play shows.
/// </summary>
public class EarthTests
{
	/// <summary>The play scene, running, with no chance of a random protective bubble.</summary>
	static Mng_Earth StartPlay()
	{
		Play.Start(3);
		Play.Run(0.5f);
		Mng_Earth earth = Mng_Earth.instance;
		earth.ShieldRate = 0f;
		return earth;
	}

	static void Tap(string name)
	{
		GameObject.Find(name).GetComponent<UIButtonBase>().Tap();
		Play.Run(0.1f);
	}

	[Fact]
	public void EarthLosesHealthRaisesTheAlarmAndEndsTheStageWhenItFalls()
	{
		Mng_Earth earth = StartPlay();
		Assert.Equal(GameState.Play, GameManager.gameState);

		// Health starts at 100. 30 damage leaves 70, and the floating text shows the loss
		// multiplied by 100 as -3,000. At 70 the red alert stays hidden.
		earth.OnDamage(30f, 0f, Vector3.zero);
		Assert.Equal(70f, earth.CurrentHealth);
		Assert.Equal("-3,000", Object.FindObjectOfType<TextDamage>().Lbl_Damage.Text);
		Assert.True(earth.PS_RedAlert[0].IsHidden());

		// 50 more damage leaves 20, which is below the alert line. After a second the shield bar
		// has fallen under half.
		earth.OnDamage(50f, 0f, Vector3.zero);
		Assert.False(earth.PS_RedAlert[0].IsHidden());
		Play.Run(1f);
		Assert.True(earth.Prg_ShieldHealth.Value < 0.5f);

		// The last 20 empties the earth and ends the stage, and any further damage keeps health at
		// 0.
		earth.OnDamage(20f, 0f, Vector3.zero);
		Assert.True(earth.PS_ShieldGreen[0].IsHidden());
		Assert.Equal(GameState.GameOver, GameManager.gameState);
		earth.OnDamage(20f, 0f, Vector3.zero);
		Assert.Equal(0f, earth.CurrentHealth);
	}

	[Fact]
	public void ReducedDamageAndTheProtectiveBubble()
	{
		Mng_Earth earth = StartPlay();
		// A rate of 0.2 takes a fifth off, so 10 damage costs 8 and leaves 92.
		earth.OnDamage(10f, 0.2f, Vector3.zero);
		Assert.Equal(92f, earth.CurrentHealth);

		// A one-second bubble absorbs the next hit entirely. After 1.2 s the bubble is gone, and
		// 10 damage costs the full 10 (92 to 82).
		earth.CreateShield(1f, true);
		earth.OnDamage(10f, 0f, Vector3.zero);
		Assert.Equal(92f, earth.CurrentHealth);
		Play.Run(1.2f);
		Assert.Null(Object.FindObjectOfType<Item_Shield>());
		earth.OnDamage(10f, 0f, Vector3.zero);
		Assert.Equal(82f, earth.CurrentHealth);
	}

	[Fact]
	public void RedAlertComesBelowThirtyPercentAndKeepsPulsingOnlyAtAQuarterOrLess()
	{
		Mng_Earth earth = StartPlay();
		// 69 damage leaves 31, with no alert. 2 more leaves 29, under thirty percent, and the
		// alert shows. Because 29 is above a quarter, the alert stops within 2.5 s.
		earth.OnDamage(69f, 0f, Vector3.zero);
		Assert.True(earth.PS_RedAlert[0].IsHidden());
		earth.OnDamage(2f, 0f, Vector3.zero);
		Assert.False(earth.PS_RedAlert[0].IsHidden());
		Play.Run(2.5f);
		Assert.True(earth.PS_RedAlert[0].IsHidden());

		// At 24, a quarter or less, the alert is still running after 3 s. Healing 50 brings health
		// to 74, and the alert fades again.
		earth.OnDamage(5f, 0f, Vector3.zero);
		Play.Run(3f);
		Assert.False(earth.PS_RedAlert[0].IsHidden());
		earth.OnHeal(50f);
		Play.Run(2.5f);
		Assert.True(earth.PS_RedAlert[0].IsHidden());
	}

	[Fact]
	public void PauseStopsPlayTimeAndResumesIt()
	{
		StartPlay();
		// The popup is built from its prefab and the state is set to Pause by hand. While time
		// scale is 0, play time must not move.
		Object.Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Pause"));
		GameManager.gameState = GameState.Pause;
		Play.Run(0.1f);
		Assert.Equal(0f, Time.timeScale);
		float playTime = Mng_Timer.PlayTime;
		Play.Run(1f);
		Assert.Equal(playTime, Mng_Timer.PlayTime);

		// TBtn_Effect turns sound off at once while the IsSound pref still reads 1. The second tap
		// turns sound back on, since Setting.isSound is shared with later tests.
		Tap("TBtn_Effect");
		Assert.False(Setting.isSound);
		Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
		Tap("TBtn_Effect");

		// Closing resumes time, returns the state to Play, removes the popup and empties the
		// back-button stack.
		Tap("Btn_PauseOff");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.Null(Object.FindObjectOfType<Popup_Pause>());
		Assert.Empty(BackButtonManager.Instance.listStack);
		Play.Run(1f);
		Assert.True(Mng_Timer.PlayTime > playTime);
	}

	[Fact]
	public void BackKeyClosesThePause()
	{
		StartPlay();
		Object.Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Pause"));
		Play.Run(0.1f);
		// The Escape key on its own removes the popup and restores a time scale of 1.
		Program.Command("key Escape", System.IO.TextWriter.Null);
		Play.Run(0.1f);
		Assert.Null(Object.FindObjectOfType<Popup_Pause>());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LeavingAsksFirstThenGoesThroughLoadingAndHomeToTheMap()
	{
		StartPlay();
		Object.Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Pause"));
		Play.Run(0.1f);

		Tap("Btn_GoToMain");
		Assert.Equal("Stop the game and go back to the map?", Object.FindObjectOfType<Popup_YesNo>().Fnt_Message.Text);
		Tap("Btn_No");
		Assert.Null(Object.FindObjectOfType<Popup_YesNo>());
		Assert.Equal(3, Application.loadedLevel);

		// After a yes, scene 4 loads with NextSceneFlag set to 1, and within 4 s play moves on to
		// scene 6, where Mng_Stage exists.
		Tap("Btn_GoToMain");
		Tap("Btn_Yes");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, Setting.NextSceneFlag);
		Play.Run(4f);
		Assert.Equal(6, Application.loadedLevel);
		Assert.NotNull(Mng_Stage.Instance);
	}

	[Fact]
	public void ScoreAndTextsFollowPlay()
	{
		StartPlay();
		Mng_Score score = Mng_Score.instance;
		// 1200 destroy score plus 1200 danger score gives 2,400, and the danger score brings up a
		// TextDoubleScore.
		score.AddDestroyScore(1200, EnemiesType.Apple);
		score.AddDangerCount(Vector3.zero, 1200);
		Assert.Equal("2,400", score.Lbl_Score.Text);
		Assert.NotNull(Object.FindObjectOfType<TextDoubleScore>());

		// WaveLevel 2 is shown as Wave 3. The remaining-health carrier adds its 500 to the score,
		// taking it from 2,400 to 2,900, by the time all the texts have gone after 3 s.
		Mng_Wave.WaveLevel.set(2);
		TextWaveNotice notice = (TextWaveNotice)Object.Instantiate(Resources.Load("Prefabs/40_Play/Text/TextWaveNotice", typeof(TextWaveNotice)));
		Text_Score carrier = (Text_Score)Object.Instantiate(Resources.Load("Prefabs/40_Play/Text/Text_Score", typeof(Text_Score)));
		carrier.Show(CarrierType.ScoreRemainHealth);
		carrier.Hide(CarrierType.ScoreRemainHealth, 500);
		Play.Run(0.1f);
		Assert.Equal("Wave\n3", notice.Lbl_Wave.Text);
		Assert.Equal("+500", carrier.Lbl_Value.Text);
		Assert.Equal(3, carrier.PS_Title.CurAnimIndex);

		Play.Run(3f);
		Assert.Equal("2,900", score.Lbl_Score.Text);
		Assert.Null(Object.FindObjectOfType<TextWaveNotice>());
		Assert.Null(Object.FindObjectOfType<TextDoubleScore>());
		Assert.Null(Object.FindObjectOfType<Text_Score>());
	}
}
