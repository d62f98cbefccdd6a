/*
 * Holds one progress bar's display state: task data, task state, percentage and whether the bar
 * runs in marquee mode.
 */
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using System;

namespace BrivoRia.Frames.ProgressFrame
{
  public class ProgressBarData
  {
    #region Properties

    public bool IsLoadData { get; set; }

    public DateTime StartTime { get; private set; }

    public TaskProgressData Data { get; set; }

    public TaskState State { get; set; }

    public int Percentage { get; set; }

    public bool IsMarqueeProgress { get; set; }

    #endregion


    #region Constructor

    public ProgressBarData()
    {
      // Taken in UTC once, when the object is built; the private setter keeps it fixed.
      StartTime = DateTime.UtcNow;
      IsLoadData = false;
    }

    #endregion
  }
}
