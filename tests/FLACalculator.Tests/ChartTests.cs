/*
 * Builds a main window with three docked tests before each test method. It opens one chart at a
 * time through Form1's Show methods and reads the resulting Chart series out of Form1's fields by
 * name. Steady and Uneven are imported once for the whole class from generated logs. xUnit creates
 * a new instance for each test method, so each test gets a fresh Form1. Dispose throws that form
 * away and reloads the settings, so changes such as PercentileAsFps do not carry into the next
 * test. The assertions expect a series or bar only for the two visible tests, in docking order
 * unless a chart sorts by value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FLACalculator.Properties;
using Xunit;

namespace FLACalculator.Tests
{
    /// <summary>
    /// Two visible tests and a hidden one, docked in the main window, charted through Form1.
    /// </summary>
    public class ChartTests : IDisposable
    {
        // 90 frames of 30 ms: 34, 33 and 34 fps per second (the first second counts from one).
        static readonly FLACalculations Steady = Logs.Import("Frame,Time (ms)\n" + Logs.Rows(90, (i, t) => i + "," + t)).Result;
        // 100 frames of 14 and 34 ms in turn: 42 and 42 fps, then a 0.4 s tail that is dropped.
        static readonly FLACalculations Uneven = Logs.Import("Frame,Time (ms)\n" + Logs.Rows(100, (i, t) => i + "," + (i % 2 == 1 ? 14 : 34))).Result;

        readonly Form1 form1 = Ui.ShowForm1();

        public ChartTests()
        {
            Ui.Dock(form1, 1, "Steady", Steady, Color.Red);
            Ui.Dock(form1, 2, "Uneven", Uneven, Color.Blue);
            // The third test reuses Steady's figures but passes false. No chart below expects a
            // series or bar named Hidden, so a hidden test must be left out of every chart.
            Ui.Dock(form1, 3, "Hidden", Steady, Color.Green, false);
        }

        public void Dispose()
        {
            form1.Dispose();
            Settings.Default.Reload();
        }

        /// <summary>
        /// Finds the child form held in the named Form1 field, then its control named chart1. Both
        /// lookups go by string, so renaming either field or control breaks these tests without a
        /// compile error.
        /// </summary>
        Chart ChartOf(string field)
        {
            return Ui.Get<Chart>(Ui.Get<Form>(form1, field), "chart1");
        }

        /// <summary>
        /// Both sides are rounded to six decimals, so values such as 101.0 / 3 match what the chart
        /// stores despite floating-point noise. Only the first Y value of each point is compared.
        /// </summary>
        static void AssertValues(IEnumerable<double> expected, Series series)
        {
            Assert.Equal(expected.Select(v => Math.Round(v, 6)), series.Points.Select(p => Math.Round(p.YValues[0], 6)));
        }

        /// <summary>A bar series holds a bar per visible test in the given order and colours.</summary>
        static void AssertBars(Series series, string[] names, Color[] colors, params double[] values)
        {
            Assert.Equal(names, series.Points.Select(p => p.AxisLabel));
            Assert.Equal(colors, series.Points.Select(p => p.Color));
            // Bars stand at X = 1, 2, … in the given order, one per name.
            Assert.Equal(Enumerable.Range(1, names.Length).Select(x => (double)x), series.Points.Select(p => p.XValue));
            AssertValues(values, series);
        }

        [Fact]
        public void FrameTimesDrawALinePerVisibleTest()
        {
            form1.ShowFrameTimeChart();
            Series[] series = ChartOf("_chartFrameTime").Series.ToArray();

            Assert.Equal(new[] { "Steady", "Uneven" }, series.Select(s => s.LegendText));
            Assert.Equal(new[] { Color.Red, Color.Blue }, series.Select(s => s.Color));
            Assert.Equal(Enumerable.Range(1, 90).Select(x => (double)x), series[0].Points.Select(p => p.XValue));
            // Steady's line has 90 points of 30 ms with X running from 1 to 90. Uneven's points
            // alternate between 14 and 34 ms, starting with 14 ms for frame 1.
            AssertValues(Enumerable.Repeat(30.0, 90), series[0]);
            AssertValues(Enumerable.Range(1, 100).Select(i => i % 2 == 1 ? 14.0 : 34.0), series[1]);
        }

        [Fact]
        public void FrameRateProcessDrawsTheRateOfEachSecond()
        {
            form1.ShowFrameRateProcessChart();
            Series[] series = ChartOf("_chartFrameRateProcess").Series.ToArray();

            Assert.Equal(new[] { "Steady", "Uneven" }, series.Select(s => s.LegendText));
            // Steady's 2.7 s of frames give seconds 1 to 3. Uneven's 50 × 14 + 50 × 34 = 2400 ms
            // give only two seconds, because its 0.4 s tail is left out.
            Assert.Equal(new[] { 1.0, 2, 3 }, series[0].Points.Select(p => p.XValue));
            AssertValues(new[] { 34.0, 33, 34 }, series[0]);
            AssertValues(new[] { 42.0, 42 }, series[1]);
        }

        [Fact]
        public void FrameRateResultsAreBarsByAverageFrameRate()
        {
            var names = new[] { "Steady", "Uneven" };
            var colors = new[] { Color.Red, Color.Blue };

            form1.ShowFrameRateResultChart();
            // The average of Steady's per-second rates is (34 + 33 + 34) / 3 = 101/3 ≈ 33.667.
            // Both of Uneven's seconds read 42.
            AssertBars(ChartOf("_chartFrameRate").Series["Series1"], names, colors, 101.0 / 3, 42);

            form1.ShowFrameRateResultMinMaxChart();
            Chart minMax = ChartOf("_chartFrameRateMinMax");
            // Min and Max are the lowest and highest per-second rates: 33 and 34 for Steady, and
            // 42 for both with Uneven.
            AssertBars(minMax.Series["Min"], names, colors, 33, 42);
            AssertBars(minMax.Series["Avg"], names, colors, 101.0 / 3, 42);
            AssertBars(minMax.Series["Max"], names, colors, 34, 42);
        }

        [Fact]
        public void VariabilityAndStutteringAreStackedLargestFirst()
        {
            form1.ShowVarStutResultChart();
            Chart chart = ChartOf("_chartVarStut");

            // Here the order is by size, not by docking. Uneven has a non-zero variability and
            // comes first. Steady's constant 30 ms frames give 0 for both measures.
            var names = new[] { "Uneven", "Steady" };
            AssertBars(chart.Series["Variability"], names, new[] { Color.Blue, Color.Red }, Uneven.Variability, 0);
            // Each test's stuttering bar uses a lighter shade of that test's colour, as made by
            // ControlPaint.Light.
            AssertBars(chart.Series["Stuttering"], names, new[] { ControlPaint.Light(Color.Blue), ControlPaint.Light(Color.Red) }, Uneven.Stuttering, 0);
            Assert.True(Uneven.Stuttering > 1);
        }

        [Fact]
        public void PercentilesInMillisecondsAndInFps()
        {
            form1.ShowPercentiles();
            Series[] series = ChartOf("_chartPercentile").Series.ToArray();
            // There are 99 points, one for each percentile from 1 to 99. Steady's constant frames
            // give 30 ms at every point.
            Assert.Equal(Enumerable.Range(1, 99).Select(x => (double)x), series[0].Points.Select(p => p.XValue));
            AssertValues(Enumerable.Repeat(30.0, 99), series[0]);
            // Half the frames take 14 ms and half 34 ms: percentile 50 reads the first of 34 ms.
            AssertValues(Enumerable.Range(1, 99).Select(p => p < 50 ? 14.0 : 34.0), series[1]);

            Settings.Default.PercentileAsFps = true;
            form1.ShowPercentiles();
            Chart chart = ChartOf("_chartPercentile");
            // With PercentileAsFps, each value becomes 1000 divided by the frame time. That gives
            // 1000 / 14 ≈ 71.429 below percentile 50 and 1000 / 34 ≈ 29.412 from 50 on.
            AssertValues(Enumerable.Range(1, 99).Select(p => p < 50 ? 1000 / 14.0 : 1000 / 34.0), chart.Series[1]);
            Assert.Equal("FPS", chart.ChartAreas[0].AxisY.Title);
            // The legend's 99th-percentile column shows the value at 99, not the curve's top.
            string legend = (string)typeof(Chart).GetMethod("LegendLabel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { chart.Series[1] });
            // The value at percentile 99 is 1000 / 34, which N3 formats as 29.412 in a culture
            // that uses a point as its decimal separator.
            Assert.EndsWith((1000 / 34.0).ToString("N3"), legend);
        }

        [Fact]
        public void TimeSpentBeyondSumsTheTimeOverTheLimit()
        {
            form1.ShowTimeSpent();
            // 90 frames of 30 ms spend 13.3 ms each beyond 16.7 ms; of the other test only its 50
            // frames of 34 ms count, with 17.3 ms each.
            AssertBars(ChartOf("_chartTimeSpent").Series[0], new[] { "Steady", "Uneven" }, new[] { Color.Red, Color.Blue }, 90 * 13.3, 50 * 17.3);
        }

        [Fact]
        public void ComparableFrameRateIsLargestSumFirst()
        {
            form1.ShowComparableFps();
            // Uneven's mean frame time is (14 + 34) / 2 = 24 ms, and its variability and
            // stuttering are added to that. Steady's sum is its 30 ms alone. Since the expected
            // order puts Uneven first, Uneven's sum must exceed 30.
            double unevenSum = 24 + Uneven.Variability + Uneven.Stuttering;
            AssertBars(ChartOf("_chartComparableFrameRate").Series[0], new[] { "Uneven", "Steady" }, new[] { Color.Blue, Color.Red }, 1000 / unevenSum, 1000 / 30.0);
        }

        [Fact]
        public void SavedLayoutBringsTheChartsBackInPlace()
        {
            form1.ShowFrameTimeChart();
            form1.ShowPercentiles();
            Form frameTimes = Ui.Get<Form>(form1, "_chartFrameTime");
            // These bounds are what the saved layout must bring back later in the test.
            frameTimes.Bounds = new Rectangle(40, 60, 500, 300);
            Ui.Get<Form>(form1, "_chartPercentile").Bounds = new Rectangle(300, 200, 450, 350);
            try
            {
                Ui.Answer(DialogResult.Yes);
                Ui.Call(form1, "saveLayoutToolStripMenuItem_Click");
                // A position is stored as X,Y,width,height. The time-spent chart was not open when
                // the layout was saved, so its entry stays empty.
                Assert.Equal("40,60,500,300", Settings.Default.ChartFrameTimesPos);
                Assert.Equal("", Settings.Default.ChartTimeSpentPos);

                form1.ShowTimeSpent();
                Ui.Answer(DialogResult.Yes);
                // Closing all charts disposes every chart form, including the time-spent chart
                // opened after the save.
                Ui.Call(form1, "closeAllChartsToolStripMenuItem_Click");
                Assert.True(frameTimes.IsDisposed);
                Assert.False(form1.IsSometimeWndOpened());

                form1.ShowTimeSpent();
                // Showing all charts reopens those with a saved position at their saved bounds.
                // The time-spent chart, reopened just before but without a saved position, ends up
                // disposed.
                Ui.Call(form1, "showAllChartsToolStripMenuItem_Click");
                Assert.True(Ui.Get<Form>(form1, "_chartTimeSpent").IsDisposed);
                Assert.Equal(new Rectangle(40, 60, 500, 300), Ui.Get<Form>(form1, "_chartFrameTime").Bounds);
                Assert.Equal(new Rectangle(300, 200, 450, 350), Ui.Get<Form>(form1, "_chartPercentile").Bounds);

                string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(folder);
                form1.SaveAllCharts(folder);
                // SaveAllCharts writes one PNG for each open chart. Only the two restored charts
                // are open, so two files appear; their names are sorted before comparing.
                Assert.Equal(new[] { "FrameTimesChart.png", "PercentilesChart.png" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            }
            finally
            {
                // Yes is supplied twice for the delete handler. Settings.Default.Reload in Dispose
                // only drops unsaved changes, so the layout is deleted here to undo whatever the
                // save may have stored.
                Ui.Answer(DialogResult.Yes, 2);
                Ui.Call(form1, "deleteLayoutToolStripMenuItem_Click");
            }
        }
    }
}
