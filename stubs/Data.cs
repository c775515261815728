// Stand-in for the host program's plug-in API (ZoneFiveSoftware.Common.Data.*): only the members
// the plug-in calls, written for this project.
using System;
using ZoneFiveSoftware.Common.Data.Measurement;

namespace ZoneFiveSoftware.Common.Data
{
    public interface ITimeValueEntry<T>
    {
        int ElapsedSeconds { get; }
        T Value { get; }
    }

    public class TimeValueEntry<T> : ITimeValueEntry<T>
    {
        public TimeValueEntry(int elapsedSeconds, T value)
        {
            ElapsedSeconds = elapsedSeconds;
            Value = value;
        }

        public int ElapsedSeconds { get; private set; }
        public T Value { get; private set; }
    }
}

namespace ZoneFiveSoftware.Common.Data.GPS
{
    public interface IGPSPoint
    {
        float LatitudeDegrees { get; }
        float LongitudeDegrees { get; }
        float ElevationMeters { get; }
        float DistanceMetersToPoint(IGPSPoint point);
    }

    public class GPSPoint : IGPSPoint
    {
        private const double EarthRadiusMeters = 6371000.0;

        public GPSPoint(float latitudeDegrees, float longitudeDegrees, float elevationMeters)
        {
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
            ElevationMeters = elevationMeters;
        }

        public float LatitudeDegrees { get; private set; }
        public float LongitudeDegrees { get; private set; }
        public float ElevationMeters { get; private set; }

        /// <summary>
        /// Great-circle distance by the haversine formula.
        /// </summary>
        public float DistanceMetersToPoint(IGPSPoint point)
        {
            double lat1 = LatitudeDegrees * Math.PI / 180, lat2 = point.LatitudeDegrees * Math.PI / 180;
            double dLat = lat2 - lat1, dLon = (point.LongitudeDegrees - LongitudeDegrees) * Math.PI / 180;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
            return (float)(2 * EarthRadiusMeters * Math.Asin(Math.Min(1.0, Math.Sqrt(a))));
        }
    }
}

namespace ZoneFiveSoftware.Common.Data.Fitness
{
    public interface IActivityCategory
    {
        Length SpeedDistance { get; }
        Length PaceDistance { get; }
    }

    public interface IActivity
    {
        string ReferenceId { get; }
        string Name { get; }
        IActivityCategory Category { get; }
    }

    public class ActivityCategory : IActivityCategory
    {
        public ActivityCategory(Length speedDistance, Length paceDistance)
        {
            SpeedDistance = speedDistance;
            PaceDistance = paceDistance;
        }

        public Length SpeedDistance { get; private set; }
        public Length PaceDistance { get; private set; }
    }

    public class Activity : IActivity
    {
        public Activity(string referenceId, string name, IActivityCategory category)
        {
            ReferenceId = referenceId;
            Name = name;
            Category = category;
        }

        public string ReferenceId { get; private set; }
        public string Name { get; private set; }
        public IActivityCategory Category { get; private set; }
    }
}
