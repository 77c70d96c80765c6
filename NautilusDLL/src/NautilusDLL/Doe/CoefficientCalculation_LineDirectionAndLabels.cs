/*
 * Classifies the direction of a run of response values and builds axis labels for a chart of two
 * factors. The two direction methods walk adjacent pairs in an ArrayList and judge only pairs
 * whose later value lies in the range [-1, 1] checked by Inrange. They report the direction of the
 * last such unequal pair. When no judged pair differs, they fall back to "EqualCoordinate" if
 * every value in the span is the same. AxisLabel rebuilds the custom labels on both axes of the
 * chart's "Default" area, so positions from -1 to 1 show real values between each factor's low and
 * high settings.
 */
using System;
using System.Collections;

namespace NautilusDLL.Doe
{
	public partial class CoefficientCalculation
	{
		string Security_Parameter = "SECURITY_PARAMETER"; 
        /// <summary>
        /// This instance is created with each CoefficientCalculation object and is shared by all of
        /// its partial parts.
        /// </summary>
        NiceNumber.NiceNum nice = new NiceNumber.NiceNum();

		
		private string IdentifyIncrement_Decrement(int prevInc,int forInc,System.Collections.ArrayList CalculateSecondVariableMultiResp)
		{
			string returnValue="";
			// forInc is the block's last index, inclusive, so the pair ending at forInc is
			// compared too.
			for(int count=prevInc;count<=forInc;count++)
			{
				// Together with the next test, every pair whose later value is in range gets
				// judged, whatever the earlier value is. Later pairs overwrite returnValue, so the
				// last unequal pair decides. For example, -2, -0.5, 0.5 gives Increment from both
				// pairs.
				if(count+1<=forInc && Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[count+1]))&& !Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[count])))
				{
					if(Convert.ToDouble(CalculateSecondVariableMultiResp[count+1])>Convert.ToDouble(CalculateSecondVariableMultiResp[count]))
						returnValue = "Increment";
					else if(Convert.ToDouble(CalculateSecondVariableMultiResp[count+1])<Convert.ToDouble(CalculateSecondVariableMultiResp[count]))
						returnValue = "Decrement";
					// The second test could not match here anyway, because the earlier value is
					// out of range.
					continue;
				}
				if(count+1<=forInc && Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[count]))&& Inrange(Convert.ToDouble(CalculateSecondVariableMultiResp[count+1])))
				{
					if(Convert.ToDouble(CalculateSecondVariableMultiResp[count+1])>Convert.ToDouble(CalculateSecondVariableMultiResp[count]))
						returnValue = "Increment";
					else if(Convert.ToDouble(CalculateSecondVariableMultiResp[count+1])<Convert.ToDouble(CalculateSecondVariableMultiResp[count]))
						returnValue = "Decrement";
				}
			}

			// This runs only when no judged pair differed. Every value from prevInc through forInc
			// must equal its neighbour to give EqualCoordinate; the first difference resets the
			// result to empty and stops the loop.
			if(returnValue=="")
			{
				for(int count=prevInc;count<forInc;count++)
				{
					if(Convert.ToDouble(CalculateSecondVariableMultiResp[count])==Convert.ToDouble(CalculateSecondVariableMultiResp[count+1]))
					{
						returnValue="EqualCoordinate";
					}
					else
					{
						returnValue = "";
						break;
					}
				}
			}
			// A span of one element (prevInc equal to forInc) returns empty, since neither loop
			// compares a pair.
			return returnValue;
		}
		public string IdentifyIncrement_Decrement_LSB_USB_NOM_Multipleresponse(int prevInc,int forInc,System.Collections.ArrayList MultipleResponse)
		{
			string returnValue="";
			// Here forInc is an exclusive end (the caller passes the list's count), so
			// count+1<forInc stops at the last element.
			for(int count=prevInc;count<=forInc;count++)
			{
				// The pair rules match IdentifyIncrement_Decrement; only the bounds differ.
				if(count+1<forInc && Inrange(Convert.ToDouble(MultipleResponse[count+1]))&& !Inrange(Convert.ToDouble(MultipleResponse[count])))
				{
					if(Convert.ToDouble(MultipleResponse[count+1])>Convert.ToDouble(MultipleResponse[count]))
						returnValue = "Increment";
					else if(Convert.ToDouble(MultipleResponse[count+1])<Convert.ToDouble(MultipleResponse[count]))
						returnValue = "Decrement";
					continue;
				}
				if(count+1<forInc && Inrange(Convert.ToDouble(MultipleResponse[count]))&& Inrange(Convert.ToDouble(MultipleResponse[count+1])))
				{
					if(Convert.ToDouble(MultipleResponse[count+1])>Convert.ToDouble(MultipleResponse[count]))
						returnValue = "Increment";
					else if(Convert.ToDouble(MultipleResponse[count+1])<Convert.ToDouble(MultipleResponse[count]))
						returnValue = "Decrement";
				}
			}

			if(returnValue=="")
			{
				for(int count=prevInc;count<forInc;count++)
				{
					if(Convert.ToDouble(MultipleResponse[count])==Convert.ToDouble(MultipleResponse[count+1]))
					{
						returnValue="EqualCoordinate";
						
						// This stops once the pair that reaches the list's last element has
						// matched. When forInc equals the list's count, the loop would otherwise
						// read one element past the end.
						if(count+1==MultipleResponse.Count-1)
							break;
					}
					else
					{
						returnValue = "";
						break;
					}
				}
			}
			return returnValue;
		}
		/// <summary>
		/// The range is inclusive: -1 and 1 are in range, and 1.01 is not.
		/// </summary>
		public bool Inrange(double value)
		{
			if((value>=-1) && (value<=1))
				return true;
			else
				return false;
		}

		/// <summary>
		/// The first axis uses index1's entries of HighList and LowList, and the second uses
		/// index2's. High and low may come in either order.
		/// </summary>
		public void AxisLabel(Dundas.Charting.WinControl.Chart DynamicProcessChart,int index1,int index2,System.Collections.ArrayList HighList,System.Collections.ArrayList LowList)
		{
			// Clearing first keeps repeated calls from stacking labels on top of older ones.
			DynamicProcessChart.ChartAreas["Default"].AxisX.CustomLabels.Clear();
			DynamicProcessChart.ChartAreas["Default"].AxisY.CustomLabels.Clear();
            double XaxisMin = 0;
            double XaxisMax = 0;
            double YaxisMin = 0;
            double YaxisMax = 0;
            double Xinterval = 10;
            double Yinterval = 10;
            int position = 0;
            double LabelMin_X = 0;
            double LabelMax_X = 0;

            if (Convert.ToDouble(HighList[index1]) >= Convert.ToDouble(LowList[index1]))
            {
                XaxisMax = Convert.ToDouble(HighList[index1]);
                XaxisMin = Convert.ToDouble(LowList[index1]);
            }
            else
            {
                XaxisMin = Convert.ToDouble(HighList[index1]);
                XaxisMax = Convert.ToDouble(LowList[index1]);
            }
            if (Convert.ToDouble(HighList[index2]) >= Convert.ToDouble(LowList[index2]))
            {
                YaxisMax = Convert.ToDouble(HighList[index2]);
                YaxisMin = Convert.ToDouble(LowList[index2]);
            }
            else
            {
                YaxisMin = Convert.ToDouble(HighList[index2]);
                YaxisMax = Convert.ToDouble(LowList[index2]);
            }
            LabelMax_X = XaxisMin;
            // count steps by 0.2 from -1. Each label is centred 0.2 past count, spans ±0.1 rounded
            // to one decimal, and shows the minimum plus one more tenth of the range each pass.
            // With low 100 and high 200, the label at -0.8 shows 110 and the one at -0.6 shows
            // 120.
            for (double count = -1; count <= 1; count = count + 2 / Xinterval)
            {
                LabelMin_X = count + 2 / Xinterval;
                LabelMax_X = LabelMax_X + (XaxisMax - XaxisMin) / Xinterval;
                position = DynamicProcessChart.ChartAreas["Default"].AxisX.CustomLabels.Add(Math.Round(LabelMin_X - 0.1,1),Math.Round(LabelMin_X + 0.1,1), Convert.ToString(LabelMax_X));
                DynamicProcessChart.ChartAreas["Default"].AxisX.CustomLabels[position].GridTick = Dundas.Charting.WinControl.GridTick.All;
            }

            // The Y axis reuses LabelMax_X as its running value, so it must be reset to the Y
            // minimum before the loop.
            LabelMax_X = YaxisMin;
            double interval = 2 / Yinterval;
                
            for (double count = -1; count <= 1; count = count + interval)
            {
                LabelMin_X = count + interval;
                LabelMax_X = LabelMax_X + (YaxisMax - YaxisMin) / Yinterval;
                position = DynamicProcessChart.ChartAreas["Default"].AxisY.CustomLabels.Add(Math.Round(LabelMin_X - 0.1, 1), Math.Round(LabelMin_X + 0.1, 1),Convert.ToString(LabelMax_X));
                DynamicProcessChart.ChartAreas["Default"].AxisY.CustomLabels[position].GridTick = Dundas.Charting.WinControl.GridTick.All;
            }
		}
	}
}
