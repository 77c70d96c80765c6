/*
 * Plots contour lines and specification lines onto a Dundas chart whose axes are both fixed to the
 * range -1 to 1. DrawDynamicLines treats two parallel flat lists (first-variable values and
 * calculated second-variable values) as a run of equal-length segments, one per contour line, and
 * puts each segment into its own line series. DrawLslNominalUsl does the same for three fixed
 * series, each fed by its own pair of lists. In both methods a classifier first labels a segment's
 * second-variable values as Increment, Decrement or EqualCoordinate. Points are then added while
 * walking the segment, and the Inrange test decides whether the line is entering, leaving or
 * staying inside. XYFlag decides which list goes on which axis, and the middle point of each drawn
 * series gets a text label. Both methods expect the chart to already have a chart area named
 * "Default".
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections;
using Dundas.Charting.WinControl;
using System.Drawing;

namespace NautilusDLL.Doe
{   
    #region Coefficient Calculation
    public partial class CoefficientCalculation
    {        
        #region Draw Dynamic Lines
        /// <summary>
        /// This method draws dynamic lines
        /// </summary>
        public void DrawDynamicLines(string cavity, int rowIndex, Chart DynamicProcessChart, int index1, int index2, ArrayList FirstVariableMultiResp, int noOfContourLines, ArrayList CalculateSecondVariableMultiResp, bool XYFlag, int XYCnt, bool PlotFlag, bool updateFlag, ArrayList ResponseArrayListMultiResp, ArrayList HightList, ArrayList LowList)
        {            
            // Holds the inclusive end index of the segment being drawn, while seriesCount holds
            // its start index; together they mark the slice of both lists that belongs to contour
            // line k.
            int noOfIterationsForSeriesAddition = 0;
            // Both axes are pinned to -1..1 before any series is added; DrawLslNominalUsl sets the
            // same limits, so either method can run first on the same chart.
            DynamicProcessChart.ChartAreas["Default"].AxisY.Maximum = 1;
            DynamicProcessChart.ChartAreas["Default"].AxisY.Minimum = -1;
            DynamicProcessChart.ChartAreas["Default"].AxisX.Maximum = 1;
            DynamicProcessChart.ChartAreas["Default"].AxisX.Minimum = -1;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalType = DateTimeIntervalType.Auto;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalOffset = 0;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalOffsetType = DateTimeIntervalType.Auto;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            // Holds the classifier result for the current segment; an empty string means that
            // segment gets no points.
            string incrementOrDecrement = "";
            int seriesCount = 0;
            string seriesName = "";

            // With an empty first-variable list no series is added at all, not even empty ones.
            if (FirstVariableMultiResp.Count != 0)
            {
                // Finds the segment length by scanning the first-variable list from the start. For
                // [-1, 0, 1, -1, 0, 1] the scan stops at index 2, where the value first reaches 1,
                // so every segment has limitStartCount + 1 = 3 entries.
                int limitStartCount = 0;
                while (Convert.ToDouble(FirstVariableMultiResp[limitStartCount]) < 1)
                {
                    // A drop from one value to the next also ends the scan. For [-1, 0, 0.5, -1,
                    // ...] it stops at index 2, because index 3 is smaller, even though no value
                    // reached 1.
                    if (limitStartCount + 1 < FirstVariableMultiResp.Count && Convert.ToDouble(FirstVariableMultiResp[limitStartCount + 1]) < Convert.ToDouble(FirstVariableMultiResp[limitStartCount]))
                        break;
                    // Stops at the last index when all values stay below 1 and never drop, so the
                    // whole list becomes one segment and the indexer never runs past the end.
                    if (limitStartCount + 1 == FirstVariableMultiResp.Count)
                        break;
                    limitStartCount++;
                }

                // If the first value is already 1 or more, limitStartCount stays 0 and each
                // segment holds a single point.
                noOfIterationsForSeriesAddition = limitStartCount;

                // k is 1-based: it appears in the series name as is and selects response k - 1 for
                // the label.
                for (int k = 1; k <= noOfContourLines; k++)
                {
                    // For cavity "2" and k = 3 the series is named "S2-3".
                    seriesName = "S" + cavity + "-" + k;

                    DynamicProcessChart.Series.Add(seriesName);
                    // Dundas custom attribute that centres point labels on the line.
                    DynamicProcessChart.Series[seriesName]["LabelStyle"] = "Center";

                    // The second-variable list must reach the segment's end index. If it does not,
                    // the series stays empty, but the indices below still move on to the next
                    // segment.
                    if (CalculateSecondVariableMultiResp.Count > noOfIterationsForSeriesAddition)
                    {
                        // The classifier gets the segment's start and inclusive end index.
                        incrementOrDecrement = IdentifyIncrement_Decrement(seriesCount, noOfIterationsForSeriesAddition, CalculateSecondVariableMultiResp);

                        if (incrementOrDecrement != "")
                        {
                            // Walks the segment inclusively from seriesCount to its end index.
                            // Every break below leaves only this loop, not the loop over contour
                            // lines.
                            for (int m = seriesCount; m <= noOfIterationsForSeriesAddition; m++)
                            {
                                // This test reads index seriesCount rather than m, so it gives the
                                // same answer for every m. When the segment's first point has x
                                // above -1 and y strictly between -1 and 1, the segment adds no
                                // points.
                                if (!(Convert.ToDouble(FirstVariableMultiResp[seriesCount]) > -1 && Convert.ToDouble(CalculateSecondVariableMultiResp[seriesCount]) > -1 && Convert.ToDouble(CalculateSecondVariableMultiResp[seriesCount]) < 1))
                                {
                                    // Compares the text of the entry, so a value that prints as
                                    // Infinity or -Infinity adds no point at this m, and the walk
                                    // goes on with the next index.
                                    if (CalculateSecondVariableMultiResp[m].ToString() != "Infinity" && CalculateSecondVariableMultiResp[m].ToString() != "-Infinity")
                                    {
                                        // Switches the series to a line chart only once at least
                                        // one point is about to be considered.
                                        DynamicProcessChart.Series[seriesName].Type = SeriesChartType.Line;

                                        // Case where the line enters the range: the next value
                                        // passes Inrange and the current one does not. The m + 1
                                        // guard keeps the lookahead inside the segment.
                                        if (m + 1 <= noOfIterationsForSeriesAddition && Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1])) && !Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[m])))
                                        {
                                            // If the next value is exactly 1 or -1, nothing is
                                            // added at m in this case.
                                            if (Math.Abs(Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1])) != 1)
                                            {
                                                // For an Increment segment the current value must be
                                                // below the next one. Any break in that order
                                                // empties the series and stops the walk, so a
                                                // segment is either drawn as monotone or not drawn.
                                                if (incrementOrDecrement == "Increment")
                                                {
                                                    if (m + 1 <= noOfIterationsForSeriesAddition && Convert.ToDouble(CalculateSecondVariableMultiResp[m]) < Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]))
                                                    {
                                                        // When XYFlag is false, the first variable goes on X
                                                        // and the calculated value on Y. When it is true,
                                                        // the axes are swapped. An XYCnt other than 0 or 1
                                                        // matches neither branch, so no point is added.
                                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                        }
                                                        else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Clearing before the break removes any points
                                                        // already added for this segment. With zero points,
                                                        // the labelling step after the loop is skipped for
                                                        // this series.
                                                        DynamicProcessChart.Series[seriesName].Points.Clear();
                                                        break;
                                                    }
                                                }
                                                // Mirror of the Increment check for falling
                                                // segments: the current value must be above the next
                                                // one.
                                                if (incrementOrDecrement == "Decrement")
                                                {
                                                    if (m + 1 <= noOfIterationsForSeriesAddition && Convert.ToDouble(CalculateSecondVariableMultiResp[m]) > Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]))
                                                    {
                                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                        }
                                                        else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.Clear();
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else if (m + 1 <= noOfIterationsForSeriesAddition && Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[m])) && !Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1])))
                                        {
                                            // Case where the line leaves the range: the current
                                            // value passes Inrange and the next does not. The
                                            // current point is added first, if it keeps the
                                            // segment's direction.
                                            if (incrementOrDecrement == "Increment")
                                            {
                                                // m == seriesCount is tested first, so the
                                                // comparison with m - 1 never reads an index before
                                                // the segment. For values 0.2 then 0.5 at an
                                                // Increment segment, 0.5 > 0.2 and the point is
                                                // kept.
                                                if (m == seriesCount || Convert.ToDouble(CalculateSecondVariableMultiResp[m]) > Convert.ToDouble(CalculateSecondVariableMultiResp[m - 1]))
                                                {
                                                    if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                    }
                                                    else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                    }
                                                }
                                                else
                                                {
                                                    // A point that goes against the classified direction
                                                    // discards the whole segment.
                                                    DynamicProcessChart.Series[seriesName].Points.Clear();
                                                    break;
                                                }
                                            }
                                            // Falling version: the current value must be below the
                                            // previous one, unless m is the segment's first index.
                                            if (incrementOrDecrement == "Decrement")
                                            {
                                                if (m == seriesCount || Convert.ToDouble(CalculateSecondVariableMultiResp[m]) < Convert.ToDouble(CalculateSecondVariableMultiResp[m - 1]))
                                                {
                                                    if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                    }
                                                    else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                    }
                                                }
                                                else
                                                {
                                                    DynamicProcessChart.Series[seriesName].Points.Clear();
                                                    break;
                                                }
                                            }
                                            // Unless the current value is exactly 1 or -1, the
                                            // next point (outside the Inrange test) is added as
                                            // well, so the drawn line runs past the last in-range
                                            // point.
                                            if (Math.Abs(Convert.ToDouble(CalculateSecondVariableMultiResp[m])) != 1)
                                            {
                                                if (incrementOrDecrement == "Increment")
                                                {
                                                    // The extra point is taken only if it continues the
                                                    // rise. Otherwise the series is emptied.
                                                    if (m + 1 <= noOfIterationsForSeriesAddition && Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]) > Convert.ToDouble(CalculateSecondVariableMultiResp[m]))
                                                    {
                                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                        {
                                                            // Uses index m + 1 for both coordinates, so this
                                                            // point belongs to the next step of the walk.
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m + 1]), Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]));
                                                        }
                                                        else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]), Convert.ToDouble(FirstVariableMultiResp[m + 1]));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.Clear();
                                                        break;
                                                    }
                                                }
                                                if (incrementOrDecrement == "Decrement")
                                                {
                                                    // Falling version of the extra point: the next value
                                                    // must be below the current one.
                                                    if (m + 1 <= noOfIterationsForSeriesAddition && Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]) < Convert.ToDouble(CalculateSecondVariableMultiResp[m]))
                                                    {
                                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m + 1]), Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]));
                                                        }
                                                        else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m + 1]), Convert.ToDouble(FirstVariableMultiResp[m + 1]));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.Clear();
                                                        break;
                                                    }
                                                }
                                            }
                                            // Once the line has left the range, the rest of the
                                            // segment is ignored even if later values pass Inrange
                                            // again.
                                            break;
                                        }
                                        else if (Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[m])))
                                        {
                                            // Case where the point stays inside: the current value
                                            // passes Inrange, and the two cases above did not
                                            // match.
                                            if (incrementOrDecrement == "Increment")
                                            {
                                                // Same direction rule as when leaving: the first
                                                // point of a segment is always accepted, and later
                                                // points must rise.
                                                if (m == seriesCount || Convert.ToDouble(CalculateSecondVariableMultiResp[m]) > Convert.ToDouble(CalculateSecondVariableMultiResp[m - 1]))
                                                {
                                                    if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                    }
                                                    else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                    }
                                                }
                                                else
                                                {
                                                    // A value that breaks the rise empties the series
                                                    // and ends this segment's walk.
                                                    DynamicProcessChart.Series[seriesName].Points.Clear();
                                                    break;
                                                }
                                            }
                                            if (incrementOrDecrement == "Decrement")
                                            {
                                                // Falling segments need each inside point to be
                                                // below the one before it.
                                                if (m == seriesCount || Convert.ToDouble(CalculateSecondVariableMultiResp[m]) < Convert.ToDouble(CalculateSecondVariableMultiResp[m - 1]))
                                                {
                                                    if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                    }
                                                    else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                    }
                                                }
                                                else
                                                {
                                                    DynamicProcessChart.Series[seriesName].Points.Clear();
                                                    break;
                                                }
                                            }
                                            // EqualCoordinate segments skip the direction check
                                            // and add every inside point.
                                            if (incrementOrDecrement == "EqualCoordinate")
                                            {
                                                // Before the segment's last index only the current
                                                // point is added. The last index may also get a
                                                // closing point.
                                                if (m != noOfIterationsForSeriesAddition)
                                                {
                                                    if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                    }
                                                    else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                    }
                                                }
                                                else
                                                {
                                                    // At the last index the point is added exactly as
                                                    // before the last index; the extra point below is
                                                    // then added after it.
                                                    if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(FirstVariableMultiResp[m]), Convert.ToDouble(CalculateSecondVariableMultiResp[m]));
                                                    }
                                                    else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                    {
                                                        DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m]), Convert.ToDouble(FirstVariableMultiResp[m]));
                                                    }
                                                    // If the last first-variable value is still below 1,
                                                    // an extra point is added at first-variable value 1,
                                                    // using the previous calculated value. This carries
                                                    // the line out to that edge of the plot.
                                                    if (Convert.ToDouble(FirstVariableMultiResp[m]) < 1)
                                                    {
                                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                                        {
                                                            // When XYFlag is false the closing point lies on x =
                                                            // 1. When it is true the coordinates are swapped and
                                                            // it lies on y = 1.
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(1, Convert.ToDouble(CalculateSecondVariableMultiResp[m - 1]));
                                                        }
                                                        else if ((XYFlag && XYCnt == 0) || (XYFlag && XYCnt == 1))
                                                        {
                                                            DynamicProcessChart.Series[seriesName].Points.AddXY(Convert.ToDouble(CalculateSecondVariableMultiResp[m - 1]), 1);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Only series that got at least one point are labelled, so
                        // ResponseArrayListMultiResp needs an entry at k - 1 only for contours
                        // that draw.
                        if (DynamicProcessChart.Series[seriesName].Points.Count >= 1)
                        {
                            // The label goes on the middle point: 5 points give index 2, and 4
                            // points also give index 2. The response is rounded to 4 decimals, so
                            // 0.123456 shows as 0.1235.
                            DynamicProcessChart.Series[seriesName].Points[DynamicProcessChart.Series[seriesName].Points.Count / 2].Label = Math.Round(Convert.ToDouble(ResponseArrayListMultiResp[k - 1]), 4).ToString();
                            // The tooltip shows the response text unrounded.
                            DynamicProcessChart.Series[seriesName].ToolTip = ResponseArrayListMultiResp[k - 1].ToString();
                            // AxisLabel runs once for each series that got points, with the same
                            // index and high/low lists every time.
                            AxisLabel(DynamicProcessChart, index1, index2, HightList, LowList);
                        }

                        // Moves to the next slice of the lists. With limitStartCount 2 the
                        // segments are 0..2, then 3..5, then 6..8. The indices move on even when a
                        // segment was skipped or cleared.
                        seriesCount = noOfIterationsForSeriesAddition + 1;
                        noOfIterationsForSeriesAddition = seriesCount + limitStartCount;
                    }
                }
            }
        }
        #endregion Draw Dynamic Lines

        #region Drawing Lsl,Nominal,Usl Lines
        /// <summary>
        /// This method draws Lsl,Nominal and Usl lines
        /// </summary>
        public void DrawLslNominalUsl(int rowIndex, Chart DynamicProcessChart, bool XYFlag, int XYCnt, ArrayList SpecificCalculateSecondVariable1, ArrayList SpecificFirstVariable1, ArrayList SpecificCalculateSecondVariable2, ArrayList SpecificFirstVariable2, ArrayList SpecificCalculatedNominal, ArrayList SpecificNominal, ArrayList LSLUSLNOMINAL)
        {
            // In this method the segment end is the list's count rather than a last index, and the
            // loops below use exclusive bounds.
            int noOfIterationsForSeriesAddition = 0;
            string incrementOrDecrement = "";
            // The same -1..1 axis limits as in DrawDynamicLines are set, so both kinds of line
            // share one coordinate frame.
            DynamicProcessChart.ChartAreas["Default"].AxisY.Maximum = 1;
            DynamicProcessChart.ChartAreas["Default"].AxisY.Minimum = -1;
            DynamicProcessChart.ChartAreas["Default"].AxisX.Maximum = 1;
            DynamicProcessChart.ChartAreas["Default"].AxisX.Minimum = -1;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalType = DateTimeIntervalType.Auto;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalOffset = 0;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalOffsetType = DateTimeIntervalType.Auto;
            DynamicProcessChart.ChartAreas["Default"].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            // One bold font object is shared by all three series.
            Font fnt = new Font("Microsoft Sans Serif", 8.5F, FontStyle.Bold);
            // All three series names use rowIndex, so they differ only in their prefix: for
            // rowIndex 4 they are "Old4", "New4" and "Nom4".
            int lsb = rowIndex;
            int nom = rowIndex;
            int upp = rowIndex;
            // The series are added before any points are computed, so all three exist even if some
            // stay empty.
            DynamicProcessChart.Series.Add("Old" + lsb);
            DynamicProcessChart.Series["Old" + lsb].Type = SeriesChartType.Line;
            DynamicProcessChart.Series.Add("New" + nom);
            DynamicProcessChart.Series["New" + nom].Type = SeriesChartType.Line;
            DynamicProcessChart.Series.Add("Nom" + upp);
            DynamicProcessChart.Series["Nom" + upp].Type = SeriesChartType.Line;
            // The list order fixes k: 0 is "Old", 1 is "New" and 2 is "Nom". The same k later
            // picks the label from LSLUSLNOMINAL and picks the colour.
            ArrayList seriesNameArray = new ArrayList();
            seriesNameArray.Clear();
            ArrayList dataPpointArrayCalculatedVariable = new ArrayList();
            dataPpointArrayCalculatedVariable.Clear();
            ArrayList dataPpointArrayVariable = new ArrayList();
            dataPpointArrayVariable.Clear();
            seriesNameArray.Add("Old" + lsb);
            seriesNameArray.Add("New" + nom);
            seriesNameArray.Add("Nom" + upp);
            // Each pass plots one whole pair of lists as a single segment into one series.
            for (int k = 0; k < seriesNameArray.Count; ++k)
            {
                string currentSeries = seriesNameArray[k].ToString();
                if (k == 0)
                {
                    // The lists cleared here are the local ones created above. The assignments
                    // that follow only point the locals at the caller's lists, which are then just
                    // read, not copied.
                    dataPpointArrayCalculatedVariable.Clear();
                    dataPpointArrayVariable.Clear();
                    dataPpointArrayCalculatedVariable = SpecificCalculateSecondVariable1;
                    dataPpointArrayVariable = SpecificFirstVariable1;
                }
                else if (k == 1)
                {
                    // Second pair of lists, drawn into the "New" series.
                    dataPpointArrayCalculatedVariable = SpecificCalculateSecondVariable2;
                    dataPpointArrayVariable = SpecificFirstVariable2;
                }
                else if (k == 2)
                {
                    // Nominal pair, drawn into the "Nom" series.
                    dataPpointArrayCalculatedVariable = SpecificCalculatedNominal;
                    dataPpointArrayVariable = SpecificNominal;
                }

                // The whole list is one segment, so an empty list skips the point loop and leaves
                // that series without points.
                noOfIterationsForSeriesAddition = dataPpointArrayCalculatedVariable.Count;
                // Passes the start index 0 and the count. DrawDynamicLines passes an inclusive end
                // index to its own classifier instead.
                incrementOrDecrement = IdentifyIncrement_Decrement_LSB_USB_NOM_Multipleresponse(0, noOfIterationsForSeriesAddition, dataPpointArrayCalculatedVariable);

                for (int m = 0; m < noOfIterationsForSeriesAddition; m++)
                {
                    // As in DrawDynamicLines, this test reads the first entry rather than m. A
                    // list whose first point has x above -1 and y strictly between -1 and 1 adds
                    // no points.
                    if (!(Convert.ToDouble(dataPpointArrayVariable[0]) > -1 && Convert.ToDouble(dataPpointArrayCalculatedVariable[0]) > -1 && Convert.ToDouble(dataPpointArrayCalculatedVariable[0]) < 1))
                    {
                        // Only the text "Infinity" is screened here; no -Infinity check is made in
                        // this method.
                        if (dataPpointArrayCalculatedVariable[m].ToString() != "Infinity")
                        {
                            // Case where the line enters the range, with an exclusive m + 1 bound
                            // so the lookahead stays inside the list.
                            if (m + 1 < noOfIterationsForSeriesAddition && Inrange(Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1])) && !Inrange(Convert.ToDouble(dataPpointArrayCalculatedVariable[m])))
                            {
                                // If the next value is exactly 1 or -1, nothing is added at m.
                                if (Math.Abs(Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1])) != 1)
                                {
                                    if (incrementOrDecrement == "Increment")
                                    {
                                        // Unlike DrawDynamicLines, a point against the classified
                                        // direction is simply skipped. The series keeps its
                                        // earlier points and the walk goes on.
                                        if (m + 1 < noOfIterationsForSeriesAddition && Convert.ToDouble(dataPpointArrayCalculatedVariable[m]) < Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]))
                                        {
                                            // The same axis assignment by XYFlag as above: when
                                            // XYCnt is neither 0 nor 1, no point is added.
                                            if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m]));
                                            }
                                            else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m]), Convert.ToDouble(dataPpointArrayVariable[m]));
                                            }
                                        }
                                    }
                                    if (incrementOrDecrement == "Decrement")
                                    {
                                        // A falling list adds the current point only when it is
                                        // above the next one.
                                        if (m + 1 < noOfIterationsForSeriesAddition && Convert.ToDouble(dataPpointArrayCalculatedVariable[m]) > Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]))
                                        {
                                            if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m]));
                                            }
                                            else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m]), Convert.ToDouble(dataPpointArrayVariable[m]));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (m + 1 < noOfIterationsForSeriesAddition && Inrange(Convert.ToDouble(dataPpointArrayCalculatedVariable[m])) && !Inrange(Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1])))
                            {
                                // Case where the line leaves the range: the current point is added
                                // if m is 0 or the value keeps the classified direction from the
                                // previous one.
                                if (incrementOrDecrement == "Increment")
                                {
                                    if (m == 0 || Convert.ToDouble(dataPpointArrayCalculatedVariable[m]) > Convert.ToDouble(dataPpointArrayCalculatedVariable[m - 1]))
                                    {
                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m]));
                                        }
                                        else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m]), Convert.ToDouble(dataPpointArrayVariable[m]));
                                        }
                                    }
                                }
                                if (incrementOrDecrement == "Decrement")
                                {
                                    // Falling version of the check against the previous value.
                                    if (m == 0 || Convert.ToDouble(dataPpointArrayCalculatedVariable[m]) < Convert.ToDouble(dataPpointArrayCalculatedVariable[m - 1]))
                                    {
                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m]));
                                        }
                                        else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m]), Convert.ToDouble(dataPpointArrayVariable[m]));
                                        }
                                    }
                                }
                                // Unless the current value is exactly 1 or -1, the following
                                // outside point is also added when it continues the direction.
                                if (Math.Abs(Convert.ToDouble(dataPpointArrayCalculatedVariable[m])) != 1)
                                {
                                    if (incrementOrDecrement == "Increment")
                                    {
                                        // A rising list needs the next value above the current one
                                        // before that outside point is added.
                                        if (m + 1 < noOfIterationsForSeriesAddition && Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]) > Convert.ToDouble(dataPpointArrayCalculatedVariable[m]))
                                        {
                                            if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m + 1]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]));
                                            }
                                            else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]), Convert.ToDouble(dataPpointArrayVariable[m + 1]));
                                            }
                                        }
                                    }
                                    if (incrementOrDecrement == "Decrement")
                                    {
                                        // A falling list needs the next value below the current
                                        // one.
                                        if (m + 1 < noOfIterationsForSeriesAddition && Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]) < Convert.ToDouble(dataPpointArrayCalculatedVariable[m]))
                                        {
                                            if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m + 1]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]));
                                            }
                                            else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                            {
                                                DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m + 1]), Convert.ToDouble(dataPpointArrayVariable[m + 1]));
                                            }
                                        }
                                    }
                                }
                                // The walk ends once the line leaves the range, so later values
                                // that pass Inrange again are not drawn.
                                break;
                            }
                            else if (Inrange(Convert.ToDouble(dataPpointArrayCalculatedVariable[m])))
                            {
                                // Case where the point stays inside: the point is added when m is
                                // 0 or the direction from the previous value holds; otherwise it
                                // is skipped.
                                if (incrementOrDecrement == "Increment")
                                {
                                    if (m == 0 || Convert.ToDouble(dataPpointArrayCalculatedVariable[m]) > Convert.ToDouble(dataPpointArrayCalculatedVariable[m - 1]))
                                    {
                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m]));
                                        }
                                        else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m]), Convert.ToDouble(dataPpointArrayVariable[m]));
                                        }
                                    }
                                }
                                if (incrementOrDecrement == "Decrement")
                                {
                                    // Falling version: each inside point must be below the
                                    // previous one.
                                    if (m == 0 || Convert.ToDouble(dataPpointArrayCalculatedVariable[m]) < Convert.ToDouble(dataPpointArrayCalculatedVariable[m - 1]))
                                    {
                                        if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m]));
                                        }
                                        else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                        {
                                            DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m]), Convert.ToDouble(dataPpointArrayVariable[m]));
                                        }
                                    }
                                }
                                // EqualCoordinate lists add every inside point without a direction
                                // check, and get no closing point at the edge.
                                if (incrementOrDecrement == "EqualCoordinate")
                                {
                                    if ((!XYFlag && XYCnt == 1) || (!XYFlag && XYCnt == 0))
                                    {
                                        DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayVariable[m]), Convert.ToDouble(dataPpointArrayCalculatedVariable[m]));
                                    }
                                    else if ((XYFlag && XYCnt == 1) || (XYFlag && XYCnt == 0))
                                    {
                                        DynamicProcessChart.Series[currentSeries].Points.AddXY(Convert.ToDouble(dataPpointArrayCalculatedVariable[m]), Convert.ToDouble(dataPpointArrayVariable[m]));
                                    }
                                }
                            }
                        }
                    }
                }

                // Labels are set only on series that got points, reading LSLUSLNOMINAL at index k.
                if (DynamicProcessChart.Series[currentSeries].Points.Count >= 1)
                {
                    // The middle point (Count / 2) gets the label text unchanged, with no
                    // rounding, unlike contour labels.
                    DynamicProcessChart.Series[currentSeries].Points[DynamicProcessChart.Series[currentSeries].Points.Count / 2].Label = LSLUSLNOMINAL[k].ToString();
                    DynamicProcessChart.Series[currentSeries].ToolTip = LSLUSLNOMINAL[k].ToString();
                }

                // Font, colour and width are applied to every one of the three series, including
                // ones left empty.
                DynamicProcessChart.Series[currentSeries].Font = fnt;
                // The first two series (k 0 and 1) are drawn orange and the nominal series (k 2)
                // green.
                if (k != 2)
                    DynamicProcessChart.Series[currentSeries].Color = Color.Orange;
                else
                    DynamicProcessChart.Series[currentSeries].Color = Color.Green;
                // A border width of 3 draws these lines thicker than the default.
                DynamicProcessChart.Series[currentSeries].BorderWidth = 3;                
            }
        }
        #endregion Drawing Lsl,Nominal,Usl Lines
    }
    #endregion Coefficient Calculation
}
