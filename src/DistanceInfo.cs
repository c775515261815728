using System;
using MatrixPlugin.Utils;
using ZoneFiveSoftware.Common.Data.Fitness;

namespace MatrixPlugin
{
	/// <summary>
	/// One result per activity over a stretch of a workout. Speed is derived as distance per second
	/// of EffectiveTime, and pace is its inverse.
	/// </summary>
	public class DistanceInfo : IComparable<DistanceInfo>
	{
		#region Private Fields

		private IActivity m_activity;
		private float m_distance;
		/// <summary>
		/// Holds an elevation change, with float.MaxValue meaning no altitude data. It stays 0
		/// until set, so HasElevation is true before SetElevation runs.
		/// </summary>
		private float m_elevation;
		private bool m_includeStoppedTime;
		private DateTime m_startTime;
		private TimeSpan m_stoppedTime;
		private TimeSpan m_timeElapsed;

		#endregion

		#region Constructors

		public DistanceInfo(IActivity activity, DateTime startTime, TimeSpan timeElapsed, float distance, TimeSpan stoppedTime, bool includeStoppedTime)
		{
			m_activity = activity;
			m_distance = distance;
			m_includeStoppedTime = includeStoppedTime;
			m_startTime = startTime;
			m_stoppedTime = stoppedTime;
			m_timeElapsed = timeElapsed;
		}

		#endregion

		#region Public Properties

		public IActivity Activity
		{
			get { return m_activity; }
		}

		public string ActivityId
		{
			get { return Activity==null ? null : Activity.ReferenceId; }
		}

		public string ActivityName
		{
			get { return Activity==null ? null : Activity.Name; }
		}

		public float Distance
		{
			get { return m_distance; }
		}

		public string DistanceString
		{
			get { return Formatting.DistanceString(Distance, "u"); }
		}

		public TimeSpan EffectiveTime
		{
			// Stopped time is subtracted only when it is not included. For example, 10:00 elapsed
			// with 1:30 stopped gives 8:30.
			get { return m_includeStoppedTime ? TimeElapsed : TimeElapsed - StoppedTime; }
		}

		/// <summary>
		/// Gets/Sets this activity's ElevationGain
		/// If this and/or prev don't have altitude info returns float.MaxValue
		/// </summary>
		/// <value>The d elev.</value>
		public float ElevationInMeters
		{
			get { return m_elevation; }
			set { m_elevation = value; }
		}

		public string ElevationString
		{
			get { return Formatting.ElevationString(ElevationInMeters, "u"); }
		}

		public string EffectiveTimeString
		{
			get { return Formatting.Time(EffectiveTime); }
		}

		/// <summary>
		/// True if this and the previous DistanceInfo
		/// have elevation info so we can calc elevation
		/// chg
		/// </summary>
		/// <value>if has elevation; otherwise, <c>false</c>.</value>
		public bool HasElevation
		{
			get { return m_elevation != float.MaxValue; }
		}

		/// <summary>
		/// Gets a value indicating whether this DistanceInfo has the
		/// StoppedTime included in the counted time.
		/// </summary>
		/// <value>
		/// <c>true</c> if the time was included; otherwise, <c>false</c>.
		/// </value>
		public bool IncludeStoppedTime
		{
			get { return m_includeStoppedTime; }
		}

		public double Speed
		{
			// A zero EffectiveTime gives Infinity, or NaN when distance is also 0, rather than an
			// exception.
			get { return Distance / EffectiveTime.TotalSeconds; }
		}

		public string SpeedString
		{
			get { return Formatting.SpeedString(Distance / EffectiveTime.TotalSeconds, Activity, "u"); }
		}

		public double Pace
		{
			// Speed 0 makes Pace Infinity.
			get { return 1 / Speed; }
		}

		public string PaceString
		{
			// The formatter is given speed, not Pace, so it produces the pace value itself.
			get { return Formatting.PaceString(Distance / EffectiveTime.TotalSeconds, Activity, "u"); }
		}

		public DateTime StartTimeLocalTime
		{
			get { return m_startTime.ToLocalTime(); }
		}

		public DateTime StartTimeUTC
		{
			get { return m_startTime; }
		}

		public TimeSpan StoppedTime
		{
			get { return m_stoppedTime; }
		}

		public string StoppedTimeAsFormattedString
		{
			// Hours fold into the minutes, so 1 h 5 min 7 s shows as "65:07".
			get { return String.Format("{0:0}:{1:00}", (int)StoppedTime.TotalMinutes, StoppedTime.Seconds); }
		}

		public TimeSpan TimeElapsed
		{
			get { return m_timeElapsed; }
		}

		#endregion

		#region Public Methods

		public string DistanceStringComparedWithBaseActivity(DistanceInfo distanceInfoForBaseActivity)
		{
			// The delta is base minus this. "*" marks the base activity itself, and "+" is added
			// only for positive deltas because negative values carry their own sign. Activity must
			// not be null here.
			float dDistance = distanceInfoForBaseActivity.Distance - Distance;
			return String.Format("{0} ({1}{2})",
			                     Formatting.DistanceString(Distance, ""),
			                     Activity.Equals(distanceInfoForBaseActivity.Activity) ? "*" : dDistance > 0 ? "+" : "",
			                     Formatting.DistanceString(dDistance, "u"));
		}

		public string ElevationStringComparedWithBaseActivity(DistanceInfo distanceInfoForBaseActivity)
		{
			float dElevation = distanceInfoForBaseActivity.ElevationInMeters - ElevationInMeters;
			return String.Format("{0} ({1}{2})",
			                     Formatting.ElevationString(ElevationInMeters, ""),
			                     Activity.Equals(distanceInfoForBaseActivity.Activity) ? "*" : dElevation > 0 ? "+" : "",
			                     Formatting.ElevationString(dElevation, "u"));
		}

		public string EffectiveTimeComparedWithBaseActivity(DistanceInfo distanceInfoForBaseActivity)
		{
			// The difference is printed in raw seconds, not through the time formatter.
			double dEffectiveTime = (distanceInfoForBaseActivity.EffectiveTime - EffectiveTime).TotalSeconds;
			return String.Format("{0} ({1}{2}s.)",
			                     EffectiveTimeString,
			                     Activity.Equals(distanceInfoForBaseActivity.Activity) ? "*" : dEffectiveTime > 0 ? "+" : "",
			                     dEffectiveTime);
		}

		/// <summary>
		/// Sets this.Elevation to the difference between otherElevation and thisElevation
		/// </summary>
		/// <param name="otherElevation">The other elevation.</param>
		/// <param name="thisElevation">This elevation.</param>
		public void SetElevation(float otherElevation, float thisElevation)
		{
			// If either side lacks altitude, the result is marked as missing instead of
			// subtracting the marker value.
			if(otherElevation == float.MaxValue || thisElevation == float.MaxValue)
			{ // at least one elevation has no altitude info
				ElevationInMeters = float.MaxValue;
			}
			else
			{
				// For example, other 120 and this 100 give 20.
				ElevationInMeters = otherElevation - thisElevation;
			}
		}

		public string SpeedStringComparedWithBaseActivity(DistanceInfo distanceInfoForBaseActivity)
		{
			double dSpeed = distanceInfoForBaseActivity.Speed - Speed;
			return String.Format("{0} ({1}{2})",
			                     Formatting.SpeedString(Distance / EffectiveTime.TotalSeconds, Activity, "u"),
			                     Activity.Equals(distanceInfoForBaseActivity.Activity) ? "*" : dSpeed > 0 ? "+" : "",
			                     Formatting.SpeedString(dSpeed, Activity, "u"));
		}

		public string PaceStringComparedWithBaseActivity(DistanceInfo distanceInfoForBaseActivity)
		{
			double dPace = distanceInfoForBaseActivity.Pace - Pace;
			return String.Format("{0} ({1}{2})",
			                     Formatting.PaceString(Distance / EffectiveTime.TotalSeconds, Activity, "u"),
			                     Activity.Equals(distanceInfoForBaseActivity.Activity) ? "*" : dPace > 0 ? "+" : "",
			                     Formatting.PaceString(1 / dPace, Activity, "u"));
		}

		#endregion

		#region IComparable<DistanceInfo> Members

		/// <summary>
		/// Returns the comparion with the EffectiveTime.
		/// </summary>
		/// <param name="other">The other DistanceInfo.</param>
		/// <returns>A positive result if this is larger otherwise 0 or negative.</returns>
		public int CompareTo(DistanceInfo other)
		{
			return EffectiveTime.CompareTo(other.EffectiveTime);
		}

		/// <summary>
		/// Returns the comparion with the comparision method.
		/// </summary>
		/// <param name="other">The other DistanceInfo.</param>
		/// <param name="comparisonMethod">The comparison method.</param>
		/// <returns>A positive result if this is larger otherwise 0 or negative.</returns>
		public int CompareTo(DistanceInfo other, DistanceInfoComparer.ComparisonType comparisonMethod)
		{
			// Distance, speed and elevation sort largest first, and time sorts shortest first.
			// Pace sorts by ascending speed, which puts the largest pace first.
			switch (comparisonMethod)
			{
				case DistanceInfoComparer.ComparisonType.Distance:
					return -Distance.CompareTo(other.Distance);
				case DistanceInfoComparer.ComparisonType.Speed:
					return -(Distance/EffectiveTime.TotalSeconds).CompareTo(other.Distance/other.EffectiveTime.TotalSeconds);
				case DistanceInfoComparer.ComparisonType.Pace:
					return (Distance/EffectiveTime.TotalSeconds).CompareTo(other.Distance/other.EffectiveTime.TotalSeconds);
				case DistanceInfoComparer.ComparisonType.Elevation:
					// Elevation is compared by magnitude, so gains and losses of equal size tie,
					// and entries marked float.MaxValue sort first.
					return -Math.Abs(ElevationInMeters).CompareTo(Math.Abs(other.ElevationInMeters));
				case DistanceInfoComparer.ComparisonType.Time:
				default:
					return EffectiveTime.CompareTo(other.EffectiveTime);
			}
		}

		#endregion
	}
}
