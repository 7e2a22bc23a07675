/*
 * Horizontal bar chart with one bar per visible test, in the order of the given id list. Each bar
 * takes its colour and axis label from that test's frmTest, and its value is a frame rate derived
 * from the test's average, variability and stuttering. Refresh asks Form1 to rebuild the chart,
 * and Save exports it through Global.SaveChart. CreateChart calls SetWndPosition first, so the
 * saved bounds apply only while a layout is being restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FLACalculator
{
    public class frmChartComparableFrameRate : Form
    {
        /// <summary>
        /// CHART_FILE_NAME is the default name for saving; CHART_PROPERTY_POS names the setting
        /// that holds "X,Y,Width,Height".
        /// </summary>
        public const string CHART_FILE_NAME    = "ComparableFrameRateChart";
        public const string CHART_PROPERTY_POS = "ChartComparableFpsPos";

        private IContainer components;
        private Chart chart1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem saveChartToolStripMenuItem;

        public frmChartComparableFrameRate()
        {
            InitializeComponent();
            // Called once by hand so the caption shows the chart size before any resize happens.
            chart1_Resize(chart1, null);
        }

        public void CreateChart(string title1, string title2, List<int> sortedListOfIdTest)
        {
            SetWndPosition();
            chart1.Titles["Title1"].Text     = title1;
            chart1.Titles["Title2"].Text     = title2;
            chart1.Series["Series1"].Points.Clear();
            int x = 1;
            // Hidden tests are skipped, and x advances only for tests that are drawn.
            foreach (int idTest in sortedListOfIdTest) {
                frmTest frm = Global.GetForm1().GetFrmTestByIdTest(idTest);
                if (frm.TestVisible) {
                    // Average + Variability + Stuttering, the sum Form1 sorts by, is taken as a
                    // frame time and turned into FPS: 10 + 2 + 3 = 15 ms gives 66.7 FPS.
                    double comparableFps = 1000d / (frm.flaCalculations.Average
                        + frm.flaCalculations.Variability + frm.flaCalculations.Stuttering);
                    chart1.Series["Series1"].Points.AddXY(x, comparableFps);
                    // x counts only the bars already drawn, so x - 1 is the index of the point
                    // just added.
                    chart1.Series["Series1"].Points[x - 1].Color = frm.GpuColor;
                    chart1.Series["Series1"].Points[x - 1].AxisLabel = frm.Text;
                    x++;
                }
            }
            // Shows each value with one decimal place, so 66.666 appears as 66.7.
            chart1.Series["Series1"].Label = "#VALY{N1}   \t";
            // Pads the axis half a slot around the bars. With 2 tests it runs from 0.4 to 2.6, and
            // the 0.6 offset puts the first label at 1.
            chart1.ChartAreas[0].AxisX.Minimum = 0.4;
            chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0.6;
            chart1.ChartAreas[0].AxisX.Maximum = x - 1 + 0.6;
        }

        public void SetWndPosition()
        {
            // Outside a layout restore, the window keeps its default placement.
            if (!Global.IsLayoutProcess) return;

            Point pos;
            Size  size;
            // An empty or malformed setting also leaves the default placement.
            if (Global.GetWndPosition(CHART_PROPERTY_POS, out pos, out size)) {
                this.StartPosition = FormStartPosition.Manual;
                this.DesktopLocation = pos;
                this.Size = size;
            }
        }

        private void chart1_Resize(object sender, EventArgs e)
        {
            // Runs on every chart resize and shows the chart's current pixel size in the caption.
            this.Text = string.Format("Comparable frame rate    [chart size: {0}x{1}]",
                chart1.Width, chart1.Height);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.GetForm1().ShowComparableFps();
        }

        private void saveChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.SaveChart(chart1, CHART_FILE_NAME);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The series name "Series1" and the title names "Title1" and "Title2" must match the names
        /// CreateChart looks up. Bar type draws horizontal bars, so the X axis runs vertically and
        /// lists the tests.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ChartArea chartArea1 = new ChartArea();
            Series    series1    = new Series();
            Title     titleMain  = new Title();
            Title     titleSub   = new Title();
            chart1 = new Chart();
            contextMenuStrip1 = new ContextMenuStrip(components);
            refreshToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            saveChartToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)chart1).BeginInit();
            contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();

            // chart1
            chartArea1.AxisX.LineColor = Color.FromArgb(64, 64, 64);
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineColor = Color.WhiteSmoke;
            chartArea1.AxisX.MajorTickMark.LineColor = Color.Bisque;
            chartArea1.AxisY.LineColor = Color.FromArgb(64, 64, 64);
            chartArea1.AxisY.MajorGrid.LineColor = Color.Gainsboro;
            chartArea1.AxisY.Title = "FPS";
            chartArea1.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
            chartArea1.Name = "ChartArea1";
            chart1.ChartAreas.Add(chartArea1);
            chart1.ContextMenuStrip = contextMenuStrip1;
            chart1.Dock = DockStyle.Fill;
            chart1.Location = new Point(0, 0);
            chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Bar;
            series1.CustomProperties = "BarLabelStyle=Right";
            series1.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
            series1.IsVisibleInLegend = false;
            series1.LabelForeColor = Color.White;
            series1.Name = "Series1";
            chart1.Series.Add(series1);
            chart1.Size = new Size(724, 411);
            chart1.TabIndex = 1;
            chart1.Text = "chart1";
            titleMain.DockedToChartArea = "ChartArea1";
            titleMain.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
            titleMain.IsDockedInsideChartArea = false;
            titleMain.Name = "Title1";
            titleMain.Text = "Title1";
            titleSub.DockedToChartArea = "ChartArea1";
            titleSub.DockingOffset = -2;
            titleSub.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            titleSub.ForeColor = Color.DimGray;
            titleSub.IsDockedInsideChartArea = false;
            titleSub.Name = "Title2";
            titleSub.Text = "Title2";
            chart1.Titles.Add(titleMain);
            chart1.Titles.Add(titleSub);
            chart1.Resize += new EventHandler(chart1_Resize);

            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                refreshToolStripMenuItem,
                toolStripSeparator1,
                saveChartToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(129, 54);

            // refreshToolStripMenuItem
            refreshToolStripMenuItem.Image = Properties.Resources.StandardRefresh_16xLG;
            refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            refreshToolStripMenuItem.Size = new Size(128, 22);
            refreshToolStripMenuItem.Text = "Refresh";
            refreshToolStripMenuItem.Click += new EventHandler(refreshToolStripMenuItem_Click);

            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(125, 6);

            // saveChartToolStripMenuItem
            saveChartToolStripMenuItem.Image = Properties.Resources.testsBindingNavigatorSaveItem_Image;
            saveChartToolStripMenuItem.Name = "saveChartToolStripMenuItem";
            saveChartToolStripMenuItem.Size = new Size(128, 22);
            saveChartToolStripMenuItem.Text = "Save chart";
            saveChartToolStripMenuItem.Click += new EventHandler(saveChartToolStripMenuItem_Click);

            // frmChartComparableFrameRate
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(724, 411);
            this.Controls.Add(chart1);
            this.Name = "frmChartComparableFrameRate";
            this.ShowIcon = false;
            this.Text = "Comparable frame rate";
            ((ISupportInitialize)chart1).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
