using System;
using ZoneFiveSoftware.Common.Data.GPS;

namespace MatrixPlugin
{
  /// <summary>
  /// Text helpers that follow the application's distance-unit preference; each call reads the
  /// preference afresh.
  /// </summary>
  public static class Snippets
  {

    public static string UserPreferredDistanceString(double meters)
    {
      var format = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;

      var converted = ZoneFiveSoftware.Common.Data.Measurement.Length.Convert(meters, ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Meter, format);

      string unitToIHave =   Math.Round(converted,
                                    ZoneFiveSoftware.Common.Data.Measurement.Length.DefaultDecimalPrecision(
                                      format)) + " " +
                             ZoneFiveSoftware.Common.Data.Measurement.Length.LabelAbbr(format);
      return unitToIHave;
    }
    /// <summary>
    /// Any imperial distance unit gives mph, every other unit gives km/h. Zero or negative time
    /// returns an empty string.
    /// </summary>
    public static string UserPreferredSpeedString(float meters, TimeSpan time)
    {
      var format = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;

      string text = string.Empty;
      if (time.TotalSeconds > 0)
        switch (format)
        {
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Mile:
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Yard:
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Furlong:
          case ZoneFiveSoftware.Common.Data.Measurement.Length.Units.Foot:
            // Metres per second times 2.23693629 is mph, so 100 m in 10 s gives 22.4 mph.
            var prettyVal = Math.Round(meters / time.TotalSeconds * 2.23693629f, 1);
            text = prettyVal + " mph";
            break;
          default:
            // Metres per second times 3.6 is km/h, so 100 m in 10 s gives 36 km/h.
            var prettyVal2 = Math.Round(meters / time.TotalSeconds * 3.6f, 2);
            text = prettyVal2 + " km/h";
            break;
        }
      return text;

    }

    /// <summary>
    /// Speed in km/h between two points, always metric whatever the preference. Returns 0 unless
    /// entry2 is later than entry1.
    /// </summary>
    public static float CalculateKmPerH(ZoneFiveSoftware.Common.Data.ITimeValueEntry<IGPSPoint> entry1,
                                               ZoneFiveSoftware.Common.Data.ITimeValueEntry<IGPSPoint> entry2)
    {
      var timediff = entry2.ElapsedSeconds - entry1.ElapsedSeconds; //time in seconds
      var temp = 0f;
      if (timediff>0)
      {
        var distancediff = entry2.Value.DistanceMetersToPoint(entry1.Value);
        temp = ((distancediff / (timediff)) * 3.6f);
      }
      return temp;
    }
  }
}
