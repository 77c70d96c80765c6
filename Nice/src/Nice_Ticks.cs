using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Nice
{
    /// <summary>
    /// Interval and the label format reflect only the most recent Get_Nice_Ticks call.
    /// </summary>
    public class Nice_Ticks
    {
        //required Properties
        public double Get_Interval(){
            return Interval;
        }
        //Private Fields
        private double Interval ;
        private double range;
        private double niceMin;
        private double niceMax;
        private double Max_Decimal_Places = 0;
        //Main method to get ticks which the caller calls
        //required parameters are Min , Max and No_Of_Ticks.
        public List<double> Get_Nice_Ticks(double Min, double Max, int NO_OF_Ticks)
         {
            List<double> Ticks = new List<double>();
            try
            {
                //if Min and Max are same then widen the range around them
                if (Min == Max)
                {
                    // Min is widened first, so Max grows by the new gap plus 0.1. For example, 5
                    // and 5 become 4.9 and 5.2.
                    Min = Min - (Max-Min+0.1);
                    Max = Max + (Max-Min+0.1);
                }

                // The range is taken as a ceiling (round = false), so the nice range never falls
                // below Max − Min.
                range = niceNum(Max - Min, false);//adjust for display
                Interval = niceNum(range / (NO_OF_Ticks - 1), true);//adjust for display                 

                niceMin = Math.Floor(Min / Interval) * Interval;
                niceMax = Math.Ceiling(Max / Interval) * Interval;

                // The extra half interval absorbs floating-point drift from repeated addition, so
                // the niceMax tick is not dropped. For example, Min 0, Max 95 and 5 ticks give
                // range 100, interval 20 and ticks 0, 20, …, 100.
                int tickDecimals = (int)Math.Min(15, Math.Max(0, -Math.Floor(Math.Log10(Interval))));
                for (double tickPos = niceMin; tickPos <= (niceMax + 0.5 * Interval); tickPos += Interval)
                {
                    Ticks.Add(Math.Round(tickPos, tickDecimals));

                }
               Get_Max_Decimal_Point(Ticks);
            }
            catch (Exception)
            {               
                // Any exception yields an empty list rather than a partial one.
                Ticks.Clear();
            }
            return Ticks;
        }
        //method to give a number in the "Nice" pattern 1,2,5,10 (scaled by a power of ten)
        //i.e. to represet 0,500,1000(0.5,1,2,5 ...) under scale of 0 .... 2000
        //e.g. for 7.35 the rounded "Nice" number will be 10.
        private double  niceNum(double range, bool round)
        {
            //Returns a "Nice" number approximately equal to range Rounds the number if round = true
            //Takes the ceiling if round = false.
            var exponent = Math.Floor(Math.Log10(range));
            // K is the mantissa, in [1, 10), which the nice thresholds below compare against.
            var K = range / (Math.Pow(10,exponent));
            double  ns;
            if (round)
            {
                // When rounding, the nearest of 1, 2, 5 or 10 is picked. For example, K = 2.5
                // gives 2.
                if (K < 1.5)
                    ns = 1.0;
                else
                    if (K < 3.0)
                        ns = 2.0;
                    else
                        if (K < 7.0)
                            ns = 5.0;
                        else
                            ns = 10.0;
            }
            else
            {
                // Without rounding, the next value at or above K is taken. For example, 9.5 gives
                // 10.
                if (K <= 1.0)
                    ns = 1.0;
                else
                    if (K <= 2.0)
                        ns = 2.0;
                    else
                        if (K <= 5.0)
                            ns = 5.0;
                        else
                            ns = 10.0;
            }
            return ns * Math.Pow(10,exponent);
        }//end of method niceNum
        //
        //This method is to catch the max no of decimal places,
        //We need to know that, because based on it we will maintain the tick label.
        //all tick labels get the same number of decimal places.
        //so here we will decide the max no of decimal places.
        private void Get_Max_Decimal_Point(List<double> Ticks)
        {
            
           string decimalSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
           int l = 0;
           int len = 0;
           
           for (int i = 0; i < Ticks.Count; i++)
           {
                // The current culture's separator is used because Convert.ToString formats with
                // that culture.
                if(Convert.ToString(Ticks[i]).Contains(decimalSeparator))
                 {
                    string[] stemp = Convert.ToString(Ticks[i]).Split(decimalSeparator.ToCharArray());
                    len = stemp[1].Length;
                    if (l < len)
                    {
                        l = len;
                    }
                }
                
           }
           // One extra place is added, so whole-number ticks still get one decimal, as in {0:0.0}.
           Max_Decimal_Places = l + 1;
        }
        //This method returns the label format to the caller.
        //i.e. {0:0.0} or {0:0.00} or {0:0.000}... upto{0:0.000000}
        public string Get_Label_Format()
        {
            // This builds a composite format string for string.Format.
            string frmt = "{0:0.";
            if (Max_Decimal_Places > 6)
            {
                // The cap is written back to the field, so the stored count stays at six or fewer.
                Max_Decimal_Places = 6;
            }
            for (int i = 0; i < Max_Decimal_Places; i++)
            {
                frmt += "0";
            }
            frmt += "}";
            return frmt;
        }

    }
}
