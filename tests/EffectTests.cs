/*
 * Checks effects and input against a freshly loaded scene: the crushing move, a hydrant breaking,
 * how swipes are read, river texture scrolling and when the character first shows. Each test
 * drives time with Engine.Step or TestScene.Frames and then inspects engine objects, component
 * fields or text captured by TestScene.Output. Touches reach the game only through Input.touches.
 * Touch replaces that array and runs one step, so each touch phase is seen by one frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
	/// <summary>
	/// Inactive objects with the same name are left out, so only effects that are currently shown
	/// are counted.
	/// </summary>
	static List<GameObject> Active(string name)
	{
		return Engine.objects.Where(o => o.name == name && o.activeInHierarchy).ToList();
	}

	[Fact]
	public void SmashSwapsTheJumpCurveThenExplodesAboveTheCube()
	{
		TestScene.Load();
		CrossyController crossy = CrossyController.instance;
		HulkComponent hulk = crossy.currentCharacter.GetComponent<HulkComponent>();
		AnimationCurve own = crossy.currentCharacter.GetComponent<CharacterInformation>().jumpCurve;
		Assert.Same(own, crossy.jumpCurve);
		// Row 2, column 4 is the cube at (4, 0, 2). The explosion asserted below at (4, 1, 2) is
		// one unit above it.
		crossy.currentBlockInfo = TerrainBuilder.instance.cubeList[2].rowCubesList[4];

		hulk.AplastarObstaculo();
		Assert.Same(hulk.aplastarCurve, crossy.jumpCurve);
		// Right after the call the curve is already swapped, but during the first 0.1 s no sound
		// plays and no explosion exists yet.
		Assert.DoesNotContain("plays", TestScene.Output(() => TestScene.Frames(0.1f)));
		Assert.Empty(Active("miniExplosion"));

		// Between 0.1 s and 0.3 s after the call, the destroy sound plays and one explosion
		// appears while the crushing curve is still in use.
		Assert.Contains("plays destroyObstacle", TestScene.Output(() => TestScene.Frames(0.2f)));
		Assert.Equal(new Vector3(4, 1, 2), Assert.Single(Active("miniExplosion")).transform.position);
		Assert.Same(hulk.aplastarCurve, crossy.jumpCurve);

		// By 0.6 s in all (0.1 + 0.2 + 0.3), the character's own curve is back.
		TestScene.Frames(0.3f);
		Assert.Same(own, crossy.jumpCurve);
	}

	[Fact]
	public void HydrantBreaksOnceWhenHit()
	{
		TestScene.Load(1);
		GameController.instance.StartGame();
		// This query is kept lazy. Each FirstOrDefault or First below reads cubeList again, so
		// rows built later are searched too.
		IEnumerable<CubeObjectInfo> obstacles = TerrainBuilder.instance.cubeList.SelectMany(r => r.rowCubesList).Where(c => c.state == CubeObjectInfo.cubeStates.obstacle);
		CubeObjectInfo cube = null;
		while(cube == null)
		{
			Program.Advance(1);
			cube = obstacles.FirstOrDefault(c => c.objeto.GetComponent<RandomMeshComponent>().mFilter.sharedMesh.name == "cfz_boca_incendios");
		}
		RandomMeshComponent random = cube.objeto.GetComponent<RandomMeshComponent>();
		GameObject model = random.mFilter.gameObject;
		Mesh broken = model.GetComponent<ObstacleCollisionController>().bocaIncendiosRota;

		// One hit frees the cube and shows a fountain half a unit above it. It also swaps both the
		// visible mesh and the collider mesh to the broken one.
		model.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(CubeObjectInfo.cubeStates.free, cube.state);
		Assert.Equal(cube.transform.position + new Vector3(0, 0.5f, 0), Assert.Single(Active("fountainEffect")).transform.position);
		Assert.Same(broken, random.mFilter.sharedMesh);
		Assert.Same(broken, random.mCol.sharedMesh);

		// A second hit on the same hydrant must add no fountain. A hit on a non-hydrant obstacle
		// must leave that cube an obstacle.
		model.SendMessage("OnCollisionEnter", new Collision());
		CubeObjectInfo other = obstacles.First(c => c.objeto.GetComponent<RandomMeshComponent>().mFilter.sharedMesh.name != "cfz_boca_incendios");
		other.objeto.transform.GetChild(0).gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Single(Active("fountainEffect"));
		Assert.Same(broken, random.mCol.sharedMesh);
		Assert.Equal(CubeObjectInfo.cubeStates.obstacle, other.state);
	}

	/// <summary>
	/// Offsets are measured from (500, 500), where every swipe begins. With that offset, -100 still
	/// gives 400.
	/// </summary>
	static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(500 + x, 500 + y) } };
		Engine.Step(Program.frame);
	}

	/// <summary>A touch that moves to (x, y) from where it began, held for seconds, then lifted at (endX, endY).</summary>
	static CrossyControlInput.SwipeDirection Swipe(float x, float y, float seconds = 0.2f, float endX = float.NaN, float endY = float.NaN)
	{
		// Cleared first so the returned value comes from this swipe only.
		CrossyControlInput.instance.lastSwipe = CrossyControlInput.SwipeDirection.None;
		Touch(TouchPhase.Began, 0, 0);
		// Adds one Moved frame per Program.frame until seconds have passed, all at the same point.
		for(float t = 0; t < seconds; t += Program.frame)
			Touch(TouchPhase.Moved, x, y);
		// NaN means the touch lifts where it last moved. Otherwise it lifts somewhere else.
		Touch(TouchPhase.Ended, float.IsNaN(endX) ? x : endX, float.IsNaN(endY) ? y : endY);
		return CrossyControlInput.instance.lastSwipe;
	}

	[Fact]
	public void SwipesFollowTheInputRules()
	{
		TestScene.Load();
		Assert.Equal(CrossyControlInput.SwipeDirection.Up, Swipe(0, 100));
		Assert.Equal(Time.time, CrossyControlInput.instance.lastSwipeTime);
		// The larger offset decides the direction: (20, -100) is Down because 100 > 20.
		Assert.Equal(CrossyControlInput.SwipeDirection.Down, Swipe(20, -100));
		Assert.Equal(CrossyControlInput.SwipeDirection.Right, Swipe(100, 20));
		Assert.Equal(CrossyControlInput.SwipeDirection.Left, Swipe(-100, 0));

		// These are rejected: a swipe held for 2.5 s, and moves of only 8 or 4 pixels.
		Assert.Equal(CrossyControlInput.SwipeDirection.None, Swipe(0, 100, 2.5f));
		Assert.Equal(CrossyControlInput.SwipeDirection.None, Swipe(0, 8));
		Assert.Equal(CrossyControlInput.SwipeDirection.None, Swipe(4, 0));
		// A move right that lifts straight up gives None. A move up that lifts to the right still
		// gives Up.
		Assert.Equal(CrossyControlInput.SwipeDirection.None, Swipe(200, 0, 0.2f, 0, 100));
		Assert.Equal(CrossyControlInput.SwipeDirection.Up, Swipe(0, 200, 0.2f, 100, 20));
	}

	[Fact]
	public void RiverTextureScrollsWithTime()
	{
		TestScene.Load();
		Renderer river = PoolManager.Spawn("river").GetComponent<Renderer>();
		Engine.Step(6.9f);
		Assert.Equal(7, Time.time, 3);
		// Both values fit half the elapsed time kept to its fraction: 7 × 0.5 = 3.5 gives 0.5, and
		// 7.4 × 0.5 = 3.7 gives 0.7.
		Assert.Equal(0.5f, river.material.mainTextureOffset.x, 3);
		Engine.Step(0.4f);
		Assert.Equal(0.7f, river.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void CharacterRendererShowsAfterTheFirstFrame()
	{
		// Skips TestScene.Load so that no frame has run yet. The renderer starts hidden and the
		// first step enables it.
		Engine.Reset();
		Scene.Load();
		Renderer renderer = CrossyController.instance.currentCharacter.GetComponent<Renderer>();
		Assert.False(renderer.enabled);
		Engine.Step(Program.frame);
		Assert.True(renderer.enabled);
	}
}
