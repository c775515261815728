/*
 * Formats lengths stored in meters in the user's elevation or distance units, parses elevation
 * text back to meters, and formats speed, pace and durations. Speed and pace text rests on a
 * reference length: the activity category's pace or speed distance, or one unit of the preferred
 * distance unit when there is no activity. A trailing "u" or "U" on a format asks for a unit
 * label, and the number itself is formatted by the library's Speed.ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZoneFiveSoftware.Common.Data.Fitness;
using ZoneFiveSoftware.Common.Data.Measurement;

namespace MatrixPlugin.Utils
{
  public class Formatting
  {
    public static float ParseElevation(string text)
    {
      Length.Units du = MatrixPlugin.GetApplication().SystemPreferences.ElevationUnits;
      // Text is read in the user's elevation units and the result comes back in meters, narrowed
      // to float.
      return (float)Length.ParseDistanceMeters(text, ref du);
    }

    public static string LengthToString(double value, Length.Units units, string fmt)
    {
      // The format becomes "N" plus the unit's default precision plus fmt, so a precision of 1
      // with an empty fmt gives "N1".
      return Length.ToString(Length.Convert(value, Length.Units.Meter, units), units, "N" + Length.DefaultDecimalPrecision(units) + fmt);
    }

    public static float GetLength(double value, Length.Units du)
    {
      return (float)Length.Convert(value, Length.Units.Meter, du);
    }

    public static string ElevationString(double value, string fmt)
    {
      Length.Units du = MatrixPlugin.GetApplication().SystemPreferences.ElevationUnits;
      return LengthToString(value, du, fmt);
    }

    public static string DistanceString(double value, string fmt)
    {
      Length.Units du = MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits;
      return LengthToString(value, du, fmt);
    }


    public const int SecondsPerHour = 60 * 60;


    private static Length GetSpeedLength(IActivity activity, Speed.Units kind)
    {
      Length d;
      if (activity != null)
        d = (kind == Speed.Units.Pace) ? activity.Category.PaceDistance : activity.Category.SpeedDistance;
      else
        d = new Length(1.0, MatrixPlugin.GetApplication().SystemPreferences.DistanceUnits);
      return d;
    }

    private static double GetSpeed(double value, ref Length.Units du, IActivity activity, Speed.Units kind)
    {
      double ret = value;
      // Example: 5 m/s with a 1 km reference gives 5 / 1 = 5, then 0.005 after conversion, so 18
      // per hour as speed or 200 seconds as pace.
      Length referenceLength = GetSpeedLength(activity, kind);
      du = referenceLength.ValueUnits;
      ret /= (float)referenceLength.Value;
      ret = GetLength(ret, du);
      if (kind == Speed.Units.Speed)
        ret *= SecondsPerHour;
      else
        ret = 1.0 / ret;
      return (float)ret;
    }

    public static string SpeedString(float meters, TimeSpan time, IActivity activity, string fmt)
    {
      // A zero duration divides by zero seconds and yields infinity or NaN rather than an
      // exception.
      return SpeedString(meters / time.TotalSeconds, activity, fmt);
    }

    public static string SpeedString(double value, IActivity activity, string fmt)
    {
      return SpeedPaceString(value, activity, Speed.Units.Speed, fmt);
    }

    public static string PaceString(float meters, TimeSpan time, IActivity activity, string fmt)
    {
      return PaceString(meters / time.TotalSeconds, activity, fmt);
    }

    public static string PaceString(double value, IActivity activity, string fmt)
    {
      return SpeedPaceString(value, activity, Speed.Units.Pace, fmt);
    }

    public static string SpeedPaceString(double value, IActivity activity, Speed.Units kind, string fmt)
    {
      string unit = ""; // Unit label.

      Length referenceLength = GetSpeedLength(activity, kind);
      Length.Units speedUnit = referenceLength.ValueUnits;

      // fmt must be non-null. The label letter is stripped so that what remains is a plain numeric
      // format.
      if (fmt.EndsWith("u") || fmt.EndsWith("U"))
      {
        fmt = fmt.Remove(fmt.Length - 1); // Remove u or U

        unit = " " + Speed.Label(kind, referenceLength);
      }

      if (fmt.Equals(""))
        fmt = "N" + Length.DefaultDecimalPrecision(speedUnit);

      // The value is taken as meters covered in one second.
      return Speed.ToString(value, new TimeSpan(0, 0, 1), kind, referenceLength, fmt) + unit;
    }

    public static string Time(TimeSpan time)
    {
      // Hours come from TotalHours, so 26h 5m 3s prints as "26:05:03".
      return string.Format("{0:0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
    }
  }
}
