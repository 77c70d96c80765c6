/*
 * Adds one point series to a Dundas chart in which every point sits at the same Y value,
 * ColHeaderValue. Each point is marked with a green or red image by comparing its pass/fail entry
 * with two given strings, and entries with an empty pass/fail value are skipped. Nothing happens
 * unless the parameter string equals the Security_Parameter field. When initFlag is true and X
 * values exist, the X axis gets NiceNum custom labels over the sorted data range, and so does the
 * Y axis if YCoordinate has values. That block also sets up selection cursors with zoom off, the
 * title and the axis names. sortArraylist sorts in place, so the caller's X and Y lists come back
 * sorted.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NiceNumber;
using System.Drawing;
using Dundas.Charting.WinControl;

namespace NautilusDLL.SixStep_Qualification
{
	/// <summary>
	/// Draws the gate seal / hot runner study chart.
	/// </summary>
	public class GateSeal_HotRunner
	{
		/// <summary>
		/// Gate string compared with the parameter argument of both public methods; a mismatch
		/// skips all drawing or sorting.
		/// </summary>
		string Security_Parameter="cax1607";
		NiceNum nice= new NiceNum();
		
		public void drawGateSeal_HotRunner(ArrayList Xcoordinate,double ColHeaderValue,ArrayList YCoordinate,ArrayList PassFail,Chart chart_GateHotRunner,bool initFlag,string xAxisLable,string yAxisLabel,string chartTitle,string seriesName,string valTocmpare1,string valTocmpare2,string parameter)
		{
			
			if(parameter==Security_Parameter)
			{
				
				// The series is added without clearing earlier ones, so each call with a new
				// seriesName adds another row of points to the same chart.
				chart_GateHotRunner.Series.Add(seriesName);
				chart_GateHotRunner.Series[seriesName].Type=SeriesChartType.Point;
				chart_GateHotRunner.Series[seriesName].BorderWidth=2;
				chart_GateHotRunner.Series[seriesName].Color=Color.Red;
				chart_GateHotRunner.Series[seriesName].MarkerSize=10;


				// Index of the next point to be added. It falls behind inChart once an empty
				// pass/fail entry is skipped, and it is used to address the point just added.
				int pPointCounter=0;

				for(int inChart=0;inChart<Xcoordinate.Count;inChart++)
				{   
					// PassFail is indexed by X position, so it needs at least as many entries as
					// Xcoordinate.
					if(Convert.ToString(PassFail[inChart])!="") //check is not null
					{
						string status=PassFail[inChart].ToString();
						chart_GateHotRunner.Series[seriesName].Points.AddXY(Convert.ToDouble(Xcoordinate[inChart]),ColHeaderValue);
						// The tooltip joins the axis labels with this point's X value and the
						// shared Y value.
						chart_GateHotRunner.Series[seriesName].Points[pPointCounter].ToolTip=xAxisLable+Xcoordinate[inChart]+" ; "+yAxisLabel+ColHeaderValue.ToString();

						// A status matching neither string keeps the default marker. If both
						// comparison strings are equal, the red image wins because it is assigned
						// second.
						if(status==valTocmpare1)
							chart_GateHotRunner.Series[seriesName].Points[pPointCounter].MarkerImage=AppDomain.CurrentDomain.BaseDirectory+"green.png";

						if(status==valTocmpare2)
							chart_GateHotRunner.Series[seriesName].Points[pPointCounter].MarkerImage=AppDomain.CurrentDomain.BaseDirectory+"red.png";
						pPointCounter++;
					}
				}
				// Axis setup runs only when initFlag is true, so later calls that add further
				// series keep the scale built earlier.
				if(initFlag)
				{
					chart_GateHotRunner.ChartAreas["Default"].AxisX.IntervalType=DateTimeIntervalType.Auto;
					chart_GateHotRunner.ChartAreas["Default"].AxisX.IntervalOffset=0;
					chart_GateHotRunner.ChartAreas["Default"].AxisX.IntervalOffsetType=DateTimeIntervalType.Auto;
					chart_GateHotRunner.ChartAreas["Default"].AxisX.IntervalAutoMode=IntervalAutoMode.VariableCount ;
						
					ArrayList arrFROM= new ArrayList();
					ArrayList arrTO= new ArrayList();
							
					ArrayList ticksArr = new ArrayList();

					if(Xcoordinate.Count>0)
					{
						// Sorting happens after plotting, so it changes only the axis range, not
						// the points.
						Xcoordinate=sortArraylist(Xcoordinate,Security_Parameter);
						
						double maxNoOfShots = Convert.ToDouble(Xcoordinate[Xcoordinate.Count-1]);
						double minNoOfShots = Convert.ToDouble(Xcoordinate[0]);
							
						double maxXScale=0;
						double minXScale=0;

						// Widens a zero-width range: all X at 0 gives -1 to 1, and all X at 200
						// gives 180 to 220.
						if(maxNoOfShots==minNoOfShots)  //for plotting if only 1 point is plot
						{
							if(maxNoOfShots==0)
							{
								minXScale=minNoOfShots-1;
								maxXScale=maxNoOfShots+1;
							}
							else
							{
								maxXScale=(maxNoOfShots)+0.1*(maxNoOfShots);
								minXScale=(minNoOfShots)-0.1*(maxNoOfShots);
							}
						}
						else
						{
							maxXScale=maxNoOfShots;
							minXScale=minNoOfShots;
						}
						
						chart_GateHotRunner.ChartAreas["Default"].AxisX.CustomLabels.Clear();
							
						// Label i spans From[i] to To[i] and shows Ticks[i]; the axis then runs
						// from the first From to the last To.
						arrFROM=nice.From(minXScale,maxXScale,false,true,7);
						arrTO=nice.To(minXScale,maxXScale,false,true,7);
						arrFROM=nice.From(minXScale,maxXScale,false,true,7);
						arrTO=nice.To(minXScale,maxXScale,false,true,7);
						ticksArr=nice.Ticks(minXScale,maxXScale,false,true,7);
							
						for(int i=0;i<arrFROM.Count;i++)
							chart_GateHotRunner.ChartAreas["Default"].AxisX.CustomLabels.Add(Convert.ToDouble(arrFROM[i]),Convert.ToDouble(arrTO[i]),ticksArr[i].ToString(),0,LabelMark.None,GridTick.All);
							
						chart_GateHotRunner.ChartAreas["Default"].AxisX.Minimum=Convert.ToDouble(arrFROM[0]);
						chart_GateHotRunner.ChartAreas["Default"].AxisX.Maximum=Convert.ToDouble(arrTO[arrTO.Count-1]);
						
						// When YCoordinate is empty, the Y axis keeps its previous labels and
						// limits, since only this block rewrites them.
						if(YCoordinate.Count>0)
						{
							YCoordinate=sortArraylist(YCoordinate,Security_Parameter);

							maxNoOfShots = Convert.ToDouble(YCoordinate[YCoordinate.Count-1]);
							minNoOfShots = Convert.ToDouble(YCoordinate[0]);
							
							maxXScale=0;
							minXScale=0;

							// Same widening as for X; all Y at 5 gives 4.5 to 5.5.
							if(maxNoOfShots==minNoOfShots)  //for plotting if only 1 point is plot
							{
								if(maxNoOfShots==0)
								{
									minXScale=minNoOfShots-1;
									maxXScale=maxNoOfShots+1;
								}
								else
								{
									maxXScale=(maxNoOfShots)+0.1*(maxNoOfShots);
									minXScale=(minNoOfShots)-0.1*(maxNoOfShots);
								}
							}
							else
							{
								maxXScale=maxNoOfShots;
								minXScale=minNoOfShots;
							}
							chart_GateHotRunner.ChartAreas["Default"].AxisY.CustomLabels.Clear();
						
							arrFROM=nice.From(minXScale,maxXScale,false,true,7);
							arrTO=nice.To(minXScale,maxXScale,false,true,7);
							ticksArr=nice.Ticks(minXScale,maxXScale,false,true,7);
						
							for(int i=0;i<arrFROM.Count;i++)
								chart_GateHotRunner.ChartAreas["Default"].AxisY.CustomLabels.Add(Convert.ToDouble(arrFROM[i]),Convert.ToDouble(arrTO[i]),ticksArr[i].ToString(),0,LabelMark.None,GridTick.All);
						
							chart_GateHotRunner.ChartAreas["Default"].AxisY.Minimum=Convert.ToDouble(arrFROM[0]);
							chart_GateHotRunner.ChartAreas["Default"].AxisY.Maximum=Convert.ToDouble(arrTO[arrTO.Count-1]);
						}


						chart_GateHotRunner.ChartAreas["Default"].CursorX.SelectionColor=System.Drawing.Color.LightGreen;
						chart_GateHotRunner.ChartAreas["Default"].CursorY.SelectionColor=System.Drawing.Color.LightGreen;
						
						// Zoom is off while cursor selection is on for both axes, so the user can
						// highlight a region in light green without the axes rescaling.
						chart_GateHotRunner.ChartAreas["Default"].AxisX.View.Zoomable=false;
						chart_GateHotRunner.ChartAreas["Default"].CursorX.UserSelection=true;
						
						chart_GateHotRunner.ChartAreas["Default"].AxisY.View.Zoomable=false;
						chart_GateHotRunner.ChartAreas["Default"].CursorY.UserSelection=true;

						// Cleared first so that repeated initialising calls do not stack titles.
						chart_GateHotRunner.Titles.Clear();
						chart_GateHotRunner.Titles.Add(chartTitle);
						chart_GateHotRunner.ChartAreas["Default"].AxisX.Title=xAxisLable;
						chart_GateHotRunner.ChartAreas["Default"].AxisY.Title=yAxisLabel;
					}
					
				}
				
			}
			
		}
		/// <summary>
		/// Sorts dataset ascending in place by comparing every pair i&lt;j and exchanging
		/// out-of-order values through a sum and two differences, then returns the same instance.
		/// For 3, 1, 2 this gives 1, 3, 2 and then 1, 2, 3. A wrong parameter instead yields a new
		/// list holding only an error string.
		/// </summary>
		public ArrayList sortArraylist(ArrayList dataset,string parameter)
		{
			ArrayList arr = new ArrayList();
			
			if(parameter==Security_Parameter)
			{
				
				for(int i=0;i<dataset.Count;i++)
				{
					for (int j=i+1;j<dataset.Count;j++)
					{
						if(Convert.ToDouble(dataset[i])>Convert.ToDouble(dataset[j]))
						{
							dataset[i]=Convert.ToDouble(dataset[i])+Convert.ToDouble(dataset[j]);
							dataset[j]=Convert.ToDouble(dataset[i])-Convert.ToDouble(dataset[j]);
							dataset[i]=Convert.ToDouble(dataset[i])-Convert.ToDouble(dataset[j]);
						}
					}
				}

				arr= dataset;

			}
			else
				arr.Add("Invalid Parameter");

			return arr;
		}
	}
}
