/*
 * Derives viscosity-curve figures from paired fill-time and hydraulic-pressure lists and plots the
 * curve on a Dundas chart. CalculateViscosityVale multiplies each pair by the intensification
 * ratio and marks unusable positions "NA". CalculateDrop_PercntViscosity reads such a list and
 * recognises that marker, while CalculateShearRate inverts each fill time. drawViscosityChart
 * replaces the chart's series with one line and scales both axes from the data via sortArraylist,
 * which reorders the list passed to it in place. Every public method first compares its parameter
 * with a fixed string and, on mismatch, returns a one-item "Invalid Parameter" list or draws
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dundas.Charting.WinControl;


namespace NautilusDLL.SixStep_Qualification
{
    /// <summary>
    /// Class to Calculate Viscocity
    /// </summary>
    public class Viscosity_Curve
    {
        /// <summary>
        /// Compared with the parameter of every public method; a mismatch returns a list holding
        /// only "Invalid Parameter", or, in drawViscosityChart, draws nothing.
        /// </summary>
        string Security_Parameter = "cax1607";
        /// <summary>
        /// Used only by drawViscosityChart, for the custom label ranges of both axes.
        /// </summary>
        NiceNumber.NiceNum nice = new NiceNumber.NiceNum();

        /// <summary>
        /// To Calculate Viscosity Value
        /// </summary>
        /// <param name="FillTime_Viscosity">fill time list</param>
        /// <param name="HydraulicPress_Viscosity">hydraulic press list</param>
        /// <param name="Intensification_Ratio">consttant</param>
        /// <param name="parameter">security parameter</param>
        /// <returns>calculated viscosity values</returns>
        public ArrayList CalculateViscosityVale(ArrayList FillTime_Viscosity, ArrayList HydraulicPress_Viscosity, double Intensification_Ratio, string parameter)
        {
            ArrayList _viscosity = new ArrayList();
            double _viscosityValue = 0;
            if (parameter == Security_Parameter)
            {
                // Either list empty gives an empty result. The loop runs over
                // HydraulicPress_Viscosity and indexes FillTime_Viscosity with the same i, so the
                // fill-time list needs at least as many entries.
                if (FillTime_Viscosity.Count > 0 && HydraulicPress_Viscosity.Count > 0)
                {
                    for (int i = 0; i < HydraulicPress_Viscosity.Count; i++)
                    {
                        // A blank or null entry in either list makes that position "NA", keeping
                        // the output aligned one to one with the pressure list.
                        if ((Convert.ToString(HydraulicPress_Viscosity[i]) != "") && (Convert.ToString(FillTime_Viscosity[i]) != ""))
                        {
                            // A NaN ratio turns every usable position into the string "NA" rather
                            // than a NaN number, the marker CalculateDrop_PercntViscosity checks
                            // for.
                            if (!Double.IsNaN(Intensification_Ratio))
                            {
                                // Product of fill time, pressure and ratio, rounded to a whole
                                // number: 0.5 × 1000 × 10 gives 5000. Math.Round's default sends a
                                // midpoint such as 2.5 to the even neighbour, 2.
                                _viscosityValue = Math.Round((Convert.ToDouble(FillTime_Viscosity[i]) * Convert.ToDouble(HydraulicPress_Viscosity[i])) * Intensification_Ratio, 0);
                                _viscosity.Add(_viscosityValue);
                            }
                            else
                            {
                                _viscosity.Add("NA");
                            }
                        }
                        else
                        {
                            _viscosity.Add("NA");
                        }
                    }
                }
            }
            else
            {
                _viscosity.Add("Invalid Parameter");
            }
            return _viscosity;
        }

        /// <summary>
        /// To Calculate ShearRate
        /// </summary>
        /// <param name="FillTime_Viscosity">fille time list</param>
        /// <param name="parameter">security parameter</param>
        /// <returns>shear rate list</returns>
        public ArrayList CalculateShearRate(ArrayList FillTime_Viscosity, string parameter)
        {
            ArrayList shearRate = new ArrayList();
            if (parameter == Security_Parameter)
            {
                // An empty list gives an empty result; otherwise there is one entry per fill time,
                // in the same order.
                if (FillTime_Viscosity.Count > 0)
                {
                    for (int i = 0; i < FillTime_Viscosity.Count; i++)
                    {
                        if (Convert.ToString(FillTime_Viscosity[i]) != "")
                        {
                            // Reciprocal of the fill time to three decimals: 0.8 gives 1.25 and
                            // 0.3 gives 3.333. A fill time of 0 gives double infinity as a number.
                            shearRate.Add(Math.Round((1 / Convert.ToDouble(FillTime_Viscosity[i])), 3));
                        }
                        else
                        {
                            // A blank entry is stored as the string "Infinity", not a double, so
                            // readers of this list meet both kinds of entry.
                            shearRate.Add("Infinity");
                        }
                    }
                }
            }
            else
            {
                shearRate.Add("Invalid Parameter");
            }
            return shearRate;
        }

        /// <summary>
        /// To Calculate Difference and Percentage between Viscosity Values
        /// </summary>
        /// <param name="Viscosity">Visocsity list</param>
        /// <param name="Intensification_Ratio">constant</param>
        /// <param name="parameter">security parameter</param>
        /// <returns>Percentage Viscosity list</returns>
        public ArrayList CalculateDrop_PercntViscosity(ArrayList Viscosity,double Intensification_Ratio, string parameter)
        {
            // On success the result holds two entries per viscosity value, drop then percentage,
            // so the pair for value k sits at 2k and 2k+1.
            ArrayList PercentageViscosity = new ArrayList();
            if (parameter == Security_Parameter)
            {
                // A NaN ratio makes every pair "NA", "NA" without reading the viscosity values.
                if (!Double.IsNaN(Intensification_Ratio))
                {
                    if (Viscosity.Count > 0)   //for first loop
                    {
                        // The first value has no predecessor, so its pair is "-", "-"; an empty
                        // list gives an empty result.
                        PercentageViscosity.Add("-");
                        PercentageViscosity.Add("-");
                    }
                    for (int i = 1; i < Viscosity.Count; i++)
                    {

                        double viscosityDrop = 0;
                        double percentDrop = 0;
                        // Compares each value with the one before it; if either is the "NA" marker
                        // that CalculateViscosityVale writes, the pair is "-", "-".
                        if ((Convert.ToString(Viscosity[i - 1]) == "NA") || (Convert.ToString(Viscosity[i]) == "NA"))
                        {
                            PercentageViscosity.Add("-");
                            PercentageViscosity.Add("-");
                        }
                        else {
                            // Drop is previous minus current, and the percentage is taken of the
                            // previous value: 5000 then 4000 gives a drop of 1000 and 20.0. A rise
                            // gives negative figures, and a previous value of 0 gives an infinite
                            // or NaN percentage.
                            viscosityDrop = Convert.ToDouble(Viscosity[i - 1]) - Convert.ToDouble(Viscosity[i]);
                            percentDrop = (viscosityDrop / Convert.ToDouble(Viscosity[i-1])) * 100;
                            PercentageViscosity.Add(Math.Round(viscosityDrop, 0));
                            PercentageViscosity.Add(Math.Round(percentDrop,1));
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < Viscosity.Count; i++)
                    {
                        PercentageViscosity.Add("NA");
                        PercentageViscosity.Add("NA");
                    }
                }
            }
            else
            {
                PercentageViscosity.Add("Invalid Parameter");
            }
            return PercentageViscosity;
        }

        /// <summary>
        /// To Draw Viscocity Chart
        /// </summary>
        /// <param name="XCoordinate">X Coordinate Values</param>
        /// <param name="YCoordinate">Y Coordinate Values</param>
        /// <param name="XaxisLable">X Axix Title</param>
        /// <param name="YaxisLable">Y Axis Title</param>
        /// <param name="chart_Viscosity">Viscosity chart component to draw in</param>
        /// <param name="chartTitle">Chart Title</param>
        /// <param name="parameter">security parameter</param>
        public void drawViscosityChart(ArrayList XCoordinate, ArrayList YCoordinate, string XaxisLable, string YaxisLable, Dundas.Charting.WinControl.Chart chart_Viscosity, string chartTitle, string parameter)
        {           
            ArrayList customIntervalStart = new ArrayList();
            ArrayList customIntervalEnd = new ArrayList();
            ArrayList customTickLables = new ArrayList();
            if (parameter == Security_Parameter)
            {
                // Clears every series first, so each call replaces the chart's contents with one
                // red line series named "SInjectionSpeed".
                chart_Viscosity.Series.Clear();
                chart_Viscosity.Series.Add("SInjectionSpeed");
                chart_Viscosity.Series["SInjectionSpeed"].Type = SeriesChartType.Line;
                chart_Viscosity.Series["SInjectionSpeed"].Color = System.Drawing.Color.Red;
                chart_Viscosity.Series["SInjectionSpeed"].BorderWidth = 2;
                chart_Viscosity.Series["SInjectionSpeed"].MarkerSize = 10;
                chart_Viscosity.Series["SInjectionSpeed"].MarkerColor = System.Drawing.Color.Black;
                chart_Viscosity.Series["SInjectionSpeed"].MarkerStyle = MarkerStyle.Star5;
                for (int i = 0; i < YCoordinate.Count; i++)
                {
                    if (i < XCoordinate.Count)
                    {
                        chart_Viscosity.Series["SInjectionSpeed"].Points.AddXY(Convert.ToDouble(XCoordinate[i]), Convert.ToDouble(YCoordinate[i]));
                        // Points[i] is the point just added because no position is skipped. The
                        // tooltip shows both values rounded to two decimals.
                        chart_Viscosity.Series["SInjectionSpeed"].Points[i].ToolTip = "( " + Math.Round(Convert.ToDouble(XCoordinate[i]), 2) + " , " + Math.Round(Convert.ToDouble(YCoordinate[i]), 2) + " )";
                    }
                }
                //to limit the Y axes maximum and minimum
                YCoordinate = sortArraylist(YCoordinate, parameter);
                // sortArraylist sorts the caller's list in place, so YCoordinate is reordered by
                // now; the sort runs after plotting so the points keep their original order, and
                // it leaves the minimum first and the maximum last.
                if (YCoordinate.Count > 0)
                {
                    double yAxisMax = Convert.ToDouble(YCoordinate[(YCoordinate.Count) - 1]);                    
                    double yAxisMin = Convert.ToDouble(YCoordinate[0]);
                    double yAxisMaxHolder = 0;
                    double yAxisMinHolder = 0;
                    // Equal limits are widened as in the cavity chart: a flat curve at 0 gets -1
                    // to 1, one at 2000 gets 1800 to 2200.
                    if (yAxisMax == yAxisMin)
                    {
                        if (yAxisMax == 0)
                        {
                            yAxisMinHolder = (yAxisMin - 1);
                            yAxisMaxHolder = (yAxisMax + 1);
                        }
                        else
                        {
                            yAxisMaxHolder = (yAxisMax + (0.1 * yAxisMax));
                            yAxisMinHolder = (yAxisMin - (0.1 * yAxisMax));
                        }
                    }
                    else
                    {
                        yAxisMaxHolder = yAxisMax;
                        yAxisMinHolder = yAxisMin;
                    }
                    chart_Viscosity.ChartAreas["Default"].AxisY.CustomLabels.Clear();
                    // From's count drives the label loop, so To and Ticks need at least that many
                    // entries, and From and To must be non-empty for the axis limits set after it.
                    customIntervalStart = nice.From(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    customIntervalEnd = nice.To(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    customTickLables = nice.Ticks(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    for (int i = 0; i < customIntervalStart.Count; i++)
                    {
                        chart_Viscosity.ChartAreas["Default"].AxisY.CustomLabels.Add(Convert.ToDouble(customIntervalStart[i]), Convert.ToDouble(customIntervalEnd[i]), customTickLables[i].ToString(), 0, LabelMark.None, GridTick.All);
                    }
                    chart_Viscosity.ChartAreas["Default"].AxisY.Minimum = Convert.ToDouble(customIntervalStart[0]);
                    chart_Viscosity.ChartAreas["Default"].AxisY.Maximum = Convert.ToDouble(customIntervalEnd[customIntervalEnd.Count - 1]);
                }
                //to limit the X axes maximum and minimum
                XCoordinate = sortArraylist(XCoordinate, parameter);
                // The X values go through the same sort, widening and NiceNum labelling, in
                // variables that keep the Y names; XCoordinate is reordered in place too.
                if (XCoordinate.Count > 0)
                {
                    double yAxisMax = Convert.ToDouble(XCoordinate[(XCoordinate.Count) - 1]);
                    
                    double yAxisMin = Convert.ToDouble(XCoordinate[0]);
                    double yAxisMaxHolder = 0;
                    double yAxisMinHolder = 0;
                    if (yAxisMax == yAxisMin)
                    {
                        if (yAxisMax == 0)
                        {
                            yAxisMinHolder = (yAxisMin - 1);
                            yAxisMaxHolder = (yAxisMax + 1);
                        }
                        else
                        {
                            yAxisMaxHolder = (yAxisMax + (0.1 * yAxisMax));
                            yAxisMinHolder = (yAxisMin - (0.1 * yAxisMax));
                        }
                    }
                    else
                    {
                        yAxisMaxHolder = yAxisMax;
                        yAxisMinHolder = yAxisMin;
                    }

                    chart_Viscosity.ChartAreas["Default"].AxisX.CustomLabels.Clear();
                    customIntervalStart = nice.From(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    customIntervalEnd = nice.To(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    customTickLables = nice.Ticks(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    for (int i = 0; i < customIntervalStart.Count; i++)
                    {
                        chart_Viscosity.ChartAreas["Default"].AxisX.CustomLabels.Add(Convert.ToDouble(customIntervalStart[i]), Convert.ToDouble(customIntervalEnd[i]), customTickLables[i].ToString(), 0, LabelMark.None, GridTick.All);
                    }
                    chart_Viscosity.ChartAreas["Default"].AxisX.Minimum = Convert.ToDouble(customIntervalStart[0]);
                    chart_Viscosity.ChartAreas["Default"].AxisX.Maximum = Convert.ToDouble(customIntervalEnd[customIntervalEnd.Count - 1]);
                }
                // Both axes get the same 8.5-point regular font for their labels, then the axis
                // and chart titles are replaced with the given text.
                System.Drawing.Font ChartFont = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular);
                chart_Viscosity.ChartAreas["Default"].AxisY.LabelStyle.Font = ChartFont;
                chart_Viscosity.ChartAreas["Default"].AxisX.LabelStyle.Font = ChartFont;
                chart_Viscosity.ChartAreas["Default"].AxisX.Title = "";
                chart_Viscosity.ChartAreas["Default"].AxisY.Title = "";
                chart_Viscosity.ChartAreas["Default"].AxisX.Title = XaxisLable;
                chart_Viscosity.ChartAreas["Default"].AxisY.Title = YaxisLable;
                chart_Viscosity.Titles.Clear();
                chart_Viscosity.Titles.Add(chartTitle);
            }
        }

        /// <summary>
        /// To Sort ArrayList in Ascending Order
        /// </summary>
        /// <param name="dataset">list to sort in asscending order</param>
        /// <param name="parameter">security parameter</param>
        /// <returns>sorted list</returns>
        public ArrayList sortArraylist(ArrayList dataset, string parameter)
        {
            // Sorts dataset itself rather than a copy and returns that same instance, so the
            // caller's list is reordered; only a mismatched parameter returns a new list holding
            // "Invalid Parameter".
            ArrayList SortedList = new ArrayList();
            if (parameter == Security_Parameter)
            {
                int i;
                for (i = 0; i < dataset.Count; i++)
                {
                    int j;
                    // Exchange sort: pass i compares position i with every later one and swaps
                    // when it is larger, leaving the smallest remaining value at i. Every entry
                    // must convert to a number.
                    for (j = i + 1; j < dataset.Count; j++)
                    {
                        if (Convert.ToDouble(dataset[i]) > Convert.ToDouble(dataset[j]))
                        {
                            // Swap through the sum: with 7 at i and 3 at j, x = 10, y = 10 - 3 =
                            // 7, then x = 10 - 7 = 3, so 3 goes to i and 7 to j, both stored as
                            // doubles.
                            double x = 0;
                            double y = 0;
                            x = Convert.ToDouble(dataset[i]) + Convert.ToDouble(dataset[j]);
                            y = x - Convert.ToDouble(dataset[j]);
                            x = x - y;
                            dataset[i] = x;
                            dataset[j] = y;
                        }
                    }
                }
                SortedList = dataset;
            }
            else
                SortedList.Add("Invalid Parameter");
            return SortedList;
        }
    }
}
