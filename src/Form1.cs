/*
 * Keeps one main window that docks a test window (frmTest) for each added log and owns at most one
 * instance of each of eight chart windows. Every Show method follows the same path: it ranks the
 * docked tests' IdTest values by one metric, reuses or recreates its chart form, rebuilds the
 * chart from the toolbar title and note, shows it owned by this form and focuses it. The layout
 * commands write the window bounds as text into Settings and later replay them by opening or
 * closing each chart, while refresh, close and save walk the same eight fields. Toolbar and menu
 * states follow the dock panel's content count through the ContentAdded and ContentRemoved events.
 * When the form is first shown it starts an asynchronous version check and loads a page into the
 * embedded browser.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using FLACalculator.Properties;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using ContentAlignment = System.Drawing.ContentAlignment;
using TextBox = System.Windows.Forms.TextBox;

namespace FLACalculator
{
    public partial class Form1 : Form
    {
        #region private members

        /// <summary>
        /// Each chart field stays null until its chart is first requested. Closing a chart disposes
        /// the form but leaves the reference set, so every user checks IsDisposed, or
        /// Global.IsWndOpened, before using it. Dispose in the designer part releases whatever is
        /// still referenced.
        /// </summary>
        private frmChartFrameRateProcess _chartFrameRateProcess;
        private frmChartFrameTime _chartFrameTime;
        private frmChartFrameRate _chartFrameRate;
        private frmChartPercentile _chartPercentile;
        private frmChartTimeSpent _chartTimeSpent;
        private frmChartVarStut _chartVarStut;
        private frmChartComparableFrameRate _chartComparableFrameRate;
        private frmChartFrameRateMinMax _chartFrameRateMinMax;

        #endregion

        #region initialization

        public Form1()
        {
            InitializeComponent();
            // The theme is assigned after InitializeComponent because dockPanelMain only exists
            // once that call has built the controls.
            dockPanelMain.Theme = new VS2005Theme();
            // Mono leaves the text boxes hosted in the toolbar one pixel wide.
            title1ToolStripTextBox.TextBox.Size = title1ToolStripTextBox.Size;
            title2ToolStripTextBox.TextBox.Size = title2ToolStripTextBox.Size;
        }

        #endregion

        #region events

        /// <summary>
        /// Shown is raised once, after the window first appears, so the update check and page load
        /// do not delay building the form.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            WebClient wc = new WebClient();
            // The download was started from the UI thread, so WebClient raises this completion
            // handler back on that thread, which lets it open a dialog owned by this form
            // directly.
            wc.DownloadStringCompleted += (sendera, ev) =>
            {
                // A failed download ends the check silently: no message is shown and the program
                // runs on as usual.
                if(ev.Error!=null)
                    return;

                // The version file is read line by line, with either line ending. Line 0 is the
                // version; an answer that does not start with a System.Version, such as an error
                // page, skips the check like a download failure. Line 1 is the download link.
                // Every later line is release-notes text.
                var lines = ev.Result.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                if(lines==null)
                    return;

                Version newVersionAvailable;
                if (!Version.TryParse(lines[0], out newVersionAvailable))
                    return;
                var actualVer = Assembly.GetExecutingAssembly().GetName().Version;
                if (actualVer.CompareTo(newVersionAvailable) < 0)
                {
                    using (var frmNew = new frmNewVersionAvailable())
                    {
                        // Index 0 holds the version, which was already used, so it is skipped.
                        // Index 1 goes into the link label's Tag and every later line is appended
                        // with a newline. A file holding only a version line leaves Tag unset and
                        // the notes empty. A trailing line break yields one final empty element,
                        // which adds a blank line.
                        for (int i = 0; i <= lines.Length-1; i++)
                        {
                            if(i==0)
                                continue;

                            if (i == 1)
                                frmNew.downloadLinkLabel.Tag = lines[1];
                            else
                                frmNew.whatNewsTextBox.Text += lines[i] + Environment.NewLine;
                        }
                        // The dialog is modal and owned by this form, and the using block disposes
                        // it once the user closes it.
                        frmNew.ShowDialog(this);
                    }
                }
            };

            // DownloadStringAsync returns immediately; the handler above runs only when the
            // transfer finishes or fails.
            wc.DownloadStringAsync(new Uri(@"http://www.vendor.example/Windows/FLACalculator2/download/versionFLAC.txt"));
            // The bottom browser strip loads its page here rather than in the designer, where its
            // Url is left empty. Pop-up windows from that page are caught by
            // webBrowser1_NewWindow.
            webBrowser1.Url = new Uri("http://www.vendor.example/FlaCalculator.aspx");
        }

        private void frametimeToolStripButton_Click(object sender, EventArgs e)
        {
            ShowFrameTimeChart();
        }

        /// <summary>
        /// The frame-time chart orders tests by Stuttering ascending, which is the only chart that
        /// uses that ranking.
        /// </summary>
        public void ShowFrameTimeChart()
        {
            List<int> idTests = SortedListByStuttering();
            // A closed form is disposed and cannot be shown again, so a new instance replaces it.
            // An open instance is reused, which keeps at most one frame-time window.
            if (_chartFrameTime == null || _chartFrameTime.IsDisposed)
            {
                _chartFrameTime = new frmChartFrameTime();
            }

            // The chart is rebuilt on every call, so calling this again picks up newly added or
            // closed logs and the current title and note text.
            _chartFrameTime.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests);

            // Show(this) makes Form1 the owner, so the chart stays above the main window and
            // closes with it. An already visible chart is not shown a second time.
            if (!_chartFrameTime.Visible)
            {
                _chartFrameTime.Show(this);
            }
            // Focus brings an existing chart to the front after it has been rebuilt.
            _chartFrameTime.Focus();
        }

        private void framerateProcessToolStripButton_Click(object sender, EventArgs e)
        {
            ShowFrameRateProcessChart();
        }

        public void ShowFrameRateProcessChart()
        {
            // Ascending average FPS puts the slowest test first. Example: IdTest 1 → 45.2, 2 →
            // 30.1, 3 → 60.0 gives [2, 1, 3]. The process, result, min/max, percentile and
            // time-spent charts all use this ranking.
            List<int> idTests = SortedListByAvgFps();

            if (_chartFrameRateProcess == null || _chartFrameRateProcess.IsDisposed)
            {
                _chartFrameRateProcess = new frmChartFrameRateProcess();
            }

            _chartFrameRateProcess.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests);

            if (!_chartFrameRateProcess.Visible)
            {
                _chartFrameRateProcess.Show(this);
            }
            _chartFrameRateProcess.Focus();
        }

        private void frameRateToolStripButton_Click(object sender, EventArgs e)
        {
            ShowFrameRateResultChart();
        }

        public void ShowFrameRateResultChart()
        {
            List<int> idTests = SortedListByAvgFps();

            if (_chartFrameRate == null || _chartFrameRate.IsDisposed)
            {
                _chartFrameRate = new frmChartFrameRate();
            }

            _chartFrameRate.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests);

            if (!_chartFrameRate.Visible)
            {
                _chartFrameRate.Show(this);
            }
            _chartFrameRate.Focus();
        }

        private void frameRateResultMinMaxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFrameRateResultMinMaxChart();
        }

        public void ShowFrameRateResultMinMaxChart()
        {
            List<int> idTests = SortedListByAvgFps();

            if (_chartFrameRateMinMax == null || _chartFrameRateMinMax.IsDisposed)
            {
                _chartFrameRateMinMax = new frmChartFrameRateMinMax();
            }

            _chartFrameRateMinMax.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests);

            if (!_chartFrameRateMinMax.Visible)
            {
                _chartFrameRateMinMax.Show(this);
            }
            _chartFrameRateMinMax.Focus();
        }

        private void varStutToolStripButton_Click(object sender, EventArgs e)
        {
            ShowVarStutResultChart();
        }

        public void ShowVarStutResultChart()
        {
            // This ranking is descending by Variability + Stuttering, so the worst test comes
            // first. Example: A has 3 + 2 = 5 and B has 1 + 1 = 2, giving [A, B].
            List<int> idTests = SortedListByVarStut();

            if (_chartVarStut == null || _chartVarStut.IsDisposed)
            {
                _chartVarStut = new frmChartVarStut();
            }

            _chartVarStut.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests);

            if (!_chartVarStut.Visible)
            {
                _chartVarStut.Show(this);
            }
            _chartVarStut.Focus();
        }

        private void percentileToolStripButton_Click(object sender, EventArgs e)
        {
            ShowPercentiles();
        }

        public void ShowPercentiles()
        {
            List<int> idTests = SortedListByAvgFps();

            if (_chartPercentile == null || _chartPercentile.IsDisposed)
            {
                _chartPercentile = new frmChartPercentile();
            }

            _chartPercentile.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests);

            if (!_chartPercentile.Visible)
            {
                _chartPercentile.Show(this);
            }
            _chartPercentile.Focus();
        }

        private void timeSpentToolStripButton_Click(object sender, EventArgs e)
        {
            ShowTimeSpent();
        }

        public void ShowTimeSpent()
        {
            List<int> idTests = SortedListByAvgFps();

            if (_chartTimeSpent == null || _chartTimeSpent.IsDisposed)
            {
                _chartTimeSpent = new frmChartTimeSpent();
            }

            // The time-spent threshold is read from Settings on every call, so a value changed in
            // the settings dialog takes effect on the next show or refresh.
            _chartTimeSpent.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests, Settings.Default.TimeSpentBeyond);

            if (!_chartTimeSpent.Visible)
            {
                _chartTimeSpent.Show(this);
            }
            _chartTimeSpent.Focus();
        }

        private void cfrToolStripButton_Click(object sender, EventArgs e)
        {
            ShowComparableFps();
        }

        public void ShowComparableFps()
        {
            // The comparable-frame-rate ranking is descending by Average + Variability +
            // Stuttering, unlike the FPS-based charts, which ascend.
            List<int> idTests = SortedListByCFR();

            if (_chartComparableFrameRate == null || _chartComparableFrameRate.IsDisposed)
            {
                _chartComparableFrameRate = new frmChartComparableFrameRate();
            }

            _chartComparableFrameRate.CreateChart(title1ToolStripTextBox.Text, title2ToolStripTextBox.Text, idTests);
            
            if (!_chartComparableFrameRate.Visible)
            {
                _chartComparableFrameRate.Show(this);
            }
            _chartComparableFrameRate.Focus();
        }

        private void showAllChartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set for the whole replay and cleared at the end, so anything that reads
            // it sees true only while the saved layout is being applied.
            Global.IsLayoutProcess = true;

            //prvni otevru formular aby se zvetsil a pak nasleduji dalsi okna aby byly videt vsechny ctverecky vedle sebe
            Point pos;
            Size size;
            // The main window is moved and resized only when a stored position is reported for
            // "Form1Pos". Otherwise it keeps its current bounds, and the charts are still
            // processed.
            if (Global.GetWndPosition("Form1Pos", out pos, out size))
            {
                DesktopLocation = pos;
                Size = size;
            }

            // For each chart, a key present in the layout shows and rebuilds that chart, and an
            // absent key closes any open instance. The screen then holds exactly the saved set.
            // These key names must match the Settings properties written in
            // saveLayoutToolStripMenuItem_Click.
            if (Global.IsFormInLayout("ChartFrameTimesPos"))
            {
                ShowFrameTimeChart();
            }
            else
            {
                if (Global.IsWndOpened(_chartFrameTime))
                {
                    _chartFrameTime.Close();
                }
            }

            if (Global.IsFormInLayout("ChartFrameRateProcPos"))
            {
                ShowFrameRateProcessChart();
            }
            else
            {
                if (Global.IsWndOpened(_chartFrameRateProcess))
                {
                    _chartFrameRateProcess.Close();
                }
            }

            if (Global.IsFormInLayout("ChartFrameRateResultPos"))
            {
                ShowFrameRateResultChart();
            }
            else
            {
                if (Global.IsWndOpened(_chartFrameRate))
                {
                    _chartFrameRate.Close();
                }
            }

            if (Global.IsFormInLayout("ChartFrameRateResultMinMaxPos"))
            {
                ShowFrameRateResultMinMaxChart();
            }
            else
            {
                if (Global.IsWndOpened(_chartFrameRateMinMax))
                {
                    _chartFrameRateMinMax.Close();
                }
            }

            if (Global.IsFormInLayout("ChartVarStutResultPos"))
            {
                ShowVarStutResultChart();
            }
            else
            {
                if (Global.IsWndOpened(_chartVarStut))
                {
                    _chartVarStut.Close();
                }
            }

            if (Global.IsFormInLayout("ChartPercentilesPos"))
            {
                ShowPercentiles();
            }
            else
            {
                if (Global.IsWndOpened(_chartPercentile))
                {
                    _chartPercentile.Close();
                }
            }

            if (Global.IsFormInLayout("ChartTimeSpentPos"))
            {
                ShowTimeSpent();
            }
            else
            {
                if (Global.IsWndOpened(_chartTimeSpent))
                {
                    _chartTimeSpent.Close();
                }
            }

            if (Global.IsFormInLayout("ChartComparableFpsPos"))
            {
                ShowComparableFps();
            }
            else
            {
                if (Global.IsWndOpened(_chartComparableFrameRate))
                {
                    _chartComparableFrameRate.Close();
                }
            }

            Global.IsLayoutProcess = false;
        }

        private void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Button2, which is No, is the default, so pressing Enter cancels the save.
            if (MessageBox.Show(this, "Do you really want to save this layout?", "FLA Calculator", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            // Bounds are stored as "X,Y,Width,Height", for example "100,50,728,426". The restore
            // path reads this same order back through Global.GetWndPosition.
            Settings.Default.Form1Pos = string.Format("{0},{1},{2},{3}", Location.X, Location.Y, Size.Width, Size.Height);

            if (Global.IsWndOpened(_chartFrameTime))
            {
                Settings.Default.ChartFrameTimesPos = string.Format("{0},{1},{2},{3}",  _chartFrameTime.Location.X, _chartFrameTime.Location.Y,  _chartFrameTime.Size.Width,  _chartFrameTime.Size.Height);
            }
            else
            {
                // A closed chart is stored as an empty string, the same value that delete writes.
                // A later restore then closes that chart instead of opening it.
                Settings.Default.ChartFrameTimesPos = "";
            }

            if (Global.IsWndOpened(_chartFrameRateProcess))
            {
                Settings.Default.ChartFrameRateProcPos = string.Format("{0},{1},{2},{3}", _chartFrameRateProcess.Location.X, _chartFrameRateProcess.Location.Y, _chartFrameRateProcess.Size.Width, _chartFrameRateProcess.Size.Height);
            }
            else
            {
                Settings.Default.ChartFrameRateProcPos = "";
            }

            if (Global.IsWndOpened(_chartFrameRate))
            {
                Settings.Default.ChartFrameRateResultPos = string.Format("{0},{1},{2},{3}", _chartFrameRate.Location.X, _chartFrameRate.Location.Y, _chartFrameRate.Size.Width, _chartFrameRate.Size.Height);
            }
            else
            {
                Settings.Default.ChartFrameRateResultPos = "";
            }

            if (Global.IsWndOpened(_chartFrameRateMinMax))
            {
                Settings.Default.ChartFrameRateResultMinMaxPos = string.Format("{0},{1},{2},{3}", _chartFrameRateMinMax.Location.X, _chartFrameRateMinMax.Location.Y, _chartFrameRateMinMax.Size.Width, _chartFrameRateMinMax.Size.Height);
            }
            else
            {
                Settings.Default.ChartFrameRateResultMinMaxPos = "";
            }

            if (Global.IsWndOpened(_chartVarStut))
            {
                Settings.Default.ChartVarStutResultPos = string.Format("{0},{1},{2},{3}", _chartVarStut.Location.X, _chartVarStut.Location.Y, _chartVarStut.Size.Width, _chartVarStut.Size.Height);
            }
            else
            {
                Settings.Default.ChartVarStutResultPos = "";
            }

            if (Global.IsWndOpened(_chartPercentile))
            {
                Settings.Default.ChartPercentilesPos = string.Format("{0},{1},{2},{3}", _chartPercentile.Location.X, _chartPercentile.Location.Y, _chartPercentile.Size.Width, _chartPercentile.Size.Height);
            }
            else
            {
                Settings.Default.ChartPercentilesPos = "";
            }

            if (Global.IsWndOpened(_chartTimeSpent))
            {
                Settings.Default.ChartTimeSpentPos = string.Format("{0},{1},{2},{3}", _chartTimeSpent.Location.X, _chartTimeSpent.Location.Y, _chartTimeSpent.Size.Width, _chartTimeSpent.Size.Height);
            }
            else
            {
                Settings.Default.ChartTimeSpentPos = "";
            }

            if (Global.IsWndOpened(_chartComparableFrameRate))
            {
                Settings.Default.ChartComparableFpsPos = string.Format("{0},{1},{2},{3}", _chartComparableFrameRate.Location.X, _chartComparableFrameRate.Location.Y, _chartComparableFrameRate.Size.Width, _chartComparableFrameRate.Size.Height);
            }
            else
            {
                Settings.Default.ChartComparableFpsPos = "";
            }

            // The values assigned above live only in memory until Save persists them.
            Settings.Default.Save();

        }

        private void deleteLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Do you really want to delete this layout?", "FLA Calculator", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            // Every layout key is cleared, including the main window's, and then saved at once.
            Settings.Default.Form1Pos = "";
            Settings.Default.ChartFrameTimesPos = "";
            Settings.Default.ChartFrameRateProcPos = "";
            Settings.Default.ChartFrameRateResultPos = "";
            Settings.Default.ChartFrameRateResultMinMaxPos = "";
            Settings.Default.ChartVarStutResultPos = "";
            Settings.Default.ChartPercentilesPos = "";
            Settings.Default.ChartTimeSpentPos = "";
            Settings.Default.ChartComparableFpsPos = "";
            Settings.Default.Save();

            // Reusing the close-all handler means the user gets a second confirmation. When no
            // chart is open, nothing more happens.
            closeAllChartsToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Only open charts are refreshed. Each Show call recomputes the ranking from the currently
        /// docked tests and rebuilds the chart, but closed charts are not reopened.
        /// </summary>
        private void refreshAllChartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Global.IsWndOpened(_chartFrameTime))
            {
                ShowFrameTimeChart();
            }

            if (Global.IsWndOpened(_chartFrameRateProcess))
            {
                ShowFrameRateProcessChart();
            }

            if (Global.IsWndOpened(_chartFrameRate))
            {
                ShowFrameRateResultChart();
            }

            if (Global.IsWndOpened(_chartFrameRateMinMax))
            {
                ShowFrameRateResultMinMaxChart();
            }

            if (Global.IsWndOpened(_chartVarStut))
            {
                ShowVarStutResultChart();
            }

            if (Global.IsWndOpened(_chartPercentile))
            {
                ShowPercentiles();
            }

            if (Global.IsWndOpened(_chartTimeSpent))
            {
                ShowTimeSpent();
            }

            if (Global.IsWndOpened(_chartComparableFrameRate))
            {
                ShowComparableFps();
            }
        }

        private void closeAllChartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no chart open the command returns before asking anything, so no empty
            // confirmation is shown.
            if (!IsSometimeWndOpened())
                return;

            if (MessageBox.Show(this, "Do you really want to close all charts?", "FLA Calculator", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            if (Global.IsWndOpened(_chartFrameTime))
            {
                _chartFrameTime.Close();
            }

            if (Global.IsWndOpened(_chartFrameRateProcess))
            {
                _chartFrameRateProcess.Close();
            }

            if (Global.IsWndOpened(_chartFrameRate))
            {
                _chartFrameRate.Close();
            }

            if (Global.IsWndOpened(_chartFrameRateMinMax))
            {
                _chartFrameRateMinMax.Close();
            }

            if (Global.IsWndOpened(_chartVarStut))
            {
                _chartVarStut.Close();
            }

            if (Global.IsWndOpened(_chartPercentile))
            {
                _chartPercentile.Close();
            }

            if (Global.IsWndOpened(_chartTimeSpent))
            {
                _chartTimeSpent.Close();
            }

            if (Global.IsWndOpened(_chartComparableFrameRate))
            {
                _chartComparableFrameRate.Close();
            }
        }

        private void saveAllChartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the folder dialog, and charts are written only when the
            // user confirms with OK.
            using (var fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Every open chart is saved into this folder as a PNG image.";
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    SaveAllCharts(fbd.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Saves each open chart as a PNG named after its CHART_FILE_NAME. Closed charts are skipped.
        /// </summary>
        public void SaveAllCharts(string folder)
        {
            Global.SaveChart(_chartFrameTime, folder, frmChartFrameTime.CHART_FILE_NAME);
            Global.SaveChart(_chartFrameRateProcess, folder, frmChartFrameRateProcess.CHART_FILE_NAME);
            Global.SaveChart(_chartFrameRate, folder, frmChartFrameRate.CHART_FILE_NAME);
            Global.SaveChart(_chartFrameRateMinMax, folder, frmChartFrameRateMinMax.CHART_FILE_NAME);
            Global.SaveChart(_chartVarStut, folder, frmChartVarStut.CHART_FILE_NAME);
            Global.SaveChart(_chartPercentile, folder, frmChartPercentile.CHART_FILE_NAME);
            Global.SaveChart(_chartTimeSpent, folder, frmChartTimeSpent.CHART_FILE_NAME);
            Global.SaveChart(_chartComparableFrameRate, folder, frmChartComparableFrameRate.CHART_FILE_NAME);
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var frmS = new frmSettings())
            {
                // On OK the changed settings are saved and the buttons are re-evaluated, because
                // MaxLogs may have changed the add-log limit.
                if (frmS.ShowDialog(this) == DialogResult.OK)
                {
                    Settings.Default.Save();

                    SetMenuButtonsEnabled();

                }
                else
                {
                    // On Cancel, Reload replaces the in-memory settings with the last saved
                    // values, discarding any edits the dialog made.
                    Settings.Default.Reload();
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var frmA = new frmAbout())
            {
                frmA.ShowDialog(this);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Adding or removing docked content re-evaluates every toolbar button and menu item, so
        /// they track the number of open logs.
        /// </summary>
        private void dockPanelMain_ContentAdded(object sender, DockContentEventArgs e)
        {
            SetMenuButtonsEnabled();
        }

        private void dockPanelMain_ContentRemoved(object sender, DockContentEventArgs e)
        {
            SetMenuButtonsEnabled();
        }

        private void addLogToolStripButton_Click(object sender, EventArgs e)
        {
            using (var frm = new frmAddLog())
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Each new test gets IdTest = current maximum + 1. Example: open ids 1 and 3
                    // give 4, and with no tests open the first id is 1. The ranking methods and
                    // GetFrmTestByIdTest identify tests by this number.
                    var f = new frmTest(frm.GpuName)
                    {
                        flaCalculations = frm.flaCalculations.Copy(),
                        IdTest = MaxIdTest() + 1, 
                        GpuColor = Global.GetRandomColor()
                    };
                    // Showing the form inside dockPanelMain docks it and raises ContentAdded,
                    // which updates the buttons.
                    f.Show(dockPanelMain);
                }
            }

        }

        #endregion

        #region private methods
        /// <summary>
        /// Returns the highest IdTest among docked forms whose exact type is frmTest, or 0 when
        /// there are none. Ids freed by closed tests are reused only if they were above every
        /// remaining id.
        /// </summary>
        int MaxIdTest()
        {
            int last = 0;
            foreach (IDockContent c in dockPanelMain.Contents)
            {
                if (c.DockHandler.Form.GetType() == typeof(frmTest) && ((frmTest)c.DockHandler.Form).IdTest > last)
                {
                    last = ((frmTest)c.DockHandler.Form).IdTest;
                }
            }
            return last;
        }

        List<int> SortedListByAvgFps()
        {
            // The dictionary is keyed by IdTest, so ids must be unique: Add throws on a duplicate
            // key. Non-frmTest dock content is skipped.
            Dictionary<int, double> d = new Dictionary<int, double>();
            foreach (IDockContent c in dockPanelMain.Contents)
            {
                if (c.DockHandler.Form.GetType() == typeof(frmTest))
                {
                    d.Add(((frmTest)c.DockHandler.Form).IdTest, ((frmTest)c.DockHandler.Form).flaCalculations.AvgFps);
                }
            }
            // OrderBy is stable, so tests with equal values keep the dictionary's enumeration
            // order.
            return d.OrderBy(pair => pair.Value).Select(pair => pair.Key).ToList();
        }

        List<int> SortedListByStuttering()
        {
            Dictionary<int, double> d = new Dictionary<int, double>();
            foreach (IDockContent c in dockPanelMain.Contents)
            {
                if (c.DockHandler.Form.GetType() == typeof(frmTest))
                {
                    d.Add(((frmTest)c.DockHandler.Form).IdTest, ((frmTest)c.DockHandler.Form).flaCalculations.Stuttering);
                }
            }
            return d.OrderBy(pair => pair.Value).Select(pair => pair.Key).ToList();
        }

        List<int> SortedListByVarStut()
        {
            Dictionary<int, double> d = new Dictionary<int, double>();
            foreach (IDockContent c in dockPanelMain.Contents)
            {
                if (c.DockHandler.Form.GetType() == typeof(frmTest))
                {
                    d.Add(((frmTest)c.DockHandler.Form).IdTest, ((frmTest)c.DockHandler.Form).flaCalculations.Variability + ((frmTest)c.DockHandler.Form).flaCalculations.Stuttering);
                }
            }
            // Descending order puts the largest combined variability and stuttering first.
            return d.OrderByDescending(pair => pair.Value).Select(pair => pair.Key).ToList();
        }

        List<int> SortedListByCFR()
        {
            Dictionary<int, double> d = new Dictionary<int, double>();
            foreach (IDockContent c in dockPanelMain.Contents)
            {
                if (c.DockHandler.Form.GetType() == typeof(frmTest))
                {
                    d.Add(((frmTest)c.DockHandler.Form).IdTest, ((frmTest)c.DockHandler.Form).flaCalculations.Average + ((frmTest)c.DockHandler.Form).flaCalculations.Variability + ((frmTest)c.DockHandler.Form).flaCalculations.Stuttering);
                }
            }
            return d.OrderByDescending(pair => pair.Value).Select(pair => pair.Key).ToList();
        }

        /// <summary>
        /// Returns the docked test whose IdTest matches, or null when no docked test has that id.
        /// </summary>
        public frmTest GetFrmTestByIdTest(int idTest)
        {
            foreach (IDockContent c in dockPanelMain.Contents)
            {
                if (c.DockHandler.Form.GetType() == typeof(frmTest) && ((frmTest)c.DockHandler.Form).IdTest == idTest)
                {
                    return ((frmTest)c.DockHandler.Form);
                }
            }

            return null;

        }

        /// <summary>
        /// Stops at the first open chart it finds and returns false only when all eight are closed
        /// or never created.
        /// </summary>
        public bool IsSometimeWndOpened()
        {
            if (Global.IsWndOpened(_chartFrameTime))
                return true;
            if (Global.IsWndOpened(_chartFrameRateProcess))
                return true;
            if (Global.IsWndOpened(_chartFrameRate))
                return true;
            if (Global.IsWndOpened(_chartFrameRateMinMax))
                return true;
            if (Global.IsWndOpened(_chartVarStut))
                return true;
            if (Global.IsWndOpened(_chartPercentile))
                return true;
            if (Global.IsWndOpened(_chartTimeSpent))
                return true;
            if (Global.IsWndOpened(_chartComparableFrameRate))
                return true;

            return false;
        }

        private void SetMenuButtonsEnabled()
        {
            // Each chart button is enabled once the dock panel holds any content at all, not only
            // frmTest windows. Each matching menu item copies its button's state, so the two stay
            // in step.
            framerateToolStripSplitButton.Enabled = dockPanelMain.Contents.Count > 0;
            framerateMenuToolStripMenuItem.Enabled = framerateToolStripSplitButton.Enabled;

            frametimeToolStripButton.Enabled = dockPanelMain.Contents.Count > 0;
            frameTimeToolStripMenuItem.Enabled = frametimeToolStripButton.Enabled;

            percentileToolStripButton.Enabled = dockPanelMain.Contents.Count > 0;
            percentilesToolStripMenuItem.Enabled = percentileToolStripButton.Enabled;

            timeSpentToolStripButton.Enabled = dockPanelMain.Contents.Count > 0;
            timeSpentChartToolStripMenuItem.Enabled = timeSpentToolStripButton.Enabled;

            varStutToolStripButton.Enabled = dockPanelMain.Contents.Count > 0;
            varStutToolStripMenuItem.Enabled = varStutToolStripButton.Enabled;

            cfrToolStripButton.Enabled = dockPanelMain.Contents.Count > 0;
            cfrToolStripMenuItem.Enabled = cfrToolStripButton.Enabled;

            wndLayoutToolStripSplitButton.Enabled = dockPanelMain.Contents.Count > 0;
            allChartsToolStripMenuItem.Enabled = wndLayoutToolStripSplitButton.Enabled;

            // Adding logs stays possible while the content count is below MaxLogs. Example: with
            // MaxLogs 5 and five windows docked, both the button and the menu item turn off.
            addLogToolStripButton.Enabled = dockPanelMain.Contents.Count < Settings.Default.MaxLogs;
            newToolStripMenuItem.Enabled = addLogToolStripButton.Enabled;

        }

        #endregion

        #region info and help events

        private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            // Every new-window request from the page is cancelled, so nothing opens in a separate
            // browser window hosted by this process.
            e.Cancel = true;
            Uri target;
            // The link target is taken from the browser's status text. Only an absolute http or
            // https address is opened, through the shell in the default browser; any other text or
            // scheme is dropped.
            if (Uri.TryCreate(webBrowser1.StatusText, UriKind.Absolute, out target)
                && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(target.AbsoluteUri);
            }
        }

        #endregion
    }
}
