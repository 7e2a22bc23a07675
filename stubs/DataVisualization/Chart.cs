// Stand-in for the framework's System.Windows.Forms.DataVisualization chart, which does not run
// under Mono; drawn through ZedGraph. This file holds the control: it turns the model into a
// ZedGraph GraphPane on every paint and for SaveImage.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Text.RegularExpressions;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105),
            Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221), Color.FromArgb(202, 107, 75),
            Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129)
        };

        private static readonly Font SmallFont = new Font("Microsoft Sans Serif", 8F);

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this, null);
            Series = new ChartNamedElementCollection<Series>(this, null);
            Titles = new ChartNamedElementCollection<Title>(this, null);
            Legends = new ChartNamedElementCollection<Legend>(this, null);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartNamedElementCollection<Series> Series { get; private set; }
        public ChartNamedElementCollection<Title> Titles { get; private set; }
        public ChartNamedElementCollection<Legend> Legends { get; private set; }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        public void SaveImage(string fileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height))) {
                using (Graphics g = Graphics.FromImage(bitmap)) {
                    Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }
                // Only Jpeg, Bmp and Gif keep their format here, and every other ChartImageFormat,
                // such as Tiff or Emf, is written as PNG; the framework's Chart saves the format
                // asked for.
                ImageFormat imageFormat =
                    format == ChartImageFormat.Jpeg ? ImageFormat.Jpeg :
                    format == ChartImageFormat.Bmp  ? ImageFormat.Bmp :
                    format == ChartImageFormat.Gif  ? ImageFormat.Gif : ImageFormat.Png;
                bitmap.Save(fileName, imageFormat);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
        }

        // Titles are drawn here, one centred line each in its own font; the chart area below
        // them is a ZedGraph pane.
        private void Draw(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            float top = bounds.Top + 4;
            using (StringFormat centred = new StringFormat { Alignment = StringAlignment.Center }) {
                foreach (Title title in Titles) {
                    if (title.Text == "") continue;
                    float height = g.MeasureString(title.Text, title.Font, bounds.Width, centred).Height;
                    using (Brush brush = new SolidBrush(title.ForeColor)) {
                        g.DrawString(title.Text, title.Font, brush,
                            new RectangleF(bounds.Left, top, bounds.Width, height), centred);
                    }
                    top += height;
                }
            }
            if (ChartAreas.Count == 0 || bounds.Bottom - top < 20) return;
            // Only the first chart area is drawn in this stub, filling all the space below the
            // titles, while the framework's Chart lays out and draws every chart area.
            GraphPane pane = BuildPane(ChartAreas[0], new RectangleF(bounds.Left, top, bounds.Width, bounds.Bottom - top));
            pane.AxisChange(g);
            pane.Draw(g);
        }

        private GraphPane BuildPane(ChartArea area, RectangleF rect)
        {
            GraphPane pane = new GraphPane(rect, "", "", "");
            pane.IsFontsScaled = false;
            pane.Title.IsVisible = false;
            pane.Border.IsVisible = false;
            pane.Fill = new Fill(BackColor);
            pane.Chart.Fill = new Fill(Color.White);
            pane.Chart.Border.IsVisible = false;

            List<Series> series = Series.Where(s => s.ChartArea == "" || s.ChartArea == area.Name).ToList();
            // Every chart type other than Line, such as Column, Point or Area, is drawn here as
            // horizontal bars, unlike the framework's Chart, which draws each type in its own
            // form.
            List<Series> bars = series.Where(s => s.ChartType != SeriesChartType.Line).ToList();
            // Bar and StackedBar are horizontal: the framework's AxisX (categories) is then
            // ZedGraph's Y axis and AxisY (values) its X axis.
            bool horizontal = bars.Count > 0;
            bool stacked = bars.Any(s => s.ChartType == SeriesChartType.StackedBar);
            ZedGraph.Axis categoryAxis = horizontal ? (ZedGraph.Axis)pane.YAxis : pane.XAxis;
            ZedGraph.Axis valueAxis = horizontal ? (ZedGraph.Axis)pane.XAxis : pane.YAxis;
            ApplyAxis(area.AxisX, categoryAxis);
            ApplyAxis(area.AxisY, valueAxis);
            AddAxisLabels(area.AxisX, categoryAxis, series);

            foreach (Series s in series.Where(s => s.ChartType == SeriesChartType.Line)) {
                PointPairList list = new PointPairList();
                foreach (DataPoint p in s.Points) list.Add(p.XValue, p.YValues[0]);
                LineItem line = pane.AddCurve(LegendLabel(s), list, SeriesColor(s), SymbolType.None);
                line.Line.Width = 2;
                line.Line.IsAntiAlias = true;
                line.Label.IsVisible = s.IsVisibleInLegend;
            }
            AddBars(pane, bars, stacked);
            ApplyLegend(pane);
            return pane;
        }

        private static void ApplyAxis(Axis source, ZedGraph.Axis axis)
        {
            axis.Title.Text = source.Title;
            Style(axis.Title.FontSpec, source.TitleFont, Color.Black);
            axis.Color = source.LineColor;
            // Axis labels always use the fixed 8-point font in this stub, and the axis's
            // LabelStyle.Font is ignored, whereas the framework's Chart draws labels in that font.
            Style(axis.Scale.FontSpec, SmallFont, Color.Black);
            axis.MajorTic.Color = source.MajorTickMark.LineColor;
            axis.MajorTic.IsOpposite = false;
            axis.MinorTic.IsAllTics = false;
            axis.MajorGrid.IsVisible = source.MajorGrid.Enabled;
            axis.MajorGrid.Color = source.MajorGrid.LineColor;
            axis.MajorGrid.DashOff = 0;
            if (!double.IsNaN(source.Minimum)) axis.Scale.Min = source.Minimum;
            if (!double.IsNaN(source.Maximum)) axis.Scale.Max = source.Maximum;
        }

        // Points with an AxisLabel name the category axis at their X; a tick with no such point
        // stays blank.
        private static void AddAxisLabels(Axis source, ZedGraph.Axis axis, List<Series> series)
        {
            List<DataPoint> labelled = series.SelectMany(s => s.Points).Where(p => p.AxisLabel != "").ToList();
            if (labelled.Count == 0) return;
            double step = Spacing(labelled.Select(p => p.XValue).Distinct().OrderBy(x => x).ToArray());
            axis.Scale.MajorStep = step;
            if (!double.IsNaN(source.Minimum) && !double.IsNaN(source.LabelStyle.IntervalOffset)) {
                axis.Scale.BaseTic = source.Minimum + source.LabelStyle.IntervalOffset;
            }
            axis.ScaleFormatEvent += (pane, a, value, index) => {
                DataPoint p = labelled.FirstOrDefault(q => Math.Abs(q.XValue - value) < step * 1e-6);
                return p == null ? "" : p.AxisLabel;
            };
        }

        // One BarItem per series and point colour, laid out on the X values of all bar series,
        // so that stacking (ZedGraph stacks by point index) adds the values of one X. Side by side
        // series are placed here rather than by ZedGraph's clustering, which would give each
        // colour of a series its own slot: all bars of one X share 0.8 of the X spacing.
        private void AddBars(GraphPane pane, List<Series> bars, bool stacked)
        {
            if (bars.Count == 0) return;
            double[] xs = bars.SelectMany(s => s.Points).Select(p => p.XValue).Distinct().OrderBy(x => x).ToArray();
            double step = Spacing(xs);
            int slots = stacked ? 1 : bars.Count;
            double barWidth = 0.8 * step / slots;
            pane.BarSettings.Base = BarBase.Y;
            pane.BarSettings.Type = stacked ? BarType.Stack : BarType.Overlay;
            pane.BarSettings.ClusterScaleWidthAuto = false;
            pane.BarSettings.ClusterScaleWidth = step / slots;
            pane.BarSettings.MinClusterGap = 0.25F;
            Dictionary<double, double> stackTop = xs.ToDictionary(x => x, x => 0.0);
            for (int k = 0; k < bars.Count; k++) {
                Series s = bars[k];
                double offset = stacked ? 0 : (k - (bars.Count - 1) / 2.0) * barWidth;
                Color seriesColour = SeriesColor(s);
                Dictionary<double, DataPoint> byX = new Dictionary<double, DataPoint>();
                foreach (DataPoint p in s.Points) {
                    if (!byX.ContainsKey(p.XValue)) byX.Add(p.XValue, p);
                }
                Func<DataPoint, Color> colourOf = p => p.Color.IsEmpty ? seriesColour : p.Color;
                List<Color> colours = byX.Values.Select(colourOf).Distinct().ToList();
                bool labelled = colours.Count == 1 && colours[0] == seriesColour;
                foreach (Color colour in colours) {
                    PointPairList list = new PointPairList();
                    foreach (double x in xs) {
                        DataPoint p;
                        // A stack adds every bar item at one index, so a gap there counts as 0.
                        double v = byX.TryGetValue(x, out p) && colourOf(p) == colour ? p.YValues[0] : stacked ? 0 : PointPair.Missing;
                        list.Add(v, x + offset);
                    }
                    AddBar(pane, labelled ? LegendLabel(s) : "", list, colour, labelled && s.IsVisibleInLegend);
                }
                if (!labelled) {
                    // Only for the legend; a stack reads every bar item at each index.
                    PointPairList empty = new PointPairList();
                    double none = stacked ? 0 : PointPair.Missing;
                    foreach (double x in xs) empty.Add(none, x);
                    AddBar(pane, LegendLabel(s), empty, seriesColour, s.IsVisibleInLegend);
                }
                AddValueLabels(pane, s, byX, stackTop, offset, stacked);
            }
        }

        private static void AddBar(GraphPane pane, string label, PointPairList list, Color colour, bool inLegend)
        {
            BarItem bar = pane.AddBar(label, list, colour);
            bar.Bar.Fill = new Fill(colour);
            bar.Bar.Border.IsVisible = false;
            bar.Label.IsVisible = inLegend;
        }

        // "#VALY{N1}" in Series.Label: each value in that format, inside the end of its bar. The
        // zero-width space keeps the two spaces before it, which pad the text off the bar's end.
        private static void AddValueLabels(GraphPane pane, Series s, Dictionary<double, DataPoint> byX,
            Dictionary<double, double> stackTop, double offset, bool stacked)
        {
            foreach (DataPoint p in byX.Values) {
                double v = p.YValues[0];
                double end = stacked ? (stackTop[p.XValue] += v) : v;
                if (!s.Label.Contains("#VALY")) continue;
                // Only the #VALY keyword is replaced in this stub; other keywords, such as #VALX
                // or #SERIESNAME, which the framework's Chart fills in, stay in the text as
                // written.
                string text = Regex.Replace(s.Label, @"#VALY(\{([^}]*)\})?", m => v.ToString(m.Groups[2].Value)).Trim();
                TextObj label = new TextObj(text + "  \u200B", end, p.XValue + offset, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
                Style(label.FontSpec, s.Font, s.LabelForeColor);
                label.IsClippedToChartRect = true;
                pane.GraphObjList.Add(label);
            }
        }

        private void ApplyLegend(GraphPane pane)
        {
            if (Legends.Count == 0) {
                pane.Legend.IsVisible = false;
                return;
            }
            // Only the first legend is shown in this stub, while the framework's Chart draws every
            // legend in its Legends collection.
            Legend legend = Legends[0];
            pane.Legend.Position =
                legend.Docking == Docking.Top    ? (legend.Alignment == StringAlignment.Near ? LegendPos.TopFlushLeft : LegendPos.TopCenter) :
                legend.Docking == Docking.Bottom ? (legend.Alignment == StringAlignment.Near ? LegendPos.BottomFlushLeft : LegendPos.BottomCenter) :
                legend.Docking == Docking.Left   ? LegendPos.Left : LegendPos.Right;
            pane.Legend.IsHStack = legend.LegendStyle != LegendStyle.Column;
            // The legend text always uses the fixed small font here, and the legend's own Font is
            // ignored, unlike the framework's Chart.
            Style(pane.Legend.FontSpec, SmallFont, Color.Black);
            pane.Legend.Fill = legend.BackColor.IsEmpty || legend.BackColor.A == 0
                ? new Fill { IsVisible = false } : new Fill(legend.BackColor);
            pane.Legend.Border.IsVisible = legend.BorderDashStyle != ChartDashStyle.NotSet && !legend.BorderColor.IsEmpty;
            pane.Legend.Border.Color = legend.BorderColor;
        }

        // The series' LegendText (or Name); with cell columns, their texts side by side, where
        // "#LEGENDTEXT" is that text and "#LAST{N3}" the series' last Y value.
        private string LegendLabel(Series s)
        {
            string legendText = s.LegendText != "" ? s.LegendText : s.Name;
            if (Legends.Count == 0 || Legends[0].CellColumns.Count == 0) return legendText;
            double last = s.Points.Count == 0 ? 0 : s.Points[s.Points.Count - 1].YValues[0];
            IEnumerable<string> cells = Legends[0].CellColumns
                .Where(c => c.ColumnType == LegendCellColumnType.Text)
                .Select(c => Regex.Replace(c.Text.Replace("#LEGENDTEXT", legendText),
                    @"#LAST(\{([^}]*)\})?", m => last.ToString(m.Groups[2].Value)));
            return string.Join("    ", cells);
        }

        // The smallest gap between sorted X values; 1 for fewer than two.
        private static double Spacing(double[] xs)
        {
            double step = xs.Length < 2 ? 1 : double.MaxValue;
            for (int i = 1; i < xs.Length; i++) step = Math.Min(step, xs[i] - xs[i - 1]);
            return step;
        }

        private Color SeriesColor(Series s)
        {
            return s.Color.IsEmpty ? Palette[Series.IndexOf(s) % Palette.Length] : s.Color;
        }

        // Keeps ZedGraph's angle for the text (Y axis labels are turned by it).
        private static void Style(FontSpec spec, Font font, Color colour)
        {
            spec.Family = font.FontFamily.Name;
            spec.Size = font.SizeInPoints;
            spec.IsBold = font.Bold;
            spec.IsItalic = font.Italic;
            spec.FontColor = colour;
            spec.Border.IsVisible = false;
            spec.Fill.IsVisible = false;
        }
    }
}
