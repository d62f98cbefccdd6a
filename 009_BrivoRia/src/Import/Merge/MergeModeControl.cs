using DevExpress.XtraEditors;

namespace BrivoRia.Import.Merge
{
    /// <summary>
    /// Merge mode page of the merge wizard.
    /// </summary>
    public class MergeModeControl : XtraUserControl
    {
    }
}
