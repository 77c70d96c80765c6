//*************************************************************************************
// NAME			: COEFFICIENTCALCULATION.CS
// DESCRIPTION	: This module uses for Coefficient Calcuation. It fill the Factorial 
//                DOE table. It evaluates coefficients Xo to X6. It checks wheather there is
//                any Entry is missing or not. If it is entry is made it does Factorial DOE 
//                table filling.
//*************************************************************************************
using System;
using System.Collections;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using NiceNumber;
using System.Drawing;

namespace NautilusDLL.Doe
{
	//****************************************************************
	// NAME		: CoefficientCalculation
	// DESCRIPTION	: Does Calculation associated with DOE Coefficients
	//****************************************************************
	public partial class CoefficientCalculation
	{
		/// <summary>
		/// Computes summary values for a two-level design-of-experiments analysis and draws two
		/// Dundas charts from them. Every method does its work only when the parameter argument
		/// equals Security_Parameter. Otherwise YdubleBar returns 0, the drawing methods leave the
		/// chart untouched, and calPredictionEqnFactorValue returns a one-item list holding a
		/// message string. YdubleBar returns the plain mean of the values in dataSet, or 0 for an
		/// empty list. DrawTornado_Chart ranks effects by size as horizontal bars.
		/// DrawProcess_Chart plots per-run samples and run averages against nominal and tolerance
		/// lines. calPredictionEqnFactorValue returns the midpoint of each factor's high/low pair.
		/// </summary>
		public double YdubleBar(ArrayList dataSet, string parameter)
		{
			double ydbl=0;
			if(parameter == Security_Parameter && dataSet.Count>0)
			{
				for(int Cnt = 0; Cnt < dataSet.Count; Cnt++)
					ydbl = ydbl + Convert.ToDouble(dataSet[Cnt]);
				ydbl = ydbl / dataSet.Count;
			}
			return ydbl;
		}

		/// <summary>
		/// Fills ParetoChart with one stacked bar per effect in SortedArray, ordered by absolute
		/// size and labelled with factor letters or letter pairs. SortedArray is changed in place:
		/// values are doubled and reordered, so the caller sees both changes. Series, titles,
		/// custom legend items, axis labels and strip lines are cleared first, so repeated calls
		/// redraw rather than accumulate.
		/// </summary>
		public void DrawTornado_Chart(ArrayList SortedArray, ArrayList FactorsName,int factorCnt, Chart ParetoChart, string chartTitle, string parameter)
		{
			if(parameter == Security_Parameter && SortedArray.Count>0)
			{
				ParetoChart.Series.Clear();
				ParetoChart.Titles.Clear();
				ParetoChart.Legends["LabelSeries"].CustomItems.Clear();
				ParetoChart.Titles.Add(chartTitle);

				for(int Cnt = 0; Cnt < SortedArray.Count; Cnt++)
					SortedArray[Cnt] = Convert.ToDouble(SortedArray[Cnt])*2;

				ArrayList fromValue=new ArrayList();
				ArrayList toValue=new ArrayList();
				ArrayList tickValues=new ArrayList(); 

				ArrayList VarName = new ArrayList();
				VarName = new ArrayList(SortedArray);
				// The sorted copy is used only to find the range. The first and last entries
				// returned by sortArraylist are taken as minimum and maximum, while SortedArray
				// keeps its own order here.
				VarName = sortArraylist(VarName, Security_Parameter);
				
				double max=0;
				double min=0;
				min = Convert.ToDouble(VarName[0]);
				max = Convert.ToDouble(VarName[VarName.Count-1]);
				ArrayList tickName = new ArrayList();

				ParetoChart.Series.Add("Variations");
				ParetoChart.Series["Variations"].Type =  SeriesChartType.StackedBar;
				ParetoChart.Series["Variations"].Color = Color.Blue;
				ParetoChart.ChartAreas["Default"].AxisX.CustomLabels.Clear();

				double low = 0;
				double high = 0 ;

				// Widens the range by 20% of each end's magnitude in the outward direction. With
				// max 10 and min -5, high is 12 and low is -6. With max -10, high is -8. A
				// zero-width range is first opened to one unit.
				if(max == min)
					max = min +1;
				if(max < 0)
					high = System.Math.Round(max -(max*0.2),5);
				else
					high = System.Math.Round(max + (max*0.2),5);

				if(min < 0)
					low = System.Math.Round(min + (min*0.2),5);
				else
					low = System.Math.Round(min - (min*0.2),5);

				ParetoChart.ChartAreas ["Default"].AxisY.CustomLabels.Clear();

				// The three lists from nice are read in parallel below. Each index gives one
				// Y-axis label span and its text, and the first From and last To become the axis
				// bounds.
				fromValue = nice.From(low,high, false, true,5);
				toValue = nice.To(low, high, false, true,5);
				tickValues = nice.Ticks(low, high, false, true,5);
				
				string[] factorName={"A","B","C","D","E","F"};

				// Adds one legend item per factor, pairing each letter with the matching entry of
				// FactorsName. FactorsName must therefore hold at least factorCnt entries, and
				// factorCnt may not exceed the six letters.
				for(int i=0;i<factorCnt;i++)
				{
					tickName.Add(factorName[i]);					
					LegendItem item = new LegendItem();
					item.Name = factorName[i]+" = "+(FactorsName[i]).ToString();
					item.Style = LegendImageStyle.Marker;
					item.MarkerSize = 10;
					item.MarkerStyle = MarkerStyle.Square;
					item.MarkerColor = Color.Blue;
					ParetoChart.Legends["LabelSeries"].CustomItems.Add(item);				
				}
				ParetoChart.Legends["LabelSeries"].Enabled = true;

				// After the single-factor letters, two-factor interaction labels are appended for
				// 2 to 5 factors. Their order must match the order of the interaction effects in
				// SortedArray, because labels and values are paired by index.
				if(factorCnt == 2)
				{
					tickName.Add(factorName[0]+" * "+factorName[1]);
				}
				if(factorCnt == 3)
				{
					tickName.Add(factorName[0]+" * "+factorName[1]);
					tickName.Add(factorName[1]+" * "+factorName[2]);
					tickName.Add(factorName[0]+" * "+factorName[2]);
				}
				if(factorCnt == 4)
				{
					tickName.Add(factorName[0]+" * "+factorName[1]);
					tickName.Add(factorName[1]+" * "+factorName[2]);
					tickName.Add(factorName[2]+" * "+factorName[3]);
					tickName.Add(factorName[0]+" * "+factorName[2]);
					tickName.Add(factorName[0]+" * "+factorName[3]);
					tickName.Add(factorName[1]+" * "+factorName[3]);
				}
				if(factorCnt== 5)
				{
					tickName.Add(factorName[0]+" * "+factorName[1]);
					tickName.Add(factorName[0]+" * "+factorName[2]);
					tickName.Add(factorName[0]+" * "+factorName[3]);
					tickName.Add(factorName[0]+" * "+factorName[4]);
					tickName.Add(factorName[1]+" * "+factorName[2]);
					tickName.Add(factorName[1]+" * "+factorName[3]);
					tickName.Add(factorName[1]+" * "+factorName[4]);
					tickName.Add(factorName[2]+" * "+factorName[3]);
					tickName.Add(factorName[2]+" * "+factorName[4]);
					tickName.Add(factorName[3]+" * "+factorName[4]);
				}
			
				double temp =0;
				String tempStrVal = "";
				// Exchange sort into descending order of absolute value. tickName is swapped in
				// the same step so each label stays with its effect. For example, doubled values
				// [2, -6, 4] end as [-6, 4, 2].
				for(int x=0;x<=SortedArray.Count-1;x++)
				{
					for(int y=(x+1);y<=SortedArray.Count-1;y++)
					{
						if(Math.Abs(System.Convert.ToDouble(SortedArray[y])) >= Math.Abs(Convert.ToDouble(SortedArray[x])))
						{
							temp = Convert.ToDouble(SortedArray[x]);
							SortedArray[x] = SortedArray[y];
							SortedArray[y] = temp;
							tempStrVal = tickName[x].ToString();							
							tickName[x]=tickName[y];
							tickName[y]=tempStrVal;
						}					
					}
				}
		
				for(int i=0;i<=SortedArray.Count-1;i++)
				{
					SortedArray[i] = Convert.ToDouble(SortedArray[i]);		
				}
				ParetoChart.ChartAreas ["Default"].AxisX.CustomLabels.Clear();				
				double value = 0;
				int index;
				for(int i=0;i<SortedArray.Count;i++)
				{	
					ParetoChart.Series["Variations"].Points.AddY(Convert.ToDouble(SortedArray[i]));
					value = Math.Round(Convert.ToDouble(SortedArray[i]),5);
					ParetoChart.Series["Variations"].Points[i].Label = value.ToString();
					// Each custom label spans from i to i+2 on the X axis, centred on point i.
					index = ParetoChart.ChartAreas ["Default"].AxisX.CustomLabels.Add(i,(i+2),(tickName[i]).ToString()); 
					ParetoChart.ChartAreas ["Default"].AxisX.CustomLabels[index].GridTick  = GridTick.All;
				}
				ParetoChart.ChartAreas ["Default"].AxisX.LabelsAutoFit = false;

				ParetoChart.ChartAreas ["Default"].AxisX.LabelStyle.FontAngle = 0;

				for(int i=0;i<fromValue.Count;i++)
				{
					ParetoChart.ChartAreas ["Default"].AxisY.CustomLabels.Add(Convert.ToDouble(fromValue[i]), Convert.ToDouble(toValue[i]), (tickValues[i]).ToString(), 0, LabelMark.None, GridTick.All);
				}
				ParetoChart.ChartAreas ["Default"].AxisY.StripLines.Clear();
				// A very thin red strip at Y = 0 marks the zero line, so bars on either side of
				// zero can be told apart.
				StripLine strip = new  StripLine();
				strip.IntervalOffset = 0.0;
				strip.StripWidth = 0.000001;
				strip.ToolTip = "Zero Line";
				strip.BackColor = Color.Red;
				strip.Title = "0";
				strip.TitleLineAlignment = StringAlignment.Far;
				strip.TitleFont = new Font ("verdana",9);
				strip.TitleColor = Color.Red;
				
				ParetoChart.ChartAreas["Default"].AxisY.StripLines.Add(strip);

				ParetoChart.ChartAreas["Default"].AxisY.Minimum = Convert.ToDouble(fromValue[0]);
				ParetoChart.ChartAreas["Default"].AxisY.Maximum = Convert.ToDouble(toValue[toValue.Count-1]);
			}
		}

		/// <summary>
		/// Draws a process chart. There is one point series per sample row across the runs, a blue
		/// line of run averages, and red and green lines at the tolerance limits and the nominal
		/// value. dataSet is read row by row, noOfSample rows of runs values each. If all values
		/// are equal, the method returns before the chart is touched.
		/// </summary>
		public void DrawProcess_Chart(ArrayList dataSet, double Nominal, double LargeTol, double SmallTol, Chart Processchart, string chartTitle, int runs, int noOfSample, string xAxisLable, string parameter)
		{
			if(parameter == Security_Parameter)
			{
				string str = "";
				//maxmum and min,max and min indicate due to Nominal Value
				int uDec = 0;//Upper decimal
				int lDec = 0;//Lower decimal 
				double ucheck = 0;
				double lcheck = 0;
				double umax = 0;
				double lmin = 0;
                // An off-screen grid is used only as a table: columns are runs and rows are
                // samples.
                DataGridView ProcessVar = new DataGridView();
				ProcessVar.Rows.Clear();
				ProcessVar.Columns.Clear();
				for( int i=0;i<runs;i++)
                    ProcessVar.Columns.Add((i).ToString(), (i+1).ToString());

				for( int i=0;i<noOfSample;i++)
                    ProcessVar.Rows.Add();

				int count=0;
				// The loop stops one row short of Rows.Count. dataSet is consumed in row-major
				// order, so the first runs values form sample 1.
				for(int i=0;i<ProcessVar.Rows.Count-1;i++)
					for(int j=0;j<ProcessVar.Columns.Count;j++)
                        ProcessVar.Rows[i].Cells[j].Value=dataSet[count++].ToString();

				// dataSet is rebound to the list returned by sortArraylist. Its first and last
				// entries give the data minimum and maximum.
				dataSet = sortArraylist(dataSet, Security_Parameter);
				ucheck = Convert.ToDouble(dataSet[dataSet.Count-1]);
				lcheck = Convert.ToDouble(dataSet[0]);
				if( ucheck == lcheck )
					return;
				else
				{
					double xbar = 0;
					double dbsample = noOfSample;
					// An extra row is added to hold the averages. Turning off AllowUserToAddRows
					// keeps it as the last row, which later code relies on. Each column sum over
					// the sample rows is divided by noOfSample.
					ProcessVar.Rows.Add();
					ProcessVar.AllowUserToAddRows = false;
					for(int i=0;i<ProcessVar.Columns.Count;i++)
					{
						xbar = 0;
						for(int j=0;j<ProcessVar.Rows.Count-1;j++)
                            xbar = xbar + Convert.ToDouble(ProcessVar.Rows[j].Cells[i].Value);
						ProcessVar.Rows[ProcessVar.Rows.Count-1].Cells[i].Value=xbar/dbsample;
					}   
				} 
				double nvalue = Nominal;
				double uvalue = LargeTol;
				double lvalue = SmallTol;
				// The upper limit is Nominal plus LargeTol and the lower limit is Nominal minus
				// SmallTol. The axis must cover both these limits and the data extremes, chosen
				// below as umax and lmin.
				uvalue = nvalue + uvalue;
				lvalue = nvalue - lvalue; 
				str = nvalue.ToString ();
				string[] strarray = str.Split(new Char [] {'.'});
				if(uvalue >= ucheck)
					umax = uvalue;
				else
					umax = ucheck;
				if(lvalue <= lcheck)
					lmin = lvalue;
				else
					lmin = lcheck;
				
				str = umax.ToString ();
				strarray = str.Split(new Char [] {'.'});

				// The decimal places used for rounding are the digits after '.' in the text form,
				// plus one. For example, 10.25 gives 3.
				if(strarray.Length>1)
				{
					uDec = strarray[1].Length;
				}
				uDec++;
				
				str = lmin.ToString ();
				strarray = str.Split(new Char [] {'.'});

				if(strarray.Length > 1)
					lDec = strarray[1].Length;
				lDec++;

				Processchart.Series.Clear();
				Processchart.Titles.Clear();	
				Processchart.Titles.Add(chartTitle);
				Processchart.Series.Add("MaxLine");
				Processchart.Series["MaxLine"].Type = SeriesChartType.Line;
				Processchart.Series["MaxLine"].Color = Color.Red;
				Processchart.Series["MaxLine"].BorderWidth = 2;

				Processchart.Series.Add("MinLine");
				Processchart.Series["MinLine"].Type = SeriesChartType.Line;
				Processchart.Series["MinLine"].Color = Color.Red;
				Processchart.Series["MinLine"].BorderWidth = 2;

				Processchart.Series.Add("NomLine");
				Processchart.Series["NomLine"].Type = SeriesChartType.Line;
				Processchart.Series["NomLine"].Color = Color.Green;
				Processchart.Series["NomLine"].BorderWidth = 2;

				double maxrange = 0, minrange = 0;
				
				// Pads the axis by 10% of the span on each side. With umax 12 and lmin 8 the axis
				// runs from 7.6 to 12.4. Equal rounded bounds are separated by 0.01.
				maxrange = Math.Round(umax+(0.1*(umax-lmin)),uDec);
				minrange = Math.Round(lmin-(0.1*(umax-lmin)),lDec);
				if(maxrange == minrange)
					maxrange += 0.01;
	
				Processchart.ChartAreas["Default"].AxisY.Maximum = maxrange;
				Processchart.ChartAreas["Default"].AxisY.Minimum = minrange;
				Processchart.ChartAreas["Default"].AxisY2.MajorGrid.Enabled = false;
				Processchart.ChartAreas["Default"].AxisY2.MinorGrid.Enabled = false;
				Processchart.ChartAreas["Default"].AxisY2.MajorTickMark.Enabled = false;
				Processchart.ChartAreas["Default"].AxisY2.MinorTickMark.Enabled = false;
				
				// Each limit line gets one constant point per run column, so it spans the same X
				// positions as the data.
				for(int j=0;j<ProcessVar.Columns.Count;j++)
					Processchart.Series["MaxLine"].Points.AddY(uvalue);
				for(int j=0;j<ProcessVar.Columns.Count;j++)
					Processchart.Series["MinLine"].Points.AddY(lvalue);
				for(int j=0;j<ProcessVar.Columns.Count;j++)
					Processchart.Series["NomLine"].Points.AddY(nvalue);

				Processchart.ChartAreas["Default"].AxisX.Minimum =1;
				Processchart.ChartAreas["Default"].AxisX.Maximum =runs;
				Processchart.ChartAreas["Default"].AxisX.Title = xAxisLable;
                // The loop includes the averages row, so the last ProcessPoints series shows the
                // run means. Only its points get tooltips with the value.
                for (int j = 0; j < ProcessVar.Rows.Count; j++)
				{
					Processchart.Series.Add("ProcessPoints"+(j+1));
					Processchart.Series["ProcessPoints"+(j+1)].Type = SeriesChartType.Point;
                    for (int i = 0; i < runs; i++)
					{
                        Processchart.Series["ProcessPoints" + (j + 1)].Points.AddY(Convert.ToDouble(ProcessVar.Rows[j].Cells[i].Value));
						if(j == (ProcessVar.Rows.Count-1))
						{
                            Processchart.Series["ProcessPoints" + (j + 1)].Points[i].ToolTip = Convert.ToString(ProcessVar.Rows[j].Cells[i].Value);
							Processchart.Series["ProcessPoints"+(j+1)].MarkerBorderWidth = 1;
							Processchart.Series["ProcessPoints"+(j+1)].MarkerColor = System.Drawing.Color.Blue;
							Processchart.Series["ProcessPoints"+(j+1)].MarkerSize = 3;
						}
						else
						{
							Processchart.Series["ProcessPoints"+(j+1)].MarkerBorderWidth = 1;
							Processchart.Series["ProcessPoints"+(j+1)].MarkerColor = System.Drawing.Color.Blue;
							Processchart.Series["ProcessPoints"+(j+1)].MarkerSize = 3;
						}
					}
				}
				Processchart.Series.Add("Average");
                // The Average line repeats the last grid row, the means per run, joined as a line
                // with circle markers.
                for (int i = 0; i < ProcessVar.Columns.Count; i++)
				{
					Processchart.Series["Average"].Type = SeriesChartType.Line;
					Processchart.Series["Average"].Color = System.Drawing.Color.Blue;
                    Processchart.Series["Average"].Points.AddY(Convert.ToDouble(ProcessVar.Rows[ProcessVar.Rows.Count - 1].Cells[i].Value));
					Processchart.Series["Average"].MarkerBorderColor = System.Drawing.Color.Gray;
					Processchart.Series["Average"].MarkerStyle = MarkerStyle.Circle;
					Processchart.Series["Average"].MarkerBorderWidth = 1;
					Processchart.Series["Average"].MarkerSize = 5;
					Processchart.Series["Average"].MarkerColor = System.Drawing.Color.Black;
				}
			}
		}
		/// <summary>
		/// factorsHighLow holds consecutive pairs of level values for each factor. The result has
		/// one centre value per pair, their average. For example, [10, 20, 1, 3] gives [15, 2].
		/// </summary>
		public ArrayList calPredictionEqnFactorValue(ArrayList factorsHighLow, int factorCnt, string parameter)
		{
			ArrayList factorValue = new ArrayList();
			if(parameter == Security_Parameter)
			{
				for( int i=0;i<factorsHighLow.Count;i=i+2)
					factorValue.Add((Convert.ToDouble(factorsHighLow[i]) + Convert.ToDouble(factorsHighLow[i+1]))/2);
			}
			else
				factorValue.Add("Invalid Parameter");
			return factorValue;
		}
	}
}
