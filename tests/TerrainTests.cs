/*
 * Checks the terrain builder over whole runs: the opening layout, row recycling, the rules for
 * each new part, the contents of rows built in play, resetting, and whether pool use stays
 * bounded. cubeList holds 20 rows of 9 cubes, and index 0 is the row that leaves next. The seed
 * given to TestScene.Load fixes which terrain comes out, and Program.Advance is called with the
 * number of rows to play on. Items counts spawned pool copies, which are in use while inPool is
 * false.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TerrainTests
{
	static TerrainBuilder builder { get { return TerrainBuilder.instance; } }

	static IEnumerable<PoolItem> Items()
	{
		// Leaves out the prefab objects themselves, so only spawned copies are counted.
		return Engine.objects.Select(o => o.GetComponent<PoolItem>()).Where(p => p != null && PoolManager.instance.prefabs.All(prefab => prefab != p.gameObject));
	}

	[Fact]
	public void OpeningTerrainIsFiveStreetsOfClearRows()
	{
		TestScene.Load();

		// Five street parts, four rows apart, from z 17.5 down to 1.5.
		Assert.Equal(new[] { 17.5f, 13.5f, 9.5f, 5.5f, 1.5f }, builder.currentTerrainParts.Select(p => p.objectReference.transform.position.z));
		Assert.All(builder.currentTerrainParts, p => Assert.Equal(TerrainBuilder.terrainPartTypes.street, p.terrainPartType));
		Assert.Equal(10, builder.buildings.Count);
		// Buildings stand at x -2.5 or 10.8, outside columns 0 to 8.
		Assert.All(builder.buildings, b => Assert.Contains(b.transform.position.x, new[] { -2.5f, 10.8f }));
		Assert.Equal(20, builder.cubeList.Count);
		for(int i = 0; i < 20; i++)
		{
			// Cube j of row i sits at (j, 0, i): rows run along z and columns along x.
			Assert.Equal(Enumerable.Range(0, 9).Select(j => new Vector3(j, 0, i)), builder.cubeList[i].rowCubesList.Select(c => c.transform.position));
			Assert.All(builder.cubeList[i].rowCubesList, c => Assert.True(c.rowIndex == i && c.state == CubeObjectInfo.cubeStates.free && c.diamond == null));
		}
		Assert.False(GameController.instance.loading.activeSelf);

		// Sign-in is asked within half a second. The refusal is printed.
		Assert.Contains("LoginGPlay: no", TestScene.Output(() => TestScene.Frames(0.5f)));
	}

	[Fact]
	public void EachRowChangeRecyclesRowZeroAndBuildsOneAhead()
	{
		// After 30 rows, row 0 gets a diamond and a zombie, so the test can see everything on that
		// row go when it leaves.
		TestScene.Load(3);
		Program.Advance(30);
		RowCubeInfo first = builder.cubeList[0];
		PoolItem diamond = PoolManager.Spawn("diamond");
		first.rowCubesList[0].diamond = diamond;
		var obstacles = first.rowCubesList.Where(c => c.state == CubeObjectInfo.cubeStates.obstacle).Select(c => c.objeto).ToList();
		TestScene.Zombie().currentBlockInfo = first.rowCubesList[4];

		// Playing one more row recycles row 0 and builds a new row 19, possibly from the same
		// pooled objects.
		Program.Advance(1);

		// Back in the pool, or already taken out again for the new row.
		var newRow = builder.cubeList[19].rowCubesList;
		Assert.All(first.rowCubesList, c => Assert.True(c.GetComponent<PoolItem>().inPool || newRow.Contains(c)));
		Assert.All(obstacles, o => Assert.True(o.GetComponent<PoolItem>().inPool || newRow.Any(c => c.objeto == o)));
		Assert.True(diamond.inPool || newRow.Any(c => c.diamond == diamond));
		Assert.Empty(ZombieManager.instance.currentZombies);
		// The new last row lies one unit below lastFarZ.
		Assert.Equal(builder.lastFarZ - 1, builder.cubeList[19].rowCubesList[0].transform.position.z);
		// After the shift, every cube's rowIndex equals its row's place in cubeList.
		for(int i = 0; i < 20; i++)
			Assert.All(builder.cubeList[i].rowCubesList, c => Assert.Equal(i, c.rowIndex));
	}

	[Fact]
	public void NewPartsFollowTheirRules()
	{
		// Seed 2 over 300 rows must yield all four part types, which is checked at the end.
		TestScene.Load(2);
		var seen = new HashSet<TerrainPart>(builder.currentTerrainParts);
		var types = new HashSet<TerrainBuilder.terrainPartTypes>();
		for(int row = 0; row < 300; row++)
		{
			List<TerrainPart> before = builder.currentTerrainParts.ToList();
			Program.Advance(1);
			// seen.Add returns true only for parts not met before, so each new part is checked
			// once.
			foreach(TerrainPart part in builder.currentTerrainParts.Where(seen.Add))
			{
				types.Add(part.terrainPartType);
				// Collects the x of each building whose z falls within the part's rows, from
				// buildZ to buildZ + totalRows - 1.
				var beside = builder.buildings.Where(b => b.transform.position.z >= part.buildZ && b.transform.position.z < part.buildZ + part.totalRows).Select(b => b.transform.position.x).ToList();
				switch(part.terrainPartType)
				{
					case TerrainBuilder.terrainPartTypes.street:
						Assert.Contains(part.totalRows, new[] { 1, 4 });
						// Each street has one building per side, left first: at -2.5 and 10.8 for
						// 4 rows, and closer in at -0.5 and 8.8 for 1 row.
						Assert.Equal(part.totalRows == 4 ? new[] { -2.5f, 10.8f } : new[] { -0.5f, 8.8f }, beside);
						break;
					case TerrainBuilder.terrainPartTypes.road:
						Assert.Equal(part.totalRows >= 2, part.terrainPartDetails.Count > 0);
						break;
					case TerrainBuilder.terrainPartTypes.garden:
						// Gardens have one building per side per row at -0.5 and 8.8, so 4 rows
						// give 8. A 4-row garden adds one more at -3.5 or 11.8. Trees stay outside
						// columns 0 to maxColumns - 1.
						Assert.Equal(2 * part.totalRows, beside.Count(x => x == -0.5f || x == 8.8f));
						Assert.Equal(part.totalRows == 4 ? 1 : 0, beside.Count(x => x == -3.5f || x == 11.8f));
						Assert.All(part.terrainPartDetails, tree => Assert.True(tree.position.x < 0 || tree.position.x >= builder.maxColumns));
						break;
					case TerrainBuilder.terrainPartTypes.river:
						Assert.Equal(1, part.totalRows);
						break;
				}
			}
			// A part that left the list is back in the pool, or its object has been reused by a
			// current part.
			foreach(TerrainPart gone in before.Except(builder.currentTerrainParts))
				Assert.True(gone.objectReference.GetComponent<PoolItem>().inPool || builder.currentTerrainParts.Any(p => p.objectReference == gone.objectReference));
			// No building may lie more than 5 units below the camera's last z.
			Assert.All(builder.buildings, b => Assert.True(b.transform.position.z + 5 >= builder.lastCamZ));
			// Neighbouring river rows flow in opposite directions.
			for(int i = 1; i < 20; i++)
				if(builder.cubeList[i].tpType == TerrainBuilder.terrainPartTypes.river && builder.cubeList[i - 1].tpType == TerrainBuilder.terrainPartTypes.river)
					Assert.Equal(-builder.cubeList[i - 1].direction, builder.cubeList[i].direction);
		}
		Assert.Equal(4, types.Count);
	}

	[Fact]
	public void RowsBuiltInPlayGetObstaclesLogsAndDiamonds()
	{
		TestScene.Load(1);
		GameController.instance.StartGame();
		Program.Advance(50);

		var rows = builder.cubeList;
		var land = rows.Where(r => r.tpType == TerrainBuilder.terrainPartTypes.street || r.tpType == TerrainBuilder.terrainPartTypes.garden).SelectMany(r => r.rowCubesList).ToList();
		Assert.Contains(land, c => c.state == CubeObjectInfo.cubeStates.obstacle);
		foreach(CubeObjectInfo ci in land.Where(c => c.state == CubeObjectInfo.cubeStates.obstacle))
		{
			RandomMeshComponent random = ci.objeto.GetComponent<RandomMeshComponent>();
			Assert.Same(ci.transform, ci.objeto.transform.parent);
			// Each obstacle is parented to its cube and uses a mesh from the list for that cube's
			// ground.
			Assert.Contains(random.mFilter.sharedMesh, ci.terrainPartType == TerrainBuilder.terrainPartTypes.garden ? random.gardenMeshes : random.streetMeshes);
		}
		Assert.Contains(rows, r => r.tpType == TerrainBuilder.terrainPartTypes.river);
		foreach(RowCubeInfo river in rows.Where(r => r.tpType == TerrainBuilder.terrainPartTypes.river))
		{
			// Each river row's trunk controller points back at the row, and its logs float at the
			// row's z.
			Assert.Same(river, river.tc.rowInfo);
			Assert.All(river.tc.trunks, t => Assert.Equal(river.rowCubesList[0].transform.position.z, t.transform.position.z));
		}
		Assert.Contains(rows, r => r.rowCubesList.Any(c => c.diamond != null));
		// Diamonds appear on some row, but never on a river.
		Assert.DoesNotContain(rows, r => r.tpType == TerrainBuilder.terrainPartTypes.river && r.rowCubesList.Any(c => c.diamond != null));
	}

	[Fact]
	public void ResetTerrainBuildsTheOpeningAgain()
	{
		TestScene.Load(1);
		// The count in use right after loading, which the reset must return to.
		int opening = Items().Count(p => !p.inPool);
		Program.Advance(60);
		TestScene.Zombie();

		builder.ResetTerrain();

		Assert.Empty(ZombieManager.instance.currentZombies);
		Assert.Equal(opening, Items().Count(p => !p.inPool));
		// Rows are back at z 0 through 19.
		Assert.Equal(Enumerable.Range(0, 20).Select(z => (float)z), builder.cubeList.Select(r => r.rowCubesList[0].transform.position.z));
		Assert.Equal(5, builder.currentTerrainParts.Count);
	}

	[Fact]
	public void StartGameSetsPlayingAndEnablesTheBuilder()
	{
		TestScene.Load();
		GameController.instance.StartGame();
		Assert.Equal(GameController.GameState.Playing, GameController.instance.gState);
		Assert.True(builder.builderEnabled);
	}

	[Fact]
	public void PoolsStayLevelOverAThousandRows()
	{
		TestScene.Load(4);
		var inUse = new List<int>();
		for(int i = 0; i < 10; i++)
		{
			Program.Advance(100);
			inUse.Add(Items().Count(p => !p.inPool));
		}
		// Ten counts are taken 100 rows apart. The largest must be under twice the smallest, and
		// the total copies under three times the largest.
		Assert.True(inUse.Max() < 2 * inUse.Min(), string.Join(",", inUse));
		Assert.True(Items().Count() < 3 * inUse.Max());
	}
}
