/*
 * A Windows Forms window that plots a frame-time percentile curve for each visible test, with one
 * line series per test in that test's GPU color. CreateChart replaces all series, sorts each
 * test's latency records by frame time and samples percentiles 1 to 99, plotting milliseconds or,
 * when the PercentileAsFps setting is on, their FPS equivalent, and it retitles the Y axis to
 * match. The legend's third column shows each series' last point, which is its 99th-percentile
 * value. Context-menu items refresh through the main form, adjust the Y axis through
 * Global.SetAxisY and save the chart image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FLACalculator
{
    public class frmChartPercentile : Form
    {
        public const string CHART_FILE_NAME    = "PercentilesChart";
        public const string CHART_PROPERTY_POS = "ChartPercentilesPos";

        private IContainer components;
        private Chart chart1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem axisYToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem saveChartToolStripMenuItem;

        public frmChartPercentile()
        {
            InitializeComponent();
            chart1_Resize(chart1, null);
        }

        public void CreateChart(string title1, string title2, List<int> sortedListOfIdTest)
        {
            SetWndPosition();
            chart1.Titles["Title1"].Text = title1;
            chart1.Titles["Title2"].Text = title2;
            // Every series is removed and rebuilt, so the legend lists only the tests that are
            // currently visible.
            chart1.Series.Clear();
            foreach (int idTest in sortedListOfIdTest) {
                frmTest frm = Global.GetForm1().GetFrmTestByIdTest(idTest);
                if (frm.TestVisible) {
                    Series series = new Series();
                    series.ChartType = SeriesChartType.Line;
                    series.Color     = frm.GpuColor;
                    series.LegendText = frm.Text;
                    // Sorting ascending by frame time means index i reaches the frame time below
                    // which about numPercentile percent of the records fall.
                    List<FLACalculations.LatencyRecord> data = frm.flaCalculations.latencyRecords.OrderBy(x => x.FrameTime).ToList();
                    for (int numPercentile = 1; numPercentile <= 99; numPercentile++) {
                        // The index is truncated: with 250 records, percentile 99 gives 250 × 0.99
                        // = 247.5, so i = 247. Because the percentile is at most 99, i stays below
                        // Count.
                        int i = (int)(data.Count * numPercentile * 0.01);
                        if (Properties.Settings.Default.PercentileAsFps) {
                            // Converts milliseconds to frames per second, so 16 ms plots as 62.5
                            // FPS. Longer frame times give lower FPS, so in this mode the curve
                            // falls as the percentile rises.
                            series.Points.AddXY(numPercentile, 1000d / data[i].FrameTime);
                        } else {
                            series.Points.AddXY(numPercentile, data[i].FrameTime);
                        }
                    }
                    chart1.Series.Add(series);
                }
            }
            // The axis title is set on every call, so it follows the setting even when a chart
            // built in the other mode is refreshed.
            if (Properties.Settings.Default.PercentileAsFps) {
                chart1.ChartAreas[0].AxisY.Title = "FPS";
            } else {
                chart1.ChartAreas[0].AxisY.Title = "milliseconds";
            }
        }

        public void SetWndPosition()
        {
            // Saved positions are applied only while Global.IsLayoutProcess is set, and only when
            // Global returns a stored position.
            if (!Global.IsLayoutProcess) return;

            Point pos;
            Size  size;
            if (Global.GetWndPosition(CHART_PROPERTY_POS, out pos, out size)) {
                this.StartPosition = FormStartPosition.Manual;
                this.DesktopLocation = pos;
                this.Size = size;
            }
        }

        private void chart1_Resize(object sender, EventArgs e)
        {
            // Shows the plot size in the caption, kept current by the Resize event and by the
            // constructor's first call.
            this.Text = string.Format("Percentiles    [chart size: {0}x{1}]",
                chart1.Width, chart1.Height);
        }

        private void axisYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Y-axis change is handled by Global.SetAxisY, which is given this chart.
            Global.SetAxisY(chart1);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refresh goes through the main form's ShowPercentiles rather than rebuilding the
            // chart here.
            Global.GetForm1().ShowPercentiles();
        }

        private void saveChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.SaveChart(chart1, CHART_FILE_NAME);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ChartArea        chartArea1    = new ChartArea();
            Legend           legend1       = new Legend();
            LegendCellColumn symbolColumn  = new LegendCellColumn();
            LegendCellColumn nameColumn    = new LegendCellColumn();
            LegendCellColumn maxColumn     = new LegendCellColumn();
            Title            titleMain     = new Title();
            Title            titleSub      = new Title();
            chart1 = new Chart();
            contextMenuStrip1 = new ContextMenuStrip(components);
            refreshToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            axisYToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            saveChartToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)chart1).BeginInit();
            contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();

            // chart1
            chartArea1.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisX.LineColor = Color.FromArgb(64, 64, 64);
            chartArea1.AxisX.MajorGrid.LineColor = Color.WhiteSmoke;
            chartArea1.AxisX.Title = "Percentiles";
            chartArea1.AxisX.TitleFont = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            chartArea1.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisY.LineColor = Color.FromArgb(64, 64, 64);
            chartArea1.AxisY.MajorGrid.LineColor = Color.WhiteSmoke;
            chartArea1.AxisY.Title = "milliseconds";
            chartArea1.AxisY.TitleFont = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            chartArea1.Name = "ChartArea1";
            chart1.ChartAreas.Add(chartArea1);
            chart1.ContextMenuStrip = contextMenuStrip1;
            chart1.Dock = DockStyle.Fill;
            legend1.Alignment = StringAlignment.Far;
            legend1.BackColor = Color.Transparent;
            legend1.BorderColor = Color.DimGray;
            legend1.BorderDashStyle = ChartDashStyle.NotSet;
            symbolColumn.ColumnType = LegendCellColumnType.SeriesSymbol;
            symbolColumn.Name = "Column1";
            symbolColumn.SeriesSymbolSize = new Size(200, 130);
            nameColumn.Alignment = ContentAlignment.MiddleLeft;
            nameColumn.HeaderAlignment = StringAlignment.Far;
            nameColumn.Name = "Column2";
            maxColumn.Alignment = ContentAlignment.MiddleRight;
            maxColumn.HeaderAlignment = StringAlignment.Far;
            maxColumn.HeaderText = "99th percentile";
            maxColumn.Name = "Column3";
            maxColumn.Text = "#LAST{N3}";
            legend1.CellColumns.Add(symbolColumn);
            legend1.CellColumns.Add(nameColumn);
            legend1.CellColumns.Add(maxColumn);
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = Docking.Bottom;
            legend1.HeaderSeparator = LegendSeparatorStyle.Line;
            legend1.HeaderSeparatorColor = Color.DimGray;
            legend1.IsDockedInsideChartArea = false;
            legend1.LegendStyle = LegendStyle.Column;
            legend1.MaximumAutoSize = 100F;
            legend1.Name = "Legend1";
            legend1.TextWrapThreshold = 100;
            chart1.Legends.Add(legend1);
            chart1.Location = new Point(0, 0);
            chart1.Name = "chart1";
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
                axisYToolStripMenuItem,
                toolStripSeparator2,
                saveChartToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(129, 82);

            // refreshToolStripMenuItem
            refreshToolStripMenuItem.Image = Properties.Resources.StandardRefresh_16xLG;
            refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            refreshToolStripMenuItem.Size = new Size(128, 22);
            refreshToolStripMenuItem.Text = "Refresh";
            refreshToolStripMenuItem.Click += new EventHandler(refreshToolStripMenuItem_Click);

            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(125, 6);

            // axisYToolStripMenuItem
            axisYToolStripMenuItem.Image = Properties.Resources.Dimension_16xLG;
            axisYToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            axisYToolStripMenuItem.Name = "axisYToolStripMenuItem";
            axisYToolStripMenuItem.Size = new Size(128, 22);
            axisYToolStripMenuItem.Text = "Axis Y";
            axisYToolStripMenuItem.Click += new EventHandler(axisYToolStripMenuItem_Click);

            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(125, 6);

            // saveChartToolStripMenuItem
            saveChartToolStripMenuItem.Image = Properties.Resources.testsBindingNavigatorSaveItem_Image;
            saveChartToolStripMenuItem.Name = "saveChartToolStripMenuItem";
            saveChartToolStripMenuItem.Size = new Size(128, 22);
            saveChartToolStripMenuItem.Text = "Save chart";
            saveChartToolStripMenuItem.Click += new EventHandler(saveChartToolStripMenuItem_Click);

            // frmChartPercentile
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(724, 411);
            this.Controls.Add(chart1);
            this.Name = "frmChartPercentile";
            this.ShowIcon = false;
            this.Text = "Percentiles";
            ((ISupportInitialize)chart1).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
