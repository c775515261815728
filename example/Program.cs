// Does the host program's part, and no more: hands the plug-in an application with the user's
// units, then shows each settings page that the plug-in adds.
// Arguments: distance and elevation units, names of Length.Units (default Kilometer Meter).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZoneFiveSoftware.Common.Data.Measurement;
using ZoneFiveSoftware.Common.Visuals;
using ZoneFiveSoftware.Common.Visuals.Fitness;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var distanceUnits = (Length.Units)Enum.Parse(typeof(Length.Units), args.Length > 0 ? args[0] : "Kilometer");
        var elevationUnits = (Length.Units)Enum.Parse(typeof(Length.Units), args.Length > 1 ? args[1] : "Meter");
        Type[] types = Assembly.Load("MatrixPlugin").GetTypes();

        var plugin = (IPlugin)Activator.CreateInstance(types.Single(t => typeof(IPlugin).IsAssignableFrom(t)));
        plugin.Application = new HostApplication(distanceUnits, elevationUnits);

        var window = new Form { Text = plugin.Name, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        var pages = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
        window.Controls.Add(pages);
        foreach (Type type in types.Where(t => typeof(IExtendSettingsPages).IsAssignableFrom(t)))
        {
            foreach (ISettingsPage page in ((IExtendSettingsPages)Activator.CreateInstance(type)).SettingsPages)
            {
                Control control = page.CreatePageControl();
                page.ThemeChanged(new Theme());
                page.UICultureChanged(CultureInfo.CurrentUICulture);
                pages.Controls.Add(control);
                window.Text = plugin.Name + " - " + page.Title;
            }
        }
        Application.Run(window);
    }
}
