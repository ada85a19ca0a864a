/*
 * Checks that sending onModuleFailedEvent to each level's script requests one more display ad for
 * that level's section.
 */
using UnityEngine;
using Xunit;

/// <summary>The ad module's failure message.</summary>
public class AdRetryTests : LevelTest
{
	static void AssertRetried(MonoBehaviour script, string sectionId)
	{
		// Counts from the current total, so ads requested by an earlier level's start do not
		// affect this check.
		int ads = AdController.adsRequested;
		script.gameObject.SendMessage("onModuleFailedEvent");
		Assert.Equal(ads + 1, AdController.adsRequested);
		Assert.Equal(sectionId, AdController.sectionId);
	}

	[Fact]
	public void FailureMessageRequestsTheDisplayAdAgain()
	{
		AssertRetried(Levels.TimerLevel().Item1, "YOUR_AD_SECTION_ID_1");
		AssertRetried(Levels.DinoLevel(), "YOUR_AD_SECTION_ID_2");
		AssertRetried(Levels.ZombieLevel<NewBehaviourScript>(2).Item1, "YOUR_AD_SECTION_ID");
		AssertRetried(Levels.ZombieLevel<Level2Cleared>(3).Item1, "YOUR_AD_SECTION_ID");
	}
}
