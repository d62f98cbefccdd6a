/*
 * Carries three integer record counts (new, modified and approved), each settable and zero by
 * default.
 */
namespace BrivoRia.BusinessLayer.Entities
{
  public class ApproveStatisticInfo
  {
    public int NewRecordCount { get; set; }

    public int ModifiedRecordCount { get; set; }

    public int ApprovedRecordCount { get; set; }
  }
}
