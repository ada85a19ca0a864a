using UnityEngine;
using Xunit;

// The scripts keep static state, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds each level with the example's own builders and plays the engine's part through the
/// stand-in: frames at 30 a second, clicks at the buttons' centres on the 1920 x 1080 screen.
/// </summary>
public abstract class LevelTest
{
	protected static readonly (float, float) pauseButton = (48, 75), resume = (680, 604), pauseRestart = (978, 604), pauseMenu = (1275, 604);
	protected static readonly (float, float) restart = (776, 540), menu = (1179, 540), next = (1122, 540);

	protected LevelTest()
	{
		// Statics outlive a level, so each test starts from what a fresh install has.
		MarineTroopHitDownToRun.isAttacked = false;
		Gun.isZoomClicked = false;
		FPSInputController.attack = false;
		GamePlay1.isPause = false;
		GamePlay.deathCount = 0;
		AdController.adsRequested = 0;
		PlayerPrefs.DeleteAll();
	}

	/// <summary>Builds the timer level (GamePlay) or the dino level (GamePlay1); gives its three controls.</summary>
	protected static Behaviour[] Level(bool dino)
	{
		if (dino)
		{
			GamePlay1 gamePlay1 = Levels.DinoLevel();
			return new Behaviour[] { gamePlay1.fpsController, gamePlay1.fpsInputController, gamePlay1.gunHandle };
		}
		GamePlay gamePlay = Levels.TimerLevel().Item1;
		return new Behaviour[] { gamePlay.fpsController, gamePlay.fpsInputController, gamePlay.gunHandle };
	}

	protected static void Frame()
	{
		Engine.Frame(1 / 30f);
	}

	protected static void Seconds(float seconds)
	{
		for (int i = 0; i < seconds * 30 - 0.5f; i++)
			Frame();
	}

	protected static void Click((float x, float y) at)
	{
		Engine.Click(at.x, at.y);
		Frame();
	}

	protected static int Drawn(string texture)
	{
		return Engine.drawn.FindAll(name => name == texture).Count;
	}

	protected static void AssertEnabled(bool enabled, Behaviour[] controls)
	{
		Assert.All(controls, control => Assert.Equal(enabled, control.enabled));
	}
}
