namespace MatrixPlugin
{
    public class DistanceInfoComparer
    {
        /// <summary>
        /// The figure that DistanceInfo.CompareTo orders by.
        /// </summary>
        public enum ComparisonType { Distance, Speed, Pace, Elevation, Time }
    }
}
