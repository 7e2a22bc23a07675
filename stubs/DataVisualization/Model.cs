// Stand-in for the framework's System.Windows.Forms.DataVisualization chart, which does not run
// under Mono; drawn through ZedGraph. This file holds the model: every change to it invalidates
// the owning Chart, so the caller never has to.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, Bar, StackedBar }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum ChartDashStyle { NotSet, Solid }
    public enum Docking { Top, Bottom, Left, Right }
    public enum LegendSeparatorStyle { None, Line }
    public enum LegendStyle { Column, Row, Table }
    public enum LegendCellColumnType { Text, SeriesSymbol }
    public enum ChartImageFormat { Png, Jpeg, Bmp, Gif }

    public abstract class ChartElement
    {
        internal ChartElement Parent;
        internal Chart Chart;

        internal Chart FindChart()
        {
            for (ChartElement e = this; e != null; e = e.Parent) {
                if (e.Chart != null) return e.Chart;
            }
            return null;
        }

        internal void Changed()
        {
            Chart chart = FindChart();
            if (chart != null) chart.Invalidate();
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }
    }

    public abstract class ChartNamedElement : ChartElement
    {
        private string name = "";
        public string Name { get { return name; } set { Set(ref name, value ?? ""); } }
    }

    // Items added here get the chart (or parent element) so their later changes repaint it.
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly Chart chart;
        private readonly ChartElement parent;

        internal ChartElementCollection(Chart chart, ChartElement parent)
        {
            this.chart = chart;
            this.parent = parent;
        }

        private void Changed()
        {
            Chart c = chart ?? (parent == null ? null : parent.FindChart());
            if (c != null) c.Invalidate();
        }

        protected override void InsertItem(int index, T item)
        {
            item.Chart = chart;
            item.Parent = parent;
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            item.Chart = chart;
            item.Parent = parent;
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Chart = null;
            this[index].Parent = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (T item in this) {
                item.Chart = null;
                item.Parent = null;
            }
            base.ClearItems();
            Changed();
        }
    }

    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        internal ChartNamedElementCollection(Chart chart, ChartElement parent) : base(chart, parent) { }

        public T this[string name]
        {
            get {
                foreach (T item in this) {
                    if (item.Name == name) return item;
                }
                throw new ArgumentException("No chart element named '" + name + "'.");
            }
        }

        // Like the framework, an unnamed element gets "Series1", "Title2", ... when added.
        protected override void InsertItem(int index, T item)
        {
            for (int i = 1; item.Name == ""; i++) {
                string name = typeof(T).Name + i;
                bool used = false;
                foreach (T other in this) used |= other.Name == name;
                if (!used) item.Name = name;
            }
            base.InsertItem(index, item);
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis { Parent = this };
            AxisY = new Axis { Parent = this };
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
    }

    public class Axis : ChartElement
    {
        private Color lineColor = Color.Black;
        private string title = "";
        private Font titleFont = new Font("Microsoft Sans Serif", 8F);
        private double minimum = double.NaN;
        private double maximum = double.NaN;

        public Axis()
        {
            MajorGrid = new Grid { Parent = this };
            MajorTickMark = new TickMark { Parent = this };
            LabelStyle = new LabelStyle { Parent = this };
        }

        public Color LineColor { get { return lineColor; } set { Set(ref lineColor, value); } }
        public Grid MajorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public string Title { get { return title; } set { Set(ref title, value ?? ""); } }
        public Font TitleFont { get { return titleFont; } set { Set(ref titleFont, value); } }
        // double.NaN means automatic.
        public double Minimum { get { return minimum; } set { Set(ref minimum, value); } }
        public double Maximum { get { return maximum; } set { Set(ref maximum, value); } }
        public IntervalAutoMode IntervalAutoMode { get; set; }
    }

    public class Grid : ChartElement
    {
        private bool enabled = true;
        private Color lineColor = Color.Black;

        public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }
        public Color LineColor { get { return lineColor; } set { Set(ref lineColor, value); } }
    }

    public class TickMark : ChartElement
    {
        private Color lineColor = Color.Black;

        public Color LineColor { get { return lineColor; } set { Set(ref lineColor, value); } }
    }

    public class LabelStyle : ChartElement
    {
        private double intervalOffset = double.NaN;

        // Where the first label sits, counted from Axis.Minimum. NaN: not set.
        public double IntervalOffset { get { return intervalOffset; } set { Set(ref intervalOffset, value); } }
    }

    public class Series : ChartNamedElement
    {
        private string chartArea = "";
        /// <summary>
        /// This stub defaults ChartType to Bar, unlike the framework's Series, which defaults to
        /// Column, a value this stub's SeriesChartType does not have.
        /// </summary>
        private SeriesChartType chartType = SeriesChartType.Bar;
        private Font font = new Font("Microsoft Sans Serif", 8F);
        private bool isVisibleInLegend = true;
        private Color labelForeColor = Color.Black;
        private string label = "";
        private Color color = Color.Empty;
        private string legendText = "";

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string ChartArea { get { return chartArea; } set { Set(ref chartArea, value ?? ""); } }
        public SeriesChartType ChartType { get { return chartType; } set { Set(ref chartType, value); } }
        public string CustomProperties { get; set; }
        public Font Font { get { return font; } set { Set(ref font, value); } }
        public bool IsVisibleInLegend { get { return isVisibleInLegend; } set { Set(ref isVisibleInLegend, value); } }
        public Color LabelForeColor { get { return labelForeColor; } set { Set(ref labelForeColor, value); } }
        // "#VALY{N1}" draws each point's Y value in that format beside its bar.
        public string Label { get { return label; } set { Set(ref label, value ?? ""); } }
        // Color.Empty: a colour from the chart's palette.
        public Color Color { get { return color; } set { Set(ref color, value); } }
        public string LegendText { get { return legendText; } set { Set(ref legendText, value ?? ""); } }
        public DataPointCollection Points { get; private set; }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series) : base(null, series) { }

        /// <summary>
        /// AddXY returns nothing in this stub, unlike the framework, where it returns the index of
        /// the added point.
        /// </summary>
        public void AddXY(double x, double y)
        {
            Add(new DataPoint { XValue = x, YValues = new[] { y } });
        }
    }

    public class DataPoint : ChartElement
    {
        private double xValue;
        private double[] yValues = { 0.0 };
        private Color color = Color.Empty;
        private string axisLabel = "";

        public double XValue { get { return xValue; } set { Set(ref xValue, value); } }
        public double[] YValues { get { return yValues; } set { Set(ref yValues, value); } }
        // Color.Empty: the series colour.
        public Color Color { get { return color; } set { Set(ref color, value); } }
        // Shown on the category axis at XValue.
        public string AxisLabel { get { return axisLabel; } set { Set(ref axisLabel, value ?? ""); } }
    }

    public class Title : ChartNamedElement
    {
        private string text = "";
        private Font font = new Font("Microsoft Sans Serif", 8F);
        private Color foreColor = Color.Black;

        public string Text { get { return text; } set { Set(ref text, value ?? ""); } }
        public Font Font { get { return font; } set { Set(ref font, value); } }
        public Color ForeColor { get { return foreColor; } set { Set(ref foreColor, value); } }
        public string DockedToChartArea { get; set; }
        public bool IsDockedInsideChartArea { get; set; }
        public int DockingOffset { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        private Color backColor = Color.Empty;
        private Color borderColor = Color.Empty;
        private ChartDashStyle borderDashStyle = ChartDashStyle.Solid;
        private Docking docking = Docking.Right;
        private LegendStyle legendStyle = LegendStyle.Table;

        public Legend()
        {
            CellColumns = new ChartNamedElementCollection<LegendCellColumn>(null, this);
        }

        public StringAlignment Alignment { get; set; }
        public Color BackColor { get { return backColor; } set { Set(ref backColor, value); } }
        public Color BorderColor { get { return borderColor; } set { Set(ref borderColor, value); } }
        public ChartDashStyle BorderDashStyle { get { return borderDashStyle; } set { Set(ref borderDashStyle, value); } }
        public ChartNamedElementCollection<LegendCellColumn> CellColumns { get; private set; }
        public string DockedToChartArea { get; set; }
        public Docking Docking { get { return docking; } set { Set(ref docking, value); } }
        public LegendSeparatorStyle HeaderSeparator { get; set; }
        public Color HeaderSeparatorColor { get; set; }
        public bool IsDockedInsideChartArea { get; set; }
        public LegendStyle LegendStyle { get { return legendStyle; } set { Set(ref legendStyle, value); } }
        public float MaximumAutoSize { get; set; }
        public int TextWrapThreshold { get; set; }
    }

    public class LegendCellColumn : ChartNamedElement
    {
        private LegendCellColumnType columnType = LegendCellColumnType.Text;
        private string text = "#LEGENDTEXT";

        public LegendCellColumnType ColumnType { get { return columnType; } set { Set(ref columnType, value); } }
        public Size SeriesSymbolSize { get; set; }
        public ContentAlignment Alignment { get; set; }
        public StringAlignment HeaderAlignment { get; set; }
        public string HeaderText { get; set; }
        // For a Text column: "#LEGENDTEXT" and "#LAST{N3}" are replaced per series.
        public string Text { get { return text; } set { Set(ref text, value ?? ""); } }
    }
}
