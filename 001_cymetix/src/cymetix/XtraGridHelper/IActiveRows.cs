/*
 * Contract that decides whether a row is active, given the index of the focused row.
 */
namespace cymetix.XtraGridHelper
{
    public interface IActiveRows
    {
        bool IsRowActive(int rowIndex, int focusedRowIndex);
    }
}
