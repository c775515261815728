/*
 * Records, for each activity, the track entry that comes closest to one fixed GPS location, and
 * turns two such locations into the distance, time, stopped time and elevation between them. State
 * lives in a dictionary keyed by activity ReferenceId, emptied by ClearCalculations.
 * CheckForNewClosestEntry is fed entries one at a time with the route totals so far, and it keeps
 * or replaces the stored match. GetDistanceData, called on one point with another, then pairs the
 * two points' matches per activity. checkPass adds a test for a track segment that passes the
 * location between two samples.
 */
using System;
using ZoneFiveSoftware.Common.Data;
using ZoneFiveSoftware.Common.Data.Fitness;
using ZoneFiveSoftware.Common.Data.Measurement;
using ZoneFiveSoftware.Common.Visuals.Fitness;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using ZoneFiveSoftware.Common.Visuals;
using ZoneFiveSoftware.Common.Data.GPS;
using ZoneFiveSoftware.Common.Visuals.Mapping;
using Image = ZoneFiveSoftware.Common.Visuals.Image;
using TimeZone = System.TimeZone;



namespace MatrixPlugin
{
    public class Point : ExtendedGPSPoint
    {
		/// <summary>
		/// Per-activity match. The float fields stay at float.MaxValue until a match is stored, and
		/// other code tests that value to mean "not matched".
		/// </summary>
		internal struct ClosestEntryStruct
		{
			internal IActivity activity;
			internal ITimeValueEntry<IGPSPoint> entry;
            internal float distanceError;
            internal float distanceFromStart;
			internal float secondsFromStart;
			internal DateTime startTime;
			internal TimeSpan stoppedTime;

			internal ClosestEntryStruct(IActivity activity, ITimeValueEntry<IGPSPoint> entry, float closestDistanceError)
			{
				this.activity = activity;
				this.entry = entry;
                this.distanceError = closestDistanceError;
				this.distanceFromStart = float.MaxValue;
				this.secondsFromStart = float.MaxValue;
				this.startTime = DateTime.MinValue;
				this.stoppedTime = new TimeSpan(0);
			}
		}

        /// <summary>
        /// Holds struct copies, so changing a match means writing the modified copy back under the
        /// same key.
        /// </summary>
        private Dictionary<string, ClosestEntryStruct> _closestEntries;
        /// <summary>
        /// Compared against DistanceMetersToPoint results, so it is in meters. Every constructor
        /// overwrites it through InitClassVariables.
        /// </summary>
        float _maxDistanceError = (float)Settings.MaxRadius;

        internal Point(string name, GPSPoint gpsPoint) : base(name, gpsPoint) 
        {
            InitClassVariables();
        }

        internal Point(string name, float latitude, float longitude) : base(name, latitude, longitude) 
        {
            InitClassVariables();
        }

        internal Point(string name, float latitude, float longitude, float radius) : base(name, latitude, longitude)
        {
            InitClassVariables(radius);
        }
        
        private void InitClassVariables(float maxDistanceError)
        {
            _closestEntries = new Dictionary<string, ClosestEntryStruct>();
            _maxDistanceError = maxDistanceError;
        }

        private void InitClassVariables()
        {
            InitClassVariables((float)Settings.MaxRadius);
        }

        /// <summary>
        /// True once any activity has stored a match, because distanceError drops below
        /// float.MaxValue only when a match is written.
        /// </summary>
        internal bool Found
        {
            get
            {
                foreach (KeyValuePair<string, ClosestEntryStruct> kvp in _closestEntries)
                {
                    if (kvp.Value.distanceError < float.MaxValue)
                        return true;
                }
                return false;
            }
        }
        
        internal void ClearCalculations()
        {
            _closestEntries.Clear();
        }

        /// <summary>
        /// Emits one DistanceInfo per activity where both points matched and the other point was
        /// reached later. If this point has no match, its secondsFromStart stays float.MaxValue and
        /// the comparison fails. Example: this point at 1000 m and 300 s, other point at 3500 m and
        /// 900 s, gives 2500 m over 600 s.
        /// </summary>
        public DistanceInfoList GetDistanceData(Point otherPoint, bool includeStoppedTime)
        {
            DistanceInfoList distanceInfoList = new DistanceInfoList();

            foreach (KeyValuePair<string, ClosestEntryStruct> kvp in _closestEntries)
            {
                ClosestEntryStruct thisPointEntryStruct = kvp.Value;
                ClosestEntryStruct otherPointEntryStruct = otherPoint.GetClosestEntryForActivity(kvp.Value.activity);
                if (otherPointEntryStruct.distanceFromStart < float.MaxValue && otherPointEntryStruct.secondsFromStart > thisPointEntryStruct.secondsFromStart)
                {
                    float distance = (otherPointEntryStruct.distanceFromStart - thisPointEntryStruct.distanceFromStart);
                    float totalSeconds = (otherPointEntryStruct.secondsFromStart - thisPointEntryStruct.secondsFromStart);
                    TimeSpan stoppedTime = otherPointEntryStruct.stoppedTime - thisPointEntryStruct.stoppedTime;
                    // The cast to int drops fractional seconds, so 600.9 s becomes 600 s.
                    TimeSpan time = new TimeSpan(0, 0, (int)totalSeconds);
                    DistanceInfo distanceInfo = new DistanceInfo(kvp.Value.activity, thisPointEntryStruct.startTime, time, distance, stoppedTime, includeStoppedTime);
                    distanceInfo.SetElevation(otherPointEntryStruct.entry.Value.ElevationMeters, thisPointEntryStruct.entry.Value.ElevationMeters);
                    distanceInfoList.Add(distanceInfo);
                }
            }
            return distanceInfoList;
        }

        /// <summary>
        /// Returns a value above zero when the segment from previousTrackpoint to trackpoint passes
        /// within radius of gpsPoint, otherwise 0. A null argument also returns 0.
        /// </summary>
        private float checkPass(IGPSPoint previousTrackpoint, float distanceFromPreviousTrackpointToPoint, IGPSPoint trackpoint, float distanceFromTrackpointToPoint, IGPSPoint gpsPoint, float radius)
		{
            float distancePercentage = 0;
            if (previousTrackpoint == null || trackpoint == null || gpsPoint == null)
                return distancePercentage;

			// Cheap pre-filter: the segment must cross the location's latitude or longitude, or
			// one end must lie within radius times √2.
			if (previousTrackpoint.LatitudeDegrees > gpsPoint.LatitudeDegrees && trackpoint.LatitudeDegrees < gpsPoint.LatitudeDegrees ||
				previousTrackpoint.LatitudeDegrees < gpsPoint.LatitudeDegrees && trackpoint.LatitudeDegrees > gpsPoint.LatitudeDegrees ||
				previousTrackpoint.LongitudeDegrees > gpsPoint.LongitudeDegrees && trackpoint.LongitudeDegrees < gpsPoint.LongitudeDegrees ||
				previousTrackpoint.LongitudeDegrees < gpsPoint.LongitudeDegrees && trackpoint.LongitudeDegrees > gpsPoint.LongitudeDegrees ||
				distanceFromPreviousTrackpointToPoint < (radius * Math.Sqrt(2d)) || distanceFromTrackpointToPoint < (radius * Math.Sqrt(2d)))
			{
                double distancePreviousTrackpointToTrackpoint = previousTrackpoint.DistanceMetersToPoint(trackpoint);
                // Law of cosines gives the angle at previousTrackpoint between the segment and the
                // line to gpsPoint. A zero-length segment divides by zero, and the NaN that
                // follows fails every later comparison, so the result stays 0.
                double angle = Math.Acos((distanceFromPreviousTrackpointToPoint * distanceFromPreviousTrackpointToPoint + distancePreviousTrackpointToTrackpoint * distancePreviousTrackpointToTrackpoint - distanceFromTrackpointToPoint * distanceFromTrackpointToPoint) / (2.0f * distanceFromPreviousTrackpointToPoint * distancePreviousTrackpointToTrackpoint));
                double adjacentSide = distanceFromPreviousTrackpointToPoint * Math.Cos(angle);

                // The projection must fall on the segment, not behind its start or past its far
                // end, and the perpendicular offset (hypotenuse times sine) must be inside the radius.
                if (adjacentSide >= 0 && adjacentSide < distancePreviousTrackpointToTrackpoint && (distanceFromPreviousTrackpointToPoint * Math.Sin(angle)) < radius)
                {
                    // Example: a 100 m segment with the projection 30 m along it gives 1 − 0.3 =
                    // 0.7. The caller only checks that the result is positive.
                    distancePercentage = 1 - (float)(adjacentSide / distancePreviousTrackpointToTrackpoint);
                }
			}
			return distancePercentage;
		}

		/// <summary>
		/// Throws for a null activity. The route totals, startTime and stoppedTime are stored
		/// exactly as passed, so they should describe the activity up to newEntry.
		/// </summary>
		public void CheckForNewClosestEntry(IActivity activity, ITimeValueEntry<IGPSPoint> newEntry, GPSRoute tempRoute, TimeSpan stoppedTime, Point prevPoint)
		{
			if (activity == null)
				throw new ApplicationException("Activity is NULL!");

			ClosestEntryStruct currentClosestEntryStruct;
			if (!_closestEntries.TryGetValue(activity.ReferenceId, out currentClosestEntryStruct))
			{
				// First sighting of this activity stores a placeholder with float.MaxValue
				// distance, so any later distance counts as closer.
				_closestEntries.Add(activity.ReferenceId, new ClosestEntryStruct(activity, null, float.MaxValue));
				currentClosestEntryStruct = _closestEntries[activity.ReferenceId];
            }

			float dist = newEntry.Value.DistanceMetersToPoint(_gpsPoint);
			bool foundNewClosest = false;

			// Direct hit: the entry is inside the radius and closer than the stored match.
			if (dist <= _maxDistanceError && dist < currentClosestEntryStruct.distanceError)
			{
				foundNewClosest = true;
			}
			else if (prevPoint != null && dist < currentClosestEntryStruct.distanceError)
			{
				float prevTPDistance = prevPoint._gpsPoint.DistanceMetersToPoint(_gpsPoint);
				float distPct = checkPass(prevPoint._gpsPoint, prevTPDistance, newEntry.Value, dist, _gpsPoint, _maxDistanceError);
				if (distPct > 0)
				{
					foundNewClosest = true;
				}
            }

			if (foundNewClosest)
			{
				currentClosestEntryStruct.entry = newEntry;
				currentClosestEntryStruct.distanceError = dist;
				// Route totals at this moment fix the match's position along the activity.
				// GetDistanceData subtracts these values.
				currentClosestEntryStruct.distanceFromStart = tempRoute.TotalDistanceMeters;
                currentClosestEntryStruct.secondsFromStart = tempRoute.TotalElapsedSeconds;
				currentClosestEntryStruct.startTime = tempRoute.StartTime;
				currentClosestEntryStruct.stoppedTime = stoppedTime;
				// Remove then Add writes back the modified struct copy. Without this the change
				// would be lost.
				_closestEntries.Remove(activity.ReferenceId);
				_closestEntries.Add(activity.ReferenceId, currentClosestEntryStruct);
			}
		}

		/// <summary>
		/// Returns a placeholder for an unseen activity without storing it. Its float.MaxValue
		/// fields make GetDistanceData skip that activity.
		/// </summary>
		private ClosestEntryStruct GetClosestEntryForActivity(IActivity activity)
		{
			ClosestEntryStruct currentClosestEntryStruct;
			if (!_closestEntries.TryGetValue(activity.ReferenceId, out currentClosestEntryStruct))
			{
				currentClosestEntryStruct = new ClosestEntryStruct(activity, null, float.MaxValue);
			}
			return currentClosestEntryStruct;
		}
	}
}
