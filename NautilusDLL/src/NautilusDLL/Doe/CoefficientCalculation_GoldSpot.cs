/*
 * Searches a grid of factor settings for the point whose predicted responses most often land
 * inside their specification limits while the factors vary randomly. Each factor steps from its
 * low limit to its high limit by its precision. Every grid point gets many samples, each factor
 * jittered uniformly within its tolerance, passed through Scalling and then
 * EvaluatePredictionEquation. The returned responses are scored against
 * nominal-plus-or-minus-tolerance limits, and the four out arrays keep every response's running
 * maximum and minimum over the whole search. optimizedGoldSpot ends with the winning grid
 * coordinates, that point's last-sample score and its in-spec hit count. Near-identical branches
 * handle two to five factors, and the work runs only when parameter equals Security_Parameter.
 */
using System;
using System.Collections;

namespace NautilusDLL.Doe
{
    /// <summary>
    /// class implement minitab predicition equation for factors
    /// </summary>
    public partial class CoefficientCalculation
    {
        /// <summary>
        /// Calculate optimized Predition value and compare it with specified limit
        /// </summary>
        /// <param name="FactorLowLsit">low limit of factors</param>
        /// <param name="FactorHighList">hight limit of factors</param>
        /// <param name="FactorPrecisionList">precision limit of factors</param>
        /// <param name="ToleranceValue">tolerance value list</param>
        /// <param name="factorCnt">factor count</param>
        /// <param name="NominalResponseList">nominal values of responses</param>
        /// <param name="LargeTOLList">upper tolerance of responses</param>
        /// <param name="SmallTOLList">lower tolerance of responses</param>
        /// <param name="AttributeHigh"> big attributes</param>
        /// <param name="Attributemost">most of attributes</param>
        /// <param name="yDoubleBar">y vector of predition equation values</param>
        /// <param name="EffectArray">effect array equation values</param>
        /// <param name="noofIteration">no of iteration</param>
        /// <param name="parameter">who spec is it</param>
        /// <param name="maxnumber">maxnumber array</param>
        /// <param name="minnumber">minimum number array</param>
        /// <param name="maxqualnum">max qual array</param>
        /// <param name="minqualnum">min qualnum</param>
        /// <param name="optimizedGoldSpot">optimized out put</param>
        public void calOptimizedGoldSpot(
            ArrayList FactorLowLsit,
            ArrayList FactorHighList,
            ArrayList FactorPrecisionList,
            ArrayList ToleranceValue,
            int factorCnt,
            ArrayList NominalResponseList,
            ArrayList LargeTOLList,
            ArrayList SmallTOLList,
            ArrayList AttributeHigh,
            ArrayList Attributemost,
            ArrayList yDoubleBar,
            ArrayList EffectArray,
            int noofIteration,
            string parameter,
            out double[] maxnumber,
            out double[] minnumber,
            out double[] maxqualnum,
            out double[] minqualnum,
            out ArrayList optimizedGoldSpot
            )
        {
           
                // The four range arrays are indexed by response position and sized for at most
                // 1000 responses, so a longer response list would index past the end. They start
                // at zero, and the seeding test further down relies on that to spot a slot no
                // sample has filled yet.
                maxnumber = new double[1000];
                minnumber = new double[1000];
                maxqualnum = new double[1000];
                minqualnum = new double[1000];
                // The list comes back empty when factorCnt is not 2, 3, 4 or 5. It holds only an
                // error string when the parameter check fails, so callers must check its contents
                // before reading coordinates from it.
                optimizedGoldSpot = new ArrayList();
                // Security_Parameter is a member of this class. String equality with == handles
                // null, so a null parameter just fails the test and takes the error branch.
                if (parameter == Security_Parameter)
                {
                    // The Random is created per call and takes no seed from any input, so two
                    // calls with identical arguments can return different ranges and a different
                    // gold spot.
                    Random rand = new Random();
                    // inner counts samples at one grid point. outer is not a loop counter: it
                    // counts in-spec responses summed over every sample taken at one grid point.
                    // tots is the index of the first response compared against Attributemost.
                    int inner = 0, outer = 0, tots = 0;
                    // positive_double_a is one sample's squared-distance sum against
                    // Attributemost. positive_double_attribute is one sample's in-spec margin
                    // score, and after a grid point's samples it holds the score of the last
                    // sample only.
                    double positive_double_a = 0, positive_double_attribute = 0;
                    ArrayList equation = new ArrayList();
                    // Both arrays have five slots, one per factor for the largest factor count
                    // handled. They store grid coordinates, never jittered values.
                    double[] TempBigAttributes = new double[5];
                    double[] TempMinPass = new double[5];
                    // temp is never changed, so every factor list is read at positions 0 to
                    // factorCnt - 1, and each list needs at least factorCnt entries.
                    int temp=0;
                    // MinPass is replaced whenever a score is greater than or equal to it, so it
                    // tracks the highest margin score. MinBigAttribute is replaced only by a
                    // strictly smaller sum, so it tracks the lowest.
                    double MinPass = 0, MinBigAttribute = 0;
                    // The grid-point copies let every sample restart from the unjittered grid
                    // value. factor4GridPoint and factor5GridPoint are only read in the four- and
                    // five-factor branches.
                    double factor4GridPoint = 0, factor1GridPoint = 0, factor2GridPoint = 0, factor3GridPoint = 0, factor5GridPoint = 0;
                    // Each call to EvaluatePredictionEquation replaces response, and its Count
                    // bounds every per-response loop. NominalResponseList, LargeTOLList and
                    // SmallTOLList therefore need at least that many entries.
                    ArrayList response = new ArrayList();
                    // With out_inner at 0, a sample takes the first-sample path, which seeds
                    // values. With 1, it takes the comparing path. The two-factor branch sets it
                    // once and never clears it, so the first-sample path runs only for the very
                    // first sample of the whole grid.
                    int out_inner = 0;
                    
                    // ToleranceValue is read at indexes 0 and 1 whenever the parameter check
                    // passes, even for factor counts outside 2 to 5, so it needs at least two
                    // entries. Index k holds the tolerance of factor k + 1.
                    double factor1Tolerance = Convert.ToDouble(ToleranceValue[0]);            // low factor variablility
                    double factor2Tolerance = Convert.ToDouble(ToleranceValue[1]);            // High factor variablility
                    // These stay 0 unless a branch with three or more factors reads them.
                    double factor3Tolerance = 0, factor4Tolerance = 0;
                    // Two-factor branch: a full grid over factors 1 and 2 with noofIteration
                    // samples per point. Example: factor 1 from 0 to 1 with precision 0.5, and
                    // factor 2 from 10 to 12 with precision 1, gives 3 × 3 = 9 grid points.
                    if (factorCnt == 2)
                    {

                        // Between samples these hold the grid value, and within a sample the
                        // jittered value. They are restored from the grid copies before each
                        // sample and after the last one.
                        double factor1Value, factor2Value;
                        factor1Value = Convert.ToDouble(FactorLowLsit[temp]);
                        // The grid advances by repeated addition of the precision, so whether the
                        // high limit itself is visited depends on floating-point rounding. Ten
                        // additions of 0.1 from 0 give 0.9999999999999999, which still passes a
                        // test against 1. The precision must be positive, or the value never moves
                        // past the high limit.
                        for(;factor1Value<=(Convert.ToDouble(FactorHighList[temp]));)
                        {
                           // Factor 2 restarts at its low limit for every factor-1 value, which
                           // makes it the inner axis of the grid.
                           factor2Value = Convert.ToDouble(FactorLowLsit[temp+1]);
                           for(;factor2Value<= Convert.ToDouble(FactorHighList[temp+1]);){

                              // outer is cleared so the hit count covers this grid point only.
                              outer = 0;
                              // The grid point is saved before the inner loop because the loop
                              // overwrites factor1Value and factor2Value with jittered
                              // values.
                              factor1GridPoint=factor1Value;
                              factor2GridPoint=factor2Value;
                              // If noofIteration is zero or less, the while body never runs and no
                              // response is evaluated. The point is then ranked with a hit count
                              // of 0 and a score of 0.
                              inner = 0;
                              while (inner<noofIteration)
                              {
                                  // equation is rebuilt for every sample, holding one scaled value
                                  // per factor in factor order.
                                  equation.Clear();
                                  // Restoring from the grid copies makes every sample jitter
                                  // around the grid point itself, not around the previous sample,
                                  // so successive samples cannot drift away from it.
                                  factor1Value=factor1GridPoint;
                                  factor2Value=factor2GridPoint;
                                  double high, low;

                                  // The jitter window is the grid value plus or minus the
                                  // tolerance. With a tolerance of 0, high equals low and the
                                  // sample is exactly the grid value.
                                  high = factor1Value + factor1Tolerance;
                                  low=factor1Value - factor1Tolerance;
                                  //vary value with low & high random values
                                  factor1Value = rand.NextDouble() * (high - low) + low;
                                  //get scaledFactor1
                                  double scaledFactor1=Scalling(factor1Value, Convert.ToDouble(FactorHighList[temp]) + factor1Tolerance, Convert.ToDouble(FactorLowLsit[temp])-factor1Tolerance);
                                  // NextDouble returns a value in [0, 1), so the jittered value is
                                  // uniform in [low, high). Example: grid 2.0 and tolerance 0.1
                                  // give low 1.9 and high 2.1, and a draw of 0.25 yields 0.25 ×
                                  // 0.2 + 1.9 = 1.95. The limits passed to Scalling are widened by
                                  // the same tolerance, so they always contain the jittered value,
                                  // because grid values stay between the low and high limits.
                                  equation.Add(scaledFactor1);

                                  //calculate  vary factor2Value
                                  high = factor2Value + factor2Tolerance;
                                  // Factor 2 uses its own tolerance and its own random draw, so
                                  // its deviation is independent of factor 1's.
                                  low= factor2Value - factor2Tolerance;
                                  factor2Value = rand.NextDouble() * (high - low) + low;
                                  //get scaledFactor2
                                  double scaledFactor2=Scalling(factor2Value, Convert.ToDouble(FactorHighList[temp + 1]) + factor2Tolerance, Convert.ToDouble(FactorLowLsit[temp + 1]) - factor2Tolerance);
                                  // equation now holds two scaled values, factor 1 first.
                                  equation.Add(scaledFactor2);
                                  // One evaluation per sample. The returned list is read by index
                                  // j, and position j is matched against the j-th nominal and
                                  // tolerance entries. The literal final argument is passed
                                  // through unchanged.
                                  response = EvaluatePredictionEquation(factorCnt, equation, yDoubleBar, EffectArray, 1);
                                  // Clearing here and again at the top of the next sample keeps
                                  // scaled values from carrying over between samples.
                                  equation.Clear();
                                  // The first-sample path sets MinPass, MinBigAttribute and tots
                                  // outright. Later samples take the else path and are compared
                                  // against those values instead.
                                  if (out_inner == 0)
                                  {
                                      // The range arrays are never reset between grid points, so
                                      // the returned maxima and minima cover every sample of the
                                      // whole search.
                                      for (int j = 0; j < response.Count; j++)
                                      {
                                          // A slot whose four values are all still 0 takes the
                                          // response directly. Without this, a response that
                                          // always stays positive would leave its minimum stuck at
                                          // the initial 0. Example: with all four at 0, a first
                                          // response of 5.2 sets all four to 5.2.
                                          if ((maxnumber[j] == minnumber[j] && maxqualnum[j] == minqualnum[j]) && maxnumber[j] == 0)
                                          {
                                              maxnumber[j] = Convert.ToDouble(response[j]);
                                              minnumber[j] = Convert.ToDouble(response[j]);
                                              maxqualnum[j] = Convert.ToDouble(response[j]);
                                              minqualnum[j] = Convert.ToDouble(response[j]);
                                          }
                                          else
                                          {
                                              // maxnumber and maxqualnum get the same updates
                                              // everywhere in this method, and so do minnumber and
                                              // minqualnum, so each pair ends up holding identical
                                              // values.
                                              if (Convert.ToDouble(response[j]) > maxnumber[j])
                                                  maxnumber[j] = Convert.ToDouble(response[j]);
                                              if (Convert.ToDouble(response[j]) < minnumber[j])
                                                  minnumber[j] = Convert.ToDouble(response[j]);
                                              if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                                  maxqualnum[j] = Convert.ToDouble(response[j]);
                                              if (Convert.ToDouble(response[j]) < minqualnum[j])
                                                  minqualnum[j] = Convert.ToDouble(response[j]);
                                          }
                                      }


                                      // do-while(false) runs its body exactly once; it only groups
                                      // the scoring steps.
                                      do
                                      {
                                          // With an empty NominalResponseList, no hits are counted
                                          // and the score stays 0. Every grid point then ties, and
                                          // the ranking keeps the last one visited.
                                          if (NominalResponseList.Count > 0)
                                          {
                                              // The score restarts for every sample and is not
                                              // summed across samples.
                                              positive_double_attribute = 0;
                                              for (int j = 0; j < response.Count; j++)
                                              {
                                                  // to check for more than 1 CAs
                                                  double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                  // lower uses SmallTOLList and upper uses
                                                  // LargeTOLList, so the limits can sit unevenly
                                                  // around the nominal. Example: nominal 50 with large
                                                  // 2 and small 1 gives [49, 52], and both ends count
                                                  // as in spec.
                                                  double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);

                                                  // A response outside its limits adds nothing to the
                                                  // hit count or the score, and nothing is subtracted
                                                  // for it.
                                                  if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                  {
                                                      // outer is not cleared between samples, so it counts
                                                      // in-spec responses over all samples at this grid
                                                      // point. Example: two responses and 100 samples,
                                                      // with the first in spec 80 times and the second 50
                                                      // times, give 130.
                                                      outer++;
                                                      double leftRange = (upper - Convert.ToDouble(response[j]));
                                                      double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                      // The smaller of the two distances is squared and
                                                      // added, so the score grows as a response sits
                                                      // farther from the nearer limit. Example in [9.7,
                                                      // 10.5]: a response of 10.4 gives distances 0.1 and
                                                      // 0.7 and adds 0.01. A response of 10.1 gives 0.4
                                                      // and 0.4 and adds 0.16.
                                                      if (leftRange <= rightRange)
                                                          //for points falling between lower and upper specs
                                                          positive_double_attribute += Math.Pow(leftRange, 2);

                                                      else
                                                          positive_double_attribute += Math.Pow(rightRange, 2);
                                                  }
                                              }

                                              // On the first sample MinPass is overwritten
                                              // regardless of its earlier value, and TempMinPass
                                              // takes the grid coordinates.
                                              MinPass = positive_double_attribute;
                                              TempMinPass[0] = factor1GridPoint;
                                              TempMinPass[1] = factor2GridPoint;

                                             
                                          }
                                          // This comparison runs only when AttributeHigh is
                                          // non-empty. Only its Count enters the arithmetic; its
                                          // values are sorted but not read.
                                          if (AttributeHigh.Count > 0)
                                          {

                                              //get the count of only Non-Critical CAs
                                              tots = NominalResponseList.Count - AttributeHigh.Count;
                                              // tots skips all but the last AttributeHigh.Count
                                              // responses. Example: five nominal entries and two
                                              // AttributeHigh entries give tots 3, pairing
                                              // response[3] with Attributemost[0] and response[4]
                                              // with Attributemost[1]. In this branch the
                                              // AttributeHigh parameter is rebound to whatever
                                              // sortArraylist returns.
                                              AttributeHigh = sortArraylist(AttributeHigh, Security_Parameter);
                                              // The sum of squared differences is smaller the
                                              // closer the trailing responses sit to the
                                              // Attributemost values.
                                              positive_double_a = 0;

                                              // j walks response from tots while att walks
                                              // Attributemost from 0, so Attributemost needs at
                                              // least response.Count - tots entries. If
                                              // AttributeHigh has more entries than
                                              // NominalResponseList, tots is negative and the
                                              // first read of response throws
                                              // ArgumentOutOfRangeException.
                                              for (int j = tots, att = 0; j < response.Count; j++, att++)
                                              {
                                                  positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                              }
                                              // Set outright on the first sample. Later samples
                                              // replace it only with a strictly smaller sum.
                                              MinBigAttribute = positive_double_a;

                                              TempBigAttributes[0] = factor1GridPoint;
                                              TempBigAttributes[1] = factor2GridPoint;

                                              
                                          }
                                          // From here on every sample takes the comparing path.
                                          // Nothing in the two-factor branch sets out_inner back
                                          // to 0, so tots and the seeded values carry across all
                                          // grid points.
                                          out_inner = 1;
                                      } while (false);
                                  }
                                  else
                                  {
                                      //getting max and minimum pochassition values.
                                      for (int j = 0; j < response.Count; j++)
                                      {
                                          // Later samples only widen each response's range. The
                                          // seeding check is not needed, because the first sample
                                          // has already filled the slots.
                                          if (Convert.ToDouble(response[j]) > maxnumber[j])
                                              maxnumber[j] = Convert.ToDouble(response[j]);
                                          if (Convert.ToDouble(response[j]) < minnumber[j])
                                              minnumber[j] = Convert.ToDouble(response[j]);
                                          if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                              maxqualnum[j] = Convert.ToDouble(response[j]);
                                          if (Convert.ToDouble(response[j]) < minqualnum[j])
                                              minqualnum[j] = Convert.ToDouble(response[j]);
                                      }

                                  

                                      // Same single-pass grouping as the first-sample path, but
                                      // here MinPass and MinBigAttribute are compared before being
                                      // replaced.
                                      do
                                      {
                                          if (NominalResponseList.Count > 0)
                                          {
                                              // Reset so this sample's score does not add to the
                                              // previous one.
                                              positive_double_attribute = 0;
                                              for (int j = 0; j < response.Count;j++ )
                                              {
                                                  // The limits depend only on the three lists and j,
                                                  // not on the factor values, so they are the same for
                                                  // every sample.
                                                  double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                  double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);
                                                  if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                  {
                                                      // Hits from this sample add to the count started at
                                                      // the grid point.
                                                      outer++;
                                                      double leftRange = (upper - Convert.ToDouble(response[j]));
                                                      double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                      // Same margin rule as the first sample: the square
                                                      // of the distance to the nearer limit.
                                                      if (leftRange <= rightRange)
                                                          positive_double_attribute += Math.Pow(leftRange, 2);

                                                      else
                                                          positive_double_attribute += Math.Pow(rightRange, 2);
                                                  }
                                              }

                                              // Greater-or-equal means a tie replaces the stored
                                              // point, so among equal scores TempMinPass keeps the
                                              // latest grid point.
                                              if (positive_double_attribute >= MinPass)
                                              {
                                                  MinPass = positive_double_attribute;
                                                  TempMinPass[0] = factor1GridPoint;
                                                  TempMinPass[1] = factor2GridPoint;
                                                 
                                              }
                                          }
                                          // tots keeps the value computed at the first sample, and
                                          // AttributeHigh is not sorted again here.
                                          if (AttributeHigh.Count > 0)
                                          {
                                              positive_double_a = 0.0;
                                              for (int j = tots, att = 0; j < response.Count; j++, att++)
                                              {
                                                  positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                              }
                                              // Strict less-than: on an equal sum,
                                              // TempBigAttributes keeps the earlier grid point.
                                              if (positive_double_a<MinBigAttribute)
                                              {
                                                  MinBigAttribute = positive_double_a;
                                                  TempBigAttributes[0] = factor1GridPoint;
                                                  TempBigAttributes[1] = factor2GridPoint;
                                              }
                                          }
                                      } while (false);
                                  }

                               // The list is emptied before the next evaluation replaces it. inner
                               // advances on both paths, so every pass through the body counts as
                               // one sample.
                               response.Clear();
                               inner++;
                              }

                              // Restoring the grid values makes the precision steps below land on
                              // exact grid offsets from the low limit. Without this, the next grid
                              // point would be shifted by the last sample's random deviation.
                              factor1Value=factor1GridPoint;
                              factor2Value=factor2GridPoint;

                              // The first grid point is stored without comparison: two
                              // coordinates, then the last-sample score at index 2, then the hit
                              // count at index 3, stored as a boxed int.
                              if (optimizedGoldSpot.Count == 0)
                              {
                                  optimizedGoldSpot.Add(factor1GridPoint);
                                  optimizedGoldSpot.Add(factor2GridPoint);
                                  optimizedGoldSpot.Add(positive_double_attribute);
                                  optimizedGoldSpot.Add(outer);
                              }
                              else
                              {
                                  //check if point falls platue region.
                                  if (outer > Convert.ToInt32(optimizedGoldSpot[3]) || (outer == Convert.ToInt32(optimizedGoldSpot[3]) && positive_double_attribute >= Convert.ToDouble(optimizedGoldSpot[2])))
                                  {
                                      // Example of the ranking: a stored entry with 120 hits and
                                      // score 0.05 is replaced by a point with 120 hits and score
                                      // 0.05 or more. A point with 119 hits never replaces it,
                                      // whatever its score.
                                      optimizedGoldSpot.Clear();
                                      optimizedGoldSpot.Add(factor1GridPoint);
                                      optimizedGoldSpot.Add(factor2GridPoint);
                                      optimizedGoldSpot.Add(positive_double_attribute);
                                      optimizedGoldSpot.Add(outer);
                                  }
                              }

                              // The two-factor branch does not clear the score when a grid point
                              // starts, so this reset keeps it from leaking into the next point
                              // when noofIteration allows no samples.
                              positive_double_attribute = 0;
                              outer = 0;
                              // factor2Value was just restored to the grid value, so this adds
                              // exactly one precision step along factor 2.
                              factor2Value += Convert.ToDouble(FactorPrecisionList[temp + 1]);
                           }
                           // Every grid point restores factor1Value to its grid copy, so the
                           // factor-2 sweep leaves it unchanged, and this steps it exactly once
                           // per sweep.
                           factor1Value += Convert.ToDouble(FactorPrecisionList[temp]);
                        }
                    }

                    // Three-factor branch: the same search with a third nested axis. Each grid
                    // point always gets exactly 1000 samples, because the do-while tests a
                    // literal, and noofIteration is not read here.
                    if (factorCnt == 3)
                    {

                        double factor1Value, factor2Value, factor3Value;
                        // ToleranceValue needs a third entry here. Factor 3's tolerance both sets
                        // its jitter window and widens the limits passed to Scalling.
                        factor3Tolerance = Convert.ToDouble(ToleranceValue[2]);                //factor 3 nominal tolerance
                        factor1Value = Convert.ToDouble(FactorLowLsit[temp]);
                        // The grid size is the product of the value counts per factor, and each
                        // grid point costs 1000 evaluations. Example: five values per factor gives
                        // 125 grid points and 125,000 evaluations.
                        for (; factor1Value <= (Convert.ToDouble(FactorHighList[temp])); )
                        {
                            factor2Value = Convert.ToDouble(FactorLowLsit[temp + 1]);
                            for (; factor2Value <= Convert.ToDouble(FactorHighList[temp + 1]); )
                            {
                                  // Factor 3 is the innermost axis and restarts at its low limit
                                  // for every factor-2 value.
                                  factor3Value = Convert.ToDouble(FactorLowLsit[temp + 2]);
                                  for (; factor3Value <= Convert.ToDouble(FactorHighList[temp + 2]); )
                                  {

                                      // The hit count and grid copies are set fresh for each grid
                                      // point.
                                      outer = 0;
                                      factor1GridPoint = factor1Value;
                                      factor2GridPoint = factor2Value;
                                      factor3GridPoint=factor3Value;
                                      // Unlike the two-factor branch, the scores and out_inner are
                                      // cleared at every grid point. The first sample of each
                                      // point therefore recomputes tots, sorts AttributeHigh again
                                      // and overwrites MinBigAttribute.
                                      positive_double_a = 0;
                                      positive_double_attribute = 0;
                                      out_inner = 0;
                                      inner = 0;
                                      // The body runs before the test, and the loop stops after
                                      // the 1000th sample.
                                      do
                                      {
                                          equation.Clear();
                                          // Every sample starts from the same grid centre.
                                          factor1Value = factor1GridPoint;
                                          factor2Value = factor2GridPoint;
                                          factor3Value = factor3GridPoint;
                                          double high, low;

                                          // Each factor is jittered within its own plus-or-minus
                                          // tolerance, and a tolerance of 0 leaves it at the grid
                                          // value.
                                          high = factor1Value + factor1Tolerance;
                                          low = factor1Value - factor1Tolerance;
                                          //vary value with low & high random values
                                          factor1Value = rand.NextDouble() * (high - low) + low;
                                          //get scaledFactor1
                                          double scaledFactor1 = Scalling(factor1Value, Convert.ToDouble(FactorHighList[temp]) + factor1Tolerance, Convert.ToDouble(FactorLowLsit[temp]) - factor1Tolerance);
                                          // Scaled values are appended in factor order, so
                                          // equation holds three entries when it is evaluated.
                                          equation.Add(scaledFactor1);

                                          //calculate  vary factor2Value
                                          high = factor2Value + factor2Tolerance;
                                          low = factor2Value - factor2Tolerance;
                                          factor2Value = rand.NextDouble() * (high - low) + low;
                                          //get scaledFactor2
                                          double scaledFactor2 = Scalling(factor2Value, Convert.ToDouble(FactorHighList[temp + 1]) + factor2Tolerance, Convert.ToDouble(FactorLowLsit[temp + 1]) - factor2Tolerance);
                                          equation.Add(scaledFactor2);

                                          // Factor 3 takes its own NextDouble, independent of the
                                          // first two draws.
                                          high = factor3Value + factor3Tolerance;
                                          low = factor3Value - factor3Tolerance;
                                          factor3Value = rand.NextDouble() * (high - low) + low;
                                      

										  //get scaledFactor3
                                        double scaledFactor3 = Scalling(factor3Value, Convert.ToDouble(FactorHighList[temp + 2]) + factor3Tolerance, Convert.ToDouble(FactorLowLsit[temp + 2]) - factor3Tolerance);
                                        // equation is complete with three scaled values.
                                        // factorCnt, here 3, is passed with it to the evaluation.
                                        equation.Add(scaledFactor3);

                                          // Each sample yields a new response list, and its length
                                          // sets how far the range arrays and the nominal and
                                          // tolerance lists are read.
                                          response = EvaluatePredictionEquation(factorCnt, equation, yDoubleBar, EffectArray, 1);
                                          equation.Clear();
                                          // out_inner is cleared at each grid point, so the first
                                          // sample of every grid point comes here.
                                          if (out_inner == 0)
                                          {
                                              for (int j = 0; j < response.Count; j++)
                                              {
                                                  // The range arrays persist across grid points, so
                                                  // this test matches only slots whose four values are
                                                  // all still 0. Any other slot is compared as usual,
                                                  // even on the first sample of a new grid point.
                                                  if ((maxnumber[j] == minnumber[j] && maxqualnum[j] == minqualnum[j]) && maxnumber[j] == 0)
                                                  {
                                                      maxnumber[j] = Convert.ToDouble(response[j]);
                                                      minnumber[j] = Convert.ToDouble(response[j]);
                                                      maxqualnum[j] = Convert.ToDouble(response[j]);
                                                      minqualnum[j] = Convert.ToDouble(response[j]);
                                                  }
                                                  else
                                                  {
                                                      // Otherwise the sample only widens the running
                                                      // maximum and minimum of each response.
                                                      if (Convert.ToDouble(response[j]) > maxnumber[j])
                                                          maxnumber[j] = Convert.ToDouble(response[j]);
                                                      if (Convert.ToDouble(response[j]) < minnumber[j])
                                                          minnumber[j] = Convert.ToDouble(response[j]);
                                                      if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                                          maxqualnum[j] = Convert.ToDouble(response[j]);
                                                      if (Convert.ToDouble(response[j]) < minqualnum[j])
                                                          minqualnum[j] = Convert.ToDouble(response[j]);
                                                  }
                                              }


                                              // Single pass that scores the first sample of the
                                              // grid point.
                                              do
                                              {
                                                  if (NominalResponseList.Count > 0)
                                                  {
                                                      positive_double_attribute = 0;
                                                      for (int j = 0; j < response.Count; j++)
                                                      {
                                                          // Response j's limits are nominal j plus
                                                          // LargeTOLList j and nominal j minus SmallTOLList j.
                                                          double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                          double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);
                                                          if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                          {
                                                              // Over 1000 samples the count can reach 1000 times
                                                              // the response count; with three responses that is
                                                              // 3000.
                                                              outer++;
                                                              double leftRange = (upper - Convert.ToDouble(response[j]));
                                                              double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                              // The square of the distance to the nearer limit,
                                                              // the same margin rule as in the two-factor branch.
                                                              if (leftRange <= rightRange)
                                                                  positive_double_attribute += Math.Pow(leftRange, 2);

                                                              else
                                                                  positive_double_attribute += Math.Pow(rightRange, 2);
                                                          }
                                                      }

                                                      // Unlike the first sample in the other branches,
                                                      // this compares with greater-or-equal instead of
                                                      // overwriting. MinPass therefore carries over from
                                                      // earlier grid points, and TempMinPass holds the
                                                      // grid point with the highest single-sample score
                                                      // over the whole three-factor grid.
                                                      if (positive_double_attribute >= MinPass)
                                                      {
                                                          MinPass = positive_double_attribute;
                                                          TempMinPass[0] = factor1GridPoint;
                                                          TempMinPass[1] = factor2GridPoint;
                                                          TempMinPass[2] = factor3GridPoint;
                                                      }
                                                  }
                                                  // In this branch AttributeHigh is sorted in place
                                                  // with ArrayList.Sort. That reorders the list object
                                                  // the caller passed, and it requires elements that
                                                  // can be compared with each other.
                                                  if (AttributeHigh.Count > 0)
                                                  {

                                                      //get the count of only Non-Critical CAs
                                                      tots = NominalResponseList.Count - AttributeHigh.Count;
                                                      AttributeHigh.Sort();
                                                      positive_double_a = 0;

                                                      // Same pairing as in the two-factor branch:
                                                      // Attributemost[att] against response[tots + att].
                                                      for (int j = tots, att = 0; j < response.Count; j++, att++)
                                                      {
                                                          positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                                      }

                                                      // Overwritten at the first sample of each grid
                                                      // point, so the later strict comparisons run only
                                                      // among that point's samples.
                                                      MinBigAttribute = positive_double_a;

                                                      TempBigAttributes[0] = factor1GridPoint;
                                                      TempBigAttributes[1] = factor2GridPoint;
                                                      TempBigAttributes[2] = factor3GridPoint;
                                                  }
                                                  // Set after the first sample and cleared again when
                                                  // the next grid point starts.
                                                  out_inner = 1;
                                              } while (false);
                                          }
                                          else
                                          {
                                              //getting max and minimum pochassition values.
                                              for (int j = 0; j < response.Count; j++)
                                              {
                                                  // Later samples widen the ranges without the seeding
                                                  // check.
                                                  if (Convert.ToDouble(response[j]) > maxnumber[j])
                                                      maxnumber[j] = Convert.ToDouble(response[j]);
                                                  if (Convert.ToDouble(response[j]) < minnumber[j])
                                                      minnumber[j] = Convert.ToDouble(response[j]);
                                                  if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                                      maxqualnum[j] = Convert.ToDouble(response[j]);
                                                  if (Convert.ToDouble(response[j]) < minqualnum[j])
                                                      minqualnum[j] = Convert.ToDouble(response[j]);
                                              }

                                              //get summetion details 



                                              do
                                              {
                                                  // With an empty NominalResponseList, the score and
                                                  // hit count stay 0 for every point.
                                                  if (NominalResponseList.Count > 0)
                                                  {
                                                      positive_double_attribute = 0;
                                                      for (int j = 0; j < response.Count; j++)
                                                      {
                                                          double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                          double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);
                                                          // In spec means between the limits, both ends
                                                          // included.
                                                          if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                          {
                                                              // Hits keep adding across all 1000 samples of this
                                                              // grid point.
                                                              outer++;
                                                              double leftRange = (upper - Convert.ToDouble(response[j]));
                                                              double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                              if (leftRange <= rightRange)
                                                                  positive_double_attribute += Math.Pow(leftRange, 2);

                                                              else
                                                                  positive_double_attribute += Math.Pow(rightRange, 2);
                                                          }
                                                      }
                                                      // Greater-or-equal keeps the latest grid point among
                                                      // equal scores.
                                                      if (positive_double_attribute >= MinPass)
                                                      {
                                                          MinPass = positive_double_attribute;
                                                          TempMinPass[0] = factor1GridPoint;
                                                          TempMinPass[1] = factor2GridPoint;
                                                          TempMinPass[2] = factor3GridPoint;
                                                      }
                                                  }
                                                  // Uses the tots set at this grid point's first
                                                  // sample.
                                                  if (AttributeHigh.Count > 0)
                                                  {
                                                      positive_double_a = 0.0;
                                                      for (int j = tots, att = 0; j < response.Count; j++, att++)
                                                      {
                                                          positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                                      }
                                                      // All samples here share one grid point, so a
                                                      // replacement changes the stored sum but writes the
                                                      // same coordinates again.
                                                      if (positive_double_a < MinBigAttribute)
                                                      {
                                                          MinBigAttribute = positive_double_a;
                                                          TempBigAttributes[0] = factor1GridPoint;
                                                          TempBigAttributes[1] = factor2GridPoint;
                                                          TempBigAttributes[2] = factor3GridPoint;
                                                      }
                                                  }
                                              } while (false);
                                          }

                                          // inner advances once per sample on both paths.
                                          response.Clear();
                                          inner++;
                                      } while (inner < 1000);

                                         // The coordinates return to grid values so the step
                                         // additions below start from the grid point, not from the
                                         // last jittered sample.
                                         factor1Value = factor1GridPoint;
                                        factor2Value = factor2GridPoint;
                                        factor3Value = factor3GridPoint;

                                      //check optimized values 
                                      if (optimizedGoldSpot.Count == 0)
                                      {
                                          // Layout for three factors: coordinates at indexes 0 to
                                          // 2, last-sample score at 3, hit count at 4.
                                          optimizedGoldSpot.Add(factor1GridPoint);
                                          optimizedGoldSpot.Add(factor2GridPoint);
                                          optimizedGoldSpot.Add(factor3GridPoint);
                                          optimizedGoldSpot.Add(positive_double_attribute);
                                          optimizedGoldSpot.Add(outer);
                                      }
                                      else
                                      {
                                          // This uses the same ranking as the two-factor case: a
                                          // higher count wins, and a tie goes to an equal or
                                          // higher last-sample score, so the later point wins. It
                                          // reads the stored count back the same way.
                                          if (outer > Convert.ToInt32(optimizedGoldSpot[4]) || (outer == Convert.ToInt32(optimizedGoldSpot[4]) && positive_double_attribute >= Convert.ToDouble(optimizedGoldSpot[3])))
                                          {
                                              optimizedGoldSpot.Clear();
                                              optimizedGoldSpot.Add(factor1GridPoint);
                                              optimizedGoldSpot.Add(factor2GridPoint);
                                              optimizedGoldSpot.Add(factor3GridPoint);
                                              optimizedGoldSpot.Add(positive_double_attribute);
                                              optimizedGoldSpot.Add(outer);
                                          }
                                      }

                                      // Both are cleared again when the next grid point starts, so
                                      // no value carries from one point to the next.
                                      positive_double_attribute = 0;
                                      outer = 0;
                                      // Factor 3 is the innermost axis. Factors 2 and 1 step only
                                      // after the axes inside them finish a full sweep.
                                      factor3Value += Convert.ToDouble(FactorPrecisionList[temp + 2]);
                                  }
                                  // factor2Value was restored to its grid copy by every grid
                                  // point, so this is one clean precision step.
                                  factor2Value += Convert.ToDouble(FactorPrecisionList[temp + 1]);
                              }
                              factor1Value += Convert.ToDouble(FactorPrecisionList[temp]);
                          }
                        }

                        // Four-factor branch: the same structure with a fourth nested axis and
                        // 1000 samples per grid point. ToleranceValue and the factor lists need
                        // four entries.
                        if (factorCnt == 4)
                        {

                            double factor1Value, factor2Value, factor3Value, factor4Value;
                            factor3Tolerance = Convert.ToDouble(ToleranceValue[2]);
                            // Factor 4's tolerance is read only in this branch and the five-factor
                            // one.
                            factor4Tolerance = Convert.ToDouble(ToleranceValue[3]);
                            factor1Value = Convert.ToDouble(FactorLowLsit[temp]);
                            for (; factor1Value <= (Convert.ToDouble(FactorHighList[temp])); )
                            {
                                factor2Value = Convert.ToDouble(FactorLowLsit[temp + 1]);
                                for (; factor2Value <= Convert.ToDouble(FactorHighList[temp + 1]); )
                                {
                                    factor3Value = Convert.ToDouble(FactorLowLsit[temp + 2]);
                                    for (; factor3Value <= Convert.ToDouble(FactorHighList[temp + 2]); )
                                    {
                                        factor4Value = Convert.ToDouble(FactorLowLsit[temp + 3]);
                                        // Factor 4 is innermost and restarts at its low limit for
                                        // every factor-3 value.
                                        for (; factor4Value <= Convert.ToDouble(FactorHighList[temp + 3]); )
                                        {
                                            // factor4GridPoint holds the fourth factor's grid value.
                                            outer = 0;
                                            factor1GridPoint = factor1Value;
                                            factor2GridPoint = factor2Value;
                                            factor3GridPoint = factor3Value;
                                            factor4GridPoint = factor4Value;
                                            // Cleared per grid point, so the first sample of each
                                            // point takes the first-sample path.
                                            positive_double_a = 0;
                                            positive_double_attribute = 0;
                                            out_inner = 0;
                                            inner = 0;
                                            // 1000 samples per grid point, whatever noofIteration
                                            // holds.
                                            do
                                            {
                                                equation.Clear();
                                                // Every sample starts from the unjittered grid
                                                // point.
                                                factor1Value = factor1GridPoint;
                                                factor2Value = factor2GridPoint;
                                                factor3Value = factor3GridPoint;
                                                factor4Value = factor4GridPoint;
                                                double high, low;

                                                high = factor1Value + factor1Tolerance;
                                                low = factor1Value - factor1Tolerance;
                                                //vary value with low & high random values
                                                factor1Value = rand.NextDouble() * (high - low) + low;
                                                //get scaledFactor1
                                                double scaledFactor1 = Scalling(factor1Value, Convert.ToDouble(FactorHighList[temp]) + factor1Tolerance, Convert.ToDouble(FactorLowLsit[temp]) - factor1Tolerance);
                                                equation.Add(scaledFactor1);

                                                //calculate  vary factor2Value
                                                high = factor2Value + factor2Tolerance;
                                                low = factor2Value - factor2Tolerance;
                                                factor2Value = rand.NextDouble() * (high - low) + low;
                                                //get scaledFactor2
                                                double scaledFactor2 = Scalling(factor2Value, Convert.ToDouble(FactorHighList[temp + 1]) + factor2Tolerance, Convert.ToDouble(FactorLowLsit[temp + 1]) - factor2Tolerance);
                                                equation.Add(scaledFactor2);

                                                // Factor 3 is jittered in its own window and scaled
                                                // against its own widened limits.
                                                high = factor3Value + factor3Tolerance;
                                                low = factor3Value - factor3Tolerance;
                                                factor3Value = rand.NextDouble() * (high - low) + low;

                                                //get scaledFactor3
                                                double scaledFactor3 = Scalling(factor3Value, Convert.ToDouble(FactorHighList[temp + 2]) + factor3Tolerance, Convert.ToDouble(FactorLowLsit[temp + 2]) - factor3Tolerance);
                                                equation.Add(scaledFactor3);

                                                // Factor 4 gets its own draw, so all four deviations
                                                // are independent.
                                                high = factor4Value + factor4Tolerance;
                                                low = factor4Value - factor4Tolerance;
                                                factor4Value = rand.NextDouble() * (high - low) + low;

                                                //get scaledFactor4
                                                double scaledFactor4 = Scalling(factor4Value, Convert.ToDouble(FactorHighList[temp + 3]) + factor4Tolerance, Convert.ToDouble(FactorLowLsit[temp + 3]) - factor4Tolerance);
                                                // equation holds four scaled values in factor order.
                                                equation.Add(scaledFactor4);


                                                // The prediction is evaluated with factorCnt 4 and
                                                // the same yDoubleBar and EffectArray as every other
                                                // sample.
                                                response = EvaluatePredictionEquation(factorCnt, equation, yDoubleBar, EffectArray, 1);
                                                equation.Clear();
                                                // Taken once per grid point, at its first sample.
                                                if (out_inner == 0)
                                                {
                                                    for (int j = 0; j < response.Count; j++)
                                                    {
                                                        // Seeds any slot whose four range values are all
                                                        // still 0.
                                                        if ((maxnumber[j] == minnumber[j] && maxqualnum[j] == minqualnum[j]) && maxnumber[j] == 0)
                                                        {
                                                            maxnumber[j] = Convert.ToDouble(response[j]);
                                                            minnumber[j] = Convert.ToDouble(response[j]);
                                                            maxqualnum[j] = Convert.ToDouble(response[j]);
                                                            minqualnum[j] = Convert.ToDouble(response[j]);
                                                        }
                                                        else
                                                        {
                                                            if (Convert.ToDouble(response[j]) > maxnumber[j])
                                                                maxnumber[j] = Convert.ToDouble(response[j]);
                                                            if (Convert.ToDouble(response[j]) < minnumber[j])
                                                                minnumber[j] = Convert.ToDouble(response[j]);
                                                            if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                                                maxqualnum[j] = Convert.ToDouble(response[j]);
                                                            if (Convert.ToDouble(response[j]) < minqualnum[j])
                                                                minqualnum[j] = Convert.ToDouble(response[j]);
                                                        }
                                                    }


                                                    do
                                                    {
                                                        // A first-sample score is computed only when nominal
                                                        // values are supplied.
                                                        if (NominalResponseList.Count > 0)
                                                        {
                                                            positive_double_attribute = 0;
                                                            for (int j = 0; j < response.Count; j++)
                                                            {
                                                                double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                                double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);
                                                                if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                                {
                                                                    // The hit count keeps adding over all 1000 samples
                                                                    // of the grid point.
                                                                    outer++;
                                                                    double leftRange = (upper - Convert.ToDouble(response[j]));
                                                                    double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                                    if (leftRange <= rightRange)
                                                                        positive_double_attribute += Math.Pow(leftRange, 2);

                                                                    else
                                                                        positive_double_attribute += Math.Pow(rightRange, 2);
                                                                }
                                                            }

                                                            // Here the first sample of each grid point
                                                            // overwrites MinPass outright. Unlike the
                                                            // three-factor branch, MinPass and TempMinPass
                                                            // therefore compare only samples of one grid point,
                                                            // and TempMinPass records all four coordinates.
                                                            MinPass = positive_double_attribute;
                                                            TempMinPass[0] = factor1GridPoint;
                                                            TempMinPass[1] = factor2GridPoint;
                                                            TempMinPass[2] = factor3GridPoint;
                                                            TempMinPass[3] = factor4GridPoint;
                                                        }
                                                        // The Attributemost fit is seeded again at each grid
                                                        // point.
                                                        if (AttributeHigh.Count > 0)
                                                        {

                                                            //get the count of only Non-Critical CAs
                                                            tots = NominalResponseList.Count - AttributeHigh.Count;
                                                            // Sorting in place reorders the caller's
                                                            // AttributeHigh list. Only its Count is used below.
                                                            AttributeHigh.Sort();
                                                            positive_double_a = 0;

                                                            for (int j = tots, att = 0; j < response.Count; j++, att++)
                                                            {
                                                                positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                                            }
                                                            // Overwritten outright, so each grid point starts
                                                            // its own minimum search.
                                                            MinBigAttribute = positive_double_a;
                                                            TempBigAttributes[0] = factor1GridPoint;
                                                            TempBigAttributes[1] = factor2GridPoint;
                                                            TempBigAttributes[2] = factor3GridPoint;
                                                            TempBigAttributes[3] = factor4GridPoint;
                                                        }
                                                        out_inner = 1;
                                                    } while (false);
                                                }
                                                else
                                                {
                                                    //getting max and minimum pochassition values.
                                                    for (int j = 0; j < response.Count; j++)
                                                    {
                                                        // Later samples widen each response's range.
                                                        if (Convert.ToDouble(response[j]) > maxnumber[j])
                                                            maxnumber[j] = Convert.ToDouble(response[j]);
                                                        if (Convert.ToDouble(response[j]) < minnumber[j])
                                                            minnumber[j] = Convert.ToDouble(response[j]);
                                                        if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                                            maxqualnum[j] = Convert.ToDouble(response[j]);
                                                        if (Convert.ToDouble(response[j]) < minqualnum[j])
                                                            minqualnum[j] = Convert.ToDouble(response[j]);
                                                    }

                                                    //get summetion details 



                                                    do
                                                    {
                                                        if (NominalResponseList.Count > 0)
                                                        {
                                                            positive_double_attribute = 0;
                                                            for (int j = 0; j < response.Count; j++)
                                                            {
                                                                double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                                double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);
                                                                if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                                {
                                                                    outer++;
                                                                    double leftRange = (upper - Convert.ToDouble(response[j]));
                                                                    double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                                    if (leftRange <= rightRange)
                                                                        positive_double_attribute += Math.Pow(leftRange, 2);

                                                                    else
                                                                        positive_double_attribute += Math.Pow(rightRange, 2);
                                                                }
                                                            }
                                                            // A tie replaces the stored value, keeping the
                                                            // latest point.
                                                            if (positive_double_attribute >= MinPass)
                                                            {
                                                                MinPass = positive_double_attribute;
                                                                TempMinPass[0] = factor1GridPoint;
                                                                TempMinPass[1] = factor2GridPoint;
                                                                TempMinPass[2] = factor3GridPoint;
                                                                TempMinPass[3] = factor4GridPoint;
                                                            }
                                                        }
                                                        // Skipped entirely when AttributeHigh is empty.
                                                        if (AttributeHigh.Count > 0)
                                                        {
                                                            positive_double_a = 0.0;

                                                            for (int j = tots, att = 0; j < response.Count; j++, att++)
                                                            {
                                                                positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                                            }
                                                            // Strictly smaller sums only; all samples here share
                                                            // the same four grid coordinates.
                                                            if (positive_double_a < MinBigAttribute)
                                                            {
                                                                MinBigAttribute = positive_double_a;
                                                                TempBigAttributes[0] = factor1GridPoint;
                                                                TempBigAttributes[1] = factor2GridPoint;
                                                                TempBigAttributes[2] = factor3GridPoint;
                                                                TempBigAttributes[3] = factor4GridPoint;
                                                            }
                                                        }
                                                    } while (false);
                                                }
                                                
                                                // One more sample counted; the loop ends after 1000.
                                                response.Clear();
                                                inner++;
                                            } while (inner < 1000);

                                            // The grid values are restored so the precision steps
                                            // below stay on the grid.
                                            factor1Value = factor1GridPoint;
                                            factor2Value = factor2GridPoint;
                                            factor3Value = factor3GridPoint;
                                            factor4Value = factor4GridPoint;
                                            // Layout for four factors: coordinates at indexes 0 to
                                            // 3, last-sample score at 4, hit count at 5.
                                            if (optimizedGoldSpot.Count == 0)
                                            {
                                                optimizedGoldSpot.Add(factor1GridPoint);
                                                optimizedGoldSpot.Add(factor2GridPoint);
                                                optimizedGoldSpot.Add(factor3GridPoint);
                                                optimizedGoldSpot.Add(factor4GridPoint);
                                                optimizedGoldSpot.Add(positive_double_attribute);
                                                optimizedGoldSpot.Add(outer);
                                            }
                                            else
                                            {
                                                // More in-spec hits wins. A tie on hits goes to the
                                                // equal or higher last-sample score, so the later
                                                // point wins. Counts are read back as
                                                // Int32.
                                                if (outer > Convert.ToInt32(optimizedGoldSpot[5]) || (outer == Convert.ToInt32(optimizedGoldSpot[5]) && positive_double_attribute >= Convert.ToDouble(optimizedGoldSpot[4])))
                                                {
                                                    optimizedGoldSpot.Clear();
                                                    optimizedGoldSpot.Add(factor1GridPoint);
                                                    optimizedGoldSpot.Add(factor2GridPoint);
                                                    optimizedGoldSpot.Add(factor3GridPoint);
                                                    optimizedGoldSpot.Add(factor4GridPoint);
                                                    optimizedGoldSpot.Add(positive_double_attribute);
                                                    optimizedGoldSpot.Add(outer);
                                                }

                                            }
                                            // Cleared so no value carries into the next grid
                                            // point.
                                            positive_double_attribute = 0;
                                            outer = 0;
                                            // One precision step along the innermost axis.
                                            factor4Value += Convert.ToDouble(FactorPrecisionList[temp + 3]);
                                        }
                                        factor3Value += Convert.ToDouble(FactorPrecisionList[temp + 2]);
                                    }
                                    factor2Value += Convert.ToDouble(FactorPrecisionList[temp + 1]);
                                }
                                factor1Value += Convert.ToDouble(FactorPrecisionList[temp]);
                            }
                        }
                        // Five-factor branch: five nested axes and 1000 samples per grid point.
                        // ToleranceValue and every factor list need five entries.
                        if (factorCnt == 5)
                        {

                            double factor1Value, factor2Value, factor3Value, factor4Value, factor5Value;
                            factor3Tolerance = Convert.ToDouble(ToleranceValue[2]);
                            factor4Tolerance = Convert.ToDouble(ToleranceValue[3]);
                            // factor5Tolerance is local to this branch, unlike the shared
                            // tolerances declared above.
                            double factor5Tolerance = Convert.ToDouble(ToleranceValue[4]);
                            factor1Value = Convert.ToDouble(FactorLowLsit[temp]);
                            for (; factor1Value <= (Convert.ToDouble(FactorHighList[temp])); )
                            {
                                factor2Value = Convert.ToDouble(FactorLowLsit[temp + 1]);
                                for (; factor2Value <= Convert.ToDouble(FactorHighList[temp + 1]); )
                                {
                                    factor3Value = Convert.ToDouble(FactorLowLsit[temp + 2]);
                                    for (; factor3Value <= Convert.ToDouble(FactorHighList[temp + 2]); )
                                    {
                                        factor4Value = Convert.ToDouble(FactorLowLsit[temp + 3]);
                                        for (; factor4Value <= Convert.ToDouble(FactorHighList[temp + 3]); )
                                        {
                                            factor5Value = Convert.ToDouble(FactorLowLsit[temp + 4]);
                                            // Factor 5 is innermost and restarts at its low limit
                                            // for every factor-4 value.
                                            for (; factor5Value <= Convert.ToDouble(FactorHighList[temp + 4]); )
                                            {
                                                outer = 0;
                                                factor1GridPoint = factor1Value;
                                                factor2GridPoint = factor2Value;
                                                factor3GridPoint = factor3Value;
                                                factor4GridPoint = factor4Value;
                                                // All five grid values are copied before sampling
                                                // overwrites the factor variables.
                                                factor5GridPoint = factor5Value;
                                                positive_double_a = 0;
                                                positive_double_attribute = 0;
                                                out_inner = 0;
                                                inner = 0;
                                                // Runs exactly 1000 samples per grid point.
                                                do
                                                {
                                                    equation.Clear();
                                                    factor1Value = factor1GridPoint;
                                                    factor2Value = factor2GridPoint;
                                                    factor3Value = factor3GridPoint;
                                                    factor4Value = factor4GridPoint;
                                                    factor5Value = factor5GridPoint;
                                                    double high, low;

                                                    // Each factor's window is its grid value plus or
                                                    // minus its own tolerance.
                                                    high = factor1Value + factor1Tolerance;
                                                    low = factor1Value - factor1Tolerance;
                                                    //vary value with low & high random values
                                                    factor1Value = rand.NextDouble() * (high - low) + low;
                                                    //get scaledFactor1
                                                    double scaledFactor1 = Scalling(factor1Value, Convert.ToDouble(FactorHighList[temp]) + factor1Tolerance, Convert.ToDouble(FactorLowLsit[temp]) - factor1Tolerance);
                                                    equation.Add(scaledFactor1);

                                                    //calculate  vary factor2Value
                                                    high = factor2Value + factor2Tolerance;
                                                    low = factor2Value - factor2Tolerance;
                                                    factor2Value = rand.NextDouble() * (high - low) + low;
                                                    //get scaledFactor2
                                                    double scaledFactor2 = Scalling(factor2Value, Convert.ToDouble(FactorHighList[temp + 1]) + factor2Tolerance, Convert.ToDouble(FactorLowLsit[temp + 1]) - factor2Tolerance);
                                                    equation.Add(scaledFactor2);

                                                    high = factor3Value + factor3Tolerance;
                                                    low = factor3Value - factor3Tolerance;
                                                    factor3Value = rand.NextDouble() * (high - low) + low;

                                                    //get scaledFactor3
                                                    double scaledFactor3 = Scalling(factor3Value, Convert.ToDouble(FactorHighList[temp + 2]) + factor3Tolerance, Convert.ToDouble(FactorLowLsit[temp + 2]) - factor3Tolerance);
                                                    equation.Add(scaledFactor3);

                                                    // Factor 4 is jittered and scaled against its own
                                                    // limits widened by its tolerance.
                                                    high = factor4Value + factor4Tolerance;
                                                    low = factor4Value - factor4Tolerance;
                                                    factor4Value = rand.NextDouble() * (high - low) + low;

                                                    //get scaledFactor4
                                                    double scaledFactor4 = Scalling(factor4Value, Convert.ToDouble(FactorHighList[temp + 3]) + factor4Tolerance, Convert.ToDouble(FactorLowLsit[temp + 3]) - factor4Tolerance);
                                                    equation.Add(scaledFactor4);

                                                    //factor 5

                                                    high = factor5Value + factor5Tolerance;
                                                    // Factor 5 gets its own independent draw in the same
                                                    // kind of window.
                                                    low = factor5Value - factor5Tolerance;
                                                    factor5Value = rand.NextDouble() * (high - low) + low;

                                                    //get scaledFactor5
                                                    double scaledFactor5 = Scalling(factor5Value, Convert.ToDouble(FactorHighList[temp + 4]) + factor5Tolerance, Convert.ToDouble(FactorLowLsit[temp + 4]) - factor5Tolerance);
                                                    // equation holds five scaled values in factor order.
                                                    equation.Add(scaledFactor5);



                                                    // Evaluated with factorCnt 5.
                                                    response = EvaluatePredictionEquation(factorCnt, equation, yDoubleBar, EffectArray, 1);
                                                    equation.Clear();
                                                    // First sample of this grid point.
                                                    if (out_inner == 0)
                                                    {
                                                        for (int j = 0; j < response.Count; j++)
                                                        {
                                                            if ((maxnumber[j] == minnumber[j] && maxqualnum[j] == minqualnum[j]) && maxnumber[j] == 0)
                                                            {
                                                                maxnumber[j] = Convert.ToDouble(response[j]);
                                                                minnumber[j] = Convert.ToDouble(response[j]);
                                                                maxqualnum[j] = Convert.ToDouble(response[j]);
                                                                minqualnum[j] = Convert.ToDouble(response[j]);
                                                            }
                                                            else
                                                            {
                                                                if (Convert.ToDouble(response[j]) > maxnumber[j])
                                                                    maxnumber[j] = Convert.ToDouble(response[j]);
                                                                if (Convert.ToDouble(response[j]) < minnumber[j])
                                                                    minnumber[j] = Convert.ToDouble(response[j]);
                                                                if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                                                    maxqualnum[j] = Convert.ToDouble(response[j]);
                                                                if (Convert.ToDouble(response[j]) < minqualnum[j])
                                                                    minqualnum[j] = Convert.ToDouble(response[j]);
                                                            }
                                                        }


                                                        do
                                                        {
                                                            if (NominalResponseList.Count > 0)
                                                            {
                                                                positive_double_attribute = 0;
                                                                for (int j = 0; j < response.Count; j++)
                                                                {
                                                                    double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                                    double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);
                                                                    if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                                    {
                                                                        // With four responses, the count can reach 4000 over
                                                                        // the 1000 samples.
                                                                        outer++;
                                                                        double leftRange = (upper - Convert.ToDouble(response[j]));
                                                                        double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                                        if (leftRange <= rightRange)
                                                                            positive_double_attribute += Math.Pow(leftRange, 2);

                                                                        else
                                                                            positive_double_attribute += Math.Pow(rightRange, 2);
                                                                    }
                                                                }

                                                                // Overwritten at the first sample of each grid
                                                                // point, as in the four-factor branch.
                                                                MinPass = positive_double_attribute;
                                                                TempMinPass[0] = factor1GridPoint;
                                                                TempMinPass[1] = factor2GridPoint;
                                                                TempMinPass[2] = factor3GridPoint;
                                                                TempMinPass[3] = factor4GridPoint;
                                                                TempMinPass[4] = factor5GridPoint;
                                                            }
                                                            // The trailing-response fit runs only when
                                                            // AttributeHigh has entries.
                                                            if (AttributeHigh.Count > 0)
                                                            {
                                                                //get the count of only Non-Critical CAs
                                                                tots = NominalResponseList.Count - AttributeHigh.Count;
                                                                AttributeHigh.Sort();
                                                                positive_double_a = 0;

                                                                for (int j = tots, att = 0; j < response.Count; j++, att++)
                                                                {
                                                                    positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                                                }
                                                                // Seeds the minimum for this grid point's samples.
                                                                MinBigAttribute = positive_double_a;
                                                                TempBigAttributes[0] = factor1GridPoint;
                                                                TempBigAttributes[1] = factor2GridPoint;
                                                                TempBigAttributes[2] = factor3GridPoint;
                                                                TempBigAttributes[3] = factor4GridPoint;
                                                                TempBigAttributes[4] = factor5GridPoint;
                                                            }
                                                            // Later samples of this grid point take the
                                                            // comparing path.
                                                            out_inner = 1;
                                                        } while (false);
                                                    }
                                                    else
                                                    {
                                                        //getting max and minimum pochassition values.
                                                        for (int j = 0; j < response.Count; j++)
                                                        {
                                                            // Widens the running range of each response.
                                                            if (Convert.ToDouble(response[j]) > maxnumber[j])
                                                                maxnumber[j] = Convert.ToDouble(response[j]);
                                                            if (Convert.ToDouble(response[j]) < minnumber[j])
                                                                minnumber[j] = Convert.ToDouble(response[j]);
                                                            if (Convert.ToDouble(response[j]) > maxqualnum[j])
                                                                maxqualnum[j] = Convert.ToDouble(response[j]);
                                                            if (Convert.ToDouble(response[j]) < minqualnum[j])
                                                                minqualnum[j] = Convert.ToDouble(response[j]);
                                                        }

                                                        //get summetion details 



                                                        do
                                                        {
                                                            if (NominalResponseList.Count > 0)
                                                            {
                                                                positive_double_attribute = 0;
                                                                for (int j = 0; j < response.Count; j++)
                                                                {
                                                                    double upper = Convert.ToDouble(NominalResponseList[j]) + Convert.ToDouble(LargeTOLList[j]);
                                                                    double lower = Convert.ToDouble(NominalResponseList[j]) - Convert.ToDouble(SmallTOLList[j]);
                                                                    if ((Convert.ToDouble(response[j]) >= lower && Convert.ToDouble(response[j]) <= upper))
                                                                    {
                                                                        outer++;
                                                                        double leftRange = (upper - Convert.ToDouble(response[j]));
                                                                        double rightRange = (Convert.ToDouble(response[j]) - lower);

                                                                        if (leftRange <= rightRange)
                                                                            positive_double_attribute += Math.Pow(leftRange, 2);

                                                                        else
                                                                            positive_double_attribute += Math.Pow(rightRange, 2);
                                                                    }
                                                                }
                                                                // A tie replaces, keeping the latest grid point.
                                                                if (positive_double_attribute >= MinPass)
                                                                {
                                                                    MinPass = positive_double_attribute;
                                                                    TempMinPass[0] = factor1GridPoint;
                                                                    TempMinPass[1] = factor2GridPoint;
                                                                    TempMinPass[2] = factor3GridPoint;
                                                                    TempMinPass[3] = factor4GridPoint;
                                                                    TempMinPass[4] = factor5GridPoint;
                                                                }
                                                            }
                                                            if (AttributeHigh.Count > 0)
                                                            {
                                                                positive_double_a = 0.0;

                                                                for (int j = tots, att = 0; j < response.Count; j++, att++)
                                                                {
                                                                    positive_double_a += Math.Pow(Convert.ToDouble(Attributemost[att]) - Convert.ToDouble(response[j]), 2);
                                                                }
                                                                // Strict less-than keeps the first sample that
                                                                // reached a given minimum.
                                                                if (positive_double_a < MinBigAttribute)
                                                                {
                                                                    MinBigAttribute = positive_double_a;
                                                                    TempBigAttributes[0] = factor1GridPoint;
                                                                    TempBigAttributes[1] = factor2GridPoint;
                                                                    TempBigAttributes[2] = factor3GridPoint;
                                                                    TempBigAttributes[3] = factor4GridPoint;
                                                                    TempBigAttributes[4] = factor5GridPoint;
                                                                }
                                                            }
                                                        } while (false);
                                                    }
                                                    // inner advances on both paths, so there are exactly
                                                    // 1000 samples.
                                                    response.Clear();
                                                    inner++;
                                                } while (inner < 1000);
                                                // The grid values are restored before the precision
                                                // steps.
                                                factor1Value = factor1GridPoint;
                                                factor2Value = factor2GridPoint;
                                                factor3Value = factor3GridPoint;
                                                factor4Value = factor4GridPoint;
                                                factor5Value = factor5GridPoint;
                                                // Layout for five factors: coordinates at indexes 0
                                                // to 4, last-sample score at 5, hit count at 6.
                                                if (optimizedGoldSpot.Count == 0)
                                                {
                                                    optimizedGoldSpot.Add(factor1GridPoint);
                                                    optimizedGoldSpot.Add(factor2GridPoint);
                                                    optimizedGoldSpot.Add(factor3GridPoint);
                                                    optimizedGoldSpot.Add(factor4GridPoint);
                                                    optimizedGoldSpot.Add(factor5GridPoint);
                                                    optimizedGoldSpot.Add(positive_double_attribute);
                                                    optimizedGoldSpot.Add(outer);
                                                }
                                                else
                                                {
                                                    // More in-spec hits wins, and a tie goes to an equal
                                                    // or higher last-sample score, so the later point
                                                    // wins. The count is read back as an
                                                    // Int32.
                                                    if (outer > Convert.ToInt32(optimizedGoldSpot[6]) || (outer == Convert.ToInt32(optimizedGoldSpot[6]) && positive_double_attribute >= Convert.ToDouble(optimizedGoldSpot[5])))
                                                    {
                                                        optimizedGoldSpot.Clear();
                                                        optimizedGoldSpot.Add(factor1GridPoint);
                                                        optimizedGoldSpot.Add(factor2GridPoint);
                                                        optimizedGoldSpot.Add(factor3GridPoint);
                                                        optimizedGoldSpot.Add(factor4GridPoint);
                                                        optimizedGoldSpot.Add(factor5GridPoint);
                                                        optimizedGoldSpot.Add(positive_double_attribute);
                                                        optimizedGoldSpot.Add(outer);
                                                    }

                                                }
                                                // Cleared before the next grid point.
                                                positive_double_attribute = 0;
                                                outer = 0;
                                                // Steps the innermost axis.
                                                factor5Value += Convert.ToDouble(FactorPrecisionList[temp + 4]);
                                            }
                                            factor4Value += Convert.ToDouble(FactorPrecisionList[temp + 3]);

                                        }
                                        factor3Value += Convert.ToDouble(FactorPrecisionList[temp + 2]);
                                    }
                                    factor2Value += Convert.ToDouble(FactorPrecisionList[temp + 1]);
                                }
                                // Steps the outermost axis after a full sweep of the inner four.
                                factor1Value += Convert.ToDouble(FactorPrecisionList[temp]);
                            }
                        }
                }
                else
                {
                    // The error string is the list's only entry, and the four arrays are returned
                    // allocated and all zero.
                    optimizedGoldSpot.Add("Invalid Parameter");
                }
            
        }

    }
}
