/*
 * Dialog that collects a log file path, a test name and, for PresentMon logs, a process, then
 * imports and processes the log. OK runs ImportLog. Only when ImportLog returns an empty string
 * are GpuName and flaCalculations set and the dialog closed with OK, so a caller should read them
 * only after that result. Browsing for a file or leaving the path box rebuilds the process list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using FLACalculator.Properties;

namespace FLACalculator
{
    public class frmAddLog : Form
    {
        /// <summary>
        /// The test name and the computed log. Both are set only when OK succeeds.
        /// </summary>
        public string GpuName;
        public FLACalculations flaCalculations;

        private Label logFileLabel;
        private TextBox logFileTextBox;
        private Button browseButton;
        private Label testNameLabel;
        private TextBox testNameTextBox;
        private Label pmProcessLabel;
        private ComboBox pmProcessComboBox;
        private Button okButton;
        private Button cancelButton;

        public frmAddLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Imports the log and runs the calculations in order, each step reading the one before.
        /// Returns an empty string on success, otherwise the reason the log is refused.
        /// </summary>
        public async Task<string> ImportLog(string fileName, string testName, object presentMonProcess)
        {
            // The checks run in this order, and the first one that fails supplies the message.
            if (!File.Exists(fileName))
                return "Choose a log file.";
            if (testName.Trim().Length == 0)
                return "Enter a test name.";
            if (FLACalculations.GetLogFileType(fileName) == 0)
                return "The file is not a log of a known format.";

            // The process is whatever the combo box has selected. It is null when the list is
            // empty or nothing is chosen.
            var calculations = new FLACalculations { PresentMonProcess = presentMonProcess };
            string error = await calculations.AsyncImport(fileName);
            if (error.Length > 0)
                return error;
            if (calculations.latencyRecords.Count == 0)
                return "The log holds no frames.";

            // Three-frame smoothing runs only when the detected test tool asks for it, and it
            // comes before all other computation steps.
            if (calculations.TestTool.UseMA3F)
                await calculations.AsyncThreeFrameSmooth();
            await calculations.AsyncComputeAverageFrameTime();
            // The smoothing width, depth and variability base come from the user settings at the
            // moment of import.
            await calculations.AsyncCreateSmoothedCurve(Settings.Default.FloatingAverageWidth, Settings.Default.FloatingAverageDepth);
            await calculations.AsyncComputeVariability(Settings.Default.VariabilityBaseSmooth);
            await calculations.AsyncComputeStuttering();
            await calculations.AsyncCreateFrameRate();
            await calculations.AsyncComputeAverageFrameRate();

            // The public fields are assigned only after every step has finished, so a refused log
            // leaves any earlier values untouched.
            GpuName = testName.Trim();
            flaCalculations = calculations;
            return string.Empty;
        }

        /// <summary>
        /// A PresentMon log holds several processes, so its process list is filled for the user
        /// to choose from. Any other log clears the list.
        /// </summary>
        private void ReadProcesses()
        {
            pmProcessComboBox.Items.Clear();
            // File.Exists guards against a missing or partly typed path before the file type is
            // read.
            if (File.Exists(logFileTextBox.Text) && FLACalculations.GetLogFileType(logFileTextBox.Text) == 8)
                FLACalculations.ReadPresentMonProcess(logFileTextBox.Text, pmProcessComboBox);
            // The list stays disabled when no processes were read, and SelectedItem is then null.
            pmProcessComboBox.Enabled = pmProcessComboBox.Items.Count > 0;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "Log files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*";
                if (ofd.ShowDialog(this) != DialogResult.OK)
                    return;
                logFileTextBox.Text = ofd.FileName;
            }
            ReadProcesses();
        }

        private void logFileTextBox_Leave(object sender, EventArgs e)
        {
            ReadProcesses();
        }

        private async void okButton_Click(object sender, EventArgs e)
        {
            // OK is disabled while the import is awaited, so a second click cannot start another
            // import at the same time.
            okButton.Enabled = false;
            string error = await ImportLog(logFileTextBox.Text, testNameTextBox.Text, pmProcessComboBox.SelectedItem);
            okButton.Enabled = true;
            if (error.Length > 0)
            {
                MessageBox.Show(this, error, "FLA Calculator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog. Cancel closes it through its own
            // DialogResult instead.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            logFileLabel = new Label();
            logFileTextBox = new TextBox();
            browseButton = new Button();
            testNameLabel = new Label();
            testNameTextBox = new TextBox();
            pmProcessLabel = new Label();
            pmProcessComboBox = new ComboBox();
            okButton = new Button();
            cancelButton = new Button();
            this.SuspendLayout();

            // logFileLabel
            logFileLabel.AutoSize = true;
            logFileLabel.Location = new Point(12, 15);
            logFileLabel.Name = "logFileLabel";
            logFileLabel.Text = "Log file:";

            // logFileTextBox
            logFileTextBox.Location = new Point(115, 12);
            logFileTextBox.Name = "logFileTextBox";
            logFileTextBox.Size = new Size(300, 20);
            logFileTextBox.TabIndex = 0;
            logFileTextBox.Leave += new EventHandler(logFileTextBox_Leave);

            // browseButton
            browseButton.Location = new Point(421, 10);
            browseButton.Name = "browseButton";
            browseButton.Size = new Size(75, 23);
            browseButton.TabIndex = 1;
            browseButton.Text = "Browse...";
            browseButton.Click += new EventHandler(browseButton_Click);

            // testNameLabel
            testNameLabel.AutoSize = true;
            testNameLabel.Location = new Point(12, 45);
            testNameLabel.Name = "testNameLabel";
            testNameLabel.Text = "Test name:";

            // testNameTextBox
            testNameTextBox.Location = new Point(115, 42);
            testNameTextBox.MaxLength = 50;
            testNameTextBox.Name = "testNameTextBox";
            testNameTextBox.Size = new Size(300, 20);
            testNameTextBox.TabIndex = 2;

            // pmProcessLabel
            pmProcessLabel.AutoSize = true;
            pmProcessLabel.Location = new Point(12, 75);
            pmProcessLabel.Name = "pmProcessLabel";
            pmProcessLabel.Text = "PresentMon process:";

            // pmProcessComboBox
            pmProcessComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            pmProcessComboBox.Enabled = false;
            pmProcessComboBox.Location = new Point(115, 72);
            pmProcessComboBox.Name = "pmProcessComboBox";
            pmProcessComboBox.Size = new Size(300, 21);
            pmProcessComboBox.TabIndex = 3;

            // okButton
            okButton.Location = new Point(340, 110);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 4;
            okButton.Text = "OK";
            okButton.Click += new EventHandler(okButton_Click);

            // cancelButton
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(421, 110);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 5;
            cancelButton.Text = "Cancel";

            // frmAddLog
            this.AcceptButton = okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = cancelButton;
            this.ClientSize = new Size(508, 145);
            this.Controls.AddRange(new Control[] {
                logFileLabel, logFileTextBox, browseButton, testNameLabel, testNameTextBox,
                pmProcessLabel, pmProcessComboBox, okButton, cancelButton});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddLog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
