/*
 * Checks the unit helpers against worked numbers in the user's units. It covers parsing elevation,
 * speed and pace strings, the Snippets and Calculations string helpers, which differ in decimals,
 * the speed between two GPS entries, and type lookup by name. Each test that formats first sets
 * its units through Host.Use, which also sets the invariant culture.
 */
using System;
using MatrixPlugin.Utils;
using Xunit;
using ZoneFiveSoftware.Common.Data;
using ZoneFiveSoftware.Common.Data.Fitness;
using ZoneFiveSoftware.Common.Data.GPS;
using ZoneFiveSoftware.Common.Data.Measurement;

namespace MatrixPlugin.Tests
{
    public class UnitsTests
    {
        [Fact]
        public void ParseElevationReadsUserUnitsOrGivenLabel()
        {
            Host.Use(Length.Units.Kilometer, Length.Units.Foot);
            // With Foot as the elevation unit, 250 ft is 76.2 m. A trailing km label overrides
            // that unit, so 1.5 km is 1500 m. Text that is no number throws FormatException.
            Assert.Equal(76.2f, Formatting.ParseElevation("250"), 3);
            Assert.Equal(1500f, Formatting.ParseElevation("1.5 km"), 3);
            Assert.Throws<FormatException>(() => Formatting.ParseElevation("abc"));
        }

        [Fact]
        public void SpeedPaceStringFollowsActivityAndFormat()
        {
            Host.Use(Length.Units.Kilometer, Length.Units.Meter);
            var byMile = new Activity("r", "r", new ActivityCategory(new Length(1, Length.Units.Mile), new Length(400, Length.Units.Meter)));
            // The first argument is meters per second, so 2 m/s is 7.2 km/h. With a null activity,
            // the user's distance unit is the reference, and the pace is 1000/2 = 500 s, shown as
            // 8:20.
            Assert.Equal("7.20 km/h", Formatting.SpeedPaceString(2, null, Speed.Units.Speed, "u"));
            Assert.Equal("7.20", Formatting.SpeedPaceString(2, null, Speed.Units.Speed, ""));
            Assert.Equal("8:20 min/km", Formatting.SpeedPaceString(2, null, Speed.Units.Pace, "u"));
            // The activity's category replaces the user's unit: 2 m/s is 7200/1609.344 = 4.47
            // mi/h, and 400 m takes 200 s, shown as 3:20.
            Assert.Equal("4.47 mi/h", Formatting.SpeedPaceString(2, byMile, Speed.Units.Speed, "u"));
            Assert.Equal("3:20 min/400 m", Formatting.SpeedPaceString(2, byMile, Speed.Units.Pace, "u"));
            // Hours are not wrapped at a day.
            Assert.Equal("26:00:00", Formatting.Time(TimeSpan.FromHours(26)));
        }

        [Fact]
        public void DistanceAndSpeedStringsFollowPreference()
        {
            Host.Use(Length.Units.Mile, Length.Units.Foot);
            // Snippets shows whole miles where Calculations keeps one decimal. 100 m in 10 s is 10
            // m/s, which is 22.37 mph, shown as 22.4 by both.
            Assert.Equal("1 mi", Snippets.UserPreferredDistanceString(1609.344));
            Assert.Equal("22.4 mph", Snippets.UserPreferredSpeedString(100, TimeSpan.FromSeconds(10)));
            Assert.Equal("1.0 mi", Calculations.UserPreferredDistanceString(1609.344));
            Assert.Equal("22.4 mph", Calculations.UserPreferredSpeedTextString(100, TimeSpan.FromSeconds(10)));

            Host.Use(Length.Units.Kilometer, Length.Units.Meter);
            Assert.Equal("2.5 km", Snippets.UserPreferredDistanceString(2500));
            // In kilometers, the same speed is 36 km/h, with Snippets dropping the decimal that
            // Calculations keeps.
            Assert.Equal("36 km/h", Snippets.UserPreferredSpeedString(100, TimeSpan.FromSeconds(10)));
            Assert.Equal("2.5 km", Calculations.UserPreferredDistanceString(2500));
            Assert.Equal("36.0 km/h", Calculations.UserPreferredSpeedTextString(100, TimeSpan.FromSeconds(10)));

            // A zero time gives an empty string rather than an infinite speed.
            Assert.Equal("", Snippets.UserPreferredSpeedString(100, TimeSpan.Zero));
            Assert.Equal("", Calculations.UserPreferredSpeedTextString(100, TimeSpan.Zero));
        }

        [Fact]
        public void KmPerHourIsZeroUnlessSecondEntryIsLater()
        {
            var first = new TimeValueEntry<IGPSPoint>(100, new GPSPoint(0, 0, 0));
            // 0.009° of longitude at the equator is about 1000.8 m by GPSPoint's haversine. Over
            // 100 s that is 10.008 m/s, which is 36.03 km/h.
            var second = new TimeValueEntry<IGPSPoint>(200, new GPSPoint(0, 0.009f, 0));
            Assert.Equal(36.03f, Snippets.CalculateKmPerH(first, second), 2);
            Assert.Equal(36.03f, Calculations.CalculateKmPerH(first, second), 2);
            // A reversed or equal pair of times gives 0 instead of a negative or infinite speed.
            Assert.Equal(0f, Snippets.CalculateKmPerH(second, first));
            Assert.Equal(0f, Calculations.CalculateKmPerH(first, first));
        }

        [Fact]
        public void GetTypeResolvesKnownNamesOnly()
        {
            // The name MatrixPlugin.DistanceInfo resolves to the same DistanceInfo class the tests
            // use.
            Assert.Equal(typeof(DistanceInfo), Integration.GetType("MatrixPlugin.DistanceInfo"));
            // An unknown name gives null instead of an exception.
            Assert.Null(Integration.GetType("MatrixPlugin.NoSuchType"));
        }
    }
}
