/// <summary>
/// Only the climaTypes enum, which WeatherController.OnStartGame picks at random.
/// </summary>
public class ClimaController
{
	public enum climaTypes
	{
		soleado,
		lluvioso
	}
}
