using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene as the program does, on a clean engine with nothing saved.
/// </summary>
static class TestScene
{
	public static void Load(int seed = 1)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(seed);
		Scene.Load();
		Engine.Step(Program.frame);
	}

	public static void Frames(float seconds)
	{
		for(float t = 0; t < seconds - 0.001f; t += Program.frame)
			Engine.Step(Program.frame);
	}

	/// <summary>Nothing in the game makes zombies yet: this one is pooled and listed as the game would hold it.</summary>
	public static ZombieBehaviour Zombie()
	{
		ZombieBehaviour zombie = new GameObject("zombie").AddComponent<ZombieBehaviour>();
		zombie.gameObject.AddComponent<PoolItem>();
		ZombieManager.instance.currentZombies.Add(zombie);
		return zombie;
	}

	/// <summary>What the engine stand-in prints while run runs: logs, sounds played, links opened.</summary>
	public static string Output(Action run)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
