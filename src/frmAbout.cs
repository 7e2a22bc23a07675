/*
 * Fixed-size About dialog that shows the program name and the executing assembly's version number;
 * OK closes it.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FLACalculator
{
    public class frmAbout : Form
    {
        private Label nameLabel;
        private Label versionLabel;
        private Button okButton;

        public frmAbout()
        {
            InitializeComponent();
            versionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            nameLabel = new Label { AutoSize = true, Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold), Location = new Point(12, 12), Text = "FLA Calculator II" };
            versionLabel = new Label { AutoSize = true, Location = new Point(14, 45), Name = "versionLabel" };
            okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(155, 75), Size = new Size(75, 23), Text = "OK" };

            // frmAbout
            this.AcceptButton = okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(242, 110);
            this.Controls.AddRange(new Control[] { nameLabel, versionLabel, okButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
        }
    }
}
