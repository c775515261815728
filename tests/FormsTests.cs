/*
 * Drives the plug-in's forms without a host window: the settings page built through
 * ExtendSettingPage, and a themed message box. A static constructor points APPDATA at a new
 * temporary folder, so the preferences file starts out absent and the tests never read or write
 * the user's own.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZoneFiveSoftware.Common.Data.Measurement;

namespace MatrixPlugin.Tests
{
    public class FormsTests
    {
        static FormsTests()
        {
            // Before Constants is first used, which builds the preferences path from APPDATA.
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        [Fact]
        public void SettingsPageSavesTypedToleranceAndRefusesText()
        {
            Host.Use(Length.Units.Mile, Length.Units.Foot);
            var page = new ExtendSettingPage().SettingsPages[0];
            var control = Assert.IsType<SettingsUC>(page.CreatePageControl());
            // ThemeChanged comes after CreatePageControl, the same order the host uses. The page
            // passes the theme to the control it created, so its background turns Honeydew.
            page.ThemeChanged(new HoneydewTheme());
            var box = control.Controls.OfType<ZoneFiveSoftware.Common.Visuals.TextBox>().Single();
            Assert.Equal(System.Drawing.Color.Honeydew, control.BackColor);
            // The default tolerance is shown in feet, and nothing has been saved yet, so no file
            // exists.
            Assert.Equal("328 ft", box.Text);
            Assert.False(File.Exists(Constants.PreferencesFile));

            box.Text = "250";
            // ValidateChildren raises the box's Validated event as leaving the box would: 250 ft
            // is stored as 76.2 m and saved.
            control.ValidateChildren();
            Assert.Equal("250 ft", box.Text);
            // A fresh controller reads the file, so this checks what was written rather than the
            // page's own copy.
            Assert.Equal(76.2f, new SettingsController().ToleranceForLength, 3);

            box.Text = "abc";
            // Text that is no number leaves both the box, restored to 250 ft, and the file
            // unchanged.
            control.ValidateChildren();
            Assert.Equal("250 ft", box.Text);
            Assert.Equal(76.2f, new SettingsController().ToleranceForLength, 3);
        }

        [Fact]
        public void MessageBoxShowsTextInThemeAndOkClosesIt()
        {
            var box = new GenericMessageBox("About", "Some information", new HoneydewTheme());
            box.Show();
            var ok = box.Controls.OfType<ZoneFiveSoftware.Common.Visuals.Button>().Single();
            Assert.Equal("About", box.Text);
            Assert.Equal("Some information", box.Controls.OfType<ZoneFiveSoftware.Common.Visuals.TextBox>().Single().Text);
            Assert.Equal("OK", ok.Text);
            Assert.Equal(System.Drawing.Color.Honeydew, box.BackColor);
            // Closing a form shown with Show disposes it, so IsDisposed proves that the OK click
            // closed the box.
            ok.PerformClick();
            Assert.True(box.IsDisposed);
        }
    }
}
