/*
 * Builds the timer level and drives its troop's patrol, checking that the body stays upright at
 * terrain height and stops within 5 units of a waypoint. It also checks that the troop waits there
 * for a delay between the patrol's min and max, then goes on, and after the last waypoint heads
 * back to the first. From measures the distance to a waypoint, and WalkTo runs frames until that
 * distance drops below 5.
 */
using UnityEngine;
using Xunit;

/// <summary>The troop's patrol (PatrolBehaviourOpposit) between its two waypoints at x 30 and x 70.</summary>
public class PatrolTests : LevelTest
{
	static PatrolBehaviourOpposit Troop()
	{
		// Item2 of the timer level is the troop; its patrol component is what these tests drive.
		return Levels.TimerLevel().Item2.PatrolBehaviorVar;
	}

	static float From(PatrolBehaviourOpposit patrol, int waypoint)
	{
		return Vector3.Distance(patrol.transform.position, patrol.patrolPoints[waypoint].position);
	}

	/// <summary>Runs frames until the body is within 5 units of the waypoint, as the patrol's own check.</summary>
	static void WalkTo(PatrolBehaviourOpposit patrol, int waypoint)
	{
		// 30 * 120 caps the walk at 3600 frames (two minutes) before the assert fails.
		for (int i = 0; i < 30 * 120 && From(patrol, waypoint) >= 5; i++)
			Frame();
		Assert.True(From(patrol, waypoint) < 5);
	}

	[Fact]
	public void BodyWalksUprightOnTheTerrainToItsWaypointAndWaits()
	{
		PatrolBehaviourOpposit patrol = Troop();
		// Starting at x 40, 10 units from waypoint 0, and at a height of 6, so the snap to the
		// terrain height is visible.
		patrol.transform.position = new Vector3(40, 6, 0);
		Seconds(1);
		Vector3 euler = patrol.transform.eulerAngles;
		Assert.Equal((0, 0), (euler.x, euler.z));
		Assert.Equal(Terrain.activeTerrain.height, patrol.transform.position.y);
		// After one second it has moved but not yet arrived: between 5 and 9.9 units away.
		Assert.InRange(From(patrol, 0), 5, 9.9f);

		// A fixed 3 s delay: still at the point after 2.9 s, gone after 3 more, moving towards
		// larger x.
		patrol.delayAtPatrolPointMin = patrol.delayAtPatrolPointMax = 3;
		WalkTo(patrol, 0);
		Seconds(2.9f);
		Assert.True(From(patrol, 0) < 5);
		Seconds(3);
		float x = patrol.transform.position.x;
		Seconds(1);
		Assert.True(patrol.transform.position.x > x + 0.5f);
	}

	[Fact]
	public void WaitLiesBetweenTheDelaysAndTheLastWaypointLeadsToTheFirst()
	{
		PatrolBehaviourOpposit patrol = Troop();
		WalkTo(patrol, 0);
		Vector3 reached = patrol.transform.position;
		// An unchanged position 1.9 s after arriving shows the default wait has begun.
		Seconds(1.9f);
		Assert.Equal(reached, patrol.transform.position);
		Seconds(3.2f);
		float x = patrol.transform.position.x;
		Seconds(2);
		Assert.True(patrol.transform.position.x > x + 1, "still waiting after the longest wait");

		// With no delay it turns round at waypoint 1 (x 70) at once and x falls towards waypoint
		// 0.
		patrol.delayAtPatrolPointMin = patrol.delayAtPatrolPointMax = 0;
		WalkTo(patrol, 1);
		x = patrol.transform.position.x;
		Seconds(3);
		Assert.True(patrol.transform.position.x < x - 1, "did not head back for the first waypoint");
	}
}
