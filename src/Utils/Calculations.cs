/*
 * Formats distances and speeds for display in the application's preferred distance units, and
 * computes the speed between two GPS track entries. Each method reads the unit preference from the
 * application's system preferences when called. Inch, foot, yard and mile map to mph, and every
 * other unit maps to km/h. The speed methods build on each other: a numeric speed, then formatted
 * text, then text with the unit suffix.
 */
using System;
using System.Text;
using ZoneFiveSoftware.Common.Data;
using ZoneFiveSoftware.Common.Data.Measurement;
using ZoneFiveSoftware.Common.Data.GPS;
using ZoneFiveSoftware.Common.Visuals;

namespace MatrixPlugin.Utils
{
    public static class Calculations
    {
        /// <summary>
        /// Both factors multiply a speed in meters per second, so 10 m/s becomes 36 km/h or about
        /// 22.4 mph.
        /// </summary>
        public const double MetersPerSecondToMilesPerHour = 2.23693629;
        public const double MetersPerSecondToKmPerHour = 3.6;

        public static string UserPreferredDistanceString(double meters)
        {
            Length.Units distanceUnits = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;

            // Convert distance from meters into user's preferred units
            double distanceInPreferedUnit = Length.Convert(meters, Length.Units.Meter, distanceUnits);

            // Create string
            String distanceString =  distanceInPreferedUnit.ToString( "#.0" )  +  " " +  Length.LabelAbbr(distanceUnits);
            // The "#.0" format keeps one decimal and drops a leading zero, so half a kilometer
            // shows as ".5 km".
            return distanceString;
        }

        public static double UserPreferredSpeed(float meters, TimeSpan time)
        {
            Length.Units distanceUnits = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;

            // Compute Speed (distance/time)
            double speedInPreferedUnit = double.MaxValue;
            // A zero or negative duration leaves double.MaxValue as a marker for "no speed" rather
            // than dividing.
            if (time.TotalSeconds > 0)
            {
                switch (distanceUnits) {
                  case Length.Units.Inch:
                  case Length.Units.Foot:
                  case Length.Units.Yard:
                  case Length.Units.Mile:
                     // 1000 m in 100 s is 10 m/s, which gives about 22.4 mph.
                     speedInPreferedUnit = (meters / time.TotalSeconds) * (float)MetersPerSecondToMilesPerHour;
                     break;
                  default:
                     speedInPreferedUnit = (meters / time.TotalSeconds) * (float)MetersPerSecondToKmPerHour;
                     break;
                }
             }
             return speedInPreferedUnit;
        }

        public static string UserPreferredSpeedString(float meters, TimeSpan time)
        {
            double speed = UserPreferredSpeed(meters, time);
            // The marker from UserPreferredSpeed becomes empty text, so no unit suffix is appended
            // later.
            if (speed == double.MaxValue)
                return String.Empty;

            return speed.ToString("#.0");
        }
        public static string UserPreferredSpeedTextString(float meters, TimeSpan time)
        {
            string speedString = UserPreferredSpeedString(meters, time);
            if (!String.IsNullOrEmpty(speedString))
                speedString += UserPreferredSpeedExtensionString();

            return speedString;
        }

        public static string UserPreferredSpeedExtensionString()
        {
            Length.Units distanceUnits = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;
            // These cases must match UserPreferredSpeed so that the suffix agrees with the number.
            switch (distanceUnits)
            {
                case Length.Units.Inch:
                case Length.Units.Foot:
                case Length.Units.Yard:
                case Length.Units.Mile:
                    return " mph";
                default:
                    return " km/h";
            }
        }

        public static float CalculateKmPerH(ITimeValueEntry<IGPSPoint> entry1, ITimeValueEntry<IGPSPoint> entry2)
        {
            float timediffInS = entry2.ElapsedSeconds - entry1.ElapsedSeconds;
            float speedInKmPerH = 0f;
            // Entries with equal or reversed times give 0; 50 m over 10 s gives 18 km/h.
            if (timediffInS > 0)
            {
                float distanceInM = entry2.Value.DistanceMetersToPoint(entry1.Value);
                speedInKmPerH = (distanceInM / timediffInS) * (float)MetersPerSecondToKmPerHour;
            }
            return speedInKmPerH;
        }

    }
}
