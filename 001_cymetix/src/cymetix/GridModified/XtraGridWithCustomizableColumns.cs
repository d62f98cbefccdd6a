using DevExpress.XtraGrid;

namespace cymetix.GridModified
{
    /// <summary>
    /// A grid view whose columns the user may move, resize and hide.
    /// </summary>
    public class XtraGridWithCustomizableColumns : XtraGridModified
    {
        public XtraGridWithCustomizableColumns()
        {
            OptionsCustomization.AllowColumnMoving = true;
            OptionsCustomization.AllowColumnResizing = true;
        }

        public XtraGridWithCustomizableColumns(GridControl gridControl)
            : base(gridControl)
        {
            OptionsCustomization.AllowColumnMoving = true;
            OptionsCustomization.AllowColumnResizing = true;
        }
    }
}
