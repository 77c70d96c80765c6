/*
 * Traces, for one response, the points where a model of one mean plus coefficient-times-setting
 * terms reaches a lower value, an upper value and a nominal value. It works over two chosen factor
 * positions and holds every other factor at one integer VariableSetting. The walked factor steps
 * from -1 to 1 in noOfContourLines equal steps. At each step the code splits the model into a
 * constant part (value123) and the multiplier of the solved factor (value445), then solves the
 * resulting linear equation for that factor. The mean comes from yDoubleBar, and the coefficient
 * block from EffectArray at a stride of 3, 6, 10 or 15 entries for two to five factors.
 * NominalUslLslflag decides which of the two chosen factors is walked and which is solved, and the
 * answers go out as three parallel pairs of lists built fresh on every call.
 */
using System;
using System.Collections;
using Dundas.Charting.WinControl;

namespace NautilusDLL.Doe
{
	public partial class CoefficientCalculation
	{
		
		/// <summary>
		/// Results are point pairs rather than lines: index k of SpecificFirstVariable1 goes with
		/// index k of SpecificCalculateSecondVariable1, and the same holds for the two lists ending
		/// in 2 and for the two nominal lists. index1 and index2 are 0-based factor positions,
		/// accepted in either order. factCnt chooses the block layout and must be 2 to 5 for
		/// anything to come out. respIndex picks both the mean in yDoubleBar and the EffectArray
		/// block starting at respIndex times the stride.
		/// </summary>
		public void CalculateUSL_LSL(int respIndex, int index1 , int index2 , ArrayList yDoubleBar,double fromResp,double toResp,double nominalValue , int VariableSetting , ArrayList EffectArray ,int factCnt , Chart DynamicProcessChart,
			int noOfContourLines ,bool NominalUslLslflag ,out ArrayList SpecificFirstVariable1 , out ArrayList SpecificCalculateSecondVariable1  ,out ArrayList SpecificFirstVariable2 , out ArrayList SpecificCalculateSecondVariable2
			,out ArrayList SpecificNominal ,out ArrayList SpecificCalculatedNominal)
		{
			// Each out list is a new instance on every call, so points from an earlier call never
			// mix in; the caller owns all six.
			SpecificFirstVariable1 = new ArrayList();
			SpecificCalculateSecondVariable1 = new ArrayList();
			SpecificFirstVariable2 = new ArrayList();
			SpecificCalculateSecondVariable2  = new ArrayList();
			SpecificNominal = new ArrayList();
			SpecificCalculatedNominal = new ArrayList();
			// These accumulators live outside the loop and start at zero. A branch that matches
			// reassigns value123 and value445 on every step. When factCnt is not 2 to 5, or the
			// index pair matches no branch, nothing reassigns them, value445 stays 0 at every
			// step, and all six lists come back empty.
			double firstFactor = 0.0, tempValue3 = 0.0, value1 = 0.0, value2 = 0.0, value3 = 0.0, value4 = 0.0 , value5 = 0.0 ,value123 = 0.0 ,value445 = 0.0 ,value6 = 0.0 ,value7 = 0.0
				,value11 = 0.0 ,value13 = 0.0, value14= 0.0, value15 = 0.0, value16 = 0.0, value17 = 0.0, value18 = 0.0, value19 = 0.0, value20 = 0.0;
	
			

			SpecificFirstVariable1.Clear();
			SpecificCalculateSecondVariable1.Clear();
			SpecificFirstVariable2.Clear();
			SpecificCalculateSecondVariable2.Clear();
			SpecificNominal.Clear();
			SpecificCalculatedNominal.Clear();
			// Converted to double so that 2.0 / stepValue in the loop increment is a real
			// division. With noOfContourLines 0 the body runs once at -1. The increment then
			// divides by zero, giving infinity, and sampleIndex 1 fails the bound, so the loop
			// ends. A negative count runs no step at all.
			double stepValue = Convert.ToDouble(noOfContourLines);
			// The bound is inclusive, so the loop runs noOfContourLines + 1 times and reaches both
			// -1 and 1; with 4 lines the steps are -1, -0.5, 0, 0.5 and 1.
			int sampleIndex = 0;
			// -1 to 1			
			for (sampleIndex = 0, firstFactor = -1; sampleIndex <= stepValue; sampleIndex++, firstFactor = -1 + sampleIndex * (2.0 / stepValue))
			{
				// Each step is worked out from sampleIndex and rounded to two decimals. With 3
				// lines the steps are -1, -0.33, 0.33 and 1.
				firstFactor = Math.Round(firstFactor , 2);
				// Two-factor layout with three entries per response, read from respIndex*3 to
				// respIndex*3+2. An EffectArray shorter than that makes the ArrayList indexer
				// throw ArgumentOutOfRangeException. index1 and index2 are not read here because
				// the only possible pair is the two factors themselves, and VariableSetting plays
				// no part because no other factor is left to hold.
				if (factCnt == 2 )
				{
					// The mean for this response, the constant that every branch folds into
					// value123; respIndex must be below yDoubleBar.Count.
					value4 = Convert.ToDouble( yDoubleBar[respIndex]);
					// Walks the factor whose coefficient is entry 0 and solves for the one whose
					// coefficient is entry 1. Entry 2 multiplies both settings, so it is scaled by
					// the walked step and added to the solved factor's multiplier.
					if(!NominalUslLslflag)
					{
						value1 = Convert.ToDouble(EffectArray[respIndex * 3]) * firstFactor;
						// value123 gathers every term that does not contain the solved factor,
						// plus the mean; value445 is the total multiplier of the solved factor.
						value123 = value1 + value4;
						value2 = Convert.ToDouble(EffectArray[(respIndex * 3) + 1]);
						value3 = Convert.ToDouble(EffectArray[(respIndex * 3) + 2]) * firstFactor;
						// Worked example: entries 2, 4, 1, mean 10, step 0.5 give value123 = 2*0.5
						// + 10 = 11 and value445 = 4 + 1*0.5 = 4.5, so a target of 14 gives (14 -
						// 11) / 4.5 ≈ 0.67.
						value445 =  value2 + value3;
					}
					// Same equation with the roles swapped: entry 1's factor is walked and entry
					// 0's factor is solved. The two ifs test opposite flag values, so exactly one
					// of them runs.
					if(NominalUslLslflag)
					{
                      
						value2 = Convert.ToDouble(EffectArray[(respIndex * 3) + 1]) * firstFactor;
						value123 = value2 +  value4;
						value1 = Convert.ToDouble(EffectArray[respIndex * 3]);
						value3 = Convert.ToDouble(EffectArray[(respIndex * 3) + 2]) * firstFactor;
						// With the numbers above, step 0.5 gives value123 = 4*0.5 + 10 = 12 and
						// value445 = 2 + 1*0.5 = 2.5, so the same target of 14 now maps to 0.8.
						value445 =  value1 + value3 ;

					}

				}

				else if (factCnt == 3)
				{
					// Three-factor layout with six entries per response: single-factor entries at
					// offsets 0 to 2, then three entries that the code scales by products of two
					// settings. The factor outside the chosen pair is held at VariableSetting.
					value4 = Convert.ToDouble( yDoubleBar[respIndex]);
					// Each pair test accepts both orders of index1 and index2, so swapping them
					// gives the same points; only the flag decides which factor is walked. The
					// three pair ifs exclude one another, so at most one runs.
					if (((index1 == 0) && (index2 == 1)) || ((index1 == 1) && (index2 == 0)))
					{
						// Walks factor 0 and solves factor 1, with factor 2 held.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 6]) * firstFactor;
							// Factor 2 is held, so its own entry is a fixed amount in the constant
							// part.
							value3 = Convert.ToDouble(EffectArray[(respIndex * 6) + 2]) * VariableSetting;
							// Entry 5 is tied to factor 0 and the held factor, so it lands in the
							// constant part scaled by the step times VariableSetting.
							value6 = Convert.ToDouble(EffectArray[(respIndex * 6) + 5]) * firstFactor * VariableSetting;
							value123 = value1 + value3 + value6 +value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 6) + 1]);
							// Entry 3 ties factor 0 to the solved factor, so it joins the
							// multiplier scaled by the step. Entry 4 ties the solved factor to the
							// held one, so it joins the multiplier scaled by VariableSetting.
							value5 = Convert.ToDouble(EffectArray[(respIndex * 6) + 3]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 6) + 4]) * VariableSetting;
							// Example: entries 2, 3, 1, 0.5, 0.2, 0.4, mean 10, VariableSetting 1,
							// step -1. Then value123 = -2 + 1 - 0.4 + 10 = 8.6 and value445 = 3 -
							// 0.5 + 0.2 = 2.7, so a target of 12 gives (12 - 8.6) / 2.7 ≈ 1.26.
							value445 = value2 + value5 + value7 ;
						}

						// Walks factor 1 and solves factor 0, mirroring the branch above: entry 4
						// moves into the constant part and entry 5 into the multiplier.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 6) + 1]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 6) + 2]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 6) + 4]) * firstFactor * VariableSetting;

							value123 = value2+ value3 + value7 + value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 6]);
							value5 = Convert.ToDouble(EffectArray[(respIndex * 6) + 3]) * firstFactor;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 6) + 5]) * VariableSetting;
							value445 = value1 + value5 + value6;
						}

					}

					// Pair of factors 0 and 2, with factor 1 held at VariableSetting.
					if (((index1 == 0) && (index2 == 2)) || ((index1 == 2) && (index2 == 0)))
					{
						// Walks factor 0 and solves factor 2, whose own coefficient is the
						// unscaled entry 2. Entry 3 goes to the constant part because it ties
						// factor 0 to the held factor 1.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 6]) * firstFactor;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 6) + 1]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 6) + 3]) * firstFactor * VariableSetting;
							value123 = value1 + value2 + value5 + value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 6) + 2]);
							value7 = Convert.ToDouble(EffectArray[(respIndex * 6) + 4]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 6) + 5]) * firstFactor;
							value445 = value3 + value7 + value6 ;
						}

						// Walks factor 2 and solves factor 0. Here value3 holds the scaled entry 2
						// and value1 the unscaled entry 0, so the variable names do not follow the
						// offsets from branch to branch; only the two sums are used afterwards.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 6) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 6) + 2]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 6) + 4]) * VariableSetting * firstFactor;
							value123 = value2 + value3 + value7 + value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 6]);
							value5 = Convert.ToDouble(EffectArray[(respIndex * 6) + 3]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 6) + 5]) * firstFactor;
							value445 = value1 + value5 + value6;
						}
							
					}

					// Pair of factors 1 and 2, with factor 0 held, so entry 0 becomes a
					// VariableSetting term in the constant part.
					if ((( index1 == 1)  && (index2 == 2))|| (( index1 == 2)  && (index2 == 1)))
					{
						// Walks factor 1 and solves factor 2 (entry 2). Entry 3 is scaled by
						// VariableSetting times the step, and entry 4 joins the multiplier scaled
						// by the step alone.
						if(!NominalUslLslflag)
						{							
							value1 = Convert.ToDouble(EffectArray[respIndex * 6]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 6) + 1]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 6) + 3]) * VariableSetting* firstFactor;
							value123 = value1 + value2 + value5 + value4;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 6) + 4]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 6) + 2]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 6) + 5]) * VariableSetting;
							value445 = value3 + value7 + value6 ;
						}

						// Walks factor 2 and solves factor 1 (entry 1). Entries 3 and 4 trade
						// places with entries 5 and 6 of the walked-first branch above.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 6]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 6) + 2]) * firstFactor;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 6) + 5]) * VariableSetting * firstFactor;
							value123 = value1 + value3 + value6 + value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 6) + 1]);
							value5 = Convert.ToDouble(EffectArray[(respIndex * 6) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 6) + 4]) * firstFactor;
							value445 = value2 + value5 + value7;
						}	
					}
			
				}

				else if (factCnt == 4)
				{
					// Four-factor layout with ten entries per response: single-factor entries at
					// offsets 0 to 3, then six entries each tied to two factors. Two factors are
					// held at the same VariableSetting, so in every pair below exactly one entry
					// ties the held pair together and is scaled by VariableSetting squared.
					value4 = Convert.ToDouble( yDoubleBar[respIndex]);
					// Factors 0 and 1 plotted, factors 2 and 3 held.
					if (((index1 == 0) && (index2 == 1)) || ((index1 == 1) && (index2 == 0)))
					{
						// Walks factor 0 and solves factor 1 (entry 1). The multiplier gathers
						// entry 1 and entries 4, 5 and 9, which the code ties to the solved
						// factor.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * VariableSetting;
							// Both held factors enter here, so with VariableSetting -1 the product
							// is 1 and entry 6 keeps its sign. With VariableSetting 0, every held
							// term, this one included, drops out.
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * firstFactor * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * firstFactor * VariableSetting;
							value123 = value1+ value3 + value5 + value11 + value13 + value15 + value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting ;
							// With VariableSetting 0 this multiplier reduces to entry 1 + entry 4
							// * step, and value123 to entry 0 * step + mean, which is the
							// two-factor equation again.
							value445 = value2 + value6 + value7 + value14 ;
						}

						// Walks factor 1 and solves factor 0 (entry 0). Entries 4, 7 and 8 move to
						// the multiplier, while entries 5 and 9 move to the constant part scaled
						// by step times VariableSetting.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * firstFactor *VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * firstFactor * VariableSetting;
							value123 = value2 + value3 + value5 + value7 + value11 + value14 + value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting;
							value445 = value1 + value6 + value13 + value15 ;
						}

					}

					// Factors 0 and 2 plotted, factors 1 and 3 held; entry 9 ties the held pair.
					if (((index1 == 0) && (index2 == 2)) || ((index1 == 2) && (index2 == 0)))
					{
						if(!NominalUslLslflag)
						{
							// Walks factor 0 and solves factor 2, whose own coefficient, entry 2,
							// appears unscaled in the multiplier.
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * firstFactor;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * firstFactor * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * firstFactor * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting * VariableSetting;
							value123 = value1 + value2 + value5 + value6 + value15 + value14 +value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]);
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * firstFactor;
							value445 = value3 + value7 + value11 + value13 ;
						}

						// Walks factor 2 and solves factor 0 (entry 0). Entry 6 ties the walked
						// factor to held factor 3, so it takes step times VariableSetting.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting * firstFactor;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * firstFactor * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting * VariableSetting;
							value123 = value2 + value3 + value5 + value7 + value11 + value14 + value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * firstFactor;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting;
							value445 = value1 + value6 + value13 + value15 ;
						}
						
					}

					// Factors 0 and 3 plotted, factors 1 and 2 held; entry 5 ties the held pair.
					if (((index1 == 0) && (index2 == 3)) || ((index1 == 3) && (index2 == 0)))
					{
						if(!NominalUslLslflag)
						{
							// Walks factor 0 and solves factor 3. In this branch value15 holds
							// entry 7 and value13 holds entry 8, the reverse of the other
							// branches. Only value123 and value445 are read after the branch.
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * firstFactor;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * firstFactor * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * firstFactor * VariableSetting;
							value123 = value1 + value2 + value3 + value6 + value7 + value15 +value4;
							// Entry 3 is the solved factor's own coefficient; entries 6, 8 and 9
							// are the other entries the code ties to it.
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]);
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting ;
							value445 = value5 + value11 + value13 + value14 ;
						}

						// Walks factor 3 and solves factor 0, so entries 6 and 9 take step times
						// VariableSetting and entry 8 joins the multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting * firstFactor;
							value123 = value2 + value3 + value5 + value7 + value11 + value14 +value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * firstFactor;
							value445 = value1 + value6 + value15+ value13 ;
						}
						
					}

					// Factors 1 and 2 plotted, factors 0 and 3 held; entry 8 ties the held pair
					// and is scaled by VariableSetting squared.
					if (((index1 == 1) && (index2 == 2)) || ((index1 == 2) && (index2 == 1)))
					{
						// Walks factor 1 and solves factor 2 (entry 2).
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * firstFactor * VariableSetting;
							value123 = value1 + value2 + value5 + value6 + value13 + value14 + value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]);
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * firstFactor;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting;
							value445 = value3 + value7 + value11 + value15 ;
						}

						// Walks factor 2 and solves factor 1 (entry 1).
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * firstFactor * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting * firstFactor;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting * VariableSetting;
							value123 = value1 + value3 + value5 + value11 + value13 + value15 + value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting;
							value445 = value2 + value6 + value7 + value14 ;
						}	
					}

					// Factors 1 and 3 plotted, factors 0 and 2 held; entry 7 ties the held pair.
					if (((index1 == 1) && (index2 == 3)) || ((index1 == 3) && (index2 == 1)))
					{
						// Walks factor 1 and solves factor 3 (entry 3). Entry 9 ties the two
						// plotted factors, so it is the one multiplier term scaled by the step.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * firstFactor* VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting * VariableSetting;
							value123 = value1 + value2 + value3 + value6 + value7 + value13 + value4;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]);
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * firstFactor;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting;
							value445 = value5 + value11 + value14 + value15 ;
						}

						// Walks factor 3 and solves factor 1 (entry 1). Entry 9 is again the
						// multiplier term scaled by the step.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * firstFactor;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * VariableSetting * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting * firstFactor;
							value123 = value1 + value3 + value5 + value11 + value13 + value15 + value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * firstFactor;
							value445 = value2 + value6 + value7 + value14 ;
						}
						
					}

					// Factors 2 and 3 plotted, factors 0 and 1 held; entry 4 ties the held pair.
					if (((index1 == 2) && (index2 == 3)) || ((index1 == 3) && (index2 == 2)))
					{
						// Walks factor 2 and solves factor 3 (entry 3). Entry 6 ties the plotted
						// pair, so it joins the multiplier scaled by the step.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) * firstFactor;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting * firstFactor;
							value123 = value1 + value2 + value3 + value6 + value7 + value13 + value4;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) ;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * firstFactor ;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting ;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting ;
							value445 = value5 + value11 + value15 + value14 ;
						}

						// Walks factor 3 and solves factor 2 (entry 2). The multiplier takes entry
						// 6 scaled by the step, as in the branch above.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 10]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 10) + 1]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 10) + 3]) * firstFactor;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 10) + 4]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 10) + 8]) * VariableSetting * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 10) + 9]) * VariableSetting * firstFactor;
							value123 = value1 + value2 + value5 + value6 + value15 + value14 + value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 10) + 2]) ;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 10) + 5]) * VariableSetting ;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 10) + 6]) * firstFactor ;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 10) + 7]) * VariableSetting ;
							value445 = value3 + value7 + value11 + value13 ;
						}		
					}
				}

				else if (factCnt == 5)
				{
					// Five-factor layout with fifteen entries per response: single-factor entries
					// at offsets 0 to 4, then ten entries tied to two factors. Three factors are
					// held, so every pair below has three entries scaled by VariableSetting
					// squared. The stride and offsets must match how EffectArray was filled, or
					// reads land in another response's block or run past the end.
					value4 = Convert.ToDouble( yDoubleBar[respIndex]);
					// Factors 0 and 1 plotted, factors 2, 3 and 4 held; entries 12 to 14 tie held
					// factors together.
					if (((index1 == 0) && (index2 == 1)) || ((index1 == 1) && (index2 == 0)))
					{
						if(!NominalUslLslflag)
						{
							// Walks factor 0 and solves factor 1. Entries 6 to 8 tie the walked
							// factor to each held one, so they take step times VariableSetting.
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * firstFactor * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * firstFactor * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * firstFactor * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting * VariableSetting;

							value123 = value1 + value3 + value5 + value7 + value11 + value13 +value15 + value18 + value19 + value20 +value4;
							// The multiplier is entry 1 itself, plus entry 5 scaled by the step
							// and entries 9 to 11 scaled by VariableSetting.
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting;

							// Example: with VariableSetting 0 and entries 1 and 5 equal to 2 and
							// 1, step -1 gives value445 = 2 - 1 = 1, so each target minus value123
							// is the solved value itself.
							value445 = value2 + value6 + value14 + value16 + value17 ;
						}

						// Walks factor 1 and solves factor 0. Entries 9 to 11 now take step times
						// VariableSetting, and entries 6 to 8 move to the multiplier scaled by
						// VariableSetting.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * firstFactor * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * firstFactor * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * firstFactor * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting * VariableSetting;
							value123 = value2 + value3 + value5 + value7 + value14 + value16 +value17 + value18 + value19 + value20 + value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * firstFactor;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting;
							value445 = value1 + value6 + value11 + value13 + value15 ;
						}

					}

					// Factors 0 and 2 plotted, factors 1, 3 and 4 held; entries 10, 11 and 14 tie
					// held factors together.
					if (((index1 == 0) && (index2 == 2)) || ((index1 == 2) && (index2 == 0)))
					{
						if(!NominalUslLslflag)
						{
							// Walks factor 0 and solves factor 2 (entry 2). Entry 6 ties the
							// plotted pair and joins the multiplier scaled by the step.
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * firstFactor;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * firstFactor * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * firstFactor * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * firstFactor * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting * VariableSetting;
							value123 = value1+ value2 + value5 + value7 + value6 + value13 + value15 + value16 + value17 + value20 + value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]);
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting;
							value445 = value3 + value11 + value14 + value18 + value19 ;
						}

						// Walks factor 2 and solves factor 0 (entry 0). Entry 6 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * firstFactor;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * firstFactor * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * firstFactor * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting * VariableSetting;
							value123 = value2+ value3 + value5 + value7 + value14 + value16 + value17 + value18 + value19 + value20 + value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting;
							value445 = value1 + value6 + value11 +  value13 + value15;
						}
						
					}

					// Factors 0 and 3 plotted, factors 1, 2 and 4 held; entries 9, 11 and 13 tie
					// held factors together.
					if (((index1 == 0) && (index2 == 3)) || ((index1 == 3) && (index2 == 0)))
					{
						if(!NominalUslLslflag)
						{
							// Walks factor 0 and solves factor 3 (entry 3). Entry 7 ties the
							// plotted pair and is the multiplier term scaled by the step.
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * firstFactor;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * firstFactor * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * firstFactor * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * firstFactor * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * VariableSetting;
							value123 = value1 + value2 + value3 + value7 + value6 + value11 + value15 + value14 + value17 + value19 +value4;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]);
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * firstFactor;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting;
							value445 = value5 + value13 + value16 + value18 + value20 ;
						}

						// Walks factor 3 and solves factor 0 (entry 0). Entry 7 is again the
						// multiplier term scaled by the step.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * firstFactor;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * firstFactor;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * firstFactor * VariableSetting;
							value123 = value2 + value3 + value5 + value7 + value14 + value16 + value17 + value18 + value19 + value20 +value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * firstFactor;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting;
							value445 = value1 + value6 + value11 + value13 + value15;
						}
						
					}

					// Factors 0 and 4 plotted, factors 1, 2 and 3 held; entries 9, 10 and 12 tie
					// held factors together.
					if (((index1 == 0) && (index2 == 4)) || ((index1 == 4) && (index2 == 0)))
					{
						if(!NominalUslLslflag)
						{
							// Walks factor 0 and solves factor 4 (entry 4). Entry 8 ties the
							// plotted pair and joins the multiplier scaled by the step.
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * firstFactor;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * firstFactor * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * firstFactor * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * firstFactor * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * VariableSetting;
							value123 = value1 + value2 + value3 + value5 + value6 + value11 + value13 + value14 + value16 + value18 +value4;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]);
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * firstFactor;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting;
							value445 = value7 + value15 + value17 + value19 + value20 ;
						}

						// Walks factor 4 and solves factor 0 (entry 0). Entry 8 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * firstFactor;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting* firstFactor;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting* firstFactor;
							value123 = value2 + value3 + value5 + value7 + value14 + value16 + value17 + value18 + value19 + value20 +value4;
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * firstFactor;
							value445 = value1 + value6 + value11 + value13 + value15;
						}
						
					}

					// Factors 1 and 2 plotted, factors 0, 3 and 4 held; entries 7, 8 and 14 tie
					// held factors together.
					if (((index1 == 1) && (index2 == 2)) || ((index1 == 2) && (index2 == 1)))
					{
						// Walks factor 1 and solves factor 2 (entry 2). Entry 9 ties the plotted
						// pair and is scaled by the step in the multiplier.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * firstFactor * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * firstFactor * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting * VariableSetting;
							value123 = value1 + value2 + value5 + value7 + value6 + value13 + value15 + value16 + value17 + value20 +value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]);
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * firstFactor;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting;
							value445 = value3 + value11 + value14 + value18 + value19 ;
						}

						// Walks factor 2 and solves factor 1 (entry 1). Entry 9 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * firstFactor * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * firstFactor * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting * VariableSetting;
							value123 = value1 + value3 + value5 + value7 + value11 + value13 + value15 + value18 + value19 + value20 +value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * firstFactor;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting;
							value445 = value2 + value6 + value14 + value16 + value17 ;
						}	
					}

					
				
					// Factors 1 and 3 plotted, factors 0, 2 and 4 held; entries 6, 8 and 13 tie
					// held factors together.
					if (((index1 == 1) && (index2 == 3)) || ((index1 == 3) && (index2 == 1)))
					{
						// Walks factor 1 and solves factor 3 (entry 3). Entry 10 ties the plotted
						// pair and is scaled by the step in the multiplier.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * firstFactor;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * firstFactor * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * firstFactor * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * VariableSetting;
							value123 = value1 + value2 + value3 + value7 + value6 + value11 + value15 + value14 + value17 + value19 +value4;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]);
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * firstFactor;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting;
							value445 = value5 + value13 + value16 + value18 + value20 ;
						}

						// Walks factor 3 and solves factor 1 (entry 1). Entry 10 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * firstFactor;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * firstFactor;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * firstFactor * VariableSetting;
							value123 = value1 + value3 + value5 + value7 + value11 + value13 + value15 + value18 + value19 + value20 +value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * firstFactor;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting;
							value445 = value2 + value6 + value14 + value16 + value17;
						}
						
					}

					// Factors 1 and 4 plotted, factors 0, 2 and 3 held; entries 6, 7 and 12 tie
					// held factors together.
					if (((index1 == 1) && (index2 == 4)) || ((index1 == 4) && (index2 == 1)))
					{
						// Walks factor 1 and solves factor 4 (entry 4). Entry 11 ties the plotted
						// pair and is scaled by the step in the multiplier.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * firstFactor;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * firstFactor;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * firstFactor * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * firstFactor * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * VariableSetting;
							value123 = value1+ value2 + value3 + value5 + value6 + value11 + value13 + value14 + value16 + value18 +value4;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]);
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * firstFactor;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting;
							value445 = value7 + value15 + value17 + value19 + value20 ;
						}

						// Walks factor 4 and solves factor 1 (entry 1). Entry 11 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * firstFactor;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * firstFactor;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * firstFactor;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * firstFactor * VariableSetting;
							value123 = value1 + value3 + value5 + value7 + value11 + value13 + value15 + value18 + value19 + value20 +value4;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]);
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * firstFactor;
							value445 = value2 + value6 + value14 + value16 + value17 ;
						}	
					}

					
					// Factors 2 and 3 plotted, factors 0, 1 and 4 held; entries 5, 8 and 11 tie
					// held factors together.
					if (((index1 == 2) && (index2 == 3)) || ((index1 == 3) && (index2 == 2)))
					{
						// Walks factor 2 and solves factor 3 (entry 3). Entry 12 ties the plotted
						// pair and is scaled by the step in the multiplier.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * firstFactor;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * firstFactor;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * firstFactor * VariableSetting;
							value123 = value1 + value2 + value3 + value7 + value6 + value11 + value15 + value14 + value17 + value19 +value4;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]);
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * firstFactor;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting;
							value445 = value5 + value13 + value16 + value18 + value20 ;
						}

						// Walks factor 3 and solves factor 2 (entry 2). Entry 12 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * firstFactor;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * firstFactor;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * firstFactor;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * firstFactor * VariableSetting;
							value123 = value1 + value2 + value5 + value7 + value6 + value13 + value15 + value16 + value17 + value20 +value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]);
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * firstFactor;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting;
							value445 = value3 + value11 + value14 + value18 + value19 ;
						}
						
					}

					// Factors 2 and 4 plotted, factors 0, 1 and 3 held; entries 5, 7 and 10 tie
					// held factors together.
					if (((index1 == 2) && (index2 == 4)) || ((index1 == 4) && (index2 == 2)))
					{
						// Walks factor 2 and solves factor 4 (entry 4). Entry 13 ties the plotted
						// pair and is scaled by the step in the multiplier.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * firstFactor;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * firstFactor;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * firstFactor;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * firstFactor * VariableSetting;
							value123 = value1 + value2 + value3 + value5 + value6 + value11 + value13 + value14 + value16 + value18 +value4;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]);
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * firstFactor;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting;
							value445 = value7 + value15 + value17 + value19 + value20 ;
						}

						// Walks factor 4 and solves factor 2 (entry 2). Entry 13 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * firstFactor;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * firstFactor;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * firstFactor;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * VariableSetting * firstFactor;
							value123 = value1 + value2 + value5 + value7 + value6 + value13 + value15 + value16 + value17 + value20 + value4;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]);
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * firstFactor;
							value445 = value3 + value11 + value14 + value18 + value19 ;
						}
						
					}

					// Factors 3 and 4 plotted, factors 0, 1 and 2 held; entries 5, 6 and 9 tie
					// held factors together.
					if (((index1 == 3) && (index2 == 4)) || ((index1 == 4) && (index2 == 3)))
					{
						// Walks factor 3 and solves factor 4 (entry 4). Entry 14 ties the plotted
						// pair and is scaled by the step in the multiplier.
						if(!NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]) * firstFactor;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * VariableSetting;
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting * firstFactor;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting * firstFactor;
							value123 = value1 + value2 + value3 + value5 + value6 + value11 + value13 + value14 + value16 + value18 +value4;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]);
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * firstFactor;
							value445 = value7 + value15 + value17 + value19 + value20 ;
						}

						// Walks factor 4 and solves factor 3 (entry 3). Entry 14 joins the
						// multiplier scaled by the step.
						if(NominalUslLslflag)
						{
							value1 = Convert.ToDouble(EffectArray[respIndex * 15]) * VariableSetting;
							value2 = Convert.ToDouble(EffectArray[(respIndex * 15) + 1]) * VariableSetting;
							value3 = Convert.ToDouble(EffectArray[(respIndex * 15) + 2]) * VariableSetting;
							value7 = Convert.ToDouble(EffectArray[(respIndex * 15) + 4]) * firstFactor;
							value6 = Convert.ToDouble(EffectArray[(respIndex * 15) + 5]) * VariableSetting * VariableSetting;
							value11 = Convert.ToDouble(EffectArray[(respIndex * 15) + 6]) * VariableSetting * VariableSetting;
							value15 = Convert.ToDouble(EffectArray[(respIndex * 15) + 8]) * VariableSetting * firstFactor;
							value14 = Convert.ToDouble(EffectArray[(respIndex * 15) + 9]) * VariableSetting * VariableSetting;
							value17 = Convert.ToDouble(EffectArray[(respIndex * 15) + 11]) * VariableSetting * firstFactor;
							value19 = Convert.ToDouble(EffectArray[(respIndex * 15) + 13]) * VariableSetting * firstFactor;
							value123 = value1 + value2 + value3 + value7 + value6 + value11 + value15 + value14 + value17 + value19 +value4;
							value5 = Convert.ToDouble(EffectArray[(respIndex * 15) + 3]);
							value13 = Convert.ToDouble(EffectArray[(respIndex * 15) + 7]) * VariableSetting;
							value16 = Convert.ToDouble(EffectArray[(respIndex * 15) + 10]) * VariableSetting;
							value18 = Convert.ToDouble(EffectArray[(respIndex * 15) + 12]) * VariableSetting;
							value20 = Convert.ToDouble(EffectArray[(respIndex * 15) + 14]) * firstFactor;
							value445 = value5 + value13 + value16 + value18 + value20 ;
						}	
					}
				}
				// A zero multiplier means the solved factor drops out at this step and no single
				// value meets a target, so the step is skipped for all three curves together. The
				// three pairs of lists therefore stay the same length, but they may hold fewer
				// than noOfContourLines + 1 points. For example, two-factor entries 2, 0, 0 give a
				// zero multiplier at every step and all lists come back empty.
				if(value445!=0)
                {
				// Solves value123 + value445 * x = fromResp for x. The result is not limited to
				// -1..1 and is stored as is.
				tempValue3 = (fromResp - value123) / value445;
				SpecificCalculateSecondVariable1.Add(tempValue3);
				// The x list receives the rounded step, the same value used in the equation, so
				// each stored pair satisfies it.
				SpecificFirstVariable1.Add(firstFactor);
			
                
				// Same solve against toResp with the same constant part and multiplier, so the
				// lower and upper curves share their x values point for point.
				tempValue3 = (toResp - value123) / value445;
				SpecificCalculateSecondVariable2.Add(tempValue3);
				SpecificFirstVariable2.Add(firstFactor);
				
				// The nominal curve is solved the same way. Nothing requires fromResp,
				// nominalValue and toResp to be in order, because each target is solved on its
				// own.
				tempValue3 = (nominalValue - value123)/ value445;
				SpecificCalculatedNominal.Add(tempValue3);
				SpecificNominal.Add(firstFactor);
				}
				
			} //for ends here
		}
	}
}
