/*
 * Private water-flow formulas: a Fahrenheit-to-Kelvin step, viscosity as A·10^(B/(T−C)), Reynolds
 * number as 3160·GPM/(diameter·viscosity) with GPM as its inverse, minimum-flow values, and
 * rescalings by 3.785 and 25.4. No method calls another, so chained values are passed in
 * explicitly.
 */
using System;
using NautilusDLL.Conversion;
using System.Windows.Forms;
using Namespace_Conversion;
namespace NautilusDLL.Tools
{
	public class Water_Flow_Calculations
	{
		private double Kelvin(double WaterTemp)
		{
			// For example, 212 gives 100 + 273.15 = 373.15.
			return (((WaterTemp - 32) / 1.8) + 273.15);
		}
		
		private double Viscosity(double A, double B , double T, double C)
		{
            return (A * System.Math.Pow(10, (B / (T - C))));
		}
		
		private double Actual_Reynolds_Number_Re(double GPM, double PipeDia, double Viscosity)
		{
			return ((3160 * GPM) / (PipeDia * Viscosity));
		}
		
		private double GPM(double Re, double PipeDia, double Viscosity)
		{
			return ((Re * PipeDia * Viscosity) / (3160));
		}
		
		private double GPM_min(double PipeDia, double Viscosity)
		{
			return 1.27 * (PipeDia * Viscosity);
		}

		private double Sub1(double LPM)
		{
			return LPM / 3.785;
		}

		private double Sub2(double PipeDia)
		{
			return PipeDia / 25.4;
		}

		private double T(double WaterTemp, double Kelvin)
		{
			return (WaterTemp + Kelvin);
		}

		private double A()
		{
			return 2.414 * System.Math.Pow(10,-2);
		}

		private double LPM_min(double Sub2, double Viscosity)
		{
			return ((4000 * (Sub2 * Viscosity)) / 3160) * 3.785;
		}
	}
}
