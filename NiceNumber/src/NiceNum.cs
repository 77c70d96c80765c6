/*
 * Builds evenly spaced "nice" axis ticks and histogram class limits for a data span. Each public
 * entry point asks CalculateOptR for a rounded-up total range, then asks CalculateOptI for a round
 * interval sized by a Sturges or cube-root class count. It then uses calculateNicenum to pick a
 * round starting tick near dataMin and steps by the interval in decimal until it passes dataMax
 * plus one interval. Ticks returns the ticks themselves, while From and To return each tick minus
 * or plus half an interval, so the three lists line up index by index as class centers, lower
 * limits and upper limits. IntF truncates a decimal toward zero, and calculateNicenum searches
 * powers of ten for a round value inside a range.
 */
using System;
using System.Collections;
using System.Globalization;
namespace NiceNumber
{
    /// <summary>
    /// Holds no fields, so each call works only from its arguments.
    /// </summary>
    public class NiceNum
    {
        /// <summary>
        /// Worked example for dataMin 0, dataMax 37 and dataCount 100 with Sturges: the range
        /// becomes 40, the interval 5 and the first tick 0, so the lower limits come out as -2.5,
        /// 2.5, ..., 37.5, nine values, the same count Ticks and To give for these inputs.
        /// </summary>
        public ArrayList From(double dataMin, double dataMax, bool SturgesRule, bool CubicRootRule, int dataCount)
        {
            ArrayList classLimits = new ArrayList();
            decimal optimalValueOfRange = 0;
            decimal optimalValueOfInterval = 0;
            decimal minAxisTickValue = 0;

            classLimits.Clear();

            optimalValueOfRange = CalculateOptR(dataMin, dataMax);
            optimalValueOfInterval = CalculateOptI(SturgesRule, CubicRootRule, dataCount, dataMax - dataMin, optimalValueOfRange);

            double validDistToStart = System.Convert.ToDouble(optimalValueOfRange) - (dataMax - dataMin);
            // The start tick is searched in the quarter of the nice range just below dataMin, from
            // dataMin - optR/4 up to dataMin. testValue is that width, and its truncated base-10
            // logarithm gives the power of ten calculateNicenum starts from. In the example the
            // window is -10 to 0, the width 10 gives exponent 1, and the search returns 0.
            validDistToStart = dataMin - System.Convert.ToDouble(optimalValueOfRange) * 0.25;
            double testValue = dataMin - validDistToStart;
            if (testValue == 0)
                testValue = 1;

            // If testValue were negative, no start is searched and the loops below move from 0 in
            // whole intervals.
            if (testValue >= 0)
                minAxisTickValue = System.Convert.ToDecimal(calculateNicenum(validDistToStart, dataMin, System.Convert.ToInt32(IntF(System.Convert.ToDecimal(Math.Log10(testValue))))));

            // Stepping down until the tick is at or below dataMin, then up while tick + interval/2
            // is still under dataMin, leaves dataMin inside tick ± interval/2, so the first class
            // covers the smallest value.
            while (System.Convert.ToDouble(minAxisTickValue) > dataMin)
            {
                minAxisTickValue -= optimalValueOfInterval;
            }

            while (System.Convert.ToDouble(minAxisTickValue + optimalValueOfInterval / 2) < dataMin)
            {
                minAxisTickValue += optimalValueOfInterval;
            }

            // Lower limit of each class: half an interval below the tick.
            while (System.Convert.ToDouble(minAxisTickValue) <= dataMax + System.Convert.ToDouble(optimalValueOfInterval))
            {
                classLimits.Add(minAxisTickValue - optimalValueOfInterval / 2);
                minAxisTickValue += optimalValueOfInterval;
            }

            return classLimits;
        }

        /// <summary>
        /// Same range, interval, start and stepping as From and Ticks; only the stored value
        /// differs, so the 0 to 37 example returns 2.5, 7.5, ..., 42.5.
        /// </summary>
        public ArrayList To(double dataMin, double dataMax, bool SturgesRule, bool CubicRootRule, int dataCount)
        {
            ArrayList classLimits = new ArrayList();
            decimal optimalValueOfRange = 0;
            decimal optimalValueOfInterval = 0;
            decimal minAxisTickValue = 0;

            classLimits.Clear();

            optimalValueOfRange = CalculateOptR(dataMin, dataMax);
            optimalValueOfInterval = CalculateOptI(SturgesRule, CubicRootRule, dataCount, dataMax - dataMin, optimalValueOfRange);

            double validDistToStart = System.Convert.ToDouble(optimalValueOfRange) - (dataMax - dataMin);
            validDistToStart = dataMin - System.Convert.ToDouble(optimalValueOfRange) * 0.25;
            double testValue = dataMin - validDistToStart;
            if (testValue == 0)
                testValue = 1;

            if (testValue >= 0)
                minAxisTickValue = System.Convert.ToDecimal(calculateNicenum(validDistToStart, dataMin, System.Convert.ToInt32(IntF(System.Convert.ToDecimal(Math.Log10(testValue))))));

            while (System.Convert.ToDouble(minAxisTickValue) > dataMin)
            {
                minAxisTickValue -= optimalValueOfInterval;
            }

            while (System.Convert.ToDouble(minAxisTickValue + optimalValueOfInterval / 2) < dataMin)
            {
                minAxisTickValue += optimalValueOfInterval;
            }

            // Upper limit of each class: half an interval above the tick.
            while (System.Convert.ToDouble(minAxisTickValue) <= dataMax + System.Convert.ToDouble(optimalValueOfInterval))
            {
                classLimits.Add(minAxisTickValue + optimalValueOfInterval / 2);
                minAxisTickValue += optimalValueOfInterval;
            }

            return classLimits;
        }

        // The Decimal.ToString does not work the same way as the Java String.valueOf, therefore I had to find another way, that's why I wrote a function named IntF".
        public ArrayList Ticks(double dataMin, double dataMax, bool SturgesRule, bool CubicRootRule, int dataCount)
        {
            // Shares its setup with From and To step for step; the values returned are the class
            // centers, 0, 5, ..., 40 for the 0 to 37 example.
            ArrayList axisTicks = new ArrayList();
            decimal optimalValueOfRange = 0;
            decimal optimalValueOfInterval = 0;
            decimal minAxisTickValue = 0;
            
            axisTicks.Clear();

            optimalValueOfRange = CalculateOptR(dataMin, dataMax);
            optimalValueOfInterval = CalculateOptI(SturgesRule, CubicRootRule, dataCount, dataMax - dataMin, optimalValueOfRange);

            double validDistToStart = System.Convert.ToDouble(optimalValueOfRange) - (dataMax - dataMin);
            validDistToStart = dataMin - System.Convert.ToDouble(optimalValueOfRange) * 0.25;
            double testValue = dataMin - validDistToStart;
            // When optR is 0 the span is 0 and Log10(0) would be -infinity, so 1
            // stands in to keep the exponent finite.
            if (testValue == 0)
                testValue = 1;

            if (testValue >= 0)
                minAxisTickValue = System.Convert.ToDecimal(calculateNicenum(validDistToStart, dataMin, System.Convert.ToInt32(IntF(System.Convert.ToDecimal(Math.Log10(testValue)))))); //Decimal'de Math.Log10 yoktur, o yüzden cast yapıldı.

            while (System.Convert.ToDouble(minAxisTickValue) > dataMin)
            {
                minAxisTickValue -= optimalValueOfInterval;
            }

            while (System.Convert.ToDouble(minAxisTickValue + optimalValueOfInterval / 2) < dataMin)
            {
                minAxisTickValue += optimalValueOfInterval;
            }

            // The bound is dataMax plus one interval, so the last tick can lie past dataMax (40
            // for dataMax 37 and interval 5). Decimal addition keeps repeated steps such as 0.1
            // exact.
            while (System.Convert.ToDouble(minAxisTickValue) <= dataMax + System.Convert.ToDouble(optimalValueOfInterval))
            {
                axisTicks.Add(minAxisTickValue);
                minAxisTickValue += optimalValueOfInterval;
            }

            return axisTicks;
        }

        /// <summary>
        /// Returns a round class width between two bounds: the raw span split into round(1.5 ×
        /// count) - 1 pieces, and the nice range split into count - 1 pieces. For 0 to 37 with optR
        /// 40 and count 8, the bounds are 37/11 ≈ 3.36 and 40/7 ≈ 5.71. Both logarithms truncate to
        /// 0, so calculateNicenum gets exponent -1 and lists 4 and 5. It returns 5, the first
        /// candidate that is a multiple of 5 after none is a multiple of 10.
        /// </summary>
        public decimal CalculateOptI(bool SturgesRule, bool CubicRootRule, int dataCount, double minR, decimal optR)
        {
            int maxAxisTickCount = 0;

            //we must select the methods only one of them as true
            if (SturgesRule)
            {
                // 1 + log2(dataCount), rounded: 100 values give 7.64, so 8 classes.
                maxAxisTickCount = System.Convert.ToInt32(Math.Round(1.0d + Math.Log(dataCount) / Math.Log(2.0d), 0));
            }

            if (CubicRootRule)
            {
                // Cube root of 16 × dataCount plus 0.5, rounded: 100 values give 11.70 + 0.5, so
                // 12. Assigned second, it replaces the Sturges count when both flags are set.
                maxAxisTickCount = System.Convert.ToInt32(Math.Round(Math.Pow(System.Convert.ToDouble(16 * dataCount), 1.0 / 3.0) + 0.5, 0));
            }

            // A zero range is taken as 1, as in CalculateOptR, so that its logarithm stays finite.
            if (minR == 0)
                minR = 1;

            int tmpExp1, tmpExp2;
            int tmpMaxAxisTickCount = maxAxisTickCount;
            int tmpMinAxisTickCount = System.Convert.ToInt32(Math.Round(tmpMaxAxisTickCount * 1.5, 0));
            double tmpDenom1 = minR / (tmpMinAxisTickCount - 1);
            double tmpDenom2 = System.Convert.ToDouble(optR) / (tmpMaxAxisTickCount - 1);

            double minAxisExp = Math.Log10(tmpDenom1);
            double maxAxisExp = Math.Log10(tmpDenom2);

            decimal niceAxisInterval = 0;

            // IntF truncates toward zero, so a logarithm of -0.6 gives 0 and -1.4 gives -1.
            tmpExp1 = System.Convert.ToInt32(IntF(System.Convert.ToDecimal(minAxisExp))); //Decimal'de Math.Log10 yoktur, o yüzden cast yapıldı.
            tmpExp2 = System.Convert.ToInt32(IntF(System.Convert.ToDecimal(maxAxisExp))); //Decimal'de Math.Log10 yoktur, o yüzden cast yapıldı.
            // The larger exponent is used at once only when both bounds have exponents above 0,
            // that is, both are at least 10.
            if (tmpExp1 > 0 && tmpExp2 > 0)
            {
                niceAxisInterval = System.Convert.ToDecimal(calculateNicenum(tmpDenom1, tmpDenom2, Math.Max(tmpExp1, tmpExp2)));
            }

            // A negative tmpExp1 with a positive tmpExp2, or two exponents that are both not
            // positive, pass the smaller exponent minus one so the search reaches one finer power
            // of ten; the mixed cases with a positive tmpExp1 use the larger exponent.
            if (niceAxisInterval == 0)
            {
                if (tmpExp1 < 0 && tmpExp2 > 0)
                {
                    niceAxisInterval = System.Convert.ToDecimal(calculateNicenum(tmpDenom1, tmpDenom2, Math.Min(tmpExp1, tmpExp2) - 1));
                }
                else if (tmpExp1 <= 0 && tmpExp2 <= 0)
                {
                    niceAxisInterval = System.Convert.ToDecimal(calculateNicenum(tmpDenom1, tmpDenom2, Math.Min(tmpExp1, tmpExp2) - 1));
                }
                else if (tmpExp1 > 0 && tmpExp2 < 0)
                {
                    niceAxisInterval = System.Convert.ToDecimal(calculateNicenum(tmpDenom1, tmpDenom2, Math.Max(tmpExp1, tmpExp2)));
                }
                else if (tmpExp1 <= 0 && tmpExp2 > 0 || tmpExp1 > 0 && tmpExp2 <= 0)
                {
                    niceAxisInterval = System.Convert.ToDecimal(calculateNicenum(tmpDenom1, tmpDenom2, Math.Max(tmpExp1, tmpExp2)));
                }
            }

            return niceAxisInterval;
        }

        /// <summary>
        /// Rounds the absolute span up to a nice value that calculateNicenum finds between the span
        /// and 1.25 times the span. For 0 to 37 the bounds are 37 and 46.25, and both logarithms
        /// truncate to 1. The step-10 grid starts at 30 and lists only 40, which fails against 100
        /// and 50 but matches 20, so the range is 40.
        /// </summary>
        public decimal CalculateOptR(double dataMin, double dataMax)
        {
            double axisRange = dataMax - dataMin;

            // Taking the absolute value makes swapped arguments give the same range.
            if (axisRange < 0)
                axisRange = axisRange * (-1);

            // A zero range (all values equal) is taken as 1 so that its logarithm stays finite.
            if (axisRange == 0)
                axisRange = 1;

            double tmpDenom = axisRange * 1.25;
            double minAxisExp = Math.Log10(axisRange);

            double maxAxisExp = Math.Log10(tmpDenom);
            int tmpExp1 = 0, tmpExp2 = 0;
            //Math.Log10 decimal üzerinde çalışmadığı için, o yüzden burada "System.Convert.ToInt32(IntF(System.Convert.ToDecimal(minAxisExp)))" famous step dikkatle incelenmelidir.
            tmpExp1 = System.Convert.ToInt32(IntF(System.Convert.ToDecimal(minAxisExp)));
            tmpExp2 = System.Convert.ToInt32(IntF(System.Convert.ToDecimal(maxAxisExp)));
            decimal niceAxisRange = 0;

            // Unlike CalculateOptI, exponent 0 is accepted here, so two zero exponents search at
            // step 1 and then 0.1.
            if (tmpExp1 >= 0 && tmpExp2 >= 0)
            {
                niceAxisRange = System.Convert.ToDecimal(calculateNicenum(axisRange, tmpDenom, Math.Max(tmpExp1, tmpExp2)));
            }

            // A zero from the first search, or any negative exponent, falls through to the same
            // case choices as in CalculateOptI.
            if (niceAxisRange == 0)
            {
                if (tmpExp1 < 0 && tmpExp2 > 0)
                {
                    niceAxisRange = System.Convert.ToDecimal(calculateNicenum(axisRange, tmpDenom, Math.Min(tmpExp1, tmpExp2) - 1));
                }
                else if (tmpExp1 <= 0 && tmpExp2 <= 0)
                {
                    niceAxisRange = System.Convert.ToDecimal(calculateNicenum(axisRange, tmpDenom, Math.Min(tmpExp1, tmpExp2) - 1));
                }
                else if (tmpExp1 > 0 && tmpExp2 < 0)
                {
                    niceAxisRange = System.Convert.ToDecimal(calculateNicenum(axisRange, tmpDenom, Math.Max(tmpExp1, tmpExp2)));
                }
                else if (tmpExp1 <= 0 && tmpExp2 > 0 || tmpExp1 > 0 && tmpExp2 <= 0)
                {
                    niceAxisRange = System.Convert.ToDecimal(calculateNicenum(axisRange, tmpDenom, Math.Max(tmpExp1, tmpExp2)));
                }
            }

            return niceAxisRange;
        }

        // This is going to be used instead of Math.Floor in java or Math.Round in C#.
        private decimal IntF(decimal min)
        {
            decimal int_min = min; //I've saved this in another variable (named: int_min), because I wrote this part as a method, I didn't assign a new value directly to "minAxisTickValue" variable.
            // Truncates toward zero by cutting the invariant-culture text at the decimal point:
            // 2.9 gives 2, -1.43 gives -1 and -0.6 gives 0. A value printed without a point comes
            // back unchanged.
            if (min.ToString(CultureInfo.InvariantCulture).Contains("."))
            {
                int temp = min.ToString(CultureInfo.InvariantCulture).IndexOf(".");
                int_min = System.Convert.ToDecimal(System.Convert.ToDouble(min.ToString(CultureInfo.InvariantCulture).Substring(0, temp), CultureInfo.InvariantCulture));
            }

            return int_min;
        }

        /// <summary>
        /// Searches for a round value in [min, max], trying each power of ten 10^i from the
        /// starting exponent down. For each step it lists the grid points at step 10^i that fall in
        /// the range, in ascending order. It then tries the factors 10, 5, 2, 4, 8, 3, 6, 9 and 7
        /// times 10^i in that order and returns the first listed point that is a multiple. A
        /// multiple of 10 × 10^i therefore beats a multiple of 5 × 10^i, and coarser steps are
        /// tried before finer ones.
        /// </summary>
        private double calculateNicenum(double min, double max, int allP)
        {
            int[] numberTable = new int[] { 10, 5, 2, 4, 8, 3, 6, 9, 7, 1 };
            double axisTickCount, exponentN, exponentEnd, axisTickNum, axisTickTest, niceMinAxisTick = double.NaN, nInt, fixedTmpValue = 0;
            ArrayList tmpArray = new ArrayList();

            // A positive allP searches 10^allP down to 10^0, starting each grid by truncating min
            // at that power. Otherwise the search runs from 10^0 down to 10^(allP-1), starting
            // from min rounded to |i| decimals.
            if (allP > 0)
            {
                exponentN = allP;
                exponentEnd = 0;
                axisTickNum = -1.0;
            }
            else
            {
                exponentN = 0;
                exponentEnd = allP - 1;
                axisTickNum = -1.0;
            }

            for (double i = exponentN; i >= exponentEnd; i--)
            {
                tmpArray.Clear();
                if (allP > 0)
                    nInt = System.Convert.ToDouble(IntF(System.Convert.ToDecimal(min / (Math.Pow(10, i))))) * (Math.Pow(10, i));
                else
                {
                    // Rounding min/10^i to |i| digits and scaling back gives min rounded to |i|
                    // decimal places, e.g. 0.037 at i = -2 gives 0.04. The digit count is capped
                    // at 15, the most Math.Round accepts.
                    if (System.Convert.ToInt32(Math.Abs(i)) > 15)
                    {
                        axisTickNum = Math.Round(min / Math.Pow(10, System.Convert.ToInt32(i)), 15);
                    }
                    else if (System.Convert.ToInt32(Math.Abs(i)) < 0)
                    {
                        axisTickNum = Math.Round(min / Math.Pow(10, System.Convert.ToInt32(i)), 0);
                    }
                    else
                        axisTickNum = Math.Round(min / Math.Pow(10, System.Convert.ToInt32(i)), System.Convert.ToInt32(Math.Abs(i))); //Math.Round outputs in double


                    if (System.Convert.ToInt32(Math.Abs(i)) > 15)
                    {
                        nInt = Math.Round(axisTickNum * Math.Pow(10, System.Convert.ToInt32(i)), 15); //Math.Round outputs in double
                    }
                    else if (System.Convert.ToInt32(Math.Abs(i)) < 0)
                    {
                        nInt = Math.Round(axisTickNum * Math.Pow(10, System.Convert.ToInt32(i)), 0);
                    }
                    else
                        nInt = Math.Round(axisTickNum * Math.Pow(10, System.Convert.ToInt32(i)), System.Convert.ToInt32(Math.Abs(i))); //Math.Round outputs in double
                }

                if (System.Convert.ToDecimal(nInt) >= System.Convert.ToDecimal(min) || System.Convert.ToDecimal(nInt) <= System.Convert.ToDecimal(max))
                {
                    if (nInt >= min && nInt <= (max))
                    {
                        tmpArray.Add(nInt);
                        axisTickCount = 1;
                    }
                    else
                    {
                        axisTickCount = 0;
                    }

                    // Walks up by 10^i and adds each point not above max. The starting point was
                    // added only if it already lay in [min, max], so a truncated or rounded start
                    // below min is dropped.
                    while (nInt <= max)
                    {
                        nInt = nInt + (Math.Pow(10, i));
                        if (nInt <= max)
                        {
                            tmpArray.Add(nInt);
                            axisTickCount = axisTickCount + 1;
                        }
                    }

                }
                if (tmpArray.Count > 0)
                {
                    for (int j = 1; j < 10; j++) //For to replace foreach in C#
                    {
                        for (int k = 1; !(k > tmpArray.Count); k++)
                        {
                            axisTickNum = numberTable[j - 1] * Math.Pow(10, i);
                            // A point matches when dividing by the factor step and rounding back
                            // reproduces it exactly. Math.Round rounds halves to even, so 5
                            // against 10 gives round(0.5) = 0 and no match.
                            axisTickTest = (Math.Round(System.Convert.ToDouble(tmpArray[k - 1]) / axisTickNum)) * axisTickNum;
                            fixedTmpValue = System.Convert.ToDouble(tmpArray[k - 1]);
                            if (axisTickTest == fixedTmpValue)
                            {
                                // Pushing k, j and i past their limits ends all three loops at the
                                // first match, leaving the matching list in tmpArray.
                                niceMinAxisTick = System.Convert.ToDouble(tmpArray[k - 1]);
                                k = k + (tmpArray.Count);
                                j = numberTable.Length + 1;
                                i = exponentEnd;        //i value changed to minimum value of loop to exit!
                                break;
                            }
                        }
                    }
                }
            }

            // tmpArray holds the list from the last step tried. When it is empty no grid point
            // fit, so min itself is returned for a positive allP, or otherwise min rounded to
            // |allP-1| decimals.
            if (tmpArray.Count == 0)
            {
                if (allP > 0)
                    niceMinAxisTick = System.Convert.ToDouble(System.Convert.ToDecimal(min));
                else
                {
                    if (Math.Abs(allP - 1) > 15)
                    {
                        niceMinAxisTick = Math.Round(min, 15); //Math.Round outputs in double
                    }
                    else
                        niceMinAxisTick = Math.Round(min, Math.Abs(allP - 1)); //Math.Round outputs in double
                }
            }

            // Multiples were listed but none matched a factor: fall back to rounded min too. A
            // match of exactly 0 is kept.
            if (tmpArray.Count > 0 && double.IsNaN(niceMinAxisTick))
            {
                if (Math.Abs(allP - 1) > 15)
                {
                    niceMinAxisTick = Math.Round(min, 15); //Math.Round outputs in double
                }
                else
                    niceMinAxisTick = Math.Round(min, Math.Abs(allP - 1)); //Math.Round outputs in double
            }

            return niceMinAxisTick;
        }
    }
}
