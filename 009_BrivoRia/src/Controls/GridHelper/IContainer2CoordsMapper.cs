/*
 * Lets a grid read and write cells by row and column index, and report its record count, column
 * count and column names.
 */
namespace BrivoRia.Controls.GridHelper
{
    public interface IContainer2CoordsMapper
    {
        object GetData(int rowIndex, int colIndex);

        void SetData(object value, int rowIndex, int colIndex);

        int RecordCount { get; }

        int ColumnCount { get; }

        string GetColumnName(int colIndex);
    }
}
