/*
 * Checks how the dino level ends: its game over screen, its buttons, and which dinos count.
 */
using UnityEngine;
using Xunit;

/// <summary>The dino level's game over.</summary>
public class GamePlay1Tests : LevelTest
{
	[Fact]
	public void DinoAtItsCubeEndsTheLevelOverTheBackground()
	{
		GamePlay1 gamePlay = Levels.DinoLevel();
		Frame();
		Assert.Equal(0, Drawn("gameOver"));
		// An offset of (3,0,4) puts dino1 exactly 5 units from cube1.
		gamePlay.dino1.transform.position = gamePlay.cube1.transform.position + new Vector3(3, 0, 4);
		Seconds(1);
		Assert.Equal("texBG", Engine.drawn[Engine.drawn.IndexOf("gameOver") - 1]);
		Assert.Equal(1, AdController.adsRequested);

		Click(restart);
		// Restart reloads build index 4, so loads goes from 0 to 1; Menu then loads index 0.
		Assert.Equal((4, 1), (Application.loadedLevel, Application.loads));
		Click(menu);
		Assert.Equal((0, 2), (Application.loadedLevel, Application.loads));
	}

	[Fact]
	public void EachDinoIsMeasuredToItsOwnCubeAndOnlyWhileActive()
	{
		GamePlay1 gamePlay = Levels.DinoLevel();
		// dino2 sits at cube1, which is not its own cube, and dino1 sits at its cube but is
		// inactive, so neither should end the level.
		gamePlay.dino2.transform.position = gamePlay.cube1.transform.position;
		gamePlay.dino1.transform.position = gamePlay.cube1.transform.position;
		gamePlay.dino1.SetActive(false);
		Frame();
		Assert.Equal(0, Drawn("gameOver"));

		// dino2 is now 20 units along z from cube3, the cube its waypoints lie beside.
		gamePlay.dino2.transform.position = gamePlay.cube3.transform.position + new Vector3(0, 0, 20);
		Frame();
		Assert.True(gamePlay.dino2check);
		Assert.Equal(1, Drawn("gameOver"));
	}
}
