/*
 * Computes ShotWt × 1000 divided by 0.785 × density × squared screw diameter.
 */
namespace NautilusDLL.Tools
{
	public class Shot_Size_Estimations
	{
		private double EstimatedShotSize(double ShotWt, double MaterialDen,  double ScrewDia) 
		{
			return ((ShotWt * 1000)/ (0.785 * MaterialDen * ScrewDia * ScrewDia));
		}
	}
}
