/*
 * Computes contour-line points for one response of a fitted model over two chosen factors, with
 * every other factor held at one shared coded level. Coefficients come from a fixed-size block of
 * EffectArray whose size depends on the factor count, and the mean comes from yDoubleBar. The
 * model is first evaluated at the four corners of the coded square from -1 to 1, and the span
 * between the lowest and highest corner values is cut into even levels. For each level and each
 * sampled coded value of one plotted factor, the model, linear in the other factor, is solved for
 * that factor in both directions.
 */
using System;

using System.Collections;

namespace NautilusDLL.Doe
{
	/// <summary>
	/// This class calculate the values required for drawing contours.
	/// </summary>
	public partial class CoefficientCalculation
	{
        #region Methods
        /// <summary>
        /// cmbIndex picks the response, index1 and index2 name the two plotted factors in either
        /// order, factCnt gives the number of factors from 2 to 5, VariableSetting is the coded
        /// level given to every factor not plotted, and noOfContourLines is the number of steps
        /// between the lowest and highest corner value. CalculateSecondVariableMultiResp with
        /// FirstVariableMultiResp holds points where the lower-indexed plotted factor is sampled
        /// and the other is solved. YArrayList with FirstVariableYarrayList holds them the other
        /// way round. ResponseArrayListMultiResp gets one entry per level. A factCnt outside 2 to 5
        /// leaves every list empty.
        /// </summary>
        public void CalculateContourCoordinate(int cmbIndex, int index1, int index2, int VariableSetting, string lowmedhigh, int noOfContourLines, int factCnt, ArrayList EffectArray, System.Collections.ArrayList yDoubleBar, out ArrayList CalculateSecondVariableMultiResp, out ArrayList FirstVariableMultiResp, out ArrayList ResponseArrayListMultiResp, out ArrayList YArrayList, out ArrayList FirstVariableYarrayList, string parameter)
        {
            // Max and Min become the highest and lowest of the four corner responses, and
            // contourStep becomes their difference divided by pValue. All four are set once inside
            // the matching factCnt block and then read by every contour branch of that block.
            double pValue = 0;
            double contourStep = 0;
            double Max = 0;
            double Min = 0;

            // The five output lists are created before any test. Every way out of the method,
            // including the early return on a flat surface and a parameter that does not match,
            // therefore leaves them empty but never null.
            CalculateSecondVariableMultiResp = new ArrayList();
            FirstVariableMultiResp = new ArrayList();
            ResponseArrayListMultiResp = new ArrayList();
            YArrayList = new ArrayList();
            FirstVariableYarrayList = new ArrayList();

            // rowIndex walks factorArr two entries per corner and is never reset. Only one corner
            // branch runs in a call, so it takes the values 0, 2, 4 and 6 and ends at 8 without
            // reading past the eighth entry.
            int rowIndex = 0;
            // Variable is the coded level of the stepped factor in every sampling loop. It is
            // worked out afresh from the loop's sampleIndex on each pass and then rounded.
            double Variable = 0;
            // sampleIndex is reset to 0 by every sampling loop, so nothing carries over from one
            // level or branch to the next.
            int sampleIndex = 0;

            // Result1 to Result4 are the corner responses, and the x_value fields hold the
            // pairwise highest and lowest of them on the way to Max and Min. CorrectedX1_p1 and
            // CorrectedX1_p2 are the intercept and slope with the lower-indexed factor sampled,
            // and CalculateFirstVariable_p1 and _p2 are the same with the higher-indexed factor
            // sampled. CalculateSecondVariable holds each solved coordinate in both directions.
            // Var is the response mean; it is read from yDoubleBar during the corner stage and
            // reused by the contour stage.
            double Result1 = 0, Result2 = 0, Result3 = 0, Result4 = 0, Var = 0, x_value_lhs_old = 0, x_value_rhs_old = 0, x_value_lhs_old_1 = 0, x_value_rhs_old_1 = 0, contourLevel = 0, CorrectedX1_p1 = 0, CorrectedX1_p2 = 0, CalculateFirstVariable_p1 = 0, CalculateFirstVariable_p2 = 0, CalculateSecondVariable = 0;
            // Effect0 to Effect14 hold one term per coefficient slot: the coefficient times
            // whatever coded levels that slot goes with in the branch at hand. They are
            // overwritten freely, but some five-factor contour branches compute a term in the
            // first half of a sample and read it again in the second, so those values must survive
            // between the two halves.
            double Effect0 = 0, Effect1 = 0, Effect2 = 0, Effect3 = 0, Effect4 = 0, Effect5 = 0, Effect6 = 0, Effect7 = 0, Effect8 = 0, Effect9 = 0, Effect10 = 0, Effect11 = 0, Effect12 = 0, Effect13 = 0, Effect14 = 0;

            // resultArr collects the corner responses in factorArr's corner order, and only its
            // first four entries are read afterwards.
            System.Collections.ArrayList resultArr = new System.Collections.ArrayList();

            // factorArr lists the coded levels of the two plotted factors at the four corners of
            // the square, as the consecutive pairs (1, 1), (-1, 1), (1, -1) and (-1, -1). In every
            // branch the first entry of a pair goes with the lower-indexed plotted factor and the
            // second with the higher-indexed one.
            System.Collections.ArrayList factorArr = new System.Collections.ArrayList();

            factorArr.Add(1);
            factorArr.Add(1);
            factorArr.Add(-1);
            factorArr.Add(1);
            factorArr.Add(1);
            factorArr.Add(-1);
            factorArr.Add(-1);
            factorArr.Add(-1);

            // All computation is gated on parameter equalling Security_Parameter. On any other
            // value the method returns at once with the five lists empty.
            if (parameter==Security_Parameter)
            {
                // Each factCnt block reads the response's coefficients from EffectArray starting
                // at cmbIndex times the block size: 3 slots for two factors, 6 for three, 10 for
                // four and 15 for five. The first factCnt slots each go with one factor and the
                // rest with products of two factors. For cmbIndex 2 with two factors the block is
                // entries 6, 7 and 8, and the mean is yDoubleBar[2].
                if (factCnt == 2)
                {
                    // The test accepts the pair in either order, so swapping index1 and index2
                    // gives identical output. With two factors this is the only pair handled. Any
                    // other values leave resultArr empty, and the read of resultArr[0] below then
                    // throws ArgumentOutOfRangeException.
                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        // Evaluates mean + b0*x0 + b1*x1 + b2*x0*x1 at the four corners, where b0
                        // to b2 are the three slots. With block [2, 1, 0.5] and mean 10, the
                        // corners (1, 1), (-1, 1), (1, -1) and (-1, -1) give 13.5, 8.5, 10.5 and
                        // 7.5.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 3]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 3 + 1]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 3 + 2]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            // Var is set only inside this loop in the two-factor block, and the
                            // contour stage adds it to every intercept. The corner stage must
                            // therefore run first for the contour values to include the mean.
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Var);
                            // After the fourth pass rowIndex is 8 and resultArr holds all four
                            // corners.
                            rowIndex += 2;
                        }
                    }

                    // ArrayList stores the corner sums as boxed objects, so they are converted
                    // back to double here.
                    Result1 = Convert.ToDouble(resultArr[0]);
                    Result2 = Convert.ToDouble(resultArr[1]);
                    Result3 = Convert.ToDouble(resultArr[2]);
                    Result4 = Convert.ToDouble(resultArr[3]);

                    // Each corner term holds each plotted level at most once, so over the square
                    // the surface is bilinear in the two plotted factors and its highest and
                    // lowest values lie at corners. Min and Max therefore bound every value the
                    // surface takes there; in the example Max is 13.5 and Min is 7.5.
                    x_value_lhs_old_1 = Math.Max(Result1, Result2);
                    x_value_rhs_old_1 = Math.Max(Result3, Result4);

                    x_value_lhs_old = Math.Min(Result1, Result2);
                    x_value_rhs_old = Math.Min(Result3, Result4);

                    Max = Math.Max(x_value_lhs_old_1, x_value_rhs_old_1);
                    Min = Math.Min(x_value_lhs_old, x_value_rhs_old);

                    // Copying the count into the double pValue makes 2 / pValue in the sampling
                    // loop a floating division. Between two ints, 2 / 3 would truncate to 0.
                    pValue = noOfContourLines;
                    // With the example range 7.5 to 13.5 and three lines the step is 2, so the
                    // levels are 7.5, 9.5, 11.5 and 13.5. In this block the step is used without
                    // rounding; the larger factor counts round it to ten places first.
                    contourStep = ((Max - Min) / pValue);
                    // A zero step means all four corners are equal, so the surface is flat and the
                    // lists come back empty. noOfContourLines must be positive. A count of 0
                    // raises no exception: the step becomes Infinity or NaN and the result is one
                    // level at Min, sampled only at -1. With a negative count and Max above Min,
                    // the level loop never ends.
                    if (contourStep == 0)
                        return;

                    // This branch must test the same pair as the corner loop above, since it
                    // relies on Var, Min, Max and contourStep computed there.
                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            // Levels begin at Min and rise by contourStep while they do not exceed
                            // Max, so about pValue + 1 levels come out. Max itself is drawn only
                            // when the rounded sums land on it exactly.
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                // For each level the loop starts again at -1, so every level uses
                                // the same pValue + 1 sample positions with both ends included.
                                // With four lines they are -1, -0.5, 0, 0.5 and 1.
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    // Each point is -1 + sampleIndex * 2 / pValue, rounded to two
                                    // places, so both ends are sampled. With 3 lines the points are
                                    // -1, -0.33, 0.33 and 1.
                                    Variable = System.Math.Round(Variable, 2);

                                    // With the lower-indexed factor fixed at Variable, the model
                                    // is intercept + slope * x for the other factor x. The
                                    // intercept collects every term that lacks x: here b0 *
                                    // Variable plus the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 3]) * Variable;
                                    CorrectedX1_p1 = Effect0 + Var;

                                    // The slope collects every term that carries x, with x taken
                                    // out: b1 plus b2 * Variable. Effect1 and Effect2 are
                                    // overwritten again below for the other direction, so their
                                    // values here are not kept.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 3 + 1]);
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 3 + 2]) * Variable;
                                    CorrectedX1_p2 = Effect1 + Effect2;

                                    // A zero slope means the response does not change along the
                                    // other factor at this sample, so no point is produced or
                                    // recorded. A level may then hold fewer than pValue + 1
                                    // points, and the lists keep no marker of where one level's
                                    // points end. For block [2, 1, 0.5] the slope 1 + 0.5 *
                                    // Variable is zero only at -2, outside the sampled range.
                                    if (CorrectedX1_p2 != 0)
                                    {
                                        // Solves level = intercept + slope * x. At level 9.5 and
                                        // Variable -1, the intercept is 2 * -1 + 10 = 8 and the
                                        // slope is 1 - 0.5 = 0.5, so x = (9.5 - 8) / 0.5 = 3.
                                        // Solved values are not limited to [-1, 1], so points
                                        // outside the square are kept. At Variable 1 and level
                                        // 13.5 the result is (13.5 - 12) / 1.5 = 1, the corner (1,
                                        // 1).
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        // The solved value and its sample are appended together,
                                        // so the two lists stay the same length and index i of
                                        // each forms one point.
                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse direction: Variable now stands for the
                                    // higher-indexed factor, and the lower-indexed one is solved.
                                    // The intercept is b1 * Variable plus the mean and the slope
                                    // is b0 + b2 * Variable. At level 9.5 and Variable -1 they are
                                    // 9 and 1.5, giving (9.5 - 9) / 1.5 = 0.3333333 after rounding
                                    // to seven places.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 3 + 1]) * Variable;
                                    CalculateFirstVariable_p1 = Effect1 + Var;

                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 3]);
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 3 + 2]) * Variable;
                                    CalculateFirstVariable_p2 = Effect0 + Effect2;

                                    // This zero test is separate from the first, so one direction
                                    // can yield a point at a sample where the other yields none,
                                    // and the two list pairs can differ in length.
                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        // YArrayList receives the solved lower-indexed factor and
                                        // FirstVariableYarrayList the sampled higher-indexed one,
                                        // always in step with each other.
                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                // Each level is appended after all its points, so
                                // ResponseArrayListMultiResp ends with one entry per level, rising
                                // from Min.
                                ResponseArrayListMultiResp.Add(contourLevel);
                                // Rounding the running sum to ten places stops repeated floating
                                // additions from drifting. With Min 0, Max 1 and three lines the
                                // levels are 0, 0.3333333333, 0.6666666666 and 0.9999999999. The
                                // next sum passes 1 and ends the loop, so four levels come out.
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }
                }

                // With three factors the block has six slots: 0 to 2 each go with one factor, and
                // 3 to 5 go with products of two factors. The factor not plotted is held at
                // VariableSetting wherever it appears. With VariableSetting 0 every term holding
                // it drops out; for pair (0, 1) only slots 0, 1 and 3 and the mean remain, which
                // is the two-factor model.
                if (factCnt == 3)
                {
                    Var = Convert.ToDouble(yDoubleBar[cmbIndex]);

                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        // Pair (0, 1): slot 0 takes factor 0's corner level, slot 1 factor 1's,
                        // slot 2 the held level, slot 3 the product of both plotted levels, slot 4
                        // factor 1 times the held level, and slot 5 factor 0 times the held level.
                        // With block [1, 2, 0.5, 0.4, 0.2, 0.1], mean 5 and VariableSetting 1, the
                        // corners give 9.2, 6.2, 4.0 and 2.6.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 0 && index2 == 2) || (index1 == 2 && index2 == 0))
                    {
                        // Pair (0, 2), with factor 1 held: slot 0 takes factor 0's corner level,
                        // slot 1 the held level, slot 2 factor 2's level, slot 3 factor 0 times
                        // the held level, slot 4 the held level times factor 2, and slot 5 the
                        // product of the two plotted levels.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 1 && index2 == 2) || ((index1 == 2) && (index2 == 1)))
                    {
                        // Pair (1, 2), with factor 0 held: slot 0 takes the held level, slots 1
                        // and 2 the corner levels of factors 1 and 2, slot 3 the held level times
                        // factor 1, slot 4 the product of the plotted levels, and slot 5 the held
                        // level times factor 2.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Var);
                            rowIndex += 2;
                        }
                    }

                    // If index1 equals index2, or either lies outside 0 to 2, none of the three
                    // corner loops ran and this read throws ArgumentOutOfRangeException.
                    Result1 = Convert.ToDouble(resultArr[0]);
                    Result2 = Convert.ToDouble(resultArr[1]);
                    Result3 = Convert.ToDouble(resultArr[2]);
                    Result4 = Convert.ToDouble(resultArr[3]);

                    // As with two factors, the corner extremes bound the surface. In the
                    // three-factor example the corners 9.2, 6.2, 4.0 and 2.6 give Max 9.2 and Min
                    // 2.6.
                    x_value_lhs_old_1 = Math.Max(Result1, Result2);
                    x_value_rhs_old_1 = Math.Max(Result3, Result4);

                    x_value_lhs_old = Math.Min(Result1, Result2);
                    x_value_rhs_old = Math.Min(Result3, Result4);

                    Max = Math.Max(x_value_lhs_old_1, x_value_rhs_old_1);
                    Min = Math.Min(x_value_lhs_old, x_value_rhs_old);

                    pValue = noOfContourLines;
                    contourStep = ((Max - Min) / pValue);
                    // From three factors on, the step is rounded to ten places before the zero
                    // test. With the range 2.6 to 9.2 and three lines it stays 2.2, giving levels
                    // 2.6, 4.8, 7.0 and 9.2. A spread below about 5e-11 times the line count
                    // rounds the step to 0 and returns with empty lists.
                    contourStep = System.Math.Round(contourStep, 10);
                    if (contourStep == 0)
                        return;

                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            // This branch alone rounds Min and Max to ten places for the start and
                            // the bound, so both carry the same precision as the rounded level
                            // sums. In the example the levels 2.6 to 9.2 are compared against 9.2
                            // exactly.
                            contourLevel = System.Math.Round(Min, 10);
                            while (contourLevel <= System.Math.Round(Max, 10))
                            {
                                // Each level gets pValue + 1 samples of factor 0 in this direction
                                // and of factor 1 in the other.
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Factor 0 is sampled and factor 1 solved. The intercept
                                    // gathers slot 0 times Variable, slot 2 times the held level,
                                    // slot 5 times both, and the mean. In the example with
                                    // Variable 0.5 it is 0.5 + 0.5 + 0.05 + 5 = 6.05.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]) * Variable;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect2 + Effect5 + Var;

                                    // The slope gathers the terms that carry factor 1: slot 1,
                                    // slot 3 times Variable and slot 4 times the held level, here
                                    // 2 + 0.2 + 0.2 = 2.4. Intercept plus slope times factor 1
                                    // rebuilds the corner formula term by term. A change to one
                                    // side must be matched in the corner loop, or levels and
                                    // curves stop agreeing.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]);
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * Variable;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * VariableSetting;
                                    CorrectedX1_p2 = Effect1 + Effect4 + Effect3;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        // At level 7 this gives (7 - 6.05) / 2.4 = 0.3958333, kept
                                        // to seven places.
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Factor 1 is sampled and factor 0 solved. The intercept takes
                                    // slot 1 times Variable, slot 2 times the held level and slot
                                    // 4 times both, plus the mean: 1 + 0.5 + 0.1 + 5 = 6.6 at
                                    // Variable 0.5.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]) * Variable;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect4 + Var;

                                    // The slope along factor 0 is slot 0 plus slot 3 times
                                    // Variable plus slot 5 times the held level: 1 + 0.2 + 0.1 =
                                    // 1.3 in the example.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]);
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect0 + Effect5 + Effect3;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        // This direction is kept to four places here: at level 7,
                                        // (7 - 6.6) / 1.3 = 0.3076923 is stored as 0.3077.
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                // In the example the levels for this pair come out as 2.6, 4.8,
                                // 7.0 and 9.2, each entered after its points.
                                ResponseArrayListMultiResp.Add(contourLevel);
                                // Because the step was rounded, it can land slightly above the
                                // exact spacing. With Min 0, Max 2 and three lines the step is
                                // 0.6666666667 and the levels are 0, 0.6666666667 and
                                // 1.3333333334. The next sum, 2.0000000001, exceeds Max, so only
                                // three levels come out.
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (0, 2): factor 0 is sampled with factor 2 solved, then the reverse. The
                    // start and bound use Min and Max as computed, without the extra rounding of
                    // the pair (0, 1) branch.
                    if ((index1 == 0 && index2 == 2) || (index1 == 2 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slot 1 times the held level, slot 3 times both, and the
                                    // mean. With VariableSetting 0 it falls to slot 0 times
                                    // Variable plus the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]) * Variable;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect3 + Var;

                                    // Slope along factor 2: slot 2, slot 4 times the held level
                                    // and slot 5 times Variable, the three corner terms holding
                                    // factor 2.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]);
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * Variable;
                                    CorrectedX1_p2 = Effect2 + Effect4 + Effect5;

                                    // With VariableSetting 0 the slope is slot 2 plus slot 5 times
                                    // Variable. With slot 2 = 0.5 and slot 5 = 1 it vanishes at
                                    // Variable -0.5, which four lines do sample, so that sample
                                    // yields no point in this direction.
                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Factor 2 is sampled and factor 0 solved. Every term is
                                    // recomputed, so nothing from the first half carries over. The
                                    // intercept takes slot 1 times the held level, slot 2 times
                                    // Variable and slot 4 times both.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]) * Variable;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect4 + Var;

                                    // Slope along factor 0: slot 0, slot 3 times the held level
                                    // and slot 5 times Variable.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]);
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * Variable;
                                    CalculateFirstVariable_p2 = Effect0 + Effect3 + Effect5;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        // In this pair both directions keep seven places.
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (1, 2): factor 0 is held. Factor 1 is sampled first with factor 2
                    // solved, then the roles swap.
                    if ((index1 == 1 && index2 == 2) || (index1 == 2 && index2 == 1))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 1 at Variable: slot 0 times the held
                                    // level, slot 1 times Variable, slot 3 times both, and the
                                    // mean. With VariableSetting -1 the held terms enter with
                                    // their signs flipped, so slot 0 contributes minus its
                                    // coefficient.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]) * Variable;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * VariableSetting * Variable;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect3 + Var;

                                    // Slope along factor 2: slot 2, slot 4 times Variable and slot
                                    // 5 times the held level.
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * Variable;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * VariableSetting;
                                    CorrectedX1_p2 = Effect2 + Effect4 + Effect5;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 2 at Variable. The intercept is slot 0
                                    // times the held level, slot 2 times Variable and slot 5 times
                                    // both. The slope along factor 1 is slot 1, slot 3 times the
                                    // held level and slot 4 times Variable.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 6]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 2]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 5]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect0 + Effect2 + Effect5 + Var;

                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 1]);
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 6 + 4]) * Variable;
                                    CalculateFirstVariable_p2 = Effect1 + Effect3 + Effect4;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                // One level entry is added per pass. With three lines and the
                                // rounded step, three or four levels come out, depending on
                                // whether the sums reach Max.
                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }
                }

                // With four factors the block has ten slots: 0 to 3 each go with one factor, and 4
                // to 9 go with products of two. Both held factors take VariableSetting, so the
                // product of the two held factors becomes VariableSetting squared. With
                // VariableSetting -1 that squared term keeps its coefficient's sign while every
                // single held term flips.
                if (factCnt == 4)
                {
                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        // Pair (0, 1): slots 0 and 1 take the plotted corner levels, slots 2 and 3
                        // the held level, slot 4 the product of the plotted levels, slots 5 and 9
                        // factor 1 times the held level, slot 6 the held level squared, and slots
                        // 7 and 8 factor 0 times the held level.
                        for (int i = 0; i < 4; i++)
                        {
                            // With slot 0 = 1, slot 1 = 2, slot 4 = 0.5, slot 6 = 0.3, the other
                            // slots 0, mean 4 and VariableSetting -1, the corners give 7.8, 4.8,
                            // 2.8 and 1.8.
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 0 && index2 == 2) || (index1 == 2 && index2 == 0))
                    {
                        // Pair (0, 2): slot 0 takes factor 0's corner level and slot 2 factor 2's,
                        // slots 1 and 3 the held level, slot 7 the plotted product, slots 4 and 8
                        // factor 0 times the held level, slots 5 and 6 factor 2 times the held
                        // level, and slot 9 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 0 && index2 == 3) || (index1 == 3 && index2 == 0))
                    {
                        // Pair (0, 3): slots 0 and 3 take the plotted corner levels, slots 1 and 2
                        // the held level, slot 8 the plotted product, slots 4 and 7 factor 0 times
                        // the held level, slots 6 and 9 factor 3 times the held level, and slot 5
                        // the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 1 && index2 == 2) || (index1 == 2 && index2 == 1))
                    {
                        // Pair (1, 2): slots 1 and 2 take the plotted corner levels, slots 0 and 3
                        // the held level, slot 5 the plotted product, slots 4 and 9 factor 1 times
                        // the held level, slots 6 and 7 factor 2 times the held level, and slot 8
                        // the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 1 && index2 == 3) || (index1 == 3 && index2 == 1))
                    {
                        // Pair (1, 3): slots 1 and 3 take the plotted corner levels, slots 0 and 2
                        // the held level, slot 9 the plotted product, slots 4 and 5 factor 1 times
                        // the held level, slots 6 and 8 factor 3 times the held level, and slot 7
                        // the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 2 && index2 == 3) || (index1 == 3 && index2 == 2))
                    {
                        // Pair (2, 3): slots 2 and 3 take the plotted corner levels, slots 0 and 1
                        // the held level, slot 6 the plotted product, slots 5 and 7 factor 2 times
                        // the held level, slots 8 and 9 factor 3 times the held level, and slot 4
                        // the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Var);
                            rowIndex += 2;
                        }
                    }

                    // A pair outside these six, or index1 equal to index2, leaves resultArr empty
                    // and this read throws ArgumentOutOfRangeException.
                    Result1 = Convert.ToDouble(resultArr[0]);
                    Result2 = Convert.ToDouble(resultArr[1]);
                    Result3 = Convert.ToDouble(resultArr[2]);
                    Result4 = Convert.ToDouble(resultArr[3]);

                    x_value_lhs_old_1 = Math.Max(Result1, Result2);
                    x_value_rhs_old_1 = Math.Max(Result3, Result4);

                    x_value_lhs_old = Math.Min(Result1, Result2);
                    x_value_rhs_old = Math.Min(Result3, Result4);

                    // In the four-factor example the corners 7.8, 4.8, 2.8 and 1.8 give Max 7.8
                    // and Min 1.8.
                    Max = Math.Max(x_value_lhs_old_1, x_value_rhs_old_1);
                    Min = Math.Min(x_value_lhs_old, x_value_rhs_old);

                    pValue = noOfContourLines;
                    contourStep = ((Max - Min) / pValue);
                    // With that range and three lines the rounded step is 2, giving levels 1.8,
                    // 3.8, 5.8 and up to 7.8.
                    contourStep = System.Math.Round(contourStep, 10);
                    if (contourStep == 0)
                        return;

                    // Pair (0, 1) contours: factor 0 is sampled with factor 1 solved, then the
                    // reverse, for every level.
                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slots 2 and 3 times the held level, slot 6 times its square,
                                    // slots 7 and 8 times Variable and the held level, and the
                                    // mean. In the example at Variable 0 this is 0.3 + 4 = 4.3.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * Variable;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * Variable * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect2 + Effect3 + Effect6 + Effect7 + Effect8 + Var;

                                    // Slope along factor 1: slot 1, slot 4 times Variable and
                                    // slots 5 and 9 times the held level. It is 2 in the example
                                    // at Variable 0, so level 5.8 gives (5.8 - 4.3) / 2 = 0.75.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]);
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting;
                                    CorrectedX1_p2 = Effect1 + Effect4 + Effect5 + Effect9;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Factor 1 is sampled and factor 0 solved. Slots 1, 5 and 9
                                    // join the intercept with Variable, the held-only slots 2, 3
                                    // and 6 stay there, and the mean is added.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * Variable;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * Variable * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect3 + Effect5 + Effect6 + Effect9 + Var;

                                    // Slope along factor 0: slot 0, slot 4 times Variable and
                                    // slots 7 and 8 times the held level. In the example at
                                    // Variable 0 it is 1, so level 5.8 gives 5.8 - 4.3 = 1.5, a
                                    // point outside the square that is still kept.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]);
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * Variable;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect0 + Effect4 + Effect7 + Effect8;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        // In every four-factor branch this reverse direction keeps
                                        // four places and the first direction seven. A value of
                                        // 1.5 stays 1.5, while 0.3076923 would become 0.3077.
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (0, 2): factor 0 is sampled against factor 2, then factor 2 against
                    // factor 0.
                    if ((index1 == 0 && index2 == 2) || (index1 == 2 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slots 1 and 3 times the held level, slots 4 and 8 times
                                    // Variable and the held level, slot 9 times the held level
                                    // squared, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * Variable;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * Variable * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * Variable * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect3 + Effect4 + Effect8 + Effect9 + Var;

                                    // Slope along factor 2: slot 2, slots 5 and 6 times the held
                                    // level and slot 7 times Variable, the terms that hold factor
                                    // 2 in the corner formula.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * Variable;
                                    CorrectedX1_p2 = Effect2 + Effect5 + Effect6 + Effect7;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 2 at Variable. The intercept takes
                                    // slots 1 and 3 times the held level, slot 2 times Variable,
                                    // slots 5 and 6 times both, slot 9 times the held level
                                    // squared, and the mean.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * Variable;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting * Variable;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * Variable * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect3 + Effect5 + Effect6 + Effect9 + Var;

                                    // Slope along factor 0: slot 0, slots 4 and 8 times the held
                                    // level and slot 7 times Variable.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]);
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * Variable;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect0 + Effect4 + Effect7 + Effect8;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (0, 3): factor 0 is sampled against factor 3, then the reverse.
                    if ((index1 == 0 && index2 == 3) || (index1 == 3 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slots 1 and 2 times the held level, slots 4 and 7 times
                                    // both, slot 5 times the held level squared, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * Variable;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * Variable * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect4 + Effect5 + Effect7 + Var;

                                    // Slope along factor 3: slot 3, slots 6 and 9 times the held
                                    // level and slot 8 times Variable.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]);
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting;
                                    CorrectedX1_p2 = Effect3 + Effect6 + Effect8 + Effect9;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 3 at Variable. The intercept comes from
                                    // slots 1 and 2 times the held level, slot 3 times Variable,
                                    // slot 5 times the held level squared and slots 6 and 9 times
                                    // both, plus the mean.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect3 + Effect5 + Effect6 + Effect9 + Var;

                                    // Slope along factor 0: slot 0, slots 4 and 7 times the held
                                    // level and slot 8 times Variable. With VariableSetting 0 it
                                    // reduces to slot 0 plus slot 8 times Variable.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]);
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * Variable;
                                    CalculateFirstVariable_p2 = Effect0 + Effect4 + Effect7 + Effect8;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (1, 2): factors 0 and 3 are held. Factor 1 is sampled against factor 2,
                    // then the reverse.
                    if ((index1 == 1 && index2 == 2) || (index1 == 2 && index2 == 1))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 1 at Variable: slots 0 and 3 times the
                                    // held level, slot 1 times Variable, slots 4 and 9 times both,
                                    // slot 8 times the held level squared, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * Variable;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting * Variable;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect3 + Effect4 + Effect8 + Effect9 + Var;

                                    // Slope along factor 2: slot 2, slot 5 times Variable and
                                    // slots 6 and 7 times the held level.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * Variable;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting;
                                    CorrectedX1_p2 = Effect2 + Effect5 + Effect6 + Effect7;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 2 at Variable. The intercept comes from
                                    // slots 0 and 3 times the held level, slot 2 times Variable,
                                    // slots 6 and 7 times both, slot 8 times the held level
                                    // squared, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * Variable;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * Variable * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting * Variable;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect0 + Effect2 + Effect3 + Effect6 + Effect7 + Effect8 + Var;

                                    // Slope along factor 1: slot 1, slots 4 and 9 times the held
                                    // level and slot 5 times Variable.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]);
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect1 + Effect4 + Effect5 + Effect9;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (1, 3): factors 0 and 2 are held.
                    if ((index1 == 1 && index2 == 3) || (index1 == 3 && index2 == 1))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 1 at Variable: slots 0 and 2 times the
                                    // held level, slot 1 times Variable, slots 4 and 5 times both,
                                    // slot 7 times the held level squared, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * Variable;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * Variable * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect4 + Effect5 + Effect7 + Var;

                                    // Slope along factor 3: slot 3, slots 6 and 8 times the held
                                    // level and slot 9 times Variable.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]);
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * Variable;
                                    CorrectedX1_p2 = Effect3 + Effect6 + Effect8 + Effect9;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 3 at Variable. The intercept comes from
                                    // slots 0 and 2 times the held level, slot 3 times Variable,
                                    // slots 6 and 8 times both, slot 7 times the held level
                                    // squared, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * Variable;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * VariableSetting * Variable;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect0 + Effect2 + Effect3 + Effect6 + Effect7 + Effect8 + Var;

                                    // Slope along factor 1: slot 1, slots 4 and 5 times the held
                                    // level and slot 9 times Variable.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]);
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * Variable;
                                    CalculateFirstVariable_p2 = Effect1 + Effect4 + Effect5 + Effect9;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (2, 3): factors 0 and 1 are held.
                    if ((index1 == 2 && index2 == 3) || (index1 == 3 && index2 == 2))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 2 at Variable: slots 0 and 1 times the
                                    // held level, slot 2 times Variable, slot 4 times the held
                                    // level squared, slots 5 and 7 times both, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]) * Variable;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting * Variable;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting * Variable;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect4 + Effect5 + Effect7 + Var;

                                    // Slope along factor 3: slot 3, slot 6 times Variable and
                                    // slots 8 and 9 times the held level.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]);
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * Variable;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting;
                                    CorrectedX1_p2 = Effect3 + Effect6 + Effect8 + Effect9;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 3 at Variable. The intercept comes from
                                    // slots 0 and 1 times the held level, slot 3 times Variable,
                                    // slot 4 times the held level squared, slots 8 and 9 times
                                    // both, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 10]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 1]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 3]) * Variable;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 4]) * VariableSetting * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 8]) * VariableSetting * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 9]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect0 + Effect1 + Effect3 + Effect4 + Effect8 + Effect9 + Var;

                                    // Slope along factor 2: slot 2, slots 5 and 7 times the held
                                    // level and slot 6 times Variable.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 2]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 5]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 6]) * Variable;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 10 + 7]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect2 + Effect5 + Effect6 + Effect7;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                // After the last level, ResponseArrayListMultiResp holds one entry
                                // per level, and each point list holds up to pValue + 1 entries
                                // per level.
                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }
                }

                // With five factors the block has fifteen slots: 0 to 4 each go with one factor,
                // and 5 to 14 go with products of two. In every pair branch, three slots take the
                // held level alone, three take it squared, three pair it with each plotted factor,
                // and one takes the product of the plotted levels.
                if (factCnt == 5)
                {
                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        // Pair (0, 1): slots 0 and 1 take the plotted corner levels, slots 2 to 4
                        // the held level, slot 5 the plotted product, slots 6 to 8 factor 0 times
                        // the held level, slots 9 to 11 factor 1 times the held level, and slots
                        // 12 to 14 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * VariableSetting;
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 0 && index2 == 2) || (index1 == 2 && index2 == 0))
                    {
                        // Pair (0, 2): slots 0 and 2 take the plotted corner levels, slots 1, 3
                        // and 4 the held level, slot 6 the plotted product, slots 5, 7 and 8
                        // factor 0 times the held level, slots 9, 12 and 13 factor 2 times the
                        // held level, and slots 10, 11 and 14 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * VariableSetting;
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 0 && index2 == 3) || (index1 == 3 && index2 == 0))
                    {
                        // Pair (0, 3): slots 0 and 3 take the plotted corner levels, slots 1, 2
                        // and 4 the held level, slot 7 the plotted product, slots 5, 6 and 8
                        // factor 0 times the held level, slots 10, 12 and 14 factor 3 times the
                        // held level, and slots 9, 11 and 13 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * VariableSetting;
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * VariableSetting;
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 0 && index2 == 4) || (index1 == 4 && index2 == 0))
                    {
                        // Pair (0, 4): slots 0 and 4 take the plotted corner levels, slots 1 to 3
                        // the held level, slot 8 the plotted product, slots 5 to 7 factor 0 times
                        // the held level, slots 11, 13 and 14 factor 4 times the held level, and
                        // slots 9, 10 and 12 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 1 && index2 == 2) || (index1 == 2 && index2 == 1))
                    {
                        // Pair (1, 2): slots 1 and 2 take the plotted corner levels, slots 0, 3
                        // and 4 the held level, slot 9 the plotted product, slots 5, 10 and 11
                        // factor 1 times the held level, slots 6, 12 and 13 factor 2 times the
                        // held level, and slots 7, 8 and 14 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 1 && index2 == 3) || (index1 == 3 && index2 == 1))
                    {
                        // Pair (1, 3): slots 1 and 3 take the plotted corner levels, slots 0, 2
                        // and 4 the held level, slot 10 the plotted product, slots 5, 9 and 11
                        // factor 1 times the held level, slots 7, 12 and 14 factor 3 times the
                        // held level, and slots 6, 8 and 13 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * VariableSetting;
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 1 && index2 == 4) || (index1 == 4 && index2 == 1))
                    {
                        // Pair (1, 4): slots 1 and 4 take the plotted corner levels, slots 0, 2
                        // and 3 the held level, slot 11 the plotted product, slots 5, 9 and 10
                        // factor 1 times the held level, slots 8, 13 and 14 factor 4 times the
                        // held level, and slots 6, 7 and 12 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 2 && index2 == 3) || (index1 == 3 && index2 == 2))
                    {
                        // Pair (2, 3): slots 2 and 3 take the plotted corner levels, slots 0, 1
                        // and 4 the held level, slot 12 the plotted product, slots 6, 9 and 13
                        // factor 2 times the held level, slots 7, 10 and 14 factor 3 times the
                        // held level, and slots 5, 8 and 11 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * VariableSetting;
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * VariableSetting;
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Convert.ToDouble(factorArr[rowIndex + 1]) * VariableSetting;
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 2 && index2 == 4) || (index1 == 4 && index2 == 2))
                    {
                        // Pair (2, 4): slots 2 and 4 take the plotted corner levels, slots 0, 1
                        // and 3 the held level, slot 13 the plotted product, slots 6, 9 and 12
                        // factor 2 times the held level, slots 8, 11 and 14 factor 4 times the
                        // held level, and slots 5, 7 and 10 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Convert.ToDouble(factorArr[rowIndex]) * VariableSetting;
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    if ((index1 == 3 && index2 == 4) || (index1 == 4 && index2 == 3))
                    {
                        // Pair (3, 4): slots 3 and 4 take the plotted corner levels, slots 0 to 2
                        // the held level, slot 14 the plotted product, slots 7, 10 and 12 factor 3
                        // times the held level, slots 8, 11 and 13 factor 4 times the held level,
                        // and slots 5, 6 and 9 the held level squared.
                        for (int i = 0; i < 4; i++)
                        {
                            Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                            Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                            Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                            Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Convert.ToDouble(factorArr[rowIndex]);
                            Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                            Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                            Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                            Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex]);
                            Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Convert.ToDouble(factorArr[rowIndex]) * Convert.ToDouble(factorArr[rowIndex + 1]);
                            Var = Convert.ToDouble(yDoubleBar[cmbIndex]);
                            resultArr.Add(Effect0 + Effect1 + Effect2 + Effect3 + Effect4 + Effect5 + Effect6 + Effect7 + Effect8 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var);
                            rowIndex += 2;
                        }
                    }

                    // Ten pairs are handled. Any other combination, including index1 equal to
                    // index2, leaves resultArr empty, and this read throws
                    // ArgumentOutOfRangeException.
                    Result1 = Convert.ToDouble(resultArr[0]);
                    Result2 = Convert.ToDouble(resultArr[1]);
                    Result3 = Convert.ToDouble(resultArr[2]);
                    Result4 = Convert.ToDouble(resultArr[3]);

                    x_value_lhs_old_1 = Math.Max(Result1, Result2);
                    x_value_rhs_old_1 = Math.Max(Result3, Result4);

                    x_value_lhs_old = Math.Min(Result1, Result2);
                    x_value_rhs_old = Math.Min(Result3, Result4);

                    Max = Math.Max(x_value_lhs_old_1, x_value_rhs_old_1);
                    // For example, with only slots 0, 1 and 5 set to 1 and a mean of 0, pair (0,
                    // 1) gives corners 3, -1, -1 and -1, so Min is -1 and Max is 3.
                    Min = Math.Min(x_value_lhs_old, x_value_rhs_old);

                    pValue = noOfContourLines;
                    contourStep = ((Max - Min) / pValue);
                    // With that range and four lines the rounded step is 1, so the levels are -1,
                    // 0, 1, 2 and 3.
                    contourStep = System.Math.Round(contourStep, 10);
                    if (contourStep == 0)
                        return;

                    // Pair (0, 1) contours for five factors: factor 0 is sampled against factor 1,
                    // then the reverse.
                    if ((index1 == 0 && index2 == 1) || (index1 == 1 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slots 2 to 4 times the held level, slots 6 to 8 times both,
                                    // slots 12 to 14 times the held level squared, and the mean.
                                    // Effect5 is slot 5 times Variable and belongs to the slope.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * VariableSetting;
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Variable;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Variable * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Variable * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect2 + Effect3 + Effect4 + Effect6 + Effect7 + Effect8 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 1: slot 1, slot 5 times Variable and
                                    // slots 9 to 11 times the held level. In the example at
                                    // Variable 0.5 the intercept is 0.5 and the slope 1.5, so
                                    // level 2 gives (2 - 0.5) / 1.5 = 1. At Variable -1 the slope
                                    // is 0 and no point is stored, since the response stays at -1
                                    // along that whole edge.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]);
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting;
                                    CorrectedX1_p2 = Effect1 + Effect5 + Effect9 + Effect10 + Effect11;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 1 at Variable. Only slots 1 and 9 to 11
                                    // are recomputed for the intercept. Slots 2 to 4 and 12 to 14
                                    // keep the held-level terms set in the first half of this
                                    // sample, so that half must run first and must not reassign
                                    // them.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Variable * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Variable * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect3 + Effect4 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 0: slot 0, slots 6 to 8 times the held
                                    // level, and Effect5, which is still slot 5 times Variable
                                    // from the first half.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]);
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect0 + Effect5 + Effect6 + Effect7 + Effect8;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        // This direction keeps four places in every five-factor
                                        // branch, so a result of 0.3958333 would be stored as
                                        // 0.3958.
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (0, 2) contours; factors 1, 3 and 4 are held.
                    if ((index1 == 0 && index2 == 2) || (index1 == 2 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slots 1, 3 and 4 times the held level, slots 5, 7 and 8
                                    // times both, slots 10, 11 and 14 times the held level
                                    // squared, and the mean. Effect6, slot 6 times Variable,
                                    // belongs to the slope.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Variable;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * VariableSetting;
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Variable * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Variable * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect3 + Effect4 + Effect5 + Effect7 + Effect8 + Effect10 + Effect11 + Effect14 + Var;

                                    // Slope along factor 2: slot 2, slot 6 times Variable and
                                    // slots 9, 12 and 13 times the held level.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]);
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting;
                                    CorrectedX1_p2 = Effect2 + Effect6 + Effect9 + Effect12 + Effect13;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 2 at Variable. The intercept recomputes
                                    // slots 2, 9, 12 and 13 and reuses slots 1, 3, 4, 10, 11 and
                                    // 14 exactly as set in the first half of this sample.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Variable * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect3 + Effect4 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 0: slot 0, slot 6 times Variable and
                                    // slots 5, 7 and 8 times the held level; every term is
                                    // recomputed here.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Variable;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect0 + Effect5 + Effect6 + Effect7 + Effect8;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (0, 3) contours; factors 1, 2 and 4 are held.
                    if ((index1 == 0 && index2 == 3) || (index1 == 3 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slots 1, 2 and 4 times the held level, slots 5, 6 and 8
                                    // times both, slots 9, 11 and 13 times the held level squared,
                                    // and the mean. Effect7, slot 7 times Variable, belongs to the
                                    // slope.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * VariableSetting;
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Variable * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Variable * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect4 + Effect5 + Effect6 + Effect8 + Effect9 + Effect11 + Effect13 + Var;

                                    // Slope along factor 3: slot 3, slot 7 times Variable and
                                    // slots 10, 12 and 14 times the held level.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]);
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting;
                                    CorrectedX1_p2 = Effect3 + Effect7 + Effect10 + Effect12 + Effect14;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 3 at Variable. Slots 3, 10, 12 and 14
                                    // are recomputed; slots 1, 2, 4, 9, 11 and 13 carry over from
                                    // the first half.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Variable;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect3 + Effect4 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 0: slot 0, slots 5, 6 and 8 times the
                                    // held level, and Effect7 from the first half, which is still
                                    // slot 7 times Variable.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect0 + Effect5 + Effect6 + Effect7 + Effect8;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (0, 4) contours; factors 1, 2 and 3 are held.
                    if ((index1 == 0 && index2 == 4) || (index1 == 4 && index2 == 0))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 0 at Variable: slot 0 times Variable,
                                    // slots 1 to 3 times the held level, slots 5 to 7 times both,
                                    // slots 9, 10 and 12 times the held level squared, and the
                                    // mean. Effect8, slot 8 times Variable, belongs to the slope.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * Variable * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * Variable * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect3 + Effect5 + Effect6 + Effect7 + Effect9 + Effect10 + Effect12 + Var;

                                    // Slope along factor 4: slot 4, slot 8 times Variable and
                                    // slots 11, 13 and 14 times the held level.
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]);
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting;
                                    CorrectedX1_p2 = Effect4 + Effect8 + Effect11 + Effect13 + Effect14;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 4 at Variable. Unlike pairs (0, 1) to
                                    // (0, 3), every term of this intercept is recomputed, so it
                                    // does not depend on the first half.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect1 + Effect2 + Effect3 + Effect4 + Effect9 + Effect10 + Effect11 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 0: slot 0, slots 5 to 7 times the held
                                    // level and slot 8 times Variable.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * Variable;
                                    CalculateFirstVariable_p2 = Effect0 + Effect5 + Effect6 + Effect7 + Effect8;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (1, 2) contours; factors 0, 3 and 4 are held.
                    if ((index1 == 1 && index2 == 2) || (index1 == 2 && index2 == 1))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 1 at Variable: slots 0, 3 and 4 times
                                    // the held level, slots 7, 8 and 14 times its square, slot 1
                                    // times Variable, slots 5, 10 and 11 times both, and the mean.
                                    // Effect9, slot 9 times Variable, belongs to the slope.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * Variable;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Variable * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect3 + Effect4 + Effect5 + Effect7 + Effect8 + Effect10 + Effect11 + Effect14 + Var;

                                    // Slope along factor 2: slot 2, slot 9 times Variable and
                                    // slots 6, 12 and 13 times the held level.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]);
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting;
                                    CorrectedX1_p2 = Effect2 + Effect6 + Effect9 + Effect12 + Effect13;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 2 at Variable. Slots 2, 6, 12 and 13
                                    // are recomputed; slots 0, 3, 4, 7, 8 and 14 carry over from
                                    // the first half.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Variable;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Variable * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect0 + Effect2 + Effect3 + Effect4 + Effect6 + Effect7 + Effect8 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 1: slot 1, slots 5, 10 and 11 times the
                                    // held level, and Effect9 from the first half, which is still
                                    // slot 9 times Variable.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect1 + Effect5 + Effect9 + Effect10 + Effect11;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (1, 3) contours; factors 0, 2 and 4 are held.
                    if ((index1 == 1 && index2 == 3) || (index1 == 3 && index2 == 1))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 1 at Variable: slots 0, 2 and 4 times
                                    // the held level, slots 6, 8 and 13 times its square, slot 1
                                    // times Variable, slots 5, 9 and 11 times both, and the mean.
                                    // Effect10, slot 10 times Variable, belongs to the slope.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Variable;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Variable * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect4 + Effect5 + Effect6 + Effect8 + Effect9 + Effect11 + Effect13 + Var;

                                    // Slope along factor 3: slot 3, slot 10 times Variable and
                                    // slots 7, 12 and 14 times the held level.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]);
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting;
                                    CorrectedX1_p2 = Effect3 + Effect7 + Effect10 + Effect12 + Effect14;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 3 at Variable. Slots 3, 7, 12 and 14
                                    // are recomputed; slots 0, 2, 4, 6, 8 and 13 carry over from
                                    // the first half.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Variable;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect0 + Effect2 + Effect3 + Effect4 + Effect6 + Effect7 + Effect8 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 1: slot 1, slots 5, 9 and 11 times the
                                    // held level and slot 10 times Variable, all recomputed.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Variable;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect1 + Effect5 + Effect9 + Effect10 + Effect11;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (1, 4) contours; factors 0, 2 and 3 are held.
                    if ((index1 == 1 && index2 == 4) || (index1 == 4 && index2 == 1))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 1 at Variable: slots 0, 2 and 3 times
                                    // the held level, slots 6, 7 and 12 times its square, slot 1
                                    // times Variable, slots 5, 9 and 10 times both, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * Variable;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * Variable;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * Variable * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * Variable * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect3 + Effect5 + Effect6 + Effect7 + Effect9 + Effect10 + Effect12 + Var;

                                    // Slope along factor 4: slot 4, slots 8, 13 and 14 times the
                                    // held level and slot 11 times Variable.
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]);
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Variable;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting;
                                    CorrectedX1_p2 = Effect4 + Effect8 + Effect11 + Effect13 + Effect14;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 4 at Variable. Every intercept term is
                                    // recomputed, so this half stands alone: slots 0, 2 and 3
                                    // times the held level, slots 6, 7 and 12 times its square,
                                    // slot 4 times Variable, and slots 8, 13 and 14 times both.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Variable;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect0 + Effect2 + Effect3 + Effect4 + Effect6 + Effect7 + Effect8 + Effect12 + Effect13 + Effect14 + Var;

                                    // Slope along factor 1: slot 1, slots 5, 9 and 10 times the
                                    // held level and slot 11 times Variable.
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]);
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * Variable;
                                    CalculateFirstVariable_p2 = Effect1 + Effect5 + Effect9 + Effect10 + Effect11;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (2, 3) contours; factors 0, 1 and 4 are held.
                    if ((index1 == 2 && index2 == 3) || (index1 == 3 && index2 == 2))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 2 at Variable: slots 0, 1 and 4 times
                                    // the held level, slots 5, 8 and 11 times its square, slot 2
                                    // times Variable, slots 6, 9 and 13 times both, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Variable;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * Variable;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * Variable;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect4 + Effect5 + Effect6 + Effect8 + Effect9 + Effect11 + Effect13 + Var;

                                    // Slope along factor 3: slot 3, slots 7, 10 and 14 times the
                                    // held level and slot 12 times Variable.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]);
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting;
                                    CorrectedX1_p2 = Effect3 + Effect7 + Effect10 + Effect12 + Effect14;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 3 at Variable and every term
                                    // recomputed: slots 0, 1 and 4 times the held level, slots 5,
                                    // 8 and 11 times its square, slot 3 times Variable, and slots
                                    // 7, 10 and 14 times both.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Variable;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * Variable;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * Variable;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Variable * VariableSetting;
                                    CalculateFirstVariable_p1 = Effect0 + Effect1 + Effect3 + Effect4 + Effect5 + Effect7 + Effect8 + Effect10 + Effect11 + Effect14 + Var;

                                    // Slope along factor 2: slot 2, slots 6, 9 and 13 times the
                                    // held level and slot 12 times Variable.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]);
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Variable;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting;
                                    CalculateFirstVariable_p2 = Effect2 + Effect6 + Effect9 + Effect12 + Effect13;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (2, 4) contours; factors 0, 1 and 3 are held.
                    if ((index1 == 2 && index2 == 4) || (index1 == 4 && index2 == 2))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 2 at Variable: slots 0, 1 and 3 times
                                    // the held level, slots 5, 7 and 10 times its square, slot 2
                                    // times Variable, slots 6, 9 and 12 times both, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * Variable;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * Variable;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * Variable;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * Variable * VariableSetting;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect3 + Effect5 + Effect6 + Effect7 + Effect9 + Effect10 + Effect12 + Var;

                                    // Slope along factor 4: slot 4, slots 8, 11 and 14 times the
                                    // held level and slot 13 times Variable.
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]);
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting;
                                    CorrectedX1_p2 = Effect4 + Effect8 + Effect11 + Effect13 + Effect14;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 4 at Variable and every term
                                    // recomputed: slots 0, 1 and 3 times the held level, slots 5,
                                    // 7 and 10 times its square, slot 4 times Variable, and slots
                                    // 8, 11 and 14 times both.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * Variable;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * Variable;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect0 + Effect1 + Effect3 + Effect4 + Effect5 + Effect7 + Effect8 + Effect10 + Effect11 + Effect14 + Var;

                                    // Slope along factor 2: slot 2, slots 6, 9 and 12 times the
                                    // held level and slot 13 times Variable.
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]);
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * Variable;
                                    CalculateFirstVariable_p2 = Effect2 + Effect6 + Effect9 + Effect12 + Effect13;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                ResponseArrayListMultiResp.Add(contourLevel);
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }

                    // Pair (3, 4) contours; factors 0, 1 and 2 are held.
                    if ((index1 == 3 && index2 == 4) || (index1 == 4 && index2 == 3))
                    {
                        if (contourStep != 0)
                        {
                            contourLevel = Min;
                            while (contourLevel <= Max)
                            {
                                for (sampleIndex = 0, Variable = -1; sampleIndex <= pValue; sampleIndex++, Variable = -1 + sampleIndex * (2 / pValue))
                                {
                                    Variable = System.Math.Round(Variable, 2);

                                    // Intercept with factor 3 at Variable: slots 0 to 2 times the
                                    // held level, slots 5, 6 and 9 times its square, slot 3 times
                                    // Variable, slots 7, 10 and 12 times both, and the mean.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting * Variable;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting * Variable;
                                    CorrectedX1_p1 = Effect0 + Effect1 + Effect2 + Effect3 + Effect5 + Effect6 + Effect7 + Effect9 + Effect10 + Effect12 + Var;

                                    // Slope along factor 4: slot 4, slots 8, 11 and 13 times the
                                    // held level and slot 14 times Variable.
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]);
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Variable;
                                    CorrectedX1_p2 = Effect4 + Effect8 + Effect11 + Effect13 + Effect14;

                                    if (CorrectedX1_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CorrectedX1_p1) / CorrectedX1_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 7);

                                        CalculateSecondVariableMultiResp.Add(CalculateSecondVariable);
                                        FirstVariableMultiResp.Add(Variable);
                                    }

                                    // Reverse, with factor 4 at Variable and every term
                                    // recomputed: slots 0 to 2 times the held level, slots 5, 6
                                    // and 9 times its square, slot 4 times Variable, and slots 8,
                                    // 11 and 13 times both.
                                    Effect0 = Convert.ToDouble(EffectArray[cmbIndex * 15]) * VariableSetting;
                                    Effect1 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 1]) * VariableSetting;
                                    Effect2 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 2]) * VariableSetting;
                                    Effect4 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 4]) * Variable;
                                    Effect5 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 5]) * VariableSetting * VariableSetting;
                                    Effect6 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 6]) * VariableSetting * VariableSetting;
                                    Effect8 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 8]) * VariableSetting * Variable;
                                    Effect9 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 9]) * VariableSetting * VariableSetting;
                                    Effect11 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 11]) * VariableSetting * Variable;
                                    Effect13 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 13]) * VariableSetting * Variable;
                                    CalculateFirstVariable_p1 = Effect0 + Effect1 + Effect2 + Effect4 + Effect5 + Effect6 + Effect8 + Effect9 + Effect11 + Effect13 + Var;

                                    // Slope along factor 3: slot 3, slots 7, 10 and 12 times the
                                    // held level and slot 14 times Variable.
                                    Effect3 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 3]);
                                    Effect7 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 7]) * VariableSetting;
                                    Effect10 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 10]) * VariableSetting;
                                    Effect12 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 12]) * VariableSetting;
                                    Effect14 = Convert.ToDouble(EffectArray[cmbIndex * 15 + 14]) * Variable;
                                    CalculateFirstVariable_p2 = Effect3 + Effect7 + Effect10 + Effect12 + Effect14;

                                    if (CalculateFirstVariable_p2 != 0)
                                    {
                                        CalculateSecondVariable = (contourLevel - CalculateFirstVariable_p1) / CalculateFirstVariable_p2;
                                        CalculateSecondVariable = System.Math.Round(CalculateSecondVariable, 4);

                                        YArrayList.Add(CalculateSecondVariable);
                                        FirstVariableYarrayList.Add(Variable);
                                    }
                                }

                                // As in every branch, the level is recorded after its points. With
                                // four lines, up to five levels and up to 25 points per direction
                                // come out.
                                ResponseArrayListMultiResp.Add(contourLevel);
                                // Sums are rounded to ten places as in the other branches. With
                                // the five-factor example's step of 1, the levels are exact
                                // integers from -1 to 3, and Max is reached.
                                contourLevel = System.Math.Round(contourLevel + contourStep, 10);
                            }
                        }
                    }
                }
            }
        }
        #endregion
	}
}
