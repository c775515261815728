/*
 * Checks DistanceInfo efforts and DistanceInfoList against worked numbers. Each effort is an
 * activity with a start, a duration, a distance in meters and 90 s of stopped time. xUnit builds a
 * new instance for every test, so the constructor resets the units to kilometers and meters and
 * the culture to invariant before each one, because Host.Use changes static state that other tests
 * also set.
 */
using System;
using MatrixPlugin.BusinessObjects;
using Xunit;
using ZoneFiveSoftware.Common.Data.Fitness;
using ZoneFiveSoftware.Common.Data.Measurement;

namespace MatrixPlugin.Tests
{
    public class DistanceInfoTests
    {
        /// <summary>
        /// Speed and pace are both per one kilometer, which matches the km/h and min/km labels
        /// asserted below.
        /// </summary>
        static readonly IActivityCategory Running = new ActivityCategory(new Length(1, Length.Units.Kilometer), new Length(1, Length.Units.Kilometer));
        static readonly DateTime Start = new DateTime(2026, 5, 1, 7, 0, 0, DateTimeKind.Utc);

        static DistanceInfo Effort(string name, int minutes, float meters)
        {
            // The final false keeps the stopped time out, so the effective time is the duration
            // less 90 s.
            return new DistanceInfo(new Activity(name, name, Running), Start, TimeSpan.FromMinutes(minutes), meters, TimeSpan.FromSeconds(90), false);
        }

        public DistanceInfoTests()
        {
            Host.Use(Length.Units.Kilometer, Length.Units.Meter);
        }

        [Fact]
        public void EffortFiguresInUserUnits()
        {
            var effort = Effort("Morning run", 10, 2000);
            effort.SetElevation(120, 100);
            // 10 min less 90 s is 510 s. With the last argument true, the stopped time stays in
            // and the effective time is the full 10 min.
            Assert.Equal(TimeSpan.FromSeconds(510), effort.EffectiveTime);
            Assert.Equal(TimeSpan.FromMinutes(10), new DistanceInfo(effort.Activity, Start, TimeSpan.FromMinutes(10), 2000, TimeSpan.FromSeconds(90), true).EffectiveTime);
            Assert.Equal("Morning run", effort.ActivityName);
            // 2000 m is 2.00 km at Kilometer's two decimals, and the elevation is 120 minus 100,
            // which is 20 m.
            Assert.Equal("2.00 km", effort.DistanceString);
            Assert.Equal("20 m", effort.ElevationString);
            Assert.Equal("0:08:30", effort.EffectiveTimeString);
            // The speed is 2 km over 510/3600 h, which is 14.12 km/h. The pace is 510 s / 2 km =
            // 255 s, shown as 4:15.
            Assert.Equal("14.12 km/h", effort.SpeedString);
            Assert.Equal("4:15 min/km", effort.PaceString);
            Assert.Equal("1:30", effort.StoppedTimeAsFormattedString);

            // The same effort follows the new preferences: 2000 m is 1.24 mi, and 20 m is about
            // 65.6 ft, shown as 66 ft.
            Host.Use(Length.Units.Mile, Length.Units.Foot);
            Assert.Equal("1.24 mi", effort.DistanceString);
            Assert.Equal("66 ft", effort.ElevationString);
        }

        [Fact]
        public void ComparedWithBaseMarksBaseAndPositiveDeltas()
        {
            var effort = Effort("A", 10, 2000);
            var longer = Effort("B", 11, 2500);
            effort.SetElevation(120, 100);
            longer.SetElevation(130, 100);
            // The bracket holds the base's figure minus this one's. When an effort is compared
            // with itself, the bracket shows *0.00.
            Assert.Equal("2.00 (*0.00 km)", effort.DistanceStringComparedWithBaseActivity(effort));
            Assert.Equal("2.00 (+0.50 km)", effort.DistanceStringComparedWithBaseActivity(longer));
            Assert.Equal("2.50 (-0.50 km)", longer.DistanceStringComparedWithBaseActivity(effort));
            Assert.Equal("20 (+10 m)", effort.ElevationStringComparedWithBaseActivity(longer));
            // 11 min less 90 s is 570 s against 510 s, so +60s. The speed is 2.5 km in 570 s,
            // which is 15.79 km/h, 1.67 above 14.12.
            Assert.Equal("0:08:30 (+60s.)", effort.EffectiveTimeComparedWithBaseActivity(longer));
            Assert.Equal("0:09:30 (-60s.)", longer.EffectiveTimeComparedWithBaseActivity(effort));
            Assert.Equal("14.12 km/h (+1.67 km/h)", effort.SpeedStringComparedWithBaseActivity(longer));
            Assert.Equal("4:15 min/km (*0:00 min/km)", effort.PaceStringComparedWithBaseActivity(effort));
            // The longer effort's pace is 570 s / 2.5 km = 228 s, 27 s below 255 s, so the pace
            // delta keeps the same base-minus-this sign.
            Assert.Equal("4:15 min/km (-0:27 min/km)", effort.PaceStringComparedWithBaseActivity(longer));
        }

        [Fact]
        public void MissingAltitudeIsMarked()
        {
            var effort = Effort("A", 10, 2000);
            Assert.True(effort.HasElevation);
            // float.MaxValue as the first altitude marks it as missing, and ElevationInMeters then
            // holds that marker rather than a difference.
            effort.SetElevation(float.MaxValue, 100);
            Assert.False(effort.HasElevation);
            Assert.Equal(float.MaxValue, effort.ElevationInMeters);
        }

        [Fact]
        public void CompareToOrdersByEachComparisonType()
        {
            // slowLong covers 4000 m in 1110 s with an elevation of −30 m. fastShort covers 2000 m
            // in 210 s with +10 m.
            var slowLong = Effort("A", 20, 4000);
            var fastShort = Effort("B", 5, 2000);
            slowLong.SetElevation(100, 130);
            fastShort.SetElevation(110, 100);
            // Below 0 means slowLong sorts first. Greater distance, pace and speed sort first,
            // while lower elevation and shorter time sort first.
            Assert.True(slowLong.CompareTo(fastShort, DistanceInfoComparer.ComparisonType.Distance) < 0);
            Assert.True(slowLong.CompareTo(fastShort, DistanceInfoComparer.ComparisonType.Speed) > 0);
            Assert.True(slowLong.CompareTo(fastShort, DistanceInfoComparer.ComparisonType.Pace) < 0);
            Assert.True(slowLong.CompareTo(fastShort, DistanceInfoComparer.ComparisonType.Elevation) < 0);
            Assert.True(slowLong.CompareTo(fastShort, DistanceInfoComparer.ComparisonType.Time) > 0);
            // The overload without a type puts slowLong after fastShort, as Speed and Time do
            // here.
            Assert.True(slowLong.CompareTo(fastShort) > 0);
        }

        [Fact]
        public void EffortListFindsFastestMedianSlowest()
        {
            // Every effort covers 1000 m, so only the minutes order them. The list is filled out
            // of order, so the lookups do not rest on insertion order.
            var list = new DistanceInfoList { Effort("four", 4, 1000), Effort("one", 1, 1000), Effort("three", 3, 1000), Effort("two", 2, 1000) };
            Assert.Equal("one", list.FastestTime.ActivityName);
            // With four efforts, the median is the faster of the middle two, so two rather than
            // three.
            Assert.Equal("two", list.MedianTime.ActivityName);
            Assert.Equal("four", list.SlowestTime.ActivityName);
            var empty = new DistanceInfoList();
            // An empty list gives null for each lookup instead of throwing.
            Assert.Null(empty.FastestTime);
            Assert.Null(empty.MedianTime);
            Assert.Null(empty.SlowestTime);
        }

        [Fact]
        public void ToolTipHasOneLinePerEffort()
        {
            var list = new DistanceInfoList { Effort("Run", 10, 2000), Effort(new string('x', 45), 10, 1000) };
            var lines = list.AllAsToolTip.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            // The columns are the time as hh:mm:ss, the speed, the name padded to 40 characters,
            // the distance with no decimals and the stopped time, joined by seven spaces.
            Assert.Equal("00:08:30       14.12 km/h       Run" + new string(' ', 37) + "       2 km       Stopped: 1:30", lines[0]);
            // A 45-character name is cut to its first 40 characters before the distance column.
            Assert.Contains(new string('x', 40) + "       1 km", lines[1]);
        }
    }
}
