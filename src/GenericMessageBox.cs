/*
 * Shows a read-only, multi-line message in a themed dialog whose only button closes it. The
 * constructor builds the controls first, then applies the theme background, icon, localized OK
 * caption, message text and window title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZoneFiveSoftware.Common.Visuals;

namespace MatrixPlugin
{
    public partial class GenericMessageBox : System.Windows.Forms.Form
    {
        #region Constructor
        public GenericMessageBox(string formText, string infotext, ZoneFiveSoftware.Common.Visuals.ITheme visualTheme)
        {
            // This must run first because it creates textBox and okbutton and sets a fixed
            // caption, which the later lines overwrite.
            InitializeComponent();
            BackColor = visualTheme.Control;
            // Turns the bundled bitmap into a window icon through its icon handle.
            this.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.Windows_Table_32x32.GetHicon());
            this.textBox.ThemeChanged(visualTheme);
            this.okbutton.Text = ZoneFiveSoftware.Common.Visuals.CommonResources.Text.ActionOk;
            this.textBox.Text = infotext;
            this.Text = formText;
        }
        #endregion

        private void okButton_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.OK, so a dialog shown with ShowDialog returns
            // OK.
            Close();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox = new ZoneFiveSoftware.Common.Visuals.TextBox();
            this.okbutton = new ZoneFiveSoftware.Common.Visuals.Button();
            this.SuspendLayout();
            this.textBox.AcceptsReturn = false;
            this.textBox.AcceptsTab = false;
            this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox.BackColor = Color.White;
            this.textBox.BorderColor = Color.FromArgb(123, 114, 108);
            this.textBox.ButtonImage = null;
            this.textBox.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.textBox.Location = new System.Drawing.Point(13, 13);
            this.textBox.Margin = new Padding(4,4,4,4);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.ReadOnlyColor = SystemColors.Control;
            this.textBox.ReadOnlyTextColor = SystemColors.ControlLight;
            this.textBox.Size = new Size(640, 431);
            this.textBox.TabIndex = 2;
            this.textBox.TextAlign = HorizontalAlignment.Left;
            this.okbutton.Anchor = AnchorStyles.Bottom;
            this.okbutton.BackColor = Color.Transparent;
            this.okbutton.BorderColor = Color.FromArgb(100, 40, 50, 120);
            this.okbutton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.okbutton.CenterImage = null;
            this.okbutton.DialogResult = DialogResult.OK;
            this.okbutton.HyperlinkStyle = false;
            this.okbutton.ImageMargin = 2;
            this.okbutton.LeftImage = null;
            this.okbutton.Location = new System.Drawing.Point(286, 467);
            this.okbutton.Name = "okbutton";
            this.okbutton.PushStyle = true;
            this.okbutton.RightImage = null;
            this.okbutton.Size = new Size(75, 23);
            this.okbutton.TabIndex = 3;
            this.okbutton.Text = "OK";
            this.okbutton.TextAlign = StringAlignment.Center;
            this.okbutton.TextLeftMargin = 2;
            this.okbutton.TextRightMargin = 2;
            this.okbutton.Click += new EventHandler(this.okButton_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(666, 502);
            this.Controls.Add(this.okbutton);
            this.Controls.Add(this.textBox);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(674, 536);
            this.Name = "GenericMessageBox";
            this.ShowInTaskbar = false;
            this.Text = "License";
            this.ResumeLayout(false);
        }

        private ZoneFiveSoftware.Common.Visuals.TextBox textBox;
        private ZoneFiveSoftware.Common.Visuals.Button okbutton;
        #endregion
    }
}
