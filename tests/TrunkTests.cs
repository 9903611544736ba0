/*
 * Checks logs on a river row: drifting, speeding up and returning to the pool past the edge, being
 * taken back when the row scrolls away, tracking the cube under each part, moving riders along the
 * log, and playing the selected animation. RiverRow gives every test the same start: seed 1, play
 * started, and rows advanced until the newest row, index 19, is a river. Logs are followed frame
 * by frame with Engine.Step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrunkTests
{
	static TerrainBuilder builder { get { return TerrainBuilder.instance; } }

	/// <summary>Plays on until a river row has just been built, with its first log afloat.</summary>
	static RowCubeInfo RiverRow()
	{
		TestScene.Load(1);
		GameController.instance.StartGame();
		while(builder.cubeList[19].tpType != TerrainBuilder.terrainPartTypes.river)
			Program.Advance(1);
		return builder.cubeList[19];
	}

	static bool Beyond(TrunkBehaviour log, float edge)
	{
		// Tests past the edge on the side the log travels toward. For dir > 0 that is x beyond
		// maxColumns + edge, otherwise x below -edge.
		return log.dir > 0 ? log.transform.position.x > builder.maxColumns + edge : log.transform.position.x < -edge;
	}

	[Fact]
	public void LogDriftsSpeedsUpPastTheEdgeAndGoesBack()
	{
		RowCubeInfo river = RiverRow();
		river.tc.interval = 1000;
		TrunkBehaviour log = river.tc.trunks[0];
		Assert.Equal(river.direction, log.dir);

		float x = log.transform.position.x;
		float vel = log.vel;
		Engine.Step(Program.frame);
		// Inside the field the log moves dir × vel × frame per step.
		Assert.Equal(x + log.dir * vel * Program.frame, log.transform.position.x, 3);

		while(!Beyond(log, 1))
			Engine.Step(Program.frame);
		vel = log.vel;
		Engine.Step(Program.frame);
		// Once it is one unit past the edge, its speed rises by 5 per second.
		Assert.Equal(vel + 5 * Program.frame, log.vel, 3);

		while(river.tc.trunks.Contains(log))
			Engine.Step(Program.frame);
		// The log leaves the controller's list only after it is more than 6 units out, and by then
		// it is back in the pool.
		Assert.True(Beyond(log, 6));
		Assert.True(log.GetComponent<PoolItem>().inPool);
	}

	[Fact]
	public void RowScrollingAwayTakesItsLogsAndRidersBack()
	{
		RowCubeInfo river = RiverRow();
		TrunkBehaviour log = river.tc.trunks[0];
		ZombieBehaviour[] riders = { TestScene.Zombie(), TestScene.Zombie() };
		riders[0].currentTrunkPart = log.trunkParts[0];
		riders[1].currentTrunkPart = log.trunkParts[2];

		// Moving the camera one unit per frame scrolls rows away until this river row is recycled
		// along with its log and both riders.
		while(builder.cubeList.Contains(river))
		{
			Camera.main.transform.Translate(new Vector3(0, 0, 1));
			Engine.Step(Program.frame);
		}

		Assert.True(river.tc.GetComponent<PoolItem>().inPool);
		Assert.Empty(river.tc.trunks);
		Assert.True(log.GetComponent<PoolItem>().inPool);
		Assert.Empty(ZombieManager.instance.currentZombies);
		Assert.All(riders, z => Assert.False(z.gameObject.activeSelf));
	}

	[Fact]
	public void EachPartKnowsTheRiverCubeUnderIt()
	{
		RowCubeInfo river = RiverRow();
		TrunkBehaviour log = river.tc.trunks[0];
		bool over = false, off = false;
		while(river.tc.trunks.Contains(log))
		{
			foreach(TrunkPartBehaviour part in log.trunkParts)
			{
				int column = Mathf.RoundToInt(part.transform.position.x);
				// Each part's cube is the river cube in the column of its rounded x, or null
				// outside columns 0 to 8. During the loop the log must pass both over the row and
				// off it.
				Assert.Same(column >= 0 && column < 9 ? river.rowCubesList[column] : null, part.currentCube);
				over |= part.currentCube != null;
				off |= part.currentCube == null;
			}
			Engine.Step(Program.frame);
		}
		Assert.True(over && off);
	}

	[Fact]
	public void RidingCallsMoveAlongTheLogAndStopAtItsEnds()
	{
		RowCubeInfo river = RiverRow();
		TrunkBehaviour log = river.tc.trunks[0];
		var parts = log.trunkParts;

		// A point 0.3 right of part 2 is nearest to part 2.
		Assert.Same(parts[2], log.GetNearestPart(parts[2].transform.position + new Vector3(0.3f, 0, 0)));

		CrossyController.instance.currentTrunkPart = parts[1];
		// From part 1 a step right reaches part 2, the end. A further step there fails and the
		// part stays the same.
		Assert.True(log.CanMoveInsideTrunk(1));
		Assert.Same(parts[2], CrossyController.instance.currentTrunkPart);
		Assert.False(log.CanMoveInsideTrunk(1));
		Assert.Same(parts[2], CrossyController.instance.currentTrunkPart);

		ZombieBehaviour zombie = TestScene.Zombie();
		zombie.currentTrunkPart = parts[0];
		// Given a zombie, the step moves the zombie instead. At part 0, a step left fails.
		Assert.False(log.CanMoveInsideTrunk(-1, zombie));
		Assert.Same(parts[0], zombie.currentTrunkPart);
		Assert.True(log.CanMoveInsideTrunk(1, zombie));
		Assert.Same(parts[1], zombie.currentTrunkPart);

		while(parts[1].currentCube == null)
			Engine.Step(Program.frame);
		// For a cube under a part, the finish position is that part's position. For a cube not
		// under this log it is Vector3.zero.
		Assert.Equal(parts[1].transform.position, log.GetFinishPosition(parts[1].currentCube));
		Assert.Equal(Vector3.zero, log.GetFinishPosition(builder.cubeList[0].rowCubesList[0]));

		parts[0].exploded = true;
		parts[0].rowIndex = 5;
		parts[0].transform.GetChild(0).GetComponent<Renderer>().enabled = false;
		// SetValues also clears each part's exploded flag, sets its row index to -1 and shows its
		// model again.
		log.SetValues(-1, 2, river.tc);
		Assert.True(log.dir == -1 && log.vel == 2);
		Assert.All(parts, p => Assert.True(!p.exploded && p.rowIndex == -1 && p.transform.GetChild(0).GetComponent<Renderer>().enabled));

		log.SetSize(0.8f);
		// After SetSize(0.8), each part's model has local scale (1.552, 0.6, 0.8).
		Assert.All(parts, p => Assert.Equal(new Vector3(1.552f, 0.6f, 0.8f), p.transform.GetChild(0).localScale));
	}

	[Fact]
	public void AnimateTrunkPlaysTheSelectedItemsAnimation()
	{
		TrunkBehaviour log = RiverRow().tc.trunks[0];
		Animation animation = log.transform.GetChild(0).GetComponent<Animation>();

		MarketController.instance.selectedItem.id = 28;
		// Item id 28 plays trunkAnimation2, and id 3 plays trunkAnimation.
		log.AnimateTrunk();
		Assert.True(animation.IsPlaying("trunkAnimation2"));

		MarketController.instance.selectedItem.id = 3;
		log.AnimateTrunk();
		Assert.True(animation.IsPlaying("trunkAnimation"));
	}
}
