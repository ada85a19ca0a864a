/*
 * Drives the timer level and the dino level frame by frame and by clicks, then checks the shared
 * static state (score, health, pause and hit flags), the time scale, whether the three controls
 * are enabled, which textures were drawn, ad requests, saved prefs and which level loaded. Each
 * test builds a level through the base class helpers and lets one frame run its start before
 * acting. Statics such as the score are not tied to a level object, so tests set them directly to
 * provoke a case.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The timer level (GamePlay) and, where it has the same part, the dino level (GamePlay1).</summary>
public class GamePlayTests : LevelTest
{
	[Fact]
	public void LevelStartResetsTimeControlsScoreAndSound()
	{
		// Odd values are set before the level is built, so the checks after the first frame can
		// only pass if the level's start reset them.
		Time.timeScale = 0;
		GamePlay.score = 7;
		GamePlay.playerHealth = 3;
		GamePlay.isPause = true;
		AudioListener.volume = 0;
		// The controls are turned off after building, so only the start running in the next frame
		// can turn them back on.
		Behaviour[] controls = Level(false);
		foreach (Behaviour control in controls)
			control.enabled = false;
		Frame();
		AssertEnabled(true, controls);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, GamePlay.score);
		Assert.Equal(1000, GamePlay.playerHealth);
		Assert.False(GamePlay.isPause);
		Assert.Equal(1, AudioListener.volume);
		// With no stored choice, sound ends up on: volume 1 and the pref saved as "True".
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));

		Time.timeScale = 0;
		GamePlay1.score = 7;
		// A stored "False" is kept by the dino level, which leaves the volume at 0.
		PlayerPrefs.SetString("SoundOn", "False");
		controls = Level(true);
		foreach (Behaviour control in controls)
			control.enabled = false;
		Frame();
		AssertEnabled(true, controls);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, GamePlay1.score);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PauseDialogStopsPlayAndItsButtonsResumeRestartOrLeave(bool dino)
	{
		Behaviour[] controls = Level(dino);
		Frame();
		// The index is kept because the pause dialog's restart must reload this same level.
		int level = Application.loadedLevel;
		Click(pauseButton);
		Frame(); // GamePlay1 draws the dialog before its pause button, so from the next pass
		Assert.Equal(0, Time.timeScale);
		Assert.True(dino ? GamePlay1.isPause : GamePlay.isPause);
		AssertEnabled(false, controls);
		// Opening the pause dialog requests exactly one ad.
		Assert.Equal(1, AdController.adsRequested);
		Assert.Equal(1, Drawn("gamePause"));

		// Click already runs a frame, so the resume has taken effect here; the dialog disappears
		// from the drawn list only on the following frame.
		Click(resume);
		Assert.Equal(1, Time.timeScale);
		AssertEnabled(true, controls);
		Frame();
		Assert.Equal(0, Drawn("gamePause"));

		// A non-zero count lets the restart show its reset on the timer level; the dino level is
		// not expected to reset it.
		GamePlay.deathCount = 2;
		Engine.Press(KeyCode.Escape);
		Frame();
		Assert.Equal(0, Time.timeScale);
		Click(pauseRestart);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal((level, 1), (Application.loadedLevel, Application.loads));
		if (!dino)
			Assert.Equal(0, GamePlay.deathCount);

		Click(pauseButton);
		Frame();
		Click(pauseMenu);
		Assert.Equal(1, Time.timeScale);
		// Menu loads level 0, and the count reaches 2 because the restart was the first load.
		Assert.Equal((0, 2), (Application.loadedLevel, Application.loads));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void HitFlashCoversTheScreenForOneSecond(bool dino)
	{
		Level(dino);
		Frame();
		// The hit flag is set directly, as a troop's hit would set it.
		MarineTroopHitDownToRun.isAttacked = true;
		Frame();
		Assert.Equal(1, Drawn("blood"));
		// Seconds(0.9f) runs 27 frames and Seconds(0.2f) runs 6, so the flash is still up at about
		// 0.93 s and gone with the flag cleared by about 1.13 s.
		Seconds(0.9f);
		Assert.Equal(1, Drawn("blood"));
		Seconds(0.2f);
		Assert.False(MarineTroopHitDownToRun.isAttacked);
		Assert.Equal(0, Drawn("blood"));
	}

	[Fact]
	public void HitFlashStaysWhilePausedAndGoesOneSecondAfterResume()
	{
		Level(false);
		Frame();
		Click(pauseButton);
		MarineTroopHitDownToRun.isAttacked = true;
		// Five seconds spent paused do not use up the flash; its second is counted from the
		// resume.
		Seconds(5);
		Assert.Equal(1, Drawn("blood"));
		Click(resume);
		Seconds(0.9f);
		Assert.Equal(1, Drawn("blood"));
		Seconds(0.2f);
		Assert.Equal(0, Drawn("blood"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ZoomButtonDrawsTheZoomLookForOnePass(bool dino)
	{
		Level(dino);
		Frame();
		// Each pass draws both textures once; pressing Fire2 draws each a second time for that
		// pass and clears the zoom flag again.
		Assert.Equal((1, 1), (Drawn("shootTex"), Drawn("zoomTex")));
		Engine.Press("Fire2");
		Frame();
		Assert.Equal((2, 2), (Drawn("shootTex"), Drawn("zoomTex")));
		Assert.False(Gun.isZoomClicked);
		Frame();
		Assert.Equal((1, 1), (Drawn("shootTex"), Drawn("zoomTex")));
	}

	[Fact]
	public void GameOverWhenHealthRunsOutStoresABetterScoreOnce()
	{
		GamePlay gamePlay = Levels.TimerLevel().Item1;
		Frame();
		GamePlay.score = 250;
		// One point of health left is not yet game over.
		GamePlay.playerHealth = 1;
		Frame();
		Assert.Equal(0, Drawn("gameOver"));
		GamePlay.playerHealth = 0;
		Seconds(1);
		Assert.Equal(1, Drawn("gameOver"));
		AssertEnabled(false, new Behaviour[] { gamePlay.fpsController, gamePlay.fpsInputController, gamePlay.gunHandle });
		Assert.Equal(1, AdController.adsRequested);
		// Prefs are saved as "key<TAB>value" lines, so a score of 250 above the empty best is
		// written out.
		Assert.Contains("bestScore\t250", File.ReadAllLines("PlayerPrefs.txt"));

		Click(restart);
		Assert.Equal((1, 1), (Application.loadedLevel, Application.loads));
		// The time scale is zeroed so that the menu click visibly restores it to 1.
		Time.timeScale = 0;
		Click(menu);
		Assert.Equal((0, 2), (Application.loadedLevel, Application.loads));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CountdownAloneEndsTheLevelAndALowerScoreLeavesTheBest()
	{
		PlayerPrefs.SetInt("bestScore", 500);
		GamePlay gamePlay = Levels.TimerLevel().Item1;
		// One second on the countdown: 28 frames (about 0.93 s) are not enough, 34 frames (about
		// 1.13 s) end it.
		gamePlay.timer.timeLeft = 1;
		Frame();
		GamePlay.score = 100;
		Seconds(0.9f);
		Assert.Equal(0, Drawn("gameOver"));
		Seconds(0.2f);
		// Health is still 1000, so the countdown alone ended the level.
		Assert.Equal(1000, GamePlay.playerHealth);
		Assert.Equal(1, Drawn("gameOver"));
		Assert.Equal(500, PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void PlayerFiringTurnsTheTroopOnHim()
	{
		var (gamePlay, troop) = Levels.TimerLevel();
		Seconds(1);
		Assert.True(troop.PatrolBehaviorVar.enabled);
		// Firing makes the troop swap its patrol for the stand behaviour.
		Engine.Press("Fire1");
		Frame();
		Assert.False(troop.PatrolBehaviorVar.enabled);
		Assert.True(troop.TestingAI_stand_var.enabled);
		// At most 300 frames (10 s) are run while waiting for the troop's attack to set the hit
		// flag.
		for (int i = 0; i < 30 * 10 && !MarineTroopHitDownToRun.isAttacked; i++)
			Frame();
		Assert.True(MarineTroopHitDownToRun.isAttacked);
		Assert.InRange(GamePlay.playerHealth, 0, 999);
		// When it hits, the troop is within its stand behaviour's reach of the player.
		Assert.True(Vector3.Distance(troop.transform.position, gamePlay.transform.position) <= troop.TestingAI_stand_var.reach);
	}

	[Fact]
	public void FiringWhilePausedLeavesTheTroopPatrolling()
	{
		ActivationCodeHitDown troop = Levels.TimerLevel().Item2;
		Frame();
		// While paused, firing must not make the troop stop patrolling.
		Click(pauseButton);
		Engine.Press("Fire1");
		Frame();
		Assert.True(troop.PatrolBehaviorVar.enabled);
		Assert.False(troop.TestingAI_stand_var.enabled);
	}
}
