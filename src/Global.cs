/*
 * Static helpers shared by the main form and the chart windows. They find the open Form1, check
 * whether a form can still be used, read window bounds stored in settings as comma-separated text,
 * save chart images through a dialog or straight into a folder, ask the user for Y-axis limits,
 * and make random colours. IsLayoutProcess is the one piece of shared state: each chart form's
 * SetWndPosition checks it before it reads a saved position with GetWndPosition.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FLACalculator.Properties;

namespace FLACalculator
{
    /// <summary>
    /// Helpers shared by the main form and the chart forms.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// One instance serves every call, so successive colours come from a single sequence.
        /// </summary>
        private static readonly Random _random = new Random();

        /// <summary>
        /// True while Form1 restores a saved layout, so the chart forms take their saved position.
        /// </summary>
        public static bool IsLayoutProcess { get; set; }

        public static Form1 GetForm1()
        {
            // Returns null when no Form1 is open.
            return Application.OpenForms.OfType<Form1>().FirstOrDefault();
        }

        public static bool IsWndOpened(Form form)
        {
            // A form that has been closed can still be referenced after it is disposed, so both
            // checks are needed before a form is reused.
            return form != null && !form.IsDisposed;
        }

        /// <summary>
        /// Reads a position saved as "X,Y,Width,Height". Returns false when the setting is empty
        /// or malformed.
        /// </summary>
        public static bool GetWndPosition(string settingName, out Point pos, out Size size)
        {
            pos = Point.Empty;
            size = Size.Empty;
            // The setting is cast to string before it is split. For example, "10,20,300,200"
            // yields four items, while an empty setting yields a single empty item.
            string[] items = ((string)Settings.Default[settingName]).Split(',');
            int[] values = new int[4];
            // Any count other than four fails, including the one item from an empty setting; pos
            // and size then stay empty.
            if (items.Length != 4)
                return false;
            for (int i = 0; i < 4; i++)
            {
                // The first field that is not an integer aborts the read, and pos and size keep
                // their empty values.
                if (!int.TryParse(items[i], out values[i]))
                    return false;
            }
            // "10,20,300,200" gives a location of (10,20) and a size of 300x200.
            pos = new Point(values[0], values[1]);
            size = new Size(values[2], values[3]);
            return true;
        }

        public static bool IsFormInLayout(string settingName)
        {
            // Checks only that the setting is present. A non-empty but malformed value still
            // counts as in the layout, and GetWndPosition then returns false for it.
            return !string.IsNullOrEmpty((string)Settings.Default[settingName]);
        }

        public static void SaveChart(Chart chart, string fileName)
        {
            using (var sfd = new SaveFileDialog())
            {
                sfd.FileName = fileName;
                sfd.Filter = "PNG image (*.png)|*.png|JPEG image (*.jpg)|*.jpg|Bitmap image (*.bmp)|*.bmp|GIF image (*.gif)|*.gif";
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;
                // This array follows the order of the Filter entries. FilterIndex is 1-based, so
                // choosing the JPEG entry (index 2) selects formats[1].
                ChartImageFormat[] formats = { ChartImageFormat.Png, ChartImageFormat.Jpeg, ChartImageFormat.Bmp, ChartImageFormat.Gif };
                chart.SaveImage(sfd.FileName, formats[sfd.FilterIndex - 1]);
            }
        }

        /// <summary>
        /// Saves the chart of an open chart form as a PNG named fileName in the folder.
        /// </summary>
        public static void SaveChart(Form chartForm, string folder, string fileName)
        {
            if (!IsWndOpened(chartForm))
                return;
            // Takes the first Chart among the form's direct child controls; First throws if there
            // is none.
            Chart chart = chartForm.Controls.OfType<Chart>().First();
            // Adds the extension to the given name, so "ComparableFrameRateChart" is saved as
            // "ComparableFrameRateChart.png" in folder.
            chart.SaveImage(Path.Combine(folder, fileName + ".png"), ChartImageFormat.Png);
        }

        /// <summary>
        /// Asks for the maximum and minimum of the Y axis. An empty box makes that end automatic.
        /// </summary>
        public static void SetAxisY(Chart chart)
        {
            Axis axisY = chart.ChartAreas[0].AxisY;
            using (var frm = new Form())
            {
                // An axis end left automatic holds NaN, and the dialog shows that as an empty box.
                var maxTextBox = new TextBox { Location = new Point(90, 12), Width = 120, Text = double.IsNaN(axisY.Maximum) ? "" : axisY.Maximum.ToString() };
                var minTextBox = new TextBox { Location = new Point(90, 42), Width = 120, Text = double.IsNaN(axisY.Minimum) ? "" : axisY.Minimum.ToString() };
                var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(54, 76) };
                var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(135, 76) };
                frm.Controls.AddRange(new Control[] {
                    new Label { Text = "Maximum:", Location = new Point(12, 15), AutoSize = true }, maxTextBox,
                    new Label { Text = "Minimum:", Location = new Point(12, 45), AutoSize = true }, minTextBox,
                    okButton, cancelButton });
                frm.Text = "Axis Y";
                frm.ClientSize = new Size(224, 110);
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.AcceptButton = okButton;
                frm.CancelButton = cancelButton;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.ShowInTaskbar = false;
                // The chart's own form is the owner, so CenterParent centres the dialog over it.
                // Cancel leaves the axis unchanged.
                if (frm.ShowDialog(chart.FindForm()) != DialogResult.OK)
                    return;

                double max, min;
                // The operator short-circuits, so a bad maximum skips parsing the minimum. Either
                // failure leaves both limits as they were.
                if (!TryParseAxisValue(maxTextBox.Text, out max) || !TryParseAxisValue(minTextBox.Text, out min))
                {
                    MessageBox.Show("Enter a number, or leave the box empty for an automatic value.", "FLA Calculator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // An empty box gives NaN here, which returns that end of the axis to automatic
                // scaling.
                axisY.Maximum = max;
                axisY.Minimum = min;
            }
        }

        private static bool TryParseAxisValue(string text, out double value)
        {
            value = double.NaN;
            // Text that is only whitespace counts as empty and keeps NaN. Any other text must
            // parse as a double in the current culture.
            return text.Trim().Length == 0 || double.TryParse(text, out value);
        }

        public static Color GetRandomColor()
        {
            // Next(256) yields 0 to 255 for each channel, and the three-argument FromArgb makes
            // the colour fully opaque.
            return Color.FromArgb(_random.Next(256), _random.Next(256), _random.Next(256));
        }
    }
}
