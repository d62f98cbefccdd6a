/*
 * Carries the long handle of the task whose cancellation is pending, fixed once at construction.
 */
namespace BrivoRia.Frames.ProgressFrame
{
  public class CancelationPendingEventArgs : System.EventArgs
  {
    #region Properties

    public long TaskHandler { get; private set; }

    #endregion


    #region Constructor

    public CancelationPendingEventArgs(long taskHandler)
    {
      TaskHandler = taskHandler;
    }

    #endregion
  }
}
