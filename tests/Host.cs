using System.Drawing;
using System.Globalization;
using System.Threading;
using Xunit;
using ZoneFiveSoftware.Common.Data.Measurement;
using ZoneFiveSoftware.Common.Visuals;
using ZoneFiveSoftware.Common.Visuals.Fitness;

// The plug-in keeps the host's application in one static field, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MatrixPlugin.Tests
{
    static class Host
    {
        /// <summary>
        /// Hands the plug-in an application with these unit preferences, as the host does.
        /// </summary>
        public static void Use(Length.Units distanceUnits, Length.Units elevationUnits)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            new MatrixPlugin { Application = new HostApplication(distanceUnits, elevationUnits) };
        }
    }

    class HoneydewTheme : ITheme
    {
        public Color Control { get { return Color.Honeydew; } }
        public Color ControlText { get { return Color.Navy; } }
        public Color Window { get { return Color.Ivory; } }
        public Color Border { get { return Color.Gray; } }
    }
}
