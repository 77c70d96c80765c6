/*
 * Tests CoefficientCalculation, the design-of-experiments calculator, through four jobs: the
 * response mean and tornado chart of effects, the process-sensitivity chart, gold-spot
 * optimisation over a factor grid, and the dynamic process window of contour and limit lines. Each
 * test builds a fresh calculator and, where drawing is checked, a fresh Dundas Chart, then reads
 * the series, labels and axes it filled. Job 4 chains its calls: CalculateContourCoordinate fills
 * the lists that DrawDynamicLines draws, and CalculateUSL_LSL fills those for DrawLslNominalUsl.
 * Every call takes P last; with any other string the methods return 0 or "Invalid Parameter", or
 * leave the chart as it was.
 */
using System.Collections;
using System.Linq;
using Dundas.Charting.WinControl;
using NautilusDLL.Doe;
using Xunit;

namespace Backend.Tests
{
    public class DoeTests
    {
        /// <summary>
        /// Every CoefficientCalculation call here receives this string; the refusal tests pass "x"
        /// instead to reach the rejecting branch.
        /// </summary>
        const string P = "SECURITY_PARAMETER";

        /// <summary>
        /// Ys and Xs flatten a series' points into arrays so that a whole series is compared in one
        /// assertion.
        /// </summary>
        static double[] Ys(Series s) { return s.Points.Select(p => p.YValue).ToArray(); }
        static double[] Xs(Series s) { return s.Points.Select(p => p.XValue).ToArray(); }
        /// <summary>
        /// The calculation methods take untyped ArrayLists; params lets a test write List(2, 4, 6).
        /// </summary>
        static ArrayList List(params double[] v) { return new ArrayList(v); }
        static double[] D(ArrayList l) { return l.Cast<object>().Select(System.Convert.ToDouble).ToArray(); }

        // ---- Job 1: response mean and tornado chart ----

        [Fact]
        public void Job1_mean_and_tornado_chart_pair_each_effect_with_its_name()
        {
            var calc = new CoefficientCalculation();
            // (2 + 4 + 6) / 3 = 4.
            Assert.Equal(4, calc.YdubleBar(List(2, 4, 6), P));

            var chart = new Chart();
            // The factor names are read from the custom items of the legend of this name, so it is
            // added before drawing.
            chart.Legends.Add("LabelSeries");
            // Effects A = 3, B = -1, AB = 0.5 are doubled (6, -2, 1) and drawn largest magnitude first.
            ArrayList effects = List(3, -1, 0.5);
            // With two factors the effects list holds A, B and AB; the 2 is the factor count.
            calc.DrawTornado_Chart(effects, new ArrayList { "Speed", "Temp" }, 2, chart, "Effects", P);

            Assert.Equal("Effects", chart.Titles.Single().Text);
            Series bars = chart.Series["Variations"];
            Assert.Equal(SeriesChartType.StackedBar, bars.Type);
            Assert.Equal(new double[] { 6, -2, 1 }, Ys(bars));
            // Bars stay in drawing order at X positions 1, 2 and 3.
            Assert.Equal(new double[] { 1, 2, 3 }, Xs(bars));
            Assert.Equal(new[] { "6", "-2", "1" }, bars.Points.Select(p => p.Label));
            var labels = chart.ChartAreas["Default"].AxisX.CustomLabels;
            Assert.Equal(new[] { "A", "B", "A * B" }, labels.Select(l => l.Text));
            // Each axis label spans one unit either side of its bar: the bar at 1 is labelled over
            // 0 to 2.
            Assert.Equal(new double[] { 0, 1, 2 }, labels.Select(l => l.From));
            Assert.Equal(new double[] { 2, 3, 4 }, labels.Select(l => l.To));
            Assert.Equal(new[] { "A = Speed", "B = Temp" }, chart.Legends["LabelSeries"].CustomItems.Select(i => i.Name));
            // The single Y-axis strip line at offset 0 marks where effects change sign.
            Assert.Equal(0, chart.ChartAreas["Default"].AxisY.StripLines.Single().IntervalOffset);
            // The caller's list comes back doubled and in drawing order.
            Assert.Equal(new double[] { 6, -2, 1 }, D(effects));
        }

        [Fact]
        public void Tornado_redrawn_on_the_same_chart_lists_only_its_own_factors()
        {
            var calc = new CoefficientCalculation();
            var chart = new Chart();
            chart.Legends.Add("LabelSeries");
            calc.DrawTornado_Chart(List(3, -1, 0.5), new ArrayList { "Speed", "Temp" }, 2, chart, "t", P);
            calc.DrawTornado_Chart(List(1, 2, 0.5), new ArrayList { "Hold", "Pack" }, 2, chart, "t", P);
            // Only the second drawing's names appear, so the Speed and Temp items do not survive a
            // redraw.
            Assert.Equal(new[] { "A = Hold", "B = Pack" }, chart.Legends["LabelSeries"].CustomItems.Select(i => i.Name));
        }

        [Fact]
        public void Mean_and_tornado_refuse_a_wrong_parameter_and_an_empty_list()
        {
            var calc = new CoefficientCalculation();
            Assert.Equal(0, calc.YdubleBar(List(2, 4, 6), "x"));
            // An empty list also yields 0 rather than dividing by a count of zero.
            Assert.Equal(0, calc.YdubleBar(new ArrayList(), P));

            var chart = new Chart();
            chart.Series.Add("Old");
            calc.DrawTornado_Chart(List(3, -1, 0.5), new ArrayList { "a", "b" }, 2, chart, "t", "x");
            calc.DrawTornado_Chart(new ArrayList(), new ArrayList { "a", "b" }, 2, chart, "t", P);
            // Neither refused call touched the chart: the pre-existing "Old" series is the only
            // one and no title was added.
            Assert.Equal("Old", chart.Series.Single().Name);
            Assert.Empty(chart.Titles);
        }

        [Fact]
        public void Tornado_orders_by_magnitude_with_names_for_three_factors()
        {
            var calc = new CoefficientCalculation();
            var chart = new Chart();
            chart.Legends.Add("LabelSeries");
            // A, B, C, AB, BC, AC = 0.5, -3, 1, 0.25, 2, -0.1 -> doubled, by magnitude:
            // B -6, BC 4, C 2, A 1, AB 0.5, AC -0.2
            calc.DrawTornado_Chart(List(0.5, -3, 1, 0.25, 2, -0.1), new ArrayList { "a", "b", "c" }, 3, chart, "t", P);
            // Sorted by absolute value with the sign kept: |-6| > |4| > |2| > |1| > |0.5| >
            // |-0.2|.
            Assert.Equal(new double[] { -6, 4, 2, 1, 0.5, -0.2 }, Ys(chart.Series["Variations"]));
            // Interactions are named from their two factor letters; AC came last in the input and
            // sorts last here.
            Assert.Equal(new[] { "B", "B * C", "C", "A", "A * B", "A * C" },
                chart.ChartAreas["Default"].AxisX.CustomLabels.Select(l => l.Text));
        }

        // ---- Job 2: process-sensitivity chart ----

        [Fact]
        public void Job2_process_chart_plots_samples_limits_and_run_averages()
        {
            var calc = new CoefficientCalculation();
            var chart = new Chart();
            // Two samples of three runs: rows 1 2 3 and 4 5 6, averages 2.5 3.5 4.5.
            // Nominal 3.5 +3/-3: limits 6.5 and 0.5; span 6 pads the axis to 7.1 and -0.1.
            calc.DrawProcess_Chart(List(1, 2, 3, 4, 5, 6), 3.5, 3, 3, chart, "Process", 3, 2, "Run", P);

            // Two samples give three ProcessPoints series: the first two plot the samples and the
            // third carries the run averages as tooltips, which Average plots as values.
            Assert.Equal(new[] { "MaxLine", "MinLine", "NomLine", "ProcessPoints1", "ProcessPoints2", "ProcessPoints3", "Average" },
                chart.Series.Select(s => s.Name));
            Assert.Equal(new double[] { 6.5, 6.5, 6.5 }, Ys(chart.Series["MaxLine"]));
            Assert.Equal(new double[] { 0.5, 0.5, 0.5 }, Ys(chart.Series["MinLine"]));
            Assert.Equal(new double[] { 3.5, 3.5, 3.5 }, Ys(chart.Series["NomLine"]));
            // Values are read row by row: the first three form sample 1.
            Assert.Equal(new double[] { 1, 2, 3 }, Ys(chart.Series["ProcessPoints1"]));
            Assert.Equal(new double[] { 4, 5, 6 }, Ys(chart.Series["ProcessPoints2"]));
            Assert.Equal(new[] { "2.5", "3.5", "4.5" }, chart.Series["ProcessPoints3"].Points.Select(p => p.ToolTip));
            Assert.Equal(new double[] { 2.5, 3.5, 4.5 }, Ys(chart.Series["Average"]));
            var area = chart.ChartAreas["Default"];
            // The limit span 6.5 - 0.5 = 6 pads each end by a tenth, 0.6: 6.5 + 0.6 = 7.1 and 0.5
            // - 0.6 = -0.1.
            Assert.Equal(7.1, area.AxisY.Maximum, 10);
            Assert.Equal(-0.1, area.AxisY.Minimum, 10);
            // The X axis runs over the run numbers 1 to 3.
            Assert.Equal(1, area.AxisX.Minimum);
            Assert.Equal(3, area.AxisX.Maximum);
            Assert.Equal("Run", area.AxisX.Title);
        }

        [Fact]
        public void Process_chart_keeps_the_previous_drawing_for_equal_samples_or_a_wrong_parameter()
        {
            var calc = new CoefficientCalculation();
            var chart = new Chart();
            chart.Series.Add("Old");
            // Every value is 2, so the samples do not vary and nothing is drawn.
            calc.DrawProcess_Chart(List(2, 2, 2, 2), 2, 1, 1, chart, "t", 2, 2, "x", P);
            calc.DrawProcess_Chart(List(1, 2, 3, 4), 2, 1, 1, chart, "t", 2, 2, "x", "x");
            Assert.Equal("Old", chart.Series.Single().Name);
            Assert.Empty(chart.Titles);
        }

        // ---- Job 3: gold-spot optimisation and prediction ----

        [Fact]
        public void Job3_factor_midpoints_and_gold_spot_find_the_only_setting_in_spec()
        {
            var calc = new CoefficientCalculation();
            // Pairs (0, 10) and (20, 40): midpoints 5 and 30.
            Assert.Equal(new double[] { 5, 30 }, D(calc.calPredictionEqnFactorValue(List(0, 10, 20, 40), 2, P)));

            // Factors 0..10 in steps of 5 with no spread (coded -1, 0, 1). y = 10 + 2 x1 + 4 x2 takes
            // 4, 6, ..., 16 on the grid and lies in 10 +-1 only at (5, 5): count 1, score 1^2 = 1.
            double[] max, min, maxQual, minQual;
            ArrayList best;
            // The four leading lists are per-factor low, high, step and spread, here 0, 10, 5 and
            // 0.
            calc.calOptimizedGoldSpot(List(0, 0), List(10, 10), List(5, 5), List(0, 0), 2,
                List(10), List(1), List(1), new ArrayList(), new ArrayList(),
                List(10), List(2, 4, 0), 1, P, out max, out min, out maxQual, out minQual, out best);
            // best holds x1, x2, the score and the in-spec count.
            Assert.Equal(new double[] { 5, 5, 1, 1 }, D(best));
            // In coded units the extremes are 10 + 2 + 4 = 16 at the top corner and 10 - 2 - 4 = 4
            // at the bottom.
            Assert.Equal(16, max[0], 10);
            Assert.Equal(4, min[0], 10);

            // y = 10 + 0.5 x1 is in spec everywhere (9.5, 10, 10.5); the tie on count goes to the centred
            // x1 = 5, scored by the nearer limit (1^2 against 0.5^2). x2 has no effect: the last one wins.
            calc.calOptimizedGoldSpot(List(0, 0), List(10, 10), List(5, 5), List(0, 0), 2,
                List(10), List(1), List(1), new ArrayList(), new ArrayList(),
                List(10), List(0.5, 0, 0), 1, P, out max, out min, out maxQual, out minQual, out best);
            // Every x2 gives the same count and score, so the last grid value, 10, is kept.
            Assert.Equal(new double[] { 5, 10, 1, 1 }, D(best));
        }

        [Fact]
        public void Prediction_and_gold_spot_refuse_a_wrong_parameter()
        {
            var calc = new CoefficientCalculation();
            // Instead of midpoints the result is a one-element list holding the message.
            Assert.Equal(new ArrayList { "Invalid Parameter" }, calc.calPredictionEqnFactorValue(List(0, 10), 1, "x"));
            double[] max, min, maxQual, minQual;
            ArrayList best;
            calc.calOptimizedGoldSpot(List(0, 0), List(10, 10), List(5, 5), List(0, 0), 2,
                List(10), List(1), List(1), new ArrayList(), new ArrayList(),
                List(10), List(2, 4, 0), 1, "x", out max, out min, out maxQual, out minQual, out best);
            Assert.Equal(new ArrayList { "Invalid Parameter" }, best);
            // The out arrays are still assigned, left at zero.
            Assert.All(max, v => Assert.Equal(0, v));
        }

        [Fact]
        public void Gold_spot_for_three_factors_ranks_the_in_spec_count_over_1000_samples()
        {
            var calc = new CoefficientCalculation();
            // y = 10 + 2 x1 + 4 x2 + 8 x3 is 10 only at the centre (5, 5, 5); without spread all
            // 1000 samples there pass: [5, 5, 5, score 1, count 1000].
            double[] max, min, maxQual, minQual;
            ArrayList best;
            calc.calOptimizedGoldSpot(List(0, 0, 0), List(10, 10, 10), List(5, 5, 5), List(0, 0, 0), 3,
                List(10), List(1), List(1), new ArrayList(), new ArrayList(),
                List(10), List(2, 4, 8, 0, 0, 0), 1, P, out max, out min, out maxQual, out minQual, out best);
            // The count of 1000 comes fifth; with three factors each setting is sampled 1000
            // times.
            Assert.Equal(new double[] { 5, 5, 5, 1, 1000 }, D(best));
            // Coded extremes: 10 + 2 + 4 + 8 = 24 and 10 - 14 = -4.
            Assert.Equal(24, max[0], 10);
            Assert.Equal(-4, min[0], 10);
        }

        // ---- Job 4: dynamic process window ----

        [Fact]
        public void Job4_process_window_draws_contours_limits_and_real_axis_labels()
        {
            var calc = new CoefficientCalculation();
            var chart = new Chart();
            // Two factors, y = x1 + x2: corners -2..2, 2 lines give levels -2, 0, 2 sampled at -1, 0, 1.
            ArrayList effects = List(1, 1, 0), ybar = List(0);
            ArrayList second, first, levels, y, firstY;
            // Effects are b1, b2 and b12, and ybar is the intercept; the corner responses run from
            // -2 to 2, split into 2 intervals for the levels.
            calc.CalculateContourCoordinate(0, 0, 1, 0, "", 2, 2, effects, ybar, out second, out first, out levels, out y, out firstY, P);
            Assert.Equal(new double[] { -2, 0, 2 }, D(levels));
            // x1 is stepped over -1, 0, 1 once for each level.
            Assert.Equal(new double[] { -1, 0, 1, -1, 0, 1, -1, 0, 1 }, D(first));
            // Solving level = x1 + x2 for x2: level -2 gives -1, -2, -3; level 0 gives 1, 0, -1;
            // level 2 gives 3, 2, 1.
            Assert.Equal(new double[] { -1, -2, -3, 1, 0, -1, 3, 2, 1 }, D(second));

            // Factor 1 runs 10..20, factor 2 100..200.
            ArrayList high = List(20, 200), low = List(10, 100);
            // One series S1-k is drawn per level; high and low turn coded axis positions into real
            // factor labels.
            calc.DrawDynamicLines("1", 0, chart, 0, 1, first, 2, second, false, 0, false, false, levels, high, low);
            // Line 1 (level -2) lies outside the square; line 2 (level 0) is x2 = -x1.
            Assert.Empty(chart.Series["S1-1"].Points);
            Series line = chart.Series["S1-2"];
            Assert.Equal(new double[] { -1, 0, 1 }, Xs(line));
            Assert.Equal(new double[] { 1, 0, -1 }, Ys(line));
            // The middle point of a drawn line is labelled with its level.
            Assert.Equal("0", line.Points[1].Label);
            var area = chart.ChartAreas["Default"];
            Assert.Equal(new double[] { -1, 1, -1, 1 }, new[] { area.AxisX.Minimum, area.AxisX.Maximum, area.AxisY.Minimum, area.AxisY.Maximum });
            // Coded -0.8 is one tenth up the range: 11 on X, 110 on Y.
            Assert.Equal("11", area.AxisX.CustomLabels[0].Text);
            Assert.Equal(-0.9, area.AxisX.CustomLabels[0].From, 10);
            Assert.Equal(-0.7, area.AxisX.CustomLabels[0].To, 10);
            Assert.Equal("12", area.AxisX.CustomLabels[1].Text);
            Assert.Equal("110", area.AxisY.CustomLabels[0].Text);

            // Limits 1 +-1 with nominal 0: x2 = -1 - x1, 1 - x1 and -x1.
            ArrayList f1, c1, f2, c2, fn, cn;
            // x2 is solved from each limit at x1 = -1, 0, 1: LSL gives -1 - x1 = 0, -1, -2, USL
            // gives 1 - x1 and nominal gives -x1.
            calc.CalculateUSL_LSL(0, 0, 1, ybar, -1, 1, 0, 0, effects, 2, chart, 2, false, out f1, out c1, out f2, out c2, out fn, out cn);
            Assert.Equal(new double[] { 0, -1, -2 }, D(c1));
            Assert.Equal(new double[] { 2, 1, 0 }, D(c2));
            Assert.Equal(new double[] { 1, 0, -1 }, D(cn));
            Assert.Equal(new double[] { -1, 0, 1 }, D(f1));

            calc.DrawLslNominalUsl(0, chart, false, 0, c1, f1, c2, f2, cn, fn, new ArrayList { "LSL", "USL", "Nominal" });
            // Only in-range points are drawn: LSL keeps (-1, 0) and (0, -1) and drops (1, -2); USL
            // drops (-1, 2).
            Assert.Equal(new double[] { -1, 0 }, Xs(chart.Series["Old0"]));
            Assert.Equal(new double[] { 0, -1 }, Ys(chart.Series["Old0"]));
            Assert.Equal("LSL", chart.Series["Old0"].Points[1].Label);
            Assert.Equal(new double[] { 0, 1 }, Xs(chart.Series["New0"]));
            Assert.Equal(new double[] { 1, 0 }, Ys(chart.Series["New0"]));
            Assert.Equal(new double[] { 1, 0, -1 }, Ys(chart.Series["Nom0"]));
            Assert.Equal("Nominal", chart.Series["Nom0"].Points[1].Label);
            // The caller's lists are left as they were.
            Assert.Equal(new double[] { 0, -1, -2 }, D(c1));
            Assert.Equal(new double[] { -1, 0, 1 }, D(f1));
            Assert.Equal(new double[] { 2, 1, 0 }, D(c2));
            Assert.Equal(new double[] { -1, 0, 1 }, D(f2));
        }

        [Fact]
        public void Process_window_samples_both_ends_of_the_coded_range_for_any_line_count()
        {
            var calc = new CoefficientCalculation();
            // y = x1 + x2 with 3 lines: levels -2, -2/3, 2/3, 2, each sampled at -1, -0.33, 0.33, 1.
            ArrayList effects = List(1, 1, 0), ybar = List(0);
            ArrayList second, first, levels, y, firstY;
            // Three lines give four levels, each sampled at four x1 values: 4 x 4 = 16 entries,
            // with the samples rounded to two decimals.
            calc.CalculateContourCoordinate(0, 0, 1, 0, "", 3, 2, effects, ybar, out second, out first, out levels, out y, out firstY, P);
            Assert.Equal(4, levels.Count);
            Assert.Equal(new double[] { -1, -0.33, 0.33, 1 }, D(first).Take(4));
            Assert.Equal(16, first.Count);

            ArrayList f1, c1, f2, c2, fn, cn;
            // Limits are computed here without a chart, with null passed in its place.
            calc.CalculateUSL_LSL(0, 0, 1, ybar, -1, 1, 0, 0, effects, 2, null, 3, false, out f1, out c1, out f2, out c2, out fn, out cn);
            Assert.Equal(new double[] { -1, -0.33, 0.33, 1 }, D(f1));
            // -1 - x1 at each rounded sample: 0, -0.67, -1.33, -2.
            Assert.Equal(new double[] { 0, -0.67, -1.33, -2 }, D(c1).Select(v => System.Math.Round(v, 2)));
        }

        [Fact]
        public void Contour_line_entering_the_window_in_its_last_interval_is_drawn()
        {
            var calc = new CoefficientCalculation();
            var chart = new Chart();
            // One line sampled at -1, 0, 1: the solved value 5, 3, 0.5 enters -1..1 only between 0 and 1.
            calc.DrawDynamicLines("1", 0, chart, 0, 1, List(-1, 0, 1), 1, List(5, 3, 0.5), false, 0, false, false, List(0), List(20, 200), List(10, 100));
            // The out-of-range point at x1 = 0 is kept as the start of the segment into the
            // window, so the line is drawn from there to (1, 0.5).
            Assert.Equal(new double[] { 0, 1 }, Xs(chart.Series["S1-1"]));
            Assert.Equal(new double[] { 3, 0.5 }, Ys(chart.Series["S1-1"]));
        }

        [Fact]
        public void Contour_five_factors_pair_1_4_second_series_lies_on_its_levels()
        {
            var calc = new CoefficientCalculation();
            // y = x1 + x4 + x0 x4 with the held factors at 1: y = x1 + 2 x4, corners -3..3, levels
            // -3, 0, 3. Second series steps x4 = -1, 0, 1 and solves x1 = level - 2 x4.
            var effects = new ArrayList();
            for (int i = 0; i < 15; i++)
                effects.Add(i == 1 || i == 4 || i == 8 ? 1.0 : 0.0);
            ArrayList second, first, levels, y, firstY;
            // Pair (1, 4) with the other factors held at 1; effects at indices 1, 4 and 8 give y =
            // x1 + x4 + x0 x4.
            calc.CalculateContourCoordinate(0, 1, 4, 1, "", 2, 5, effects, List(0), out second, out first, out levels, out y, out firstY, P);
            Assert.Equal(new double[] { -3, 0, 3 }, D(levels));
            Assert.Equal(new double[] { -1, 0, 1, -1, 0, 1, -1, 0, 1 }, D(firstY));
            // x1 = level - 2 x4: level -3 gives -1, -3, -5; level 0 gives 2, 0, -2; level 3 gives
            // 5, 3, 1.
            Assert.Equal(new double[] { -1, -3, -5, 2, 0, -2, 5, 3, 1 }, D(y));
        }

        [Fact]
        public void Limit_lines_hold_the_model_for_the_pairs_that_swapped_terms()
        {
            var calc = new CoefficientCalculation();
            ArrayList f1, c1, f2, c2, fn, cn;

            // Five factors, pair (1, 4), x4 stepped: y = x1 + x4 + x0 x4 with held factors at 1 is
            // x1 + 2 x4, so the LSL -1 gives x1 = -1 - 2 x4.
            var effects5 = new ArrayList();
            for (int i = 0; i < 15; i++)
                effects5.Add(i == 1 || i == 4 || i == 8 ? 1.0 : 0.0);
            // true makes x4 the stepped factor: f1 is x4 and c1 = -1 - 2 x4 = 1, -1, -3.
            calc.CalculateUSL_LSL(0, 1, 4, List(0), -1, 1, 0, 1, effects5, 5, null, 2, true, out f1, out c1, out f2, out c2, out fn, out cn);
            Assert.Equal(new double[] { -1, 0, 1 }, D(f1));
            Assert.Equal(new double[] { 1, -1, -3 }, D(c1));

            // Four factors, pair (0, 1), x0 stepped: y = x1 + x2 x3 with x2 = x3 = 1 is x1 + 1, so
            // LSL -1, USL 1 and nominal 0 give x1 = -2, 0 and -1.
            var effects4 = new ArrayList();
            for (int i = 0; i < 10; i++)
                effects4.Add(i == 1 || i == 6 ? 1.0 : 0.0);
            // With x1 + 1 the solved x1 does not depend on the stepped x0, so each limit gives a
            // constant column.
            calc.CalculateUSL_LSL(0, 0, 1, List(0), -1, 1, 0, 1, effects4, 4, null, 2, false, out f1, out c1, out f2, out c2, out fn, out cn);
            Assert.Equal(new double[] { -2, -2, -2 }, D(c1));
            Assert.Equal(new double[] { 0, 0, 0 }, D(c2));
            Assert.Equal(new double[] { -1, -1, -1 }, D(cn));
        }

        [Fact]
        public void Direction_of_a_coded_line_is_found_from_its_in_range_steps()
        {
            var calc = new CoefficientCalculation();
            // Only in-range values count: -0.5 to 0.5 rises, 0.5 to 0 falls (3 is out), equal
            // values give EqualCoordinate, and a list with none in range gives an empty string.
            Assert.Equal("Increment", calc.IdentifyIncrement_Decrement_LSB_USB_NOM_Multipleresponse(0, 3, List(-2, -0.5, 0.5)));
            Assert.Equal("Decrement", calc.IdentifyIncrement_Decrement_LSB_USB_NOM_Multipleresponse(0, 3, List(0.5, 0, 3)));
            Assert.Equal("EqualCoordinate", calc.IdentifyIncrement_Decrement_LSB_USB_NOM_Multipleresponse(0, 3, List(0.2, 0.2, 0.2)));
            Assert.Equal("", calc.IdentifyIncrement_Decrement_LSB_USB_NOM_Multipleresponse(0, 3, List(-3, -2, 5)));
            // The range -1 to 1 includes both ends.
            Assert.True(calc.Inrange(-1) && calc.Inrange(1));
            Assert.False(calc.Inrange(1.0001));
        }
    }
}
