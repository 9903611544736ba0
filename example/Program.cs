using System;
using UnityEngine;

/// <summary>
/// Loads the scene, taps play and moves the camera forward a row at a time, in place of the
/// character it follows, printing each row as it is built. Arguments: rows (40), random seed.
/// </summary>
public static class Program
{
	public const float frame = 0.1f;

	public static void Main(string[] args)
	{
		int rows = args.Length > 0 ? int.Parse(args[0]) : 40;
		if(args.Length > 1)
			UnityEngine.Random.InitState(int.Parse(args[1]));

		Scene.Load();
		Engine.Step(frame);
		Console.WriteLine("Opening terrain:");
		foreach(RowCubeInfo row in TerrainBuilder.instance.cubeList)
			Print(row);

		GameController.instance.StartGame();
		Console.WriteLine("Playing:");
		for(int i = 0; i < rows; i++)
		{
			Advance(1);
			Print(TerrainBuilder.instance.cubeList[TerrainBuilder.instance.maxRows - 1]);
		}
	}

	/// <summary>
	/// Moves the camera forward the given rows, with half a second of frames for each.
	/// </summary>
	public static void Advance(int rows)
	{
		for(int i = 0; i < rows; i++)
		{
			Camera.main.transform.Translate(new Vector3(0, 0, 1));
			for(int f = 0; f < 5; f++)
				Engine.Step(frame);
		}
	}

	static void Print(RowCubeInfo row)
	{
		int obstacles = 0, diamonds = 0;
		foreach(CubeObjectInfo ci in row.rowCubesList)
		{
			if(ci.state == CubeObjectInfo.cubeStates.obstacle)
				obstacles++;
			if(ci.diamond != null)
				diamonds++;
		}
		Console.WriteLine("z " + row.rowCubesList[0].transform.position.z + "  " + row.tpType + "  direction " + row.direction
			+ "  obstacles " + obstacles + "  diamonds " + diamonds + "  logs " + (row.tc == null ? 0 : row.tc.trunks.Count));
	}
}
