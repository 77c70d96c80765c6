namespace NautilusDLL.Tools
{
	/// <summary>
	/// Hopper capacity needed to hold material for the drying time.
	/// </summary>
	public class Hopper_Size_Calculations
	{
		/// <summary>
		/// Calculates the hopper size.
		/// </summary>
		private double DryerSize(double DryingTime, double ShotWeight, double CycleTime)
		{
			// Drying hours times 3600 over cycle seconds gives shots held; times shot grams over
			// 1000 gives kg. 4 h, 50 g, 30 s gives 24 kg.
			return (DryingTime * 3600 *  ShotWeight) / (CycleTime * 1000);
		}
	}
}
