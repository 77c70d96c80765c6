/*
 * Private formulas for molding figures: a converter for volume units keyed on literal unit names,
 * weights from volume and specific gravity, shot weight, required tonnage, output rates, material
 * use per hour and per shift, and residence time and percentage usage. No method calls another.
 * Derived figures such as ResultShotWeight_gms or ResultPartsPer8Hour take an earlier result as a
 * plain argument, so that result has to be computed first and passed in with consistent units.
 */
using System;
using NautilusDLL.Conversion;
using System.Windows.Forms;
using Namespace_Conversion;
namespace NautilusDLL.Tools
{
	public class Molding_Calculations
	{
		
		/// <summary> 
		/// Identifies the unit to be convert and returns the final result 
		/// </summary> 
        private double ReturnConvertedValue_Volume(string fromUnit, string toUnit, double result)
        {
            // The factors match ConversionCalculation.CalculateVolume, but here units are matched
            // against literal names. A unit whose text differs from these falls through to the
            // last block.
            if (fromUnit == "cubic mm")
            {
                if (toUnit == "cubic mm")
                {
                    return result;
                }
                else if (toUnit == "cubic cm")
                {
                    return result * 0.001;
                }
                else if (toUnit == "cubic m")
                {
                    return result * System.Math.Pow(10, -9);
                }
                else if (toUnit == "cubic inches")
                {
                    return result * 6.10237441 * System.Math.Pow(10, -5);
                }
                else
                {
                    return result * 3.53146667 * System.Math.Pow(10, -8);
                }
            }
            else if (fromUnit == "cubic cm")
            {
                if (toUnit == "cubic mm")
                {
                    return result * 1000;
                }
                else if (toUnit == "cubic cm")
                {
                    return result;
                }
                else if (toUnit == "cubic m")
                {
                    return result * System.Math.Pow(10, -6);
                }
                else if (toUnit == "cubic inches")
                {
                    return result * 0.0610237441;
                }
                else
                {
                    return result * 3.53146667 * System.Math.Pow(10, -5);
                }
            }
            else if (fromUnit == "cubic m")
            {
                if (toUnit == "cubic mm")
                {
                    return result * 1E+9;
                }
                else if (toUnit == "cubic cm")
                {
                    return result * 1E+6;
                }
                else if (toUnit == "cubic m")
                {
                    return result;
                }
                else if (toUnit == "cubic inches")
                {
                    return result * 61023.7441;
                }
                else
                {
                    return result * 35.3146667;
                }
            }
            // This is a plain if, yet it behaves like else-if because every earlier branch
            // returns. Any fromUnit other than these four literals uses the last block.
            if (fromUnit == "cubic inches")
            {
                if (toUnit == "cubic mm")
                {
                    return result * 16387.064;
                }
                else if (toUnit == "cubic cm")
                {
                    return result * 16.387064;
                }
                else if (toUnit == "cubic m")
                {
                    return result * 1.6387064 * System.Math.Pow(10, -5);
                }
                else if (toUnit == "cubic inches")
                {
                    return result;
                }
                else
                {
                    return result * 0.000578703704;
                }
            }
            else
            {
                if (toUnit == "cubic mm")
                {
                    return result * 2.83168466E+7;
                }
                else if (toUnit == "cubic cm")
                {
                    return result * 28316.8466;
                }
                else if (toUnit == "cubic m")
                {
                    return result * 0.0283168466;
                }
                else if (toUnit == "cubic inches")
                {
                    return result * 1728;
                }
                else
                {
                    return result;
                }
            }
        }
		

		private double PartWeight(double InputPartVolume, double InputSpecificGravity)
		{
			// For example, a volume of 10 with specific gravity 1.2 gives 12.
			return InputPartVolume * InputSpecificGravity;	
		}
		
		private double RunnerWeight(double InputRunnerVolume, double InputSpecificGravity)
		{
			return InputRunnerVolume * InputSpecificGravity;
		}

		private double PartWeight_oz(double partWeight)
		{
			// For example, 100 gives 3.52739619.
			return partWeight * 0.0352739619;
		}
		
		private double RunnerWeight_oz(double runnerWeight)
		{
			return runnerWeight * 0.0352739619;			
		}

		private double ResultShotWeight_gms(double ResultPartWeightgms, double InputNoOfCavities, double ResultRunnerWeightgms, double InputNoOfRunners)
		{
			// The part weight counts once per cavity and the runner weight once per runner: 12 × 4
			// + 5 × 1 = 53.
			return ResultPartWeightgms * InputNoOfCavities + ResultRunnerWeightgms * InputNoOfRunners; 
		}
		
		private double ResultShotWeight_oz(double ResultShotWeight_gms)
		{
			// This uses the rounded 0.035 rather than PartWeight_oz's 0.0352739619, so 53 gives
			// 1.855.
			return ResultShotWeight_gms * 0.035;
		}

		/// <summary>
		/// For example, (2 × 4 + 1 × 1) × 3 = 27.
		/// </summary>
		private double ResultReqTonnage(double InputProjectedArea, double InputNoOfCavities, double InputRunnerProjectedArea, double InputNoOfRunners, double InputTonsPerSqMaterial)
		{
			// Both the cavity and runner area terms are multiplied by tons per square unit.
			return (InputProjectedArea * InputNoOfCavities + InputRunnerProjectedArea * InputNoOfRunners) * InputTonsPerSqMaterial;
		}
		
		private double ResultPartsPerHour(double InputAvgCycleTime, int InputNoOfCavities)
		{
			// A 30 s cycle with 4 cavities gives 120 shots × 4 = 480. Division by a zero cycle
			// time yields infinity rather than an exception.
			return ((3600 / InputAvgCycleTime) * InputNoOfCavities);
		}
		
		private double ResultPartsPer8Hour(double PartsPerHour)
		{
			return PartsPerHour * 8; 
		}
		
		private double ResultPartsPer24Hour(double PartsPerHour)
		{
			return PartsPerHour * 24; 
		}
		
		private double ResultTimeMold100partsmins(double InputNoOfCavities, double InputAvgCycleTime)
		{
			// InputNoOfCavities is a double, so 100 / 3 stays fractional. With 4 cavities at 30 s,
			// 25 shots × 30 = 750 s, which is 12.5 min; ResultTimeMold100partsHour turns that into
			// about 0.208 h.
			return ((100 / InputNoOfCavities) * InputAvgCycleTime) / 60;
		}
		
		private double ResultTimeMold100partsHour(double ResultTimeMold100partsmins)
		{
			return ResultTimeMold100partsmins / 60;
		}
		
		private double ResultMatReqPerHourLbs(double InputAvgCycleTime, double ResultShotWeightgms)
		{
			// Grams per hour are rounded to three decimals before scaling, so a 30 s cycle with a
			// 100 g shot gives 12000 g, which becomes 26.4552.
			return System.Math.Round(3600/InputAvgCycleTime * ResultShotWeightgms,3) * 0.0022046; 
		}
		
		private double ResultMatReqPer8HourLbs(double ResultMatReqPerHourLbs)
		{
			return ResultMatReqPerHourLbs * 8;
		}
		
		private double ResultMatReqPer24HourLbs(double ResultMatReqPerHourLbs)
		{
			return ResultMatReqPerHourLbs * 24; 
		}
		
		private double ResultMatReqPerHourKg(double InputAvgCycleTime, double ResultShotWeightgms)
		{
			// The kg version rounds to two decimals first, so 12000 g becomes 12.
			return System.Math.Round(3600/InputAvgCycleTime * ResultShotWeightgms,2) * 0.001;
		}
		
		private double ResultMatReqPer8HourKg(double ResultMatReqPerHourKg)
		{
			return ResultMatReqPerHourKg * 8;
		}
		
		private double ResultMatReqPer24HourKg(double ResultMatReqPerHourKg)
		{
			return ResultMatReqPerHourKg * 24;
		}
		
		private double ResultAppResidenceTimemin(double InputShotCapacityMc, double ResultShotWeightgms, double InputSpecificGravity, double InputAvgCycleTime, out int sec)
        {
            // Capacity divided by the shot weight scaled by 1.06 / specific gravity gives shots
            // held; times cycle time gives seconds. For example, 500 / (100 × 1.06 / 1.06) × 30 =
            // 150.
            double centSec = InputShotCapacityMc / (ResultShotWeightgms * (1.06 / InputSpecificGravity)) * InputAvgCycleTime;
			// Convert.ToInt32 rounds to the nearest whole second, with ties going to even. It
			// throws OverflowException outside the int range, such as infinity from a zero shot
			// weight. DivRem then returns whole minutes and puts the leftover seconds in sec, so
			// 150 gives 2 with sec = 30.
			return System.Math.DivRem(System.Convert.ToInt32(centSec),60, out sec);
        }

		private double ResultPerUsage(double ResultShotWeightgms, double InputSpecificGravity, double InputShotCapacityMc)
		{
			// This divides the same scaled shot weight by capacity and multiplies by 100, so 100 /
			// 500 × 100 = 20.
			return (ResultShotWeightgms * (1.06 / InputSpecificGravity)) / InputShotCapacityMc * 100;
		}
	}

}
