/*
 * Holds the plugin's shared names, unit-conversion factors, thresholds and preferences file
 * locations, and its static constructor replaces the tolerance with the SettingsController value
 * only when that field holds float.MaxValue.
 */
using System;

using ZoneFiveSoftware.Common.Data.Measurement;

namespace MatrixPlugin
{
    static class Constants
    {
        public const string ApplicationName = "Matrix";
        public const string SystemAppName = "MatrixPlugIn";

        public const double MetersPerSecondToMilesPerHour = 2.23693629;
        /// <summary>
        /// 3600 seconds per hour over 1000 meters per kilometer gives 3.6, so 10 m/s becomes 36
        /// km/h.
        /// </summary>
        public const double MetersPerSecondToKmPerHour = 3600.0 / 1000.0;
        public static readonly double LessThanThisSpeedEqualsStopped = 3;
        public static readonly float MaxToleranceError = 100.0f;
        /// <summary>
        /// The trailing backslash lets PreferencesFile append the file name directly.
        /// </summary>
        public static readonly string PreferencesPath = String.Format("{0}\\SportTracks\\{1}\\", System.Environment.GetEnvironmentVariable("APPDATA"), SystemAppName);
        public static readonly string PreferencesFile = PreferencesPath + "preferences.xml";
        public const Length.Units ApplicationsDistanceUnit = (Length.Units)1;
        public const string UrlToHelp = "http://www.codeplex.com/matrix/Wiki/View.aspx?title=Getting%20started&referringTitle=Home";

        static Constants() 
        {
            // Static field initializers run before this body, so the check sees the value assigned
            // above.
            if (MaxToleranceError == float.MaxValue)
            {
                SettingsController sc = new SettingsController();
                MaxToleranceError = sc.ToleranceForLength;
            }
        }

        /// <summary>
        /// The values are 0, 1 and 2 in declaration order.
        /// </summary>
        internal enum SortOrder { Fastest = 0, Median, Slowest }

    }
}
