/*
 * Builds each zombie level and removes its zombies, checking that the clear screen, a single ad
 * request and the level's cleared pref appear only once every zombie is gone. The restart and next
 * buttons then reload the same level and load the following one. A second test shows that
 * deactivating zombies counts the same as destroying them.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The zombie levels cleared (NewBehaviourScript, Level2Cleared).</summary>
public class LevelClearTests : LevelTest
{
	[Theory]
	[InlineData(typeof(NewBehaviourScript), 2, "level1cleared", 3)]
	[InlineData(typeof(Level2Cleared), 3, "level2cleared", 4)]
	public void LastZombieKilledClearsTheLevel(System.Type script, int level, string clearedKey, int nextLevel)
	{
		// The builder is generic, so the type argument is chosen in code; Item2 is the object
		// holding the zombies.
		GameObject zombies = script == typeof(NewBehaviourScript) ? Levels.ZombieLevel<NewBehaviourScript>(level).Item2 : Levels.ZombieLevel<Level2Cleared>(level).Item2;
		Component[] colliders = zombies.GetComponentsInChildren(typeof(CapsuleCollider));
		// Two zombies are destroyed first; with one left nothing is drawn, no pref is set and no
		// ad is asked for.
		GameObject.Destroy(colliders[0].gameObject);
		GameObject.Destroy(colliders[1].gameObject);
		Seconds(1);
		Assert.Empty(Engine.drawn);
		// A key that was never saved reads back as an empty string.
		Assert.Equal("", PlayerPrefs.GetString(clearedKey));
		Assert.Equal(0, AdController.adsRequested);

		GameObject.Destroy(colliders[2].gameObject);
		Seconds(1);
		Assert.Equal(1, Drawn("levelClear"));
		Assert.Equal(1, AdController.adsRequested);
		Assert.Contains(clearedKey + "\ttrue", File.ReadAllLines("PlayerPrefs.txt"));

		Click(restart);
		Assert.Equal((level, 1), (Application.loadedLevel, Application.loads));
		// Restart counts as the first load, so next is the second load.
		Click(next);
		Assert.Equal((nextLevel, 2), (Application.loadedLevel, Application.loads));
	}

	[Fact]
	public void DeactivatedZombiesCountAsGone()
	{
		GameObject zombies = Levels.ZombieLevel<NewBehaviourScript>(2).Item2;
		// The zombies stay in the scene but inactive, and one frame is enough for the level to
		// clear.
		foreach (Component collider in zombies.GetComponentsInChildren(typeof(CapsuleCollider)))
			collider.gameObject.SetActive(false);
		Frame();
		Assert.Equal(1, Drawn("levelClear"));
	}
}
