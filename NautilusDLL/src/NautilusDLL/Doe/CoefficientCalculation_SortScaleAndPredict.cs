using System;
using System.Collections;

namespace NautilusDLL.Doe
{
	/// <summary>
	/// Sorting, coding of factor settings and the prediction equation, used by the tornado and
	/// process charts and by the gold-spot sweep.
	/// </summary>
	public partial class CoefficientCalculation
	{
		/// <summary>
		/// To Sort ArrayList in Ascending Order. The list is sorted in place and returned; with a
		/// wrong parameter a new list holding only "Invalid Parameter" is returned.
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
							double temp = Convert.ToDouble(dataset[i]);
							dataset[i]=Convert.ToDouble(dataset[j]);
							dataset[j]=temp;
						}
					}
				}
				arr= dataset;
			}
			else
				arr.Add("Invalid Parameter");
			return arr;
		}

		/// <summary>
		/// Turns a real factor setting into coded units: low gives -1, high gives 1 and the
		/// midpoint 0. For example, 15 between low 10 and high 20 gives 0 and 20 gives 1.
		/// </summary>
		public double Scalling(double value, double high, double low)
		{
			return (value - (high + low) / 2) / ((high - low) / 2);
		}

		/// <summary>
		/// Evaluates the prediction equation of every response at the coded factor settings:
		/// y = yDoubleBar + sum of main effect * x + sum of interaction * x_a * x_b. Each response
		/// owns a block of factorCnt main effects followed by its two-factor interactions in
		/// EffectArray, in the pair order of the contour and tornado code. Returns one predicted
		/// value per entry of yDoubleBar. Every caller passes 1 as the last argument; the equation
		/// has only this one form.
		/// </summary>
		public ArrayList EvaluatePredictionEquation(int factorCnt, ArrayList codedFactors, ArrayList yDoubleBar, ArrayList EffectArray, int equationType)
		{
			int[,] pairs;
			if(factorCnt == 2)
				pairs = new int[,]{{0,1}};
			else if(factorCnt == 3)
				pairs = new int[,]{{0,1},{1,2},{0,2}};
			else if(factorCnt == 4)
				pairs = new int[,]{{0,1},{1,2},{2,3},{0,2},{0,3},{1,3}};
			else if(factorCnt == 5)
				pairs = new int[,]{{0,1},{0,2},{0,3},{0,4},{1,2},{1,3},{1,4},{2,3},{2,4},{3,4}};
			else
				pairs = new int[0,2];

			int blockSize = factorCnt + pairs.GetLength(0);
			ArrayList response = new ArrayList();
			for(int r=0;r<yDoubleBar.Count;r++)
			{
				int block = r * blockSize;
				double y = Convert.ToDouble(yDoubleBar[r]);
				for(int i=0;i<factorCnt;i++)
					y += Convert.ToDouble(EffectArray[block + i]) * Convert.ToDouble(codedFactors[i]);
				for(int k=0;k<pairs.GetLength(0);k++)
					y += Convert.ToDouble(EffectArray[block + factorCnt + k]) * Convert.ToDouble(codedFactors[pairs[k,0]]) * Convert.ToDouble(codedFactors[pairs[k,1]]);
				response.Add(y);
			}
			return response;
		}
	}
}
