// Stand-in for the car-controller asset's settings: made on first use, holding the two steering
// flags that PlayUI.ChangeControl toggles.
public class RCC_Settings
{
	static RCC_Settings instance;

	public static RCC_Settings Instance
	{
		get { return instance ?? (instance = new RCC_Settings ()); }
	}

	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
