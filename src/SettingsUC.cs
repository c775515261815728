/*
 * Shows the stored tolerance in the user's elevation units. When the user leaves the box, it
 * parses the entry, stores it in meters and writes the preferences file. Each control builds its
 * own SettingsController, so the file is read once, when the control is created, and every
 * accepted entry is saved at once.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZoneFiveSoftware.Common.Visuals;
using MatrixPlugin.Properties;
using MatrixPlugin.Utils;

namespace MatrixPlugin
{
    /// <summary>
    /// The settings page's control: the tolerance, shown and typed in the user's elevation units.
    /// </summary>
    public partial class SettingsUC : UserControl
    {
        private readonly SettingsController settingsController = new SettingsController();

        public SettingsUC()
        {
            // InitializeComponent creates the label and the box, so it has to run before anything
            // touches them.
            InitializeComponent();
            UICultureChanged(CultureInfo.CurrentUICulture);
            ShowTolerance();
        }

        public void ThemeChanged(ITheme visualTheme)
        {
            BackColor = visualTheme.Control;
            labelToleranceForLength.ForeColor = visualTheme.ControlText;
            textBoxToleranceForLength.ThemeChanged(visualTheme);
        }

        public void UICultureChanged(CultureInfo culture)
        {
            labelToleranceForLength.Text = Resources.labelToleranceForLength;
        }

        private void ShowTolerance()
        {
            // With Foot as the elevation unit, a stored 76.2 m shows as 250 ft.
            textBoxToleranceForLength.Text = Formatting.ElevationString(settingsController.ToleranceForLength, "u");
        }

        private void textBoxToleranceForLength_Validated(object sender, EventArgs e)
        {
            // An entry that is no number is dropped and the stored value shown again.
            try
            {
                // The text is read in the user's elevation units unless it ends with a unit label,
                // so an entry of 250 with feet stores 76.2.
                settingsController.ToleranceForLength = Formatting.ParseElevation(textBoxToleranceForLength.Text);
                // Any exception other than FormatException, such as one from writing the file,
                // leaves this handler.
                settingsController.Save();
            }
            catch (FormatException)
            {
            }
            // This runs on both paths: it rewrites an accepted entry with its unit label and puts
            // the stored value back after a refused one.
            ShowTolerance();
        }

        #region Component Designer generated code
        /// <summary>
        /// Wires the box's Validated event to the handler above, which is the only path from typed
        /// text to the preferences file.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelToleranceForLength = new Label();
            this.textBoxToleranceForLength = new ZoneFiveSoftware.Common.Visuals.TextBox();
            this.SuspendLayout();
            this.labelToleranceForLength.AutoSize = true;
            this.labelToleranceForLength.Location = new System.Drawing.Point(3, 6);
            this.labelToleranceForLength.Name = "labelToleranceForLength";
            this.textBoxToleranceForLength.Location = new System.Drawing.Point(200, 3);
            this.textBoxToleranceForLength.Name = "textBoxToleranceForLength";
            this.textBoxToleranceForLength.Size = new Size(100, 20);
            this.textBoxToleranceForLength.TabIndex = 1;
            this.textBoxToleranceForLength.Validated += new EventHandler(this.textBoxToleranceForLength_Validated);
            this.Controls.Add(this.labelToleranceForLength);
            this.Controls.Add(this.textBoxToleranceForLength);
            this.Name = "SettingsUC";
            this.Size = new Size(320, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelToleranceForLength;
        private ZoneFiveSoftware.Common.Visuals.TextBox textBoxToleranceForLength;
        #endregion
    }
}
