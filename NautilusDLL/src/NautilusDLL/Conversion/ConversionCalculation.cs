/*
 * Converts a value between units of one quantity at a time: area, distance, temperature, volume,
 * weight, pressure, tonnage, time and velocity. Each method picks a branch by fromUnit, then by
 * toUnit, and multiplies or divides result by a fixed factor. The last branch at each level
 * catches any unit not matched earlier. So an unknown fromUnit is converted as if it were the
 * final unit of that method's list, and an unknown toUnit gets that list's last factor instead of
 * raising an error. The class holds no state, so calls are independent and can come in any order.
 */
using System;
using Namespace_Conversion;

namespace NautilusDLL.Conversion
{
	public class ConversionCalculation
	{
		/// <summary>
		/// Calculates Area and returns the result after conversion
		/// </summary>
		public double CalculateArea(string fromUnit,string toUnit,double result)
		{
			// fromUnit and toUnit are compared by exact string equality, so differences in case or
			// spacing skip to later branches; only the inch tests use StartsWith.
			if(fromUnit == Constants.sq_mm)
			{
				if(toUnit == Constants.sq_mm)
				{
					return result;
				}
				else if(toUnit == Constants.sq_cm)
				{
					// Square mm to square cm divides by 10², so 500 becomes 5; the square m branch
					// below divides by 1000², which is 1,000,000.
					return result / Math.Pow(10,2);
				}
				else if(toUnit == Constants.sq_m)
				{
					return result / Math.Pow(1000,2);
				}
				else if(Constants.sq_inches.StartsWith(toUnit))
				{
					// Reached when toUnit is a leading part of Constants.sq_inches, so a shortened
					// inch label still matches; for example 1000 square mm gives 1.5500031.
					return result * 0.0015500031;
				}
				else
				{
					// Any toUnit not matched above lands here, so a misspelled name silently gets
					// this factor.
					return result * (1.07639104 * Math.Pow(10, -5)) ;
				}
			}
			else if (fromUnit == Constants.sq_cm)
			{
				if(toUnit == Constants.sq_mm)
				{
					return result * 100;
				}
				else if(toUnit == Constants.sq_cm)
				{
					return result;
				}
				else if(toUnit == Constants.sq_m)
				{
					return result * 0.0001;
				}
				else if(Constants.sq_inches.StartsWith(toUnit))
				{
					return result * 0.15500031;
				}
				else
				{
					return result * 0.00107639104;
				}
			}
			else if (fromUnit == Constants.sq_m)
			{
				if(toUnit == Constants.sq_mm)
				{
					return result * 1000 * 1000;
				}
				else if(toUnit == Constants.sq_cm)
				{
					return result * (100 * 100);
				}
				else if(toUnit == Constants.sq_m)
				{
					return result;
				}
				else if(Constants.sq_inches.StartsWith(toUnit))
				{
					return result * 1550.0031;
				}
				else
				{
					return result * 10.7639104;
				}
			}
			else if(Constants.sq_inches.StartsWith(fromUnit))
			{
				if(toUnit == Constants.sq_mm)
				{
					return result * 645.16;
				}
				else if(toUnit == Constants.sq_cm)
				{
					return result * 6.4516;
				}
				else if(toUnit == Constants.sq_m)
				{
					return result * 0.00064516;
				}
				else if(Constants.sq_inches.StartsWith(toUnit))
				{
					return result;
				}
				else
				{
					return result * 0.00694444444;
				}
			}
			else
			{
				// Any fromUnit that matched none of the four tests above is converted with this
				// block's factors.
				if(toUnit == Constants.sq_mm)
				{
					return result * 92903.04;
				}
				else if(toUnit == Constants.sq_cm)
				{
					return result * 929.0304;
				}
				else if(toUnit == Constants.sq_m)
				{
					return result * 0.09290304;
				}
				else if(Constants.sq_inches.StartsWith(toUnit))
				{
					// 144 is the square of the 12 that CalculateDistance uses when converting its
					// last unit to inches.
					return result * 144;
				}
				else
				{
					return result;
				}
				

			}
		}

		/// <summary>
		/// Calculates Distance and returns the result after conversion
		/// </summary>
		public double CalculateDistance(string fromUnit,string toUnit,double result)
		{
			// Distance has the same layout as area: exact matches for mm, cm and m, a prefix match
			// against Constants.inches, and a final catch-all.
			if(fromUnit == Constants.mm)
			{
				if(toUnit == Constants.mm)
				{
					return result;
				}
				else if(toUnit == Constants.cm)
				{	
					return result * 0.1;
				}
				else if(toUnit == Constants.m)
				{
					return result * 0.001;
				}
				else if(Constants.inches.StartsWith(toUnit))
				{
					return result * 0.0393700787;
				}
				else
				{
					return result * 0.0032808399;
				}
			}
			else if(fromUnit == Constants.cm)
			{
				if(toUnit == Constants.mm)
				{
					return result * 10;
				}
				else if(toUnit == Constants.cm)
				{	
					return result;
				}
				else if(toUnit == Constants.m)
				{
					return result * 0.01;
				}
				else if(Constants.inches.StartsWith(toUnit))
				{
					return result * 0.393700787;
				}
				else
				{
					return result * 0.032808399;
				}
			}
			else if(fromUnit == Constants.m)
			{
				if(toUnit == Constants.mm)
				{
					return result * 1000;
				}
				else if(toUnit == Constants.cm)
				{	
					return result * 100;
				}
				else if(toUnit == Constants.m)
				{
					return result;
				}
				else if(Constants.inches.StartsWith(toUnit))
				{
					return result * 39.3700787;
				}
				else
				{
					return result * 3.2808399;
				}
			}
			else if (Constants.inches.StartsWith(fromUnit))
			{
				if(toUnit == Constants.mm)
				{
					// These inch factors are exact: 2 inches gives 50.8 mm, 5.08 cm or 0.0508 m.
					return result * 25.4;
				}
				else if(toUnit == Constants.cm)
				{	
					return result * 2.54;
				}
				else if(toUnit == Constants.m)
				{
					return result * 0.0254;
				}
				else if(Constants.inches.StartsWith(toUnit))
				{
					return result;
				}
				else
				{
					// 0.0833333333 is 1/12 cut to ten places, so 12 inches gives 0.9999999996
					// rather than exactly 1.
					return result * 0.0833333333;
				}
			}
			else
			{
				if(toUnit == Constants.mm)
				{
					return result * 304.8;
				}
				else if(toUnit == Constants.cm)
				{	
					return result * 30.48;
				}
				else if(toUnit == Constants.m)
				{
					return result * 0.3048;
				}
				else if(Constants.inches.StartsWith(toUnit))
				{
					return result * 12;
				}
				else
				{
					return result;
				}
			}
		}

		/// <summary>
		/// Calculates Temperature and returns the result after converting.
		/// </summary>
		public double CalculateTemp(string fromUnit,string toUnit,double result)
		{
			// Only two scales exist here: any fromUnit other than Constants.deg_celcius is treated
			// as the other scale, and the same holds for toUnit.
			if(fromUnit == Constants.deg_celcius)
			{
				if(toUnit == Constants.deg_celcius)
				{
					return result;
				}
				else
				{
					// result is a double, so result * 9 / 5 keeps fractions: 100 gives 212 and 37
					// gives 98.6.
					return (result * 9/5) + 32;
				}
			}
			else
			{
				if(toUnit == Constants.deg_celcius)
				{
					// The subtraction comes before scaling: 212 gives 180 × 5 / 9 = 100.
					return ((result - 32) * 5/9);
				}
				else
				{
					return result;
				}				
			}
		}

		/// <summary>
		/// Calculates Volume and returns the result after converting.
		/// </summary>
		public double CalculateVolume(string fromUnit,string toUnit,double result)
		{
			// Unlike area and distance, volume compares the inch unit by exact equality, so only
			// the full Constants.cubic_inches text selects the inch factor.
			if(fromUnit == Constants.cubic_mm)
			{
				if(toUnit == Constants.cubic_mm)
				{
					return result;
				}
				else if(toUnit == Constants.cubic_cm)
				{
					return result * 0.001;
				}
				else if(toUnit == Constants.cubic_m)
				{
					return result * Math.Pow(10, -9); 
				}
				else if(toUnit == Constants.cubic_inches)
				{
					// 1000 cubic mm gives 0.0610237441 cubic inches, which agrees with the cubic
					// cm branch for 1 cubic cm.
					return result * 6.10237441 * Math.Pow(10,-5);
				}
				else
				{
					return result * 3.53146667 * Math.Pow(10,-8);
				}
			}
			else if(fromUnit == Constants.cubic_cm)
			{
				if(toUnit == Constants.cubic_mm)
				{
					return result * 1000;
				}
				else if(toUnit == Constants.cubic_cm)
				{
					return result;
				}
				else if(toUnit == Constants.cubic_m)
				{
					return result * Math.Pow(10,-6);
				}
				else if(toUnit == Constants.cubic_inches)
				{
					return result * 0.0610237441;
				}
				else
				{
					return result * 3.53146667 * Math.Pow(10,-5);
				}
			}
			else if(fromUnit == Constants.cubic_m)
			{
				if(toUnit == Constants.cubic_mm)
				{
					return result * 1E+9;
				}
				else if(toUnit == Constants.cubic_cm)
				{
					return result * 1E+6;
				}
				else if(toUnit == Constants.cubic_m)
				{
					return result;
				}
				else if(toUnit == Constants.cubic_inches)
				{
					return result * 61023.7441;
				}
				else
				{
					return result * 35.3146667;
				}
			}
			else if(fromUnit == Constants.cubic_inches)
			{
				if(toUnit == Constants.cubic_mm)
				{
					return result * 16387.064;
				}
				else if(toUnit == Constants.cubic_cm)
				{
					return result * 16.387064;
				}
				else if(toUnit == Constants.cubic_m)
				{
					return result * 1.6387064 * System.Math.Pow(10,-5);
				}
				else if(toUnit == Constants.cubic_inches)
				{
					return result;
				}
				else
				{
					// This factor is 1/1728 rounded, the inverse of the 1728 used in the last
					// block's inch branch.
					return result * 5.78703704e-4;
				}
			}
			else
			{
				if(toUnit == Constants.cubic_mm)
				{
					return result * 2.83168466E+7;
				}
				else if(toUnit == Constants.cubic_cm)
				{
					return result * 28316.8466;
				}
				else if(toUnit == Constants.cubic_m)
				{
					return result *  2.83168466E-02;
				}
				else if(toUnit == Constants.cubic_inches)
				{
					return result * 1728;
				}
				else
				{
					return result;
				}
			}
		}

		/// <summary>
		/// Calculates Weight and returns the result  after conversion.
		/// </summary>
		public double CalculateWeight(string fromUnit,string toUnit, double result)
		{
			// Weight has four units: gm, kg, oz and the catch-all last unit. Between oz and the
			// last unit the factor is exactly 16 in both directions.
			if(fromUnit == Constants.gm)
			{
				if(toUnit == Constants.gm)
				{
					return result;
				}
				else if(toUnit == Constants.kg)
				{
					return result * 0.001;
				}
				else if(toUnit == Constants.oz)
				{
					// gm to oz uses 0.035274, which has fewer digits than the kg to oz factor
					// 35.2739619, so 1000 gm gives 35.274 while 1 kg gives 35.2739619.
					return result * 0.035274;
				}
				else
				{
					return result * 0.00220462262;
				}
			}
			else if(fromUnit == Constants.kg)
			{
				if(toUnit == Constants.gm)
				{
					return result * 1000;
				}
				else if(toUnit == Constants.kg)
				{
					return result;
				}
				else if(toUnit == Constants.oz)
				{
					return result * 35.2739619;
				}
				else
				{
					return result * 2.20462262;
				}
			}
			else if(fromUnit == Constants.oz)
			{
				if(toUnit == Constants.gm)
				{
					return result * 28.3495;
				}
				else if(toUnit == Constants.kg)
				{
					return result * 0.0283495231;
				}
				else if(toUnit == Constants.oz)
				{
					return result;
				}
				else
				{
					return result * 0.0625;
				}
			}
			else
			{
				if(toUnit == Constants.gm)
				{
					return result * 453.59237;
				}
				else if(toUnit == Constants.kg)
				{
					return result * 0.45359237;
				}
				else if(toUnit == Constants.oz)
				{
					return result * 16;
				}
				else
				{
					return result;
				}
			}
		}

		/// <summary>
		/// Calculates Pressure and returns the result  after conversion.
		/// </summary>
		public double CalculatePressure(string fromUnit,string toUnit, double result)
		{
			// psi is an exact match. MPa is found by a case-insensitive prefix test: a unit counts
			// as MPa when its lowercase form begins with the lowercase Constants.MPa, so trailing
			// text is allowed.
			if(fromUnit ==Constants.psi)
			{
				if(toUnit == Constants.psi)
				{
					return result;
				}
				else if(toUnit.ToLower().StartsWith(Constants.MPa.ToLower()))
				{
					// 1000 psi gives 6.9 here, and gives 69 in the remaining unit.
					return result * 0.0069;
				}
				else
				{
					return result * 0.069;
				}
			}
			else if(fromUnit.ToLower().StartsWith(Constants.MPa.ToLower()))
			{
				if(toUnit.ToLower().StartsWith(Constants.MPa.ToLower()))
				{
					return result;
				}
				else if(toUnit == Constants.psi)
				{
					return result * 145.04;
				}
				else
				{
					// 1 MPa gives 10 in the remaining unit, and the reverse multiplies by 0.1, so
					// these two directions invert exactly.
					return result * 10;
				}
			}
			else
			{
				if(toUnit == Constants.psi)
				{
					return result * 14.5;
				}
				else if(toUnit.ToLower().StartsWith(Constants.MPa.ToLower()))
				{
					return result * 0.1;
				}
				else
				{
					return result;
				}
			}
		}

		
		/// <summary>
		/// Calculates Tonnage and returns the result  after conversion.
		/// </summary>
		public double CalculateTonnage(string fromUnit,string toUnit, double result)
		{
			// There are three units. kN and the remaining unit differ by a factor of 10 both ways,
			// so 50 kN gives 5, and 5 gives 50 kN.
			if(fromUnit == Constants.kN)
			{
				if(toUnit == Constants.kN)
				{
					return result;
				}
				else if(toUnit == Constants.US_tons)
				{
					return result * 0.11;
				}
				else
				{
					return result * 0.1;
				}
			}
			else if(fromUnit == Constants.US_tons)
			{
				if(toUnit == Constants.US_tons)
				{
					return result;
				}
				else if(toUnit == Constants.kN)
				{
					// The factors 9.09 and 0.11 are rounded, so a round trip of 100 kN → 11 US
					// tons → 99.99 kN does not return the starting value.
					return result * 9.09;
				}
				else
				{
					return result * 0.909;
				}
			}
			else
			{
				if(toUnit == Constants.kN)
				{
					return result * 10;
				}
				else if(toUnit == Constants.US_tons)
				{
					return result * 1.1;
				}
				else
				{
					return result;
				}
			}
		}

		/// <summary>
		/// Calculates Time and returns the result after conversion
		/// </summary>
		public double CalculateTime(string fromUnit,string toUnit, double result)
		{
			// Any fromUnit other than min or hrs is handled by the sec branch, and an unmatched
			// toUnit returns result unchanged.
			if(fromUnit == Constants.min)
			{
				if(toUnit == Constants.sec)
				{
					return result * 60;
				}
				else if(toUnit == Constants.hrs)
				{
					// This is double division, so 90 min gives 1.5 hrs.
					return result / 60; 
				}
				else
				{
					return result;
				}
			}
			else if(fromUnit == Constants.hrs)
			{
				if(toUnit == Constants.min)
				{
					return result * 60;
				}
				else if(toUnit == Constants.sec)
				{
					return result * 3600;
				}
				else
				{
					return result;
				}
			}
			else
			{
				if(toUnit == Constants.min)
				{
					return result / 60;
				}

				else if(toUnit == Constants.hrs)
				{
					return result / 3600;
				}
				else
				{
					return result;
				}
			}
		}

		/// <summary>
		/// Velocity is converted
		/// </summary>
		public double CalculateVelocity(string fromUnit, string toUnit,double result)
		{
			// toUnit is not read. An exact match on Constants.inches_Per_sec multiplies by 25.4,
			// and every other fromUnit divides by 25.4, so 2 gives 50.8 and 50.8 gives 2.
			if(fromUnit==Constants.inches_Per_sec)
			{
				return result * 25.4;
			}
			else
			{
				return result / 25.4;
			}

		}
	}
}
