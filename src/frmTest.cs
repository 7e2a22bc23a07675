/*
 * Dock tab that shows the figures computed for one imported log and lets the user save or export
 * that log. The constructor only builds the controls and sets the tab caption. flaCalculations and
 * GpuColor are first read in the Load handler, so they must be assigned before the tab is shown,
 * and IdTest must be set before Export is used. Load appends twelve caption/value label pairs to a
 * two-column table. Each button opens a dialog and then awaits a save method on flaCalculations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FLACalculator
{
    /// <summary>
    /// One imported log docked as a tab. Form1 sets flaCalculations, IdTest and GpuColor after
    /// the constructor, so the figures are filled on Load.
    /// </summary>
    public class frmTest : DockContent
    {
        public FLACalculations flaCalculations;
        /// <summary>
        /// Only used as the first argument of AsyncSaveLogFile when exporting.
        /// </summary>
        public int IdTest;
        public Color GpuColor;

        private TableLayoutPanel figuresTableLayoutPanel;
        private Panel colorPanel;
        private CheckBox showInChartsCheckBox;
        private Button saveLogButton;
        private Button exportButton;

        public frmTest(string gpuName)
        {
            InitializeComponent();
            this.Text = gpuName;
        }

        /// <summary>
        /// Tests that are not visible are left out of every chart.
        /// </summary>
        public bool TestVisible
        {
            // The check box starts checked in InitializeComponent, so a new tab counts as visible
            // until the user clears it.
            get { return showInChartsCheckBox.Checked; }
            set { showInChartsCheckBox.Checked = value; }
        }

        private void frmTest_Load(object sender, EventArgs e)
        {
            colorPanel.BackColor = GpuColor;
            // The N3 and N1 formats use the current culture's separators. Under en-US, 1234.5 is
            // shown as 1,234.500 with N3 and as 1,234.5 with N1.
            AddFigure("Tool:", flaCalculations.TestTool.ToolName);
            AddFigure("Frames:", flaCalculations.latencyRecords.Count.ToString());
            AddFigure("Total time:", string.Format("{0:N3} s", flaCalculations.TotalTime));
            AddFigure("Average frame time:", string.Format("{0:N3} ms", flaCalculations.Average));
            AddFigure("Variability:", string.Format("{0:N3} ms", flaCalculations.Variability));
            AddFigure("Stuttering:", string.Format("{0:N3} ms", flaCalculations.Stuttering));
            AddFigure("Average frame rate:", string.Format("{0:N1} fps", flaCalculations.AvgFps));
            AddFigure("Min frame rate:", string.Format("{0:N1} fps", flaCalculations.MinFps));
            AddFigure("Max frame rate:", string.Format("{0:N1} fps", flaCalculations.MaxFps));
            AddFigure("Min frame time:", string.Format("{0:N3} ms", flaCalculations.MinFrameTime));
            AddFigure("Max frame time:", string.Format("{0:N3} ms", flaCalculations.MaxFrameTime));
            AddFigure("MA3F:", flaCalculations.MA3F ? "Yes" : "No");
        }

        private void AddFigure(string caption, string value)
        {
            // A two-column TableLayoutPanel fills row by row, so each caption lands in column 0
            // and its value in column 1. The bold font is derived from the form's own Font.
            figuresTableLayoutPanel.Controls.Add(new Label { Text = caption, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
            figuresTableLayoutPanel.Controls.Add(new Label { Text = value, AutoSize = true });
        }

        /// <summary>
        /// As an async void handler, the click returns to the UI loop at the first await and the
        /// rest runs when the save completes.
        /// </summary>
        private async void saveLogButton_Click(object sender, EventArgs e)
        {
            using (var sfd = new SaveFileDialog())
            {
                // The suggested file name is the tab caption, which is the GPU name passed to the
                // constructor.
                sfd.FileName = this.Text;
                sfd.Filter = "FLA Calculator II log (*.csv)|*.csv";
                if (sfd.ShowDialog(this) != DialogResult.OK)
                    return;
                // The save dialog has already asked before replacing a file.
                await flaCalculations.AsyncSaveFlacLogFile(sfd.FileName, true);
            }
        }

        private async void exportButton_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                fbd.Description = "The frame times are exported into the Data folder inside this folder.";
                if (fbd.ShowDialog(this) != DialogResult.OK)
                    return;
                // The message appears only when AsyncSaveLogFile returns true. GpuDataFile is read
                // only after the save has finished.
                if (await flaCalculations.AsyncSaveLogFile(IdTest, fbd.SelectedPath, false))
                    MessageBox.Show(this, string.Format("Exported to '{0}'", flaCalculations.GpuDataFile), "FLA Calculator");
            }
        }

        /// <summary>
        /// SuspendLayout, then ResumeLayout(false) and PerformLayout, batch the layout of the five
        /// controls into one pass. AutoScroll lets the twelve rows scroll when they exceed the
        /// 400x300 client area.
        /// </summary>
        private void InitializeComponent()
        {
            figuresTableLayoutPanel = new TableLayoutPanel();
            colorPanel = new Panel();
            showInChartsCheckBox = new CheckBox();
            saveLogButton = new Button();
            exportButton = new Button();
            this.SuspendLayout();

            // figuresTableLayoutPanel
            figuresTableLayoutPanel.AutoSize = true;
            figuresTableLayoutPanel.ColumnCount = 2;
            figuresTableLayoutPanel.Location = new Point(12, 44);
            figuresTableLayoutPanel.Name = "figuresTableLayoutPanel";

            // colorPanel
            colorPanel.BorderStyle = BorderStyle.FixedSingle;
            colorPanel.Location = new Point(12, 12);
            colorPanel.Name = "colorPanel";
            colorPanel.Size = new Size(24, 24);

            // showInChartsCheckBox
            showInChartsCheckBox.AutoSize = true;
            showInChartsCheckBox.Checked = true;
            showInChartsCheckBox.Location = new Point(48, 16);
            showInChartsCheckBox.Name = "showInChartsCheckBox";
            showInChartsCheckBox.TabIndex = 0;
            showInChartsCheckBox.Text = "Show in charts";

            // saveLogButton
            saveLogButton.Location = new Point(180, 12);
            saveLogButton.Name = "saveLogButton";
            saveLogButton.Size = new Size(90, 23);
            saveLogButton.TabIndex = 1;
            saveLogButton.Text = "Save log...";
            saveLogButton.Click += new EventHandler(saveLogButton_Click);

            // exportButton
            exportButton.Location = new Point(276, 12);
            exportButton.Name = "exportButton";
            exportButton.Size = new Size(90, 23);
            exportButton.TabIndex = 2;
            exportButton.Text = "Export...";
            exportButton.Click += new EventHandler(exportButton_Click);

            // frmTest
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(400, 300);
            this.Controls.AddRange(new Control[] {
                figuresTableLayoutPanel, colorPanel, showInChartsCheckBox, saveLogButton, exportButton});
            this.Name = "frmTest";
            this.Load += new EventHandler(frmTest_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
