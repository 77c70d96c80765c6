using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Histogram
{
    /// <summary>
    /// Draws a histogram on a Dundas chart and can add normal curves and limit and mean marker
    /// lines. Fields carry state between ShowChart, NormalCurve and drawVerticals, so one instance
    /// keeps its absent flags and heights from one call to the next.
    /// </summary>
    public class Histogram
    {

        private double dblMaxVal;
        private double dblMinVal;
        private int intMaxVal;
        private double dblMeanVal;

        private double LowerVal;
        private double UpperVal;
        public bool blnDrawNormal;
        public bool blnShowLimits;
        public string LSLLabelHist, USLLabelHist;

        //LSLLabelHist and USLLabelHist are used to Hold the Labels used to Draw vertical line for LSL and USL value in front of the histogram
        //theMAX and frqMax are used to find the height of the Vertical lines of the USL,LSL and MEAN
        //frqMax is used to store the Maximum value from the double Frequency Value passed
        //All the *Absent variables like dblClassMarkAbsent, LSLAbsent,USLAbsent,MeanAbsent are the Variables used to check whether the values passed to the Dll are NaN or not(i.e. incase of NAN we set the Respective Value to True
        private double theMAX, frqMax;
        /// <summary>
        /// ShowChart clears these flags at its start, so each call judges only its own arguments.
        /// </summary>
        private bool intFrequencyAbsent, dblClassMarkAbsent, dblLowerAbsent, dblUpperAbsent, LSLAbsent, USLAbsent, MeanAbsent, StDev_WAbsent, StDev_OAbsent;

        /// <summary>
        /// Set by ShowChart before NormalCurve runs. NormalCurve uses it as the count that scales
        /// each curve.
        /// </summary>
        private int totalpoints;


       
        //This function is used to Show the histogram based on the value which are passed from histogram Form

        //This Function returns the value 1 if the given values can not be plotted, else it returns 0
        //If Draw normal is true then we need to call the normalcurve function in order to draw the normal curve according to the given frequency and ClassMark values
        public  int ShowChart(Dundas.Charting.WinControl.Chart Chart1, double[] intFrequency, double[] dblClassMark, double LSL, double USL, double Mean, double StDev_W, double StDev_O,double clInt, bool ShowNormalCurve, bool ShowFirstCurve, bool ShowSecondCurve,string LSLLabel,string USLLabel)
        {
            int intArrayval=0;
            double binWidthToUse = 0;
            double[] LowerVal, UpperVal;

            try
            {
                intFrequencyAbsent = dblClassMarkAbsent = MeanAbsent = StDev_WAbsent = false;
                if (LSL != double.NaN)
                {
                    //If the USL and LSL values are not NaN then we set this Variable to False ELSE we set This to true only if the Values are NaN
                    LSLAbsent = false;
                }
                if (USL != double.NaN)
                {
                    USLAbsent = false;
                }
                // A NaN check is done by comparing strings, because NaN never equals itself under
                // == or !=.
                if (LSL.ToString() == (double.NaN).ToString())
                {
                    LSLAbsent = true;
                }
                if (USL.ToString() == (double.NaN).ToString())
                {
                    USLAbsent = true;
                }

                //Clear the entire series until the histogram is shown
                Chart1.Series.Clear();
                Chart1.Legends.Clear();

                //If Exception is thrown from try-catch then we take it that the intFrequency is empty
                //we set the flag intFrequencyAbsent to TRUE and stop
                try
                {
                    // Reading Length on a null array throws, and the catch below treats that as a
                    // missing frequency array and returns 1 at once.
                    if (Conversions.ToDouble(intFrequency.Length.ToString()) > 0)
                    {
                    }
                }
                catch (Exception ex)
                {
                    intFrequencyAbsent = true;
                    intArrayval = 1;
                    return intArrayval;
                }

                //If Exception is thrown from try-catch then we take it that the dblClassMark is empty
                //we set the flag dblClassMarkAbsent to TRUE for further checking
                //we set the intArrayval=1 for certain exceptions
                try
                {
                    // A null class mark array does not return here. It marks the class marks as
                    // absent, and counters 1..n are used in their place further down.
                    if (Conversions.ToDouble(dblClassMark.Length.ToString()) > 0)
                    {
                    }
                }
                catch (Exception ex)
                {
                    dblClassMarkAbsent = true;
                    intArrayval = 1;
                }

                //If the UBound value of DBLClassMark is 0 then we check whether its only value is NaN
                try
                {
                    // UBound throws for a null array. A single-element array whose only value is
                    // NaN also counts as absent.
                    if (Information.UBound(dblClassMark, 1) == 0)
                    {
                        if (dblClassMark[0].ToString() == (double.NaN).ToString())
                        {
                            dblClassMarkAbsent = true;
                            intArrayval = 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    dblClassMarkAbsent = true;
                    intArrayval = 1;
                }

                //We calculate the bin width determination logic here(Next Bin-CurrentBin)
                //We Assume that the Bin Difference is always Constant
                //If the 2nd bin is greater than the 1st then we get the Difference and we use this as the Equal width of histogram
                //If exception interrupts or error created inside the try-catch block then we set the binwidth as 1 and intArrayval=1
                try
                {

                    //If both are ok then we calculate the Difference in Bin width 
                    if (!dblClassMarkAbsent)
                    {
                        // At least two class marks are needed to measure a bin width. With fewer,
                        // the width falls back to 1 and the result is flagged.
                        if (Information.UBound(dblClassMark, 1) > 0)
                        {
                            if (dblClassMark[0].ToString() != (double.NaN).ToString() & dblClassMark[0].ToString() != "NaN" & dblClassMark[1].ToString() != (double.NaN).ToString() & dblClassMark[1].ToString() != "NaN")
                            {
                                if (dblClassMark[0] > dblClassMark[1])
                                {
                                    // When the marks descend, a width of 1 is used and the call is
                                    // not flagged.
                                    binWidthToUse = 1;
                                }
                                else if (dblClassMark[1] > dblClassMark[0])
                                {
                                    // The width is the gap between the first two class marks, and
                                    // every bin is taken to have that width. For example, marks
                                    // 10.5 and 11.0 give a width of 0.5.
                                    binWidthToUse = dblClassMark[1] - dblClassMark[0];
                                }
                                else
                                {
                                    binWidthToUse = 1;
                                    intArrayval = 1;
                                }
                            }
                            else
                            {
                                binWidthToUse = 1;
                                intArrayval = 1;
                            }
                        }
                        else
                        {
                            binWidthToUse = 1;
                            intArrayval = 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    binWidthToUse = 1;
                    intArrayval = 1;
                }


                //If the flag is not true then we use the dblClassMark values
                if (!dblClassMarkAbsent)
                {

                    //if not then we calculate the RIGHT AND LEFT POSITION OF  THE DOUBLE VALUES
                    if (binWidthToUse.ToString() != (double.NaN).ToString())
                    {
                        // Bin edges are the mark plus or minus half the width. For example, mark
                        // 10.5 with width 0.5 gives edges 10.25 and 10.75.
                        LowerVal = new double[Information.UBound(dblClassMark, 1) + 1];
                        UpperVal = new double[Information.UBound(dblClassMark, 1) + 1];

                        //we store the LowerRightPosition and UpperLeftposition of Each of the double value in to LoweVal and Upper value Arrays
                        for (int i = 0; i <= Information.UBound(dblClassMark, 1); i++)
                        {
                            if (dblClassMark[i].ToString() == (double.NaN).ToString())
                            {
                                intArrayval = 1;
                                return intArrayval;
                            }
                            
                            //MIDDLE POINT OF THE P.O.B - binwidth/2
                            LowerVal[i] = dblClassMark[i] - (binWidthToUse / 2);
                            UpperVal[i] = dblClassMark[i] + (binWidthToUse / 2);
                        }
                    }
                    else
                    {
                        intArrayval = 1;
                        return intArrayval;
                    }
                }

                else
                {   
                   // i.e. the Class Mark is absent
                    if (binWidthToUse.ToString() != (double.NaN).ToString())
                        {
                            
                            //we store the LowerRightPosition and UpperLeftposition of Each of the double frequencey value in to LoweVal and Upper value Arrays
                            LowerVal = new double[(Information.UBound(intFrequency, 1) + 1)];
                            UpperVal = new double[(Information.UBound(intFrequency, 1) + 1)];
                            // Without class marks, the 1-based bin index stands in for the x
                            // value, so bins plot at 1, 2, 3 and so on.
                            dblClassMark = new double[(Information.UBound(intFrequency, 1) + 1)];
                            binWidthToUse = 1;
                            for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                            {
                                if (intFrequency[i].ToString() == (double.NaN).ToString())
                                {
                                    intArrayval = 1;
                                    return intArrayval;
                                }

                                //MIDDLE POINT OF THE P.O.B - binwidth/2
                                LowerVal[i] = (i + 1) - (binWidthToUse / 2);
                                UpperVal[i] = (i + 1) + (binWidthToUse / 2);
                                //we write the counter also in place of class mark becuase the class mark is not available
                                dblClassMark[i] = i + 1;
                            }
                        }
                        else
                        {
                            intArrayval = 1;
                            return intArrayval;
                        }
                }
               
                //This section calculates totalpoints-the sum of all the values in the INTFREQUENCY ARRAY
                //and checks whether the arrays and the limits hold values
               
                if (!intFrequencyAbsent)
                {
                    totalpoints = 0;

                    //Add all the Frequency values(as given in there) to find total points  intFrequency
                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        // The running total is rounded after each addition. For example, 2.4 + 2.4
                        // gives round(2.4) = 2 and then round(4.4) = 4, so fractional counts are
                        // lost step by step.
                        totalpoints = (int)Math.Round(totalpoints + intFrequency[i]);
                    }

                    //The function dblCheckAvailability returns True if the array values are blank else it returns FALSE
                    intFrequencyAbsent=dblCheckavAilability(intFrequency, intFrequencyAbsent);

                    //The function dblCheckAvailability returns True if the array values are blank else it returns FALSE
                    dblClassMarkAbsent = dblCheckavAilability(dblClassMark, dblClassMarkAbsent);

                    //if the values are True i.e they are blank we returns a positive value else a zero
                    if (dblLowerAbsent)
                    {
                        intFrequencyAbsent = true;
                        intArrayval = 1;
                        return intArrayval;
                    }
                    else if (dblUpperAbsent)
                    {
                        intFrequencyAbsent = true;
                        intArrayval = 1;
                        return intArrayval;
                    }


                    //finds whether the limits, the Mean and the StDev values are absent
                    if (LSL.ToString()==null)
                    {
                        LSLAbsent = true;
                    }
                    if (USL.ToString()==null)
                    {
                        USLAbsent = true;
                    }
                    if (Mean.ToString()==null)
                    {
                        MeanAbsent = true;
                    }
                    if (StDev_W.ToString()==null)
                    {
                        StDev_WAbsent = true;
                    }
                    if (LSL.ToString()==double.NaN.ToString())
                	{
                	    LSLAbsent = true;
                	}
                    if (USL.ToString()==double.NaN.ToString())
                    {
                        USLAbsent = true;
                    }
                    if (Mean.ToString() == double.NaN.ToString())
                	{
                	    MeanAbsent = true;
                	}
                    if (StDev_W.ToString()==double.NaN.ToString())
                	{
                	    StDev_WAbsent = true;
                	}
                    
                }

                if (intFrequencyAbsent)
                {
                    intArrayval = 1;
                    return intArrayval;
                }     
                
                //Check whether the class mark array is empty or not ?
                if (dblClassMarkAbsent)
                {
                    intArrayval = 1;
                }     
                
                //Ensure that the lengthof both the arrays are Equal(incase they are equal then only we can plot the hisogram)
                //If the lengths of both arrays are not equal set intArrayval(flag to 1
                if(Information.UBound(intFrequency,1)!=Information.UBound(dblClassMark,1))//CHECK THE TWO ARRAY SIZE Before Proceedings
                {
                    intArrayval=1;
                    return intArrayval;
                }
                Chart1.Series.Clear();
                Chart1.Legends.Clear();
                // The series is removed and then added again so that adding "Histogram" never
                // clashes with a series of that name left by an earlier call.
                Chart1.Series.Remove("Histogram");
                Chart1.Series.Add("Histogram");

                int intCounter = 0;
                if (!intFrequencyAbsent)
                {
                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        if (intFrequency[i].ToString() == (double.NaN).ToString())
                        {
                            intArrayval = 1;
                            return intArrayval;
                        }
                    }
                }

                //Check the values in the any array of the Frequency are -ve if they are we convert the value in to positive

                if (!intFrequencyAbsent)
                {
                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        // Negative frequencies are flipped to their absolute value in the caller's
                        // array, so the caller sees the change.
                        if (intFrequency[i] < 0)
                        {
                            intFrequency[i] = intFrequency[i] * -1;
                        }

                        //We check each of the row If any of the row has zeros
                        //To Check that we use the counter intCounter
                        //if(intCounter>1) we confirm that not to draw the graph
                        //else we confirm that the graph is display able
                        if (Conversions.ToDouble(intFrequency[i].ToString()) == 0 | Conversions.ToDouble(dblClassMark[i].ToString()) == 0)
                        {
                            intCounter = 1;
                        }
                    }
                }

                if (intCounter > 1)
                {
                    intFrequencyAbsent = true;
                    intArrayval = 1;
                    return intArrayval;
                }

                //we Plot the Graph only if the frequency Values are not ABSENT -we draw histogram inside the loop and use the Index of Frequency's index
                if (!intFrequencyAbsent)
                {
                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        // Points are added in array order, so Points[i] below always refers to bin
                        // i.
                        Chart1.Series["Histogram"].Points.AddXY(dblClassMark[i], intFrequency[i]);//MAKE AS BAR CHART
                        Chart1.Series["Histogram"].Points[i].ToolTip = intFrequency[i].ToString();

                    }
                }
                
                //display in the form of Point and shape and try to adjust the size of the Bin/Bar thickness
                Chart1.Series["Histogram"].Type = Dundas.Charting.WinControl.SeriesChartType.Point;
                Chart1.Series["Histogram"].BorderWidth = 1;
                Chart1.Series["Histogram"]["PointWidth"] = "1";
                Chart1.Series["Histogram"].Color = Color.LightGreen;
                Chart1.Series["Histogram"].BorderColor = Color.Black;

                //If the LSL VALUE IS AVAILABLE THEN WE CHECK THAT LSL IS WITHIN THE LIMITS AND LSL IS GREATER THAN
                //ANY OF THE LEFT VALUE OF POINT ON THE INTERVAL AND LESS THAN THE NEXT LEFT POINT OF INTERVAL AND IF yes ,then USE THE GREEN COLOR ELSE USE THE RED COLOR
                if (!LSLAbsent)
                {

                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        //this is to make sure that we did not get any left POB which has NAN
                        if (LowerVal[i].ToString() != (double.NaN).ToString())
                        {
                            // Every bin whose lower edge lies below LSL is first made red. Only
                            // the bin that holds LSL between its own lower and upper edges
                            // is turned back to green.
                            if (LSL > LowerVal[i])
                            {
                                Chart1.Series["Histogram"].Points[i].Color = Color.Red;
                            }
                            if (LSL > LowerVal[i] & LSL < UpperVal[i])
                            {
                                Chart1.Series["Histogram"].Points[i].Color = Color.LightGreen;
                            }
                        }
                    }
                }

                if (!USLAbsent)
                {
                    //if the USL IS AVAILABLE THEN INSTEAD OF LSl value we check only with respect to the USL Value that is it is less than the RIGHTPOB(Any) or greater than
                    //the previous RIGHT POB then we use the color Green else we use the COlor Red
                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        if (UpperVal[i].ToString() != (double.NaN).ToString())
                        {
                            // This mirrors the LSL pass on the upper edges. It turns red every bin
                            // whose upper edge is above USL, then turns green the bin holding USL.
                            if (USL < UpperVal[i])
                            {
                                Chart1.Series["Histogram"].Points[i].Color = Color.Red;
                            }
                            // The i > 0 guard is needed because UpperVal[i - 1] is read.
                            if (i > 0 && USL < UpperVal[i] & USL > UpperVal[i - 1])
                            {
                                Chart1.Series["Histogram"].Points[i].Color = Color.LightGreen;
                            }
                        }
                    }
                }

                //If the LSL and the USL Values are available Then we check whether they have values in between the histogram range
                //If they us then we use the color as the Yellow in that range of points in the Histogram
                //Here we repeat the logic of LSL and USL

                if (!LSLAbsent)
                {

                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        //this is to make sure that we did not get any left POB which has NAN
                        if (LowerVal[i].ToString() != (double.NaN).ToString())
                        {
                            if (LSL >= LowerVal[i])
                            {
                            }
                            // With inclusive bounds, an LSL lying exactly on a shared edge makes
                            // two neighbouring bins yellow.
                            if (LSL >= LowerVal[i] & LSL <= UpperVal[i])
                            {
                                Chart1.Series["Histogram"].Points[i].Color = Color.Yellow;
                            }
                        }
                    }
                }

                if (!USLAbsent)
                {
                    for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                    {
                        if (UpperVal[i].ToString() != (double.NaN).ToString())
                        {
                            if (USL <= UpperVal[i])
                            {
                            }
                            if (i > 0 && USL <= UpperVal[i] & USL >= UpperVal[i - 1])
                            {
                                Chart1.Series["Histogram"].Points[i].Color = Color.Yellow;
                            }
                        }
                    }
                }
                
                //We Remove the MINOR and BOLD Lines
                 Chart1.ChartAreas["Default"].AxisX.MinorGrid.Enabled = false;
                 Chart1.ChartAreas["Default"].AxisX.MajorGrid.Enabled = false;
                 Chart1.ChartAreas["Default"].AxisY.MinorGrid.Enabled = false;
                 Chart1.ChartAreas["Default"].AxisY.MajorGrid.Enabled = false;
               
                //If the frequency array is empty the chart is cleared
                try
                {
                    if (Information.UBound(intFrequency, 1) == -1)
                    {
                        Chart1.ChartAreas.Clear();
                        Chart1.Series.Clear();
                        intArrayval = 1;
                        return intArrayval;
                    }
                }
                catch (Exception ex)
                {
                    intArrayval = 1;
                    return intArrayval;
                }

                //Labels are cleared for the ChartArea

                Chart1.ChartAreas["Default"].AxisX.CustomLabels.Clear();
                Chart1.Legends.Clear();

                //Moving and dragging the value of the histogram through the dragging the chart Area should be Disabled 
                Chart1.ChartAreas["Default"].CursorX.SelectionColor = Color.Empty;
                Chart1.ChartAreas["Default"].AxisX.View.Zoomable = false;

                // Cursor selection stays on while zooming is off, and the selection colour and
                // cursor line are made invisible.
                Chart1.ChartAreas["Default"].CursorX.UserEnabled = true;
                Chart1.ChartAreas["Default"].CursorX.UserSelection = true;

                //Used to Remove the Vertical line which appears when Side Dragging/Zooming is enabled
                Chart1.ChartAreas["Default"].CursorX.LineColor = Color.Empty;

                //We use the FindMin and FindMax function to find where the Hisogram starts and ends
                double XMIN, XMAX, MIN, MAX;

                //Get the Mimimum point of the LowerPosOfBin of Each row and maximum Point of the UpperPOsOfBin For Each row
                
                MIN = FindMin(LowerVal);
                MAX = FindMax(UpperVal);

                //WE use the MIN and Max of the above calculated to determin the Distance between the LSL and MIN(of PosOf Bin) and 
                //We use the MAX value of The MAX of POsOfBin and USL to determine the Max Values to plot the Histogram 
               
                if (LSL < MIN)
                {
                    XMIN = LSL;
                }
                else
                {
                    XMIN = MIN;
                }
                if (USL > MAX)
                {
                    XMAX = USL;
                }
                else
                {
                    XMAX = MAX;
                }

                //we use the logic OF (XMIN-0.1(XMAX-XMIN)) and (XMAX+0.1(XMAX-XMIN)) for the X axis range
                Chart1.ChartAreas["Default"].AxisX.Minimum = XMIN - .1 * (XMAX - XMIN);
                Chart1.ChartAreas["Default"].AxisX.Maximum = XMAX + .1 * (XMAX - XMIN); 

                //The Normal Curve Must be drawn only if the mean and stDev are not equal to NaN
                if ((Mean.ToString() != (double.NaN).ToString()) & StDev_W.ToString() != (double.NaN).ToString())
                {
                    if (ShowNormalCurve)
                    {
                        // theMAX is set to -1 so that the height in drawVerticals, 1.05 * theMAX,
                        // is negative. That leaves frqMax as the line height whenever the highest
                        // frequency is positive.
                        theMAX = -1;
                        //CALL TO CREATE THE BELL CURVE-THE FIRST ARGUMENT-CHART-MEAN-STDEV
                       NormalCurve(Chart1, Mean, StDev_W, StDev_O, clInt, ShowFirstCurve, ShowSecondCurve);
                       //We use the maximum frequency in order TO DRAW THE VERTICAL LINES of USL,LSL and Mean
                        frqMax = FindMax(intFrequency) + FindMax(intFrequency) / 20;
                        // The labels are stored in fields before drawVerticals because
                        // drawVerticals reads them from there.
                        LSLLabelHist = LSLLabel;
                        USLLabelHist = USLLabel;
                        drawVerticals(Chart1, USL, LSL, Mean);
                    }
                }

                frqMax = FindMax(intFrequency) + FindMax(intFrequency) / 20;
                int writenCounter = 0;
                // Only the first and last bins receive labels. For the bins in between,
                // writenCounter still points at label 0, so the tick mark is just set on it again.
                for (int i = 0; i <= Information.UBound(intFrequency, 1); i++)
                {
                    //we plot the CUSTOMLABLES of the first and the last bin
                    if (i == 0)
                    {
                        string firstLabel = Strings.Format(dblClassMark[i], "0.0000");
                        var axisFirst = Chart1.ChartAreas["Default"].AxisX;
                        writenCounter = axisFirst.CustomLabels.Add(LowerVal[i], UpperVal[i], firstLabel);
                    }
                    if (i == Information.UBound(intFrequency, 1))
                    {
                        string lastLabel = Strings.Format(dblClassMark[i], "0.0000");
                        var axisLast = Chart1.ChartAreas["Default"].AxisX;
                        writenCounter = axisLast.CustomLabels.Add(LowerVal[i], UpperVal[i], lastLabel);
                    }
                    Chart1.ChartAreas["Default"].AxisX.CustomLabels[writenCounter].GridTick = Dundas.Charting.WinControl.GridTick.TickMark;
                }
                string y = Strings.Format(Mean, "0.0000");
                var axisMean = Chart1.ChartAreas["Default"].AxisX;
                // The mean label spans one bin width centred on the mean. For example, mean 10
                // with width 0.5 spans 9.75 to 10.25.
                int writenMeanCounter = axisMean.CustomLabels.Add(Mean - binWidthToUse / 2, Mean + binWidthToUse / 2, y);
                axisMean.CustomLabels[writenMeanCounter].GridTick = Dundas.Charting.WinControl.GridTick.TickMark;
                Chart1.ChartAreas["Default"].AxisX.LabelStyle.FontAngle = -30;
            }
            catch (Exception ex)
            {
                
                // Any exception is shown in a message box, and the method then returns whatever
                // flag value it had reached, not always 1.
                Interaction.MsgBox(ex.Message + "\r\n" + Information.Err().Number + " " + Information.Err().Description, MsgBoxStyle.Critical, "Error");
                Information.Err().Clear();
            }

            return intArrayval;
        }

        /// <summary>
        /// Draws the USL and LSL points in one series and the mean point in another, all at the
        /// same height, and widens the x axis when a limit lies outside it.
        /// </summary>
        private void drawVerticals(Dundas.Charting.WinControl.Chart Chart1, double USL, double LSL, double Mean)
        {
            double pntCount = 0;
            double height = 1.05 * theMAX;
            if (frqMax > height)
            {
                height = frqMax;
            }

            // The series are removed before being added so that repeated calls do not add series
            // with duplicate names.
            Chart1.Series.Remove("USLLSL");
            Chart1.Series.Remove("MeanSeries");
            Chart1.Series.Add("USLLSL");
            Chart1.Series.Add("MeanSeries");

            //If the Data which is not Absent the line is drawn

            if (!USLAbsent)
            {

                Chart1.Series["USLLSL"].Points.AddXY(USL, height);
                // pntCount follows the index of the last added point, because the USL point may be
                // missing and the LSL point then becomes point 0.
                Chart1.Series["USLLSL"].Points[((int)Math.Round(pntCount))].Label = USLLabelHist;
                Chart1.Series["USLLSL"].Points[((int)Math.Round(pntCount))].ToolTip = Conversions.ToString(USL);
                
                pntCount++;

                //CHECKS to MAKE SURE THAT THE USL IS INSIDE THE X AXIS
                if (USL > Chart1.ChartAreas[0].AxisX.Maximum)
                {
                    //ADDITIVE
                    Chart1.ChartAreas[0].AxisX.Maximum = USL + ((Chart1.ChartAreas[0].AxisX.Maximum - Chart1.ChartAreas[0].AxisX.Minimum) / 20);
                }
            }

            //DRAWING FOR THE LSL
            if (!LSLAbsent)
            {

                Chart1.Series["USLLSL"].Points.AddXY(LSL, height);
                Chart1.Series["USLLSL"].Points[((int)Math.Round(pntCount))].Label = LSLLabelHist;
                Chart1.Series["USLLSL"].Points[((int)Math.Round(pntCount))].ToolTip = Conversions.ToString(LSL);
                
                pntCount++;

                if (LSL < Chart1.ChartAreas[0].AxisX.Minimum)
                {
                    //SUBTRACTIVE
                    Chart1.ChartAreas[0].AxisX.Minimum = LSL - ((Chart1.ChartAreas[0].AxisX.Maximum - Chart1.ChartAreas[0].AxisX.Minimum) / 20);
                }
            }
            //DRAWING FOR THE MEAN
            if (!MeanAbsent)
            {

                if (Mean.ToString() != (double.NaN).ToString())
                {

                    Chart1.Series["MeanSeries"].Points.AddXY(Mean, height);
                    Chart1.Series["MeanSeries"].Points[0].Label = "";
                    Chart1.Series["MeanSeries"].Points[0].ToolTip = Conversions.ToString(Mean);
                }
            }
            
            //Series color has to be set as black color
            Chart1.Series["USLLSL"].Type = Dundas.Charting.WinControl.SeriesChartType.Spline;
            Chart1.Series["USLLSL"].Color = Color.Black;
            Chart1.Series["MeanSeries"].Type = Dundas.Charting.WinControl.SeriesChartType.Spline;
            Chart1.Series["MeanSeries"].Color = Color.Gray;
            Chart1.Series["MeanSeries"].BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
        }
        
        //This function checks whether the array of values which are passed is missing, empty or the values are 'Nan'
        //IF so then we return True
        //If NOT we return the passed flag
        
        private bool dblCheckavAilability(double[] xvalues, bool xvaluesAbsent)
        {
            try
            {
                Information.UBound(xvalues, 1);
            }
            catch (Exception ex)
            {
                return true;
            }
            if (Information.UBound(xvalues, 1) == -1)
            {
                xvaluesAbsent = true;
            }
            if (!xvaluesAbsent)
            {
                double[] xcompare = new double[Information.UBound(xvalues, 1) + 1];
                int counter = 0;
                // The loops stop at UBound - 1, so the last element is never examined. The test
                // counter == UBound therefore means every element before the last matched.
                for (int i = 0; i <= Information.UBound(xvalues, 1) - 1; i++)
                {
                    // xcompare is freshly allocated, so every entry is 0.0, and this counts zeros.
                    if (xvalues[i] == xcompare[i])
                    {
                        counter=counter+ 1;
                    }
                }
                if (counter == Information.UBound(xvalues, 1) && (xvalues[0].ToString() == "NaN"))
                {
                    xvaluesAbsent = true;
                }
                counter = 0;
                for (int i = 0; i <= Information.UBound(xvalues, 1) - 1; i++)
                {
                    if ((xvalues[i]).ToString() == (double.NaN).ToString())
                    {
                        counter=counter+1;
                    }
                }
                if (counter == Information.UBound(xvalues, 1) && (xvalues[0].ToString() == "NaN"))
                {
                    xvaluesAbsent = true;
                }
            }
           return xvaluesAbsent;
        }
 
        //TO FIND THE MAX AND MIN VALUES OF THE ARRY ELEMENTS
        //FindMin FIRST ARRANGES THE ARRAY IN ASCENDING ORDER USING THE "Array.Sort" function
        
        private double FindMin(double[] XArray)
        {
            // The caller's array is sorted in place. It stays sorted after the call returns.
            Array.Sort(XArray);
            // An empty array returns double.MaxValue. FindMax returns double.MinValue for an empty
            // array in the same way.
            double min = double.MaxValue;

            for (int i = 0; i <= Information.UBound(XArray, 1); i++)
            {
                if ((XArray[i]) < (min))
                {
                    min = XArray[i];
                }
            }
            return min;
        }

        private double FindMax(double[] XArray)
        {
            double max = double.MinValue;

            for (int i = 0; i <= Information.UBound(XArray, 1); i++)
            {
                if ((XArray[i]) > (max))
                {
                    max = XArray[i];

                }
            }
            return max;
        }

        /// <summary>
        /// Plots up to two normal curves over Mean1 ± 3 standard deviations, scaled to counts, and
        /// only ever widens the chart axes to fit them.
        /// </summary>
        private void NormalCurve(Dundas.Charting.WinControl.Chart chart1,double Mean1, double StDev_W, double StDev_O, double clInt, bool ShowFirstCurve, bool ShowSecondCurve)
        {
            double xStart;
            double xEnd;
            double StDev;
            double x;
            double XInt;
            double xMax = double.MinValue;
            double xMin = double.MaxValue;
            double yMax = 0;
            double yMin = 0;
            double[] x_Values;
            double[] y_Values;
            long nPts;
            Information.Err().Clear();
            try
            {
                // There are 101 slots, but only indexes 0 to 99 are filled and only 1 to 99 are
                // plotted, so the point at exactly mean - 3 sigma is left off.
                x_Values = new double[101];
                y_Values = new double[101];
                nPts = totalpoints;

                if (ShowFirstCurve)
                {
                    StDev = StDev_W;
                    if (StDev_W.ToString() == (double.NaN).ToString())
                    {

                        // A NaN first deviation returns before the second curve is drawn, even
                        // when ShowSecondCurve is true.
                        return ;
                    }
                    
                    //--------------------

                    x = StDev;

                    // The range is the mean ± 3 sigma in 100 steps. For example, mean 10 and sigma
                    // 2 give 4 to 16 with a step of 0.12.
                    xStart = Mean1 - 3 * x;
                    xEnd = Mean1 + 3 * x;
                    XInt = (xEnd - xStart) / 100;

                    yMax = 0;
                    yMin = 0;
                    xMin = xStart;
                    xMax = xStart;

                    //Histogram
                    //--------------------
                    for (int i = 0; i <= 99; i++)
                    {//To plot the graph start from 0 to 100 to get 100 values and when we plot the curve we use from 1 to 99

                        //Calculate the x value
                        x_Values[i] = xStart + (XInt * i);

                        //Find the histograms Displaying Ranges -Resize our x and y axis elements

                        if (x_Values[i] < xMin)
                        {
                            xMin = x_Values[i];
                        }
                        if (x_Values[i] > xMax)
                        {
                            xMax = x_Values[i];
                        }

                        y_Values[i] = calcNorm(x_Values[i], Mean1, StDev, clInt, nPts);

                        if (y_Values[i] < yMin)
                        {
                            yMin = y_Values[i];
                        }
                        if (y_Values[i] > yMax)
                        {
                            yMax = y_Values[i];
                        }
                    }
                    // The series name contains the deviation value. Adding a second series whose
                    // name matches one already in the chart throws, and the catch below reports
                    // it.
                    chart1.Series.Add("Normal1" + Conversions.ToString(StDev_W));
                    chart1.Series["Normal1" + Conversions.ToString(StDev_W)].Type = Dundas.Charting.WinControl.SeriesChartType.Line;
                    for (int i = 1; i <= 99; i++)
                    {
                        chart1.Series["Normal1" + Conversions.ToString(StDev_W)].Points.AddXY(x_Values[i], y_Values[i]);
                    }
                    chart1.Series["Normal1" + Conversions.ToString(StDev_W)].Color = Color.Blue;
                    chart1.Series["Normal1" + Conversions.ToString(StDev_W)].BorderWidth = 1;
                    chart1.Series["Normal1" + Conversions.ToString(StDev_W)].BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
                    //Bell Plot STOP
                    //--------------------
                }
                if (ShowSecondCurve)
                {
                    StDev = StDev_O;
                    x = StDev;
                    if (StDev_O.ToString() != (double.NaN).ToString())
                    {
                        xStart = Mean1 - 3 * x;
                        xEnd = Mean1 + 3 * x;
                    }
                    else
                    {
                        // A NaN second deviation collapses the range to the mean, so every x is
                        // Mean1.
                        xStart = Mean1;
                        xEnd = Mean1;
                    }
                    XInt = (xEnd - xStart) / 100;

                    //Histogram
                    //--------------------
                    for (int i = 0; i <= 99; i++)
                    {//To plot the graph start from 0 to 100 to get 100 values and when we plot the curve we use from 1 to 99

                        //Calculate the x value
                        x_Values[i] = xStart + (XInt * i);

                        //Find the histograms Displaying Ranges -Resize our x and y axis elements

                        if (x_Values[i] < xMin)
                        {
                            xMin = x_Values[i];
                        }
                        if (x_Values[i] > xMax)
                        {
                            xMax = x_Values[i];
                        }

                        // This uses the shared buffers, so the first curve's values are
                        // overwritten. The series for the first curve has already been filled by
                        // now.
                        y_Values[i] = calcNorm(x_Values[i], Mean1, StDev, clInt, nPts);

                        if (y_Values[i] < yMin)
                        {
                            yMin = y_Values[i];
                        }
                        if (y_Values[i] > yMax)
                        {
                            yMax = y_Values[i];
                        }
                       
                    }
                    chart1.Series.Add("Normal2" + Conversions.ToString(StDev_O));
                    chart1.Series["Normal2" + Conversions.ToString(StDev_O)].Type = Dundas.Charting.WinControl.SeriesChartType.Line;
                    for (int i = 1; i <= 99; i++)
                    {
                        chart1.Series["Normal2" + Conversions.ToString(StDev_O)].Points.AddXY(x_Values[i], y_Values[i]);
                    }
                    chart1.Series["Normal2" + Conversions.ToString(StDev_O)].Color = Color.Red;
                    chart1.Series["Normal2" + Conversions.ToString(StDev_O)].BorderWidth = 1;
                    chart1.Series["Normal2" + Conversions.ToString(StDev_O)].BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
                    //Bell Plot STOP
                    //--------------------
                }
                //keeping left and bottom graph aliagment
                if (xMin < chart1.ChartAreas[0].AxisX.Minimum)
                {
                    chart1.ChartAreas[0].AxisX.Minimum = xMin;
                }
                if (xMax > chart1.ChartAreas[0].AxisX.Maximum)
                {
                    chart1.ChartAreas[0].AxisX.Maximum = xMax;
                }
                if (yMin < chart1.ChartAreas[0].AxisY.Minimum)
                {
                    chart1.ChartAreas[0].AxisY.Minimum = yMin;
                }
                if (yMax > chart1.ChartAreas[0].AxisY.Maximum)
                {
                    chart1.ChartAreas[0].AxisY.Maximum = yMax;
                }
                //--------------------
            }
            catch (Exception ex)
            {
                Interaction.MsgBox((Information.Err().Number) + " " + Information.Err().Description, MsgBoxStyle.Critical, "Error");
                Information.Err().Clear();
            }
        }
        /// <summary>
        /// Normal density scaled by clInt * nPts. For example, x = Mean, sigma = 1, clInt = 0.5 and
        /// nPts = 100 give exp(0) = 1, a divisor of sqrt(6.2857) ≈ 2.507, and a result of about
        /// 19.94.
        /// </summary>
        public double calcNorm(double x,double Mean, double sigma, double clInt, long nPts)
        {
            // A sigma of 0 makes this a division by zero, which gives NaN or infinity and no
            // exception.
            double y = -1 * (Math.Pow((x - Mean), 2))/(2 * Math.Pow(sigma, 2));
            double val = (Math.Exp(y));
            double div = sigma * Math.Sqrt(6.285714285714286);
            return clInt * nPts * (val / div);
        }
        //to set the image in the disk
        public void SaveImageToDisk(Dundas.Charting.WinControl.Chart Chart1)
        {
            SaveFileDialog op = new SaveFileDialog();
            op.Filter = "Bitmap (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|EMF (*.emf)|*.emf|PNG (*.png)|*.png|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
            // FilterIndex is 1-based, so 2 selects JPEG as the default.
            op.FilterIndex = 2;
            op.RestoreDirectory = true;
            if (op.ShowDialog() == DialogResult.OK)
            {
                Dundas.Charting.WinControl.ChartImageFormat type;
                // EndsWith is case-sensitive here, so a name ending in ".JPG" falls through to the
                // unsupported-format message.
                if (op.FileName.EndsWith("bmp"))
                {
                    type = Dundas.Charting.WinControl.ChartImageFormat.Bmp;
                }
                else if (op.FileName.EndsWith("jpg"))
                {
                    type = Dundas.Charting.WinControl.ChartImageFormat.Jpeg;
                }
                else if (op.FileName.EndsWith("emf"))
                {
                    type = Dundas.Charting.WinControl.ChartImageFormat.Emf;
                }
                else if (op.FileName.EndsWith("gif"))
                {
                    type = Dundas.Charting.WinControl.ChartImageFormat.Gif;
                }
                else if (op.FileName.EndsWith("png"))
                {
                    type = Dundas.Charting.WinControl.ChartImageFormat.Png;
                }
                else if (op.FileName.EndsWith("tif"))
                {
                    type = Dundas.Charting.WinControl.ChartImageFormat.Tiff;
                }
                else
                {
                    Interaction.MsgBox("This file format is not supported.", MsgBoxStyle.Information, "Error");
                    return;
                }
                //SAVE IMAGE INTO A SPECIFIED FILE PATH
                Chart1.SaveAsImage(op.FileName, type);
            }
        }
        //For copying the chart into memory
        public void CopyChart(Dundas.Charting.WinControl.Chart Chart1)
        {
            Bitmap b;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The chart is rendered to a bitmap in memory, and that bitmap is placed on the
            // clipboard.
            Chart1.SaveAsImage(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            b = new Bitmap(ms);
            Clipboard.SetDataObject(b);
        }

    }
}
