// Stand-in for the host program's plug-in API (ZoneFiveSoftware.Common.Visuals.*): only the
// members the plug-in calls, written for this project. The host's own drawing of its controls is
// not rebuilt: TextBox and Button are the Windows Forms controls with the host's properties kept.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZoneFiveSoftware.Common.Data.Measurement;

namespace ZoneFiveSoftware.Common.Visuals
{
    public interface ITheme
    {
        Color Control { get; }
        Color ControlText { get; }
        Color Window { get; }
        Color Border { get; }
    }

    /// <summary>
    /// The system's colours, for the host's part.
    /// </summary>
    public class Theme : ITheme
    {
        public Color Control { get { return SystemColors.Control; } }
        public Color ControlText { get { return SystemColors.ControlText; } }
        public Color Window { get { return SystemColors.Window; } }
        public Color Border { get { return SystemColors.ControlDark; } }
    }

    public static class CommonResources
    {
        public static class Text
        {
            public static string ActionOk { get { return "OK"; } }
        }
    }

    public interface IPageStatus
    {
    }

    public interface ISettingsPage : INotifyPropertyChanged
    {
        System.Guid Id { get; }
        IList<ISettingsPage> SubPages { get; }
        string PageName { get; }
        string Title { get; }
        IPageStatus Status { get; }
        Control CreatePageControl();
        bool HidePage();
        void ShowPage(string bookmark);
        void ThemeChanged(ITheme visualTheme);
        void UICultureChanged(CultureInfo culture);
    }

    public class TextBox : System.Windows.Forms.TextBox
    {
        public Color BorderColor { get; set; }
        public Image ButtonImage { get; set; }
        public Color ReadOnlyColor { get; set; }
        public Color ReadOnlyTextColor { get; set; }

        public void ThemeChanged(ITheme visualTheme)
        {
            BorderColor = visualTheme.Border;
            ReadOnlyColor = visualTheme.Control;
            ReadOnlyTextColor = visualTheme.ControlText;
            BackColor = ReadOnly ? ReadOnlyColor : visualTheme.Window;
            ForeColor = ReadOnly ? ReadOnlyTextColor : visualTheme.ControlText;
        }
    }

    public class Button : System.Windows.Forms.Button
    {
        public Color BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Image CenterImage { get; set; }
        public Image LeftImage { get; set; }
        public Image RightImage { get; set; }
        public bool HyperlinkStyle { get; set; }
        public bool PushStyle { get; set; }
        public int ImageMargin { get; set; }
        public int TextLeftMargin { get; set; }
        public int TextRightMargin { get; set; }

        public new StringAlignment TextAlign
        {
            get { return base.TextAlign == ContentAlignment.MiddleLeft ? StringAlignment.Near : base.TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Center; }
            set { base.TextAlign = value == StringAlignment.Near ? ContentAlignment.MiddleLeft : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter; }
        }
    }
}

namespace ZoneFiveSoftware.Common.Visuals.Fitness
{
    public interface ISystemPreferences
    {
        Length.Units DistanceUnits { get; }
        Length.Units ElevationUnits { get; }
    }

    public interface IApplication
    {
        ISystemPreferences SystemPreferences { get; }
    }

    public interface IPlugin
    {
        IApplication Application { set; }
        string Name { get; }
    }

    public interface IExtendSettingsPages
    {
        IList<ISettingsPage> SettingsPages { get; }
    }

    /// <summary>
    /// The host's application for the host's part: only the user's unit preferences.
    /// </summary>
    public class HostApplication : IApplication, ISystemPreferences
    {
        public HostApplication(Length.Units distanceUnits, Length.Units elevationUnits)
        {
            DistanceUnits = distanceUnits;
            ElevationUnits = elevationUnits;
        }

        public ISystemPreferences SystemPreferences { get { return this; } }
        public Length.Units DistanceUnits { get; set; }
        public Length.Units ElevationUnits { get; set; }
    }
}
