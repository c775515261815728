/*
 * Formats distances and speeds in the units set in the application's system preferences, and
 * computes speed between two GPS track entries. Each call reads the preference afresh, so a change
 * in units shows on the next call.
 */
using System;
using ZoneFiveSoftware.Common.Data.GPS;

namespace MatrixPlugin
{
  public static class Snippets
  {

    public static string UserPreferredDistanceString(double meters)
    {
      var distanceUnits = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;

      // Converts meters into the preferred unit, then rounds to that unit's default number of
      // decimals and appends its short label.
      var converted = ZoneFiveSoftware.Common.Data.Measurement.Length.Convert(meters, ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Meter, distanceUnits);

      return Math.Round(converted,
                        ZoneFiveSoftware.Common.Data.Measurement.Length.DefaultDecimalPrecision(
                          distanceUnits)) + " " +
             ZoneFiveSoftware.Common.Data.Measurement.Length.LabelAbbr(distanceUnits);
    }
    public static string UserPreferredSpeedString(float meters, TimeSpan time)
    {
      var distanceUnits = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;

      string text = string.Empty;
      // A zero or negative time returns an empty string, so no division by zero occurs.
      if (time.TotalSeconds > 0)
        switch (distanceUnits)
        {
          // Mile, yard, furlong and foot all map to mph with one decimal. Every other unit falls
          // to km/h with two decimals.
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Mile:
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Yard:
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Furlong:
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Foot:
            text = Math.Round(meters / time.TotalSeconds * (float)Constants.MetersPerSecondToMilesPerHour, 1) + " mph";
            break;
          default:
            text = Math.Round(meters / time.TotalSeconds * (float)Constants.MetersPerSecondToKmPerHour, 2) + " km/h";
            break;
        }
      return text;

    }

    public static float CalculateKmPerH(ZoneFiveSoftware.Common.Data.ITimeValueEntry<IGPSPoint> entry1,
                                               ZoneFiveSoftware.Common.Data.ITimeValueEntry<IGPSPoint> entry2)
    {
      // Uses the difference in elapsed seconds between the two entries. Passing entry2 before
      // entry1 gives a non-positive difference and a result of 0.
      var timediff = entry2.ElapsedSeconds - entry1.ElapsedSeconds; //time in seconds
      var speedInKmPerH = 0f;
      if (timediff>0)
      {
        var distancediff = entry2.Value.DistanceMetersToPoint(entry1.Value);
        // Meters per second are scaled to km/h. For example, 100 m over 10 s is 10 m/s before the
        // constant is applied.
        speedInKmPerH = distancediff / timediff * (float)Constants.MetersPerSecondToKmPerHour;
      }
      return speedInKmPerH;
    }
  }
}
