/*
 * Singleton exposing the selected MarketItem, whose only data is an int id.
 */
using UnityEngine;

public class MarketController : MonoBehaviour
{
	public static MarketController instance;

	public MarketItem selectedItem;

	void Awake()
	{
		instance = this;
	}
}

[System.Serializable]
public class MarketItem
{
	public int id;
}
