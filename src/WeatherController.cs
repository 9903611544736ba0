using UnityEngine;

public class WeatherController : MonoBehaviour
{
	public static WeatherController instance;

	public Light sideLight;
	public ClimaController.climaTypes clima;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Each game gets its weather at random.
	/// </summary>
	public void OnStartGame()
	{
		clima = (ClimaController.climaTypes)Random.Range(0, System.Enum.GetValues(typeof(ClimaController.climaTypes)).Length);
	}
}
