/*
 * Singleton holding the game state. StartGame sets Playing, then calls
 * TerrainBuilder.instance.StartGame; ShowLoading toggles the loading object.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public static GameController instance;

	public enum GameState
	{
		Menu,
		Playing
	}

	public GameState gState = GameState.Menu;

	public GameObject loading;

	void Awake()
	{
		instance = this;
	}

	public void ShowLoading(bool show)
	{
		NGUITools.SetActive(loading, show);
	}

	public void StartGame()
	{
		gState = GameState.Playing;
		TerrainBuilder.instance.StartGame();
	}
}
