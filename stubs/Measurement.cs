// Stand-in for the host program's plug-in API (ZoneFiveSoftware.Common.Data.Measurement): only the
// members the plug-in calls, written for this project.
using System;
using System.Globalization;

namespace ZoneFiveSoftware.Common.Data.Measurement
{
    public class Length
    {
        public enum Units { Meter, Kilometer, Inch, Foot, Yard, Mile, Furlong }

        private static readonly double[] MetersPerUnit = { 1.0, 1000.0, 0.0254, 0.3048, 0.9144, 1609.344, 201.168 };
        private static readonly string[] Labels = { "m", "km", "in", "ft", "yd", "mi", "fur" };
        private static readonly int[] Precisions = { 0, 2, 0, 0, 0, 2, 1 };

        public Length(double value, Units units)
        {
            Value = value;
            ValueUnits = units;
        }

        public double Value { get; private set; }
        public Units ValueUnits { get; private set; }

        public static double Convert(double value, Units from, Units to)
        {
            return value * MetersPerUnit[(int)from] / MetersPerUnit[(int)to];
        }

        public static int DefaultDecimalPrecision(Units units)
        {
            return Precisions[(int)units];
        }

        public static string LabelAbbr(Units units)
        {
            return Labels[(int)units];
        }

        /// <summary>
        /// A number in the current culture, with an optional unit label after it that replaces
        /// units. Text that is no number throws FormatException.
        /// </summary>
        public static double ParseDistanceMeters(string text, ref Units units)
        {
            string number = text.Trim();
            int best = -1;
            for (int i = 0; i < Labels.Length; i++)
            {
                if (number.EndsWith(Labels[i], StringComparison.OrdinalIgnoreCase) && (best < 0 || Labels[i].Length > Labels[best].Length))
                    best = i;
            }
            if (best >= 0)
            {
                number = number.Substring(0, number.Length - Labels[best].Length);
                units = (Units)best;
            }
            double value = double.Parse(number, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
            return Convert(value, units, Units.Meter);
        }

        /// <summary>
        /// format is a numeric format; a trailing u or U adds a space and the unit label.
        /// </summary>
        public static string ToString(double value, Units units, string format)
        {
            string label = "";
            if (format.EndsWith("u") || format.EndsWith("U"))
            {
                format = format.Remove(format.Length - 1);
                label = " " + LabelAbbr(units);
            }
            return value.ToString(format) + label;
        }
    }

    public class Speed
    {
        public enum Units { Speed, Pace }

        private static string ReferenceLabel(Length reference)
        {
            return (reference.Value == 1 ? "" : reference.Value + " ") + Length.LabelAbbr(reference.ValueUnits);
        }

        public static string Label(Units kind, Length reference)
        {
            return kind == Units.Speed ? ReferenceLabel(reference) + "/h" : "min/" + ReferenceLabel(reference);
        }

        /// <summary>
        /// Speed is reference lengths per hour in format; pace is time per reference length as
        /// m:ss, with a sign when negative and "-" when there is no finite value.
        /// </summary>
        public static string ToString(double meters, TimeSpan time, Units kind, Length reference, string format)
        {
            double lengths = meters / Length.Convert(reference.Value, reference.ValueUnits, Length.Units.Meter);
            if (kind == Units.Speed)
                return (lengths / time.TotalHours).ToString(format);

            double seconds = time.TotalSeconds / lengths;
            if (double.IsNaN(seconds) || double.IsInfinity(seconds))
                return "-";
            long whole = (long)Math.Round(Math.Abs(seconds));
            return String.Format("{0}{1}:{2:00}", seconds < 0 ? "-" : "", whole / 60, whole % 60);
        }
    }
}
