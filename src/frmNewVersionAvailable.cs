/*
 * Shows a fixed-size dialog announcing a newer release: a link that opens the address held in
 * downloadLinkLabel.Tag and a read-only box for the release notes. Close or Escape dismisses it.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FLACalculator
{
    /// <summary>
    /// Form1 fills the download link into downloadLinkLabel.Tag and the release notes into
    /// whatNewsTextBox.
    /// </summary>
    public class frmNewVersionAvailable : Form
    {
        public LinkLabel downloadLinkLabel;
        public TextBox whatNewsTextBox;
        private Label infoLabel;
        private Button closeButton;

        public frmNewVersionAvailable()
        {
            InitializeComponent();
        }

        private void downloadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The cast fails unless Tag holds a string.
            Process.Start((string)downloadLinkLabel.Tag);
        }

        private void InitializeComponent()
        {
            infoLabel = new Label { AutoSize = true, Location = new Point(12, 12), Text = "A new version of FLA Calculator is available." };
            downloadLinkLabel = new LinkLabel { AutoSize = true, Location = new Point(12, 36), Text = "Download the new version" };
            downloadLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(downloadLinkLabel_LinkClicked);
            whatNewsTextBox = new TextBox { Location = new Point(12, 62), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Size = new Size(400, 160) };
            closeButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(337, 232), Size = new Size(75, 23), Text = "Close" };

            // frmNewVersionAvailable
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = closeButton;
            this.ClientSize = new Size(424, 267);
            this.Controls.AddRange(new Control[] { infoLabel, downloadLinkLabel, whatNewsTextBox, closeButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewVersionAvailable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New version available";
        }
    }
}
