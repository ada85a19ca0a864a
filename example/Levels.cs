using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level's objects in code, as its scene would. Build order: 0 the menu, 1 the timer
/// level, 2 and 3 the zombie levels, 4 the dino level. Textures are blank placeholders named after
/// the fields they fill.
/// </summary>
public static class Levels
{
	/// <summary>The player with GamePlay, the countdown, and a troop patrolling until the player fires.</summary>
	public static (GamePlay, ActivationCodeHitDown) TimerLevel()
	{
		Begin(1);
		GameObject player = Player();
		GamePlay gamePlay = Script<GamePlay>(player);
		gamePlay.fpsController = player.transform.GetComponent<FPSController>();
		gamePlay.fpsInputController = player.transform.GetComponent<FPSInputController>();
		gamePlay.gunHandle = player.transform.GetComponent<GunHanddle>();
		gamePlay.timer = new GameObject("timer").AddComponent<TimerClass>();

		GameObject troop = Walker("troop", new Vector3(40, 1, 0), new Vector3(30, 1, 0), new Vector3(70, 1, 0));
		var run = troop.AddComponent<MarineTroopHitDownToRun>();
		run.enabled = false;
		run.player = player.transform;
		var activation = troop.AddComponent<ActivationCodeHitDown>();
		activation.PatrolBehaviorVar = troop.transform.GetComponent<PatrolBehaviourOpposit>();
		activation.TestingAI_stand_var = run;
		return (gamePlay, activation);
	}

	/// <summary>The player with GamePlay1, and three dinos each walking towards its cube.</summary>
	public static GamePlay1 DinoLevel()
	{
		Begin(4);
		GameObject player = Player();
		GamePlay1 gamePlay = Script<GamePlay1>(player);
		gamePlay.fpsController = player.transform.GetComponent<FPSController>();
		gamePlay.fpsInputController = player.transform.GetComponent<FPSInputController>();
		gamePlay.gunHandle = player.transform.GetComponent<GunHanddle>();
		gamePlay.cube1 = Thing("cube1", new Vector3(0, 1, 100));
		gamePlay.cube2 = Thing("cube2", new Vector3(100, 1, 100));
		gamePlay.cube3 = Thing("cube3", new Vector3(-100, 1, 100));
		gamePlay.dino1 = Walker("dino1", new Vector3(0, 1, 140), new Vector3(0, 1, 100), new Vector3(0, 1, 160));
		gamePlay.dino2 = Walker("dino2", new Vector3(-100, 1, 180), new Vector3(-100, 1, 100), new Vector3(-100, 1, 200));
		gamePlay.dino3 = Walker("dino3", new Vector3(100, 1, 170), new Vector3(100, 1, 100), new Vector3(100, 1, 200));
		return gamePlay;
	}

	/// <summary>A zombie level (2 with NewBehaviourScript, 3 with Level2Cleared): three zombies under zombieCollection.</summary>
	public static (T, GameObject) ZombieLevel<T>(int level) where T : MonoBehaviour
	{
		Begin(level);
		GameObject collection = new GameObject("zombieCollection");
		for (int i = 1; i <= 3; i++)
		{
			GameObject zombie = Thing("zombie" + i, new Vector3(10 * i, 1, 20));
			zombie.transform.parent = collection.transform;
			zombie.AddComponent<CapsuleCollider>();
		}
		T levelClear = Script<T>(new GameObject("levelClear"));
		typeof(T).GetField("zombieCollection").SetValue(levelClear, collection);
		return (levelClear, collection);
	}

	static void Begin(int level)
	{
		Engine.Reset(level);
		Screen.SetResolution(1920, 1080, true);
		new GameObject("terrain").AddComponent<Terrain>().height = 1;
	}

	static GameObject Player()
	{
		GameObject player = Thing("player", new Vector3(0, 1, 0));
		player.AddComponent<FPSController>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<GunHanddle>();
		return player;
	}

	static GameObject Thing(string name, Vector3 position)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = position;
		return thing;
	}

	/// <summary>A body with a Rigidbody, patrolling between two waypoints, heading for the first.</summary>
	static GameObject Walker(string name, Vector3 position, Vector3 first, Vector3 second)
	{
		GameObject walker = Thing(name, position);
		walker.AddComponent<Rigidbody>();
		var patrol = walker.AddComponent<PatrolBehaviourOpposit>();
		patrol._me = walker.transform;
		patrol.patrolPoints = new[] { Thing(name + " waypoint 1", first).transform, Thing(name + " waypoint 2", second).transform };
		return walker;
	}

	/// <summary>Adds the script with its textures and GUI skin filled in, as the scene sets them.</summary>
	static T Script<T>(GameObject owner) where T : MonoBehaviour
	{
		T script = owner.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(Texture))
				field.SetValue(script, new Texture { name = field.Name });
			else if (field.FieldType == typeof(GUISkin))
				field.SetValue(script, new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle() } });
		}
		return script;
	}
}
