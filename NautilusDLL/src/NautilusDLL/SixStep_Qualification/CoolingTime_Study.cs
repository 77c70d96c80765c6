/*
 * Plots one red line series of X/Y pairs on a Dundas chart and then fits both axes with custom
 * labels. drawCooling_TimeStudy does nothing unless its parameter string equals the
 * Security_Parameter field and both lists are non-empty and equally long. The points are added in
 * their original pairing first. After that, each list is sorted ascending by sortArraylist, and
 * only its smallest and largest values feed the NiceNum From, To and Ticks lists that set the
 * labels and limits. The sort reorders the caller's ArrayLists, so callers see them sorted after
 * the call.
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
	/// Draws the cooling time study chart.
	/// </summary>
	public class CoolingTime_Study
	{
		/// <summary>
		/// Gate string compared with the parameter argument of both public methods. Any other value
		/// makes drawCooling_TimeStudy return without drawing and makes sortArraylist return a
		/// one-element list holding an error string.
		/// </summary>
		string Security_Parameter="cax1607";
		/// <summary>
		/// Shared by both axes; its From, To and Ticks results are read as parallel lists indexed
		/// together.
		/// </summary>
		NiceNum nice= new NiceNum();
		
		public void drawCooling_TimeStudy(ArrayList Xcoordinate,ArrayList YCoordinate,Chart chart_CoolingTime,string xAxisLable,string yAxisLabel,string chartTitle,string parameter)
		{
			if(parameter==Security_Parameter)
			{
				
				// Unequal or empty lists leave the chart untouched, and this check also guarantees
				// that index 0 and Count-1 exist for the range logic below.
				if((Xcoordinate.Count==YCoordinate.Count)&&(Xcoordinate.Count!=0))
				{
					ArrayList arrFROM= new ArrayList();
					ArrayList arrTO= new ArrayList();
							
					ArrayList ticksArr= new ArrayList();

					chart_CoolingTime.Series.Clear();

					// Resets the limits left by an earlier call, since the end of this method
					// fixes both axes to explicit values.
					chart_CoolingTime.ChartAreas["Default"].AxisX.Minimum=Double.NaN;
					chart_CoolingTime.ChartAreas["Default"].AxisY.Minimum=Double.NaN;
					chart_CoolingTime.ChartAreas["Default"].AxisX.Maximum=Double.NaN;
					chart_CoolingTime.ChartAreas["Default"].AxisY.Maximum=Double.NaN;
						
					chart_CoolingTime.Series.Add("SCoolingTime");
					chart_CoolingTime.Series["SCoolingTime"].Type=SeriesChartType.Line;
					chart_CoolingTime.Series["SCoolingTime"].BorderWidth=2;
					chart_CoolingTime.Series["SCoolingTime"].Color=Color.Red;

					for(int i=0;i<Xcoordinate.Count;i++)
					{
						// Points are added before sorting, so the line joins them in the caller's
						// order and each X keeps its Y; the later sorts affect only the axis
						// ranges.
						chart_CoolingTime.Series["SCoolingTime"].Points.AddXY(Convert.ToDouble(Xcoordinate[i]),Convert.ToDouble(YCoordinate[i]));
					}
						
					//===============X-AXIS==========
					Xcoordinate=sortArraylist(Xcoordinate,Security_Parameter);
						
					double maxXScale=0;
					double minXScale=0;

					// After sorting, equal first and last values mean every X is the same, so the
					// zero-width range is widened. All X at 0 gives -1 to 1, and all X at 50 gives
					// 45 to 55, padding by 10 percent of the value.
					if(Convert.ToDouble(Xcoordinate[0])==Convert.ToDouble(Xcoordinate[Xcoordinate.Count-1]))//for plotting if only 1 point is plot
					{
						if(Convert.ToDouble(Xcoordinate[0])==0)
						{
							minXScale=Convert.ToDouble(Xcoordinate[0])-1;
							maxXScale=Convert.ToDouble(Xcoordinate[Xcoordinate.Count-1])+1;
						}
						else
						{
							maxXScale=(Convert.ToDouble(Xcoordinate[Xcoordinate.Count-1]))+0.1*(Convert.ToDouble(Xcoordinate[Xcoordinate.Count-1]));
							minXScale=(Convert.ToDouble(Xcoordinate[0]))-0.1*(Convert.ToDouble(Xcoordinate[Xcoordinate.Count-1]));
						}
					}
					else
					{
						maxXScale=Convert.ToDouble(Xcoordinate[Xcoordinate.Count-1]);
						minXScale=Convert.ToDouble(Xcoordinate[0]);
					}
						
						
							
						
					chart_CoolingTime.ChartAreas["Default"].AxisX.CustomLabels.Clear();
						
					// Label i spans From[i] to To[i] and shows Ticks[i]; the axis then runs from
					// the first From to the last To.
					arrFROM=nice.From(minXScale,maxXScale,false,true,7);
					arrTO=nice.To(minXScale,maxXScale,false,true,7);
					ticksArr=nice.Ticks(minXScale,maxXScale,false,true,7);
						
					for(int i=0;i<arrFROM.Count;i++)
						chart_CoolingTime.ChartAreas["Default"].AxisX.CustomLabels.Add(Convert.ToDouble(arrFROM[i]),Convert.ToDouble(arrTO[i]),ticksArr[i].ToString(),0,LabelMark.None,GridTick.All);
						
					chart_CoolingTime.ChartAreas["Default"].AxisX.Minimum=Convert.ToDouble(arrFROM[0]);
					chart_CoolingTime.ChartAreas["Default"].AxisX.Maximum=Convert.ToDouble(arrTO[arrTO.Count-1]);
						
					//===============Y-AXIS===========
					YCoordinate=sortArraylist(YCoordinate,Security_Parameter);
						
					maxXScale=0;
					minXScale=0;

					// Same widening as for X, reusing minXScale and maxXScale for the Y range; all
					// Y at 20 gives 18 to 22.
					if(Convert.ToDouble(YCoordinate[0])==Convert.ToDouble(YCoordinate[YCoordinate.Count-1]))//for plotting if only 1 point is plot
					{
						if(Convert.ToDouble(YCoordinate[0])==0)
						{
							minXScale=Convert.ToDouble(YCoordinate[0])-1;
							maxXScale=Convert.ToDouble(YCoordinate[YCoordinate.Count-1])+1;
						}
						else
						{
							maxXScale=(Convert.ToDouble(YCoordinate[YCoordinate.Count-1]))+0.1*(Convert.ToDouble(YCoordinate[YCoordinate.Count-1]));
							minXScale=(Convert.ToDouble(YCoordinate[0]))-0.1*(Convert.ToDouble(YCoordinate[YCoordinate.Count-1]));
						}
					}
					else
					{
						maxXScale=Convert.ToDouble(YCoordinate[YCoordinate.Count-1]);
						minXScale=Convert.ToDouble(YCoordinate[0]);
					}
						
					chart_CoolingTime.ChartAreas["Default"].AxisY.CustomLabels.Clear();
						
					arrFROM=nice.From(minXScale,maxXScale,false,true,7);
					arrTO=nice.To(minXScale,maxXScale,false,true,7);
					ticksArr=nice.Ticks(minXScale,maxXScale,false,true,7);
						
					for(int i=0;i<arrFROM.Count;i++)
						chart_CoolingTime.ChartAreas["Default"].AxisY.CustomLabels.Add(Convert.ToDouble(arrFROM[i]),Convert.ToDouble(arrTO[i]),ticksArr[i].ToString(),0,LabelMark.None,GridTick.All);
						
					chart_CoolingTime.ChartAreas["Default"].AxisY.Minimum=Convert.ToDouble(arrFROM[0]);
					chart_CoolingTime.ChartAreas["Default"].AxisY.Maximum=Convert.ToDouble(arrTO[arrTO.Count-1]);

					
					// Cleared first so that repeated calls do not stack titles.
					chart_CoolingTime.Titles.Clear();
					chart_CoolingTime.Titles.Add(chartTitle);
					chart_CoolingTime.ChartAreas["Default"].AxisX.Title=xAxisLable;
					chart_CoolingTime.ChartAreas["Default"].AxisY.Title=yAxisLabel;

				}

			}
		}
		/// <summary>
		/// Sorts dataset ascending in place by comparing every pair i&lt;j and exchanging
		/// out-of-order values, then returns the same list instance. Exchanges use a sum and two
		/// differences instead of a temporary, so swapped elements are stored back as doubles. For
		/// 3, 1, 2 the pass at i=0 gives 1, 3, 2, and the pass at i=1 gives 1, 2, 3.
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
			// With a wrong parameter the input list is left unchanged, and the result is a new
			// list that holds only an error string rather than numbers.
			return arr;
		}
		
	}
	
}
