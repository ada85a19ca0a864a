/*
 * Drives each level in turn as the engine would and prints one line per step. Main clears the
 * saved settings, then each level method stores a build delegate, calls it, and queues input with
 * Engine.Press or Engine.Click before Step or Run advance frames. Step runs one frame and prints
 * the textures drawn, timeScale, the three player controls, level, load count, ads requested and
 * an optional extra string. When that frame raised Application.loads, Step calls build again. The
 * shared statics tie the helpers to whichever level is current, so build must be set before the
 * first Step.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It builds each level (Levels), runs its frames at 30 a
/// second, sends the player's input and prints what comes back, level by level.
/// </summary>
public static class Program
{
	/// <summary>
	/// One frame is 1/30 s of unscaled time, so Run(1) is 30 frames and Run(5) is 150.
	/// </summary>
	const float frame = 1 / 30f;

	/// <summary>Builds the level being shown anew, as the engine would after a level load.</summary>
	static Action build;
	/// <summary>
	/// The player's FPSController, FPSInputController and GunHanddle, in that order, as Step prints
	/// them; null on the zombie levels, where Step leaves them out.
	/// </summary>
	static Behaviour[] controls;
	static GamePlay gamePlay;
	static ActivationCodeHitDown troop;
	static GamePlay1 dinoPlay;

	public static void Main()
	{
		// Clears PlayerPrefs and deletes its file, so values saved by an earlier run cannot change
		// the printed SoundOn, bestScore or cleared keys.
		PlayerPrefs.DeleteAll();
		TimerLevel();
		DinoLevel();
		ZombieLevel<NewBehaviourScript>(2, "level1cleared");
		ZombieLevel<Level2Cleared>(3, "level2cleared");
	}

	static void TimerLevel()
	{
		Console.WriteLine("== the timer level ==");
		build = () =>
		{
			(gamePlay, troop) = Levels.TimerLevel();
			controls = new Behaviour[] { gamePlay.fpsController, gamePlay.fpsInputController, gamePlay.gunHandle };
		};
		build();
		Step("level start", () => "score " + GamePlay.score + ", health " + GamePlay.playerHealth + ", paused " + GamePlay.isPause
			+ ", volume " + AudioListener.volume + ", SoundOn " + PlayerPrefs.GetString("SoundOn"));

		PauseDialog();

		MarineTroopHitDownToRun.isAttacked = true;
		Step("hit flash", () => "isAttacked " + MarineTroopHitDownToRun.isAttacked);
		Run(1);
		Step("one second later", () => "isAttacked " + MarineTroopHitDownToRun.isAttacked);

		// The press lasts one frame: GunHanddle's Update reads it there, and Frame clears Input
		// afterwards.
		Engine.Press("Fire2");
		Step("zoom button", () => "isZoomClicked " + Gun.isZoomClicked);

		// Walker gave the troop waypoints (30,1,0) and (70,1,0) and a start of (40,1,0), so the
		// first distance from patrolPoints[0] is 10.0 before any frame.
		Transform body = troop.transform, waypoint = troop.PatrolBehaviorVar.patrolPoints[0];
		for (int second = 1; second <= 3; second++)
		{
			Run(1);
			Console.WriteLine("patrol, second " + second + ": troop at " + body.position + ", " + Vector3.Distance(body.position, waypoint.position).ToString("F1") + " from its waypoint");
		}

		GamePlay.score = 250;
		Engine.Press("Fire1");
		Step("the player fires", () => "patrol " + OnOff(troop.PatrolBehaviorVar) + ", troop running " + OnOff(troop.TestingAI_stand_var));
		while (!MarineTroopHitDownToRun.isAttacked)
			Engine.Frame(frame);
		Step("the troop reaches the player", () => "troop at " + body.position + ", isAttacked " + MarineTroopHitDownToRun.isAttacked + ", health " + GamePlay.playerHealth.ToString("F0"));
		// Once in reach, the troop takes 100 per second times deltaTime each frame, so about 3.3
		// health per 1/30 s frame; with timeScale 0 deltaTime is 0 and no health is lost.
		while (GamePlay.playerHealth > 0)
			Engine.Frame(frame);
		Step("health runs out", () => "health " + GamePlay.playerHealth.ToString("F0") + ", bestScore " + PlayerPrefs.GetInt("bestScore"));
		Run(1);
		Step("a second of passes later", null);
		GameOverButtons();

		// A fresh level with the countdown cut to 2 s: Run(3) is 90 frames, and TimerClass sets
		// isGameOver1 after about 60 of them.
		build();
		gamePlay.timer.timeLeft = 2;
		Run(3);
		Step("the countdown runs out, score 0", () => "health " + GamePlay.playerHealth + ", bestScore " + PlayerPrefs.GetInt("bestScore"));
		AdRetry(gamePlay);
	}

	static void DinoLevel()
	{
		Console.WriteLine("== the dino level ==");
		// Saved before build, so the value is already in place on the first frame, when the
		// level's scripts start.
		PlayerPrefs.SetString("SoundOn", "False");
		build = () =>
		{
			dinoPlay = Levels.DinoLevel();
			controls = new Behaviour[] { dinoPlay.fpsController, dinoPlay.fpsInputController, dinoPlay.gunHandle };
		};
		build();
		Step("level start, SoundOn False", () => "score " + GamePlay1.score + ", volume " + AudioListener.volume);

		PlayerPrefs.SetString("SoundOn", "True");
		PauseDialog();

		MarineTroopHitDownToRun.isAttacked = true;
		Step("hit flash", null);
		Run(1);
		Step("one second later", () => "isAttacked " + MarineTroopHitDownToRun.isAttacked);

		Engine.Press("Fire2");
		Step("zoom button", () => "isZoomClicked " + Gun.isZoomClicked);

		Transform dino = dinoPlay.dino1.transform, cube = dinoPlay.cube1.transform;
		// Loops until any dino reaches its cube; only dino1 is printed, starting 40.0 from cube1
		// at (0,1,100).
		while (!dinoPlay.dino1check && !dinoPlay.dino2check && !dinoPlay.dino3check)
		{
			Run(5);
			Console.WriteLine("dino1 at " + dino.position + ", " + Vector3.Distance(dino.position, cube.position).ToString("F1") + " from cube1");
		}
		Step("a dino reaches its cube", () => "dino1 " + dinoPlay.dino1check + ", dino2 " + dinoPlay.dino2check + ", dino3 " + dinoPlay.dino3check);
		GameOverButtons();
		AdRetry(dinoPlay);
	}

	static void ZombieLevel<T>(int level, string clearedKey) where T : MonoBehaviour
	{
		Console.WriteLine("== zombie level " + level + " ==");
		T levelClear = null;
		GameObject zombies = null;
		// The lambda assigns the captured locals, so a reload from Step rebuilds into the same
		// variables that the later lines read.
		build = () => (levelClear, zombies) = Levels.ZombieLevel<T>(level);
		build();
		// Clears the dino level's controls, which would otherwise still be printed here.
		controls = null;
		// Lists the active zombies in creation order, zombie1 to zombie3; Destroy marks each one
		// destroyed and removes it from the level.
		Component[] colliders = zombies.GetComponentsInChildren(typeof(CapsuleCollider));
		GameObject.Destroy(colliders[0].gameObject);
		GameObject.Destroy(colliders[1].gameObject);
		Step("two of three zombies killed", () => clearedKey + " '" + PlayerPrefs.GetString(clearedKey) + "'");
		GameObject.Destroy(colliders[2].gameObject);
		Step("the last zombie killed", () => clearedKey + " '" + PlayerPrefs.GetString(clearedKey) + "'");
		Engine.Click(776, 540);
		Step("replay", null);
		// Queries zombies again, because a replay that reloads the level builds a new collection
		// and new zombies.
		foreach (Component collider in zombies.GetComponentsInChildren(typeof(CapsuleCollider)))
			GameObject.Destroy(collider.gameObject);
		Engine.Click(1122, 540);
		Step("all killed again, next", null);
		AdRetry(levelClear);
	}

	/// <summary>The pause dialog: the pause button, resume, Escape and restart, then pause and menu.</summary>
	static void PauseDialog()
	{
		Engine.Click(48, 75);
		Step("pause button", null);
		Step("next frame", null);
		Engine.Click(680, 604);
		Step("resume", null);
		Engine.Press(KeyCode.Escape);
		Step("Escape", null);
		Engine.Click(978, 604);
		Step("restart", () => "deathCount " + GamePlay.deathCount);
		Engine.Click(48, 75);
		Step("pause button", null);
		Engine.Click(1275, 604);
		Step("menu", null);
	}

	static void GameOverButtons()
	{
		Engine.Click(776, 540);
		Step("game over: restart", null);
		Engine.Click(1179, 540);
		Step("game over: menu", null);
	}

	/// <summary>The ad module's failure message.</summary>
	static void AdRetry(MonoBehaviour script)
	{
		// SendMessage calls the method on every script on the object, private ones included.
		script.gameObject.SendMessage("onModuleFailedEvent");
		Console.WriteLine("onModuleFailedEvent: ads requested " + AdController.adsRequested + ", section " + AdController.sectionId);
	}

	static void Run(float seconds)
	{
		// The half-frame margin keeps float rounding from adding an extra frame: after 30 steps of
		// 1/30, t may fall just short of 1.
		for (float t = 0; t < seconds - frame / 2; t += frame)
			Engine.Frame(frame);
	}

	/// <summary>Runs one frame and prints what came back; a level load builds the level anew.</summary>
	static void Step(string step, Func<string> more)
	{
		// Read before the frame, since Engine.Reset inside build sets loads back to 0.
		int loads = Application.loads;
		Engine.Frame(frame);
		Console.WriteLine(step + ": drew [" + string.Join(", ", Engine.drawn) + "]; timeScale " + Time.timeScale
			+ (controls == null ? "" : "; controls " + OnOff(controls[0]) + "/" + OnOff(controls[1]) + "/" + OnOff(controls[2]))
			+ "; level " + Application.loadedLevel + " (loads " + Application.loads + "); ads " + AdController.adsRequested
			+ (more == null ? "" : "; " + more()));
		if (Application.loads > loads)
			build();
	}

	static string OnOff(Behaviour behaviour)
	{
		return behaviour.enabled ? "on" : "off";
	}
}
