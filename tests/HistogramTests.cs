using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using Xunit;

namespace Backend.Tests
{
    // Its tests answer dialogs found among the process's open forms, so they run alone.
    [CollectionDefinition("Histogram dialogs", DisableParallelization = true)]
    public class HistogramDialogs { }

    [Collection("Histogram dialogs")]
    public class HistogramTests
    {
        static double[] Xs(Series s) { return s.Points.Select(p => p.XValue).ToArray(); }
        static double[] Ys(Series s) { return s.Points.Select(p => p.YValue).ToArray(); }

        /// <summary>The colour each bar shows: its own, or the series colour when it has none.</summary>
        static Color[] Colours(Series s) { return s.Points.Select(p => p.Color.IsEmpty ? s.Color : p.Color).ToArray(); }

        static string[] Labels(Axis a) { return a.CustomLabels.Select(l => l.Text + " [" + l.From + ".." + l.To + "]").ToArray(); }

        // ---- Job 10: histogram with normal curves and spec limits; saved and copied ----

        [Fact]
        public void Job10_histogram_curves_and_limits_then_saved_and_copied()
        {
            var h = new Histogram.Histogram();
            var chart = new Chart();
            // Bins at 10, 11, 12 (width 1), counts 2, 5, 3; LSL 10.2 in the first bin, USL 12.2 in
            // the last; mean 11.1 with sigmas 0.8 and 1.
            int result = h.ShowChart(chart, new double[] { 2, 5, 3 }, new double[] { 10, 11, 12 }, 10.2, 12.2, 11.1, 0.8, 1, 1,
                true, true, true, "LSL", "USL");
            Assert.Equal(0, result);

            Assert.Equal(new[] { "Histogram", "Normal10.8", "Normal21", "USLLSL", "MeanSeries" }, chart.Series.Select(s => s.Name));
            Series bars = chart.Series["Histogram"];
            Assert.Equal(new double[] { 10, 11, 12 }, Xs(bars));
            Assert.Equal(new double[] { 2, 5, 3 }, Ys(bars));
            // The bins holding a limit are yellow; each bar's tooltip is its count.
            Assert.Equal(new[] { Color.Yellow, Color.LightGreen, Color.Yellow }, Colours(bars));
            Assert.Equal(new[] { "2", "5", "3" }, bars.Points.Select(p => p.ToolTip));

            // Curves over mean +- 3 sigma in 100 steps, points 1..99; at the mean (point 50) the
            // height is clInt * n / (sigma * sqrt(44/7)): 10 / (0.8 * 2.50713) and 10 / 2.50713.
            Series first = chart.Series["Normal10.8"], second = chart.Series["Normal21"];
            Assert.Equal(99, first.Points.Count);
            Assert.Equal(8.748, first.Points[0].XValue, 9);
            Assert.Equal(11.1, first.Points[49].XValue, 9);
            Assert.Equal(4.98577, first.Points[49].YValue, 4);
            Assert.Equal(3.98862, second.Points[49].YValue, 4);

            // Limit and mean markers at the top count plus 5 %.
            Series limits = chart.Series["USLLSL"];
            Assert.Equal(new double[] { 12.2, 10.2 }, Xs(limits));
            Assert.Equal(new double[] { 5.25, 5.25 }, Ys(limits));
            Assert.Equal(new[] { "USL", "LSL" }, limits.Points.Select(p => p.Label));
            Assert.Equal(new double[] { 11.1 }, Xs(chart.Series["MeanSeries"]));

            // X axis: bins 9.5..12.5 widened by 10 %, then to the second curve's 8.1..14.04.
            Axis x = chart.ChartAreas["Default"].AxisX;
            Assert.Equal(8.1, x.Minimum, 9);
            Assert.Equal(14.04, x.Maximum, 9);
            Assert.Equal(new[] { "10.0000 [9.5..10.5]", "12.0000 [11.5..12.5]", "11.1000 [10.6..11.6]" }, Labels(x));
            Assert.Empty(chart.Legends);

            // Saved where the user says, in the format of the name's extension.
            string dir = NewDirectory();
            var user = new DialogAnswerer { SaveAs = Path.Combine(dir, "histogram.png") };
            using (user)
                h.SaveImageToDisk(chart);
            Assert.Empty(user.Texts);
            byte[] png = File.ReadAllBytes(Path.Combine(dir, "histogram.png"));
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));

            // Copied: the chart is rendered to a bitmap of its size and put on the clipboard. Mono's
            // X11 clipboard hands images to no reader (GetImage gives null), so the image is read
            // back from the store the clipboard keeps in this process.
            chart.Size = new Size(320, 240);
            h.CopyChart(chart);
            object clipboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")
                .GetField("Clipboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal(new Size(320, 240), ((Image)clipboard.GetType().GetMethod("GetImage").Invoke(clipboard, null)).Size);
        }

        [Fact]
        public void Histogram_without_class_marks_uses_positions_1_to_n()
        {
            // Bins stand at 1, 2, 3 with width 1; USL 2.2 lies in bin 2, so bin 3 is out.
            var chart = new Chart();
            int result = new Histogram.Histogram().ShowChart(chart, new double[] { 5, 2, 3 }, null, double.NaN, 2.2, 2, 0.5, 0.5, 1,
                false, false, false, "LSL", "USL");
            Assert.Equal(1, result);  // drawn, but flagged: the class marks were missing
            Series bars = chart.Series["Histogram"];
            Assert.Equal(new double[] { 1, 2, 3 }, Xs(bars));
            Assert.Equal(new[] { Color.LightGreen, Color.Yellow, Color.Red }, Colours(bars));
            Axis x = chart.ChartAreas["Default"].AxisX;
            Assert.Equal(new[] { "1.0000 [0.5..1.5]", "3.0000 [2.5..3.5]", "2.0000 [1.5..2.5]" }, Labels(x));
            Assert.Equal(0.2, x.Minimum, 9);
            Assert.Equal(3.8, x.Maximum, 9);
        }

        [Fact]
        public void Each_call_on_one_histogram_judges_only_its_own_arrays()
        {
            var h = new Histogram.Histogram();
            var chart = new Chart();
            double[] counts = { 2, 5, 3 }, marks = { 10, 11, 12 };
            Assert.Equal(1, h.ShowChart(chart, null, marks, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, 1, false, false, false, "LSL", "USL"));
            Assert.Equal(0, h.ShowChart(chart, counts, marks, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, 1, false, false, false, "LSL", "USL"));
            Assert.Equal(new double[] { 2, 5, 3 }, Ys(chart.Series["Histogram"]));

            Assert.Equal(1, h.ShowChart(chart, counts, null, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, 1, false, false, false, "LSL", "USL"));
            Assert.Equal(0, h.ShowChart(chart, counts, marks, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, 1, false, false, false, "LSL", "USL"));
            Assert.Equal(new double[] { 10, 11, 12 }, Xs(chart.Series["Histogram"]));
        }

        [Fact]
        public void LSL_in_the_last_bin_marks_that_bin_and_those_below()
        {
            var chart = new Chart();
            new Histogram.Histogram().ShowChart(chart, new double[] { 2, 5, 3 }, new double[] { 10, 11, 12 }, 12.2, double.NaN, double.NaN,
                double.NaN, double.NaN, 1, false, false, false, "LSL", "USL");
            Assert.Equal(new[] { Color.Red, Color.Red, Color.Yellow }, Colours(chart.Series["Histogram"]));
        }

        [Fact]
        public void Second_curve_alone_widens_the_X_axis_only_to_its_own_range()
        {
            // Bins 98.5..101.5 give an axis of 98.2..101.8; the second curve spans 97..102.94.
            var chart = new Chart();
            new Histogram.Histogram().ShowChart(chart, new double[] { 2, 5, 3 }, new double[] { 99, 100, 101 }, double.NaN, double.NaN,
                100, 1, 1, 1, true, false, true, "LSL", "USL");
            Assert.Equal(new[] { "Histogram", "Normal21", "USLLSL", "MeanSeries" }, chart.Series.Select(s => s.Name));
            Axis x = chart.ChartAreas["Default"].AxisX;
            Assert.Equal(97, x.Minimum, 9);
            Assert.Equal(102.94, x.Maximum, 9);
        }

        [Fact]
        public void ShowChart_returns_1_for_data_it_cannot_plot()
        {
            var chart = new Chart();
            double[] counts = { 2, 5, 3 }, marks = { 10, 11, 12 };
            Func<double[], double[], int> show = (f, m) => new Histogram.Histogram().ShowChart(chart, f, m, 10, 12, 11, 1, 1, 1, true, true, true, "L", "U");
            Assert.Equal(1, show(new double[] { 2, double.NaN, 3 }, marks));
            Assert.Equal(1, show(counts, new double[] { 10, double.NaN, 12 }));
            Assert.Equal(1, show(counts, new double[] { 10, 11 }));
            Assert.Equal(1, show(null, marks));
            Assert.Empty(chart.Series);
        }

        [Fact]
        public void ShowChart_reports_a_failure_in_a_message_box()
        {
            // A chart without its "Default" area: the error is shown to the user.
            var chart = new Chart();
            chart.ChartAreas.Clear();
            var user = new DialogAnswerer();
            using (user)
                new Histogram.Histogram().ShowChart(chart, new double[] { 2, 5, 3 }, new double[] { 10, 11, 12 }, 10, 12, 11, 1, 1, 1,
                    false, false, false, "L", "U");
            Assert.Contains("Default", user.Texts.Single());
        }

        [Fact]
        public void SaveImageToDisk_format_follows_the_extension_and_cancel_saves_nothing()
        {
            var h = new Histogram.Histogram();
            var chart = new Chart();
            string dir = NewDirectory();

            var user = new DialogAnswerer { SaveAs = Path.Combine(dir, "histogram.bmp") };
            using (user)
                h.SaveImageToDisk(chart);
            Assert.Equal("BM", new string(File.ReadAllBytes(Path.Combine(dir, "histogram.bmp")).Take(2).Select(b => (char)b).ToArray()));

            user = new DialogAnswerer { SaveAs = Path.Combine(dir, "histogram.txt") };
            using (user)
                h.SaveImageToDisk(chart);
            Assert.Equal("This file format is not supported.", user.Texts.Single());

            using (new DialogAnswerer { SaveAs = "" })
                h.SaveImageToDisk(chart);
            Assert.Equal(new[] { "histogram.bmp" }, Directory.GetFiles(dir).Select(Path.GetFileName));
        }

        static string NewDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "histogram-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
