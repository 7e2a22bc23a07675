/*
 * Dialog that loads six values from Settings.Default into its controls when it is built, and
 * copies them back only when OK is clicked. The constructor reads the settings after
 * InitializeComponent, because the controls must exist first. OK carries DialogResult.OK, so the
 * form closes after its Click handler has written the values. Cancel, or Escape through
 * CancelButton, closes it without writing anything, and saving or reloading is left to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FLACalculator.Properties;

namespace FLACalculator
{
    /// <summary>
    /// Edits the settings that are not window layout. OK writes them into Settings.Default and
    /// Form1 saves them; Cancel writes nothing and Form1 reloads.
    /// </summary>
    public class frmSettings : Form
    {
        private Label maxLogsLabel;
        private NumericUpDown maxLogsNumericUpDown;
        private Label timeSpentBeyondLabel;
        private NumericUpDown timeSpentBeyondNumericUpDown;
        private CheckBox percentileAsFpsCheckBox;
        private Label floatingAverageWidthLabel;
        private NumericUpDown floatingAverageWidthNumericUpDown;
        private Label floatingAverageDepthLabel;
        private NumericUpDown floatingAverageDepthNumericUpDown;
        private CheckBox variabilityBaseSmoothCheckBox;
        private Button okButton;
        private Button cancelButton;

        public frmSettings()
        {
            InitializeComponent();
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
            // Minimum..Maximum range set in InitializeComponent. A stored MaxLogs of 0 or 150, for
            // example, fails here, because that box allows only 1 to 100.
            maxLogsNumericUpDown.Value = Settings.Default.MaxLogs;
            timeSpentBeyondNumericUpDown.Value = (decimal)Settings.Default.TimeSpentBeyond;
            percentileAsFpsCheckBox.Checked = Settings.Default.PercentileAsFps;
            floatingAverageWidthNumericUpDown.Value = Settings.Default.FloatingAverageWidth;
            floatingAverageDepthNumericUpDown.Value = Settings.Default.FloatingAverageDepth;
            variabilityBaseSmoothCheckBox.Checked = Settings.Default.VariabilityBaseSmooth;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Nothing reaches Settings.Default before OK is clicked, so Cancel leaves every
            // setting as it was loaded.
            Settings.Default.MaxLogs = (int)maxLogsNumericUpDown.Value;
            Settings.Default.TimeSpentBeyond = (double)timeSpentBeyondNumericUpDown.Value;
            Settings.Default.PercentileAsFps = percentileAsFpsCheckBox.Checked;
            Settings.Default.FloatingAverageWidth = (int)floatingAverageWidthNumericUpDown.Value;
            Settings.Default.FloatingAverageDepth = (int)floatingAverageDepthNumericUpDown.Value;
            Settings.Default.VariabilityBaseSmooth = variabilityBaseSmoothCheckBox.Checked;
        }

        /// <summary>
        /// Every numeric box sits at x=200 with an 80x20 size, so only the row, the range and the
        /// tab order differ between settings.
        /// </summary>
        private static NumericUpDown NewNumericUpDown(int y, decimal minimum, decimal maximum, int tabIndex)
        {
            return new NumericUpDown { Location = new Point(200, y), Size = new Size(80, 20), Minimum = minimum, Maximum = maximum, TabIndex = tabIndex };
        }

        /// <summary>
        /// TabIndex values run from 0 to 7 from top to bottom, ending with OK and then Cancel.
        /// AcceptButton lets Enter act as OK.
        /// </summary>
        private void InitializeComponent()
        {
            maxLogsLabel = new Label { AutoSize = true, Location = new Point(12, 14), Text = "Maximum number of logs:" };
            maxLogsNumericUpDown = NewNumericUpDown(12, 1, 100, 0);
            timeSpentBeyondLabel = new Label { AutoSize = true, Location = new Point(12, 40), Text = "Time spent beyond (ms):" };
            timeSpentBeyondNumericUpDown = NewNumericUpDown(38, 0, 1000, 1);
            timeSpentBeyondNumericUpDown.DecimalPlaces = 1;
            percentileAsFpsCheckBox = new CheckBox { AutoSize = true, Location = new Point(15, 66), Text = "Percentiles as FPS", TabIndex = 2 };
            floatingAverageWidthLabel = new Label { AutoSize = true, Location = new Point(12, 94), Text = "Floating average width (frames):" };
            floatingAverageWidthNumericUpDown = NewNumericUpDown(92, 1, 1000, 3);
            floatingAverageDepthLabel = new Label { AutoSize = true, Location = new Point(12, 120), Text = "Floating average depth (passes):" };
            floatingAverageDepthNumericUpDown = NewNumericUpDown(118, 0, 20, 4);
            variabilityBaseSmoothCheckBox = new CheckBox { AutoSize = true, Location = new Point(15, 146), Text = "Variability from the smoothed average", TabIndex = 5 };
            okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(124, 180), Size = new Size(75, 23), Text = "OK", TabIndex = 6 };
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(205, 180), Size = new Size(75, 23), Text = "Cancel", TabIndex = 7 };

            // frmSettings
            this.AcceptButton = okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = cancelButton;
            this.ClientSize = new Size(292, 215);
            this.Controls.AddRange(new Control[] {
                maxLogsLabel, maxLogsNumericUpDown, timeSpentBeyondLabel, timeSpentBeyondNumericUpDown,
                percentileAsFpsCheckBox, floatingAverageWidthLabel, floatingAverageWidthNumericUpDown,
                floatingAverageDepthLabel, floatingAverageDepthNumericUpDown, variabilityBaseSmoothCheckBox,
                okButton, cancelButton});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
        }
    }
}
