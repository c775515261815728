/*
 * Holds distance results and turns them into tooltip text and fastest, median and slowest picks.
 * The three picks call Sort() with the element type's default ordering, which reorders the list in
 * place. Callers therefore see a changed element order after reading any of them.
 */
using System.Collections.Generic;
using System.Text;

namespace MatrixPlugin.BusinessObjects
{
  public class DistanceInfoList: List<DistanceInfo>
  {

    public string AllAsToolTip
    {
      get
      {
        var sb = new StringBuilder();
        foreach (var distanceInfo in this)
        {
          // Cuts the name to at most 40 characters, then pads it to exactly 40. The columns stay
          // aligned, except where the name contains a "|".
          var activityNameMax40 = distanceInfo.ActivityName.Substring(0,
                                       distanceInfo.ActivityName.Length > 40 ? 40 : distanceInfo.ActivityName.Length);
          activityNameMax40 = activityNameMax40.PadRight(40);
          // The name column shows only the text after the first "|" within the 40 characters. With
          // no "|", IndexOf gives -1, so the whole padded name is kept.
          var toolTipLine = string.Format("{0}       {1}       {2}       {3}       Stopped: {4}",
                                    distanceInfo.EffectiveTime,
                                    Snippets.UserPreferredSpeedString(distanceInfo.Distance, distanceInfo.EffectiveTime),
                                    activityNameMax40.Substring(activityNameMax40.IndexOf("|")+1),
                                    Snippets.UserPreferredDistanceString(distanceInfo.Distance),
                                    distanceInfo.StoppedTimeAsFormattedString);
          sb.AppendLine(toolTipLine);
        }
        return sb.ToString();
      }
    }
   
    public DistanceInfo FastestTime
    {
      get
      {
        // An empty list yields null rather than throwing.
        DistanceInfo di = null;
        if (this.Count > 0)
        {
          Sort();
          di = this[0];
        }
        return di;
      }
    }
    public DistanceInfo MedianTime
    {
      get
      {
        DistanceInfo di = null;
        if (this.Count > 0)
        {
          Sort();
          // (Count - 1) / 2 picks the lower middle for an even count. For example, a Count of 4
          // gives index 1 and a Count of 5 gives index 2.
          di = this[(Count - 1) / 2];
        }
        return di;
      }
    }
    public DistanceInfo SlowestTime
    {
      get
      {
        DistanceInfo di = null;
        if (this.Count > 0)
        {
          Sort();
          di = this[Count - 1];
        }
        return di;
      }
    }
  }
}
