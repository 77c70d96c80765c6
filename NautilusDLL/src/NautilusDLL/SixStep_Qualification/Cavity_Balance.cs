/*
 * Computes cavity-balance figures from a list of per-cavity fill weights, and plots such a list as
 * a line series on a Dundas chart. CavityBalnceCaluculation and drawCavityBalanceChart do not call
 * each other. They share only the fixed security string each compares against, and the NiceNum
 * helper used for the Y-axis labels. A mismatched parameter gives a one-item "Invalid Parameter"
 * list or draws nothing. Drawing can run several times on one chart, each call adding one series
 * (removed again if it gets no points). Axes and titles are set only on a call with initFlag true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dundas.Charting.WinControl;

namespace NautilusDLL.SixStep_Qualification
{
    /// <summary>
    /// Class to Calculate Cavity Balance
    /// </summary>
    public class Cavity_Balance
    {
        /// <summary>
        /// NiceNum helper; in this class only drawCavityBalanceChart uses it, to get the start, end
        /// and label lists for the Y-axis custom labels.
        /// </summary>
        NiceNumber.NiceNum nice = new NiceNumber.NiceNum();
        /// <summary>
        /// Each public method compares its parameter argument with this string before doing any
        /// work; on a mismatch the calculation returns a list holding only "Invalid Parameter" and
        /// the chart method does nothing.
        /// </summary>
        string Security_Parameter = "cax1607";
        
        /// <summary>
        /// To calculate Cavity Balance and Percentage difference of each Cavity
        /// </summary>
        /// <param name="dataSet">Cavity Fill Weigh List</param>
        /// <param name="noofCavities">No. of Cavities</param>
        /// <param name="parameter">Security Parameter</param>
        /// <returns>Arraylist containing Total Weigh, Avg Weigth, High-Low, Max value, Min Value and Percentage difference of each Cavity</returns>
        public ArrayList CavityBalnceCaluculation(ArrayList dataSet, int noofCavities, string parameter)
        {
            // Result layout on success: [0] total, [1] average, [2] high-low, [3] max, [4] min,
            // then one entry per item of dataSet in its original order. An empty dataSet gives an
            // empty list.
            ArrayList CavityBalance = new ArrayList();
            double totalWeigh = 0;
            double avgWeigh = 0;
            double highLow = 0;
            double maxValu = 0;
            double minValu = 0;
            ArrayList tempSet = new ArrayList();
            if (parameter == Security_Parameter)
            {
                if (dataSet.Count > 0)
                {
                    for (int i = 0; i < dataSet.Count; i++)
                    {
                        if (Convert.ToString(dataSet[i]) != "")
                        {
                            totalWeigh = totalWeigh + Convert.ToDouble(dataSet[i]);
                            // tempSet keeps only the non-blank weights, so the sort, min, max and
                            // average ignore blank cavities, while dataSet stays in its original
                            // order for the per-cavity loop below.
                            tempSet.Add(dataSet[i]);
                        }
                    }
                    // With every entry blank there is no weight to work on, and the result is
                    // empty as for an empty list.
                    if (tempSet.Count == 0)
                        return CavityBalance;

                    // The non-blank weights are sorted ascending so that the first and last
                    // entries give the minimum and maximum.
                    for (int i = 0; i < tempSet.Count; i++)
                    {
                        // Exchange sort: pass i compares position i with every later entry and
                        // swaps when it is larger, leaving the smallest remaining value at i.
                        for (int j = i + 1; j < tempSet.Count; j++)
                        {
                            if (Convert.ToDouble(tempSet[i]) > Convert.ToDouble(tempSet[j]))
                            {
                                // Swaps the pair through their sum: with 12 at i and 10 at j, x
                                // becomes 22, y = 22 - 10 = 12, then x = 22 - 12 = 10, so 10 moves
                                // to i and 12 to j. Swapped entries are stored back as doubles.
                                double x = 0;
                                double y = 0;
                                x = Convert.ToDouble(tempSet[i]) + Convert.ToDouble(tempSet[j]);
                                y = x - Convert.ToDouble(tempSet[j]);
                                x = x - y;
                                tempSet[i] = x;
                                tempSet[j] = y;
                            }
                        }
                    }
                    // A single non-blank weight is both minimum and maximum, giving a high-low of
                    // 0.
                    minValu = Convert.ToDouble(tempSet[0]);
                    maxValu = Convert.ToDouble(tempSet[(tempSet.Count) - 1]);

                    // The average divides by the count of non-blank entries. For example,
                    // weights 10 and 12 give a total of 22 and an average of 11.
                    avgWeigh = totalWeigh / tempSet.Count;
                    CavityBalance.Add(totalWeigh);
                    CavityBalance.Add(avgWeigh);
                    // Only this figure is rounded, to two decimals; weights 10 and 12 give 2.
                    // Total, average, max and min are stored unrounded.
                    highLow = Math.Round((maxValu - minValu), 2);
                    CavityBalance.Add(highLow);
                    CavityBalance.Add(maxValu);
                    CavityBalance.Add(minValu);

                    // Walks the original dataSet, not tempSet, so each percentage stays at its
                    // cavity's position and blank cavities keep their slot as "NA".
                    for (int i = 0; i < dataSet.Count; i++)
                    {
                        if (Convert.ToString(dataSet[i]) != "")
                        {
                            // Percentage by which the cavity sits below the average: weights 10
                            // and 12 (average 11) give 9.0909 and -9.0909, so lighter cavities
                            // come out positive. An average of 0 with a weight of 0 gives 0/0,
                            // which is NaN and is stored as "NA".
                            double value = Math.Round(((avgWeigh - Convert.ToDouble(dataSet[i])) / avgWeigh) * 100, 4);
                            if (value.ToString() == "NaN")
                                CavityBalance.Add("NA");
                            else
                                CavityBalance.Add(value);
                        }
                        else
                            CavityBalance.Add("NA");
                    }
                    
                }
            }
            else {
                CavityBalance.Add("Invalid Parameter");
            }
            return CavityBalance;
        }

        /// <summary>
        /// Reports whether Int32.TryParse accepts the string; the parsed number itself is
        /// discarded.
        /// </summary>
        private bool is_Integer(string value)
        {
            int x = 0;
            return (Int32.TryParse(value,out x));
        }

        /// <summary>
        /// To Draw Cavity Balance Chart
        /// </summary>
        /// <param name="XCoordinate">X Coordinate</param>
        /// <param name="YCoordinate">Y Coordinate</param>
        /// <param name="xAxisPointLable">X Axis Point Lable</param>
        /// <param name="chart_CavityBalance">Cavity Balance Chart Panel</param>
        /// <param name="initFlag">To indicate First Time Drawing or not</param>
        /// <param name="chartTitle">Chart Title</param>
        /// <param name="xAxisMin">Cavity Start No.</param>
        /// <param name="xAxisMax">Cavity End No.</param>
        /// <param name="yAxisMin">Y Axis Min.</param>
        /// <param name="yAxisMax">Y Axis Max.</param>
        /// <param name="XAxisTitle">X Axis Title</param>
        /// <param name="YAxisTitle">Y Axis Title</param>
        /// <param name="seriesName">Series Name</param>
        /// <param name="parameter">Security Parameter</param>
        public void drawCavityBalanceChart(ArrayList XCoordinate, ArrayList YCoordinate, ArrayList xAxisPointLable, Chart chart_CavityBalance, bool initFlag, string chartTitle, int xAxisMin, int xAxisMax, double yAxisMin, double yAxisMax, string XAxisTitle, string YAxisTitle, string seriesName, string parameter)
        {           
            if (parameter == Security_Parameter)
            {                
                // Each call adds a new series named seriesName to whatever the chart already
                // holds, so repeated calls overlay one line per call.
                chart_CavityBalance.Series.Add(seriesName);
                chart_CavityBalance.Series[seriesName].Type = SeriesChartType.Line;                
                chart_CavityBalance.Series[seriesName].BorderWidth = 3;
                chart_CavityBalance.Series[seriesName].MarkerSize = 10;
                chart_CavityBalance.Series[seriesName].MarkerStyle = MarkerStyle.Star5;
                chart_CavityBalance.Series[seriesName].MarkerColor = System.Drawing.Color.Black;
                int[] colorarr = new int[3] { 36, 65, 10 };
                // Each RGB channel is drawn from 5 to 149, because Random.Next excludes its upper
                // bound, giving each series a random colour.
                Random r = new Random();
                colorarr[0] = r.Next(5, 150);
                colorarr[1] = r.Next(5, 150);
                colorarr[2] = r.Next(5, 150);
                
                System.Drawing.Color c = System.Drawing.Color.FromArgb(255, colorarr[0], colorarr[1], colorarr[2]);
                Console.WriteLine(c.Name);
                chart_CavityBalance.Series[seriesName].Color = c;

                // XCoordinate sets the count, so YCoordinate and xAxisPointLable need at least as
                // many entries. Points whose Y is blank or null are skipped.
                for (int i = 0; i < XCoordinate.Count; i++)
                {
                    if (Convert.ToString(YCoordinate[i]) != "")
                    {
                        double x = Convert.ToDouble(XCoordinate[i]);
                        double y = Convert.ToDouble(YCoordinate[i]);
                        chart_CavityBalance.Series[seriesName].ShowLabelAsValue = true;
                        chart_CavityBalance.Series[seriesName].Points.AddXY(x, y);
                        // The new point's index comes from the point count rather than i, because
                        // skipped blanks make the two differ: with a blank at i = 1, the value at
                        // i = 2 becomes point 1.
                        int index = (chart_CavityBalance.Series[seriesName].Points.Count) - 1;
                        chart_CavityBalance.Series[seriesName].Points[index].AxisLabel = xAxisPointLable[i].ToString();

                        chart_CavityBalance.Series[seriesName].Points[index].ToolTip = "( " + x + " , " + y + " )";
                    }
                }
                // A series that received no points is removed again, so an all-blank input leaves
                // the chart's series as they were.
                if (chart_CavityBalance.Series[seriesName].Points.Count == 0)
                    chart_CavityBalance.Series.RemoveAt(chart_CavityBalance.Series.GetIndex(seriesName));

                // Axes, labels and titles are set only when initFlag is true, so later calls for
                // further series keep the first call's scale.
                if (initFlag)
                {
                    ArrayList customIntervalStart = new ArrayList();
                    ArrayList customIntervalEnd = new ArrayList();
                    ArrayList customTickLables = new ArrayList();

                    // The X axis is padded by one cavity on each side with a step of 1: cavities 1
                    // to 8 give an axis from 0 to 9.
                    chart_CavityBalance.ChartAreas["Default"].AxisX.Minimum = xAxisMin - 1;
                    chart_CavityBalance.ChartAreas["Default"].AxisX.Maximum = xAxisMax + 1;
                    chart_CavityBalance.ChartAreas["Default"].AxisX.Interval = 1;
                    double yAxisMaxHolder = 0;
                    double yAxisMinHolder = 0;
                    // Equal Y limits would give an empty range, so it is widened: 0 becomes -1 to
                    // 1, and 50 becomes 45 to 55 (plus and minus 10% of the value).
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

                    chart_CavityBalance.ChartAreas["Default"].AxisY.CustomLabels.Clear();
                    // The three NiceNum lists are read by a shared index with From's count driving
                    // the loop, so To and Ticks need at least that many entries; From and To must
                    // also be non-empty for the axis limits set after the loop.
                    customIntervalStart = nice.From(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    customIntervalEnd = nice.To(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    customTickLables = nice.Ticks(yAxisMinHolder, yAxisMaxHolder, false, true, 7);
                    for (int i = 0; i < customIntervalStart.Count; i++)
                    {
                        chart_CavityBalance.ChartAreas["Default"].AxisY.CustomLabels.Add(Convert.ToDouble(customIntervalStart[i]), Convert.ToDouble(customIntervalEnd[i]), customTickLables[i].ToString(), 0, LabelMark.None, GridTick.All);
                    }
                    // The Y axis runs from the first label start to the last label end, so every
                    // custom label lies within it.
                    chart_CavityBalance.ChartAreas["Default"].AxisY.Minimum = Convert.ToDouble(customIntervalStart[0]);
                    chart_CavityBalance.ChartAreas["Default"].AxisY.Maximum = Convert.ToDouble(customIntervalEnd[customIntervalEnd.Count - 1]);


                    chart_CavityBalance.ChartAreas["Default"].AxisX.Title = XAxisTitle;
                    chart_CavityBalance.ChartAreas["Default"].AxisY.Title = YAxisTitle;
                    chart_CavityBalance.Titles.Clear();
                    chart_CavityBalance.Titles.Add(chartTitle);
                }
            }
        }
    }
}
